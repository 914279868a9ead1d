using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using IxraFen.Database;

namespace rental
{
    /// <summary>
    /// Generates the receivables (FlatExpense) that the flats' charge rules (FlatRules) call for in
    /// a date range. Generated rows carry the rule in exp_flr_auto_id, which is how the expense
    /// list marks them and the rule list counts them.
    /// </summary>
    public partial class RulesGenerateForm : Form
    {
        private bool _AutoStart = false;
        private long _FlatAutoID = -1;

        public RulesGenerateForm()
        {
            InitializeComponent();
            aFrom.Value = aTo.Value = Common.DBController.GetSystemDateTime().Date;
        }

        /// <summary>
        /// Start minimised.
        /// </summary>
        public bool MinForm
        {
            get { return WindowState == FormWindowState.Minimized; }
            set { WindowState = value ? FormWindowState.Minimized : FormWindowState.Normal; }
        }

        /// <summary>
        /// Close the form by itself when a started run generated nothing.
        /// </summary>
        public bool CloseIfNoRecord { get; set; }

        /// <summary>
        /// Sets the range and runs the generation as soon as the form is shown. pFlatAutoID -1
        /// means every flat.
        /// </summary>
        public void Start(DateTime pFrom, DateTime pTo, int pFlatAutoID)
        {
            aFrom.Value = pFrom.Date;
            aTo.Value = pTo.Date;
            _FlatAutoID = pFlatAutoID;
            _AutoStart = true;
        }

        /// <summary>
        /// Locks the range and the start button, leaving only close.
        /// </summary>
        public void DisableButton()
        {
            aFrom.Enabled = false;
            aTo.Enabled = false;
            aStart.Enabled = false;
        }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            if (_AutoStart)
            {
                _AutoStart = false;
                int _Count = Generate(aFrom.Value.Date, aTo.Value.Date, _FlatAutoID);
                if (_Count == 0 && CloseIfNoRecord) Close();
            }
        }

        /// <summary>
        /// Writes one FlatExpense row for every enabled rule of an enabled flat on each day of the
        /// range where the rule is due, and returns how many were written. A rule is due on its day
        /// of the month (-1, or a day past the month's end, is the last day), within the flat's
        /// start and end dates, every flr_interval months counted from the flat's start month.
        /// flr_repeat above 0 caps the number of rows a rule ever generates. A day that already has
        /// a row of the rule is skipped, so running a range twice adds nothing.
        /// </summary>
        public int Generate(DateTime pFrom, DateTime pTo, long pFlatAutoID)
        {
            aResult.Items.Clear();
            int _Count = 0;
            string _Sql = @"select FlatRules.*, Account.acc_grp_auto_id, Flat.flat_code, Flat.flat_startdate, Flat.flat_enddate
                                from [FlatRules]
                                inner join [Account] on Account._auto_id = FlatRules.flr_acc_auto_id
                                inner join [Flat] on Flat._auto_id = FlatRules.flr_flat_auto_id
                                where flr_enabled = 1 and flat_enabled = 1 and (@0 = -1 or flr_flat_auto_id = @0)
                                order by flr_flat_auto_id, flr_index";
            DataTable _Rules = Master.DB.ParamQuery.Fill(_Sql, pFlatAutoID);
            if (_Rules == null) return 0;

            foreach (DataRow _Rule in _Rules.Rows)
            {
                long _RuleAutoID = Convert.ToInt64(_Rule["_auto_id"]);
                int _Day = Convert.ToInt32(_Rule["flr_day"]);
                int _Interval = Math.Max(1, Convert.ToInt32(memdb.main.GetValue(_Rule, "flr_interval", 1)));
                int _Repeat = Convert.ToInt32(memdb.main.GetValue(_Rule, "flr_repeat", 0));
                DateTime? _StartDate = _Rule.IsNull("flat_startdate") ? (DateTime?)null : Convert.ToDateTime(_Rule["flat_startdate"]).Date;
                DateTime? _EndDate = _Rule.IsNull("flat_enddate") ? (DateTime?)null : Convert.ToDateTime(_Rule["flat_enddate"]).Date;

                List<DateTime> _Done = new List<DateTime>();
                DataTable _Existing = Master.DB.ParamQuery.Fill("select exp_date from [FlatExpense] where exp_flr_auto_id = @0", _RuleAutoID);
                if (_Existing != null)
                {
                    foreach (DataRow _Row in _Existing.Rows)
                    {
                        if (!_Row.IsNull("exp_date")) _Done.Add(Convert.ToDateTime(_Row["exp_date"]).Date);
                    }
                }
                int _RuleCount = (_Existing == null) ? 0 : _Existing.Rows.Count;

                for (DateTime _Date = pFrom.Date; _Date <= pTo.Date; _Date = _Date.AddDays(1))
                {
                    if (_Repeat > 0 && _RuleCount >= _Repeat) break;

                    int _LastDay = DateTime.DaysInMonth(_Date.Year, _Date.Month);
                    int _DueDay = (_Day == -1 || _Day > _LastDay) ? _LastDay : _Day;
                    if (_Date.Day != _DueDay) continue;
                    if (_StartDate.HasValue && _Date < _StartDate.Value) continue;
                    if (_EndDate.HasValue && _Date > _EndDate.Value) continue;
                    DateTime _Base = _StartDate ?? _Date;
                    if (((_Date.Year - _Base.Year) * 12 + _Date.Month - _Base.Month) % _Interval != 0) continue;
                    if (_Done.Contains(_Date)) continue;

                    string _Name = Common.FormatDisplay(_Rule["flr_displayname"].ToString(), _Date);
                    decimal _Amount = Convert.ToDecimal(_Rule["flr_amount"]);
                    if (AddExpense(_Rule, _RuleAutoID, _Date, _Name, _Amount))
                    {
                        _Done.Add(_Date);
                        _RuleCount++;
                        _Count++;
                        aResult.Items.Add(new ListViewItem(new string[] { _Date.ToString(Common.DateFormat), _Rule["flat_code"].ToString(), _Name, _Amount.ToString(Common.PriceFormat) }));
                    }
                }
            }

            aStatus.Text = String.Format("{0} 至 {1}: 已生成 {2} 項費用。", pFrom.ToString(Common.DateFormat), pTo.ToString(Common.DateFormat), _Count);
            return _Count;
        }

        /// <summary>
        /// A generated row is a normal, enabled, unpaid receivable (invoice -1) of the rule's flat,
        /// account and account group.
        /// </summary>
        private static bool AddExpense(DataRow pRule, long pRuleAutoID, DateTime pDate, String pName, decimal pAmount)
        {
            string _Sql = @"INSERT INTO [FlatExpense]
                                   ([exp_flat_auto_id]
                                   ,[exp_acc_auto_id]
                                   ,[exp_grp_auto_id]
                                   ,[exp_inv_auto_id]
                                   ,[exp_flr_auto_id]
                                   ,[exp_pro_auto_id]
                                   ,[exp_date]
                                   ,[exp_amount]
                                   ,[exp_deduct]
                                   ,[exp_cost]
                                   ,[exp_type]
                                   ,[exp_enabled]
                                   ,[exp_description]
                                   ,[exp_remark])
                             VALUES
                                   (@1, @2, @3, -1, @4, -1, @5, @6, 0, 0, @7, 1, '', @8)";
            CommandInfo _Cmd = new CommandInfo(_Sql, IxraFen.Database.CommandType.ExecuteNonQuery);
            _Cmd.AddParameter("@1", DbType.Int64, Convert.ToInt64(pRule["flr_flat_auto_id"]));
            _Cmd.AddParameter("@2", DbType.Int64, Convert.ToInt64(pRule["flr_acc_auto_id"]));
            _Cmd.AddParameter("@3", DbType.Int64, Convert.ToInt64(memdb.main.GetValue(pRule, "acc_grp_auto_id", -1)));
            _Cmd.AddParameter("@4", DbType.Int64, pRuleAutoID);
            _Cmd.AddParameter("@5", DbType.DateTime, pDate);
            _Cmd.AddParameter("@6", DbType.Decimal, pAmount);
            _Cmd.AddParameter("@7", DbType.Int32, (int)ExpenseType.Normal);
            _Cmd.AddParameter("@8", DbType.String, pName);
            return Common.DBController.Execute(_Cmd);
        }

        private void aStart_Click(object sender, EventArgs e)
        {
            Generate(aFrom.Value.Date, aTo.Value.Date, -1);
        }

        private void aClose_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
