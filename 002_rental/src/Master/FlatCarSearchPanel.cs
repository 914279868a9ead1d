/*
 * Collects car search criteria and raises OnSearch when Search is clicked, Enter is pressed in the
 * plate box or either combo box changes. The _Loading flag mutes combo-driven searches while code
 * fills or resets the combos, as in the constructor, LoadOwner and ClearData. The date band starts
 * hidden and the control is only as tall as the main row until ShowDateRangePanel adds the band's
 * height.
 */
using System;
using System.Windows.Forms;
using rental.Master.DB;

namespace rental.Master
{
    /// <summary>
    /// Search panel of the car listings: plate and owner, with an optional band for a date range
    /// and the done status of events. The owner id reads -1 when "all" is chosen.
    /// </summary>
    public partial class FlatCarSearchPanel : UserControl
    {
        public event EventHandler OnSearch = delegate { };

        /// <summary>
        /// While true, OnComboChanged returns without raising OnSearch.
        /// </summary>
        private bool _Loading = false;

        public FlatCarSearchPanel()
        {
            InitializeComponent();
            // Setting SelectedIndex below fires SelectedIndexChanged, so the flag keeps
            // construction from starting a search.
            _Loading = true;
            aDoneStatus.Items.AddRange(new object[] { "所有", "未完成", "已完成" });
            aDoneStatus.SelectedIndex = 0;
            aRangeStartDate.Value = DateTime.Today;
            aRangeEndDate.Value = DateTime.Today;
            _Loading = false;
            this.Height = aMainPanel.Height;
        }

        public void LoadOwner(EventType pType)
        {
            _Loading = true;
            aOwner.ValueMember = "_auto_id";
            aOwner.DisplayMember = "own_name";
            // Only enabled owners whose own_type equals the int value of pType are listed;
            // rebinding DataSource fires the change event, muted by _Loading.
            aOwner.DataSource = FlatSearchPanel.AddAll(ParamQuery.Fill("select _auto_id, own_name from [Owner] where own_enabled=1 and own_type = @0 order by own_name", (int)pType), "own_name");
            _Loading = false;
        }

        public string Code { get { return aCode.Text; } set { aCode.Text = value; } }
        public long OwnerAutoID { get { return Common.GetComboID(aOwner, -1); } }
        /// <summary>
        /// The getters drop the time of day; the setters store the value as given.
        /// </summary>
        public DateTime RangeStartDate { get { return aRangeStartDate.Value.Date; } set { aRangeStartDate.Value = value; } }
        public DateTime RangeEndDate { get { return aRangeEndDate.Value.Date; } set { aRangeEndDate.Value = value; } }

        /// <summary>
        /// -1 for all events, 0 for not done, 1 for done.
        /// </summary>
        public int DoneStatus { get { return aDoneStatus.SelectedIndex - 1; } }

        public void ShowDateRangePanel()
        {
            aDateRangePanel.Visible = true;
            // With the designer sizes this is 40 + 40 = 80; calling it again gives the same
            // height.
            this.Height = aMainPanel.Height + aDateRangePanel.Height;
        }

        public void ClearData()
        {
            _Loading = true;
            aCode.Text = "";
            // Chooses the first item, or -1 when the list is empty. Dates are left as they are and
            // no search is raised.
            aOwner.SelectedIndex = aOwner.Items.Count > 0 ? 0 : -1;
            aDoneStatus.SelectedIndex = 0;
            _Loading = false;
        }

        private void aSearch_Click(object sender, EventArgs e)
        {
            OnSearch(this, EventArgs.Empty);
        }

        private void OnKeyDown(object sender, KeyEventArgs e)
        {
            // Unlike combo changes, Enter searches even while _Loading is set.
            if (e.KeyCode == Keys.Return) OnSearch(this, EventArgs.Empty);
        }

        private void OnComboChanged(object sender, EventArgs e)
        {
            if (_Loading) return;
            OnSearch(this, EventArgs.Empty);
        }
    }
}
