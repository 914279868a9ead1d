/*
 * Builds the search bar of a monthly report from a two-entry kind list, an owner list of enabled
 * owners headed by a [所有] row, a 1–12 month list and a year box preset to today. After OnSearch
 * fires, callers read Year, Month, GetEventType and GetOwnerAutoID. The search button and
 * PerformSearch both raise OnSearch. The lists are bound through TrialBalanceReportSearch's
 * helpers, so both panels use the same _auto_id and name binding.
 */
using System;
using System.Data;
using System.Windows.Forms;
using rental.Master.DB;

namespace rental.Report.Account
{
    /// <summary>
    /// Search panel of the income and expense summary: the kind (迷你倉/車輛, the flat_type the
    /// report filters on), the month (this month at first) and an owner (-1 for all).
    /// </summary>
    public partial class PivotInOutReportSearch : UserControl
    {
        public event EventHandler OnSearch = delegate { };

        public PivotInOutReportSearch()
        {
            InitializeComponent();
            DataTable _Type = new DataTable();
            _Type.Columns.Add("_auto_id", typeof(long));
            _Type.Columns.Add("name", typeof(string));
            // No [所有] row is added here, unlike the balance-sheet panel, so the kind list only
            // offers these two values.
            _Type.Rows.Add((long)EventType.Flat, Common.GetEventCaption(EventType.Flat));
            _Type.Rows.Add((long)EventType.Car, Common.GetEventCaption(EventType.Car));
            TrialBalanceReportSearch.SetList(aType, _Type, "name");
            TrialBalanceReportSearch.SetList(aOwner, TrialBalanceReportSearch.AddAll(ParamQuery.Fill("select _auto_id, own_name from [Owner] where own_enabled=1 order by own_name"), "own_name"), "own_name");
            // The months go in as 1 to 12 in order, so Month is SelectedIndex + 1; for example,
            // March sits at index 2.
            for (int i = 1; i <= 12; i++) aMonth.Items.Add(i);
            DateTime _Today = DateTime.Today;
            aYear.Text = _Today.Year.ToString();
            // This must come after the month items are added, because an index has nothing to
            // select before that.
            aMonth.SelectedIndex = _Today.Month - 1;
        }

        public int Year { get { return (int)aYear.GetValue(); } }
        public int Month { get { return aMonth.SelectedIndex + 1; } }

        public void SetTypeAutoID(int pTypeAutoID)
        {
            // The ID is cast to long to match the long _auto_id column the list is bound to.
            aType.SelectedValue = (long)pTypeAutoID;
        }

        public int GetTypeAutoID()
        {
            // EventType.Flat is the default passed for the kind.
            return (int)Common.GetComboID(aType, (long)EventType.Flat);
        }

        public EventType GetEventType()
        {
            return (EventType)GetTypeAutoID();
        }

        public void HideOwner()
        {
            aOwnerCaption.Visible = false;
            aOwner.Visible = false;
            aOwner.SelectedIndex = -1;
        }

        /// <summary>
        /// -1 while the owner is hidden or [所有] is chosen.
        /// </summary>
        public long GetOwnerAutoID()
        {
            // A hidden owner box yields -1 whatever its selection, so HideOwner turns the owner
            // filter into all.
            return aOwner.Visible ? Common.GetComboID(aOwner, -1) : -1;
        }

        public string GetOwnerName()
        {
            // All owners give "", so callers can append the result to a title unchanged.
            return GetOwnerAutoID() > -1 ? aOwner.Text : "";
        }

        public void PerformSearch()
        {
            OnSearch(this, EventArgs.Empty);
        }

        private void aSearch_Click(object sender, EventArgs e)
        {
            PerformSearch();
        }
    }
}
