using System;
using System.Windows.Forms;

namespace rental.General
{
    /// <summary>
    /// Month navigator above a calendar: previous and next month around the shown month, and a
    /// button with today's date that goes back to the current month. The calendar itself is moved
    /// by the handlers of OnPreviousMonth, OnNextMonth and OnCurrentMonth.
    /// </summary>
    public partial class EventCalendarSearch : UserControl
    {
        public event EventHandler OnPreviousMonth = delegate { };
        public event EventHandler OnNextMonth = delegate { };
        public event EventHandler OnCurrentMonth = delegate { };

        public EventCalendarSearch()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Caption of the button that returns to the current month.
        /// </summary>
        public string CurrentDateCaption
        {
            get { return aCurrent.Caption; }
            set { aCurrent.Caption = value; }
        }

        /// <summary>
        /// The shown month.
        /// </summary>
        public string DateCaption
        {
            get { return aDate.Text; }
            set { aDate.Text = value; }
        }

        public void DoPreviousMonth()
        {
            OnPreviousMonth(this, EventArgs.Empty);
        }

        public void DoNextMonth()
        {
            OnNextMonth(this, EventArgs.Empty);
        }

        private void aPrevious_Click(object sender, EventArgs e)
        {
            DoPreviousMonth();
        }

        private void aNext_Click(object sender, EventArgs e)
        {
            DoNextMonth();
        }

        private void aCurrent_Click(object sender, EventArgs e)
        {
            OnCurrentMonth(this, EventArgs.Empty);
        }
    }
}
