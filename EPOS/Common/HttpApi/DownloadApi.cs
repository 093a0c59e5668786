/*
 * Downloads base data from the open platform one page per call and turns each returned row into a
 * parameterised SQLite replace-into statement that is queued, not run. Each public Download*
 * wrapper fixes a data type, display name, interface name and local table and passes them to the
 * private Download. Download posts through Post, reads the paged response and builds each row's
 * SQL with RowSql. RowSql filters columns against the schema that TableColumns reads and caches.
 * Callers clear the queue with InitCache, run the downloads, then take Cache() to write it.
 * DownloadServerDataVersion only returns the server's version rows and queues nothing.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using EPOS.Common.Transport;
using EPOS.Common.Utils;
using EPOS.Entity;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using NLog;

namespace EPOS.Common.HttpApi
{
    /// <summary>
    /// 基础数据下载：每次调用从开放平台取一页数据，把写入本地表的SQL放进缓存(Cache)；
    /// 缓存由下载结束时在一个事务中写入。可在多个线程中同时调用
    /// </summary>
    public class DownloadApi
    {
        private static Logger logger = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// There is one shared instance, and _cache is an instance field, so every caller that goes
        /// through Instance enqueues into the same queue.
        /// </summary>
        private static readonly DownloadApi _instance = new DownloadApi();

        public static DownloadApi Instance
        {
            get { return _instance; }
        }

        /// <summary>
        /// 日期按原文保留(本地库的日期是文本)，小数按decimal读取
        /// </summary>
        private static readonly JsonSerializerSettings jsonSettings = new JsonSerializerSettings
        {
            DateParseHandling = DateParseHandling.None,
            FloatParseHandling = FloatParseHandling.Decimal
        };

        /// <summary>
        /// 表名 -> 本地表的列名
        /// </summary>
        private static readonly ConcurrentDictionary<string, HashSet<string>> tableColumns = new ConcurrentDictionary<string, HashSet<string>>();

        /// <summary>
        /// Download fills this from any thread; ConcurrentQueue lets several pages enqueue at once,
        /// and entries keep the order in which rows were enqueued.
        /// </summary>
        private ConcurrentQueue<DownloadSqlCache> _cache = new ConcurrentQueue<DownloadSqlCache>();

        /// <summary>
        /// 清空下载缓存
        /// </summary>
        public void InitCache()
        {
            // Swaps in a new queue instead of clearing the old one, so a reference taken earlier
            // from Cache() keeps the old entries, and pages downloaded after the swap go only to
            // the new queue.
            _cache = new ConcurrentQueue<DownloadSqlCache>();
        }

        /// <summary>
        /// 本次下载待写入的SQL
        /// </summary>
        public ConcurrentQueue<DownloadSqlCache> Cache()
        {
            // Returns whichever queue is current at the moment of the call, so a reference taken
            // before a later InitCache does not see rows queued after it.
            return _cache;
        }

        /// <summary>
        /// 服务端数据版本，每行有 dataType 和 dataVersion
        /// </summary>
        public Tuple<DownloadNotify, List<Dictionary<string, string>>> DownloadServerDataVersion()
        {
            var notify = new DownloadNotify();
            // None marks a normal outcome here and becomes Crash only when an exception is thrown,
            // so a server error code (None, Success false) can be told apart from a crash.
            notify.Operate = DownloadCacheName.None;
            string tip = "服务端数据版本";
            List<Dictionary<string, string>> list = null;
            try
            {
                // Sends an empty data object, with no storeId and no paging values.
                string json = Post("data.version.list", new Dictionary<string, object>());
                var response = JsonConvert.DeserializeObject<EntityResponse<List<Dictionary<string, string>>>>(json, jsonSettings);
                if (response.Code == 0)
                {
                    // A successful reply with no data still yields an empty list, so on success
                    // the list is never null; on a nonzero code or an exception it stays null.
                    list = response.Data ?? new List<Dictionary<string, string>>();
                    notify.Success = true;
                    notify.Message = string.Format("{0}获取成功......", tip);
                }
                else
                {
                    notify.Message = string.Format("{0}：<{1}>-<{2}>", tip, response.Code, response.Msg);
                    logger.Error(notify.Message);
                }
            }
            catch (Exception ex)
            {
                notify.Operate = DownloadCacheName.Crash;
                notify.Message = string.Format("获取{0}时发生异常", tip);
                logger.Error(ex, notify.Message);
            }
            return new Tuple<DownloadNotify, List<Dictionary<string, string>>>(notify, list);
        }

        public DownloadNotify DownloadViceScreen(int pageNumber, int pageSize)
        {
            // Each wrapper like this one drops Item2, the page's rows, and returns only the
            // result; the rows have still been queued as SQL.
            return Download(DownloadCacheName.ViceScreenDownload, "副屏图片", "vice.screen.lists", "pos_advert_picture", pageNumber, pageSize).Item1;
        }

        public DownloadNotify DownloadElemeProductMapping(int pageNumber, int pageSize)
        {
            return Download(DownloadCacheName.ElemeProductMappingDownload, "饿了么商品映射", "eleme.product.mapping.lists", "pos_eleme_product_mapping", pageNumber, pageSize).Item1;
        }

        public DownloadNotify DownloadPlateform(int pageNumber, int pageSize)
        {
            return Download(DownloadCacheName.PlateformDownload, "平台信息", "plateform.lists", "pos_plateform", pageNumber, pageSize).Item1;
        }

        public DownloadNotify DownloadBaseparameter(int pageNumber, int pageSize)
        {
            return Download(DownloadCacheName.BaseparameterDownload, "辅助信息", "base.parameter.lists", "pos_base_parameter", pageNumber, pageSize).Item1;
        }

        /// <param name="flag">调用方总是传false，不发给服务端</param>
        public DownloadNotify DownloadKitPlan(int pageNumber, int pageSize, bool flag)
        {
            return Download(DownloadCacheName.KitPlanDownload, "厨打方案", "kit.plan.lists", "pos_kit_plan", pageNumber, pageSize).Item1;
        }

        public DownloadNotify DownloadKitPlanProduct(int pageNumber, int pageSize)
        {
            // Shares KitPlanDownload with DownloadKitPlan, so both results report the same Operate
            // and CacheName.
            return Download(DownloadCacheName.KitPlanDownload, "厨打商品", "kit.plan.product.lists", "pos_kit_plan_product", pageNumber, pageSize).Item1;
        }

        public DownloadNotify DownloadSalesSetting()
        {
            // A pageSize of 0 makes Download send no paging values, so the whole set comes back in
            // one reply; pageNumber 1 is only what the result reports unless the server sends its
            // own page values.
            return Download(DownloadCacheName.SalesSettingDownload, "销售设置", "sales.setting.lists", "pos_sales_setting", 1, 0).Item1;
        }

        public DownloadNotify DownloadPaymentParameter()
        {
            return Download(DownloadCacheName.PaymentParameterDownload, "移动支付参数", "payment.parameter.lists", "pos_payment_parameter", 1, 0).Item1;
        }

        public DownloadNotify DownloadTimesCountProjectDetail(int pageNumber, int pageSize)
        {
            return Download(DownloadCacheName.TimesCountProjectDownload, "会员计次项目套餐明细", "times.count.project.detail.lists", "pos_times_count_project_detail", pageNumber, pageSize).Item1;
        }

        public DownloadNotify DownloadTimesCountProject(int pageNumber, int pageSize)
        {
            return Download(DownloadCacheName.TimesCountProjectDownload, "会员计次项目", "times.count.project.lists", "pos_times_count_project", pageNumber, pageSize).Item1;
        }

        /// <summary>
        /// 促销单，同时返回本页的促销单(用于按单下载明细)
        /// </summary>
        public Tuple<DownloadNotify, List<PromotionTicket>> DownloadPromotionTicket(int pageNumber, int pageSize)
        {
            var result = Download(DownloadCacheName.PromotionTicketDownload, "促销单", "promotion.ticket.lists", "pos_promotion_ticket", pageNumber, pageSize);
            // Rows are converted to PromotionTicket after their SQL has been queued; if Download
            // got no data the list is empty, so this yields an empty ticket list rather than null.
            return new Tuple<DownloadNotify, List<PromotionTicket>>(result.Item1, result.Item2.Select(x => x.ToObject<PromotionTicket>()).ToList());
        }

        public DownloadNotify DownloadPromotionGiftProduct(string ids, int pageNumber, int pageSize)
        {
            // ids is sent unchanged as ticketIds, alongside storeId and the paging values.
            return Download(DownloadCacheName.PromotionTicketDownload, "促销赠送商品", "promotion.gift.product.lists", "pos_promotion_gift_product", pageNumber, pageSize, ids).Item1;
        }

        public DownloadNotify DownloadPromotionMixRule(string ids, int pageNumber, int pageSize)
        {
            return Download(DownloadCacheName.PromotionTicketDownload, "混合促销", "promotion.mix.rule.lists", "pos_promotion_mix_rule", pageNumber, pageSize, ids).Item1;
        }

        public DownloadNotify DownloadPromotionProduct(string ids, int pageNumber, int pageSize)
        {
            return Download(DownloadCacheName.PromotionTicketDownload, "促销商品", "promotion.product.lists", "pos_promotion_product", pageNumber, pageSize, ids).Item1;
        }

        public DownloadNotify DownloadPromotionBrand(string ids, int pageNumber, int pageSize)
        {
            return Download(DownloadCacheName.PromotionTicketDownload, "促销品牌", "promotion.brand.lists", "pos_promotion_brand", pageNumber, pageSize, ids).Item1;
        }

        public DownloadNotify DownloadPromotionCategory(string ids, int pageNumber, int pageSize)
        {
            return Download(DownloadCacheName.PromotionTicketDownload, "促销类别", "promotion.category.lists", "pos_promotion_category", pageNumber, pageSize, ids).Item1;
        }

        public DownloadNotify DownloadPromotionProductBlack(string ids, int pageNumber, int pageSize)
        {
            return Download(DownloadCacheName.PromotionTicketDownload, "促销排除商品", "promotion.product.black.lists", "pos_promotion_product_black", pageNumber, pageSize, ids).Item1;
        }

        public DownloadNotify DownloadMemberPointRuleBrand()
        {
            return Download(DownloadCacheName.MemberPointRuleDownload, "会员积分规则-品牌", "member.point.rule.brand.lists", "pos_member_point_rule_brand", 1, 0).Item1;
        }

        public DownloadNotify DownloadMemberPointRuleCategory()
        {
            return Download(DownloadCacheName.MemberPointRuleDownload, "会员积分规则-分类", "member.point.rule.category.lists", "pos_member_point_rule_category", 1, 0).Item1;
        }

        public DownloadNotify DownloadMemberPointRule()
        {
            return Download(DownloadCacheName.MemberPointRuleDownload, "会员积分规则", "member.point.rule.lists", "pos_member_point_rule", 1, 0).Item1;
        }

        public DownloadNotify DownloadMemberTag()
        {
            return Download(DownloadCacheName.MemberTagDownload, "会员标签", "member.tag.lists", "pos_member_tag", 1, 0).Item1;
        }

        public DownloadNotify DownloadMemberTagGroup()
        {
            return Download(DownloadCacheName.MemberTagDownload, "会员标签组别", "member.tag.group.lists", "pos_member_tag_group", 1, 0).Item1;
        }

        public DownloadNotify DownloadMemberType()
        {
            return Download(DownloadCacheName.MemberTypeDownload, "会员类型", "member.type.lists", "pos_member_type", 1, 0).Item1;
        }

        public DownloadNotify DownloadMemberLevelCategoryDiscount()
        {
            return Download(DownloadCacheName.MemberLevelDownload, "会员等级商品类别折扣", "member.level.category.discount.lists", "pos_member_level_category_discount", 1, 0).Item1;
        }

        public DownloadNotify DownloadMemberCardType()
        {
            return Download(DownloadCacheName.MemberCardTypeDownload, "会员卡类型", "member.card.type.lists", "pos_member_card_type", 1, 0).Item1;
        }

        public DownloadNotify DownloadMemberLevel()
        {
            return Download(DownloadCacheName.MemberLevelDownload, "会员等级", "member.level.lists", "pos_member_level", 1, 0).Item1;
        }

        /// <summary>
        /// 会员设置，同时返回设置行
        /// </summary>
        public Tuple<List<JObject>, DownloadNotify> DownloadMemberSetting()
        {
            var result = Download(DownloadCacheName.MemberSettingDownload, "会员设置", "member.setting.lists", "pos_member_setting", 1, 0);
            // Unlike the other tuple-returning wrappers, this tuple puts the rows first and the
            // result second.
            return new Tuple<List<JObject>, DownloadNotify>(result.Item2, result.Item1);
        }

        public DownloadNotify DownloadStoreInfo(int pageNumber, int pageSize)
        {
            return Download(DownloadCacheName.StoreInfoDownload, "门店列表", "store.info.lists", "pos_store_info", pageNumber, pageSize).Item1;
        }

        public DownloadNotify DownloadWarehouse(int pageNumber, int pageSize)
        {
            return Download(DownloadCacheName.WarehouseDownload, "仓库", "warehouse.lists", "pos_warehouse", pageNumber, pageSize).Item1;
        }

        public DownloadNotify DownloadPayMode(int pageNumber, int pageSize)
        {
            return Download(DownloadCacheName.PaymodeDownload, "付款方式", "pay.mode.lists", "pos_pay_mode", pageNumber, pageSize).Item1;
        }

        public DownloadNotify DownloadSupplier(int pageNumber, int pageSize)
        {
            return Download(DownloadCacheName.SupplierDownload, "供应商", "supplier.lists", "pos_supplier", pageNumber, pageSize).Item1;
        }

        public DownloadNotify DownloadWorkerRole(int pageNumber, int pageSize)
        {
            return Download(DownloadCacheName.WorkerDownload, "员工角色", "worker.role.lists", "pos_worker_role", pageNumber, pageSize).Item1;
        }

        public DownloadNotify DownloadWorkerPosModule(int pageNumber, int pageSize)
        {
            return Download(DownloadCacheName.WorkerDownload, "员工POS权限", "worker.pos.module.lists", "pos_worker_pos_module", pageNumber, pageSize).Item1;
        }

        public DownloadNotify DownloadWorker(int pageNumber, int pageSize)
        {
            return Download(DownloadCacheName.WorkerDownload, "员工", "worker.lists", "pos_worker", pageNumber, pageSize).Item1;
        }

        public DownloadNotify DownloadStoreProduct(int pageNumber, int pageSize)
        {
            // The five product tables, from here down to DownloadProduct, all report
            // ProductDownload as their Operate.
            return Download(DownloadCacheName.ProductDownload, "门店关联商品", "store.product.lists", "pos_store_product", pageNumber, pageSize).Item1;
        }

        public DownloadNotify DownloadProductSpec(int pageNumber, int pageSize)
        {
            return Download(DownloadCacheName.ProductDownload, "商品规格信息", "product.spec.lists", "pos_product_spec", pageNumber, pageSize).Item1;
        }

        public DownloadNotify DownloadProductContact(int pageNumber, int pageSize)
        {
            return Download(DownloadCacheName.ProductDownload, "商品关联信息", "product.contact.lists", "pos_product_contact", pageNumber, pageSize).Item1;
        }

        public DownloadNotify DownloadProductCode(int pageNumber, int pageSize)
        {
            return Download(DownloadCacheName.ProductDownload, "商品附加码", "product.code.lists", "pos_product_code", pageNumber, pageSize).Item1;
        }

        public DownloadNotify DownloadProduct(int pageNumber, int pageSize)
        {
            return Download(DownloadCacheName.ProductDownload, "商品档案", "product.lists", "pos_product", pageNumber, pageSize).Item1;
        }

        public DownloadNotify DownloadProductUnit(int pageNumber, int pageSize)
        {
            return Download(DownloadCacheName.ProductUnitDownload, "商品单位", "product.unit.lists", "pos_product_unit", pageNumber, pageSize).Item1;
        }

        public DownloadNotify DownloadProductCategory(int pageNumber, int pageSize)
        {
            return Download(DownloadCacheName.ProductCategoryDownload, "商品分类", "product.category.lists", "pos_product_category", pageNumber, pageSize).Item1;
        }

        public DownloadNotify DownloadProductBrand(int pageNumber, int pageSize)
        {
            return Download(DownloadCacheName.ProductBrandDownload, "商品品牌", "product.brand.lists", "pos_product_brand", pageNumber, pageSize).Item1;
        }

        /// <summary>
        /// 下载一页数据(pageSize为0时不分页，一次取全部)，把每行的写入SQL放进缓存
        /// </summary>
        /// <param name="operate">数据类型</param>
        /// <param name="tip">数据名称(提示用)</param>
        /// <param name="name">接口名称</param>
        /// <param name="table">写入的本地表</param>
        /// <param name="ticketIds">促销明细：促销单ID，逗号分隔</param>
        private Tuple<DownloadNotify, List<JObject>> Download(DownloadCacheName operate, string tip, string name, string table, int pageNumber, int pageSize, string ticketIds = null)
        {
            var notify = new DownloadNotify();
            notify.Operate = operate;
            notify.PageNumber = pageNumber;
            notify.PageSize = pageSize;
            // These defaults stand when the reply carries no data object: one page, with the
            // requested number and size.
            notify.PageCount = 1;
            var list = new List<JObject>();
            try
            {
                var data = new Dictionary<string, object>();
                // With pageSize 0 or below, both paging values are left out, which is how the
                // unpaged wrappers get the whole set; for example, pageNumber 2 and pageSize 100
                // send pageNumber=2 and pageSize=100 plus storeId.
                if (pageSize > 0)
                {
                    data.Add("pageNumber", pageNumber);
                    data.Add("pageSize", pageSize);
                }
                // storeId is read from Global.Instance.Authc at each call and is sent with every
                // request.
                data.Add("storeId", Global.Instance.Authc.StoreId);
                // Only null skips ticketIds; an empty string is still sent as an empty value.
                if (ticketIds != null)
                {
                    data.Add("ticketIds", ticketIds);
                }
                string json = Post(name, data);
                // Parsed with jsonSettings, so dates stay as their original text and numbers
                // become decimal values before they are bound as SQL parameters.
                var response = JsonConvert.DeserializeObject<BasePagerResponse<JObject>>(json, jsonSettings);
                if (response.Code == 0)
                {
                    if (response.Data != null)
                    {
                        // A data object without ListData keeps the empty list, and the server's
                        // page values replace the requested ones, for example PageNumber 2 of
                        // PageCount 3.
                        list = response.Data.ListData ?? list;
                        notify.PageNumber = response.Data.PageNumber;
                        notify.PageSize = response.Data.PageSize;
                        notify.PageCount = response.Data.PageCount;
                        notify.TotalCount = response.Data.TotalCount;
                    }
                    // True whenever the server reports more than one page, on the last page as
                    // well as the first; page 3 of 3 still gives true.
                    notify.IsPager = notify.PageCount > 1;
                    // Rows are queued one by one; if RowSql throws partway through, the rows
                    // queued before it stay in the queue while the result reports failure.
                    foreach (var row in list)
                    {
                        _cache.Enqueue(RowSql(table, row));
                    }
                    notify.Success = true;
                    // Paged downloads put the row count before the name in the message; unpaged
                    // downloads give only the name.
                    notify.Message = notify.IsPager
                        ? string.Format("{0}条{1}下载成功......", list.Count, tip)
                        : string.Format("{0}下载成功......", tip);
                    logger.Info(notify.Message);
                }
                else
                {
                    // A nonzero code leaves Success false and Operate unchanged; the message
                    // carries the server's code and text.
                    notify.Message = string.Format("{0}：<{1}>-<{2}>", tip, response.Code, response.Msg);
                    logger.Error("下载<{0}>第<{1}>页出错:{2}", tip, pageNumber, response.Msg);
                }
            }
            catch (Exception ex)
            {
                // Any exception, whether from the request, the parsing or RowSql, ends here;
                // Operate keeps the requested type, and the returned list is whatever was
                // received, possibly empty.
                notify.Success = false;
                notify.Message = string.Format("下载{0}第<{1}>页时发生异常", tip, pageNumber);
                logger.Error(ex, notify.Message);
            }
            return new Tuple<DownloadNotify, List<JObject>>(notify, list);
        }

        private static string Post(string name, Dictionary<string, object> data)
        {
            // Picks the OpenApi for ApiType.Central on every call and starts its parameter list
            // from OpenApiUtils; the data dictionary travels serialised as one JSON string.
            OpenApi openApi = OpenApiUtils.Instance.NextApi(ApiType.Central);
            SortedList<string, string> req = OpenApiUtils.Instance.NewParameters(openApi);
            // SortedList.Add throws if the key already exists, so name and data must not already
            // be among the parameters that NewParameters returns.
            req.Add("name", name);
            req.Add("data", JsonUtils.Serialize(data));
            // Sign receives the list with name and data already in it; any parameter added after
            // this line would not be passed to it.
            req.Add("sign", OpenApiUtils.Instance.Sign(openApi, req));
            // Blocks for up to 60 seconds per request and returns the raw reply text; a transport
            // error propagates to the caller's catch.
            return HttpClientUtils.PostAsync(openApi, openApi.Url, req, 60);
        }

        /// <summary>
        /// 一行数据的写入SQL：只写本地表有的列，空值取列的默认值；同id的行被替换
        /// </summary>
        private static DownloadSqlCache RowSql(string table, JObject row)
        {
            // Column names of the local table, matched ignoring case, so a JSON property "Id" fits
            // a column "id" but is written into the SQL as "[Id]".
            var columns = TableColumns(table);
            var names = new List<string>();
            var values = new List<object>();
            foreach (var p in row.Properties())
            {
                // Properties with no matching column are dropped, and JSON nulls are left out so
                // the column takes its default on insert; for example,
                // {"id":"a","name":null,"x":1} against columns id and name keeps only id.
                if (!columns.Contains(p.Name) || p.Value.Type == JTokenType.Null)
                {
                    continue;
                }
                // Property names go into the SQL text, but only after they have matched an
                // existing column name.
                names.Add("[" + p.Name + "]");
                var value = p.Value as JValue;
                // Scalars bind as their .NET value (string, decimal, integers as long, bool, or
                // date text); objects and arrays are stored as compact JSON text.
                values.Add(value != null ? value.Value : p.Value.ToString(Formatting.None));
            }
            // A row that shares no column with the table, or a table whose schema read back empty,
            // throws here; Download catches the exception and reports the page as failed.
            if (names.Count == 0)
            {
                throw new InvalidOperationException(string.Format("数据与本地表<{0}>没有相同的列", table));
            }
            // Placeholders are numbered by position, so @0 binds values[0]; the example above
            // gives "replace into [table] ([id]) values (@0);" with values {"a"}. SQLite's REPLACE
            // deletes any existing row that conflicts on a unique key before inserting.
            var sql = string.Format("replace into [{0}] ({1}) values ({2});", table, string.Join(",", names),
                string.Join(",", names.Select((x, i) => "@" + i)));
            return new DownloadSqlCache(sql, values.ToArray());
        }

        private static HashSet<string> TableColumns(string table)
        {
            HashSet<string> columns;
            // After the first successful read, the columns come from the static cache, which is
            // shared by all threads and tables.
            if (tableColumns.TryGetValue(table, out columns))
            {
                return columns;
            }
            // Built case-insensitively because SQLite column names are not case-sensitive.
            columns = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
            var ds = SqliteUtils.Query(string.Format("PRAGMA table_info([{0}])", table), table);
            foreach (DataRow r in ds.Tables[0].Rows)
            {
                columns.Add(Convert.ToString(r["name"]));
            }
            // Only a non-empty set is cached, so a table that is missing now is read again for the
            // next row; two threads reading the same table at once both run the query, and the
            // last write wins.
            if (columns.Count > 0)
            {
                tableColumns[table] = columns;
            }
            return columns;
        }
    }
}
