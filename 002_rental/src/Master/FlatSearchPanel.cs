/*
 * A WinForms control that collects flat search criteria and raises OnSearch when the search button
 * is clicked, Return is pressed in a text field, or a drop-down changes outside of loading. The
 * constructor fills the building list from the database, and LoadOwner fills the owner list for
 * one event type. Both lists get AddAll's "[所有]" row first. The Show/Hide methods set band flags,
 * and RefreshHeight then sizes the control to the main band plus each shown band. The _Loading
 * flag wraps programmatic list changes so that they raise no search.
 */
using System;
using System.Data;
using System.Windows.Forms;
using rental.Master.DB;

namespace rental.Master
{
    /// <summary>
    /// Search panel of the flat listings: building, number, floor, block, code and contract, with
    /// optional bands for rent status, owner, an expiry date with a period, a date range with the
    /// done status of events, and the member's name/tel/email. Ids read -1 when "all" is chosen.
    /// </summary>
    public partial class FlatSearchPanel : UserControl
    {
        /// <summary>
        /// Starts with an empty delegate, so it can be raised without a null check even when nobody
        /// has subscribed.
        /// </summary>
        public event EventHandler OnSearch = delegate { };

        /// <summary>
        /// While true, OnComboChanged ignores SelectedIndexChanged. The constructor, LoadOwner and
        /// ClearData set it around their own list changes.
        /// </summary>
        private bool _Loading = false;
        /// <summary>
        /// Only the status band starts shown, which matches the Visible settings of the band
        /// panels.
        /// </summary>
        private bool _Bottom = true, _Owner = false, _Date = false, _DateRange = false, _Customer = false;

        public FlatSearchPanel()
        {
            InitializeComponent();
            // Setting DataSource and SelectedIndex below raises SelectedIndexChanged, and this
            // flag keeps those changes from starting a search.
            _Loading = true;
            aArea.ValueMember = "_auto_id";
            aArea.DisplayMember = "blg_name";
            aArea.DataSource = AddAll(Common.DBController.Fill("select _auto_id, blg_name from [Building] where blg_enabled=1 order by blg_name"), "blg_name");
            aStatus.Items.AddRange(new object[] { "所有", "已租", "未租", "停租" });
            aStatus.SelectedIndex = 0;
            aDoneStatus.Items.AddRange(new object[] { "所有", "未完成", "已完成" });
            aDoneStatus.SelectedIndex = 0;
            aDaysUnit.Items.AddRange(new object[] { "日", "月" });
            aDaysUnit.SelectedIndex = 0;
            // The default period is 30 days, because unit index 0 ("日") is selected just above.
            aDays.Text = "30";
            aDate.Value = DateTime.Today;
            aRangeStartDate.Value = DateTime.Today;
            aRangeEndDate.Value = DateTime.Today;
            _Loading = false;
            // With the default flags, the height is the main band plus the status band: 40 + 40 =
            // 80.
            RefreshHeight();
        }

        /// <summary>
        /// Puts an "[所有]" row with id -1 first.
        /// </summary>
        internal static DataTable AddAll(DataTable pTable, string pNameField)
        {
            // The table must have an "_auto_id" column and a pNameField column. The same table is
            // changed in place and returned, so index 0 of a bound list is always the -1 row.
            DataRow _Row = pTable.NewRow();
            _Row["_auto_id"] = -1;
            _Row[pNameField] = "[所有]";
            pTable.Rows.InsertAt(_Row, 0);
            return pTable;
        }

        public void LoadOwner(EventType pType)
        {
            // Replacing the owner DataSource reselects an item, and the flag keeps that from
            // starting a search.
            _Loading = true;
            aOwner.ValueMember = "_auto_id";
            aOwner.DisplayMember = "own_name";
            aOwner.DataSource = AddAll(ParamQuery.Fill("select _auto_id, own_name from [Owner] where own_enabled=1 and own_type = @0 order by own_name", (int)pType), "own_name");
            _Loading = false;
        }

        #region Property
        public long AreaAutoID { get { return Common.GetComboID(aArea, -1); } }
        public long OwnerAutoID { get { return Common.GetComboID(aOwner, -1); } }
        public string Floor { get { return aFloor.Text; } }
        public string Block { get { return aBlock.Text; } }
        public string Number { get { return aNumber.Text; } }
        public string Code { get { return aCode.Text; } set { aCode.Text = value; } }
        public string Contract { get { return aContract.Text; } set { aContract.Text = value; } }
        public string Status { get { return aStatus.Text; } set { aStatus.Text = value; } }
        public string CustomerName { get { return aCustomerName.Text; } }
        public string CustomerTel { get { return aCustomerTel.Text; } }
        public string CustomerEmail { get { return aCustomerEmail.Text; } }
        public DateTime Date { get { return aDate.Value.Date; } set { aDate.Value = value; } }
        public DateTime RangeStartDate { get { return aRangeStartDate.Value.Date; } set { aRangeStartDate.Value = value; } }
        public DateTime RangeEndDate { get { return aRangeEndDate.Value.Date; } set { aRangeEndDate.Value = value; } }

        /// <summary>
        /// The period in days, or in months as zero or a negative number.
        /// </summary>
        public int Days { get { return (int)aDays.GetValue() * (aDaysUnit.SelectedIndex == 1 ? -1 : 1); } }

        /// <summary>
        /// -1 for all events, 0 for not done, 1 for done.
        /// </summary>
        public int DoneStatus { get { return aDoneStatus.SelectedIndex - 1; } }
        #endregion

        /// <summary>
        /// Each method turns its band on and recomputes the height. Only the status band can be
        /// turned off, and no method shows it again.
        /// </summary>
        public void ShowDateRangePanel() { _DateRange = true; RefreshHeight(); }
        public void ShowDatePanel() { _Date = true; RefreshHeight(); }
        public void ShowOwnerPanel() { _Owner = true; RefreshHeight(); }
        public void ShowCustomerPanel() { _Customer = true; RefreshHeight(); }
        public void HideBottomPanel() { _Bottom = false; RefreshHeight(); }

        private void RefreshHeight()
        {
            aBottomPanel.Visible = _Bottom;
            aOwnerPanel.Visible = _Owner;
            aDatePanel.Visible = _Date;
            aDateRangePanel.Visible = _DateRange;
            aCustomerPanel.Visible = _Customer;
            // The bands are docked at the top, so they stack under the main band. For example,
            // status, owner and date bands give 40 + 40 + 40 + 40 = 160.
            int _Height = aMainPanel.Height;
            foreach (var _Band in new Tuple<bool, Panel>[] { Tuple.Create(_Bottom, aBottomPanel), Tuple.Create(_Owner, aOwnerPanel),
                Tuple.Create(_Date, aDatePanel), Tuple.Create(_DateRange, aDateRangePanel), Tuple.Create(_Customer, aCustomerPanel) })
            {
                if (_Band.Item1) _Height += _Band.Item2.Height;
            }
            this.Height = _Height;
        }

        /// <summary>
        /// Empties the text boxes and sets the lists back to "all"; the dates stay.
        /// </summary>
        public void ClearData()
        {
            _Loading = true;
            // An empty list takes -1, because index 0 would be out of range.
            aArea.SelectedIndex = aArea.Items.Count > 0 ? 0 : -1;
            aOwner.SelectedIndex = aOwner.Items.Count > 0 ? 0 : -1;
            aStatus.SelectedIndex = 0;
            aDoneStatus.SelectedIndex = 0;
            aNumber.Text = "";
            aFloor.Text = "";
            aBlock.Text = "";
            aCode.Text = "";
            aContract.Text = "";
            aCustomerName.Text = "";
            aCustomerTel.Text = "";
            aCustomerEmail.Text = "";
            _Loading = false;
        }

        private void aSearch_Click(object sender, EventArgs e)
        {
            OnSearch(this, EventArgs.Empty);
        }

        private void OnKeyDown(object sender, KeyEventArgs e)
        {
            // Only Return starts a search, and other keys reach the field as usual.
            if (e.KeyCode == Keys.Return) OnSearch(this, EventArgs.Empty);
        }

        private void OnComboChanged(object sender, EventArgs e)
        {
            if (_Loading) return;
            OnSearch(this, EventArgs.Empty);
        }
    }
}
