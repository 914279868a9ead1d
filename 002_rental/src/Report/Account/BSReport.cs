using System;
using System.Data;

namespace rental.Report.Account
{
    /// <summary>
    /// The printed balance sheet: the accounts of the shown balance sheet grouped by kind.
    /// </summary>
    public class BSReport : StandardReport
    {
        public BSReport() : base("kindname|類別名稱", "coa_code|編號", "coa_name|名稱", "coa_othername|其他名稱", "balance|金額")
        {
        }

        /// <summary>
        /// pYear is the year the balances start in; pDataView gives the rows in the grid's order.
        /// </summary>
        public static void PrintReport(string pTitle, string pSubTitle, string pYear, DataView pDataView, bool pPreview)
        {
            BSReport _Report = new BSReport();
            _Report.PrinterName = Common.GetRegisterValue("Printer", "reportprinter", "");
            _Report.Fill(pDataView.ToTable());
            _Report.SetFilter((pSubTitle + "\r\n" + pYear).Trim());
            _Report.SetTitle(pTitle);
            ReportViewer.Show(_Report, pPreview);
        }
    }
}
