/*
 * Hosts a month booking calendar, a booking schedule and an embedded course editor on three tabs,
 * and switches among them by the loaded course's calculation type. Init must run first: it loads
 * the schedule's coaches, puts the editor on the course tab and sets the calendar to the
 * database's current date. LoadCourse reads one course row, stores its calculation type, then
 * calls RefreshData to choose the visible tab and RefreshDateCaption to reload the shown month.
 * Calendar and schedule events are raised again with this control as sender, so a host handles one
 * control rather than its children.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace rental.Master
{
    public partial class CourseCalendar : UserControl
    {
        /// <summary>
        /// Created with the control, but only placed on the course tab in Init; GetPrice and
        /// ShowPrice call it directly, so they work before Init too.
        /// </summary>
        private CourseEdit _CourseEdit = new CourseEdit();

        /// <summary>
        /// Holds the row found by LoadCourse, or null when the id matched nothing; RefreshData
        /// loads it into the editor or clears the editor.
        /// </summary>
        public DataRow CourseDataRow = null;
        /// <summary>
        /// -1 means no single course, and RefreshDateCaption then sends CourseAutoIDList to the
        /// calendar instead of this id.
        /// </summary>
        public long CourseAutoID = -1;
        public string CourseAutoIDList = "";

        /// <summary>
        /// RefreshData reads this: Hour hides the calendar and schedule tabs and selects the course
        /// tab, and any other value shows only the calendar tab.
        /// </summary>
        public CourseCalculateType CalculateType = CourseCalculateType.Class;

        public CourseCalendar()
        {
            InitializeComponent();

            Common.SetApperance(aMainTab, Common.GetFont(12, FontStyle.Regular));
        }

        #region 公開屬性
        public List<rental.General.EventCalendar.CellInfo> EventCellList
        {
            get
            {
                return aBookingCalendar.EventCellList;
            }
            set
            {
                aBookingCalendar.EventCellList = value;
            }
        }
        #endregion

        #region Event
        /// <summary>
        /// Each event starts with an empty delegate, so the forwarding handlers below can raise
        /// them without a null check.
        /// </summary>
        public event EventHandler<rental.General.EventCalendar.CellInfoArgs> OnEventMouseClick = delegate { };
        public event EventHandler<rental.General.EventCalendar.CellInfoArgs> OnEventMouseHover = delegate { };
        public event EventHandler<rental.General.EventCalendar.DrawInfoArgs> OnAfterCellDraw = delegate { };
        public event EventHandler<rental.General.EventCalendar.DrawInfoArgs> OnBeforeCellDraw = delegate { };
        public event EventHandler<rental.General.EventCalendar.DrawInfoArgs> OnAfterCellEventDraw = delegate { };
        public event EventHandler<rental.General.EventCalendar.DrawInfoArgs> OnBeforeCellEventDraw = delegate { };
        public event EventHandler<rental.General.EventCalendar.DateArgs> OnDateMouseClick = delegate { };
        public event EventHandler OnBeforePaint = delegate { };
        public event EventHandler OnAfterPaint = delegate { };
        public event EventHandler<TimeSelectionChangedArgs> OnTimeSelectionChanged = delegate { };
        #endregion

        #region Func
        public void Init()
        {
            aBookingSchedule.Init();
            aBookingSchedule.LoadCoach(false);

            _CourseEdit.ShowScheduleOnly = true;
            aCourseTabPage.Controls.Add(_CourseEdit);
            _CourseEdit.Dock = DockStyle.Fill;

            // The date comes from the database server rather than the local clock, and Today is
            // set to the same value so both agree.
            aBookingCalendar.Date = Common.DBController.GetSystemDateTime().Date;
            aBookingCalendar.Today = aBookingCalendar.Date;

            RefreshDateCaption();
        }

        public void SetCustomer(long pCustomerAutoID)
        {
            // The id must be set before LoadCourseBooking, which reloads bookings for the
            // schedule's current customer.
            aBookingSchedule.CustomerAutoID = pCustomerAutoID;
            aBookingSchedule.LoadCourseBooking();
        }

        public decimal GetPrice(int pIndex)
        {
            if (_CourseEdit != null)
            {
                return _CourseEdit.GetPrice(pIndex);
            }
            else
            {
                // Reached only if the editor field is null; it is set when the control is built.
                return 0;
            }
        }

        public bool ShowPrice
        {
            get
            {
                return _CourseEdit.ShowPrice;
            }
            set
            {
                _CourseEdit.ShowPrice = value;
            }
        }

        public void LoadCourse(long pCourseAutoID, string pCourseAutoIDList)
        {
            CourseAutoIDList = pCourseAutoIDList;
            CourseAutoID = pCourseAutoID;

            // The id is a long, so formatting it into the SQL text gives only digits and an
            // optional minus sign.
            DataTable _table = Common.DBController.Fill(string.Format(@"select Course.*, CourseType.cot_name, CourseType.cot_calculate_type 
                                                            from Course inner join CourseType on Course.cou_cot_auto_id = CourseType._auto_id 
                                                            where Course._auto_id = {0}
                                                            order by Course.cou_code, Course.cou_name", pCourseAutoID));
            if (_table.Rows.Count > 0)
            {
                CourseDataRow = _table.Rows[0];
                // The cast unboxes the column value, so the value must be stored as the enum's
                // underlying type or the cast throws InvalidCastException.
                CalculateType = (CourseCalculateType)_table.Rows[0]["cot_calculate_type"];
                aCourseTabPage.PageEnabled = true;
            }
            else
            {
                CourseDataRow = null;
                CalculateType = CourseCalculateType.Class;
                aCourseTabPage.PageEnabled = false;
            }
            // RefreshData must run first: it sets PageVisible, which RefreshDateCaption reads to
            // decide which control gets focus.
            RefreshData();
            RefreshDateCaption();
        }

        public void RefreshData()
        {
            if (CourseDataRow != null)
            {
                _CourseEdit.LoadData(CourseDataRow, false);
            }
            else
            {
                _CourseEdit.ClearData();
            }

            // BeginUpdate and EndUpdate batch the visibility and selection changes into one layout
            // pass of the tab control.
            aMainTab.BeginUpdate();
            switch (CalculateType)
            {
                case CourseCalculateType.Hour:
                    aCalendarTabPage.PageVisible = false;
                    aScheduleTabPage.PageVisible = false;
                    aMainTab.SelectedTabPage = aCourseTabPage;
                    break;
                case CourseCalculateType.Class:
                default:
                    aCalendarTabPage.PageVisible = true;
                    aScheduleTabPage.PageVisible = false;
                    aMainTab.SelectedTabPage = aCalendarTabPage;
                    break;
            }
            aMainTab.EndUpdate();
        }
        #endregion

        #region Date
        private void aDatePrevious_Click(object sender, EventArgs e)
        {
            // AddMonths clamps the day to the target month's length, so stepping back from 31
            // March lands on 28 or 29 February.
            aBookingCalendar.Date = aBookingCalendar.Date.AddMonths(-1);
            RefreshDateCaption();
        }

        private void aDateNext_Click(object sender, EventArgs e)
        {
            // Stepping forward from 31 January gives 28 or 29 February, and a second step gives 28
            // or 29 March, so the day can drift.
            aBookingCalendar.Date = aBookingCalendar.Date.AddMonths(1);
            RefreshDateCaption();
        }

        private void aDateCaption_Click(object sender, EventArgs e)
        {
            // Clicking the month caption jumps back to the database's current month.
            aBookingCalendar.Date = Common.DBController.GetSystemDateTime().Date;
            RefreshDateCaption();
        }

        public void FocusCalendar()
        {
            aMainTab.SelectedTabPage = aCalendarTabPage;
        }

        public DateTime Date
        {
            get
            {
                return aBookingCalendar.Date;
            }
            set
            {
                aBookingCalendar.Date = value;
            }
        }

        public DateTime? SelectedDate
        {
            get
            {
                return aBookingCalendar.SelectedDate;
            }
            set
            {
                aBookingCalendar.SelectedDate = value;
            }
        }

        public void InvalidateCalendar()
        {
            aBookingCalendar.Invalidate();
        }

        /// <summary>
        /// Besides the caption, this reloads the calendar and schedule data for the shown month, so
        /// it follows every date or course change.
        /// </summary>
        public void RefreshDateCaption()
        {
            // With a single course the id becomes a string, so 42 is sent as "42", the same
            // parameter that otherwise takes the id list.
            if (CourseAutoID == -1)
                aBookingCalendar.LoadCourseSchedule(aBookingCalendar.Date, CourseAutoIDList);
            else
                aBookingCalendar.LoadCourseSchedule(aBookingCalendar.Date, CourseAutoID + "");
            // The schedule gets CourseAutoID even when it is -1.
            aBookingSchedule.LoadCourse(CourseAutoID);

            // Focus goes to the calendar only while its tab is visible, which it is not for Hour
            // courses.
            if (aCalendarTabPage.PageVisible)
                aBookingCalendar.Focus();
            else
                aBookingSchedule.Focus();

            // The month is formatted with the application's culture, so under an English culture
            // November 2017 shows as "Nov 2017".
            aDateCaption.Text = string.Format("{0}", aBookingCalendar.Date.ToString("MMM yyyy", Common.GetCulture()));
        }
        #endregion

        private void aBookingCalendar_OnEventMouseClick(object sender, rental.General.EventCalendar.CellInfoArgs e)
        {
            // Each handler here raises the matching public event with this control as sender and
            // passes the child's arguments unchanged.
            OnEventMouseClick(this, e);
        }

        private void aBookingCalendar_OnEventMouseHover(object sender, rental.General.EventCalendar.CellInfoArgs e)
        {
            OnEventMouseHover(this, e);
        }

        private void aBookingCalendar_OnAfterCellDraw(object sender, rental.General.EventCalendar.DrawInfoArgs e)
        {
            OnAfterCellDraw(this, e);
        }

        private void aBookingCalendar_OnBeforeCellDraw(object sender, rental.General.EventCalendar.DrawInfoArgs e)
        {
            OnBeforeCellDraw(this, e);
        }

        private void aBookingCalendar_OnDateMouseClick(object sender, rental.General.EventCalendar.DateArgs e)
        {
            OnDateMouseClick(this, e);
        }

        private void aBookingCalendar_OnAfterCellEventDraw(object sender, rental.General.EventCalendar.DrawInfoArgs e)
        {
            OnAfterCellEventDraw(this, e);
        }

        private void aBookingCalendar_OnBeforeCellEventDraw(object sender, rental.General.EventCalendar.DrawInfoArgs e)
        {
            OnBeforeCellEventDraw(this, e);
        }

        private void aBookingCalendar_OnAfterPaint(object sender, EventArgs e)
        {
            OnAfterPaint(this, e);
        }

        private void aBookingCalendar_OnBeforePaint(object sender, EventArgs e)
        {
            OnBeforePaint(this, e);
        }

        private void aBookingSchedule_TimeSelectionChanged(object sender, EventArgs e)
        {
            // The values are read from the schedule when the event fires, so handlers receive its
            // selection at that moment.
            TimeSelectionChangedArgs arg = new TimeSelectionChangedArgs()
            {
                CoachAutoID = aBookingSchedule.GetSelectedCoachAutoID(),
                Date = aBookingSchedule.Date,
                StartTime = aBookingSchedule.StartTime,
                EndTime = aBookingSchedule.EndTime,
                ScheduleBookingAutoID = aBookingSchedule.GetScheduleBookingAutoID(),
            };

            OnTimeSelectionChanged(this, arg);
        }
        #region Sub Class
        /// <summary>
        /// CoachAutoID and ScheduleBookingAutoID default to -1 and keep it if the object is built
        /// without them.
        /// </summary>
        public class TimeSelectionChangedArgs : EventArgs
        {
            public DateTime Date;
            public DateTime StartTime;
            public DateTime EndTime;
            public long CoachAutoID = -1;
            public long ScheduleBookingAutoID = -1;
        }
        #endregion
	}
}
