/*
 * Wraps three calls to a remote open API for price-label print tickets: listing tickets, fetching
 * one ticket's detail lines, and reporting finished prints. Each method takes an endpoint from
 * NextApi and builds a form with the method name under "name", a JSON "data" payload and a "sign"
 * value. It posts the form with a timeout argument of 20 and deserializes the reply. The first
 * tuple item is true only when the reply Code is 0. Any exception is caught, logged and returned
 * as a false tuple with a fixed message, so callers get a tuple instead of an exception.
 */
using System;
using System.Collections.Generic;
using System.Text;        //字符串
using System.Net;         //HTTP
using System.IO;          //IO流
using Newtonsoft.Json;
using EPOS.Common;
using EPOS.Entity;
using EPOS.Common.Utils;
using EPOS.Common.Transport;
using EPOS.Common.HttpApi;
using EPOS.Entity.AdjustPrice;

namespace LabelPrinterV3.Utils
{
    public class ProductPriceLabelUtils
    {
        /// <summary>
        /// One static logger shared by every call in this class.
        /// </summary>
        private static NLog.Logger logger = NLog.LogManager.GetCurrentClassLogger();

        /// <summary>
        /// 查询价签打印单批次列表
        /// </summary>
        /// <returns></returns>
        public static Tuple<bool, string, BasePagerResponseData<ProductPriceLabelTicketResponse>> TicketList(int status, string startDate, string endDate, string keyword, string storeId)
        {
            string description = "标签打印单列表";
            // Every path below assigns result before the return, so null is never returned.
            Tuple<bool, string, BasePagerResponseData<ProductPriceLabelTicketResponse>> result = null;
            try
            {
                // Sign is called with the form as it stands once name and data are in, so the
                // order of these Add calls decides what it sees.
                OpenApi api = OpenApiUtils.Instance.NextApi(ApiType.Extern);
                var forms = OpenApiUtils.Instance.NewParameters(api);
                forms.Add("name", "product.price.label.list");
                var req = new Dictionary<string, object>();
                // Keyword is left out when null; the other fields are always sent, even when their
                // strings are null.
                if (keyword != null) { req.Add("keyword", keyword); }
                // Only the first page of up to 2000 tickets is requested, and further pages are
                // never fetched here.
                req.Add("pageNumber", 1);
                req.Add("pageSize", 2000);
                req.Add("status", status);
                req.Add("startDate", startDate);
                req.Add("endDate", endDate);
                req.Add("storeId", storeId);
                forms.Add("data", JsonUtils.Serialize(req)); //请求参数
                forms.Add("sign", OpenApiUtils.Instance.Sign(api, forms));
                string text = HttpClientUtils.PostAsync(api, api.Url, forms, 20); //连接API
                var response = JsonUtils.Deserialize<BasePagerResponse<ProductPriceLabelTicketResponse>>(text);
                //是否返回正常调用
                if (response.Code == 0)
                {
                    // The server Msg is passed back on both success and failure so the caller can
                    // show it.
                    result = Tuple.Create(true, response.Msg, response.Data);
                }
                else
                {
                    // The explicit cast gives Tuple.Create a concrete third type so the result
                    // matches the declared tuple.
                    result = Tuple.Create(false, response.Msg, (BasePagerResponseData<ProductPriceLabelTicketResponse>)null); 
                }
            }
            catch (Exception ex)
            {
                // The exception itself goes only to the log; the caller sees just the description
                // plus a fixed suffix.
                result = Tuple.Create(false, description + "查询发生异常", (BasePagerResponseData<ProductPriceLabelTicketResponse>)null);
                logger.Error(ex, description + "查询发生异常");
            }
            return result;
        }

        /// <summary>
        /// 查询价签打印单明细列表
        /// </summary>
        /// <param name="storeId"></param>
        /// <param name="ticketId"></param>
        /// <param name="pageNumber"></param>
        /// <param name="pageSize"></param> 
        public static Tuple<bool, string, BasePagerResponseData<ProductPriceLabelTicketDetailResponse>> TicketDetailList(string storeId, string ticketId, int pageNumber, int pageSize)
        {
            string description = "标签打印单明细列表";
            Tuple<bool, string, BasePagerResponseData<ProductPriceLabelTicketDetailResponse>> result = null;
            try
            {
                // Same request shape as TicketList, but paging comes from the caller and the store
                // and ticket ids are always sent.
                OpenApi api = OpenApiUtils.Instance.NextApi(ApiType.Extern);
                var forms = OpenApiUtils.Instance.NewParameters(api);
                forms.Add("name", "product.price.label.get");
                var req = new Dictionary<string, object>
                {
                    { "storeId", storeId },
                    { "ticketId", ticketId },
                    { "pageNumber", pageNumber },
                    { "pageSize", pageSize }
                };
                forms.Add("data", JsonUtils.Serialize(req)); //请求参数
                forms.Add("sign", OpenApiUtils.Instance.Sign(api, forms));
                string text = HttpClientUtils.PostAsync(api, api.Url, forms, 20); //连接API 
                // The raw reply is logged before it is parsed, so a reply that fails to parse is
                // still recorded.
                logger.Info(description + "返回结果：{0}", text);
                var response = JsonUtils.Deserialize<BasePagerResponse<ProductPriceLabelTicketDetailResponse>>(text);
                //是否返回正常调用
                if (response.Code == 0)
                {
                    result = Tuple.Create(true, response.Msg, response.Data);
                }
                else
                {
                    result = Tuple.Create(false, response.Msg, (BasePagerResponseData<ProductPriceLabelTicketDetailResponse>)null);
                }
            }
            catch (Exception ex)
            {
                result = Tuple.Create(false, description + "查询发生异常", (BasePagerResponseData<ProductPriceLabelTicketDetailResponse>)null);
                logger.Error(ex, description + "查询发生异常");
            }
            return result;
        }

        /// <summary>
        /// 打印完成 更新打印次数
        /// </summary>
        /// <param name="tickets"></param>
        public static Tuple<bool, string> UpdatePriceLabelNum(List<long> tickets)
        {
            string description = "更新价签打印次数";
            Tuple<bool, string> result = null;
            try
            {
                // Reports a batch of ticket ids in one request; the reply is read as a
                // BaseResponse, which carries only Code and Msg and no data.
                OpenApi api = OpenApiUtils.Instance.NextApi(ApiType.Extern);
                var forms = OpenApiUtils.Instance.NewParameters(api);
                forms.Add("name", "product.price.label.update");
                var req = new Dictionary<string, object>
                {
                    { "tickets", tickets }
                };
                forms.Add("data", JsonUtils.Serialize(req)); //请求参数  
                forms.Add("sign", OpenApiUtils.Instance.Sign(api, forms));
                string text = HttpClientUtils.PostAsync(api, api.Url, forms, 20); //连接API 
                logger.Info(description + "返回结果：{0}", text);
                //是否返回正常调用
                var response = JsonUtils.Deserialize<BaseResponse>(text);
                if (response.Code == 0)
                {
                    // Success gives only a flag and message; nothing is returned about individual
                    // tickets.
                    result = Tuple.Create(true, response.Msg);
                }
                else
                {
                    result = Tuple.Create(false, response.Msg);
                }
            }
            catch (Exception ex)
            {
                result = Tuple.Create(false, description + "查询发生异常");
                logger.Error(ex, description + "查询发生异常");
            }
            return result;
        }
    }
}
