/*
 * Fetches purchase receipt tickets of a store from the central API, and the paged line items of
 * one receipt. Each method starts a parameter list through OpenApiUtils, adds the method name and
 * a JSON data payload, signs the list, posts it and deserializes a paged response. It returns a
 * tuple of success flag, message and page data. Any exception is logged and turned into a failed
 * tuple with a fixed message, so callers only need to check the first item.
 */
using EPOS.Common;
using EPOS.Common.HttpApi;
using EPOS.Common.Transport;
using EPOS.Common.Utils;
using EPOS.Entity.AdjustPrice;
using NLog;
using System;
using System.Collections.Generic;

namespace LabelPrinterV3.Utils
{
    /// <summary>
    /// 采购入库单接口
    /// </summary>
    public class PurchaseReceiptUtils
    {
        /// <summary>
        /// 记录日志
        /// </summary>
        static Logger logger = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// 采购入库单列表
        /// </summary>
        /// <param name="storeId">门店ID</param>
        /// <param name="status">状态：0草稿，1已经审核</param>
        /// <param name="pageNumber">页码</param>
        /// <param name="pageSize">每页大小</param>
        /// <returns>HTTP响应，服务器响应的主体</returns>
        public static Tuple<bool, string, BasePagerResponseData<PurchaseReceiptTicketResponse>> TicketList(string storeId, string ticketNo, string setMan, int status, int pageNumber, int pageSize, string startTime, string endTime)
        {
            //采购入库单列表
            string title = "采购入库单列表";
            // Assigned on every path below before the return.
            Tuple<bool, string, BasePagerResponseData<PurchaseReceiptTicketResponse>> res = null;
            try
            {
                //准备请求体
                OpenApi openApi = OpenApiUtils.Instance.NextApi(EPOS.Entity.ApiType.Central);
                SortedList<string, string> req = OpenApiUtils.Instance.NewParameters(openApi);
                req.Add("name", "purchase.receive.list");//"purchase.receive.list"
                Dictionary<string, object> data = new Dictionary<string, object>();
                data["storeId"] = storeId;
                // Ticket number and maker are optional filters: they are included only when
                // non-null, so passing null leaves that field unfiltered.
                if (ticketNo != null)
                {
                    data["ticketNo"] = ticketNo;
                }
                if (setMan != null)
                {
                    data["setMan"] = setMan;
                }
                data["storeId"] = storeId;
                // Status, time bounds and paging are always sent, whatever their values.
                data["status"] = status;
                data["startTime"] = startTime;
                data["endTime"] = endTime;
                data["pageNumber"] = pageNumber;
                data["pageSize"] = pageSize;
                req.Add("data", JsonUtils.Serialize(data));
                // The signature is computed from the list after name and data are in it, so it has
                // to be the last entry added.
                req.Add("sign", OpenApiUtils.Instance.Sign(openApi, req));

                string json = HttpClientUtils.PostAsync(openApi, openApi.Url, req, 20);
                BasePagerResponse<PurchaseReceiptTicketResponse> resp = JsonUtils.Deserialize<BasePagerResponse<PurchaseReceiptTicketResponse>>(json);
                // A zero Code is the only success case. Other codes return null data with the
                // server's Msg, so callers should read the message rather than the data when Item1
                // is false.
                if (resp.Code == 0)
                {
                    res = new Tuple<bool, string, BasePagerResponseData<PurchaseReceiptTicketResponse>>(true, resp.Msg, resp.Data);
                }
                else
                {
                    res = new Tuple<bool, string, BasePagerResponseData<PurchaseReceiptTicketResponse>>(false, resp.Msg, null);
                }
            }
            catch (Exception ex)
            {
                // Exceptions from the endpoint lookup, the request, deserialization or a null
                // response all end here, with title plus a fixed suffix as the message.
                res = new Tuple<bool, string, BasePagerResponseData<PurchaseReceiptTicketResponse>>(false, title + "查询发生异常", null);
                logger.Error(ex, title + "查询发生异常");
            }
            return res;
        }

        /// <summary>
        /// 采购入库单明细
        /// </summary>
        /// <param name="storeId">门店ID</param>
        /// <param name="ticketId">入库单ID</param>
        /// <param name="pageNumber">页码</param>
        /// <param name="pageSize">每页大小</param>
        /// <returns>HTTP响应，服务器响应的主体</returns>
        public static Tuple<bool, string, BasePagerResponseData<PurchaseReceiptTicketDetailResponse>> TicketDetailList(string storeId, string ticketId, int pageNumber, int pageSize)
        {
            //采购入库单明细列表
            string title = "采购入库单明细列表";
            Tuple<bool, string, BasePagerResponseData<PurchaseReceiptTicketDetailResponse>> res = null;
            try
            {
                //准备请求体
                OpenApi openApi = OpenApiUtils.Instance.NextApi(EPOS.Entity.ApiType.Central);
                SortedList<string, string> req = OpenApiUtils.Instance.NewParameters(openApi);
                req.Add("name", "purchase.receive.detail");//"purchase.receive.detail"
                Dictionary<string, object> data = new Dictionary<string, object>();
                data["storeId"] = storeId;
                // The receipt is picked by ticketId within storeId; pageNumber and pageSize page
                // through its lines.
                data["ticketId"] = ticketId;
                data["pageNumber"] = pageNumber;
                data["pageSize"] = pageSize;
                req.Add("data", JsonUtils.Serialize(data));
                req.Add("sign", OpenApiUtils.Instance.Sign(openApi, req));
                // The raw response is not logged here; only exceptions reach the log.
                string json = HttpClientUtils.PostAsync(openApi, openApi.Url, req, 20);
                BasePagerResponse<PurchaseReceiptTicketDetailResponse> resp = JsonUtils.Deserialize<BasePagerResponse<PurchaseReceiptTicketDetailResponse>>(json);

                // Code 0 yields the page data; any other code yields null data and the server's
                // message.
                if (resp.Code == 0)
                {
                    res = new Tuple<bool, string, BasePagerResponseData<PurchaseReceiptTicketDetailResponse>>(true, resp.Msg, resp.Data);
                }
                else
                {
                    res = new Tuple<bool, string, BasePagerResponseData<PurchaseReceiptTicketDetailResponse>>(false, resp.Msg, null);
                }
            }
            catch (Exception ex)
            {
                // The message is fixed text; the exception details are only in the log.
                res = new Tuple<bool, string, BasePagerResponseData<PurchaseReceiptTicketDetailResponse>>(false, title + "查询发生异常", null);
                logger.Error(ex, title + "查询发生异常");
            }
            return res;
        }
    }
}
