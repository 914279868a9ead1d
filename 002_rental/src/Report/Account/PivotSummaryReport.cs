/*
 * Builds a monthly summary of flats and car plates for a chosen type, owner and month. OnShowForm
 * creates a search panel and attaches a search handler. On each search the handler clears the
 * spreadsheet and calls LoadData three times (mortgaged flats, unmortgaged flats, cars), with
 * AddMainGrid and a caption row between the blocks. LoadData reloads _EventColumnList from
 * settings, queries the flats, adds computed columns, rebuilds the grid columns, then runs
 * PrepareEvent before LoadEvent, because LoadEvent writes into the col_N columns that PrepareEvent
 * creates. It then fills income, expense and mortgage figures for each row.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.Utils;

namespace rental.Report.Account
{
    /// <summary>
    /// A grid-based report that shows one block of flats or car plates per LoadData call. Event
    /// columns come from settings text, and the fixed columns depend on the event type and mortgage
    /// flag.
    /// </summary>
    public class PivotSummaryReport : GridReport
    {
        /// <summary>
        /// Maps a group key read from settings to that group's ordered event names. PrepareEvent
        /// uses the key as the starting AbsoluteIndex for the group's grid columns. PrepareEvent
        /// and LoadEvent both number col_N by walking this dictionary in the same order, so it must
        /// not change between those two calls.
        /// </summary>
        public Dictionary<int, List<string>> _EventColumnList = new Dictionary<int, List<string>>();
        private System.ComponentModel.IContainer components = null;
        public PivotSummaryReport()
        {
            InitializeComponent();
            UsePivotGrid();
            UseSpreadSheet();
        }
        /// <summary>
        /// Picks the settings key from the event type and, for flats, from the mortgage flag, then
        /// parses it into _EventColumnList. A car ignores pMortgage. Any other type leaves the list
        /// empty, so no event columns are added.
        /// </summary>
        public void InitEventList(EventType pType, bool pMortgage)
        {
            // Cleared first so that event columns from an earlier call, such as the mortgaged-flat
            // block, do not carry into the next block.
            _EventColumnList.Clear();
            if (pType == EventType.Flat)
            {
                if (pMortgage)
                {
                    string _Format = Common.GetSetting("report_sumflat_mor", "");
                    ReadEventFromString(_Format);
                }
                else
                {
                    string _Format = Common.GetSetting("report_sumflat", "");
                    ReadEventFromString(_Format);
                }
            }
            else if (pType == EventType.Car)
            {
                string _Format = Common.GetSetting("report_sumcar", "");
                ReadEventFromString(_Format);
            }
        }
        /// <summary>
        /// Parses one group per line in the form "key,name1,name2,...". For example "5,#Rent,!Due"
        /// stores key 5 with ["#Rent", "!Due"]. Lines with fewer than two comma-separated parts, or
        /// a key that is not an integer, are skipped. A repeated key replaces the earlier line's
        /// list.
        /// </summary>
        private void ReadEventFromString(string _Format)
        {
            if (!string.IsNullOrEmpty(_Format))
            {
                System.IO.StringReader sr = new System.IO.StringReader(_Format);
                string aLine = null;
                while ((aLine = sr.ReadLine()) != null)
                {
                    if (!string.IsNullOrEmpty(aLine))
                    {
                        string[] _Lines = aLine.Split(",".ToCharArray());
                        if (_Lines.Length < 2) continue;
                        int groupID = -1;
                        if (int.TryParse(_Lines[0], out groupID))
                        {
                            // Everything after the key is copied, in order, as the event names for
                            // that group.
                            string[] _Fields = new string[_Lines.Length - 1];
                            Array.Copy(_Lines, 1, _Fields, 0, _Fields.Length);
                            _EventColumnList[groupID] = new List<string>(_Fields);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Opens the report form. The building list is prepared once here, then the search handler
        /// rebuilds all three blocks whenever a search runs, including the first run that
        /// PerformSearch triggers below.
        /// </summary>
        public static void OnShowForm(string pCaption, EventType pEventType)
        {
            Double _IncomeTotal = 0;
            Double _ExpenseTotal = 0;
            Double _MortgageTotal = 0;
            PivotSummaryReport _Grid = new PivotSummaryReport();
            PivotInOutReportSearch _Search = new PivotInOutReportSearch();
            _Search.SetTypeAutoID((int)pEventType);
            _Search.HideOwner();
            // Start of the month currently selected on the search panel. The handler recomputes it
            // on every search.
            DateTime _SystemStartDate = new DateTime(_Search.Year, _Search.Month, 1);

            // The initial sheet setup runs between Begin and End update calls, so the spreadsheet
            // redraws only once.
            _Grid.BeginSpreadSheetUpdate();
            _Grid.ClearSpreadSheet("");
            _Grid.ResetRowIndex();
            long _OwnerAutoID = _Search.GetOwnerAutoID();
            string _OwnerName = _Search.GetOwnerName();
            // Restricts the building lookup to flats of the type selected on the panel.
            string _OwnerWhere = string.Format(" where flat_type = {0}", _Search.GetTypeAutoID());
            if (_OwnerAutoID > -1)
                _OwnerWhere = string.Format(" and flat_own_auto_id = {0}", _OwnerAutoID);

            string _BuildingSql = @"select
                                    distinct Building.blg_name
                                    from Building
                                    left join Flat on Flat.flat_blg_auto_id = Building._auto_id
                                    " + _OwnerWhere;
            DataTable _BuildingDataTable = Common.DBController.Fill(_BuildingSql);
            // Building names are keyed to spreadsheet columns from index 4 upward, one per
            // distinct name. For example, three buildings get columns 4, 5 and 6.
            int _StartColumn = 4;
            _Grid.ClearSpreadSheetColumnKey();
            foreach (DataRow _DataRow in _BuildingDataTable.Rows)
            {
                _Grid.SetSpreadSheetColumnKey(_DataRow["blg_name"].ToString(), _StartColumn++);
            }
            // Hides spreadsheet column 0 before the first autofit.
            _Grid.HideShowSpreadSheetColumn(0, false);
            _Grid.AutoFitSpreadSheet();
            _Grid.EndSpreadSheetUpdate();

            // Runs on every search. It captures and overwrites the locals above, so each search
            // starts from the panel's current owner, type, year and month.
            _Search.OnSearch += delegate(object sender, EventArgs e)
            {
                // The cursor only changes when the grid is hosted on a form, because FindForm
                // returns null otherwise.
                if (_Grid.FindForm() != null) _Grid.FindForm().Cursor = Cursors.WaitCursor;
                _SystemStartDate = new DateTime(_Search.Year, _Search.Month, 1);
                _IncomeTotal = 0;
                _ExpenseTotal = 0;
                _MortgageTotal = 0;
                _Grid.BeginSpreadSheetUpdate();
                _Grid.ClearSpreadSheet("");
                _Grid.ResetRowIndex();
                _OwnerAutoID = _Search.GetOwnerAutoID();
                _OwnerName = _Search.GetOwnerName();
                // Rebuilt from scratch on each search, so the owner condition is appended at most
                // once per run.
                _OwnerWhere = string.Format(" where flat_type = {0}", _Search.GetTypeAutoID());
                // An owner id of -1 or lower leaves the query open to all owners of the selected
                // type.
                if (_OwnerAutoID > -1)
                    _OwnerWhere += string.Format(" and flat_own_auto_id = {0}", _OwnerAutoID);

                _BuildingSql = @"select
                                    distinct Building.blg_name
                                    from Building
                                    left join Flat on Flat.flat_blg_auto_id = Building._auto_id
                                    " + _OwnerWhere;
                // For cars, flat codes are selected and aliased as blg_name, so the same column
                // name serves both cases.
                if (_Search.GetEventType() == EventType.Car)
                {
                    _BuildingSql = @"select
                                    distinct Flat.flat_code as blg_name
                                    from Flat
                                    " + _OwnerWhere;
                }
                _BuildingDataTable = Common.DBController.Fill(_BuildingSql);
                // Binds the name list to the grid for now. Each LoadData call below replaces the
                // DataSource with its own view.
                _Grid.GetGrid().DataSource = new DataView(_BuildingDataTable);
                GridView _MainView = _Grid.GetGridView();
                // The caption for the first block goes at row 0, column 1.
                _Grid.SetCellInfo(0, 1, "有按揭物業", "rowfieldcaption");
                // The three blocks load in a fixed order. After each AddMainGrid, the next block's
                // caption goes one row above the current row index, so each caption lines up with
                // the block that follows it.
                _Grid.LoadData(EventType.Flat, true, new DateTime(_Search.Year, _Search.Month, 1), _OwnerAutoID);
                _Grid.AddMainGrid(3);
                _Grid.SetCellInfo(_Grid.GetCurrentRowIndex() - 1, 1, "無按揭物業", "rowfieldcaption");
                _Grid.LoadData(EventType.Flat, false, new DateTime(_Search.Year, _Search.Month, 1), _OwnerAutoID);
                _Grid.AddMainGrid(3);
                _Grid.SetCellInfo(_Grid.GetCurrentRowIndex() - 1, 1, "中港車牌", "rowfieldcaption");
                // The car block passes false for the mortgage flag, and LoadData adds no mortgage
                // filter or mortgage columns for cars.
                _Grid.LoadData(EventType.Car, false, new DateTime(_Search.Year, _Search.Month, 1), _OwnerAutoID);
                _Grid.AddMainGrid(0);
                _Grid.AutoFitSpreadSheet();
                _Grid.EndSpreadSheetUpdate();
                // Restores the cursor once the sheet update has ended.
                if (_Grid.FindForm() != null) _Grid.FindForm().Cursor = Cursors.Default;
            };
            _Grid.UseSpreadSheet();
            // Runs the handler once before the form opens, so the report shows data from the
            // start.
            _Search.PerformSearch();
            OnShowForm(pCaption, _Grid, _Search, false, true, true);
        }

        /// <summary>
        /// Queries FlatExpense for one flat, with optional account group, date range and paid-only
        /// filters. It returns exp_amount from the first row after sorting by exp_date descending,
        /// that is, the latest matching entry's amount rather than a sum. It returns 0 when no row
        /// matches or that amount is null.
        /// </summary>
        public decimal GetExpense(long pFlatAutoID, DateTime? pStartDate = null, DateTime? pEndDate = null,
            int pAccountGroup = -1, bool pPaidOnly = false)
        {
            decimal _Expense;
            _Expense = 0;
            string Sql = string.Format(@"select exp_amount as total from FlatExpense where exp_flat_auto_id = {0} ", pFlatAutoID);
            if (pAccountGroup > -1)
            {
                Sql += string.Format(" and exp_grp_auto_id = {0} ", pAccountGroup);
            }
            if (pStartDate != null)
            {
                // The start date is inclusive and compared as a yyyy/MM/dd string.
                Sql += string.Format(" and exp_date >= '{0}' ", pStartDate.Value.ToString("yyyy/MM/dd"));
            }
            if (pEndDate != null)
            {
                // Making the end date inclusive by moving one day ahead means an end of the 31st
                // becomes exp_date < the 1st of the next month, which keeps entries timed later on
                // the 31st.
                Sql += string.Format(" and exp_date < '{0}' ",
                    (pEndDate.Value.AddDays(1)).ToString("yyyy/MM/dd"));
            }
            if (pPaidOnly)
            {
                // Paid-only keeps rows whose exp_inv_auto_id is above -1, meaning rows linked to
                // an invoice id.
                Sql += " and exp_inv_auto_id > -1 ";
            }
            Sql += " order by exp_date desc";

            DataTable Result = Common.DBController.Fill(Sql);
            if (Result.Rows.Count > 0)
            {
                if (!Result.Rows[0].IsNull("total"))
                {
                    _Expense = Convert.ToDecimal(Result.Rows[0]["total"]);
                }
            }
            return _Expense;
        }
        /// <summary>
        /// Loads one block into the grid. It filters flats by type, owner and mortgage state,
        /// rebuilds the grid columns for that combination, fills the event columns, then computes
        /// monthly, yearly and mortgage figures row by row. Finally it binds the result to
        /// MainDataView.
        /// </summary>
        public void LoadData(EventType pType, bool pMortgage, DateTime pDate, long pOwnerAutoID = -1)
        {
            Mortgage _Mortgage = new Mortgage();
            // Loads the mortgage chart-of-account id that both mortgage filters below rely on.
            _Mortgage.LoadCOAAutoID();
            long incomeCOAID = -1;
            long expenseCOAID = -1;
            string configCOAID_main = "";
            string configCOAID_other = "";
            configCOAID_main = Common.GetSetting("report_summain", "");
            configCOAID_other = Common.GetSetting("report_sumother", "");
            // If a setting is empty or not numeric, TryParse leaves the id at 0, not -1. The > -1
            // checks further down therefore still pass and query with id 0. The "main" setting
            // feeds paymentmain and the "other" setting feeds paymentothers.
            long.TryParse(configCOAID_other, out incomeCOAID);
            long.TryParse(configCOAID_main, out expenseCOAID);
            string _WhereClause = "";
            // Must run before PrepareEvent and LoadEvent, which both read _EventColumnList.
            InitEventList(pType, pMortgage);
            if (pOwnerAutoID > -1)
            {
                _WhereClause = string.Format(" and flat_own_auto_id = {0} ", pOwnerAutoID);
            }
            if (pType == EventType.Flat)
            {
                if (pMortgage)
                {
                    // A flat counts as mortgaged when it has a bank id above -1, at least one
                    // FlatPayment row on the mortgage account, and flat_mortgage_done not equal to
                    // 1, with null treated as 0.
                    _WhereClause += string.Format(@" and 
                                    mor_bank_auto_id > -1
                                    and
                                    (select count(_auto_id) as total from [FlatPayment] 
                                    where flp_coa_auto_id = {0}
                                    and flp_flat_auto_id = Flat._auto_id) > 0
									and isnull(flat_mortgage_done,0) != 1
                                    ", _Mortgage.COAAutoID);
                }
                else
                {
                    // The unmortgaged clause negates each condition of the mortgaged clause: no
                    // bank, no mortgage-account payments, or mortgage done.
                    _WhereClause += string.Format(@" and 
                                    (
                                        (
                                        mor_bank_auto_id <= -1
                                        or
                                        (select count(_auto_id) as total from [FlatPayment] 
                                        where flp_coa_auto_id = {0}
                                        and flp_flat_auto_id = Flat._auto_id) <= 0
                                        )
                                        or isnull(flat_mortgage_done,0) = 1
                                    )
                                    
                                    ", _Mortgage.COAAutoID);
                }
            }
            // Main query: enabled flats of the requested type, joined to their mortgage, owner,
            // bank listing, tenant and reference rows, sorted by owner name and then flat code.
            string _Sql = string.Format(@"select Flat.*, [mor_flat_auto_id]
                              ,[mor_bank_auto_id]
                              ,[mor_load]
                              ,[mor_account]
                              ,[mor_price]
                              ,[mor_period]
                              ,[mor_enddate]
                              ,[mor_interest]
                              ,[mor_rate]
                              ,[mor_land]
                              ,[mor_fee]
                              ,[mor_insur_price]
                              ,[mor_insur_fire]
                              ,[mor_insur_no]
                              ,[mor_insur_policy]
                              ,[mor_insur_enddate]
                              ,[mor_remark]
                              ,[mor_loan]
                            ,[mor_fire_price]
                            ,[mor_fire_no]
                            ,[mor_fire_policy]
                            ,[mor_fire_enddate]
                              , Owner.own_name
                              , Listings.lst_name
                               , Customer.cus_name
                               , Customer.cus_othername
                               , Customer.cus_main_contact
                               , Customer.cus_tel
                               , Customer.cus_email
                               , Customer.cus_address
                               , Customer.cus_remark
                               , Customer.cus_fax
                               , FlatRef.ref_remark1
                               , FlatRef.ref_remark2
                               , FlatRef.ref_remark3
                               , FlatRef.ref_remark4
                               , FlatRef.ref_remark5
                            from Flat
                            left join FlatMortgage on FlatMortgage.mor_flat_auto_id = Flat._auto_id
                            left join Owner on Owner._auto_id = Flat.flat_own_auto_id
                            left join Listings on Listings._auto_id = FlatMortgage.mor_bank_auto_id
                            left join Customer on Customer._auto_id = Flat.flat_cus_auto_id
                            left join FlatRef on FlatRef.ref_flat_auto_id = Flat._auto_id
                            where Flat.flat_enabled=1 and Flat.flat_type = {0} 
                            " + _WhereClause + @"
                            order by Owner.own_name, flat_code", (int)pType);
            DataTable _Result = Common.DBController.Fill(_Sql);
            // Computed columns with no database source. The loop below fills them for each row.
            _Result.Columns.Add("rentdate");
            _Result.Columns.Add("mortgageperiod");
            _Result.Columns.Add("mortgageenddate", typeof(DateTime));
            _Result.Columns.Add("mortgagebalance", typeof(decimal));
            _Result.Columns.Add("mortgagecapital", typeof(decimal));
            _Result.Columns.Add("mortgagecapitalremain", typeof(decimal));
            _Result.Columns.Add("mortgageinterest", typeof(decimal));
            _Result.Columns.Add("mortgagepaid", typeof(decimal));
            _Result.Columns.Add("mortgageyear", typeof(decimal));
            _Result.Columns.Add("mortgagemonthly", typeof(decimal));
            _Result.Columns.Add("monthlydeposit", typeof(decimal));
            _Result.Columns.Add("monthlyrent", typeof(decimal));
            _Result.Columns.Add("monthlyothers", typeof(decimal));
            _Result.Columns.Add("monthlyexpense", typeof(decimal));
            _Result.Columns.Add("monthlypayment", typeof(decimal));
            _Result.Columns.Add("paymentothers", typeof(decimal));
            _Result.Columns.Add("paymentmain", typeof(decimal));
            _Result.Columns.Add("grandexpense", typeof(decimal));
            _Result.Columns.Add("grandpayment", typeof(decimal));

            // An expression column, so DataTable recalculates it whenever capital or interest is
            // set. For example, 800000 capital plus 50000 interest shows 850000.
            _Result.Columns["mortgagebalance"].Expression = "mortgagecapital + mortgageinterest";

            // Grid columns are cleared and rebuilt on every call, because each block has a
            // different layout. The first column has an empty caption and an empty field.
            GridView _View = GetGridView();
            _View.Columns.Clear();
            Common.AddNewColumn(_View, "", "", 100, FormatType.None, "", HorzAlignment.Near, false, false, false);
            Common.AddNewColumn(_View, "公司名", "own_name", 100, FormatType.None, "", HorzAlignment.Near, false, false, false);
            Common.AddNewColumn(_View, "編號", "flat_code", 100, FormatType.None, "", HorzAlignment.Near, false, false, false);
            if (pType == EventType.Flat)
            {
                Common.AddNewColumn(_View, "地址", "flat_fulladdress", 100, FormatType.None, "", HorzAlignment.Near, false, false, false);
            }
            Common.AddNewColumn(_View, "租金", "flat_rental_size1", 100, FormatType.Numeric, "n2", HorzAlignment.Far, false, false, false);
            if (pType == EventType.Car)
            {
                Common.AddNewColumn(_View, "買入價", "mor_loan", 180, FormatType.Numeric, "n2", HorzAlignment.Far, false, false, false);
            }
            else if (pType == EventType.Flat)
            {
                Common.AddNewColumn(_View, "商業登記證日 (日/月)", "flat_register_date", 100, FormatType.DateTime, "dd/MM", HorzAlignment.Center, false, true, false);
                Common.AddNewColumn(_View, "核數日 (日/月)", "flat_audit_date", 100, FormatType.DateTime, "dd/MM", HorzAlignment.Center, false, true, false);
                // Mortgaged flats show the monthly instalment here and add the purchase price
                // further on. Unmortgaged flats show the purchase price in this position instead.
                if (pMortgage)
                {
                    Common.AddNewColumn(_View, "每月供款", "mortgagemonthly", 180, FormatType.Numeric, "n2", HorzAlignment.Far, false, false, false);
                }
                else
                {
                    Common.AddNewColumn(_View, "買入價", "mor_loan", 180, FormatType.Numeric, "n2", HorzAlignment.Far, false, false, false);
                }
            }

            if (pType == EventType.Flat)
            {
                if (pMortgage)
                {
                    Common.AddNewColumn(_View, "買入價", "mor_loan", 180, FormatType.Numeric, "n2", HorzAlignment.Far, false, false, false);
                    Common.AddNewColumn(_View, "貸款額", "mortgagebalance", 180, FormatType.Numeric, "n2", HorzAlignment.Far, false, false, false);
                    Common.AddNewColumn(_View, "供款期", "mortgageperiod", 100, FormatType.None, "", HorzAlignment.Center, false, false, false);
                    Common.AddNewColumn(_View, "利息", "mortgageinterest", 180, FormatType.Numeric, "n2", HorzAlignment.Far, false, false, false);
                    Common.AddNewColumn(_View, "本金", "mortgagecapital", 180, FormatType.Numeric, "n2", HorzAlignment.Far, false, false, false);
                    Common.AddNewColumn(_View, "尚餘本金", "mortgagecapitalremain", 180, FormatType.Numeric, "n2", HorzAlignment.Far, false, false, false);
                }
            }
            // The income caption is bound to monthlyexpense, which holds the income total set in
            // the row loop. The expense caption is bound to monthlypayment.
            Common.AddNewColumn(_View, "收入", "monthlyexpense", 120, FormatType.Numeric, "n2", HorzAlignment.Far, false, false, false);
            Common.AddNewColumn(_View, "支出", "monthlypayment", 120, FormatType.Numeric, "n2", HorzAlignment.Far, false, false, false);
            Common.AddNewColumn(_View, "什項支出", "paymentothers", 120, FormatType.Numeric, "n2", HorzAlignment.Far, false, false, false);
            Common.AddNewColumn(_View, "維修支出", "paymentmain", 120, FormatType.Numeric, "n2", HorzAlignment.Far, false, false, false);
            Common.AddNewColumn(_View, "累積年收入", "grandexpense", 120, FormatType.Numeric, "n2", HorzAlignment.Far, false, false, false);
            Common.AddNewColumn(_View, "累積年支出", "grandpayment", 120, FormatType.Numeric, "n2", HorzAlignment.Far, false, false, false);
            Common.AddNewColumn(_View, "租戶名", "cus_name", 120, FormatType.None, "", HorzAlignment.Near, false, false, false);
            Common.AddNewColumn(_View, "租戶電話", "cus_tel", 120, FormatType.None, "", HorzAlignment.Near, false, false, false);
            Common.AddNewColumn(_View, "租戶地址", "cus_address", 120, FormatType.None, "", HorzAlignment.Near, false, false, false);
            Common.AddNewColumn(_View, "租戶電郵", "cus_email", 120, FormatType.None, "", HorzAlignment.Near, false, false, false);
            Common.AddNewColumn(_View, "按金", "monthlydeposit", 120, FormatType.Numeric, "n2", HorzAlignment.Far, false, false, false);
            if (pType == EventType.Flat)
            {
                Common.AddNewColumn(_View, "起租日", "flat_startdate", 120, FormatType.DateTime, "yyyy/MM/dd", HorzAlignment.Center, false, false, false);
                Common.AddNewColumn(_View, "完租日", "flat_enddate", 120, FormatType.DateTime, "yyyy/MM/dd", HorzAlignment.Center, false, false, false);
                Common.AddNewColumn(_View, "備註1", "flat_remark", 120, FormatType.None, "", HorzAlignment.Near, false, false, false);
            }
            else if (pType == EventType.Car)
            {
                Common.AddNewColumn(_View, "備註1", "flat_remark", 120, FormatType.None, "", HorzAlignment.Near, false, false, false);
                Common.AddNewColumn(_View, "備註2", "ref_remark1", 120, FormatType.None, "", HorzAlignment.Near, false, false, false);
            }

            // The database's current date, not the local clock.
            DateTime _SystemDate = Common.DBController.GetSystemDateTime().Date;
            DateTime startOfMonth = new DateTime(pDate.Year, pDate.Month, 1);
            // The month window runs from the 1st of pDate's month to its last day. For any day in
            // February of a leap year, that is the 1st to the 29th.
            DateTime lastDayOfMonth = startOfMonth.AddMonths(1).AddDays(-1);

            // Creates the col_N columns in both the table and the view before LoadEvent writes
            // into them. A null end date makes LoadEvent use the end of the month.
            PrepareEvent(_Result, _View);
            LoadEvent(_Result, startOfMonth, null, false);

            foreach (DataRow dr in _Result.Rows)
            {
                long oFlatAutoID = Convert.ToInt64(dr["_auto_id"]);
                // One summary covers the whole mortgage and one covers only the selected month.
                // The first drives the capital, interest and period figures, and the second drives
                // the monthly instalment.
                DataTable _MortgageAllSummary = _Mortgage.GetMortgageSummary(oFlatAutoID, null, null);
                DataTable _MortgageSummary = _Mortgage.GetMortgageSummary(oFlatAutoID, startOfMonth, lastDayOfMonth);

                // The deposit lookup has no date range, so it takes the latest paid entry in
                // account group 1 regardless of its date.
                decimal monthlydeposit = GetExpense(oFlatAutoID, null, null, 1, true);
                decimal monthlyrent = GetExpense(oFlatAutoID, startOfMonth, lastDayOfMonth, 2, true);
                decimal monthlyothers = GetExpense(oFlatAutoID, startOfMonth, lastDayOfMonth, 3, true);

                dr["monthlydeposit"] = monthlydeposit;
                dr["monthlyrent"] = monthlyrent;
                dr["monthlyothers"] = monthlyothers;
                // Income and expense totals for this flat over the month, looked up across all
                // accounts of each kind.
                dr["monthlyexpense"] = COA.GetCOAIncome(-1, startOfMonth, lastDayOfMonth, oFlatAutoID, -1, ChartOfAccountKind.Income);
                dr["monthlypayment"] = COA.GetCOAPayment(-1, startOfMonth, lastDayOfMonth, oFlatAutoID, false, ChartOfAccountKind.Expense);
                int _ExpenseMultiple = (new COA(ChartOfAccountKind.Expense, 0).GetDRSide()) ? 1 : -1;
                // Filled only when the configured account id is above -1. Otherwise it is written
                // as 0 so the grid shows zero instead of blank.
                if (incomeCOAID > -1)
                {
                    //Other
                    dr["paymentothers"] = COA.GetCOAPayment(incomeCOAID, startOfMonth, lastDayOfMonth, oFlatAutoID, true, null);
                }
                else
                {
                    dr["paymentothers"] = 0;
                }
                if (expenseCOAID > -1)
                {
                    //Main
                    dr["paymentmain"] = COA.GetCOAPayment(expenseCOAID, startOfMonth, lastDayOfMonth, oFlatAutoID, true, null);
                }
                else
                {
                    dr["paymentmain"] = 0;
                }
                // Yearly totals cover the 1st of January to the 31st of December of pDate's year,
                // whatever month is selected.
                dr["grandexpense"] = COA.GetCOAIncome(-1, new DateTime(pDate.Year, 1, 1), new DateTime(pDate.Year, 12, 31), oFlatAutoID, -1, ChartOfAccountKind.Income);
                dr["grandpayment"] = COA.GetCOAPayment(-1, new DateTime(pDate.Year, 1, 1), new DateTime(pDate.Year, 12, 31), oFlatAutoID, false, ChartOfAccountKind.Expense);

                decimal capital;
                capital = 0;
                decimal capital_paid;
                capital_paid = 0;
                decimal interest;
                interest = 0;
                decimal interest_paid;
                interest_paid = 0;
                decimal count;
                count = 0;
                decimal count_commited;
                count_commited = 0;
                decimal monthly_total;
                monthly_total = 0;
                DateTime mortgageenddate = _SystemDate;
                // Rows with sumtype 0 add to capital, interest and count. Rows with sumtype 1 add
                // to the paid capital, paid interest and committed count. Rows with any other
                // sumtype are ignored.
                foreach (DataRow oRow in _MortgageAllSummary.Rows)
                {
                    if (Convert.ToInt32(oRow["sumtype"]) == 0)
                    {
                        capital += Convert.ToDecimal(oRow["totalamount"]);
                        interest += Convert.ToDecimal(oRow["totalinterest"]);
                        count += Convert.ToDecimal(oRow["totalcount"]);
                    }
                    else if (Convert.ToInt32(oRow["sumtype"]) == 1)
                    {
                        capital_paid += Convert.ToDecimal(oRow["totalamount"]);
                        interest_paid += Convert.ToDecimal(oRow["totalinterest"]);
                        count_commited += Convert.ToDecimal(oRow["totalcount"]);
                    }

                }
                // The monthly instalment is amount plus interest, summed over this month's summary
                // rows. For example, 6000 plus 1500 gives 7500.
                foreach (DataRow oRow in _MortgageSummary.Rows)
                {
                    monthly_total += Convert.ToDecimal(oRow["totalamount"]) + Convert.ToDecimal(oRow["totalinterest"]);
                }
                dr["mortgagemonthly"] = monthly_total;  //供款額
                dr["mortgagepaid"] = capital_paid + interest_paid;
                dr["mortgagecapital"] = capital;
                dr["mortgagecapitalremain"] = capital - capital_paid;
                dr["mortgageinterest"] = interest;
                // Years is the count divided by 12. For example, 240 gives 20.
                dr["mortgageyear"] = count / 12;
                // Shown as "count / total". For example, count 180 and committed 60 give "180 /
                // 240".
                dr["mortgageperiod"] = string.Format("{0} / {1}", count, (count_commited + count));

                // The end date is the date of the last mortgage payment record. It stays null when
                // the flat has no such record.
                DataRow lastMortgageHistory = _Mortgage.GetMortgageLastDate(oFlatAutoID, Mortgage.MortgageDateType.LastDate);
                if (lastMortgageHistory != null)
                {
                    dr["mortgageenddate"] = lastMortgageHistory["flp_date"];
                }
                // The rent period text is only written when both start and end dates exist.
                // Otherwise it stays null.
                if (!dr.IsNull("flat_startdate") && !dr.IsNull("flat_enddate"))
                {
                    dr["rentdate"] = string.Format("{0} - {1}",
                        Convert.ToDateTime(dr["flat_startdate"]).ToString("yyyy/MM/dd"),
                    Convert.ToDateTime(dr["flat_enddate"]).ToString("yyyy/MM/dd"));
                }

                // For cars, the tenant fields and amounts come from FlatRef instead. This
                // overwrites the values joined or computed above for the same row.
                if (pType == EventType.Car)
                {
                    // Only the first FlatRef row for the flat is used.
                    DataTable _CarExtra = Common.DBController.Fill(string.Format("select * from FlatRef where ref_flat_auto_id = {0}", oFlatAutoID));
                    if (_CarExtra.Rows.Count > 0)
                    {
                        dr["cus_name"] = _CarExtra.Rows[0]["ref_25"].ToString();
                        dr["cus_tel"] = _CarExtra.Rows[0]["ref_27"].ToString();
                        dr["cus_address"] = _CarExtra.Rows[0]["ref_28"].ToString();
                        dr["cus_email"] = _CarExtra.Rows[0]["ref_38"].ToString();
                        decimal ref_rental_size1;
                        ref_rental_size1 = 0;
                        decimal ref_monthlydeposit;
                        ref_monthlydeposit = 0;
                        decimal ref_mor_loan;
                        ref_mor_loan = 0;
                        // The "$" and "," characters are removed before parsing, so "$1,200.50"
                        // becomes 1200.50. Text that still fails to parse leaves the value at 0.
                        if (decimal.TryParse(_CarExtra.Rows[0]["ref_35"].ToString().Replace("$", "").Replace(",", ""), out ref_rental_size1))
                        {

                        }
                        if (decimal.TryParse(_CarExtra.Rows[0]["ref_36"].ToString().Replace("$", "").Replace(",", ""), out ref_monthlydeposit))
                        {

                        }
                        if (decimal.TryParse(_CarExtra.Rows[0]["ref_39"].ToString().Replace("$", "").Replace(",", ""), out ref_mor_loan))
                        {

                        }
                        dr["flat_rental_size1"] = ref_rental_size1;
                        dr["monthlydeposit"] = ref_monthlydeposit;
                        dr["mor_loan"] = ref_mor_loan;

                    }
                }
            }
            // Rebinding replaces the view from the previous block. The spreadsheet copy has to be
            // taken after this call and before the next LoadData.
            MainDataView = new DataView(_Result);
            GetGrid().DataSource = MainDataView;

        }

        /// <summary>
        /// Removes every "#", "@" and "!" in the text, not only a leading one, then splits on "|".
        /// It returns the part before the bar, or the part after it when pReturnCaption is true.
        /// For example, "#Rent|Monthly Rent" gives "Rent" or "Monthly Rent". Without a bar, both
        /// modes return the whole stripped text.
        /// </summary>
        private string CutPrefix(string pCaption, bool pReturnCaption = false)
        {
            string caption = pCaption.Replace("#", "").Replace("@", "").Replace("!", "");
            if (caption.IndexOf('|') >= 0)
            {
                string[] _Result = caption.Split("|".ToArray());
                caption = _Result[0];
                if (pReturnCaption)
                {
                    caption = _Result[1];
                }
            }
            return caption;
        }
        /// <summary>
        /// Fills the col_N cells of every row, numbering the columns in the same order as
        /// PrepareEvent. The name prefix chooses the source: "!" gives an expense date, "#" an
        /// expense amount, "@" a payment amount, and no prefix an event date. When pEndDate is
        /// null, pStartDate must have a value, because .Value on a null start throws.
        /// </summary>
        public void LoadEvent(DataTable pDataTable, DateTime? pStartDate, DateTime? pEndDate, bool pUseLastDate)
        {
            foreach (DataRow dr in pDataTable.Rows)
            {
                long _FlatAutoID = Convert.ToInt64(dr["_auto_id"]);
                // Loads this flat's event data before Event.GetEventDate runs for it. Without this
                // step, the lookups below would read the previously loaded flat.
                Event.InitDataTable(_FlatAutoID);
                int columnIndex = 0;
                foreach (int KeyID in _EventColumnList.Keys)
                {
                    foreach (string EventName in _EventColumnList[KeyID])
                    {
                        string columnName = "col_" + columnIndex.ToString();

                        // Defaults to the last day of the start month. For example, a start on the
                        // 1st of April gives an end of the 30th of April.
                        DateTime? _EndDate = pEndDate ?? pStartDate.Value.AddMonths(1).AddDays(-1);

                        if (EventName.StartsWith("!"))
                        {
                            //Get Expense Date By Exp_Name
                            DateTime? _ExpenseDate = Common.GetExpenseDateByName(_FlatAutoID, CutPrefix(EventName), pStartDate, _EndDate, null);
                            if (_ExpenseDate != null)
                                dr[columnName] = _ExpenseDate.Value;
                            else
                                dr[columnName] = DBNull.Value;
                        }
                        else if (EventName.StartsWith("#"))
                        {
                            //Get Expense By Exp_Name
                            decimal _ExpenseAmount = Common.GetExpenseByName(_FlatAutoID, CutPrefix(EventName), pStartDate, _EndDate, true);
                            dr[columnName] = _ExpenseAmount;
                        }
                        else if (EventName.StartsWith("@"))
                        {
                            //Get Payment By Pay_Name
                            decimal _PaymentAmount = Common.GetPaymentByName(_FlatAutoID, CutPrefix(EventName), pStartDate, _EndDate);
                            dr[columnName] = _PaymentAmount;

                        }
                        else
                        {
                            // Event lookups receive the caller's pEndDate as given, plus the
                            // use-last-date flag, rather than the month-end default used by the
                            // expense and payment lookups.
                            DateTime? dates = Event.GetEventDate(pStartDate, pEndDate, EventName, pUseLastDate);
                            if (dates != null && dates.HasValue)
                            {
                                dr[columnName] = dates.Value;
                            }
                            else
                            {
                                dr[columnName] = DBNull.Value;
                            }
                        }
                        columnIndex++;
                    }
                }
            }
        }

        /// <summary>
        /// Adds one grid column and one table column per event name, numbered col_0, col_1 and so
        /// on across all groups. Each group's grid columns take AbsoluteIndex values starting at
        /// the group key. For example, key 5 with two names gives indexes 5 and 6, bound to col_0
        /// and col_1. The next group then continues at col_2.
        /// </summary>
        public void PrepareEvent(DataTable pDataTable, GridView pView)
        {
            int i = 0;
            foreach (int KeyID in _EventColumnList.Keys)
            {
                int currentIndex = KeyID;
                foreach (string EventName in _EventColumnList[KeyID])
                {
                    string columnName = "col_" + i.ToString();
                    // The existence checks prevent a duplicate column if this runs again on the
                    // same view or table.
                    if (pView.Columns.ColumnByFieldName(columnName) == null)
                    {
                        // The grid caption is the text after "|" in the event name, or the whole
                        // name with prefixes removed.
                        GridColumn gColumn = Common.AddNewColumn(pView, CutPrefix(EventName, true), columnName, -1, FormatType.DateTime, "yyyy/MM/dd", HorzAlignment.Center,
                            false, false, false);
                        gColumn.AbsoluteIndex = currentIndex++;
                    }

                    if (!pDataTable.Columns.Contains(columnName))
                    {
                        // Amount columns ("#" and "@") are decimal, default to 0 and accept
                        // DBNull. Date columns ("!" and plain events) are DateTime and accept
                        // DBNull.
                        if (EventName.StartsWith("#") || EventName.StartsWith("@"))
                        {
                            pDataTable.Columns.Add(columnName, typeof(decimal));
                            pDataTable.Columns[columnName].DefaultValue = 0;
                            pDataTable.Columns[columnName].AllowDBNull = true;
                        }
                        else if (EventName.StartsWith("!"))
                        {
                            pDataTable.Columns.Add(columnName, typeof(DateTime));
                            pDataTable.Columns[columnName].AllowDBNull = true;
                        }
                        else
                        {
                            pDataTable.Columns.Add(columnName, typeof(DateTime));
                            pDataTable.Columns[columnName].AllowDBNull = true;
                        }
                    }
                    i++;
                }
            }

        }

        /// <summary>
        /// Disposes the designer container when disposing is true, then lets the base class release
        /// its own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        }

        #endregion
    }
}
