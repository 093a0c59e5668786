using System;
using System.Collections.Generic;

using EPOS.Common;
using EPOS.Common.Transport;
using EPOS.Entity.AdjustPrice;
using LabelPrinterV3.Utils;

namespace LabelPrinterV3.Forms
{
    /// <summary>
    /// 选择本门店(登录门店)的采购入库单：确定时交回
    /// Tuple&lt;PurchaseReceiptTicketResponse, List&lt;PurchaseReceiptTicketDetailResponse&gt;&gt;
    /// </summary>
    public class PurchaseReceiptOrder : TicketPickerForm<PurchaseReceiptTicketResponse, PurchaseReceiptTicketDetailResponse>
    {
        private readonly string storeId;

        public PurchaseReceiptOrder(Action<TransparentEventArgs> action)
            : base("选择采购入库单", action,
                  new[] { new[] { "TicketNo", "单号" }, new[] { "SetMan", "制单人" }, new[] { "CreateDate", "制单时间" } },
                  new[] { new[] { "ProductNo", "商品编号" }, new[] { "ProductName", "商品名称" }, new[] { "ReceiveQuantity", "收货数量" } },
                  Tuple.Create("已审核", 1), Tuple.Create("草稿", 0))
        {
            this.storeId = Global.Instance.Authc.StoreId;
        }

        protected override Tuple<bool, string, BasePagerResponseData<PurchaseReceiptTicketResponse>> QueryTickets(string ticketNo, int status, DateTime? start, DateTime? end, int pageNumber, int pageSize)
        {
            return PurchaseReceiptUtils.TicketList(storeId, ticketNo, null, status, pageNumber, pageSize,
                start?.ToString("yyyy-MM-dd 00:00:00"), end?.ToString("yyyy-MM-dd 23:59:59"));
        }

        protected override Tuple<bool, string, BasePagerResponseData<PurchaseReceiptTicketDetailResponse>> QueryDetails(PurchaseReceiptTicketResponse ticket, int pageNumber, int pageSize)
        {
            return PurchaseReceiptUtils.TicketDetailList(storeId, ticket.Id, pageNumber, pageSize);
        }
    }
}
