/*
 * Builds a balance sheet grid: it loads account balances for account kinds 1, 2 and 3, shows each
 * as debit minus credit, and groups the rows by kind name with a per-group sum. It also loads
 * kinds 4 and 5 and nets them as credit minus debit to get the period profit. That profit is added
 * to the credit side of the account configured under the "coa_pl" setting, but only when that
 * account is among the loaded rows. OnShowForm pairs the grid with a TrialBalanceReportSearch
 * panel and reloads the data on each search. PrintPreview rebuilds a title and subtitle from the
 * caption lines that LoadData writes.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraGrid.Views.Grid;
using static IxraFen.General.Message;

namespace rental.Report.Account
{
    public class BalanceSheetReport : GridReport
    {
        /// <summary>
        /// Only PrintPreview reads this value, and only its year; LoadData overwrites it on every
        /// load.
        /// </summary>
        DateTime _StartDate = DateTime.Now.Date;
        DateTime _EndDate = DateTime.Now.Date;

        private System.ComponentModel.IContainer components = null;

        public BalanceSheetReport()
        {
            InitializeComponent();
            InitGrid();
        }

        /// <summary>
        /// Binds columns to "coa_code", "coa_name", "coa_othername", "kindname" and "balance".
        /// LoadData adds "balance" itself after loading, so the grid shows it only once LoadData
        /// has run.
        /// </summary>
        public void InitGrid()
        {
            DevExpress.XtraGrid.Views.Grid.GridView vGridView = GetGridView();
            Common.AddNewColumn(vGridView, "編號", "coa_code", 120, DevExpress.Utils.FormatType.None, "", DevExpress.Utils.HorzAlignment.Near, false);
            Common.AddNewColumn(vGridView, "名稱", "coa_name", 250, DevExpress.Utils.FormatType.None, "", DevExpress.Utils.HorzAlignment.Near, false);
            Common.AddNewColumn(vGridView, "其他名稱", "coa_othername", 250, DevExpress.Utils.FormatType.None, "", DevExpress.Utils.HorzAlignment.Near, false);
            Common.AddNewColumn(vGridView, "類別名稱", "kindname", 100, DevExpress.Utils.FormatType.None, "", DevExpress.Utils.HorzAlignment.Near, false);
            Common.AddNewColumn(vGridView, "金額", "balance", 150, DevExpress.Utils.FormatType.Numeric, "n2", DevExpress.Utils.HorzAlignment.Far, false);

            // Groups are ordered by the integer "index" column that LoadData fills, not by the
            // kind-name text. Index 0 therefore comes before 1, 2 and 99.
            vGridView.Columns["kindname"].FieldNameSortGroup = "index";
            vGridView.Columns["kindname"].Group();
            vGridView.OptionsView.GroupFooterShowMode = GroupFooterShowMode.VisibleAlways;
            vGridView.GroupSummary.Add(DevExpress.Data.SummaryItemType.Sum, "balance", vGridView.Columns["balance"], "{0:n2}");
        }

        public void LoadData(string pCaption, DateTime pStartDate, DateTime pEndDate, long pOwnerAutoID, long pFlatAutoID, int pEventType)
        {
            _StartDate = pStartDate;
            _EndDate = pEndDate;

            // Line breaks already in pCaption become spaces, then every "{r}" token becomes a line
            // break, and the date range goes on a last line of its own. For example, "A{r}B"
            // becomes three lines: "A", "B" and the range. PrintPreview splits on these same
            // breaks.
            GridViewCaption = string.Format("{0}\r\n{1} - {2}", pCaption.Replace("\r\n", " ").Replace("{r}", "\r\n"), pStartDate.ToString("yyyy/MM/dd"), pEndDate.ToString("yyyy/MM/dd"));

            string filter = string.Format(" where coa_kind = {0} or coa_kind = {1} or coa_kind = {2} ",
                    1, 2, 3);
            DataTable dt = COA.LoadCOABalance(pStartDate, pEndDate, false, filter, pOwnerAutoID, pFlatAutoID, pEventType);
            dt.Columns.Add("balance", typeof(decimal));
            // Because this is an expression column, it recomputes by itself when "dr" or "cr"
            // change later. The profit adjustment below relies on that.
            dt.Columns["balance"].Expression = "(dr - cr)";
            dt.Columns.Add("index", typeof(int));
            foreach(DataRow objDataRow in dt.Rows)
            {
                // Any kind other than Asset, Liability or Equity gets index 99, which sorts after
                // the three main groups.
                int type = Convert.ToInt32(objDataRow["coa_kind"]);
                ChartOfAccountKind kind = (ChartOfAccountKind)type;                
                if (kind == ChartOfAccountKind.Asset) objDataRow["index"] = 0;
                else if (kind == ChartOfAccountKind.Liability) objDataRow["index"] = 1;
                else if (kind == ChartOfAccountKind.Equity) objDataRow["index"] = 2;
                else objDataRow["index"] = 99;
            }

            string filter2 = string.Format(" where coa_kind = {0} or coa_kind = {1} ",
                    4, 5);
            DataTable dt2 = COA.LoadCOABalance(pStartDate, pEndDate, false, filter2, pOwnerAutoID, pFlatAutoID, pEventType);
            // 重新計算本期損益
            dt2.Columns.Add("balance", typeof(decimal));
            // The sign is reversed here, so credits count as positive when summing kinds 4 and 5.
            dt2.Columns["balance"].Expression = "cr - dr";
            decimal _profit_amt = 0;
            // With no rows, the sum is DBNull and the profit stays 0.
            object objReturn = dt2.Compute("sum(balance)", "");
            if (objReturn != DBNull.Value)
            {
                decimal.TryParse(objReturn.ToString(), out _profit_amt);
            }
            // A setting of -1, which is also the default, means no account is configured and the
            // profit is not posted anywhere.
            long coa_pl_autoid = Common.GetSetting<long>("coa_pl", -1);
            if (coa_pl_autoid > -1)
            {
                // This query only checks that the configured account exists in ChartOfAccount;
                // nothing else is read from dt3.
                DataTable dt3 = Common.DBController.Fill(String.Format("select * from ChartOfAccount where _auto_id = {0}", coa_pl_autoid));
                if (dt3.Rows.Count > 0)
                {
                    DataView dv = new DataView(dt);
                    dv.Sort = "_auto_id";
                    // Find needs the view sorted on "_auto_id". If the account is not among the
                    // kind 1–3 rows, Find returns -1 and the profit goes unposted.
                    int iIndex = dv.Find(coa_pl_autoid);
                    if (iIndex >= 0)
                    {
                        // The row's current dr and cr are wrapped in an Equity COA. The profit is
                        // added to CR, and CalculateBalance decides the final DR and CR that are
                        // written back.
                        COA coa_pl = new COA(ChartOfAccountKind.Equity, Convert.ToDecimal(dv[iIndex]["dr"]), Convert.ToDecimal(dv[iIndex]["cr"]));
                        coa_pl.CR += _profit_amt;
                        coa_pl.CalculateBalance();
                        // Writing through the view changes the row in dt, so the "balance"
                        // expression picks up the new values.
                        dv[iIndex]["dr"] = coa_pl.DR;
                        dv[iIndex]["cr"] = coa_pl.CR;
                    }
                }
            }

            MainDataView = new DataView(dt);
            // This keeps rows inside each group in account-code order.
            MainDataView.Sort = "index, coa_code";
            GetGrid().DataSource = MainDataView;
            GetGridView().ExpandAllGroups();
        }

        /// <summary>
        /// The start date is always the system start date. The default end date is one year after
        /// it, minus one day; for example, a start on the 1st of a month ends on the last day of
        /// the month before, one year on.
        /// </summary>
        public static void OnShowForm(string pCaption)
        {
            BalanceSheetReport _Grid = new BalanceSheetReport();

            TrialBalanceReportSearch _Search = new TrialBalanceReportSearch();
            DateTime vSystemStartDate = Common.GetSystemStartDate().Date;
            _Search.Date = vSystemStartDate.AddYears(1).AddDays(-1);

            DateTime vEndDate = _Search.Date;

            _Grid.LoadData(pCaption + _Search.GetFilterTitle("{r}"), vSystemStartDate, vEndDate, _Search.GetOwnerAutoID(), _Search.GetFlatAutoID(), (int)_Search.GetEventType());

            _Search.OnSearch += delegate(object sender, EventArgs e)
                {
                    // Searches reuse the fixed system start date; only the end date and the owner,
                    // flat and event filters come from the panel.
                    _Grid.LoadData(pCaption + _Search.GetFilterTitle("{r}"), vSystemStartDate, _Search.Date, _Search.GetOwnerAutoID(), _Search.GetFlatAutoID(), (int)_Search.GetEventType());
                    _Grid.FocusGrid();
                };

            GridReport.OnShowForm(pCaption, _Grid, _Search, false, true);
        }

        public override void PrintPreview(bool pPreview)
        {

            string vStartDate = _StartDate.ToString("yyyy");
            // Empty entries are removed, so a "{r}" at the end of the filter title does not
            // produce a blank line.
            string[] vCaption = GridViewCaption.Split(new string[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries);
            if (vCaption.Length >= 3)
            {
                BSReport.PrintReport(vCaption[0], vCaption[1] + "\r\n" + vCaption[2], vStartDate, MainDataView, pPreview);
            }
            else if (vCaption.Length >= 2)
            {
                BSReport.PrintReport(vCaption[0], vCaption[1], vStartDate, MainDataView, pPreview);
            }
            else
            {
                BSReport.PrintReport(GridViewCaption, "", vStartDate, MainDataView, pPreview);
            }
        }

        public override void ExportExcel(string pSheetName = "", DevExpress.Export.ExportType pType = DevExpress.Export.ExportType.Default)
        {
            // Answering OK exports with the Default type; any other answer exports DataAware.
            if (Common.ShowMessage("是否只匯出資料？", MessageType.Question) == System.Windows.Forms.DialogResult.OK)
                base.ExportExcel(pSheetName, DevExpress.Export.ExportType.Default);
            else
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

        /// <summary>
        /// Creates the container that Dispose releases.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        }

    }

}
