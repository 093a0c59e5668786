/*
 * Supplies the credentials, common parameters and signature for open-platform calls. Refresh loads
 * the Apis rows from the local database into a cached list, and NextApi picks one row in turn and
 * copies it onto a default OpenApi that carries the configured server URL. NewParameters builds
 * the key-sorted common parameters from an OpenApi, and Sign hashes them with its secret. The
 * cached list and the rotation counter are shared and are read or replaced under _lock.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Linq;
using System.Net;
using System.Security.Cryptography;
using System.Text;
using EPOS.Common.HttpApi;
using EPOS.Entity;
using NLog;

namespace EPOS.Common.Utils
{
    /// <summary>
    /// 开放平台接口信息(pos_apis)、公共参数和签名
    /// </summary>
    public class OpenApiUtils
    {
        private static Logger logger = LogManager.GetCurrentClassLogger();

        private static readonly OpenApiUtils _instance = new OpenApiUtils();

        public static OpenApiUtils Instance
        {
            get { return _instance; }
        }

        /// <summary>
        /// 开放平台地址，取自程序配置(appSettings的OpenApiUrl)
        /// </summary>
        public static string ServerUrl { get; set; } = ConfigurationManager.AppSettings["OpenApiUrl"];

        private readonly object _lock = new object();

        /// <summary>
        /// Null until the first Refresh. It is only ever replaced whole, never edited.
        /// </summary>
        private List<Apis> _apis;

        /// <summary>
        /// Rotation counter shared by every api type. The modulo in NextApi maps it onto whichever
        /// row list is in use.
        /// </summary>
        private int _next;

        /// <summary>
        /// 重新读取接口授权(pos_apis)
        /// </summary>
        public void Refresh()
        {
            List<Apis> apis;
            // A read failure is logged and leaves an empty list, so NextApi returns the defaults
            // without credentials instead of throwing.
            try
            {
                using (var db = Global.Instance.OpenDataBase)
                {
                    apis = db.Fetch<Apis>();
                }
            }
            catch (Exception ex)
            {
                logger.Error(ex, "读取接口授权异常");
                apis = new List<Apis>();
            }
            lock (_lock)
            {
                _apis = apis;
            }
        }

        /// <summary>
        /// 取一个接口：先取该类型的授权，没有时用已有的任一授权(注册只保存OTHER和Business)，轮流使用；
        /// 注册前没有授权，只有地址
        /// </summary>
        public OpenApi NextApi(ApiType type)
        {
            if (_apis == null)
            {
                Refresh();
            }
            Apis row = null;
            lock (_lock)
            {
                // Rows whose ApiType text equals the enum name are preferred; if there are none,
                // any stored row is used. For example, with _next at 5 and two matching rows, row
                // 1 is picked and _next becomes 6.
                var rows = _apis.Where(x => x.ApiType == type.ToString()).ToList();
                if (rows.Count == 0)
                {
                    rows = _apis;
                }
                if (rows.Count > 0)
                {
                    row = rows[_next++ % rows.Count];
                }
            }
            // With no row, the result keeps only the defaults and has no AppKey or AppSecret,
            // which is the pre-registration case.
            var api = DefaultApi();
            if (row != null)
            {
                api.AppKey = row.AppKey;
                api.AppSecret = row.AppSecret;
                api.Locale = row.Locale;
                api.Format = row.Format;
                api.Client = row.Client;
                api.Version = row.Version;
            }
            return api;
        }

        /// <summary>
        /// 注册前的公共参数(没有appKey)
        /// </summary>
        public SortedList<string, string> NewParameters()
        {
            return NewParameters(DefaultApi());
        }

        private static OpenApi DefaultApi()
        {
            return new OpenApi { Url = ServerUrl, Locale = "zh-CN", Format = "json", Client = "desktop", Version = "1.0" };
        }

        /// <summary>
        /// 公共参数
        /// </summary>
        public SortedList<string, string> NewParameters(OpenApi api)
        {
            var parameters = new SortedList<string, string>();
            // An empty key is left out altogether rather than sent blank.
            if (!string.IsNullOrEmpty(api.AppKey))
            {
                parameters.Add("appKey", api.AppKey);
            }
            parameters.Add("locale", api.Locale);
            parameters.Add("format", api.Format);
            parameters.Add("client", api.Client);
            parameters.Add("version", api.Version);
            parameters.Add("timestamp", DateTime.Now.ToString("yyyyMMddHHmmss"));
            return parameters;
        }

        /// <summary>
        /// 注册前的签名(没有密钥)
        /// </summary>
        public string Sign(SortedList<string, string> parameters, List<string> noEscapeKeys)
        {
            return Sign(string.Empty, parameters, noEscapeKeys);
        }

        public string Sign(OpenApi api, SortedList<string, string> parameters)
        {
            return Sign(api.AppSecret, parameters, new List<string>());
        }

        public string Sign(OpenApi api, SortedList<string, string> parameters, List<string> noEscapeKeys)
        {
            return Sign(api.AppSecret, parameters, noEscapeKeys);
        }

        /// <summary>
        /// MD5(密钥 + 按名称排序的 名称值… + 密钥)，大写；sign和空值不参与，值除noEscapeKeys外先做URL编码
        /// </summary>
        private static string Sign(string secret, SortedList<string, string> parameters, List<string> noEscapeKeys)
        {
            // The secret wraps the parameter text on both sides, and a null secret counts as
            // empty. For example, secret S with a=1 and b="x y" hashes the text Sa1bx+yS.
            var text = new StringBuilder(secret ?? string.Empty);
            foreach (var kv in parameters)
            {
                if (kv.Key == "sign" || string.IsNullOrEmpty(kv.Value))
                {
                    continue;
                }
                text.Append(kv.Key).Append(noEscapeKeys.Contains(kv.Key) ? kv.Value : WebUtility.UrlEncode(kv.Value));
            }
            text.Append(secret ?? string.Empty);
            using (var md5 = MD5.Create())
            {
                var hash = md5.ComputeHash(Encoding.UTF8.GetBytes(text.ToString()));
                // BitConverter gives uppercase hex pairs joined by dashes; removing the dashes
                // leaves 32 characters.
                return BitConverter.ToString(hash).Replace("-", "");
            }
        }
    }
}
