/*
 * Takes a loan amount, a number of months, a yearly rate in percent and a final date, has Mortgage
 * work out the monthly payment and a dated instalment table, and shows that table in the grid.
 * LoadCOAAutoID sets the mortgage account id that LoadData and the generate step filter on.
 * LoadData sets the flat id that new rows belong to, so both calls come before the user
 * calculates. Generating deletes the flat's unpaid mortgage rows and inserts the new ones.
 */
using System;
using System.Data;
using System.Windows.Forms;
using rental.Master.DB;

namespace rental.Master
{
    /// <summary>
    /// Builds a flat's monthly mortgage instalments (FlatPayment on the "coa_mortgage" account)
    /// from the loan, the number of months and the yearly rate in percent; the last instalment
    /// falls on Date. The grid first shows the instalments already stored.
    /// </summary>
    public partial class MortgageGenerateForm : Form
    {
        private Mortgage _Mortgage = new Mortgage();
        /// <summary>
        /// Stays -1 until LoadData runs; Calculate and the generate step use whatever value is
        /// here.
        /// </summary>
        private long _FlatAutoID = -1;

        public MortgageGenerateForm()
        {
            InitializeComponent();
            // Only the designer columns show, each bound by its DataPropertyName.
            aGrid.AutoGenerateColumns = false;
            aItemDate.DefaultCellStyle.Format = Common.DateFormat;
            foreach (DataGridViewColumn _Column in new DataGridViewColumn[] { aItemAmount, aItemInterest, aItemTotal })
            {
                _Column.DefaultCellStyle.Format = "n2";
                _Column.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            }
        }

        public string Caption { get { return aCaption.Text; } set { aCaption.Text = value; } }
        public long BankAutoID { get; set; } = -1;
        public decimal Price { get { return aPrice.GetValue(); } set { aPrice.SetValue(value.ToString(), "f2"); } }
        public decimal Period { get { return aPeriod.GetValue(); } set { aPeriod.SetValue(value.ToString(), "f0"); } }
        public decimal Rate { get { return aRate.GetValue(); } set { aRate.SetValue(value.ToString(), "f2"); } }
        public DateTime Date { get { return aDate.Value.Date; } set { aDate.Value = value; } }

        public void LoadCOAAutoID()
        {
            _Mortgage.LoadCOAAutoID();
        }

        public void LoadData(long pFlatAutoID)
        {
            _FlatAutoID = pFlatAutoID;
            ShowTable(ParamQuery.Fill("select * from [FlatPayment] where flp_flat_auto_id = @0 and flp_coa_auto_id = @1 order by flp_date", pFlatAutoID, _Mortgage.COAAutoID));
        }

        private void ShowTable(DataTable pTable)
        {
            // Computed column bound to the paid check box, so the table must have an
            // flp_pay_auto_id column.
            pTable.Columns.Add("paid", typeof(bool), "flp_pay_auto_id > -1");
            aGrid.DataSource = new DataView(pTable);
        }

        /// <summary>
        /// The schedule runs monthly from (Period - 1) months before Date up to Date.
        /// </summary>
        private DataTable Calculate()
        {
            // Rate is entered in percent, so 3.5 becomes 0.035.
            _Mortgage.Calculate((double)Rate / 100, (double)Period, (double)Price);
            aMonthly.Text = _Mortgage.Amount.ToString("n2");
            // Period is cast to int. Example: Period 12 moves the start back 11 months, so the
            // twelve monthly dates end on Date.
            DataTable _Table = _Mortgage.GenerateMortgageDataTable(_FlatAutoID, Date.AddMonths(1 - (int)Period));
            ShowTable(_Table);
            return _Table;
        }

        private void aCalculate_Click(object sender, EventArgs e)
        {
            Calculate();
        }

        /// <summary>
        /// Replaces the unpaid instalments with the new schedule; instalments dated on or before
        /// the last paid one are not written again.
        /// </summary>
        private void aGenerate_Click(object sender, EventArgs e)
        {
            // Recalculating first makes the stored rows match the current inputs rather than
            // whatever the grid showed before.
            DataTable _Table = Calculate();
            if (_Table.Rows.Count == 0) return;
            if (Common.ShowMessage(string.Format("是否產生 {0} 期按揭供款？未付的供款將會被取代。", _Table.Rows.Count), IxraFen.General.Message.MessageType.Question) != DialogResult.OK) return;

            DataRow _LastPaid = _Mortgage.GetMortgageLastDate(_FlatAutoID, Mortgage.MortgageDateType.LastPaid);
            // With no paid instalment, the cut-off is the earliest date, so every new row is
            // written.
            DateTime _After = _LastPaid == null ? DateTime.MinValue : Convert.ToDateTime(_LastPaid["flp_date"]);
            // Only unpaid rows (payment id -1 or less) are removed. Paid ones stay, and the date
            // check below keeps the new schedule from writing over their periods. Example: twelve
            // rows with the first three paid leave nine inserts.
            ParamQuery.Execute("delete from [FlatPayment] where flp_flat_auto_id = @0 and flp_coa_auto_id = @1 and flp_pay_auto_id <= -1", _FlatAutoID, _Mortgage.COAAutoID);
            foreach (DataRow _Row in _Table.Rows)
            {
                DateTime _Date = Convert.ToDateTime(_Row["flp_date"]);
                if (_Date <= _After) continue;
                // New rows get payment id -1, so they show as unpaid and a later generate may
                // replace them.
                Mortgage.InsertMortgage(_FlatAutoID, _Mortgage.COAAutoID, BankAutoID, -1, _Date
                    , Convert.ToDecimal(_Row["flp_amount"]), Convert.ToDecimal(_Row["flp_interest"]), Convert.ToDecimal(_Row["flp_total"]));
            }
            DialogResult = DialogResult.OK;
        }
    }
}
