/*
 * Builds a dialog that searches a store's tickets by number, optional status and optional date
 * range, then shows them page by page in an upper grid. It lists every detail of the selected
 * ticket in a lower grid. Subclasses supply only QueryTickets and QueryDetails. The base class
 * pages through tickets with the Prev and Next buttons, and for details LoadDetails keeps asking
 * for pages until it has them all. Accepting sets result to a (ticket, details) tuple and closes
 * the form. Only then does OnFormClosed pass that tuple to the caller's action, so cancelling or
 * closing any other way passes nothing.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

using EPOS.Common;
using EPOS.Common.Transport;
using EPOS.Entity;

namespace LabelPrinterV3.Forms
{
    /// <summary>
    /// 单据选择窗口(促销单、价签单、调价单、采购入库单共用)：按单号、状态、日期查询门店的单据并分页，
    /// 显示所选单据的明细；确定时把(单据, 明细)交给调用方，取消时什么也不交。
    /// </summary>
    public abstract class TicketPickerForm<TTicket, TDetail> : BaseForm where TTicket : class
    {
        /// <summary>
        /// Tickets per page; QueryPage passes it to every QueryTickets call.
        /// </summary>
        protected const int PageSize = 20;

        /// <summary>
        /// Page size LoadDetails uses when fetching details from QueryDetails.
        /// </summary>
        private const int DetailPageSize = 100;

        private readonly Action<TransparentEventArgs> action;

        private readonly TextBox txtTicketNo = new TextBox { Width = 140 };
        private readonly ComboBox cmbStatus = new ComboBox { Width = 80, DropDownStyle = ComboBoxStyle.DropDownList };
        private readonly CheckBox chkDate = new CheckBox { Text = "日期", AutoSize = true };
        private readonly DateTimePicker dtStart = new DateTimePicker { Width = 110, Format = DateTimePickerFormat.Short, Enabled = false };
        private readonly DateTimePicker dtEnd = new DateTimePicker { Width = 110, Format = DateTimePickerFormat.Short, Enabled = false };
        private readonly Button btnQuery = new Button { Name = "btnQuery", Text = "查询" };
        private readonly Button btnPrev = new Button { Name = "btnPrev", Text = "上一页" };
        private readonly Button btnNext = new Button { Name = "btnNext", Text = "下一页" };
        private readonly Label lblPage = new Label { AutoSize = true, Padding = new Padding(0, 6, 0, 0) };
        private readonly Button btnOk = new Button { Name = "btnOk", Text = "确定" };
        private readonly Button btnCancel = new Button { Name = "btnCancel", Text = "取消" };
        private readonly DataGridView gridTicket = NewGrid("gridTicket");
        private readonly DataGridView gridDetail = NewGrid("gridDetail");

        /// <summary>
        /// Page number and page count of the last successful query. QueryPage checks a requested
        /// page against pageCount.
        /// </summary>
        private int pageNumber = 1;
        private int pageCount = 1;
        /// <summary>
        /// The ticket that details was loaded for, compared by reference because TTicket is a class
        /// type. A null details means that ticket's load failed.
        /// </summary>
        private TTicket detailTicket;
        private List<TDetail> details;
        /// <summary>
        /// Set only by Accept; OnFormClosed hands it to action when it is not null.
        /// </summary>
        private object result;

        /// <param name="statuses">状态筛选(显示名, 值)，为空时不显示状态</param>
        protected TicketPickerForm(string title, Action<TransparentEventArgs> action, string[][] ticketColumns, string[][] detailColumns, params Tuple<string, int>[] statuses)
        {
            this.action = action;
            Text = title;
            StartPosition = FormStartPosition.CenterParent;
            Size = new Size(820, 600);
            MinimizeBox = false;
            MaximizeBox = false;
            ShowInTaskbar = false;

            var filter = new FlowLayoutPanel { Dock = DockStyle.Top, Height = 34, Padding = new Padding(4) };
            filter.Controls.Add(new Label { Text = "单号", AutoSize = true, Padding = new Padding(0, 6, 0, 0) });
            filter.Controls.Add(txtTicketNo);
            // With no status options the status combo is never bound, so SelectedValue stays null
            // and QueryPage sends status 0.
            if (statuses.Length > 0)
            {
                filter.Controls.Add(new Label { Text = "状态", AutoSize = true, Padding = new Padding(0, 6, 0, 0) });
                cmbStatus.DisplayMember = "Item1";
                cmbStatus.ValueMember = "Item2";
                cmbStatus.DataSource = statuses.ToList();
                filter.Controls.Add(cmbStatus);
            }
            filter.Controls.Add(chkDate);
            filter.Controls.Add(dtStart);
            filter.Controls.Add(new Label { Text = "至", AutoSize = true, Padding = new Padding(0, 6, 0, 0) });
            filter.Controls.Add(dtEnd);
            filter.Controls.Add(btnQuery);
            dtStart.Value = DateTime.Today.AddMonths(-1);
            // The date pickers start disabled and only work while the date box is checked; the
            // start date defaults to one month before today.
            chkDate.CheckedChanged += (s, e) => dtStart.Enabled = dtEnd.Enabled = chkDate.Checked;

            // RightToLeft flow puts Cancel at the far right; left to right the buttons read Prev,
            // page label, Next, OK, Cancel.
            var bottom = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 36, Padding = new Padding(4), FlowDirection = FlowDirection.RightToLeft };
            bottom.Controls.Add(btnCancel);
            bottom.Controls.Add(btnOk);
            bottom.Controls.Add(btnNext);
            bottom.Controls.Add(lblPage);
            bottom.Controls.Add(btnPrev);

            AddColumns(gridTicket, ticketColumns);
            AddColumns(gridDetail, detailColumns);
            var split = new SplitContainer { Dock = DockStyle.Fill, Orientation = Orientation.Horizontal, SplitterDistance = 240 };
            split.Panel1.Controls.Add(gridTicket);
            split.Panel2.Controls.Add(gridDetail);

            // The Fill split is added before the Top and Bottom panels, so docking gives it only
            // the space those panels leave.
            Controls.Add(split);
            Controls.Add(bottom);
            Controls.Add(filter);

            btnQuery.Click += (s, e) => QueryPage(1);
            btnPrev.Click += (s, e) => QueryPage(pageNumber - 1);
            btnNext.Click += (s, e) => QueryPage(pageNumber + 1);
            // Selection changes fire repeatedly while the grid is rebound, and ShowDetails ignores
            // every one that lands on the same ticket.
            gridTicket.SelectionChanged += (s, e) => ShowDetails();
            gridTicket.CellDoubleClick += (s, e) => Accept();
            btnOk.Click += (s, e) => Accept();
            btnCancel.Click += (s, e) => Close();
        }

        /// <summary>
        /// 查询一页单据
        /// </summary>
        /// <param name="start">开始日期，不按日期查询时为null</param>
        protected abstract Tuple<bool, string, BasePagerResponseData<TTicket>> QueryTickets(string ticketNo, int status, DateTime? start, DateTime? end, int pageNumber, int pageSize);

        /// <summary>
        /// 查询一页单据明细
        /// </summary>
        protected abstract Tuple<bool, string, BasePagerResponseData<TDetail>> QueryDetails(TTicket ticket, int pageNumber, int pageSize);

        /// <summary>
        /// 本地取得的整张列表切出一页
        /// </summary>
        protected static BasePagerResponseData<T> Slice<T>(List<T> all, int pageNumber, int pageSize)
        {
            // PageCount rounds up: 45 items at 20 per page gives (45 + 19) / 20 = 3 pages. An
            // empty list gives 0 pages and 0 total.
            return new BasePagerResponseData<T>
            {
                ListData = all.Skip((pageNumber - 1) * pageSize).Take(pageSize).ToList(),
                PageNumber = pageNumber,
                PageSize = pageSize,
                PageCount = (all.Count + pageSize - 1) / pageSize,
                TotalCount = all.Count
            };
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // The first query runs on load with an empty number and no date filter.
            QueryPage(1);
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            base.OnFormClosed(e);
            // Invoked after the base handling, so any FormClosed handlers run before the caller's
            // action.
            if (result != null)
            {
                action?.Invoke(new TransparentEventArgs { Data = result });
            }
        }

        private void QueryPage(int page)
        {
            // Page 1 is always allowed, so a fresh query still runs after a filter shrank the
            // result. Other pages must lie between 1 and pageCount.
            if (page < 1 || (page > pageCount && page > 1))
            {
                return;
            }
            string ticketNo = string.IsNullOrWhiteSpace(txtTicketNo.Text) ? null : txtTicketNo.Text.Trim();
            // Status is 0 whenever the combo has no int value selected.
            int status = cmbStatus.SelectedValue is int value ? value : 0;
            // Only the date part is sent, so the time of day on the pickers has no effect.
            DateTime? start = chkDate.Checked ? dtStart.Value.Date : (DateTime?)null;
            DateTime? end = chkDate.Checked ? dtEnd.Value.Date : (DateTime?)null;
            var res = QueryTickets(ticketNo, status, start, end, page, PageSize);
            // On failure the previous page, count and grid all stay as they were.
            if (!res.Item1 || res.Item3 == null)
            {
                ShowToastNotify(this, string.IsNullOrEmpty(res.Item2) ? "查询单据失败" : res.Item2);
                return;
            }
            pageNumber = page;
            // A result with 0 pages still shows as 1/1, with both Prev and Next disabled.
            pageCount = Math.Max(1, res.Item3.PageCount);
            lblPage.Text = string.Format("{0}/{1}", pageNumber, pageCount);
            btnPrev.Enabled = pageNumber > 1;
            btnNext.Enabled = pageNumber < pageCount;
            gridTicket.DataSource = res.Item3.ListData ?? new List<TTicket>();
            // Called after rebinding because the selected row may now be a different ticket.
            ShowDetails();
        }

        private TTicket CurrentTicket
        {
            // Null when no row is current or when the row is not bound to a TTicket.
            get { return gridTicket.CurrentRow == null ? null : gridTicket.CurrentRow.DataBoundItem as TTicket; }
        }

        private void ShowDetails()
        {
            var ticket = CurrentTicket;
            if (ticket == detailTicket)
            {
                return;
            }
            detailTicket = ticket;
            // A null ticket clears the detail grid without querying. A failed load leaves details
            // null, and the grid is shown empty.
            details = ticket == null ? null : LoadDetails(ticket);
            gridDetail.DataSource = details ?? new List<TDetail>();
        }

        /// <summary>
        /// 单据的全部明细(逐页取完)，失败时提示并返回null
        /// </summary>
        private List<TDetail> LoadDetails(TTicket ticket)
        {
            var list = new List<TDetail>();
            // count starts at 1 and each reply replaces it with that reply's PageCount. A reply of
            // 0 pages ends the loop after the first call.
            int page = 1, count = 1;
            do
            {
                var res = QueryDetails(ticket, page, DetailPageSize);
                // One failed page throws away the pages already fetched, so details are either
                // complete or null.
                if (!res.Item1 || res.Item3 == null)
                {
                    ShowToastNotify(this, string.IsNullOrEmpty(res.Item2) ? "查询单据明细失败" : res.Item2);
                    return null;
                }
                if (res.Item3.ListData != null)
                {
                    list.AddRange(res.Item3.ListData);
                }
                count = res.Item3.PageCount;
                page++;
            } while (page <= count);
            return list;
        }

        private void Accept()
        {
            var ticket = CurrentTicket;
            if (ticket == null)
            {
                ShowToastNotify(this, "请选择单据");
                return;
            }
            // Reloads when the current row is not the ticket already shown, or when that ticket's
            // earlier load failed.
            if (ticket != detailTicket || details == null)
            {
                detailTicket = ticket;
                details = LoadDetails(ticket);
                gridDetail.DataSource = details ?? new List<TDetail>();
                if (details == null)
                {
                    return;
                }
            }
            // A ticket with no details is refused, so the caller never gets an empty list.
            if (details.Count == 0)
            {
                ShowToastNotify(this, "单据没有明细");
                return;
            }
            result = Tuple.Create(ticket, details);
            // DialogResult is set before Close, so a modal caller sees OK.
            DialogResult = DialogResult.OK;
            Close();
        }

        private static DataGridView NewGrid(string name)
        {
            return new DataGridView
            {
                Name = name,
                Dock = DockStyle.Fill,
                AutoGenerateColumns = false,
                ReadOnly = true,
                AllowUserToAddRows = false,
                AllowUserToDeleteRows = false,
                MultiSelect = false,
                RowHeadersVisible = false,
                SelectionMode = DataGridViewSelectionMode.FullRowSelect,
                BackgroundColor = Color.White
            };
        }

        /// <param name="columns">(属性名, 标题)</param>
        private static void AddColumns(DataGridView grid, string[][] columns)
        {
            foreach (var column in columns)
            {
                // AutoGenerateColumns is off in NewGrid, so only these columns appear. Each binds
                // to the property named in the pair's first entry.
                grid.Columns.Add(new DataGridViewTextBoxColumn { DataPropertyName = column[0], HeaderText = column[1], Width = 120 });
            }
        }
    }
}
