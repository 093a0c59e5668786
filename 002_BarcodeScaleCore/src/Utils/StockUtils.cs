/*
 * Calls the back-office Open API for stock counts: listing the goods of a count sheet, listing
 * count requests, and creating a count sheet. Each web method takes an API entry of type Business
 * from OpenApiUtils.NextApi and adds the method name plus a JSON "data" field built from a
 * dictionary. It then signs the parameters, posts them with a timeout argument of 20, and returns
 * a tuple whose first item is true only when the response Code is 0. GetAllInventoryGoodsLists
 * pages through InventoryGoodsLists at 500 rows per page and then adds extra rows for multi-code
 * products.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using EPOS.Common;
using EPOS.Common.HttpApi;
using EPOS.Common.Transport;
using EPOS.Common.Utils;

using EPOS.Entity;
using EPOS.Entity.Inventory;
using NLog;

namespace BarcodeScale.Core.Utils
{
    public class StockUtils
    {
        //日志
        private static Logger logger = LogManager.GetCurrentClassLogger();

        //单例锁
        private static object _lock = new object();

        private static StockUtils _instance = null;

        /// <summary>
        /// Lazy singleton; the null check is repeated under the lock so concurrent first callers
        /// share one instance.
        /// </summary>
        public static StockUtils Instance
        {
            get
            {
                if (_instance == null)
                {
                    lock (_lock)
                    {
                        if (_instance == null)
                        {
                            _instance = new StockUtils();
                        }
                    }
                }
                return _instance;
            }
        }

        /// <summary>
        /// 获取指定盘点单的所有商品（支持多条码调用2次接口第1次接口pageSize500可以完成，第2次不用调用了）
        /// </summary>
        /// <param name="checkId"></param>
        /// <returns></returns>
        public Tuple<bool, string, List<InventoryGoodsLists>> GetAllInventoryGoodsLists(string checkId)
        {
            // Placeholder result that every path below replaces; the items are success flag,
            // message, and the rows or null.
            Tuple<bool, string, List<InventoryGoodsLists>> result = new Tuple<bool, string, List<InventoryGoodsLists>>(false, "初始", null);

            try
            {
                var allLists = new List<InventoryGoodsLists>();

                // Page 1 also supplies PageCount, which bounds the loop. If it fails, the message
                // is Code-Msg, so Code 5 with Msg "x" gives "5-x".
                var page = InventoryGoodsLists(checkId, 1, 500);
                if (page.Item1)
                {
                    var data = page.Item4;
                    allLists.AddRange(data.ListData);

                    var pageCount = data.PageCount;

                    var isSuccess = true;
                    var errorMsg = string.Empty;

                    // Fetches pages 2 through PageCount in order: with PageCount 3 it requests
                    // pages 2 and 3, and with PageCount 0 or 1 it makes no further calls. The
                    // first failed page stops the loop, and nothing gathered so far is returned.
                    for (int i = 2; i < pageCount + 1; i++)
                    {
                        page = Instance.InventoryGoodsLists(checkId, i, 500);
                        if (page.Item1)
                        {
                            data = page.Item4;
                            allLists.AddRange(data.ListData);
                        }
                        else
                        {
                            isSuccess = false;
                            errorMsg = string.Format("{0}-{1}", page.Item2, page.Item3);
                            break;
                        }
                    }

                    //后台全部作为新行管理
                    if (isSuccess && allLists != null)
                    {
                        // Extra rows are collected separately and appended after ForEach finishes,
                        // because List.ForEach throws if the list is changed while it walks it.
                        List<InventoryGoodsLists> addList = new List<InventoryGoodsLists>();
                        allLists.ForEach(x =>
                        {
                            //存在条码分隔的再判断下
                            if (x.AllCode != x.ProductNo && x.AllCode.Contains(','))
                            {
                                // A row with AllCode "A,B,C" and ProductNo "A" gains two extra
                                // rows with ProductNo "B" and "C". Empty pieces and the row's own
                                // code are skipped, so "A,,B" yields only "B".
                                List<string> allCodeLs = x.AllCode.Split(',').ToList();
                                if (allCodeLs != null && allCodeLs.Count > 1)
                                {
                                    foreach (var codeTmp in allCodeLs)
                                    {
                                        //有可能后端全码还是会包扩挑出来的这个产品条码
                                        if (!string.IsNullOrEmpty(codeTmp) && codeTmp != x.ProductNo)
                                        {
                                            // Each extra row is ObjectUtils.Copy of the source row
                                            // with only ProductNo replaced; the source row itself
                                            // stays in the list.
                                            InventoryGoodsLists tmp = ObjectUtils.Copy(x);
                                            tmp.ProductNo = codeTmp;
                                            addList.Add(tmp);
                                        }
                                    }
                                }
                            }
                        });

                        if (addList != null && addList.Count > 0)
                        {
                            allLists.AddRange(addList);
                        }
                    }
                    // On success the list holds every page's rows first, followed by the extra
                    // per-code rows.
                    if (isSuccess)
                    {
                        result = new Tuple<bool, string, List<InventoryGoodsLists>>(true, "获取成功", allLists);
                    }
                    else
                    {
                        // Any page failure yields null data together with that page's Code-Msg
                        // text.
                        result = new Tuple<bool, string, List<InventoryGoodsLists>>(false, errorMsg, null);
                    }
                }
                else
                {
                    result = new Tuple<bool, string, List<InventoryGoodsLists>>(false, string.Format("{0}-{1}", page.Item2, page.Item3), null);
                }
            }
            catch (Exception ex)
            {
                logger.Error(ex, "获取所有盘点商品异常");
                // Any exception, including one from the code-splitting step, gives a failure with
                // a fixed message and null data.
                result = new Tuple<bool, string, List<InventoryGoodsLists>>(false, "获取所有盘点商品异常", null);
            }

            return result;
        }


        //======== web接口实现 ============

        /// <summary>
        /// 1.2.3.7盘点商品列表
        /// </summary>
        /// <param name="checkId">盘点单号</param>
        /// <param name="pageNumber">分页数量</param>
        /// <param name="pageSize">每页数据量</param>
        /// <returns></returns>
        public Tuple<bool, int, string, BasePagerResponseData<InventoryGoodsLists>> InventoryGoodsLists(string checkId, int pageNumber, int pageSize)
        {
            string h = "盘点商品列表";

            Tuple<bool, int, string, BasePagerResponseData<InventoryGoodsLists>> result = null;
            try
            {
                //构造请求json数据
                var api = OpenApiUtils.Instance.NextApi(ApiType.Business);
                // Sign is called after name and data are added, so the signature is computed over
                // them.
                var parameters = OpenApiUtils.Instance.NewParameters(api);
                parameters.Add("name", "inventory.goods.lists");

                Dictionary<string, object> reqDic = new Dictionary<string, object>();
                // storeId comes from the current login, not from the caller.
                reqDic["storeId"] = Global.Instance.Authc.StoreId;
                //单号
                reqDic["checkId"] = checkId;
                reqDic["pageNumber"] = pageNumber;
                reqDic["pageSize"] = pageSize;
                parameters.Add("data", JsonUtils.Serialize(reqDic));

                parameters.Add("sign", OpenApiUtils.Instance.Sign(api, parameters));

                var response = JsonUtils.Deserialize<BasePagerResponse<InventoryGoodsLists>>(HttpClientUtils.PostAsync(api, api.Url, parameters, 20));
                // Code 0 means success and carries the paged data; any other Code is passed out
                // with its Msg and null data.
                if (response.Code == 0)
                {
                    result = new Tuple<bool, int, string, BasePagerResponseData<InventoryGoodsLists>>(true, response.Code, response.Msg, response.Data);
                }
                else
                {
                    //通用失败的，直接传递出来以便于直接提示长度的错误
                    result = new Tuple<bool, int, string, BasePagerResponseData<InventoryGoodsLists>>(false, response.Code, response.Msg, null);
                }

            }
            catch (Exception ex)
            {
                // Any exception while building, sending or parsing becomes Code -1 with a fixed
                // message.
                result = new Tuple<bool, int, string, BasePagerResponseData<InventoryGoodsLists>>(false, -1, h + "查询发生异常", null);
                logger.Error(ex, h + "查询发生异常");
            }

            return result;
        }

        /// <summary>
        /// 1.2.3.4 盘点申请列表
        /// </summary>
        /// <param name="type">1盘点2复盘</param>
        /// <param name="pageNumber"></param>
        /// <param name="pageSize"></param>
        /// <param name="status">1新建2提交3失败4已完成</param>
        /// <returns></returns>
        public Tuple<bool, int, string, BasePagerResponseData<InventoryApplyLists>> InventoryApplyLists(int type, int pageNumber, int pageSize, int status)
        {
            string h = "盘点申请列表";

            Tuple<bool, int, string, BasePagerResponseData<InventoryApplyLists>> result = null;
            try
            {
                //构造请求json数据
                var api = OpenApiUtils.Instance.NextApi(ApiType.Business);
                var parameters = OpenApiUtils.Instance.NewParameters(api);
                parameters.Add("name", "inventory.apply.lists");

                Dictionary<string, object> reqDic = new Dictionary<string, object>();
                reqDic["storeId"] = Global.Instance.Authc.StoreId;
                // workerId is always null in this request; the other fields come from the
                // arguments and the login's store.
                reqDic["workerId"] = null;
                //盘点类型1是盘点2是复盘
                reqDic["type"] = type;
                reqDic["pageNumber"] = pageNumber;
                reqDic["pageSize"] = pageSize;
                //1是未提交
                reqDic["status"] = status;
                parameters.Add("data", JsonUtils.Serialize(reqDic));

                parameters.Add("sign", OpenApiUtils.Instance.Sign(api, parameters));

                // Uses the same Code 0 rule and failure tuples as InventoryGoodsLists.
                var response = JsonUtils.Deserialize<BasePagerResponse<InventoryApplyLists>>(HttpClientUtils.PostAsync(api, api.Url, parameters, 20));
                if (response.Code == 0)
                {
                    result = new Tuple<bool, int, string, BasePagerResponseData<InventoryApplyLists>>(true, response.Code, response.Msg, response.Data);
                }
                else
                {
                    result = new Tuple<bool, int, string, BasePagerResponseData<InventoryApplyLists>>(false, response.Code, response.Msg, null);
                }

            }
            catch (Exception ex)
            {
                result = new Tuple<bool, int, string, BasePagerResponseData<InventoryApplyLists>>(false, -1, h + "查询发生异常", null);
                logger.Error(ex, h + "查询发生异常");
            }

            return result;
        }

        /// <summary>
        /// 1.2.5.19新增存货盘点单
        /// </summary>
        /// <param name="reqDic"></param>
        /// <returns></returns>
        public Tuple<bool, int, string, Dictionary<string, object>> InventoryCheckAdd(Dictionary<string, object> reqDic)
        {
            string h = "新增存货盘点单";

            Tuple<bool, int, string, Dictionary<string, object>> result = null;
            try
            {
                //构造请求json数据
                var api = OpenApiUtils.Instance.NextApi(ApiType.Business);
                var parameters = OpenApiUtils.Instance.NewParameters(api);
                parameters.Add("name", "inventory.check.add");

                // The caller's dictionary is changed in place: posNo and sourceSign are set on it,
                // replacing any values already under those keys.
                reqDic["posNo"] = Global.Instance.Authc.PosNo;
                reqDic["sourceSign"] = "POS-X86";
                parameters.Add("data", JsonUtils.Serialize(reqDic));

                // Unlike the two list calls, this one passes Sign a noEscape list that contains
                // data.
                var noEscape = new List<string>();
                noEscape.Add("data");

                parameters.Add("sign", OpenApiUtils.Instance.Sign(api, parameters, noEscape));

                var resultJson = HttpClientUtils.PostAsync(api, api.Url, parameters, 20);
                // The raw reply is logged before parsing, so it is recorded even if Deserialize
                // fails.
                logger.Info(h + "返回结果：{0}", resultJson);
                var response = JsonUtils.Deserialize<EntityResponse<Dictionary<string, object>>>(resultJson);
                // On success the reply's Data is returned as a dictionary; otherwise Code and Msg
                // are returned with null data.
                if (response.Code == 0)
                {
                    result = new Tuple<bool, int, string, Dictionary<string, object>>(true, response.Code, response.Msg, response.Data);
                }
                else
                {
                    result = new Tuple<bool, int, string, Dictionary<string, object>>(false, response.Code, response.Msg, null);
                }

            }
            catch (Exception ex)
            {
                result = new Tuple<bool, int, string, Dictionary<string, object>>(false, -1, h + "发生异常", null);
                logger.Error(ex, h + "发生异常");
            }

            return result;
        }
    }
}
