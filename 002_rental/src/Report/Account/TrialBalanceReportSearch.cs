/*
 * Builds the balance-sheet search bar from a date picker and three combo boxes: kind, enabled
 * owners and every flat. Each list is headed by a -1 [所有] row. After OnSearch, callers read Date
 * and the three IDs, and GetFilterTitle turns the choices that aren't all into one heading line.
 * AddAll and SetList are internal, so the monthly panel binds its lists the same way.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using rental.Master.DB;

namespace rental.Report.Account
{
    /// <summary>
    /// Search panel of the balance sheet: the date the balances run to, and optional filters on the
    /// kind (迷你倉/車輛), the owner and one unit. -1 stands for all in each filter.
    /// </summary>
    public partial class TrialBalanceReportSearch : UserControl
    {
        public event EventHandler OnSearch = delegate { };

        public TrialBalanceReportSearch()
        {
            InitializeComponent();
            DataTable _Type = new DataTable();
            _Type.Columns.Add("_auto_id", typeof(long));
            _Type.Columns.Add("name", typeof(string));
            // -1L keeps the value typed long to match the _auto_id column.
            _Type.Rows.Add(-1L, "[所有]");
            _Type.Rows.Add((long)EventType.Flat, Common.GetEventCaption(EventType.Flat));
            _Type.Rows.Add((long)EventType.Car, Common.GetEventCaption(EventType.Car));
            SetList(aType, _Type, "name");
            SetList(aOwner, AddAll(ParamQuery.Fill("select _auto_id, own_name from [Owner] where own_enabled=1 order by own_name"), "own_name"), "own_name");
            // Unlike the owner query, the flat query has no enabled test, so every flat is listed.
            SetList(aFlat, AddAll(ParamQuery.Fill("select _auto_id, flat_code from [Flat] order by flat_code"), "flat_code"), "flat_code");
        }

        /// <summary>
        /// The getter drops the time of day, so the date compares by day alone.
        /// </summary>
        public DateTime Date { get { return aDate.Value.Date; } set { aDate.Value = value; } }

        public EventType GetEventType()
        {
            return (EventType)Common.GetComboID(aType, -1);
        }

        public long GetOwnerAutoID()
        {
            return Common.GetComboID(aOwner, -1);
        }

        public long GetFlatAutoID()
        {
            return Common.GetComboID(aFlat, -1);
        }

        /// <summary>
        /// The chosen filters on one line after pSeparator, or "" when nothing is filtered.
        /// </summary>
        public string GetFilterTitle(string pSeparator)
        {
            List<string> _List = new List<string>();
            // The -1 of [所有] fails this test, so the kind only appears when a real kind is chosen.
            if (GetEventType() > 0) _List.Add(aType.Text);
            if (GetOwnerAutoID() > -1) _List.Add("業主: " + aOwner.Text);
            if (GetFlatAutoID() > -1) _List.Add("物業號: " + aFlat.Text);
            // For example, with only owner A chosen and "\r\n" as separator, the result is
            // "\r\n業主: A". Two or more filters are joined with two spaces.
            return _List.Count == 0 ? "" : pSeparator + string.Join("  ", _List.ToArray());
        }

        /// <summary>
        /// The row is added to the same table that is passed in, which is also returned. The table
        /// needs an _auto_id column and a pNameField column. Inserting at index 0 puts [所有] first
        /// in the list.
        /// </summary>
        internal static DataTable AddAll(DataTable pTable, string pNameField)
        {
            DataRow _Row = pTable.NewRow();
            _Row["_auto_id"] = -1;
            _Row[pNameField] = "[所有]";
            pTable.Rows.InsertAt(_Row, 0);
            return pTable;
        }

        internal static void SetList(ComboBox pCombo, DataTable pTable, string pNameField)
        {
            // The value and display members are set before the data source, so the binding picks
            // up the right columns when the list loads.
            pCombo.ValueMember = "_auto_id";
            pCombo.DisplayMember = pNameField;
            pCombo.DataSource = pTable;
        }

        private void aSearch_Click(object sender, EventArgs e)
        {
            OnSearch(this, EventArgs.Empty);
        }
    }
}
