using System;
using System.Windows.Forms;

namespace rental.Master
{
    /// <summary>
    /// Asks for a date range under a caption; closes with OK or Cancel.
    /// </summary>
    public partial class DateFromToForm : Form
    {
        public DateFromToForm()
        {
            InitializeComponent();
        }

        public string Caption
        {
            get { return aCaption.Text; }
            set { aCaption.Text = value; }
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
    }
}
