using memdb.controls;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Windows.Forms;

namespace rental.Master
{
    public partial class BookingEdit : UserControl
    {
        public bool Loading = false;
        private CourseCalendar _CourseCalender = new CourseCalendar();
        public long CustomerAutoID = -1;
        public DateTime CurrentDate = DateTime.MinValue;
        public long CurrentCourseSelectedAutoID = -1;
        public DateTime? CurrentSelectedDate = null;
        public long CurrentScheduleBookingAutoID = -1;
        public CourseBookingScheduleInfo CurrentBookInfo = null;
        public BookingEdit()
        {
            InitializeComponent();
            // Uses the database server's date, not the local clock, with the time dropped. It
            // drives the registration expiry filter and the booked-month window.
            this.CurrentDate = Common.DBController.GetSystemDateTime().Date;
        }

        public void Init()
        {
            _CourseCalender.Init();
            _CourseCalender.ShowPrice = false;
            aCourseSplit.Panel1.Controls.Add(this._CourseCalender);
            _CourseCalender.Dock = DockStyle.Fill;
            _CourseCalender.OnEventMouseClick += new EventHandler<rental.General.EventCalendar.CellInfoArgs>(_CourseCalender_OnEventMouseClick);
            _CourseCalender.OnEventMouseHover += new EventHandler<rental.General.EventCalendar.CellInfoArgs>(_CourseCalender_OnEventMouseHover);
            _CourseCalender.OnAfterCellDraw += new EventHandler<rental.General.EventCalendar.DrawInfoArgs>(_CourseCalender_OnAfterCellDraw);
            _CourseCalender.OnBeforeCellDraw += new EventHandler<rental.General.EventCalendar.DrawInfoArgs>(_CourseCalender_OnBeforeCellDraw);
            _CourseCalender.OnBeforeCellEventDraw += new EventHandler<rental.General.EventCalendar.DrawInfoArgs>(_CourseCalender_OnBeforeCellEventDraw);
            _CourseCalender.OnAfterCellEventDraw += new EventHandler<rental.General.EventCalendar.DrawInfoArgs>(_CourseCalender_OnAfterCellEventDraw);
            _CourseCalender.OnDateMouseClick += new EventHandler<rental.General.EventCalendar.DateArgs>(_CourseCalender_OnDateMouseClick);
            _CourseCalender.OnBeforePaint += new EventHandler(_CourseCalender_OnBeforePaint);
            _CourseCalender.OnAfterPaint += new EventHandler(_CourseCalender_OnAfterPaint);
            _CourseCalender.OnTimeSelectionChanged += _CourseCalender_OnTimeSelectionChanged;

            // Config GridView
            DevExpress.XtraGrid.GridControl _GridControl = Common.GetNewGridControl(this.Font, this.aCustomerScheduleGrid);
            DevExpress.XtraGrid.Views.Grid.GridView _View = _GridControl.MainView as DevExpress.XtraGrid.Views.Grid.GridView;
            _View.BeginUpdate();
            // The grid lists the members booked for the chosen course and day.
            Common.AddNewColumn(_View, "會員名稱", "cus_name", 120, DevExpress.Utils.FormatType.None, "", DevExpress.Utils.HorzAlignment.Near, pNoSummary: false, pUseCustomFormat: false, pIsFixedWidth: false);
            Common.AddNewColumn(_View, "開始時間", "csb_book_start", 80, DevExpress.Utils.FormatType.DateTime, "HH:mm", DevExpress.Utils.HorzAlignment.Near, pNoSummary: false, pUseCustomFormat: false, pIsFixedWidth: false);
            Common.AddNewColumn(_View, "結束時間", "csb_book_end", 80, DevExpress.Utils.FormatType.DateTime, "HH:mm", DevExpress.Utils.HorzAlignment.Near, pNoSummary: false, pUseCustomFormat: false, pIsFixedWidth: false);
            Common.AddNewColumn(_View, "會員電話", "cus_tel", 120, DevExpress.Utils.FormatType.None, "", DevExpress.Utils.HorzAlignment.Near, pNoSummary: false, pUseCustomFormat: false, pIsFixedWidth: false);
            Common.AddNewColumn(_View, "會員編號", "cus_code", 120, DevExpress.Utils.FormatType.None, "", DevExpress.Utils.HorzAlignment.Near, pNoSummary: false, pUseCustomFormat: false, pIsFixedWidth: false);
            _View.OptionsView.ColumnAutoWidth = false;
            _View.ViewCaption = "預約會員";
            _View.OptionsView.ShowViewCaption = true;
            _View.EndUpdate();
        }

        void _CourseCalender_OnTimeSelectionChanged(object sender, CourseCalendar.TimeSelectionChangedArgs e)
        {
            LoadCourseScheduleInfo(_CourseCalender.CourseAutoID, e.Date, null, e.StartTime, e.EndTime, e.CoachAutoID, e.ScheduleBookingAutoID);
        }

        void _CourseCalender_OnDateMouseClick(object sender, rental.General.EventCalendar.DateArgs e)
        {
            // A bare day click has no course or cell, so the side panel and the grid are loaded
            // for the day alone.
            LoadCourseScheduleInfo(-1, e.Date, null, null, null, -1, -1);

            _CourseCalender.SelectedDate = e.Date;
            _CourseCalender.InvalidateCalendar();
        }

        void _CourseCalender_OnBeforeCellDraw(object sender, rental.General.EventCalendar.DrawInfoArgs e)
        {
        }

        void _CourseCalender_OnAfterCellDraw(object sender, rental.General.EventCalendar.DrawInfoArgs e)
        {
        }

        void _CourseCalender_OnEventMouseHover(object sender, rental.General.EventCalendar.CellInfoArgs e)
        {
        }

        void _CourseCalender_OnEventMouseClick(object sender, rental.General.EventCalendar.CellInfoArgs e)
        {
            long _CourseAutoID = e.Cell.AutoID;
            // Remembers the clicked event's course id, and the day is loaded along with the
            // clicked cell.
            CurrentCourseSelectedAutoID = _CourseAutoID;
            LoadCourseScheduleInfo(_CourseAutoID, e.Cell.Date, e.Cell);
            _CourseCalender.SelectedDate = e.Cell.Date;
            _CourseCalender.InvalidateCalendar();
        }
        void _CourseCalender_OnBeforeCellEventDraw(object sender, rental.General.EventCalendar.DrawInfoArgs e)
        {
        }
        void _CourseCalender_OnAfterCellEventDraw(object sender, rental.General.EventCalendar.DrawInfoArgs e)
        {
        }
        void _CourseCalender_OnAfterPaint(object sender, EventArgs e)
        {
        }
        /// <summary>
        /// Runs before every calendar paint. Events already booked by this customer are recolored,
        /// then the customer's bookings for the month are rebuilt as custom cells. With no customer
        /// loaded (CustomerAutoID of -1 or 0) nothing is recolored and any custom cells stay as
        /// they are.
        /// </summary>
        void _CourseCalender_OnBeforePaint(object sender, EventArgs e)
        {
            if (this.CustomerAutoID > 0)
            {
                Color _BookedForeColor = Common.TransformColor(Common.GetSetting("book_preservefore", ""), Color.White);
                Color _BookedBackColor = Common.TransformColor(Common.GetSetting("book_preserveback", ""), Color.Blue);
                CourseBookingScheduleInfo _ScheduleInfo = new CourseBookingScheduleInfo();
                _ScheduleInfo.LoadData(-1, this.CustomerAutoID);
                this._CourseCalender.EventCellList.ForEach((_Event) =>
                {
                    long _RefAutoID = -1;
                    // IsBooked hands back the booking id through _RefAutoID. That id is kept on
                    // the cell so later clicks can refer to the booking.
                    if (_ScheduleInfo.IsBooked(_Event.Date.Date, _Event.AutoID, ref _RefAutoID))
                    {
                        _Event.RefAutoID = _RefAutoID;
                        _Event.ForeColor = _BookedForeColor;
                        _Event.BackColor = _BookedBackColor;
                    }
                });

                // The window is the whole month of CurrentDate. AddMonths(1).AddDays(-1) gives
                // that month's last day whatever its length, so a 30-day month yields day 1 to day
                // 30.
                DateTime _CurrentMonthStart = new DateTime(this.CurrentDate.Year, this.CurrentDate.Month, 1);
                DateTime _CurrentMonthEnd = _CurrentMonthStart.AddMonths(1).AddDays(-1);
                string _sql = string.Format(@"select Course.*, CourseSchedule.cos_date, CourseScheduleBooking.csb_book_start, CourseScheduleBooking.csb_book_end
                                                , CourseScheduleBooking._auto_id as csb_auto_id
                                                from Course
                                                inner join CourseSchedule on CourseSchedule.cos_cou_auto_id = Course._auto_id
                                                inner join CourseScheduleBooking on CourseScheduleBooking.csb_cos_auto_id = CourseSchedule._auto_id
                                                where CourseScheduleBooking.csb_cus_auto_id = {0} 
                                                and CourseSchedule.cos_status = {1} 
                                                and CourseSchedule.cos_date >= '{2}' and CourseSchedule.cos_date <= '{3}'
                                                ", CustomerAutoID, 1, _CurrentMonthStart.ToString("yyyy/MM/dd"), _CurrentMonthEnd.ToString("yyyy/MM/dd"));
                // The "[所有]" row has id -1, which adds no course filter, so bookings in every
                // course are shown.
                long _CourseAutoID = Common.GetComboID(aCourse);
                if (_CourseAutoID > 0)
                {
                    _sql += string.Format(" and Course._auto_id = {0}", _CourseAutoID);
                }

                DataTable _DT = Common.DBController.Fill(_sql);
                // ToArray takes a snapshot so that EventCellList can have items removed while the
                // custom cells are walked. Removing them inside a live enumeration would throw.
                var _CellList = this._CourseCalender.EventCellList.ToArray().Where(_Item => _Item.IsCustom);
                foreach (var _Cell in _CellList)
                {
                    this._CourseCalender.EventCellList.Remove(_Cell);
                }

                if (_DT.Rows.Count > 0)
                {
                    foreach (DataRow _DR in _DT.Rows)
                    {
                        long _AutoID = Convert.ToInt64(_DR["_auto_id"]);
                        DateTime _Date = Convert.ToDateTime(_DR["cos_date"]).Date;
                        long _RefAutoID = Convert.ToInt64(_DR["csb_auto_id"]);
                        DateTime _StartTime = Convert.ToDateTime(_DR["csb_book_start"]);
                        DateTime _EndTime = Convert.ToDateTime(_DR["csb_book_end"]);
                        // The query is lazy, so it also sees cells added earlier in this loop. A
                        // duplicate row with the same course, date and booking id therefore adds
                        // only one cell, and an event already recolored above is not drawn twice.
                        IEnumerable<rental.General.EventCalendar.CellInfo> existList = this._CourseCalender.EventCellList.Where(_Item => _Item.AutoID == _AutoID && _Item.Date.Date == _Date && _Item.RefAutoID == _RefAutoID);
                        if (existList.Count() > 0)
                            continue;

                        rental.General.EventCalendar.CellInfo _Cell = new rental.General.EventCalendar.CellInfo(_AutoID, _Date, _DR["cou_name"].ToString(), _DR["cou_code"].ToString(), new RectangleF(), _BookedForeColor, _BookedBackColor, false);
                        _Cell.RefAutoID = _RefAutoID;
                        _Cell.StartTime = _StartTime;
                        _Cell.EndTime = _EndTime;
                        _Cell.IsCustom = true;
                        this._CourseCalender.EventCellList.Add(_Cell);
                    }
                }
            }
        }

        public void LoadCourseScheduleInfo(long pCourseAutoID, DateTime pDate, rental.General.EventCalendar.CellInfo pCellInfo
            , DateTime? pStartTime = null, DateTime? pEndTime = null, long pCoachAutoID = -1, long pScheduleBookingAutoID = -1)
        {
            // The info control needs the customer id before it loads, so that it shows this
            // customer's booking state.
            aScheduleBookingInfo.CustomerAutoID = this.CustomerAutoID;
            aScheduleBookingInfo.LoadCourseScheduleInfo(pCourseAutoID, pDate, pCellInfo, pStartTime, pEndTime, pCoachAutoID, pScheduleBookingAutoID);
            LoadCustomerBooking(pCourseAutoID, pDate);
        }

        public void ClearCourseSchedule()
        {
            CurrentCourseSelectedAutoID = -1;
            CurrentScheduleBookingAutoID = -1;
            CurrentBookInfo = null;
            CurrentSelectedDate = null;
            _CourseCalender.SelectedDate = null;
            // Course id -1 refills the booking grid for no course, so the previous course's
            // bookings are not left showing.
            LoadCustomerBooking(-1, DateTime.Now);
            aScheduleBookingInfo.ClearData("");
        }

        public void LoadCustomerBooking(long pCourseAutoID, DateTime pDate)
        {
            // The day window is half-open. For a given day it covers bookings starting from 00:00
            // that day up to, but not including, 00:00 the next day.
            string _Sql = string.Format(@"select CourseScheduleBooking.* 
                                            , Customer.cus_code, Customer.cus_name, Customer.cus_othername, Customer.cus_tel, Customer.cus_tel2
                                            from CourseScheduleBooking
                                            inner join Customer on Customer._auto_id = CourseScheduleBooking.csb_cus_auto_id
                                            where CourseScheduleBooking.csb_cou_auto_id = {0}
                                            and ( CourseScheduleBooking.csb_book_start >= '{1}' and CourseScheduleBooking.csb_book_start < '{2}' )
                                            order by CourseScheduleBooking.csb_book_start, CourseScheduleBooking.csb_book_end, Customer.cus_code
                                            ", pCourseAutoID, pDate.ToString("yyyy/MM/dd"), pDate.AddDays(1).ToString("yyyy/MM/dd"));
            DataTable _DT = Common.DBController.Fill(_Sql);
            aCustomerScheduleGrid.DataSource = new DataView(_DT);
        }

        public void LoadCourse()
        {
            string _Sql = string.Format(@"select Course.*
                                            , CourseRegister.cor_qty, CourseRegister.cor_price, CourseRegister.cor_count, CourseRegister.cor_count_section, CourseRegister.cor_expiry_date
                                            , CourseType.cot_name, CourseType.cot_calculate_type 
                                            from CourseRegister
                                            inner join Course on Course._auto_id = CourseRegister.cor_cou_auto_id 
                                            inner join CourseType on Course.cou_cot_auto_id = CourseType._auto_id 
                                            where cou_enabled=1 and CourseRegister.cor_cus_auto_id = {0}
                                            and (cor_expiry_date is null or cor_expiry_date >= '{1}')
                                            and not cou_weekday like '%{2}%'
                                            order by Course.cou_code, Course.cou_name", CustomerAutoID, CurrentDate.ToString("yyyy/MM/dd"), Common.GetWeekdayCustomLetter());

            DataTable _DT = Common.DBController.Fill(_Sql);
            // An "all" row is added only when the customer has at least one course. With none, the
            // course panel is disabled instead.
            if (_DT.Rows.Count > 0)
            {
                DataRow _New = _DT.NewRow();
                _New["_auto_id"] = -1;
                _New["cou_name"] = "[所有]";
                // RefreshCourseCalendar casts cot_calculate_type on every row, including this one,
                // so the column must be filled. The row is then skipped by its id of -1.
                _New["cot_calculate_type"] = 1;
                _DT.Rows.InsertAt(_New, 0);
                this.aCoursePanel.Enabled = true;
            }
            else
            {
                this.aCoursePanel.Enabled = false;
            }
            aCourse.DataSource = new DataView(_DT);
            aCourse.DisplayMember = "cou_name";
            aCourse.ValueMember = "_auto_id";
        }

        private void aCourse_SelectedIndexChanged(object sender, EventArgs e)
        {
            // LoadCourse replaces the combo's data source while Loading is true. This stops each
            // resulting selection change from reloading the calendar. The caller refreshes once
            // afterwards.
            if (Loading)
                return;
            this.RefreshCourseCalendar();
            this.aCourse.Focus();
        }

        public void RefreshCourseCalendar()
        {
            long _AutoID = Common.GetComboID(aCourse);
            List<string> _IDList = new List<string>();
            // For "all", the calendar gets a comma-separated list of the Class-type course ids.
            // First and last date navigation is turned off because no single course's dates apply.
            if (_AutoID == -1)
            {
                DataView _ComboBoxDataSource = (aCourse.DataSource as DataView);
                foreach (DataRowView _DRV in _ComboBoxDataSource)
                {
                    long _Temp_AutoID = Convert.ToInt64(_DRV["_auto_id"]);
                    CourseCalculateType _Temp_CalculateType = (CourseCalculateType)_DRV["cot_calculate_type"];
                    if (_Temp_CalculateType == CourseCalculateType.Class)
                    {
                        if (_Temp_AutoID == -1)
                        {
                            continue;
                        }
                        _IDList.Add(_Temp_AutoID.ToString());
                    }
                }
                this.aCount.Text = "-";
                this.aMoveFirstDate.Enabled = false;
                this.aMoveLastDate.Enabled = false;
            }
            else
            {
                CourseBookingScheduleInfo _Info = new CourseBookingScheduleInfo();
                _Info.LoadData(_AutoID, this.CustomerAutoID);
                this.aCount.Text = _Info.GetCustomerTotalString(false);
                this.aMoveFirstDate.Enabled = true;
                this.aMoveLastDate.Enabled = true;
                DataRowView _DRV = this.aCourse.SelectedItem as DataRowView;
                if (_DRV != null)
                {
                    CourseCalculateType calculate_type = (CourseCalculateType)_DRV["cot_calculate_type"];
                    this.aCountCaption.Text = string.Format("已預約{0}:", Common.GetCourseCalculateType(calculate_type, true, true));
                    // First and last date navigation is only offered for Class-type courses.
                    this.aMoveFirstDate.Enabled = calculate_type == CourseCalculateType.Class;
                    this.aMoveLastDate.Enabled = calculate_type == CourseCalculateType.Class;
                }
            }
            // Reloading the calendar invalidates any selected day, course or booking, so the
            // selection and the side panels are cleared after it.
            _CourseCalender.LoadCourse(_AutoID, string.Join(",", _IDList.ToArray()));
            ClearCourseSchedule();
        }

        public void MoveCourse(bool pIsLast)
        {
            long _AutoID = Common.GetComboID(aCourse);
            // Does nothing for the "all" row (-1) or when no course is selected.
            if (_AutoID <= 0)
            {
                return;
            }
            DataTable _DT = Common.DBController.Fill(string.Format(@"select cou_start_date, cou_end_date from Course where _auto_id = {0}", _AutoID));
            if (_DT.Rows.Count > 0)
            {
                // Falls back to today's database date when the course has no start date or no end
                // date.
                DateTime _Date = Common.DBController.GetSystemDateTime().Date;
                if (pIsLast)
                {
                    if (!_DT.Rows[0].IsNull("cou_end_date")) _Date = Convert.ToDateTime(_DT.Rows[0]["cou_end_date"]);
                }
                else
                {
                    if (!_DT.Rows[0].IsNull("cou_start_date")) _Date = Convert.ToDateTime(_DT.Rows[0]["cou_start_date"]);
                }
                _CourseCalender.Date = _Date;
                _CourseCalender.RefreshDateCaption();
                _CourseCalender.FocusCalendar();
            }
        }

        public void RefreshCustomer()
        {
            // Loading stays true while the course combo is rebuilt. It is cleared before
            // RefreshCourseCalendar so that call runs exactly once.
            this.Loading = true;
            DataTable _DT = Common.DBController.Fill(string.Format(@"select Customer.*
                                                                from Customer
                                                                where Customer._auto_id = {0}", CustomerAutoID));

            if (_DT.Rows.Count > 0)
            {
                DataRow _DR = _DT.Rows[0];
                this.aBarCode.Text = _DR["cus_barcode"].ToString();
                this.aCustomerCode.Text = _DR["cus_code"].ToString();
                this.aCustomerName.Text = _DR["cus_name"].ToString();
                this.aCustomerTel.Text = _DR["cus_tel"].ToString();
            }
            else
            {
                // ClearCustomer sets CustomerAutoID to -1, so the calendar below is given -1 when
                // the id no longer matches a customer.
                ClearCustomer();
            }
            this._CourseCalender.SetCustomer(CustomerAutoID);
            LoadCourse();
            this.Loading = false;
            RefreshCourseCalendar();
        }
        public void ClearCustomer()
        {
            // With -1 the calendar paint skips booking highlights, and LoadCourse finds no
            // registrations.
            CustomerAutoID = -1;
            this.aBarCode.Text = "";
            this.aCustomerCode.Text = "";
            this.aCustomerName.Text = "";
            this.aCustomerTel.Text = "";
            this.aCoursePanel.Enabled = false;
        }
        public void SearchCustomer()
        {
            // The lookup is prefilled with whatever is in the four search boxes. A null result
            // leaves the current customer unchanged.
            DataRow dr = CustomerEdit.OnShowSelectionListing("選擇會員", aCustomerCode.Text, aCustomerName.Text, aBarCode.Text, aCustomerTel.Text, false);
            if (dr != null)
            {
                CustomerAutoID = Convert.ToInt64(dr["_auto_id"]);
                RefreshCustomer();
            }
        }
        private void aFindCustomer_Click(object sender, EventArgs e)
        {
            SearchCustomer();
        }

        /// <summary>
        /// Opens the booking screen for one customer in a modal form. Returns true only when that
        /// form closes with DialogResult.OK.
        /// </summary>
        public static bool ShowEditForm(long pCustomerAutoID)
        {
            bool bFlag = false;

            BookingEdit _Edit = new BookingEdit();
            _Edit.Loading = true;
            _Edit.Init();
            _Edit.CustomerAutoID = pCustomerAutoID;
            _Edit.RefreshCustomer();
            using (editform _ListForm = new editform())
            {
                _ListForm.ButtonPanelDockStyle = DockStyle.Bottom;
                _ListForm.Text = "課程預約";
                _ListForm.HideButtonPanel();
                _ListForm.RefreshButton();
                _ListForm.AddContent(_Edit, true);
                // The form is maximized on Shown rather than before ShowDialog.
                _ListForm.Shown += (object sender, EventArgs e) =>
                {
                    _ListForm.WindowState = FormWindowState.Maximized;
                };
                if (_ListForm.ShowDialog() == DialogResult.OK)
                {
                    bFlag = true;
                }
            }
            return bFlag;
        }

        private void OnKeyDown(object sender, KeyEventArgs e)
        {
            // Enter in any of the barcode, code, name or phone boxes runs the customer search.
            if (e.KeyCode == Keys.Return)
            {
                aFindCustomer.PerformClick();
            }
        }

        private void aBooking_Click(object sender, EventArgs e)
        {


        }

        private void aClear_Click(object sender, EventArgs e)
        {
            // Same order as RefreshCustomer: the combo is rebuilt under Loading, then the calendar
            // is refreshed once.
            this.Loading = true;
            ClearCustomer();
            LoadCourse();
            this.Loading = false;
            RefreshCourseCalendar();
            this.aBarCode.Focus();
        }

        private void aMoveFirstDate_Click(object sender, EventArgs e)
        {
            MoveCourse(false);
        }

        private void aMoveLastDate_Click(object sender, EventArgs e)
        {
            MoveCourse(true);
        }

        private void aScheduleBookingInfo_RefreshDataRequest(object sender, EventArgs e)
        {
            RefreshCourseCalendar();
        }
    }
}
