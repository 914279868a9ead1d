using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using rental.General;
using rental.Master;
using rental.Report.Membership;
using Xunit;
using Club = rental.Tests.DeskTests.Club;

namespace rental.Tests
{
    /// <summary>
    /// Course booking (課程預約 BookingEdit, 課程預約 (時間) BookingSchedule) and the attendance
    /// report with editing (會員上堂記錄 CheckInOutGridReport).
    /// </summary>
    public class BookingTests
    {
        private static T Scalar<T>(String pSql)
        {
            return Common.DBController.ExecuteScalar<T>(pSql);
        }

        private static T Shown<T>(T pControl, out Form pForm) where T : Control
        {
            pForm = new Form { Width = 1200, Height = 900 };
            pForm.Controls.Add(pControl);
            pControl.Dock = DockStyle.Fill;
            pForm.Show();
            return pControl;
        }

        /// <summary>The booking dialog (BookingSingleEdit) confirmed as filled in.</summary>
        private static Action<Form> Confirm(Action<BookingSingleEdit> pFill = null)
        {
            return _Form =>
            {
                BookingSingleEdit _Edit = Ui.Find<BookingSingleEdit>(_Form);
                if (_Edit == null)
                    return;
                if (pFill != null)
                    pFill(_Edit);
                Ui.Call(_Edit, "aOk_Click", null, EventArgs.Empty);
            };
        }

        private static BookingEdit OpenBooking(Club pClub, out Form pForm)
        {
            BookingEdit _Edit = new BookingEdit();
            _Edit.Loading = true;
            _Edit.Init();
            _Edit.CustomerAutoID = -1;
            _Edit.LoadCourse();
            _Edit.Loading = false;
            Shown(_Edit, out pForm);
            // 搜尋: the member list opens filtered by name; OK takes the row.
            Ui.Field<TextBox>(_Edit, "aCustomerName").Text = "大文";
            Ui.Run(() => Ui.Call(_Edit, "aFindCustomer_Click", null, EventArgs.Empty), DialogResult.Cancel, Choose);
            return _Edit;
        }

        /// <summary>選擇 on a selection list.</summary>
        private static void Choose(Control pForm)
        {
            foreach (Control _Child in pForm.Controls)
            {
                if (_Child is memdb.controls.button && _Child.Text.StartsWith("選擇"))
                    ((memdb.controls.button)_Child).PerformClick();
                else
                    Choose(_Child);
            }
        }

        [Fact]
        public void MenuOpensBookingAndMemberShowsRegisteredCourses()
        {
            Ui.Start();
            Club _Club = new Club();
            bool _Opened = false;
            Ui.Run(() => BookingEdit.ShowEditForm(-1), DialogResult.Cancel, _Form => _Opened |= Ui.Find<BookingEdit>(_Form) != null);
            Assert.True(_Opened);
            // Opened for one member, the form shows that member.
            String _Code = null;
            Ui.Run(() => BookingEdit.ShowEditForm(_Club.Member), DialogResult.Cancel, _Form =>
            {
                BookingEdit _ForMember = Ui.Find<BookingEdit>(_Form);
                if (_ForMember == null)
                    return;
                _Code = Ui.Field<TextBox>(_ForMember, "aCustomerCode").Text;
            });
            Assert.Equal("M001", _Code);

            Form _Host;
            BookingEdit _Edit = OpenBooking(_Club, out _Host);
            using (_Host)
            {
                Assert.Equal(_Club.Member, _Edit.CustomerAutoID);
                ComboBox _Course = Ui.Field<ComboBox>(_Edit, "aCourse");
                Assert.Equal(new[] { "[所有]", "瑜伽" }, ((DataView)_Course.DataSource).Cast<DataRowView>().Select(r => r["cou_name"].ToString()));
            }
        }

        [Fact]
        public void BookChangeTimeAndCancel()
        {
            Ui.Start();
            Club _Club = new Club();
            DateTime _Day = _Club.Today.AddDays(1);
            Form _Host;
            BookingEdit _Edit = OpenBooking(_Club, out _Host);
            using (_Host)
            {
                ScheduleBookingInfoControl _Info = Ui.Field<ScheduleBookingInfoControl>(_Edit, "aScheduleBookingInfo");
                _Edit.LoadCourseScheduleInfo(_Club.Course, _Day, null);
                var _Texts = Ui.Run(() => _Info.PerformBooking(), DialogResult.OK, Confirm());
                Assert.Contains(_Texts, t => t.Contains("課程已預約"));
                Assert.Equal(_Day.AddHours(10), Scalar<DateTime>("select csb_book_start from CourseScheduleBooking"));
                long _Booking = Scalar<long>("select _auto_id from CourseScheduleBooking");

                // A course with custom times (cou_weekday "C") lets the booking move to another time.
                Club.Exec("update Course set cou_weekday = @0 where _auto_id = @1", "0123456C", _Club.Course);
                _Info.LoadCourseScheduleInfo(_Booking);
                _Texts = Ui.Run(() => _Info.PerformBooking(), DialogResult.OK, Confirm(e =>
                {
                    Ui.Field<DateTimePicker>(e, "aStartTime").Value = _Day.AddHours(14);
                    Ui.Field<DateTimePicker>(e, "aEndTime").Value = _Day.AddHours(15);
                }));
                Assert.Contains(_Texts, t => t.Contains("課程預約已更改"));
                Assert.Equal(_Day.AddHours(14), Scalar<DateTime>("select csb_book_start from CourseScheduleBooking"));

                _Info.LoadCourseScheduleInfo(_Booking);
                _Texts = Ui.Run(() => _Info.PerformBooking(), DialogResult.OK, Confirm(e => Ui.Field<CheckBox>(e, "aCancel").Checked = true));
                Assert.Contains(_Texts, t => t.Contains("課程預約已取消"));
                Assert.Equal(0, Scalar<int>("select count(*) from CourseScheduleBooking"));
            }
        }

        [Fact]
        public void BookingRefusesCourseNotRegistered()
        {
            Ui.Start();
            Club _Club = new Club();
            long _Other = Club.Insert("insert into Course (cou_code, cou_name, cou_cot_auto_id, cou_weekday, cou_start_time, cou_end_time) values (@0, @1, 1, '0123456', @2, @3)",
                "SP1", "游泳", _Club.Today.AddHours(8), _Club.Today.AddHours(9));
            Form _Host;
            BookingEdit _Edit = OpenBooking(_Club, out _Host);
            using (_Host)
            {
                ScheduleBookingInfoControl _Info = Ui.Field<ScheduleBookingInfoControl>(_Edit, "aScheduleBookingInfo");
                _Edit.LoadCourseScheduleInfo(_Other, _Club.Today, null);
                var _Texts = Ui.Run(() => _Info.PerformBooking(), DialogResult.OK, Confirm());
                Assert.Contains(_Texts, t => t.Contains("沒有登記此課程"));
                Assert.Equal(0, Scalar<int>("select count(*) from CourseScheduleBooking"));
            }
        }

        [Fact]
        public void MoveToCoursesFirstAndLastDate()
        {
            Ui.Start();
            Club _Club = new Club();
            Form _Host;
            BookingEdit _Edit = OpenBooking(_Club, out _Host);
            using (_Host)
            {
                ComboBox _Course = Ui.Field<ComboBox>(_Edit, "aCourse");
                _Course.SelectedIndex = 1;
                CourseCalendar _Calendar = Ui.Field<CourseCalendar>(_Edit, "_CourseCalender");
                Ui.Call(_Edit, "aMoveLastDate_Click", null, EventArgs.Empty);
                Assert.Equal(_Club.Today.AddDays(60), _Calendar.Date.Date);
                Ui.Call(_Edit, "aMoveFirstDate_Click", null, EventArgs.Empty);
                Assert.Equal(_Club.Today.AddDays(-7), _Calendar.Date.Date);
                Ui.Run(() => Ui.Call(_Edit, "aClear_Click", null, EventArgs.Empty));
                Assert.Equal(-1, _Edit.CustomerAutoID);
            }
        }

        [Fact]
        public void BookByCoachTimeSlot()
        {
            Ui.Start();
            Club _Club = new Club();
            DateTime _Day = _Club.Today.AddDays(1);
            int _Coaches = 0;
            Ui.Run(() => BookingSchedule.ShowEditForm(), DialogResult.Cancel, _Form =>
            {
                BookingSchedule _Schedule = Ui.Find<BookingSchedule>(_Form);
                if (_Schedule != null)
                    _Coaches = Ui.Field<DataGridView>(_Schedule, "aGrid").Columns.Count;
            });
            Assert.Equal(1, _Coaches);

            // A free slot picked on the schedule readies the booking panel for that coach.
            Form _Host;
            ScheduleBookingInfoControl _Info = Shown(new ScheduleBookingInfoControl(), out _Host);
            using (_Host)
            {
                _Info.SetDateTime(_Day, _Day.AddHours(18), _Day.AddHours(19), _Club.Coach, "李教練");
                var _Texts = Ui.Run(() => _Info.PerformBooking(), DialogResult.OK, Confirm(e =>
                {
                    Ui.Call(e, "SetCustomer", _Club.Member);
                    Ui.Field<ComboBox>(e, "aCourse").SelectedIndex = 1;
                }));
                Assert.Contains(_Texts, t => t.Contains("課程已預約"));
                Assert.Equal(_Club.Coach, Scalar<long>("select csb_coh_auto_id from CourseScheduleBooking"));
                Assert.Equal(_Day.AddHours(18), Scalar<DateTime>("select csb_book_start from CourseScheduleBooking"));
            }
        }

        [Fact]
        public void AnotherDateClearsTheBookingShown()
        {
            Ui.Start();
            Club _Club = new Club();
            rental.Master.DB.Helper.AddCourseScheduleBooking(_Club.Member, _Club.Course, _Club.Today, -1, CourseBookMethod.Shop);
            bool _Before = false, _After = true;
            Ui.Run(() => BookingSchedule.ShowEditForm(), DialogResult.Cancel, _Form =>
            {
                BookingSchedule _Schedule = Ui.Find<BookingSchedule>(_Form);
                if (_Schedule == null)
                    return;
                Control _Booking = Ui.Field<Control>(Ui.Find<ScheduleBookingInfoControl>(_Form), "aBooking");
                DataGridView _Grid = Ui.Field<DataGridView>(_Schedule, "aGrid");
                _Grid.CurrentCell = _Grid.Rows[6].Cells[0];   // 10:00, the booking
                Ui.Call(_Schedule, "RaiseTimeSelection");
                _Before = _Booking.Enabled;
                _Schedule.Date = _Club.Today.AddDays(1);
                _After = _Booking.Enabled;
            });
            Assert.True(_Before);
            Assert.False(_After);
        }

        [Fact]
        public void CoursesByDate_ShowTheCoursesThatRun()
        {
            Ui.Start();
            Club _Club = new Club();
            System.Collections.Generic.List<EventCalendar.CellInfo> _Cells = null;
            Ui.Run(() => BookingCalendar.OnShowForm(new memdb.controls.button { Caption = "課程資料 (日期)" }, null), DialogResult.Cancel, _Form =>
            {
                BookingCalendar _Calendar = Ui.Find<BookingCalendar>(_Form);
                if (_Calendar != null)
                    _Cells = _Calendar.EventCellList;
            });
            Assert.NotEmpty(_Cells);
            Assert.All(_Cells, c => Assert.Equal(_Club.Course, c.AutoID));
        }

        [Fact]
        public void AttendanceReportAddEditDelete()
        {
            Ui.Start();
            Club _Club = new Club();
            int _Rows = -1;
            Ui.Run(() => CheckInOutGridReport.OnShowForm("會員上堂記錄"), DialogResult.Cancel, _Form =>
            {
                CheckInOutGridReport _Grid = Ui.Find<CheckInOutGridReport>(_Form);
                if (_Grid != null)
                    _Rows = ((DataView)_Grid.GetGrid().DataSource).Count;
            });
            Assert.Equal(0, _Rows);

            // 新增 (a member picked in the dialog), 修改, 刪除 as the report's buttons call them.
            Ui.Run(() => BookingSingleEdit.ShowCustomerSchedule(-1, true, false), DialogResult.OK, Confirm(e =>
            {
                Ui.Call(e, "SetCustomer", _Club.Member);
                Ui.Field<ComboBox>(e, "aCourse").SelectedIndex = 1;
                Ui.Field<DateTimePicker>(e, "aStartTime").Value = _Club.Today.AddHours(10);
                Ui.Field<DateTimePicker>(e, "aEndTime").Value = _Club.Today.AddHours(11);
            }));
            Assert.Equal(-1L, Scalar<long>("select csh_clog_auto_id from CustomerSchedule where csh_cus_auto_id = " + _Club.Member));
            long _Row = Scalar<long>("select _auto_id from CustomerSchedule");
            Ui.Run(() => BookingSingleEdit.ShowCustomerSchedule(_Row, true, false), DialogResult.OK, Confirm(e => Ui.Field<TextBox>(e, "aRemark").Text = "補堂"));
            Assert.Equal("補堂", Scalar<string>("select csh_remark from CustomerSchedule"));

            Ui.Run(() => CheckInOutGridReport.OnShowForm("會員上堂記錄"), DialogResult.Cancel, _Form =>
            {
                CheckInOutGridReport _Grid = Ui.Find<CheckInOutGridReport>(_Form);
                if (_Grid != null)
                    _Rows = ((DataView)_Grid.GetGrid().DataSource).Count;
            });
            Assert.Equal(1, _Rows);

            var _Texts = Ui.Run(() => BookingSingleEdit.DeleteSchedule(_Row));
            Assert.Contains(_Texts, t => t.Contains("項目已經刪除"));
            Assert.Equal(0, Scalar<int>("select count(*) from CustomerSchedule"));
        }
    }
}
