using System;
using System.Windows.Forms;

namespace rental.Master
{
    /// <summary>
    /// Asks for a date range (this month by default), or for one date when the end date is
    /// hidden; Caption then names that date.
    /// </summary>
    public partial class DateRangeForm : Form
    {
        public string Caption { get; set; } = "開始日期:";

        public DateRangeForm()
        {
            InitializeComponent();
            DateTime _Today = DateTime.Today;
            aStartDate.Value = new DateTime(_Today.Year, _Today.Month, 1);
            aEndDate.Value = aStartDate.Value.AddMonths(1).AddDays(-1);
        }

        public DateTime StartDate { get { return aStartDate.Value.Date; } set { aStartDate.Value = value; } }
        public DateTime EndDate { get { return aEndDate.Value.Date; } }

        public void HideEndDate()
        {
            aEndCaption.Visible = false;
            aEndDate.Visible = false;
        }

        public void RefreshCaption()
        {
            aStartCaption.Text = Caption;
        }

        private void aOk_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.OK;
        }
    }
}
