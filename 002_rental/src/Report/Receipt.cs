/*
 * Builds rental receipts in two ways that share one six-column layout. PrintReport lists the flat
 * charges and floor-plan lines one invoice settles, under that invoice's payment line.
 * PrintReportByFlat lists a flat's enabled invoices paid within a period. Each fills the rows,
 * sets heading and title, and hands the report to ReportViewer.
 */
using System;
using System.Data;
using System.Windows.Forms;
using rental.Master.DB;

namespace rental.Report
{
    /// <summary>
    /// Receipt of the rental side: one invoice with the charges it settles, or the payments of a
    /// flat in a period.
    /// </summary>
    public class Receipt : StandardReport
    {
        public Receipt() : base("date|日期", "item|支出項目", "remark|項目名稱", "inv_code|收據編號", "pay_method|繳款方式", "amount|支付金額")
        {
        }

        /// <summary>
        /// pPrinterName "" takes the report printer of the settings; pOwner is the preview's owner
        /// window (none when null).
        /// </summary>
        public static void PrintReport(long pInvoiceAutoID, string pTitle, string pPrinterName, IWin32Window pOwner, bool pPreview)
        {
            DataTable _Invoice = ParamQuery.Fill(@"select Invoice.*, Listings.lst_name as pay_method
                                                from [Invoice]
                                                left join [Listings] on Listings._auto_id = Invoice.inv_method_auto_id
                                                where Invoice._auto_id = @0", pInvoiceAutoID);
            // An invoice that can't be found shows nothing.
            if (_Invoice == null || _Invoice.Rows.Count == 0) return;
            DataRow _Head = _Invoice.Rows[0];
            // An invoice with no flat gives -1 here. A missing flat row is handled below by
            // falling back to a plain heading.
            DataRow _Flat = LoadFlat(Convert.ToInt64(memdb.main.GetValue(_Head, "inv_flat_auto_id", -1L)));
            Receipt _Report = new Receipt();
            // Floor-plan lines have an empty item, since they carry no account. With union all,
            // the columns are named by the first select, and order by 1 sorts both kinds of line
            // together by date.
            _Report.Fill(ParamQuery.Fill(@"select exp_date as date, Account.acc_name as item, exp_remark as remark, exp_amount - exp_deduct as amount
                                                from [FlatExpense]
                                                left join [Account] on Account._auto_id = FlatExpense.exp_acc_auto_id
                                                where exp_inv_auto_id = @0
                                                union all
                                                select flx_datetime, '', flx_remark, flx_price from [FloorPlanExpense] where flx_inv_auto_id = @0
                                                order by 1", pInvoiceAutoID));
            string _Paid = string.Format("收據編號: {0}  繳款日期: {1}  繳款方式: {2}  支付金額: {3}", _Head["inv_code"], FormatDate(_Head["inv_paydate"]), _Head["pay_method"],
                Convert.ToDecimal(memdb.main.GetValue(_Head, "inv_payamount", 0m)).ToString(Common.PriceFormat));
            // With no flat row, the payment line becomes the plain filter heading instead of a
            // flat heading.
            if (_Flat != null) _Report.SetFlatHeading(_Flat, _Paid); else _Report.SetFilter(_Paid);
            _Report.SetTitle(pTitle);
            // A null or empty pPrinterName falls back to the reportprinter entry, unlike the other
            // receipts, which use generalprinter.
            _Report.PrinterName = string.IsNullOrEmpty(pPrinterName) ? Common.GetRegisterValue("Printer", "reportprinter", "") : pPrinterName;
            // The preview gets pOwner as its owner window.
            ReportViewer.Show(_Report, pPreview, pOwner);
        }

        public static void PrintReportByFlat(long pFlatAutoID, DateTime pStartDate, DateTime pEndDate, string pTitle)
        {
            DataRow _Flat = LoadFlat(pFlatAutoID);
            if (_Flat == null) return;
            Receipt _Report = new Receipt();
            // The period is inclusive through the end date plus one day, compared with <, as in
            // DebitNote. Invoices paid on the same day are ordered by their code.
            _Report.Fill(ParamQuery.Fill(@"select inv_paydate as date, inv_remark as remark, inv_code, Listings.lst_name as pay_method, inv_payamount as amount
                                                from [Invoice]
                                                left join [Listings] on Listings._auto_id = Invoice.inv_method_auto_id
                                                where inv_flat_auto_id = @0 and inv_enabled = 1 and inv_paydate >= @1 and inv_paydate < @2
                                                order by inv_paydate, inv_code", pFlatAutoID, pStartDate.Date, pEndDate.Date.AddDays(1)));
            _Report.SetFlatHeading(_Flat, FormatDate(pStartDate) + " - " + FormatDate(pEndDate));
            _Report.SetTitle(pTitle);
            // This path always opens a preview.
            ReportViewer.Show(_Report, true);
        }
    }
}
