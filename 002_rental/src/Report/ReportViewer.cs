using System;
using System.Data;
using System.IO;
using System.Windows.Forms;
using DevExpress.XtraReports.UI;
using rental.General;

namespace rental.Report
{
    /// <summary>
    /// Preview of a report: its title and filter lines, its rows and footer totals, with 列印
    /// sending it through the print tool. The report renderer is a plain stand-in, so the
    /// preview shows the report's own data and no saved layout is kept.
    /// </summary>
    public partial class ReportViewer : Form
    {
        private StandardReport _Report = null;

        public ReportViewer()
        {
            InitializeComponent();
        }

        /// <summary>
        /// pPrintingSystemXml is the string OpenReport gave back with the report.
        /// </summary>
        public void ShowReport(StandardReport pReport, string pPrintingSystemXml)
        {
            _Report = pReport;
            aHeader.Text = (pReport.Title + "\r\n" + pReport.Filter).Trim();
            aFooter.Text = pReport.GetFooterText();
            DataTable _Table = pReport.GetDataTable();
            aGrid.AutoGenerateColumns = false;
            aGrid.Columns.Clear();
            foreach (DataColumn _Column in _Table.Columns)
            {
                aGrid.Columns.Add(new DataGridViewTextBoxColumn { DataPropertyName = _Column.ColumnName, HeaderText = _Column.Caption, Name = _Column.ColumnName });
            }
            aGrid.DataSource = _Table;
        }

        /// <summary>
        /// Hands back the report to fill and print, with the string its preview takes; the stand-in
        /// renderer keeps no saved printing system, so that string is empty.
        /// </summary>
        public static object OpenReport(StandardReport pReport, ref string pPrintingSystemXml)
        {
            pPrintingSystemXml = "";
            return pReport;
        }

        /// <summary>
        /// There is no report designer here: the report's columns are shown, empty, for review.
        /// </summary>
        public static void DesignReport(StandardReport pReport)
        {
            pReport.SetTitle(pReport.Title);
            Show(pReport, true);
        }

        /// <summary>
        /// Fills pReport with the columns it holds from the rows of pDataView (in the listing's order
        /// and filter), with pFilter under the title and the totals of pGridFooter, then previews or
        /// prints it. pArgs names the listing the rows come from; each report class holds the columns
        /// of its own listing.
        /// </summary>
        public static void PrintStandardReport(StandardReport pReport, string pTitle, DataView pDataView, bool pPreview, ReportTypeArgs pArgs, string pFilter, GridFooterControl pGridFooter)
        {
            string _Xml = "";
            StandardReport _Report = OpenReport(pReport, ref _Xml) as StandardReport;
            _Report.PrinterName = Common.GetRegisterValue("Printer", "reportprinter", "");
            _Report.SetFilter(pFilter);
            if (pGridFooter != null) _Report.SetFooterGridLayout(pGridFooter, new MemoryStream(pGridFooter.GetLayout()));
            _Report.Fill(pDataView.ToTable());
            _Report.SetTitle(pTitle);
            Show(_Report, pPreview);
        }

        /// <summary>
        /// Previews the report (pOwner owns the preview when given) or prints it straight away.
        /// </summary>
        internal static void Show(StandardReport pReport, bool pPreview, IWin32Window pOwner = null)
        {
            if (pPreview)
            {
                using (ReportViewer _Form = new ReportViewer())
                {
                    _Form.Text = pReport.Title;
                    _Form.ShowReport(pReport, "");
                    _Form.ShowDialog(pOwner);
                }
            }
            else
            {
                using (ReportPrintTool _Tool = new ReportPrintTool(pReport))
                {
                    _Tool.Print();
                }
            }
        }

        private void aGrid_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            if (e.Value is DateTime)
            {
                e.Value = ((DateTime)e.Value).ToString(Common.DateFormat);
                e.FormattingApplied = true;
            }
            else if (e.Value is decimal || e.Value is double)
            {
                e.Value = Convert.ToDecimal(e.Value).ToString(Common.PriceFormat);
                e.CellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                e.FormattingApplied = true;
            }
        }

        private void aPrint_Click(object sender, EventArgs e)
        {
            if (_Report != null) Show(_Report, false);
        }
    }
}
