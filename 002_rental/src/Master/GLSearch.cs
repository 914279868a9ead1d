/*
 * A search bar that raises OnSearch when 尋找 is clicked, when Return is pressed in the year or code
 * box, or when the user picks another month; the listener then reads Year, Month and Code.
 * _Loading stops the month list from firing OnSearch while the constructor fills it and selects
 * the current month.
 */
using System;
using System.Windows.Forms;

namespace rental.Master
{
    /// <summary>
    /// Search panel of the journal listing: one month (year and month, this month at first) and
    /// part of the entry code.
    /// </summary>
    public partial class GLSearch : UserControl
    {
        public event EventHandler OnSearch = delegate { };

        /// <summary>
        /// True only while the constructor sets up the month list, so that setup does not fire a
        /// search.
        /// </summary>
        private bool _Loading = false;

        public GLSearch()
        {
            InitializeComponent();
            _Loading = true;
            for (int i = 1; i <= 12; i++) aMonth.Items.Add(i);
            DateTime _Today = DateTime.Today;
            aYear.Text = _Today.Year.ToString();
            // This assignment fires SelectedIndexChanged; _Loading is still true, so no search
            // runs.
            aMonth.SelectedIndex = _Today.Month - 1;
            _Loading = false;
        }

        public int Year { get { return (int)aYear.GetValue(); } }
        /// <summary>
        /// Items are 1 to 12 in order, so index 0 to 11 maps to month 1 to 12; index 2 gives month
        /// 3.
        /// </summary>
        public int Month { get { return aMonth.SelectedIndex + 1; } }
        public string Code { get { return aCode.Text; } }

        private void aSearch_Click(object sender, EventArgs e)
        {
            OnSearch(this, EventArgs.Empty);
        }

        private void OnKeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return) OnSearch(this, EventArgs.Empty);
        }

        private void aMonth_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Skips the search while the constructor sets the month.
            if (_Loading) return;
            OnSearch(this, EventArgs.Empty);
        }
    }
}
