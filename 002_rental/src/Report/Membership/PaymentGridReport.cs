/*
 * Totals invoice payments per payment method and per pay date in a pivot grid. Methods form the
 * rows, dates form the columns, and amounts are summed in the cells. LoadData builds a filtered
 * query over invoices and their payments, then hands the result to the pivot footer grid.
 * OnShowForm forces the date filter on and defaults to the last seven days through today. Each
 * search reloads the data.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace rental.Report.Membership
{
    public class PaymentGridReport : GridReport
    {
        private System.ComponentModel.IContainer components = null;

        public PaymentGridReport()
        {
            InitializeComponent();
            InitGrid();
        }

        /// <summary>
        /// Dates become pivot columns, method names ("pay_type") become rows, and "inp_amount" is
        /// the calculated value. UsePivotGrid switches the report to show the pivot.
        /// </summary>
        public void InitGrid()
        {
            GetPivodFooterGrid().AddColumn("inv_paydate", "日期", 150, "yyyy/MM/dd", typeof(DateTime));
            GetPivodFooterGrid().AddRow("pay_type", "類別", 120, "", null);
            GetPivodFooterGrid().AddCalculate("inp_amount", "金額", 100);
            UsePivotGrid();
        }

        public void LoadData(bool pUseDate, DateTime pStartDate, DateTime pEndDate, string pCustomerCode, string pCustomerName, string pCustomerTel)
        {
            string appendWhere = "";

            List<string> vConditionList = new List<string>();
            // The end bound is exclusive and set one day past pEndDate, so the whole end day
            // counts.
            if (pUseDate) vConditionList.Add(string.Format(" Invoice.inv_paydate >= '{0}' and Invoice.inv_paydate < '{1}' ", pStartDate.ToString("yyyy/MM/dd"), pEndDate.AddDays(1).ToString("yyyy/MM/dd")));

            // Customer is left-joined, so invoices without a customer still appear. However, any
            // customer text filter drops them, because LIKE on a NULL value is not true.
            if (!string.IsNullOrEmpty(pCustomerCode)) vConditionList.Add(string.Format(" Customer.cus_code like '%{0}%' ", Common.ReplaceSqlQuote(pCustomerCode)));
            if (!string.IsNullOrEmpty(pCustomerName)) vConditionList.Add(string.Format(" Customer.cus_name like '%{0}%' ", Common.ReplaceSqlQuote(pCustomerName)));
            if (!string.IsNullOrEmpty(pCustomerTel)) vConditionList.Add(string.Format(" Customer.cus_tel like '%{0}%' ", Common.ReplaceSqlQuote(pCustomerTel)));

            if (vConditionList.Count > 0)
            {
                appendWhere += " and " + string.Join(" and ", vConditionList.ToArray());
            }
            // Each row is a single payment line. An invoice paid with two methods gives two rows,
            // one under each method's name.
            string paymentSQLCmd = @"select Invoice.inv_code, Invoice.inv_paydate
                                                , Customer.cus_code, Customer.cus_name, Customer.cus_tel
                                                , Listings.lst_index, Listings.lst_name as pay_type
                                                , InvoicePayment.inp_method_auto_id, InvoicePayment.inp_amount
                                                
                                                from Invoice
                                                inner join InvoicePayment on InvoicePayment.inp_inv_auto_id = Invoice._auto_id
                                                inner join Listings on Listings._auto_id = InvoicePayment.inp_method_auto_id
                                                left join Customer on Customer._auto_id = Invoice.inv_cus_auto_id
                                                
                                                where 1=1
                                                {0}
                                                order by Invoice.inv_paydate, Listings.lst_index
                                                ";
            paymentSQLCmd = string.Format(paymentSQLCmd, appendWhere);

            DataTable vDataTable = Common.DBController.Fill(paymentSQLCmd);

            MainDataView = new DataView(vDataTable);
            // Sorting by "lst_index" orders the payment methods by their listing index.
            MainDataView.Sort = "lst_index";
            GetPivodFooterGrid().SetDataTable(MainDataView);

        }

        public static void OnShowForm(string pCaption)
        {
            DateTime vTodayDate = Common.DBController.GetSystemDateTime().Date;

            PaymentGridReport _Grid = new PaymentGridReport();
            _Grid.GridViewCaption = pCaption;

            DateFilter _Search = new DateFilter();
            _Search.Init();
            // The customer panel is hidden, but its code, name and phone values are still passed
            // to LoadData on every load.
            _Search.HideCustomerPanel(); 

            // The checkbox is disabled and UseDate is set to true, so every query carries a date
            // range.
            _Search.UseDateCheckBoxEnabled = false;
            _Search.UseDate = true;
            // Both bounds are inclusive in LoadData, so the default window covers eight calendar
            // days: seven days ago through today.
            _Search.StartDate = vTodayDate.Date.AddDays(-7);
            _Search.EndDate = vTodayDate.Date;
            _Grid.LoadData(_Search.UseDate, _Search.StartDate, _Search.EndDate, _Search.CustomerCode, _Search.CustomerName, _Search.CustomerTel);

            _Search.OnSearch += delegate(object sender, EventArgs e)
                {
                    _Grid.LoadData(_Search.UseDate, _Search.StartDate, _Search.EndDate, _Search.CustomerCode, _Search.CustomerName, _Search.CustomerTel);
                    _Grid.FocusGrid();
                };

            GridReport.OnShowForm(pCaption, _Grid, _Search);
        }

        /// <summary>
        /// Left empty, so printing or previewing this report does nothing.
        /// </summary>
        public override void PrintPreview(bool pPreview)
        {
        }

        public override void ExportExcel(string pSheetName = "", DevExpress.Export.ExportType pType = DevExpress.Export.ExportType.Default)
        {
            base.ExportExcel(pSheetName, DevExpress.Export.ExportType.DataAware);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        }

    }

}
