using System;
using System.Collections.Generic;

using EPOS.Common;
using EPOS.Common.Transport;
using EPOS.Entity.AdjustPrice;
using LabelPrinterV3.Utils;

namespace LabelPrinterV3.Forms
{
    /// <summary>
    /// 选择价签打印单：确定时交回
    /// Tuple&lt;ProductPriceLabelTicketResponse, List&lt;ProductPriceLabelTicketDetailResponse&gt;&gt;
    /// </summary>
    public class SelectProductPriceLabelForm : TicketPickerForm<ProductPriceLabelTicketResponse, ProductPriceLabelTicketDetailResponse>
    {
        private readonly string storeId;

        public SelectProductPriceLabelForm(string storeId, Action<TransparentEventArgs> action)
            : base("选择价签打印单", action,
                  new[] { new[] { "TicketNo", "单号" }, new[] { "PrintCount", "已打印次数" }, new[] { "CreateDate", "制单时间" }, new[] { "Memo", "备注" } },
                  new[] { new[] { "ProductNo", "商品编号" }, new[] { "ProductName", "商品名称" }, new[] { "Quantity", "打印数量" } },
                  Tuple.Create("已审核", 1), Tuple.Create("草稿", 0))
        {
            this.storeId = storeId;
        }

        /// <summary>
        /// 接口一次返回全部批次(第1页,2000条)，在本地分页；单号作为关键字查询
        /// </summary>
        protected override Tuple<bool, string, BasePagerResponseData<ProductPriceLabelTicketResponse>> QueryTickets(string ticketNo, int status, DateTime? start, DateTime? end, int pageNumber, int pageSize)
        {
            var res = ProductPriceLabelUtils.TicketList(status, start?.ToString("yyyy-MM-dd 00:00:00"), end?.ToString("yyyy-MM-dd 23:59:59"), ticketNo, storeId);
            if (!res.Item1 || res.Item3 == null)
            {
                return res;
            }
            return Tuple.Create(true, res.Item2, Slice(res.Item3.ListData ?? new List<ProductPriceLabelTicketResponse>(), pageNumber, pageSize));
        }

        protected override Tuple<bool, string, BasePagerResponseData<ProductPriceLabelTicketDetailResponse>> QueryDetails(ProductPriceLabelTicketResponse ticket, int pageNumber, int pageSize)
        {
            return ProductPriceLabelUtils.TicketDetailList(storeId, ticket.Id.ToString(), pageNumber, pageSize);
        }
    }
}
