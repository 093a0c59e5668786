using System;
using System.Collections.Generic;

using EPOS.Common;
using EPOS.Common.Transport;
using EPOS.Entity.AdjustPrice;
using LabelPrinterV3.Utils;

namespace LabelPrinterV3.Forms
{
    /// <summary>
    /// 选择调价单：确定时交回 Tuple&lt;AdjustPriceTicketResponse, List&lt;AdjustPriceTicketDetailResponse&gt;&gt;
    /// </summary>
    public class SelectAdjustPriceOrder : TicketPickerForm<AdjustPriceTicketResponse, AdjustPriceTicketDetailResponse>
    {
        private readonly string storeId;

        public SelectAdjustPriceOrder(string storeId, Action<TransparentEventArgs> action)
            : base("选择调价单", action,
                  new[] { new[] { "TicketNo", "单号" }, new[] { "Type", "调整价格" }, new[] { "SetMan", "制单人" }, new[] { "CreateDate", "制单时间" }, new[] { "Memo", "备注" } },
                  new[] { new[] { "ProductNo", "商品编号" }, new[] { "ProductName", "商品名称" }, new[] { "NewSalePrice", "新零售价" }, new[] { "NewVipPrice", "新会员价" } },
                  Tuple.Create("已审核", 1), Tuple.Create("草稿", 0))
        {
            this.storeId = storeId;
        }

        protected override Tuple<bool, string, BasePagerResponseData<AdjustPriceTicketResponse>> QueryTickets(string ticketNo, int status, DateTime? start, DateTime? end, int pageNumber, int pageSize)
        {
            return AdjustPriceUtils.TicketList(storeId, ticketNo, null, status, pageNumber, pageSize,
                start?.ToString("yyyy-MM-dd 00:00:00"), end?.ToString("yyyy-MM-dd 23:59:59"));
        }

        protected override Tuple<bool, string, BasePagerResponseData<AdjustPriceTicketDetailResponse>> QueryDetails(AdjustPriceTicketResponse ticket, int pageNumber, int pageSize)
        {
            return AdjustPriceUtils.TicketDetailList(storeId, ticket.Id, pageNumber, pageSize);
        }
    }
}
