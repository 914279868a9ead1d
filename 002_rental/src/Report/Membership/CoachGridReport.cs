/*
 * Lists coach commissions, one row per InvoiceCommission joined to its coach, invoice and
 * customer, alongside that invoice's summed course, membership, locker and product sales. The
 * constructor builds the columns once through InitGrid. LoadData turns the search values into SQL
 * conditions, fills a table, adds a total expression column and binds a new DataView. OnShowForm
 * loads once with the filter's starting values, reloads on every search, and adds no editing
 * buttons.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Data;
using System.Drawing;


namespace rental.Report.Membership
{
    /// <summary>
    /// Column field names in InitGrid must match the columns produced by LoadData's query and its
    /// added total_amount column.
    /// </summary>
    public class CoachGridReport : GridReport
    {
        private System.ComponentModel.IContainer components = null;

        public CoachGridReport()
        {
            InitializeComponent();
            InitGrid();
        }

        public void InitGrid()
        {
            DevExpress.XtraGrid.Views.Grid.GridView grid = GetGridView();
            Common.AddNewColumn(grid, "導師", "coh_name", 120, DevExpress.Utils.FormatType.None, "", DevExpress.Utils.HorzAlignment.Near, false, false);
            Common.AddNewColumn(grid, "會員編號", "cus_code", 110, DevExpress.Utils.FormatType.None, "", DevExpress.Utils.HorzAlignment.Near, false, false);
            Common.AddNewColumn(grid, "會員名稱", "cus_name", 120, DevExpress.Utils.FormatType.None, "", DevExpress.Utils.HorzAlignment.Near, false, false);
            Common.AddNewColumn(grid, "會員電話", "cus_tel", 120, DevExpress.Utils.FormatType.None, "", DevExpress.Utils.HorzAlignment.Near, false, false);
            Common.AddNewColumn(grid, "發票編號", "inv_code", 120, DevExpress.Utils.FormatType.None, "", DevExpress.Utils.HorzAlignment.Near, false, false);
            Common.AddNewColumn(grid, "發票日期", "inv_paydate", 110, DevExpress.Utils.FormatType.DateTime, "yyyy/MM/dd", DevExpress.Utils.HorzAlignment.Center, false, false);
            Common.AddNewColumn(grid, "導師分配金額", "inc_amount", 120, DevExpress.Utils.FormatType.Numeric, "n2", DevExpress.Utils.HorzAlignment.Far, false, false);
            Common.AddNewColumn(grid, "課程金額", "course_amount", 120, DevExpress.Utils.FormatType.Numeric, "n2", DevExpress.Utils.HorzAlignment.Far, true, false);
            Common.AddNewColumn(grid, "會藉金額", "membership_amount", 120, DevExpress.Utils.FormatType.Numeric, "n2", DevExpress.Utils.HorzAlignment.Far, true, false);
            Common.AddNewColumn(grid, "貨品金額", "product_amount", 120, DevExpress.Utils.FormatType.Numeric, "n2", DevExpress.Utils.HorzAlignment.Far, true, false);
            Common.AddNewColumn(grid, "儲物櫃金額", "locker_amount", 120, DevExpress.Utils.FormatType.Numeric, "n2", DevExpress.Utils.HorzAlignment.Far, true, false);
            // Filled by the expression column added in LoadData: course + membership + product +
            // locker. It does not include inc_amount, so 100 + 0 + 50 + 0 gives 150.00 whatever
            // the commission is.
            Common.AddNewColumn(grid, "總共金額", "total_amount", 120, DevExpress.Utils.FormatType.Numeric, "n2", DevExpress.Utils.HorzAlignment.Far, true, false);
        }

        public void LoadData(bool pUseDate, DateTime pStartDate, DateTime pEndDate, string pCustomerCode, string pCustomerName, string pCustomerTel, string pCoachName)
        {
            string sqlFilter = "";
            List<string> _FilterList = new List<string>();
            // The date range uses the invoice pay date and is half-open: end date plus one day,
            // compared with <, so the whole last day is included.
            if (pUseDate)
                _FilterList.Add(string.Format(" Invoice.inv_paydate >= '{0}' and Invoice.inv_paydate < '{1}' ", pStartDate.ToString("yyyy/MM/dd"), pEndDate.AddDays(1).ToString("yyyy/MM/dd")));
            // The coach filter goes straight into the SQL here, because each row's coach comes
            // from the inner join and is never filled in afterwards.
            if (!string.IsNullOrEmpty(pCoachName))
                _FilterList.Add(string.Format(" Coach.coh_name like '%{0}%' ", Common.ReplaceSqlQuote(pCoachName)));
            if (!string.IsNullOrEmpty(pCustomerCode))
                _FilterList.Add(string.Format(" Customer.cus_code like '%{0}%' ", Common.ReplaceSqlQuote(pCustomerCode)));
            if (!string.IsNullOrEmpty(pCustomerName))
                _FilterList.Add(string.Format(" Customer.cus_name like '%{0}%' ", Common.ReplaceSqlQuote(pCustomerName)));
            if (!string.IsNullOrEmpty(pCustomerTel))
                _FilterList.Add(string.Format(" Customer.cus_tel like '%{0}%' ", Common.ReplaceSqlQuote(pCustomerTel)));
            // With no conditions, sqlFilter stays empty and "where 1=1" keeps every row.
            if (_FilterList.Count > 0)
            {
                sqlFilter = " and " + string.Join(" and ", _FilterList.ToArray());
            }

            // Inner joins drop commissions whose coach or invoice row is missing. Each subquery
            // sums over the whole invoice, and isnull gives 0.00 when an invoice has none. An
            // invoice with commissions for two coaches therefore repeats its full amounts on both
            // rows.
            string sql = @"select Coach.*
                                                , Invoice._auto_id as inv_auto_id, Invoice.inv_code, Invoice.inv_paydate
                                                , InvoiceCommission.inc_amount, InvoiceCommission.inc_remark
                                                , Customer.cus_code, Customer.cus_name, Customer.cus_tel
                                                
                                                , (select isnull(sum(CourseRegister.cor_price),0.00) from CourseRegister where CourseRegister.cor_inv_auto_id = Invoice._auto_id) as course_amount
                                                , (select isnull(sum(CustomerMembership.cme_price),0.00) from CustomerMembership where CustomerMembership.cme_inv_auto_id = Invoice._auto_id) as membership_amount
                                                , (select isnull(sum(CustomerLocker.clock_price),0.00) from CustomerLocker where CustomerLocker.clock_inv_auto_id = Invoice._auto_id) as locker_amount
                                                , (select isnull(sum(CustomerProduct.cpro_price * CustomerProduct.cpro_qty),0.00) from CustomerProduct where CustomerProduct.cpro_inv_auto_id = Invoice._auto_id) as product_amount
                                                
                                                from Coach
                                                inner join InvoiceCommission on InvoiceCommission.inc_coh_auto_id = Coach._auto_id
                                                inner join Invoice on Invoice._auto_id = InvoiceCommission.inc_inv_auto_id
                                                left join Customer on Customer._auto_id = Invoice.inv_cus_auto_id
                                                
                                                where 1=1
                                                {0}
                                                order by Invoice.inv_paydate
                                                ";
            sql = string.Format(sql, sqlFilter);

            DataTable dt = Common.DBController.Fill(sql);
            // Because every subquery falls back to 0.00, the four operands are non-null, and the
            // total is computed by the DataTable rather than by SQL.
            dt.Columns.Add("total_amount", typeof(decimal), "course_amount + membership_amount + product_amount + locker_amount");
            MainDataView = new DataView(dt);
            GetGrid().DataSource = MainDataView;
        }

        public static void OnShowForm(string pCaption)
        {
            CoachGridReport _Grid = new CoachGridReport();
            _Grid.GridViewCaption = pCaption;
            DateFilter _Search = new DateFilter();
            // UseDate and its checkbox are left at the DateFilter's own defaults, unlike the
            // check-in report, which forces date filtering on.
            _Search.Init();

            // This first load runs before the form opens, using whatever initial values Init set
            // on the filter.
            _Grid.LoadData(_Search.UseDate, _Search.StartDate, _Search.EndDate, _Search.CustomerCode, _Search.CustomerName, _Search.CustomerTel, _Search.CoachName);

            //搜尋按鈕事件
            _Search.OnSearch += (object sender, EventArgs e) =>
            {
                _Grid.LoadData(_Search.UseDate, _Search.StartDate, _Search.EndDate, _Search.CustomerCode, _Search.CustomerName, _Search.CustomerTel, _Search.CoachName);
                _Grid.FocusGrid();
            };

            //初始化功能按鈕
            GridReport.OnShowForm(pCaption, _Grid, _Search, false, false, false, null, null);
        }

        #region Report Function  ##################################################################


        public override void PrintPreview(bool pPreview)
        {
        }


        public override void ExportExcel(string pSheetName = "", DevExpress.Export.ExportType pType = DevExpress.Export.ExportType.Default)
        {
            // The pType argument is ignored; export always uses DataAware.
            base.ExportExcel(pSheetName, DevExpress.Export.ExportType.DataAware);
        }

        #endregion #################################################################################

        /// <summary>
        /// Disposes the designer container, then lets the base class release its own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates the container that Dispose releases and sets font-based auto scaling.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        }
    }
}
