/*
 * Runs one modal form for two jobs: confirming, moving or cancelling a course booking, and adding
 * or editing one attendance row in CustomerSchedule. Each static entry point fills the controls in
 * a fixed order (mode, member, course, coach, date, default times, explicit times, then stored
 * values), and ShowForm shows the form until aOk_Click's checks pass and set OK. The course and
 * coach combos turn positions into ids through parallel lists whose slot 0 is a blank entry with
 * id -1. The booking entry points write nothing: the caller reads the result from the properties
 * of the same instance afterwards. The attendance entry point saves through SaveSchedule itself.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using IxraFen.Database;
using memdb.controls;
using rental.Master.DB;
using CommandType = IxraFen.Database.CommandType;
using MessageType = IxraFen.General.Message.MessageType;

namespace rental.Master
{
    /// <summary>
    /// Two dialogs in one control. ShowEditForm confirms, changes or cancels one course booking
    /// (the caller writes CourseScheduleBooking). ShowCustomerSchedule adds or edits one attendance
    /// row and writes CustomerSchedule itself. DeleteSchedule removes an attendance row.
    /// </summary>
    public partial class BookingSingleEdit : UserControl
    {
        private bool _ScheduleMode = false;
        /// <summary>
        /// Stays -1 until SetCustomer runs. aOk_Click refuses any value of zero or less, and
        /// SaveSchedule writes it as the member of the attendance row.
        /// </summary>
        private long _CustomerAutoID = -1;
        /// <summary>
        /// The CustomerProduct row (coupon) linked to the attendance row. -1 means no coupon, which
        /// hides the coupon panel and makes SaveSchedule store empty coupon texts.
        /// </summary>
        private long _CustomerProductAutoID = -1;
        /// <summary>
        /// Decides how GetDefaultActualTime counts, and Hour derives the count from the times. The
        /// entry points set it from their argument, but aCourse_SelectedIndexChanged replaces it
        /// whenever the chosen course has a course type.
        /// </summary>
        private CourseCalculateType _CalculateType = CourseCalculateType.Class;
        /// <summary>
        /// Runs parallel to the items of aCourse and aCoach: item i maps to id i, and slot 0 is the
        /// blank entry with id -1. FillCombo rebuilds a combo and its list together so the two stay
        /// aligned.
        /// </summary>
        private readonly List<long> _CourseIDs = new List<long>();
        private readonly List<long> _CoachIDs = new List<long>();

        public BookingSingleEdit()
        {
            InitializeComponent();
            // Each new instance reads the full Course and Coach tables, so the combos hold the
            // rows that existed when the control was built.
            FillCombo(aCourse, _CourseIDs, Common.DBController.Fill("select _auto_id, cou_code, cou_name from Course order by cou_code, cou_name"), "cou_code", "cou_name");
            FillCombo(aCoach, _CoachIDs, Common.DBController.Fill("select _auto_id, coh_code, coh_name from Coach order by coh_code, coh_name"), "coh_code", "coh_name");
        }

        #region Properties
        public long CustomerAutoID
        {
            get { return _CustomerAutoID; }
        }

        public long CourseAutoID
        {
            // Gives -1 when nothing is chosen or the blank entry is chosen.
            get { return GetComboValue(aCourse, _CourseIDs); }
        }

        /// <summary>
        /// The coach chosen in the form; -1 when none is chosen.
        /// </summary>
        public long FixedCoachAutoID
        {
            get { return GetComboValue(aCoach, _CoachIDs); }
        }

        public bool Cancel
        {
            get { return aCancel.Checked; }
        }

        public DateTime GetFullStartDateTime()
        {
            // Keeps only the hours and minutes of the picker and places them on aDate's day, so a
            // picker showing 09:30:45 gives that day at 09:30:00. GetFullEndDateTime uses the same
            // day, so an end time earlier than the start is not moved to the next day.
            return aDate.Value.Date.Add(new TimeSpan(aStartTime.Value.Hour, aStartTime.Value.Minute, 0));
        }

        public DateTime GetFullEndDateTime()
        {
            return aDate.Value.Date.Add(new TimeSpan(aEndTime.Value.Hour, aEndTime.Value.Minute, 0));
        }
        #endregion

        #region Combo
        private static void FillCombo(ComboBox pCombo, List<long> pIDs, DataTable pTable, string pCodeField, string pNameField)
        {
            pCombo.Items.Clear();
            pIDs.Clear();
            pCombo.Items.Add("");
            pIDs.Add(-1);
            foreach (DataRow tRow in pTable.Rows)
            {
                // Each item shows the name, then the code in brackets. A course named Swim with
                // code C01 appears as "Swim [C01]".
                pCombo.Items.Add(string.Format("{0} [{1}]", tRow[pNameField], tRow[pCodeField]));
                pIDs.Add(Convert.ToInt64(tRow["_auto_id"]));
            }
        }

        private static long GetComboValue(ComboBox pCombo, List<long> pIDs)
        {
            // Index 0 also yields -1, through the blank slot.
            return pCombo.SelectedIndex < 0 ? -1 : pIDs[pCombo.SelectedIndex];
        }

        private static void SetComboValue(ComboBox pCombo, List<long> pIDs, long pValue)
        {
            int tIndex = pIDs.IndexOf(pValue);
            // An id missing from the list, -1 included, selects the blank entry. On aCourse a
            // change of index raises aCourse_SelectedIndexChanged, which queries the course type.
            pCombo.SelectedIndex = tIndex < 0 ? 0 : tIndex;
        }
        #endregion

        #region Load
        private void SetCustomer(long pCustomerAutoID)
        {
            // The id is kept even when no Customer row matches. In that case the box is only left
            // empty.
            _CustomerAutoID = pCustomerAutoID;
            DataTable tTable = Common.DBController.Fill(string.Format("select cus_code, cus_name from Customer where _auto_id = {0}", pCustomerAutoID));
            aCustomer.Text = tTable.Rows.Count > 0 ? string.Format("{0} [{1}]", tTable.Rows[0]["cus_name"], tTable.Rows[0]["cus_code"]) : "";
        }

        private void SetTimes(DateTime pDate, DateTime? pStartTime, DateTime? pEndTime)
        {
            aDate.Value = pDate.Date;
            // A null time leaves its picker unchanged, which lets callers lay explicit times over
            // the defaults from SetCourseTimes. Only the time of day is taken from the value, and
            // its date part is replaced by pDate.
            if (pStartTime.HasValue) aStartTime.Value = pDate.Date.Add(pStartTime.Value.TimeOfDay);
            if (pEndTime.HasValue) aEndTime.Value = pDate.Date.Add(pEndTime.Value.TimeOfDay);
        }

        /// <summary>
        /// Times not given come from the course's CourseTime row for that weekday, else from the
        /// course itself.
        /// </summary>
        private void SetCourseTimes(long pCourseAutoID, DateTime pDate)
        {
            // DayOfWeek is cast to its number (Sunday 0 through Saturday 6), so ctime_weekday must
            // use that numbering to match.
            DataTable tTable = Common.DBController.Fill(string.Format("select ctime_start_time as start_time, ctime_end_time as end_time from CourseTime where ctime_cou_auto_id = {0} and ctime_weekday = {1}", pCourseAutoID, (int)pDate.DayOfWeek));
            if (tTable.Rows.Count == 0)
                tTable = Common.DBController.Fill(string.Format("select cou_start_time as start_time, cou_end_time as end_time from Course where _auto_id = {0}", pCourseAutoID));
            // Both times must be present; otherwise the pickers keep their current values.
            if (tTable.Rows.Count > 0 && !tTable.Rows[0].IsNull("start_time") && !tTable.Rows[0].IsNull("end_time"))
                SetTimes(pDate, Convert.ToDateTime(tTable.Rows[0]["start_time"]), Convert.ToDateTime(tTable.Rows[0]["end_time"]));
        }

        private void SetMode(bool pScheduleMode, bool pSelectCustomer)
        {
            _ScheduleMode = pScheduleMode;
            aCustomerSelect.Visible = pSelectCustomer;
            aSchedulePanel.Visible = pScheduleMode;
            // Hidden here. LoadBooking, or the coach-slot ShowEditForm when pAllowCancel is set,
            // shows it again.
            aCancel.Visible = false;
            // A booking is for the date it was opened with; only attendance rows may move.
            aDate.Enabled = pScheduleMode;
            // The buttons are anchored to the bottom, so they follow the shorter booking form.
            this.Height = pScheduleMode ? 450 : 290;
        }

        private void LoadBooking(long pScheduleBookingAutoID)
        {
            DataTable tTable = Common.DBController.Fill(string.Format(@"select CourseScheduleBooking.*, Course.cou_weekday
                                                from CourseScheduleBooking left join Course on Course._auto_id = CourseScheduleBooking.csb_cou_auto_id
                                                where CourseScheduleBooking._auto_id = {0}", pScheduleBookingAutoID));
            if (tTable.Rows.Count > 0)
            {
                DataRow tRow = tTable.Rows[0];
                // aDate was already set by the caller, so only the booked times of day are taken
                // over. They replace the course defaults set just before.
                SetTimes(aDate.Value, Convert.ToDateTime(tRow["csb_book_start"]), Convert.ToDateTime(tRow["csb_book_end"]));
                // A booking with a null coach maps to -1, which selects the blank coach entry.
                SetComboValue(aCoach, _CoachIDs, Convert.ToInt64(memdb.main.GetValue(tRow, "csb_coh_auto_id", -1)));
                // Only courses with custom times may move a booking; the others can only cancel it.
                if (!tRow["cou_weekday"].ToString().Contains(Common.GetWeekdayCustomLetter()))
                {
                    aStartTime.Enabled = false;
                    aEndTime.Enabled = false;
                    aCancel.Checked = true;
                }
            }
            // Shown even when no booking row was found, so an existing booking id always offers
            // the cancel box.
            aCancel.Visible = true;
        }

        /// <summary>
        /// Used when no section count is given (-1): hours between the times for hour courses,
        /// else the section count of the member's newest registration, else the course's own.
        /// </summary>
        private decimal GetDefaultActualTime()
        {
            if (_CalculateType == CourseCalculateType.Hour)
            {
                // Divides the minutes between the times by 60 and rounds to one place with
                // Math.Round's default round-half-to-even rule. For example, 09:00 to 10:20 is 80
                // / 60 = 1.333, giving 1.3, and 10:00 to 11:15 is 1.25, giving 1.2. A reversed
                // pair of times gives a negative value, which ShowCustomerSchedule clamps to 0.
                return Math.Round((decimal)(GetFullEndDateTime() - GetFullStartDateTime()).TotalMinutes / 60m, 1);
            }
            // Sorting by cor_register_date descending puts the newest registration in row 0. The
            // course comes from aCourse, so the combo must be set before this runs.
            DataTable tTable = Common.DBController.Fill(string.Format("select cor_count_section from CourseRegister where cor_cus_auto_id = {0} and cor_cou_auto_id = {1} order by cor_register_date desc", _CustomerAutoID, CourseAutoID));
            if (tTable.Rows.Count == 0)
                tTable = Common.DBController.Fill(string.Format("select cou_count_section as cor_count_section from Course where _auto_id = {0}", CourseAutoID));
            // A null count in the chosen row falls back to 1, as does finding neither a
            // registration nor the course.
            return tTable.Rows.Count > 0 ? Convert.ToDecimal(memdb.main.GetValue(tTable.Rows[0], "cor_count_section", 1)) : 1;
        }

        private void SetCoupon(long pCustomerProductAutoID)
        {
            // The id is kept even if its CustomerProduct row is missing; the label then shows "-".
            _CustomerProductAutoID = pCustomerProductAutoID;
            DataTable tTable = Common.DBController.Fill(string.Format("select cpro_remark from CustomerProduct where _auto_id = {0}", pCustomerProductAutoID));
            aCoupon.Text = tTable.Rows.Count > 0 ? tTable.Rows[0]["cpro_remark"].ToString() : "-";
        }
        #endregion

        #region Save
        /// <summary>
        /// Inserts the attendance row when pCustomerScheduleAutoID is -1, otherwise updates it.
        /// </summary>
        private bool SaveSchedule(long pCustomerScheduleAutoID, long pCustomerLogAutoID)
        {
            // Any id of zero or less takes the insert branch. @12 is referenced only by the update
            // statement.
            string tSql = pCustomerScheduleAutoID > 0
                ? @"update CustomerSchedule set csh_cou_auto_id = @0, csh_cus_auto_id = @1, csh_coh_auto_id = @2, csh_date = @3, csh_time_from = @4, csh_time_to = @5
                        , csh_count_section = @6, csh_remark = @7, csh_clog_auto_id = @8, csh_cpro_auto_id = @9, csh_coupon_no = @10, csh_coupon_remark = @11
                        where _auto_id = @12"
                : @"insert into CustomerSchedule (csh_cou_auto_id, csh_cus_auto_id, csh_coh_auto_id, csh_date, csh_time_from, csh_time_to
                        , csh_count_section, csh_remark, csh_clog_auto_id, csh_cpro_auto_id, csh_coupon_no, csh_coupon_remark)
                        values (@0, @1, @2, @3, @4, @5, @6, @7, @8, @9, @10, @11)";
            CommandInfo tCmd = new CommandInfo(tSql, CommandType.ExecuteNonQuery);
            tCmd.AddParameter("@0", DbType.Int64, CourseAutoID);
            tCmd.AddParameter("@1", DbType.Int64, _CustomerAutoID);
            tCmd.AddParameter("@2", DbType.Int64, FixedCoachAutoID);
            // csh_date holds the day alone, while csh_time_from and csh_time_to hold the full date
            // and time built from the pickers.
            tCmd.AddParameter("@3", DbType.DateTime, aDate.Value.Date);
            tCmd.AddParameter("@4", DbType.DateTime, GetFullStartDateTime());
            tCmd.AddParameter("@5", DbType.DateTime, GetFullEndDateTime());
            tCmd.AddParameter("@6", DbType.Decimal, aActualTime.Value);
            tCmd.AddParameter("@7", DbType.String, aRemark.Text);
            // The visit id comes from the caller; ShowCustomerSchedule passes -1 here when
            // pNoLogAutoID is set.
            tCmd.AddParameter("@8", DbType.Int64, pCustomerLogAutoID);
            tCmd.AddParameter("@9", DbType.Int64, _CustomerProductAutoID);
            // The coupon texts are stored only while a coupon is linked. Otherwise empty strings
            // are written, whatever the boxes hold.
            tCmd.AddParameter("@10", DbType.String, _CustomerProductAutoID > 0 ? aCouponNo.Text : "");
            tCmd.AddParameter("@11", DbType.String, _CustomerProductAutoID > 0 ? aCouponRemark.Text : "");
            tCmd.AddParameter("@12", DbType.Int64, pCustomerScheduleAutoID);
            // Returns Execute's result, and ShowCustomerSchedule shows an error message when it is
            // false.
            return Common.DBController.Execute(tCmd);
        }
        #endregion

        #region Controls Event
        private void aCustomerSelect_Click(object sender, EventArgs e)
        {
            DataRow tRow = CustomerEdit.OnShowSelectionListing("選擇會員", "", "", "", "", false);
            // A cancelled selection returns null and leaves the current member in place.
            if (tRow != null)
            {
                SetCustomer(Convert.ToInt64(tRow["_auto_id"]));
            }
        }

        private void aCourse_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Also runs when SetComboValue changes aCourse. The inner join finds nothing for the
            // blank entry or for a course without a type, so _CalculateType keeps its previous
            // value, but the caption is still refreshed.
            DataTable tTable = Common.DBController.Fill(string.Format("select CourseType.cot_calculate_type from Course inner join CourseType on CourseType._auto_id = Course.cou_cot_auto_id where Course._auto_id = {0}", CourseAutoID));
            if (tTable.Rows.Count > 0)
                _CalculateType = (CourseCalculateType)Convert.ToInt32(tTable.Rows[0]["cot_calculate_type"]);
            aActualTimeCaption.Text = string.Format("扣數時間 ({0}):", Common.GetCourseCalculateType(_CalculateType, false, true));
        }

        private void aOk_Click(object sender, EventArgs e)
        {
            // The checks run in this order and stop at the first failure, which leaves the dialog
            // open.
            if (_CustomerAutoID <= 0)
            {
                Common.ShowMessage("請選擇會員！", MessageType.Error);
                return;
            }
            if (CourseAutoID <= 0)
            {
                Common.ShowMessage("請選擇課程！", MessageType.Error);
                return;
            }
            // A cancelled booking skips the time check, so locked or reversed times never block a
            // cancel.
            if (!Cancel && GetFullEndDateTime() <= GetFullStartDateTime())
            {
                Common.ShowMessage("結束時間必須遲於開始時間！", MessageType.Error);
                return;
            }
            // Setting DialogResult on the host form ends its ShowDialog with OK. When there is no
            // host form, the click has no further effect.
            if (FindForm() != null) FindForm().DialogResult = DialogResult.OK;
        }
        #endregion

        #region Static
        private static bool ShowForm(BookingSingleEdit pEdit, string pCaption)
        {
            bool tResult = false;
            using (editform tForm = new editform())
            {
                tForm.ButtonPanelDockStyle = DockStyle.Top;
                tForm.Text = pCaption;
                tForm.FormBorderStyle = FormBorderStyle.FixedSingle;
                tForm.MaximizeBox = false;
                tForm.MinimizeBox = false;
                tForm.HideButtonPanel();
                tForm.AddContent(pEdit, true);
                // Returns true only for an OK result, which aOk_Click sets after its checks pass.
                if (tForm.ShowDialog() == DialogResult.OK)
                {
                    tResult = true;
                }
            }
            return tResult;
        }

        /// <summary>
        /// Booking on a coach's free time slot: the member and course are picked in the form and
        /// read back from CustomerAutoID, CourseAutoID and FixedCoachAutoID. pReadOnly locks the
        /// times; pAllowCancel offers the cancel box.
        /// </summary>
        public static bool ShowEditForm(BookingSingleEdit pEdit, string pCaption, DateTime pDate, DateTime pStartTime, DateTime pEndTime, long pCoachAutoID, string pCoachName, bool pReadOnly, bool pAllowCancel)
        {
            // The member can be picked and the course combo stays enabled, so the caller reads
            // CustomerAutoID and CourseAutoID after OK. A coach id not in the list shows the blank
            // coach.
            pEdit.SetMode(false, true);
            pEdit.SetTimes(pDate, pStartTime, pEndTime);
            SetComboValue(pEdit.aCoach, pEdit._CoachIDs, pCoachAutoID);
            // Applied after SetMode so that pReadOnly decides the final state of the time pickers.
            pEdit.aStartTime.Enabled = !pReadOnly;
            pEdit.aEndTime.Enabled = !pReadOnly;
            pEdit.aCancel.Visible = pAllowCancel;
            return ShowForm(pEdit, pCaption);
        }

        /// <summary>
        /// Confirms a new booking (pScheduleBookingAutoID -1) or changes / cancels an existing one;
        /// Cancel and GetFullStartDateTime/GetFullEndDateTime tell the caller what to write.
        /// </summary>
        public static bool ShowEditForm(BookingSingleEdit pEdit, string pCaption, long pCustomerAutoID, long pCourseAutoID, DateTime pDate, long pScheduleBookingAutoID, bool pReadOnly = false, CourseCalculateType pType = CourseCalculateType.Class, DateTime? pStartTime = null, DateTime? pEndTime = null)
        {
            pEdit.SetMode(false, false);
            // Set before SetComboValue so the course lookup in aCourse_SelectedIndexChanged can
            // replace it.
            pEdit._CalculateType = pType;
            pEdit.SetCustomer(pCustomerAutoID);
            SetComboValue(pEdit.aCourse, pEdit._CourseIDs, pCourseAutoID);
            // The course is fixed for a booking. Only times, coach and the cancel box can change.
            pEdit.aCourse.Enabled = false;
            pEdit.aDate.Value = pDate.Date;
            // Each later step overwrites the one before it: the course's default times, then
            // explicit times, then the stored booking. pReadOnly comes last so it can lock times
            // that LoadBooking left enabled.
            pEdit.SetCourseTimes(pCourseAutoID, pDate);
            pEdit.SetTimes(pDate, pStartTime, pEndTime);
            if (pScheduleBookingAutoID > 0) pEdit.LoadBooking(pScheduleBookingAutoID);
            if (pReadOnly)
            {
                pEdit.aStartTime.Enabled = false;
                pEdit.aEndTime.Enabled = false;
            }
            return ShowForm(pEdit, pCaption);
        }

        /// <summary>
        /// Adds (pCustomerScheduleAutoID -1) or edits one attendance row and saves it. A section
        /// count of -1 takes the default for the course. pNoLogAutoID stores -1 as the visit (the
        /// manual "*" rows). pNeedCoupon takes the member's oldest coupon with uses left.
        /// pAllowChangeCustomer lets the member be picked; pReadonlyDate keeps the given date.
        /// </summary>
        public static bool ShowCustomerSchedule(long pCustomerAutoID, DateTime pDate, long pCustomerLogAutoID, long pCustomerScheduleAutoID, long pCourseAutoID, CourseCalculateType pType, DateTime? pStartTime, DateTime? pEndTime, decimal pActualTime, long pCoachAutoID, bool pNeedCoupon, bool pNoLogAutoID, bool pAllowChangeCustomer, bool pReadonlyDate)
        {
            // Builds a fresh control on every call, so no state carries over from an earlier
            // attendance dialog.
            BookingSingleEdit tEdit = new BookingSingleEdit();
            tEdit.SetMode(true, pAllowChangeCustomer);
            tEdit._CalculateType = pType;
            tEdit.SetCustomer(pCustomerAutoID);
            SetComboValue(tEdit.aCourse, tEdit._CourseIDs, pCourseAutoID);
            SetComboValue(tEdit.aCoach, tEdit._CoachIDs, pCoachAutoID);
            tEdit.aDate.Value = pDate.Date;
            tEdit.aDate.Enabled = !pReadonlyDate;
            // Course times are loaded only for a real course. With the blank course, the pickers
            // keep their defaults unless times are given.
            if (pCourseAutoID > 0) tEdit.SetCourseTimes(pCourseAutoID, pDate);
            tEdit.SetTimes(pDate, pStartTime, pEndTime);
            // Must follow SetTimes, because an Hour default is derived from the pickers. A value
            // of -1 asks for the default, and the result is clamped at 0.
            tEdit.aActualTime.Value = Math.Max(0, pActualTime < 0 ? tEdit.GetDefaultActualTime() : pActualTime);

            // An existing row restores its remark and coupon from the database. The course, coach,
            // times and count still come from the caller's arguments.
            if (pCustomerScheduleAutoID > 0)
            {
                DataTable tTable = Common.DBController.Fill(string.Format("select * from CustomerSchedule where _auto_id = {0}", pCustomerScheduleAutoID));
                if (tTable.Rows.Count > 0)
                {
                    DataRow tRow = tTable.Rows[0];
                    tEdit.aRemark.Text = tRow["csh_remark"].ToString();
                    tEdit.aCouponNo.Text = memdb.main.GetValue(tRow, "csh_coupon_no", "").ToString();
                    tEdit.aCouponRemark.Text = memdb.main.GetValue(tRow, "csh_coupon_remark", "").ToString();
                    tEdit.SetCoupon(Convert.ToInt64(memdb.main.GetValue(tRow, "csh_cpro_auto_id", -1)));
                }
            }
            else if (pNeedCoupon)
            {
                // Only new rows look for a coupon. If none is found, the method returns false
                // before the dialog opens.
                long tCouponAutoID = Helper.GetCouponAutoID(pCustomerAutoID, pDate);
                if (tCouponAutoID <= 0)
                {
                    Common.ShowMessage("沒有可用的 Coupon！", MessageType.Error);
                    return false;
                }
                tEdit.SetCoupon(tCouponAutoID);
            }
            tEdit.aCouponPanel.Visible = tEdit._CustomerProductAutoID > 0;

            bool tResult = ShowForm(tEdit, pCustomerScheduleAutoID > 0 ? "修改上課記錄" : "新增上課記錄");
            if (tResult)
            {
                // Nothing is written when the dialog is closed without OK. With pNoLogAutoID set,
                // the row is saved with -1 as its visit, whatever pCustomerLogAutoID holds.
                tResult = tEdit.SaveSchedule(pCustomerScheduleAutoID, pNoLogAutoID ? -1 : pCustomerLogAutoID);
                if (!tResult) Common.ShowMessage("發生錯誤！", MessageType.Error);
            }
            return tResult;
        }

        /// <summary>
        /// Opens a saved attendance row (or a new one for -1) from outside the desk: the row's own
        /// member, date and visit are used.
        /// </summary>
        public static bool ShowCustomerSchedule(long pCustomerScheduleAutoID, bool pAllowChangeCustomer, bool pReadonlyDate)
        {
            DataTable tTable = Common.DBController.Fill(string.Format(@"select CustomerSchedule.*, CourseType.cot_calculate_type
                                                from CustomerSchedule
                                                left join Course on Course._auto_id = CustomerSchedule.csh_cou_auto_id
                                                left join CourseType on CourseType._auto_id = Course.cou_cot_auto_id
                                                where CustomerSchedule._auto_id = {0}", pCustomerScheduleAutoID));
            if (tTable.Rows.Count == 0)
            {
                // A missing row opens an empty new record: no member, the system date, no visit,
                // course or coach, a count of -1 so the default is worked out, and pNoLogAutoID
                // set.
                return ShowCustomerSchedule(-1, Common.DBController.GetSystemDateTime().Date, -1, -1, -1, CourseCalculateType.Class, null, null, -1, -1, false, true, pAllowChangeCustomer, pReadonlyDate);
            }
            DataRow tRow = tTable.Rows[0];
            // A null visit becomes -1. Such a row reopens with pNoLogAutoID set, so saving keeps
            // it without a visit.
            long tLogAutoID = Convert.ToInt64(memdb.main.GetValue(tRow, "csh_clog_auto_id", -1));
            DateTime? tEndTime = null;
            // A null end time is passed on as null, so the end picker keeps the course's default.
            if (!tRow.IsNull("csh_time_to")) tEndTime = Convert.ToDateTime(tRow["csh_time_to"]);
            // The type falls back to the value 1 when the row's course or course type is missing.
            // pNeedCoupon is false because an edit reads its coupon from the row.
            return ShowCustomerSchedule(Convert.ToInt64(tRow["csh_cus_auto_id"]), Convert.ToDateTime(tRow["csh_date"]), tLogAutoID, pCustomerScheduleAutoID
                , Convert.ToInt64(tRow["csh_cou_auto_id"]), (CourseCalculateType)Convert.ToInt32(memdb.main.GetValue(tRow, "cot_calculate_type", 1))
                , Convert.ToDateTime(tRow["csh_time_from"]), tEndTime, Convert.ToDecimal(tRow["csh_count_section"])
                , Convert.ToInt64(tRow["csh_coh_auto_id"]), false, tLogAutoID <= 0, pAllowChangeCustomer, pReadonlyDate);
        }

        /// <summary>
        /// Asks, then deletes one attendance row. True only when it was deleted.
        /// </summary>
        public static bool DeleteSchedule(long pCustomerScheduleAutoID)
        {
            DataTable tTable = Common.DBController.Fill(string.Format(@"select CustomerSchedule.csh_date, Course.cou_name from CustomerSchedule
                                                left join Course on Course._auto_id = CustomerSchedule.csh_cou_auto_id
                                                where CustomerSchedule._auto_id = {0}", pCustomerScheduleAutoID));
            // A missing row returns false without asking the user.
            if (tTable.Rows.Count == 0) return false;
            DataRow tRow = tTable.Rows[0];
            // The prompt shows the date first and the course name second. Only an OK answer goes
            // on to the delete.
            if (Common.ShowMessage(string.Format("是否刪除此項目 [{1:yyyy/MM/dd} - {0}] ？", tRow["cou_name"], tRow["csh_date"]), MessageType.Question) != DialogResult.OK)
                return false;
            CommandInfo tCmd = new CommandInfo("delete from CustomerSchedule where _auto_id = @0", CommandType.ExecuteNonQuery);
            tCmd.AddParameter("@0", DbType.Int64, pCustomerScheduleAutoID);
            bool tResult = Common.DBController.Execute(tCmd);
            if (tResult) Common.ShowMessage("項目已經刪除。", MessageType.Success);
            else Common.ShowMessage("刪除發生錯誤！", MessageType.Error);
            return tResult;
        }
        #endregion
    }
}
