/*
 * Tests the front desk and attendance records against the database. Each test builds a Club of
 * setup rows and usually opens CheckInOutMainScreen on a shown form and finds the member. It then
 * calls handlers by name and checks message texts from Ui.Run and rows in CustomerLog,
 * CustomerSchedule, CustomerLocker or CustomerEvent. Club is also used by BookingTests through an
 * alias, and its Insert and Exec helpers write the extra rows some tests need. Dates throughout
 * are offsets from Club.Today, the database's own date.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using IxraFen.Database;
using rental.Master;
using rental.Master.DB;
using Xunit;

namespace rental.Tests
{
    /// <summary>
    /// The front desk (報到管理, CheckInOutMainScreen) and the attendance report (會員上堂記錄).
    /// </summary>
    public class DeskTests
    {
        /// <summary>
        /// Setup rows of a club: a member (with a membership covering today), a course of a
        /// counted type with a coach, the member's registration for it, and two lockers.
        /// </summary>
        internal class Club
        {
            /// <summary>
            /// Ids of the setup rows, filled by the constructor for tests to compare with columns
            /// read back.
            /// </summary>
            public long Member, Course, Coach, Locker1, Locker2;
            /// <summary>
            /// Today's date from the database clock with the time cut off; every setup date and
            /// most test dates are offsets from it.
            /// </summary>
            public DateTime Today = Common.DBController.GetSystemDateTime().Date;

            /// <summary>
            /// pMembership false leaves the member with no membership, as
            /// NoMembershipRefusesCheckIn needs. pSign is written to cou_sign, and 1 gives the
            /// course that needs a signature.
            /// </summary>
            public Club(bool pMembership = true, int pSign = 0)
            {
                Member = Helper.AddCustomer("陳大文", "Chan Tai Man", "", "91234567", "", "", "");
                Exec("update Customer set cus_code = @0, cus_barcode = @1 where _auto_id = @2", "M001", "B001", Member);
                long _Membership = Insert("insert into Membership (mem_name, mem_price) values (@0, 100)", "月票");
                if (pMembership)
                    Helper.AddCustomerMembership(Member, _Membership, "", "", 100, Today.AddDays(-1), Today.AddDays(30), -1);
                long _Type = Insert("insert into CourseType (cot_name, cot_calculate_type) values (@0, 1)", "堂數");
                // '0123456' holds every DayOfWeek digit, so the course runs daily from 10:00 to
                // 11:00, from Today − 7 to Today + 60. cou_count_section 1 matches the one section
                // expected on each attendance row.
                Course = Insert("insert into Course (cou_code, cou_name, cou_cot_auto_id, cou_weekday, cou_start_time, cou_end_time, cou_start_date, cou_end_date, cou_sign, cou_allowcoupon, cou_count_section)"
                    + " values (@0, @1, @2, '0123456', @3, @4, @5, @6, @7, 0, 1)", "YG1", "瑜伽", _Type, Today.AddHours(10), Today.AddHours(11), Today.AddDays(-7), Today.AddDays(60), pSign);
                Coach = Insert("insert into Coach (coh_code, coh_name) values (@0, @1)", "C1", "李教練");
                // Links the coach to the course with schedule id -1; AddEditDeleteTodaysAttendance
                // expects this coach on the new attendance row.
                Insert("insert into CourseScheduleCoach (csc_cou_auto_id, csc_cos_auto_id, csc_coh_auto_id) values (@0, -1, @1)", Course, Coach);
                // Registers the member for the course from yesterday to Today + 60.
                Helper.AddCourseRegister(Member, Course, "", "", 1, 800, 10, 1, Today.AddDays(-1), Today.AddDays(60), -1);
                Locker1 = Helper.AddLocker("A01", "");
                Locker2 = Helper.AddLocker("A02", "");
            }

            public static long Insert(String pSql, params object[] pValues)
            {
                CommandInfo _Cmd = new CommandInfo(pSql, IxraFen.Database.CommandType.ExecuteNonQuery, true);
                for (int i = 0; i < pValues.Length; i++)
                    _Cmd.AddParameter("@" + i, pValues[i] is DateTime ? DbType.DateTime : pValues[i] is String ? DbType.String : DbType.Int64, pValues[i]);
                Assert.True(Common.DBController.Execute(_Cmd));
                return _Cmd.ResultAutoID;
            }

            public static void Exec(String pSql, params object[] pValues)
            {
                Insert(pSql, pValues);
            }
        }

        /// <summary>
        /// The desk as ShowEditForm builds it, on a shown form (buttons click only when visible).
        /// </summary>
        private static CheckInOutMainScreen Open(out Form pForm)
        {
            CheckInOutMainScreen _Desk = new CheckInOutMainScreen();
            _Desk.Loading = true;
            _Desk.Init();
            _Desk.Loading = false;
            _Desk.RefreshTodayInfo();
            // Hosted as in BookingTests.Shown; the caller disposes the form.
            pForm = new Form { Width = 1200, Height = 900 };
            pForm.Controls.Add(_Desk);
            _Desk.Dock = DockStyle.Fill;
            pForm.Show();
            return _Desk;
        }

        /// <summary>
        /// Calls the handler by name with a null sender and EventArgs.Empty, so a handler that
        /// reads its sender gets null.
        /// </summary>
        private static void Click(object pTarget, String pHandler)
        {
            Ui.Call(pTarget, pHandler, null, EventArgs.Empty);
        }

        /// <summary>
        /// Only the name box is written; the other search boxes keep what they held, which is why
        /// DetailsTabsShowTheMemberFound empties them before a second search.
        /// </summary>
        private static void Find(CheckInOutMainScreen pDesk, String pName)
        {
            Ui.Field<TextBox>(pDesk, "aCustomerName").Text = pName;
            Ui.Run(() => Click(pDesk, "aSearch_Click"));
        }

        private static T Scalar<T>(String pSql)
        {
            return Common.DBController.ExecuteScalar<T>(pSql);
        }

        /// <summary>The attendance dialog (BookingSingleEdit) saved as filled in.</summary>
        private static Action<Form> SaveSchedule(Action<BookingSingleEdit> pFill = null)
        {
            // Same shape as BookingTests.Confirm: forms without a BookingSingleEdit are skipped,
            // pFill fills the dialog if given, and aOk_Click saves it.
            return _Form =>
            {
                BookingSingleEdit _Edit = Ui.Find<BookingSingleEdit>(_Form);
                if (_Edit == null)
                    return;
                if (pFill != null)
                    pFill(_Edit);
                Click(_Edit, "aOk_Click");
            };
        }

        [Fact]
        public void MenuOpensDeskWithTodaysLog()
        {
            Ui.Start();
            Club _Club = new Club();
            // One check-in now, so today's log grid must show exactly one row.
            Helper.AddCheckIn(_Club.Member, Common.DBController.GetSystemDateTime(), -1, "", -1, "");
            int _Rows = -1;
            Ui.Run(() => CheckInOutMainScreen.ShowEditForm(), DialogResult.Cancel, _Form =>
            {
                CheckInOutMainScreen _Desk = Ui.Find<CheckInOutMainScreen>(_Form);
                _Rows = ((DataView)Ui.Field<DevExpress.XtraGrid.GridControl>(_Desk, "_CustomerLogGridControl").DataSource).Count;
                _Form.Close();
            });
            Assert.Equal(1, _Rows);
        }

        [Fact]
        public void FindMemberAndCheckInWithLocker()
        {
            Ui.Start();
            Club _Club = new Club();
            Form _Form;
            CheckInOutMainScreen _Desk = Open(out _Form);
            using (_Form)
            {
                Find(_Desk, "大文");
                Assert.Equal(_Club.Member, _Desk.CustomerAutoID);
                // The membership label names the Club's membership.
                Assert.Contains("月票", Ui.Field<Label>(_Desk, "aCustomerMembershipInfo").Text);
                // Typing A01 before check-in lends that locker with the visit.
                Ui.Field<TextBox>(_Desk, "aLocker").Text = "A01";
                var _Texts = Ui.Run(() => Click(_Desk, "aCheckIn_Click"));
                Assert.Contains(_Texts, t => t.Contains("成功 Check In"));
                // The open visit (no out time) holds Locker1's id, and the lending time is stamped
                // in clog_locker_outtime.
                Assert.Equal(_Club.Locker1, Scalar<long>("select clog_locker_auto_id from CustomerLog where clog_out_datetime is null"));
                Assert.Equal(1, Scalar<int>("select count(*) from CustomerLog where clog_locker_outtime is not null"));
                // The new visit is focused and the member reloaded as checked in.
                Assert.Equal(_Club.Member, _Desk.CustomerAutoID);
                Assert.True(_Desk.CustomerLogAutoID > 0);
            }
        }

        [Fact]
        public void DetailsTabsShowTheMemberFound()
        {
            Ui.Start();
            Club _Club = new Club();
            // A second customer with no membership.
            Helper.AddCustomer("李小明", "", "", "", "", "", "");
            Form _Form;
            CheckInOutMainScreen _Desk = Open(out _Form);
            using (_Form)
            {
                CustomerDetailsEdit _Details = Ui.Field<CustomerDetailsEdit>(_Desk, "aCustomerDetails");
                Find(_Desk, "大文");
                // The details tab lists the one membership the Club added.
                Assert.Single(((DataTable)Ui.Field<DevExpress.XtraGrid.GridControl>(_Details, "MembershipGrid").DataSource).Rows);
                // Code, barcode and phone boxes are emptied so the second search goes by name
                // alone.
                Ui.Field<TextBox>(_Desk, "aCustomerCode").Text = Ui.Field<TextBox>(_Desk, "aBarCode").Text = Ui.Field<TextBox>(_Desk, "aCustomerTel").Text = "";
                Find(_Desk, "小明");
                // The second customer has no membership; a grid left over from the first member
                // would still hold one row.
                Assert.Empty(((DataTable)Ui.Field<DevExpress.XtraGrid.GridControl>(_Details, "MembershipGrid").DataSource).Rows);
            }
        }

        [Fact]
        public void TodaysCoursesAreOnlyThoseRunningToday()
        {
            Ui.Start();
            Club _Club = new Club();
            // INSERT … SELECT copies the type and dates of the only Course row into a second
            // course. Its weekday string is tomorrow's DayOfWeek digit alone, e.g. "3" when
            // tomorrow is Wednesday.
            long _Other = Club.Insert("insert into Course (cou_code, cou_name, cou_cot_auto_id, cou_weekday, cou_start_date, cou_end_date, cou_allowcoupon)"
                + " select 'PL1', '普拉提', cou_cot_auto_id, @0, cou_start_date, cou_end_date, 0 from Course", ((int)_Club.Today.AddDays(1).DayOfWeek).ToString());
            // Registered like the Club course, so the weekday is the only difference between the
            // two.
            Helper.AddCourseRegister(_Club.Member, _Other, "", "", 1, 800, 10, 1, _Club.Today.AddDays(-1), _Club.Today.AddDays(60), -1);
            Form _Form;
            CheckInOutMainScreen _Desk = Open(out _Form);
            using (_Form)
            {
                Find(_Desk, "大文");
                DataView _Courses = (DataView)Ui.Field<DevExpress.XtraGrid.GridControl>(_Desk, "_CustomerCourseGridControl").DataSource;
                // Today's grid lists the Club course and not the one running tomorrow.
                Assert.Equal(new[] { "YG1" }, _Courses.Cast<DataRowView>().Select(r => r["cou_code"].ToString()).ToArray());
            }
        }

        [Fact]
        public void FindByLockerOfTodaysVisit()
        {
            Ui.Start();
            Club _Club = new Club();
            // Today's visit holds A02, and only that locker number is typed, into the barcode box.
            Helper.AddCheckIn(_Club.Member, Common.DBController.GetSystemDateTime(), _Club.Locker2, "A02", -1, "");
            Form _Form;
            CheckInOutMainScreen _Desk = Open(out _Form);
            using (_Form)
            {
                Ui.Field<TextBox>(_Desk, "aBarCode").Text = "A02";
                Ui.Run(() => Click(_Desk, "aSearch_Click"));
                Assert.Equal(_Club.Member, _Desk.CustomerAutoID);
                // The search finds the member through that visit and fills the locker box from it.
                Assert.Equal("A02", Ui.Field<TextBox>(_Desk, "aLocker").Text);
            }
        }

        [Fact]
        public void NoMembershipRefusesCheckIn()
        {
            Ui.Start();
            // No membership row for the member.
            Club _Club = new Club(false);
            Form _Form;
            CheckInOutMainScreen _Desk = Open(out _Form);
            using (_Form)
            {
                Ui.Field<TextBox>(_Desk, "aCustomerName").Text = "大文";
                var _Texts = Ui.Run(() => Click(_Desk, "aSearch_Click"));
                Assert.Contains(_Texts, t => t.Contains("沒有會籍不能 Check In"));
                // The check-in button is hidden as well as the message shown.
                Assert.False(Ui.Field<Button>(_Desk, "aCheckIn").Visible);
            }
        }

        [Fact]
        public void LockerStatusRefusesDisabledUsedAndUnknown()
        {
            Ui.Start();
            Club _Club = new Club();
            // Another customer's visit holds A02 and Locker1 is disabled. With Z99, a number no
            // locker has, this gives the three refusal cases below.
            long _Other = Helper.AddCustomer("李小明", "", "", "", "", "", "");
            Helper.AddCheckIn(_Other, Common.DBController.GetSystemDateTime(), _Club.Locker2, "A02", -1, "");
            Helper.UpdateLockerEnabled(_Club.Locker1, 0);
            Form _Form;
            CheckInOutMainScreen _Desk = Open(out _Form);
            using (_Form)
            {
                Find(_Desk, "大文");
                TextBox _Locker = Ui.Field<TextBox>(_Desk, "aLocker");
                Label _Status = Ui.Field<Label>(_Desk, "aLockerStatus");
                foreach (var _Case in new[] { Tuple.Create("A01", "儲物櫃已停用"), Tuple.Create("A02", "使用中"), Tuple.Create("Z99", "沒有此編號") })
                {
                    _Locker.Text = _Case.Item1;
                    // CheckLockerStatus reads aLocker and writes aLockerStatus, returning false in
                    // each case.
                    Assert.False(_Desk.CheckLockerStatus());
                    Assert.Equal(_Case.Item2, _Status.Text);
                }
                // The box still holds Z99 from the last case, so check-in is refused and the other
                // customer's visit stays the only log row.
                var _Texts = Ui.Run(() => Click(_Desk, "aCheckIn_Click"));
                Assert.Contains(_Texts, t => t.Contains("沒有此編號"));
                Assert.Equal(1, Scalar<int>("select count(*) from CustomerLog"));
            }
        }

        [Fact]
        public void CheckOutNeedsLockerBackThenReturnsIt()
        {
            Ui.Start();
            Club _Club = new Club();
            // The visit lends A01, so check-out must wait for the locker.
            long _Log = Helper.AddCheckIn(_Club.Member, Common.DBController.GetSystemDateTime(), _Club.Locker1, "A01", -1, "");
            Form _Form;
            CheckInOutMainScreen _Desk = Open(out _Form);
            using (_Form)
            {
                Find(_Desk, "大文");
                var _Texts = Ui.Run(() => Click(_Desk, "aCheckOut_Click"));
                Assert.Contains(_Texts, t => t.Contains("必須退還才可 Check Out"));
                Assert.Equal(0, Scalar<int>("select count(*) from CustomerLog where clog_out_datetime is not null"));

                // 退還儲物櫃 first, then check out with the box empty.
                Ui.Field<TextBox>(_Desk, "aLocker").Text = "A01";
                Ui.Run(() => Click(_Desk, "aReturnKey_Click"));
                // Returning stamps clog_locker_intime on the visit.
                Assert.Equal(1, Scalar<int>("select count(*) from CustomerLog where clog_locker_intime is not null"));
                // The member is found again after the return, before the second check-out is
                // tried.
                Find(_Desk, "大文");
                _Texts = Ui.Run(() => _Desk.PressCheckOut());
                Assert.Contains(_Texts, t => t.Contains("成功 Check Out"));
                Assert.Equal(1, Scalar<int>("select count(*) from CustomerLog where clog_out_datetime is not null"));
            }
        }

        [Fact]
        public void CourseNeedingSignatureStopsCheckOutWithoutSignaturePhone()
        {
            Ui.Start();
            // pSign 1 marks the course as needing a signature.
            Club _Club = new Club(true, 1);
            Form _Form;
            CheckInOutMainScreen _Desk = Open(out _Form);
            using (_Form)
            {
                Find(_Desk, "大文");
                // Check-in with no locker typed.
                Ui.Run(() => Click(_Desk, "aCheckIn_Click"));
                // Attendance of the signed course for this visit.
                Ui.Run(() => Click(_Desk, "aCourseAdd_Click"), DialogResult.OK, SaveSchedule());
                Assert.Equal(1, Scalar<int>("select count(*) from CustomerSchedule"));
                var _Texts = Ui.Run(() => Click(_Desk, "aCheckOut_Click"));
                // Check-out asks for the signature phone number and the visit stays open.
                Assert.Contains(_Texts, t => t.Contains("簽名電話號碼"));
                Assert.Equal(0, Scalar<int>("select count(*) from CustomerLog where clog_out_datetime is not null"));
            }
        }

        [Fact]
        public void LendLockerAfterCheckInThenSwap()
        {
            Ui.Start();
            Club _Club = new Club();
            // A visit without a locker.
            Helper.AddCheckIn(_Club.Member, Common.DBController.GetSystemDateTime(), -1, "", -1, "");
            Form _Form;
            CheckInOutMainScreen _Desk = Open(out _Form);
            using (_Form)
            {
                Find(_Desk, "大文");
                TextBox _Locker = Ui.Field<TextBox>(_Desk, "aLocker");
                _Locker.Text = "A01";
                // With no locker on the visit, change-key with A01 just lends it; no dialog
                // handler is given.
                Ui.Run(() => Click(_Desk, "aChangeKey_Click"));
                Assert.Equal("A01", Scalar<string>("select clog_locker_no from CustomerLog"));

                _Locker.Text = "A01";
                // The visit now holds A01, so the same click opens ChangeKeyForm; the handler
                // checks OldLocker and sets NewLocker to A02.
                Ui.Run(() => Click(_Desk, "aChangeKey_Click"), DialogResult.OK, _Dialog =>
                {
                    ChangeKeyForm _Change = _Dialog as ChangeKeyForm;
                    if (_Change == null)
                        return;
                    // Closed with OK as 更換 does once OnIsValid passes (a message box cannot
                    // open inside this callback).
                    Assert.Equal("A01", _Change.OldLocker);
                    _Change.NewLocker = "A02";
                });
                // The visit now points at Locker2 by id and by number.
                Assert.Equal(_Club.Locker2, Scalar<long>("select clog_locker_auto_id from CustomerLog"));
                Assert.Equal("A02", Scalar<string>("select clog_locker_no from CustomerLog"));
            }
        }

        [Fact]
        public void ReturnRentedLocker()
        {
            Ui.Start();
            Club _Club = new Club();
            // A rental of A01 from yesterday to Today + 30, kept apart from any visit.
            Helper.AddCustomerLocker(_Club.Member, _Club.Locker1, "A01", "", "", 100, _Club.Today.AddDays(-1), _Club.Today.AddDays(30), -1);
            Form _Form;
            CheckInOutMainScreen _Desk = Open(out _Form);
            using (_Form)
            {
                Find(_Desk, "大文");
                Ui.Field<TextBox>(_Desk, "aLocker").Text = "A01";
                var _Texts = Ui.Run(() => Click(_Desk, "aReturnKey_Click"));
                // The message names the rented locker, and its CustomerLocker row gets
                // clock_indate.
                Assert.Contains(_Texts, t => t.Contains("已租用儲物櫃 [A01]"));
                Assert.Equal(1, Scalar<int>("select count(*) from CustomerLocker where clock_indate is not null"));
            }
        }

        [Fact]
        public void AddEditDeleteTodaysAttendance()
        {
            Ui.Start();
            Club _Club = new Club();
            Form _Form;
            CheckInOutMainScreen _Desk = Open(out _Form);
            using (_Form)
            {
                Find(_Desk, "大文");
                // Check-in comes first, so the attendance row has a visit to link to.
                Ui.Run(() => Click(_Desk, "aCheckIn_Click"));
                Ui.Run(() => Click(_Desk, "aCourseAdd_Click"), DialogResult.OK, SaveSchedule());
                // The new attendance row links to the focused visit, takes the course's coach and
                // counts one section.
                Assert.Equal(_Desk.CustomerLogAutoID, Scalar<long>("select csh_clog_auto_id from CustomerSchedule"));
                Assert.Equal(_Club.Coach, Scalar<long>("select csh_coh_auto_id from CustomerSchedule"));
                Assert.Equal(1m, Scalar<decimal>("select csh_count_section from CustomerSchedule"));

                // Edit opens the same dialog for the row; only the remark changes.
                Ui.Run(() => Click(_Desk, "aCustomerScheduleEdit_Click"), DialogResult.OK, SaveSchedule(e => Ui.Field<TextBox>(e, "aRemark").Text = "遲到"));
                Assert.Equal("遲到", Scalar<string>("select csh_remark from CustomerSchedule"));

                var _Texts = Ui.Run(() => Click(_Desk, "aCustomerScheduleDelete_Click"));
                // The delete message names the course.
                Assert.Contains(_Texts, t => t.Contains("瑜伽"));
                Assert.Equal(0, Scalar<int>("select count(*) from CustomerSchedule"));
            }
        }

        [Fact]
        public void ManualPastAttendanceOnlyStarRowsDeleted()
        {
            Ui.Start();
            Club _Club = new Club();
            // A visit with one attendance row already tied to it.
            long _Log = Helper.AddCheckIn(_Club.Member, Common.DBController.GetSystemDateTime(), -1, "", -1, "");
            Club.Insert("insert into CustomerSchedule (csh_cou_auto_id, csh_cus_auto_id, csh_coh_auto_id, csh_date, csh_time_from, csh_time_to, csh_count_section, csh_clog_auto_id, csh_cpro_auto_id, csh_remark) values (@0, @1, @2, @3, @3, @3, 1, @4, -1, '')",
                _Club.Course, _Club.Member, _Club.Coach, _Club.Today, _Log);
            Form _Form;
            CheckInOutMainScreen _Desk = Open(out _Form);
            using (_Form)
            {
                Find(_Desk, "大文");
                // aAddOldCourse adds a past entry tied to no visit (csh_clog_auto_id -1) once the
                // course at index 1 is chosen.
                Ui.Run(() => Click(_Desk, "aAddOldCourse_Click"), DialogResult.OK, SaveSchedule(e => Ui.Field<ComboBox>(e, "aCourse").SelectedIndex = 1));
                Assert.Equal(1, Scalar<int>("select count(*) from CustomerSchedule where csh_clog_auto_id = -1"));

                // 上課記錄 (history) lists both rows, the manual one marked "*"; 課程餘數 counts them.
                Click(_Desk, "aHistorySearch_Click");
                var _History = Ui.Field<DevExpress.XtraGrid.Views.Grid.GridView>(_Desk, "_CustomerCourseHistoryGridView");
                DataTable _Rows = ((DataView)_History.GridControl.DataSource).Table;
                Assert.Equal(2, _Rows.Rows.Count);
                DataTable _Remain = ((DataView)Ui.Field<DevExpress.XtraGrid.GridControl>(_Desk, "_CustomerCourseRemainHistoryGridControl").DataSource).Table;
                // 8 is what is expected to remain once the two one-section rows are counted.
                Assert.Equal(8m, Convert.ToDecimal(_Remain.Rows[0]["remain_count"]));

                // The visit-linked row has an empty is_manual; with exactly two rows, the manual
                // one sits at 1 − _Checked.
                int _Checked = _Rows.Rows.IndexOf(_Rows.Select("is_manual = ''")[0]);
                _History.FocusedRowHandle = _History.GetRowHandle(_Checked);
                // Deleting the visit-linked row is refused with this message; the manual one then
                // goes, leaving the visit's row.
                var _Texts = Ui.Run(() => Click(_Desk, "aDeleteOldCourse_Click"));
                Assert.Contains(_Texts, t => t.Contains("只有人手新增項目"));
                _History.FocusedRowHandle = _History.GetRowHandle(1 - _Checked);
                Ui.Run(() => Click(_Desk, "aDeleteOldCourse_Click"));
                Assert.Equal(0, Scalar<int>("select count(*) from CustomerSchedule where csh_clog_auto_id = -1"));
                Assert.Equal(1, Scalar<int>("select count(*) from CustomerSchedule"));
            }
        }

        [Fact]
        public void VisitSignatureShownAndLoadedAndRedoNeedsPhone()
        {
            Ui.Start();
            Club _Club = new Club();
            long _Log = Helper.AddCheckIn(_Club.Member, Common.DBController.GetSystemDateTime(), -1, "", -1, "");
            Club.Insert("insert into CustomerSchedule (csh_cou_auto_id, csh_cus_auto_id, csh_coh_auto_id, csh_date, csh_time_from, csh_time_to, csh_count_section, csh_clog_auto_id, csh_cpro_auto_id, csh_remark) values (@0, @1, @2, @3, @3, @3, 1, @4, -1, '')",
                _Club.Course, _Club.Member, _Club.Coach, _Club.Today, _Log);
            // A 20×10 image saved as the visit's signature.
            Helper.SaveCustomerLogImage(_Log, "", new System.Drawing.Bitmap(20, 10));
            Form _Form;
            CheckInOutMainScreen _Desk = Open(out _Form);
            using (_Form)
            {
                // Picking the visit in today's log (上課記錄 F6) loads the member and the signature.
                Ui.Run(() => _Desk.PressCourseInfo());
                Assert.Equal(_Club.Member, _Desk.CustomerAutoID);
                Assert.Equal(_Log, _Desk.CustomerLogAutoID);
                // The visit's signature image is shown.
                Assert.NotNull(Ui.Field<PictureBox>(_Desk, "aCheckOutImage").Image);

                // Loading copies the image into the history rows' image_sign as bytes.
                var _Texts = Ui.Run(() => Click(_Desk, "aLoadImage_Click"));
                Assert.Contains(_Texts, t => t.Contains("已載入簽名圖"));
                DataTable _Rows = ((DataView)Ui.Field<DevExpress.XtraGrid.GridControl>(_Desk, "_CustomerCourseHistoryGridControl").DataSource).Table;
                Assert.NotNull(_Rows.Rows[0]["image_sign"] as byte[]);

                // Redoing the signature asks for the signature phone number.
                _Texts = Ui.Run(() => Click(_Desk, "aCustomerSign_Click"));
                Assert.Contains(_Texts, t => t.Contains("簽名電話號碼"));
            }
        }

        [Fact]
        public void MemberEventsAtDesk()
        {
            Ui.Start();
            Club _Club = new Club();
            // Listing rows for an event type and an event status, which the dialog's pickers are
            // set to.
            long _Type = Helper.AddListing("投訴", "", 1, (int)ListingType.CustomerEventType);
            long _Status = Helper.AddListing("跟進中", "", 1, (int)ListingType.CustomerEventStatus);
            Form _Form;
            CheckInOutMainScreen _Desk = Open(out _Form);
            using (_Form)
            {
                Find(_Desk, "大文");
                var _Texts = Ui.Run(() => Click(_Desk, "aEventAdd_Click"), DialogResult.OK, _Dialog =>
                {
                    CustomerEventEdit _Edit = Ui.Find<CustomerEventEdit>(_Dialog);
                    if (_Edit == null)
                        return;
                    // OnSaveData is static and is called directly with a null sender and args
                    // carrying the dialog and the edit control, not through a button click.
                    var _Save = new memdb.controls.ButtonClickArgs(_Dialog, null, _Edit, null, null, null, null);
                    Ui.Field<TextBox>(_Edit, "aCaption").Text = "冷氣太凍";
                    Ui.Field<ListingCommand>(_Edit, "aType").SetValue(_Type);
                    Ui.Field<ListingCommand>(_Edit, "aStatus").SetValue(_Status);
                    CustomerEventEdit.OnSaveData(null, _Save);
                });
                // The event is saved for the found member, and the desk's event grid shows it.
                Assert.Equal(_Club.Member, Scalar<long>("select cev_cus_auto_id from CustomerEvent"));
                var _Events = Ui.Field<DevExpress.XtraGrid.GridControl>(_Desk, "_CustomerEventGridControl");
                Assert.Single((DataView)_Events.DataSource);

                // Delete acts on the grid's one row.
                Ui.Run(() => Click(_Desk, "aEventDelete_Click"));
                Assert.Equal(0, Scalar<int>("select count(*) from CustomerEvent"));
            }
        }

        [Fact]
        public void MemberCardFromLogOpensReadOnly()
        {
            Ui.Start();
            Club _Club = new Club();
            // Today's visit is in the log for PressMemberInfo to open.
            Helper.AddCheckIn(_Club.Member, Common.DBController.GetSystemDateTime(), -1, "", -1, "");
            Form _Form;
            CheckInOutMainScreen _Desk = Open(out _Form);
            using (_Form)
            {
                String[] _Card = null;
                // _Card stays null unless a form with a CustomerEdit shows. Ui.AllText gathers
                // that form's texts, which must hold the member's name and a text starting with
                // 更改.
                Ui.Run(() => _Desk.PressMemberInfo(), DialogResult.Cancel, _Dialog =>
                {
                    if (Ui.Find<CustomerEdit>(_Dialog) != null)
                        _Card = Ui.AllText(_Dialog).ToArray();
                });
                Assert.NotNull(_Card);
                Assert.Contains("陳大文", _Card);
                Assert.Contains(_Card, t => t.StartsWith("更改"));
            }
        }

        [Fact]
        public void AnotherDayAsksTimesOfCheckInAndOut()
        {
            Ui.Start();
            Club _Club = new Club();
            DateTime _Yesterday = _Club.Today.AddDays(-1);
            Form _Form;
            CheckInOutMainScreen _Desk = Open(out _Form);
            using (_Form)
            {
                // aChangeDate_Click puts the desk in EditMode, and the picker is then set to
                // yesterday.
                Click(_Desk, "aChangeDate_Click");
                Assert.True(_Desk.EditMode);
                Ui.Field<DateTimePicker>(_Desk, "aDateTime").Value = _Yesterday;
                Find(_Desk, "大文");
                // Sets 09:00 yesterday and OK on the TimeSelectForm that check-in and check-out
                // open on another day; other forms are left alone.
                Action<Form> _Time = _Dialog =>
                {
                    TimeSelectForm _Select = _Dialog as TimeSelectForm;
                    if (_Select != null)
                    {
                        _Select.Time = _Yesterday.AddHours(9);
                        _Select.DialogResult = DialogResult.OK;
                    }
                };
                Ui.Run(() => Click(_Desk, "aCheckIn_Click"), DialogResult.OK, _Time);
                // The stored time is the one chosen in the dialog, not the clock.
                Assert.Equal(_Yesterday.AddHours(9), Scalar<DateTime>("select clog_in_datetime from CustomerLog"));
                // Found again before check-out, which takes the same time from _Time.
                Find(_Desk, "大文");
                Ui.Run(() => Click(_Desk, "aCheckOut_Click"), DialogResult.OK, _Time);
                Assert.Equal(_Yesterday.AddHours(9), Scalar<DateTime>("select clog_out_datetime from CustomerLog"));
            }
        }
    }
}
