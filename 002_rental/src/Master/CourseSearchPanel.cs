/*
 * A course search panel: users type course and coach filters, choose a custom-time option and a
 * date range, then press Enter in a text box or click search. That raises OnSearch, and the text
 * boxes are cleared right after. Handlers must read the properties during the event.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;

namespace rental.Master
{
    public partial class CourseSearchPanel : UserControl
    {
        /// <summary>
        /// The empty delegate lets OnSearch be raised with no subscribers without a null check.
        /// </summary>
        public event EventHandler OnSearch = delegate { };

        public CourseSearchPanel()
        {
            InitializeComponent();
            LoadCustomDateTime();
            // The date range starts with every year and month selected, so a fresh panel does not
            // narrow by date.
            aDateRange.InitDate();
            aDateRange.SelectAllYear();
            aDateRange.SelectAllMonth();
        }

        public void LoadCustomDateTime()
        {
            DataTable dt = new DataTable();
            dt.Columns.Add("_auto_id", typeof(Int64));
            dt.Columns.Add("name", typeof(string));

            // -1 is the "all" row. It is listed first, so it is selected once the table is bound,
            // and the CustomDateTime getter passes the same -1 as its fallback.
            dt.Rows.Add(-1, "所有");
            dt.Rows.Add(1, "可自訂時間");
            dt.Rows.Add(2, "不可自訂時間");

            aCustomDateTime.DataSource = dt;
            // Binding the value to "_auto_id" lets the setter select a row by id (-1, 1 or 2).
            aCustomDateTime.ValueMember = "_auto_id";
            aCustomDateTime.DisplayMember = "name";
        }

        private void aSearch_Click(object sender, EventArgs e)
        {
            OnSearch(this, new EventArgs());
            // Handlers run before this clear, so they see the typed values. The combo and date
            // range keep their selections.
            ClearData();
        }

        private void OnKeyDown(object sender, KeyEventArgs e)
        {
            // Only Return triggers a search, by going through the button's click path.
            if (e.KeyCode == Keys.Return)
                aSearch.PerformClick();
        }

        /// <summary>
        /// Hidden from the designer grid; callers use the date range control directly.
        /// </summary>
        [Browsable(false)]
        public General.DateRangeSearch DateRange { get { return aDateRange; } }

        public int CustomDateTime
        {
            get
            {
                // The Int64 id from the table is narrowed to int.
                return Convert.ToInt32(Common.GetComboID(aCustomDateTime, -1L));
            }
            set
            {
                aCustomDateTime.SelectedValue = value;
            }
        }

        public string CourseCode
        {
            get
            {
                return aCourseCode.Text;
            }
            set
            {
                aCourseCode.Text = value;
            }
        }

        public string CourseName
        {
            get
            {
                return aCourseName.Text;
            }
            set
            {
                aCourseName.Text = value;
            }
        }

        public string CoachCode
        {
            get
            {
                return aCoachCode.Text;
            }
            set
            {
                aCoachCode.Text = value;
            }
        }

        public string CoachName
        {
            get
            {
                return aCoachName.Text;
            }
            set
            {
                aCoachName.Text = value;
            }
        }

        public string CoachTel
        {
            get
            {
                return aCoachTel.Text;
            }
            set
            {
                aCoachTel.Text = value;
            }
        }

        public void ClearData()
        {
            aCourseCode.Text = "";
            aCourseName.Text = "";
            aCoachCode.Text = "";
            aCoachName.Text = "";
            aCoachTel.Text = "";
        }
    }
}
