/*
 * Fetches price-adjustment tickets for a store from the central API, and the paged line items of
 * one ticket. Both methods follow the same steps: obtain an OpenApi endpoint, start a sorted
 * parameter list from OpenApiUtils, add a method name and a JSON data payload, sign the list, post
 * it, and deserialize a paged response. The result is a tuple of success flag, message and page
 * data. Exceptions raised inside are caught and logged, and come back to the caller as a failed
 * tuple rather than propagating.
 */
using EPOS.Common.HttpApi;
using EPOS.Common.Transport;
using EPOS.Common.Utils;
using EPOS.Common;
using EPOS.Entity.AdjustPrice;
using NLog;
using System;
using System.Collections.Generic;

namespace LabelPrinterV3.Utils
{
    /// <summary>
    /// 商品调价单接口
    /// </summary>
    public class AdjustPriceUtils
    {
        /// <summary>
        /// 记录日志
        /// </summary>
        static Logger logger = LogManager.GetCurrentClassLogger();
        /// <summary>
        /// 门店商品调价单列表
        /// </summary>
        /// <param name="storeId">门店ID</param>
        /// <param name="status">状态：0草稿，1已经审核</param>
        /// <param name="pageNumber">页码</param>
        /// <param name="pageSize">每页大小</param>
        /// <returns>HTTP响应，服务器响应的主体</returns>
        public static Tuple<bool, string, BasePagerResponseData<AdjustPriceTicketResponse>> TicketList(string storeId, string ticketNo, string setMan, int status, int pageNumber, int pageSize, string startTime, string endTime)
        {
            //调价单列表
            string title = "调价单列表";
            // Every path through the try or the catch assigns this before the return, so callers
            // get a tuple rather than null.
            Tuple<bool, string, BasePagerResponseData<AdjustPriceTicketResponse>> res = null;
            try
            {
                //准备请求体
                OpenApi openApi = OpenApiUtils.Instance.NextApi(EPOS.Entity.ApiType.Central);
                SortedList<string, string> req = OpenApiUtils.Instance.NewParameters(openApi);
                req.Add("name", "product.adjustPrice.list");//"product.adjustPrice.list"
                Dictionary<string, object> data = new Dictionary<string, object>();
                data["storeId"] = storeId;
                // Ticket number and maker are put in only when non-null, so null means no filter
                // on that field; an empty string is still sent as a value.
                if (ticketNo != null)
                {
                    data["ticketNo"] = ticketNo;
                }
                if (setMan != null)
                {
                    data["setMan"] = setMan;
                }
                // Paging, status and the two time bounds are always put in, even when the time
                // strings are null.
                data["pageNumber"] = pageNumber;
                data["pageSize"] = pageSize;
                data["status"] = status;
                data["startTime"] = startTime;
                data["endTime"] = endTime;
                req.Add("data", JsonUtils.Serialize(data));              
                // Sign receives the list as it stands at this point, so name and data must already
                // be in it; anything added afterwards would not be part of what was passed to
                // Sign.
                req.Add("sign", OpenApiUtils.Instance.Sign(openApi, req));                            
                 
                string json = HttpClientUtils.PostAsync(openApi, openApi.Url, req, 20);
                BasePagerResponse<AdjustPriceTicketResponse> resp = JsonUtils.Deserialize<BasePagerResponse<AdjustPriceTicketResponse>>(json);
                // Code 0 is success, and the tuple carries the server's Msg and page data. For any
                // other code, the data slot is null and the server's Msg explains the failure. If
                // deserialization yields null, reading Code throws and the catch builds the result
                // instead.
                if (resp.Code == 0)
                {
                    res = new Tuple<bool, string, BasePagerResponseData<AdjustPriceTicketResponse>>(true, resp.Msg, resp.Data);
                }
                else
                {
                    res = new Tuple<bool, string, BasePagerResponseData<AdjustPriceTicketResponse>>(false, resp.Msg, null);
                }
            }
            catch (Exception ex)
            {
                // The caller gets a fixed text built from title; the exception itself goes only to
                // the log.
                res = new Tuple<bool, string, BasePagerResponseData<AdjustPriceTicketResponse>>(false, title + "查询发生异常", null);
                logger.Error(ex, title + "查询发生异常");
            }
            return res;
        }
        /// <summary>
        /// 门店商品调价单明细列表
        /// </summary>
        /// <param name="storeId">门店ID</param>
        /// <param name="ticketId">调价单ID</param>
        /// <param name="pageNumber">页码</param>
        /// <param name="pageSize">每页大小</param>
        /// <returns>HTTP响应，服务器响应的主体</returns>
        public static Tuple<bool, string, BasePagerResponseData<AdjustPriceTicketDetailResponse>> TicketDetailList(string storeId, string ticketId, int pageNumber, int pageSize)
        {
            //调价单明细列表
            string title = "调价单明细列表";
            Tuple<bool, string, BasePagerResponseData<AdjustPriceTicketDetailResponse>> res = null;
            try
            {
                //准备请求体
                OpenApi openApi = OpenApiUtils.Instance.NextApi(EPOS.Entity.ApiType.Central);
                SortedList<string, string> req = OpenApiUtils.Instance.NewParameters(openApi);
                req.Add("name", "product.adjustPrice.detail");//"product.adjustPrice.detail"
                Dictionary<string, object> data = new Dictionary<string, object>();
                data["storeId"] = storeId;
                // Only store, ticket and paging are sent here; the status and date filters belong
                // to the list query.
                data["ticketId"] = ticketId;
                data["pageNumber"] = pageNumber;
                data["pageSize"] = pageSize;
                req.Add("data", JsonUtils.Serialize(data));
                req.Add("sign", OpenApiUtils.Instance.Sign(openApi, req));

                string json = HttpClientUtils.PostAsync(openApi, openApi.Url, req, 20);

                // The raw response is logged before parsing, so it is on record even when
                // deserialization or the Code check throws.
                logger.Info(title + "返回结果：{0}", json);

                BasePagerResponse<AdjustPriceTicketDetailResponse> resp = JsonUtils.Deserialize<BasePagerResponse<AdjustPriceTicketDetailResponse>>(json);
                // Same mapping as the list query: code 0 gives data and Msg, other codes give null
                // data with the server's Msg.
                if (resp.Code == 0)
                {
                    res = new Tuple<bool, string, BasePagerResponseData<AdjustPriceTicketDetailResponse>>(true, resp.Msg, resp.Data);
                }
                else
                {
                    res = new Tuple<bool, string, BasePagerResponseData<AdjustPriceTicketDetailResponse>>(false, resp.Msg, null);
                }
            }
            catch (Exception ex)
            {
                res = new Tuple<bool, string, BasePagerResponseData<AdjustPriceTicketDetailResponse>>(false, title + "查询发生异常", null);
                logger.Error(ex, title + "查询发生异常");
            }
            return res;
        }

    }
}
