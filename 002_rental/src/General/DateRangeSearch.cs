/*
 * A date filter that offers either a year and month pair or an explicit range, chosen with two
 * radio buttons. InitDate fills the year and month lists and must run before use; until then both
 * lists are empty and Year and Month read -1. StartDate and EndDate turn the current choice into
 * an inclusive pair of dates, widening -1 to fixed outer bounds. RefreshDateRangeState keeps only
 * the chosen mode's inputs enabled.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using rental.General;

namespace rental.General
{
    public partial class DateRangeSearch : System.Windows.Forms.UserControl
    {
        public Boolean Loading = false;
        public DateRangeSearch()
        {
            InitializeComponent();
        }
        [Browsable(false)]
        public int Year { get { if (aYear.Text == "所有") return -1; else { int tYear = -1; if (int.TryParse(aYear.Text,out tYear)) return tYear; else return -1; } } set { aYear.Text = value.ToString(); } }
        [Browsable(false)]
        public int Month { get { if (aMonth.Text == "所有") return -1; else { int tMonth = -1; if (int.TryParse(aMonth.Text,out tMonth)) return tMonth; else return -1; } } set { aMonth.Text = value.ToString(); } }

        [Browsable(false)]
        public rental.Master.DateRangeControl DateRange { get { return aDateRange; } }
        [Browsable(false)]
        public Boolean IsUseDateRange { get { return aUseDateRange.Checked; } }
        [Browsable(false)]
        public DateTime StartDate
        {
            get
            {
                // The range branch drops the time of day with .Date, so both bounds are whole
                // days.
                if (IsUseDateRange) { return aDateRange.StartDate.Date; }
                else
                {
                    // Year -1 becomes 1900 and month -1 becomes January. For example, year 2016
                    // with month -1 starts at January 1 of 2016.
                    DateTime tTimeOut = new DateTime(this.Year == -1 ? 1900 : this.Year, this.Month == -1 ? 1 : this.Month, 1);
                    return tTimeOut;
                }
            }
        }
        
        [Browsable(false)]
        public DateTime EndDate
        {
            get
            {
                if (IsUseDateRange) { return aDateRange.EndDate.Date; }
                else
                {
                    DateTime tFirst = new DateTime(this.Year == -1 ? 2100 : this.Year, this.Month == -1 ? 12 : this.Month, 1);
                    tFirst = tFirst.AddMonths(1);
                    // Adding a month to the first day and stepping back one day lands on the
                    // month's last day, so year 2016 with month 2 ends on the 29th. With both set
                    // to -1, the end is the last day of December 2100.
                    DateTime tTimeOut = tFirst.AddDays(-1);

                    return tTimeOut;
                }
            }
        }

        public Boolean IsShowAllDate()
        {
            if (!IsUseDateRange)
            {
                // This returns true only in year/month mode with both values at -1, whether they
                // come from the leading entry or from unparsable text.
                if(this.Year == -1 && this.Month == -1)
                {
                    return true;
                }
            }
            return false;
        }
        /// <summary>
        /// Index 0 is the leading entry that InitDate adds. On a list not yet filled, this
        /// assignment throws.
        /// </summary>
        public void SelectAllYear() { aYear.SelectedIndex = 0; }
        public void SelectAllMonth() { aMonth.SelectedIndex = 0; }

        public void InitDate()
        {
            DateTime tNow = Common.DBController.GetSystemDateTime();
            DateTime tNowDate = tNow.Date;

            //load current setting
            int tYear = tNowDate.Year;
            int tPastYears = 5, tComingYears = 3;
            string tPast = Common.GetSetting("passyears", "5");
            string tComming = Common.GetSetting("forecastyears", "3");
            // When a parse fails, TryParse writes 0, so an unreadable setting gives 0 years
            // instead of the preset 5 or 3.
            int.TryParse(tPast, out tPastYears);
            int.TryParse(tComming, out tComingYears);

            tYear = tYear - tPastYears;
            aYear.Items.Clear();
            aYear.Items.Add("所有");
            // The list runs from tPastYears back to tComingYears ahead and includes the current
            // year. With current year 2016 and settings 5 and 3, the loop lists 2011 through 2019.
            for (int i = tYear; i < tYear + (tPastYears + 1 + tComingYears); i++)
            {
                aYear.Items.Add(i.ToString());
            }


            aMonth.Items.Clear();
            aMonth.Items.Add("所有");
            for (int i = 1; i <= 12; i++)
            {
                aMonth.Items.Add(i.ToString());
            }

            // Setting Text selects the matching entries, so the filter opens on the current month,
            // and the range below defaults to that month's first through last day.
            aYear.Text = tNowDate.Year.ToString();
            aMonth.Text = tNowDate.Month.ToString();

            aDateRange.StartDate = new DateTime(tNowDate.Year, tNowDate.Month, 1);
            aDateRange.EndDate = aDateRange.StartDate.AddMonths(1).AddDays(-1);
        }

        private void OnCheckedChanged(object sender, EventArgs e)
        {
            RefreshDateRangeState();
        }

        private void RefreshDateRangeState()
        {
            aDateRange.Enabled = aUseDateRange.Checked;
            aYear.Enabled = aUseDefaultDate.Checked;
            aYearCaption.Enabled = aUseDefaultDate.Checked;
            aMonth.Enabled = aUseDefaultDate.Checked;
            aMonthCaption.Enabled = aUseDefaultDate.Checked;
        }
    }
}
