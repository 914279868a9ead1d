/*
 * Lets the user choose a row from the Membership table, then fills in its description and price
 * and derives an end date from the start date and that row's period columns. The constructor binds
 * the combo and sets the database's current date as the start while Loading is raised, then calls
 * RefreshData once; after that, the change handlers call RefreshData or RefreshEndDate.
 * ShowEditForm hosts the control in a dialog with its button panel hidden, and the control's OK
 * handler closes it only after a membership is picked.
 */
using System;
using System.Data;
using System.Windows.Forms;
using memdb.controls;

namespace rental.Master
{
    /// <summary>
    /// Picks a membership type for an invoice line, with its period and price.
    /// </summary>
    public partial class MembershipSelectEdit : UserControl
    {
        /// <summary>
        /// Raised while the constructor binds the combo and sets the start date. The change
        /// handlers return early while it is true, so the single RefreshData call at the end of the
        /// constructor does the first fill.
        /// </summary>
        public bool Loading = false;

        public MembershipSelectEdit()
        {
            InitializeComponent();
            Loading = true;
            DataTable _Table = Common.DBController.Fill("select * from [Membership] order by mem_name");
            aMembership.DataSource = new DataView(_Table);
            aMembership.DisplayMember = "mem_name";
            aMembership.ValueMember = "_auto_id";
            aStartDate.Value = Common.DBController.GetSystemDateTime().Date;
            Loading = false;
            RefreshData();
        }

        public long MembershipAutoID
        {
            // Reads the combo's selected id, passing -1 as the fallback; aOk_Click treats any
            // value of zero or less as no choice.
            get { return Common.GetComboID(aMembership, -1); }
            set { aMembership.SelectedValue = value; }
        }

        public DateTime StartDate
        {
            get { return aStartDate.Value.Date; }
            set { aStartDate.Value = value; }
        }

        public DateTime EndDate
        {
            get { return aEndDate.Value.Date; }
            set { aEndDate.Value = value; }
        }

        public decimal Price
        {
            get { return aPrice.GetValue(); }
            set { aPrice.SetValue(value.ToString(), "n0"); }
        }

        public string Remark
        {
            get { return aRemark.Text; }
            set { aRemark.Text = value; }
        }

        /// <summary>
        /// Takes the price and description of the chosen membership and works out the end date.
        /// </summary>
        public void RefreshData()
        {
            DataRowView _Row = aMembership.SelectedItem as DataRowView;
            // With nothing selected, the description and price are cleared and the dates are left
            // alone. Otherwise the price is reset from the row, replacing any price typed in.
            if (_Row == null)
            {
                aDescription.Text = "";
                Price = 0;
                return;
            }
            aDescription.Text = _Row["mem_description"].ToString();
            Price = Convert.ToDecimal(memdb.main.GetValue(_Row.Row, "mem_price", 0));
            RefreshEndDate();
        }

        /// <summary>
        /// The period (years, months, weeks and days added together) ends the day before it has
        /// passed, so one month from 1 March ends on 31 March; with no period the end is the start.
        /// </summary>
        public void RefreshEndDate()
        {
            DataRowView _Row = aMembership.SelectedItem as DataRowView;
            if (_Row == null) return;
            // Years are added first, then months, then weeks and days together. Example: 2 weeks
            // and 3 days add 17 days, so a start on day 1 gives day 18 and an end on day 17.
            DateTime _End = StartDate.AddYears(Convert.ToInt32(memdb.main.GetValue(_Row.Row, "mem_years", 0)))
                .AddMonths(Convert.ToInt32(memdb.main.GetValue(_Row.Row, "mem_months", 0)))
                .AddDays(Convert.ToInt32(memdb.main.GetValue(_Row.Row, "mem_weeks", 0)) * 7 + Convert.ToInt32(memdb.main.GetValue(_Row.Row, "mem_days", 0)));
            // The end is never before the start, even when the period columns add up to less than
            // zero.
            EndDate = _End > StartDate ? _End.AddDays(-1) : StartDate;
        }

        public static bool ShowEditForm(DataRow pDataRow, MembershipSelectEdit pEdit)
        {
            using (editform _EditForm = new editform())
            {
                _EditForm.ButtonPanelDockStyle = DockStyle.Top;
                _EditForm.Text = "選擇會籍";
                _EditForm.FormBorderStyle = FormBorderStyle.FixedSingle;
                _EditForm.MaximizeBox = false;
                _EditForm.MinimizeBox = false;
                // With the standard buttons hidden, only the control's own OK handler sets
                // DialogResult.OK, so this returns true only after a membership was chosen.
                _EditForm.HideButtonPanel();
                _EditForm.AddContent(pEdit, true);
                return _EditForm.ShowDialog() == DialogResult.OK;
            }
        }

        private void aMembership_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (Loading) return;
            RefreshData();
        }

        private void aStartDate_ValueChanged(object sender, EventArgs e)
        {
            if (Loading) return;
            RefreshEndDate();
        }

        private void aOk_Click(object sender, EventArgs e)
        {
            if (MembershipAutoID <= 0)
            {
                Common.ShowMessage("請選擇會籍！", IxraFen.General.Message.MessageType.Warning);
                return;
            }
            // Setting DialogResult on the host form closes it when it is shown modally, as
            // ShowEditForm does. If the control sits in no form, nothing happens.
            if (FindForm() != null) FindForm().DialogResult = DialogResult.OK;
        }
    }
}
