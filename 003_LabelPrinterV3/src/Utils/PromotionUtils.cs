/*
 * Looks up promotion tickets and their detail lines. TicketList reads the local database rather
 * than the API: it builds a parameterized query on pos_promotion_ticket bounded by start and end
 * dates, optionally narrowed by ticket number, and returns the rows in a true tuple with an empty
 * message. TicketDetailList posts a signed request for the product.adjustPrice.detail method to
 * the external API and logs the raw reply text. Exceptions in either method are logged and turned
 * into a false tuple.
 */
using System;
using System.Collections.Generic;
using System.Linq;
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
    public class PromotionUtils
    {
        private static NLog.Logger logger = NLog.LogManager.GetCurrentClassLogger();

        /// <summary>
        /// 查询促销单列表
        /// </summary>
        /// <returns></returns>
        public static Tuple<bool, string, List<PromotionTicket>> TicketList(string storeId, string ticketNo, string setMan, int status, int pageNumber, int pageSize, string startTime, string endTime)
        {
            string description = "促销单列表";
            Tuple<bool, string, List<PromotionTicket>> result = null;
            
            List<PromotionTicket> list = null;
            try
            {
                // A ticket matches only if it starts on or after startTime and ends on or before
                // endTime, so it must lie wholly inside the range; @0 and @1 bind to the first two
                // args.
                string sql = " select * from pos_promotion_ticket where startDate>=@0 AND endDate<=@1 ";
                var args = new List<object> { startTime, endTime };
                // The placeholder index must match the position in args: with ticketNo "A1" the
                // args become [startTime, endTime, "A1"] and @2 binds to "A1".
                if (ticketNo != null)
                {
                    sql = sql + " AND sn=@2 ";
                    args.Add(ticketNo);
                }
                // The using block disposes the connection even when Fetch throws, before the catch
                // below runs.
                using (var db = Global.Instance.OpenDataBase)
                {
                    list = db.Fetch<PromotionTicket>(sql, args.ToArray());
                }
                // Success carries an empty message and the fetched rows, which may be an empty
                // list when nothing matches.
                result = Tuple.Create(true, "", list); return result;
            }
            catch (Exception ex)
            {
                result = Tuple.Create(false, description + "查询发生异常", (List<PromotionTicket>)null); logger.Error(ex, description + "查询发生异常");
            }
            return result;
        }

        /// <summary>
        /// 查询调价单明细列表
        /// </summary>
        /// <param name="storeId"></param>
        /// <param name="ticketId"></param>
        /// <param name="pageNumber"></param>
        /// <param name="pageSize"></param> 
        public static Tuple<bool, string, AdjustPriceTicketDetailResponse> TicketDetailList(string storeId, string ticketId, int pageNumber, int pageSize)
        {
            string description = "促销单明细列表";
            Tuple<bool, string, AdjustPriceTicketDetailResponse> result = null;

            try
            {
                // Builds a signed form the same way as the price-label calls: method name, JSON
                // data, then sign over the form so far.
                OpenApi api = OpenApiUtils.Instance.NextApi(ApiType.Extern);
                var forms = OpenApiUtils.Instance.NewParameters(api);
                forms.Add("name", "product.adjustPrice.detail");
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
                // The raw reply text is logged at Info level.
                logger.Info(description + "返回结果：{0}", text);
            }
            catch (Exception ex)
            {
                // The exception goes only to the log; the caller sees a false flag, a fixed
                // message and a null third item.
                result = Tuple.Create(false, description + "查询发生异常", (AdjustPriceTicketDetailResponse)null); 
                logger.Error(ex, description + "查询发生异常");
            }
            return result;
        }
    }
}
