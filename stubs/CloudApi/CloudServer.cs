// Stand-in for the maker's cloud open API: the server side of the EPOS cloud client.
// Every answer is computed from the JSON data file:
//   "apis":      { "<api name>": [rows] }  each list is served by the shared paged/filter routine
//   "dataTypes": { "<DownloadCacheName>": ["<api name>", ...] }  the version of a data type is
//                a hash of the rows of its apis, so it changes when its data changes
//   "stock":     [{ storeId, warehouseId, specId, quantity }]  summed per spec
//   "downloads": { "<zip name>": ["<file>", ...] }  GET /download/<zip name>: a zip of those files
// Updates (label print counts, stock-check tickets) are kept in memory only.
// "peripheralregist" (the product activation) always refuses: this is not a licence server.
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Net;
using System.Security.Cryptography;
using System.Text;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace CloudApi
{
    public class CloudServer
    {
        private readonly object _lock = new object();
        private readonly HttpListener _listener = new HttpListener();
        private readonly JObject _data;

        public string Url { get; private set; }

        // The folder of the printer component files served under /download/ (the program's folder,
        // where the printer SDK stand-in is installed).
        public string FilesDir { get; set; } = AppDomain.CurrentDomain.BaseDirectory;

        public CloudServer(int port, string dataFile)
        {
            _data = JObject.Parse(File.ReadAllText(dataFile));
            Url = string.Format("http://127.0.0.1:{0}/", port);
            _listener.Prefixes.Add(Url);
        }

        public void Start()
        {
            _listener.Start();
            _listener.BeginGetContext(OnContext, null);
        }

        public void Stop()
        {
            _listener.Close();
        }

        private void OnContext(IAsyncResult ar)
        {
            HttpListenerContext ctx;
            try
            {
                ctx = _listener.EndGetContext(ar);
                _listener.BeginGetContext(OnContext, null);
            }
            catch (Exception)
            {
                return; // stopped
            }
            if (ctx.Request.HttpMethod == "GET" && ctx.Request.Url.AbsolutePath.StartsWith("/download/"))
            {
                Download(ctx);
                return;
            }
            JObject answer;
            try
            {
                string body;
                using (var reader = new StreamReader(ctx.Request.InputStream, Encoding.UTF8))
                {
                    body = reader.ReadToEnd();
                }
                var form = ParseForm(body);
                string name, json;
                form.TryGetValue("name", out name);
                form.TryGetValue("data", out json);
                var req = string.IsNullOrEmpty(json) ? new JObject() : JObject.Parse(json);
                lock (_lock)
                {
                    answer = Handle(name ?? "", req);
                }
            }
            catch (Exception ex)
            {
                answer = Fail(500, "服务异常:" + ex.Message);
            }
            var bytes = Encoding.UTF8.GetBytes(answer.ToString(Formatting.None));
            ctx.Response.ContentType = "application/json; charset=utf-8";
            ctx.Response.ContentLength64 = bytes.Length;
            ctx.Response.OutputStream.Write(bytes, 0, bytes.Length);
            ctx.Response.Close();
        }

        // GET /download/<name>.zip: the printer components a brand installs, a zip of the files the
        // data file lists under "downloads" for that name, taken from FilesDir.
        private void Download(HttpListenerContext ctx)
        {
            var files = _data["downloads"]?[ctx.Request.Url.AbsolutePath.Substring("/download/".Length)] as JArray;
            if (files == null)
            {
                ctx.Response.StatusCode = 404;
                ctx.Response.Close();
                return;
            }
            var zip = new MemoryStream();
            using (var archive = new ZipArchive(zip, ZipArchiveMode.Create, true))
            {
                foreach (var file in files)
                {
                    archive.CreateEntryFromFile(Path.Combine(FilesDir, (string)file), (string)file);
                }
            }
            ctx.Response.ContentType = "application/zip";
            ctx.Response.ContentLength64 = zip.Length;
            ctx.Response.OutputStream.Write(zip.ToArray(), 0, (int)zip.Length);
            ctx.Response.Close();
        }

        private static Dictionary<string, string> ParseForm(string body)
        {
            var form = new Dictionary<string, string>();
            foreach (var pair in body.Split(new[] { '&' }, StringSplitOptions.RemoveEmptyEntries))
            {
                var i = pair.IndexOf('=');
                var key = i < 0 ? pair : pair.Substring(0, i);
                var value = i < 0 ? "" : pair.Substring(i + 1);
                form[Unescape(key)] = Unescape(value);
            }
            return form;
        }

        private static string Unescape(string s)
        {
            return WebUtility.UrlDecode(s);
        }

        private JObject Handle(string name, JObject req)
        {
            if (name.StartsWith("ruok"))
            {
                return Ok("imok");
            }
            switch (name)
            {
                case "peripheralregist":
                    return Fail(1001, "激活失败:本服务不是授权服务器,不能激活产品");
                case "data.version.list":
                    return Ok(DataVersions());
                case "stock.summary.warehouse.extend":
                    return Ok(Page(StockSums(req), req));
                case "product.price.label.update":
                    return LabelPrinted(req);
                case "inventory.check.add":
                    return CheckAdd(req);
            }
            var rows = Api(name);
            if (rows == null)
            {
                return Fail(404, "未知接口:" + name);
            }
            return Ok(Page(rows.Cast<JObject>(), req));
        }

        private JArray Api(string name)
        {
            var apis = _data["apis"] as JObject;
            return apis == null ? null : apis[name] as JArray;
        }

        private static JObject Ok(JToken data)
        {
            return new JObject { { "code", 0 }, { "msg", "成功" }, { "data", data } };
        }

        private static JObject Fail(int code, string msg)
        {
            return new JObject { { "code", code }, { "msg", msg }, { "data", null } };
        }

        // The shared routine: filter by the request's fields, then cut out the asked page.
        private static JObject Page(IEnumerable<JObject> rows, JObject req)
        {
            var list = rows.Where(r => Matches(r, req)).ToList();
            var total = list.Count;
            var pageNumber = Math.Max(1, (int?)req["pageNumber"] ?? 1);
            var pageSize = (int?)req["pageSize"] ?? 0;
            if (pageSize <= 0)
            {
                pageSize = Math.Max(1, total);
            }
            var pageCount = (total + pageSize - 1) / pageSize;
            return new JObject
            {
                { "listData", new JArray(list.Skip((pageNumber - 1) * pageSize).Take(pageSize)) },
                { "pageNumber", pageNumber },
                { "pageSize", pageSize },
                { "pageCount", pageCount },
                { "totalCount", total }
            };
        }

        // A field of the request filters only rows that carry that field; null values filter nothing.
        // keyword: any text field contains it; startTime/startDate, endTime/endDate: createDate range;
        // ids / xxxIds: comma-joined values of id / xxxId; anything else: equal value.
        private static bool Matches(JObject row, JObject req)
        {
            foreach (var p in req.Properties())
            {
                if (p.Name == "pageNumber" || p.Name == "pageSize" || p.Value.Type == JTokenType.Null)
                {
                    continue;
                }
                var value = p.Value.ToString();
                if (p.Name == "keyword")
                {
                    if (!row.Properties().Any(x => x.Value.Type == JTokenType.String && x.Value.ToString().Contains(value)))
                    {
                        return false;
                    }
                    continue;
                }
                if (p.Name == "startTime" || p.Name == "startDate" || p.Name == "endTime" || p.Name == "endDate")
                {
                    var date = (string)row["createDate"];
                    if (date == null || value.Length == 0)
                    {
                        continue;
                    }
                    if (p.Name.StartsWith("start") ? string.CompareOrdinal(date, value) < 0
                        : string.CompareOrdinal(date, value.Length == 10 ? value + " 23:59:59" : value) > 0)
                    {
                        return false;
                    }
                    continue;
                }
                var field = p.Name;
                string[] allowed = { value };
                if (field == "ids" || field.EndsWith("Ids"))
                {
                    field = field == "ids" ? "id" : field.Substring(0, field.Length - 1);
                    allowed = value.Split(',');
                }
                var cell = row[field];
                if (cell != null && !allowed.Contains(cell.ToString()))
                {
                    return false;
                }
            }
            return true;
        }

        private JArray DataVersions()
        {
            var versions = new JArray();
            var types = _data["dataTypes"] as JObject;
            if (types == null)
            {
                return versions;
            }
            using (var md5 = MD5.Create())
            {
                foreach (var type in types.Properties())
                {
                    var text = new StringBuilder();
                    foreach (var api in type.Value)
                    {
                        text.Append(api).Append(':').Append((Api(api.ToString()) ?? new JArray()).ToString(Formatting.None));
                    }
                    var hash = md5.ComputeHash(Encoding.UTF8.GetBytes(text.ToString()));
                    versions.Add(new JObject
                    {
                        { "dataType", type.Name },
                        { "dataVersion", BitConverter.ToString(hash).Replace("-", "") }
                    });
                }
            }
            return versions;
        }

        // Stock of the asked store per spec, summed over its warehouses.
        private IEnumerable<JObject> StockSums(JObject req)
        {
            var storeId = (string)req["storeId"];
            var stock = (_data["stock"] as JArray ?? new JArray()).Cast<JObject>()
                .Where(r => storeId == null || (string)r["storeId"] == storeId);
            var sums = stock.GroupBy(r => (string)r["specId"]).Select(g => new JObject
            {
                { "storeId", storeId },
                { "specId", g.Key },
                { "totalQuantity", g.Sum(r => (decimal)r["quantity"]) }
            }).ToList();
            return sums;
        }

        // Each printed price-label ticket counts one more print.
        private JObject LabelPrinted(JObject req)
        {
            var ids = (req["tickets"] as JArray ?? new JArray()).Select(x => x.ToString()).ToList();
            var tickets = (Api("product.price.label.list") ?? new JArray()).Cast<JObject>()
                .Where(t => ids.Contains(t["id"].ToString())).ToList();
            if (tickets.Count != ids.Count)
            {
                return Fail(2001, "价签打印单不存在");
            }
            foreach (var t in tickets)
            {
                t["printCount"] = ((int?)t["printCount"] ?? 0) + 1;
            }
            return Ok(null);
        }

        // A new stock-check ticket is numbered and kept with the others.
        private JObject CheckAdd(JObject req)
        {
            var apis = (JObject)(_data["apis"] ?? (_data["apis"] = new JObject()));
            var checks = apis["inventory.check.lists"] as JArray;
            if (checks == null)
            {
                apis["inventory.check.lists"] = checks = new JArray();
            }
            var ticket = (JObject)req.DeepClone();
            ticket["id"] = (checks.Count + 1).ToString();
            ticket["checkNo"] = string.Format("PD{0:D6}", checks.Count + 1);
            checks.Add(ticket);
            return Ok(ticket);
        }
    }
}
