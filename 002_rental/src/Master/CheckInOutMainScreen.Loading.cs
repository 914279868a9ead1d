/*
 * Loads and refreshes the data behind a check-in/check-out screen for one customer, chosen by
 * CustomerAutoID, on the date held in aDateTime. RefreshCustomer reads the customer row and looks
 * up the log row for that date, which decides between check-in and check-out mode and sets
 * CustomerLogAutoID. It then calls RefreshCommandPanel, which loads the course and schedule grids,
 * and RefreshTodayInfo, which loads the day's log and the customer's events. Each loader builds
 * SQL with string.Format, using ids and dates written as yyyy/MM/dd, fills a DataTable through
 * Common.DBController, adds computed columns and binds a new DataView to a grid. Loading is set
 * true while a full refresh runs and reset when it ends. CheckLockerStatus checks the locker
 * number typed into aLocker, and ShowEditForm hosts a new instance in a maximised dialog with
 * function-key shortcuts.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using memdb.controls;
using rental.Master.DB;
using System.Diagnostics;

namespace rental.Master
{
    public partial class CheckInOutMainScreen : UserControl
    {
        #region --Public Function--
        /// <summary>
        /// Reads all schedule rows for the customer in one query and then splits them in memory
        /// into two grids: the selected date's rows for the current log entry, and the rows inside
        /// the history date range. A third grid gets the customer's remaining course balance from
        /// Helper.GetCourseDataTable. When pClear is true, -1 takes the place of the customer id in
        /// the first where condition and in the remaining-course call.
        /// </summary>
        public void LoadCustomerSchedule(bool pClear = false)
        {
            DateTime vCurDate = aDateTime.Value.Date;

            string vFilterCheckIn = "";
            // vFilterHistoryDate stays empty, so placeholder {1} adds nothing to the SQL; the
            // history range is applied later by the DataView filter instead.
            string vFilterHistoryDate = "";

            vFilterCheckIn = string.Format(" and CustomerSchedule.csh_cus_auto_id = {0} ", CustomerAutoID);

            string vSql = @"select CustomerSchedule.*
                                                , Course._auto_id as cou_auto_id, Course.cou_code, Course.cou_name, Course.cou_sign 
                                                , Customer.cus_code, Customer.cus_name
                                                , CourseType.cot_calculate_type
                                                , Coach._auto_id as coh_auto_id, Coach.coh_name,  Coach.coh_code
                                                , CustomerProduct.cpro_remark
                                                from CustomerSchedule
                                                left join Customer on Customer._auto_id = CustomerSchedule.csh_cus_auto_id
                                                left join Coach on Coach._auto_id = CustomerSchedule.csh_coh_auto_id 
                                                left join Course on Course._auto_id = CustomerSchedule.csh_cou_auto_id 
                                                left join CourseType on CourseType._auto_id = Course.cou_cot_auto_id 
                                                left join CustomerProduct on CustomerProduct._auto_id = CustomerSchedule.csh_cpro_auto_id 
                                                where CustomerSchedule.csh_cus_auto_id = {0}
                                                {1}
                                                {2}
                                                order by CustomerSchedule.csh_date desc, CustomerSchedule.csh_time_from
                                                ";

            // Placeholder {0} is the customer id (or -1 when clearing), {1} is the empty history
            // filter and {2} repeats the customer condition from vFilterCheckIn.
            vSql = string.Format(vSql, pClear ? -1 : CustomerAutoID, vFilterHistoryDate, vFilterCheckIn);

            DataTable vDataTable = Common.DBController.Fill(vSql);

            // count_type and image_sign are plain columns that code can fill. is_sign and
            // is_manual are expression columns that the DataTable computes itself; a row whose
            // csh_clog_auto_id is -1 shows '*' in is_manual.
            vDataTable.Columns.Add("count_type", typeof(string));
            vDataTable.Columns.Add("image_sign", typeof(byte[]));
            vDataTable.Columns.Add("is_sign", typeof(bool), "iif(cou_sign=1,true,false)");
            vDataTable.Columns.Add("is_manual", typeof(string), "iif(csh_clog_auto_id=-1,'*','')");

            foreach (DataRow row in vDataTable.Rows)
            {
                // Course and coach come from left joins and can be empty, so they are read through
                // memdb.main.GetValue with -1 as the fallback value.
                long course_auto_id = Convert.ToInt64(memdb.main.GetValue(row, "cou_auto_id", -1));

                long coach_auto_id = Convert.ToInt64(memdb.main.GetValue(row, "coh_auto_id", -1));

                long clog_auto_id = Convert.ToInt64(row["csh_clog_auto_id"]);

                // A schedule row without a coach gets the first coach that Helper.GetCoachByCourse
                // returns for its course. This runs one extra query for each such row.
                if (coach_auto_id <= 0)
                {
                    DataTable vCoachDataTable = Helper.GetCoachByCourse(course_auto_id);

                    if (vCoachDataTable.Rows.Count > 0)
                    {
                        row["coh_auto_id"] = vCoachDataTable.Rows[0]["_auto_id"];
                        row["coh_name"] = vCoachDataTable.Rows[0]["coh_name"];
                    }
                }

                // cot_calculate_type falls back to 1 when it is missing. It is cast to
                // CourseCalculateType and turned into the display text stored in count_type.
                CourseCalculateType calType = (CourseCalculateType)memdb.main.GetValue(row, "cot_calculate_type", 1);

                row["count_type"] = Common.GetCourseCalculateType(calType, false, true);
            }

            DataView vDataView = new DataView(vDataTable);
            // Keeps only rows on the selected date that belong to the current log entry,
            // CustomerLogAutoID. That value was set by RefreshCustomer before this method runs.
            vDataView.RowFilter = string.Format(" csh_date = '{0}' and csh_clog_auto_id = {1} ", vCurDate.ToString("yyyy/MM/dd"), CustomerLogAutoID);

            // ToTable copies the filtered rows into a new table. The same vDataView can then be
            // refiltered for history below without changing what this grid shows.
            _CustomerScheduleGridControl.DataSource = new DataView(vDataView.ToTable());
            _CustomerScheduleGridView.SelectRow(_CustomerScheduleGridView.TopRowIndex);

            // Adding one day to the end date and comparing with strict less-than keeps the whole
            // last day. For example, a range ending on day D keeps every row dated before the
            // start of D+1.
            vDataView.RowFilter = string.Format(" csh_date >= '{0}' and csh_date < '{1}' ",
                aHistoryDateRange.StartDate.ToString("yyyy/MM/dd"),
                aHistoryDateRange.EndDate.AddDays(1).ToString("yyyy/MM/dd"));
            _CustomerCourseHistoryGridControl.DataSource = new DataView(vDataView.ToTable());

            _CustomerCourseRemainHistoryGridControl.DataSource = new DataView(Helper.GetCourseDataTable(pClear ? -1 : CustomerAutoID, "", "", "", true));
        }
        /// <summary>
        /// Builds the list of courses the customer can attend on the selected date: registered
        /// courses plus every course that allows coupons. For each course it adds the coach, the
        /// booking, today's time slot, the used and total counts, and the calculation type. With
        /// pClear set, it only unbinds the grid.
        /// </summary>
        public void LoadCustomerCourse(bool pClear = false)
        {
            DataTable vDataTable;
            if (pClear)
            {
                _CustomerCourseGridControl.DataSource = null;
                return;
            }

            DateTime vCurDate = aDateTime.Value.Date;

            vDataTable = new DataTable();

            // vCheckedList collects registered ids plus all coupon-allowed ids and is sent to
            // GetCourseSchedule. vCourseRegisterIDList holds only registered ids and later decides
            // need_coupon. A course can appear in vCheckedList twice if it is both registered and
            // coupon-allowed.
            List<long> vCheckedList = new List<long>();
            List<long> vCourseRegisterIDList = new List<long>();

            string vCheckIDs = "";

            // Keeps registrations active on the selected date: registered on or before that day,
            // with no expiry or an expiry on or after it. count_section sums the sections already
            // scheduled for that course, customer and day.
            string vSql = string.Format(@"select CourseRegister.cor_cou_auto_id, CourseRegister.cor_count, CourseType.cot_calculate_type

                                            , (select isnull(sum(CustomerSchedule.csh_count_section),0) from CustomerSchedule where CustomerSchedule.csh_cou_auto_id = CourseRegister.cor_cou_auto_id 
                                                and CustomerSchedule.csh_cus_auto_id = {0}
                                                and CustomerSchedule.csh_date = '{1}') as count_section

                                            from CourseRegister 
                                            left join Course on Course._auto_id = CourseRegister.cor_cou_auto_id
                                            left join CourseType on CourseType._auto_id = Course.cou_cot_auto_id
                                            where CourseRegister.cor_cus_auto_id = {0} 
                                            and CourseRegister.cor_register_date <= '{1}' and (CourseRegister.cor_expiry_date is null or CourseRegister.cor_expiry_date >= '{1}') ", CustomerAutoID, vCurDate.ToString("yyyy/MM/dd"));

            DataTable table = Common.DBController.Fill(vSql);
            DataView vCourseRegisterView = new DataView(table);
            // The sort on cor_cou_auto_id is required, because the later Find call searches on the
            // view's sort key.
            vCourseRegisterView.Sort = "cor_cou_auto_id";

            foreach (DataRow row in table.Rows)
            {
                vCheckedList.Add(Convert.ToInt64(row["cor_cou_auto_id"]));
                vCourseRegisterIDList.Add(Convert.ToInt64(row["cor_cou_auto_id"]));
            }

            vSql = @"select Course._auto_id 
                        from Course where 
                        Course.cou_allowcoupon = 1";

            DataTable vCourseDataTable = Common.DBController.Fill(vSql);
            foreach (DataRow row in vCourseDataTable.Rows)
            {
                vCheckedList.Add(Convert.ToInt64(row["_auto_id"]));
            }

            // Falls back to "-1" so the id list passed on is never empty.
            if (vCheckedList.Count > 0)
                vCheckIDs = string.Join(",", vCheckedList.ToArray());
            else
                vCheckIDs = "-1";

            // Asks for the schedule over a one-day range. The callback merges the table behind the
            // first non-null pInfo.Data only; once vDataTable has columns, later callbacks add
            // nothing.
            List<CourseScheduleInfo> vScheduleList = CourseEdit.GetCourseSchedule(vCurDate, vCurDate, vCheckIDs, delegate(DateTime pCurDate, CourseScheduleInfo pInfo)
            {
                if (pInfo.Data != null)
                {
                    if (vDataTable.Columns.Count <= 0)
                        vDataTable.Merge(pInfo.Data.Table, false, MissingSchemaAction.Add);
                }
            });


            // These columns are added after the merge, so they exist only here. cou_allowcoupon is
            // checked first because the merged table may already carry it, and the allowcoupon
            // expression column depends on it.
            vDataTable.Columns.Add("coh_auto_id", typeof(long));
            vDataTable.Columns.Add("coh_name", typeof(string));
            vDataTable.Columns.Add("csb_book_start", typeof(DateTime));
            vDataTable.Columns.Add("csb_book_end", typeof(DateTime));
            vDataTable.Columns.Add("booked", typeof(int));
            // booked_text shows a label only when booked is 1.
            vDataTable.Columns.Add("booked_text", typeof(string), "iif(booked=1,'已預約','')");
            if (!vDataTable.Columns.Contains("cou_allowcoupon"))
                vDataTable.Columns.Add("cou_allowcoupon", typeof(int));
            vDataTable.Columns.Add("allowcoupon", typeof(bool), "iif(cou_allowcoupon=1,true,false)");
            vDataTable.Columns.Add("used_section", typeof(decimal));
            vDataTable.Columns.Add("total_section", typeof(decimal));
            vDataTable.Columns.Add("section_text", typeof(string));
            vDataTable.Columns.Add("type_auto_id", typeof(int));
            vDataTable.Columns.Add("type_text", typeof(string));
            vDataTable.Columns.Add("need_coupon", typeof(bool));
            vDataTable.Columns.Add("istoday", typeof(bool));

            // Each course row below triggers several more queries: coach, booking, course time and
            // booking counts.
            foreach (DataRow row in vDataTable.Rows)
            {
                long course_auto_id = Convert.ToInt64(row["_auto_id"]);

                // cou_weekday is matched as text. The day number (Sunday 0 to Saturday 6) only has
                // to appear somewhere in it; for example, Wednesday is 3 and matches "1,3,5".
                if (row["cou_weekday"].ToString().Contains(((int)vCurDate.DayOfWeek).ToString()))
                {
                    row["istoday"] = true;
                }
                else
                {
                    row["istoday"] = false;
                }

                // A course that is not among the customer's active registrations came only from
                // the coupon-allowed list, so attending it needs a coupon.
                if (!vCourseRegisterIDList.Contains(course_auto_id))
                {
                    row["need_coupon"] = true;
                }
                else
                {
                    row["need_coupon"] = false;
                }

                // The default coach set here is overwritten below if the booking names its own
                // coach.
                DataTable vCoachDataTable = Helper.GetCoachByCourse(course_auto_id);

                if (vCoachDataTable.Rows.Count > 0)
                {
                    row["coh_auto_id"] = vCoachDataTable.Rows[0]["_auto_id"];
                    row["coh_name"] = vCoachDataTable.Rows[0]["coh_name"];
                }

                // Looks for this customer's booking of this course on a schedule entry dated the
                // selected day. The first matching row supplies the booked times.
                DataTable vDataTable2 = Common.DBController.Fill(string.Format(@"select CourseScheduleBooking.csb_book_start,  CourseScheduleBooking.csb_book_end, CourseScheduleBooking.csb_coh_auto_id
                                                                                        , Coach.coh_code, Coach.coh_name
                                                                                        from CourseScheduleBooking  
                                                                                        left join CourseSchedule on CourseSchedule._auto_id = CourseScheduleBooking.csb_cos_auto_id
                                                                                        left join Coach on Coach._auto_id = CourseScheduleBooking.csb_coh_auto_id
                                                                                        where CourseScheduleBooking.csb_cou_auto_id = {0} and CourseScheduleBooking.csb_cus_auto_id = {1} and CourseSchedule.cos_date = '{2}'"
                    , course_auto_id, CustomerAutoID, vCurDate.ToString("yyyy/MM/dd")));

                if (vDataTable2.Rows.Count > 0)
                {
                    row["booked"] = 1;
                    row["csb_book_start"] = vDataTable2.Rows[0]["csb_book_start"];
                    row["csb_book_end"] = vDataTable2.Rows[0]["csb_book_end"];
                    // Only a positive coach id on the booking replaces the default coach.
                    if (Convert.ToInt64(memdb.main.GetValue(vDataTable2.Rows[0], "csb_coh_auto_id", -1)) > 0)
                    {
                        row["coh_auto_id"] = memdb.main.GetValue(vDataTable2.Rows[0], "csb_coh_auto_id", -1);
                        row["coh_name"] = memdb.main.GetValue(vDataTable2.Rows[0], "coh_name", "");
                    }
                }
                else
                {
                    row["booked"] = 0;
                    row["csb_book_start"] = DBNull.Value;
                    row["csb_book_end"] = DBNull.Value;
                }

                // The course time for today's weekday overrides cou_start_time and cou_end_time
                // from the merged schedule. Only the first row is used, and a null field leaves
                // the merged value in place.
                vDataTable2 = Common.DBController.Fill(string.Format(@"select ctime_start_time, ctime_end_time from CourseTime 
                                                                                            where CourseTime.ctime_cou_auto_id = {0} 
                                                                                            and CourseTime.ctime_weekday = {1}", course_auto_id, (int)vCurDate.DayOfWeek));

                if (vDataTable2.Rows.Count > 0)
                {
                    if (!vDataTable2.Rows[0].IsNull("ctime_start_time"))
                        row["cou_start_time"] = Convert.ToDateTime(vDataTable2.Rows[0]["ctime_start_time"]);
                    if (!vDataTable2.Rows[0].IsNull("ctime_end_time"))
                        row["cou_end_time"] = Convert.ToDateTime(vDataTable2.Rows[0]["ctime_end_time"]);
                }

                // Loads booking counts for this course, customer and day, which fill used_section,
                // total_section and section_text.
                CourseBookingScheduleInfo vBookingInfo = new CourseBookingScheduleInfo();
                vBookingInfo.LoadData(course_auto_id, CustomerAutoID, vCurDate.Date);

                row["used_section"] = vBookingInfo.GetTotalUsedCount(true);
                row["total_section"] = vBookingInfo.TotalCustomerCount;
                row["section_text"] = vBookingInfo.GetCustomerTotalString(true);

                // Find returns -1 when the course has no active registration. In that case
                // type_text is empty and type_auto_id is -1.
                int iindex = vCourseRegisterView.Find(course_auto_id);
                if (iindex >= 0)
                {
                    CourseCalculateType calType = (CourseCalculateType)vCourseRegisterView[iindex]["cot_calculate_type"];
                    row["type_text"] = Common.GetCourseCalculateType(calType, false, true);
                    row["type_auto_id"] = vCourseRegisterView[iindex]["cot_calculate_type"];
                }
                else
                {
                    row["type_text"] = "";
                    row["type_auto_id"] = -1;
                }
            }

            // The coupon count is shown with the "n0" format, so for example 1234 shows with group
            // separators and no decimals.
            int vCount = Helper.GetCouponCount(CustomerAutoID, vCurDate);
            aCouponCount.Text = vCount.ToString("n0");

            _CustomerCourseGridControl.DataSource = new DataView(vDataTable);
            _CustomerCourseGridView.SelectRow(_CustomerCourseGridView.TopRowIndex);
        }
        /// <summary>
        /// Lists every customer's log entries whose check-in time falls on the selected date, then
        /// rebinds the grid and tries to keep the focused row.
        /// </summary>
        public void LoadCustomerLog()
        {
            int iOldRow = _CustomerLogGridView.FocusedRowHandle;

            DateTime vCurDate = aDateTime.Value.Date;

            // The date range is half-open, from the selected day up to but not including the next
            // day. In SQL Server, null clog_out_datetime values sort first, so entries still
            // checked in head the list.
            string vSql = string.Format(@"select CustomerLog.*
                                                , Customer._auto_id as cus_auto_id, Customer.cus_name,  Customer.cus_code,  Customer.cus_barcode, Customer.cus_tel 
                                                , Course.cou_code, Course.cou_name 
                                                from CustomerLog
                                                left join Customer on Customer._auto_id = CustomerLog.clog_cus_auto_id
                                                left join CourseScheduleBooking on CourseScheduleBooking._auto_id = CustomerLog.clog_csb_auto_id
                                                left join Course on Course._auto_id = CourseScheduleBooking.csb_cou_auto_id
                                                where clog_in_datetime >='{0}' and clog_in_datetime < '{1}'
                                                order by clog_out_datetime, clog_in_datetime desc
                                                ", vCurDate.ToString("yyyy/MM/dd"), vCurDate.AddDays(1).ToString("yyyy/MM/dd"));

            DataTable vDataTable = Common.DBController.Fill(vSql);

            // locker_status is '*' when a locker number is set, clog_locker_intime is null and an
            // out time exists.
            vDataTable.Columns.Add("locker_status", typeof(string), "iif(clog_locker_no<>'', iif(clog_locker_intime is null and not clog_out_datetime is null,'*','')  ,'')");

            _CustomerLogGridControl.DataSource = new DataView(vDataTable);
            // The old row handle is reapplied by position after rebinding, so it can land on a
            // different record if the rows changed.
            if (iOldRow >= 0)
                _CustomerLogGridView.FocusedRowHandle = iOldRow;
            else
                _CustomerLogGridView.SelectRow(_CustomerLogGridView.TopRowIndex);
        }
        /// <summary>
        /// Lists the current customer's events, newest first, and keeps the focused row position
        /// the same way as LoadCustomerLog.
        /// </summary>
        public void LoadCustomerEvent()
        {
            int iOldRow = _CustomerEventGridView.FocusedRowHandle;


            DateTime vCurDate = aDateTime.Value.Date;

            // Listings is joined twice under the aliases EventType and StatusType, to get the type
            // name and the status name separately.
            string vSql = string.Format(@"select CustomerEvent.*
                                                , EventType.lst_name as type_name
                                                , StatusType.lst_name as status_name
                                                , [User].usr_name
                                                , Customer.cus_code, Customer.cus_name
                                                from CustomerEvent
                                                left join Customer on Customer._auto_id = CustomerEvent.cev_cus_auto_id
                                                left join Listings EventType on EventType._auto_id = CustomerEvent.cev_type_auto_id
                                                left join Listings StatusType on StatusType._auto_id = CustomerEvent.cev_status_auto_id
                                                left join [User] on [User]._auto_id = CustomerEvent.cev_usr_auto_id
                                                where CustomerEvent.cev_cus_auto_id = {0}
                                                order by CustomerEvent.cev_datetime desc, Customer.cus_name", CustomerAutoID);

            DataTable vDataTable = Common.DBController.Fill(vSql);

            _CustomerEventGridControl.DataSource = new DataView(vDataTable);
            if (iOldRow >= 0)
                _CustomerEventGridView.FocusedRowHandle = iOldRow;
            else
                _CustomerEventGridView.SelectRow(_CustomerEventGridView.TopRowIndex);
        }
        /// <summary>
        /// With a positive CustomerAutoID, it enables the command group and loads courses and
        /// schedule; otherwise it disables the group and clears both grids. The locker box is
        /// emptied either way and only focused when a customer is loaded.
        /// </summary>
        public void RefreshCommandPanel()
        {
            if (CustomerAutoID > 0)
            {
                aCommandGroup.Enabled = true;

                LoadCustomerCourse(false);
                LoadCustomerSchedule(false);

                aLocker.Text = "";
                aLocker.Focus();
            }
            else
            {
                aCommandGroup.Enabled = false;

                LoadCustomerCourse(true);
                LoadCustomerSchedule(true);

                aLocker.Text = "";
            }
        }
        /// <summary>
        /// The caption gets size 13 in bold and the message gets size 12, each followed by a line
        /// break; a null or empty part is skipped.
        /// </summary>
        public void SetMessage(string pCaption, string pMessage)
        {
            string vMessage = "";
            if (!string.IsNullOrEmpty(pCaption))
            {
                vMessage += string.Format(@"<color=Black><size=13><b>{0}</b></size></color><br>", pCaption);
            }
            if (!string.IsNullOrEmpty(pMessage))
            {
                vMessage += string.Format(@"<color=Black><size=12>{0}</size></color><br>", pMessage);
            }
        }
        /// <summary>
        /// Reloads everything for CustomerAutoID. A positive pCustomerLogAutoID asks for that
        /// specific log entry, which may already be checked out; -1 uses the default lookup.
        /// </summary>
        public void RefreshCustomer(long pCustomerLogAutoID = -1)

        {
            Loading = true;

            // The log id and the button states are reset first, so a customer with no log row
            // never keeps the previous customer's CustomerLogAutoID.
            CustomerLogAutoID = -1;
            aOldRecordMessage.Visible = false;
            string vMessage = "";
            
            aLockerStatus.Visible = false;
            aCourseAdd.Enabled = true;
            aEventAdd.Enabled = true;
            aEventEdit.Enabled = true;
            aEventDelete.Enabled = true;

            DataTable vCustomerDataTable = Common.DBController.Fill(string.Format(@"select Customer.*
                                                                from Customer
                                                                where Customer._auto_id = {0}", CustomerAutoID));

            // When the customer row is missing, ClearCustomer runs instead, but the command panel
            // and today's info are still refreshed below.
            if (vCustomerDataTable.Rows.Count > 0)
            {
                DataRow row = vCustomerDataTable.Rows[0];

                long cus_auto_id = Convert.ToInt64(row["_auto_id"]);

                aBarCode.Text = row["cus_barcode"].ToString();
                aCustomerCode.Text = row["cus_code"].ToString();
                aCustomerName.Text = row["cus_name"].ToString();
                aCustomerTel.Text = row["cus_tel"].ToString();
                aCustomerRemark.Text = row["cus_remark"].ToString();

                aSideSplit.Panel2.Text = string.Format("{0}", row["cus_name"].ToString());
                aCustomerTabPage.Text = string.Format("會員上課記錄 - {1}", row["cus_name"].ToString(), aDateTime.Value.ToString("yyyy/MM/dd"));

                // A non-null row2 means the customer has a log entry for the date, so the screen
                // switches to check-out mode. For an explicitly chosen entry whose out time is
                // set, check-out is hidden and the old record's name and HH:mm in/out times are
                // shown instead.
                DataRow row2 = Helper.GetCheckInCustomerDataRow(cus_auto_id, aDateTime.Value.Date, pCustomerLogAutoID);
                if (row2 != null)
                {
                    aCheckIn.Visible = false;
                    aCheckOut.Visible = true;
                    aCustomerSign.Visible = true;
                    if (pCustomerLogAutoID > 0)
                    {
                        if (row2.IsNull("clog_out_datetime")) 
                        {
                            aCheckOut.Visible = true;
                        }
                        else
                        {
                            aCheckOut.Visible = false;
                            aOldRecordMessage.Text = string.Format(@"已 Check Out。
舊記錄: {2} {0:HH:mm} - {1:HH:mm}",
                                row2["clog_in_datetime"],
                                row2["clog_out_datetime"],
                                aCustomerName.Text
                                );
                            aOldRecordMessage.Visible = true;
                        }
                    }

                    // CustomerLogAutoID must be set here, before RefreshCommandPanel runs at the
                    // end, because LoadCustomerSchedule filters today's rows by it.
                    CustomerLogAutoID = Convert.ToInt64(row2["_auto_id"]);

                    // The message shows only the check-in time when there is no booking, and
                    // otherwise the course name, booked start and end times, and check-in time.
                    if (row2.IsNull("csb_book_start"))
                    {
                        vMessage += string.Format(@"登入時間: {0}", Convert.ToDateTime(row2["clog_in_datetime"]).ToString("HH:mm"));
                    }
                    else
                    {
                        vMessage += string.Format(@"{0}<br>{1} - {2}<br><br>登入時間: {3}",
                            row2["cou_name"],
                            Convert.ToDateTime(row2["csb_book_start"]).ToString("HH:mm"),
                            Convert.ToDateTime(row2["csb_book_end"]).ToString("HH:mm"),
                            Convert.ToDateTime(row2["clog_in_datetime"]).ToString("HH:mm")
                            );
                    }

                    if (!string.IsNullOrEmpty(row2["clog_locker_no"].ToString()))
                    {
                        vMessage += string.Format(@"<br>儲物櫃: {0}", row2["clog_locker_no"]);
                    }

                    // In check-out mode, key change and return are enabled and the locker box is
                    // captioned for returning a locker.
                    aChangeKey.Enabled = true;
                    aReturnKey.Enabled = true;

                    aLockerCaption.Text = "退還儲物櫃:";
                }
                else
                {
                    // Check-in mode: key buttons and course add are disabled and the locker box is
                    // captioned for borrowing.
                    aCheckIn.Visible = true;
                    aCheckOut.Visible = false;
                    aCustomerSign.Visible = false;

                    aChangeKey.Enabled = false;
                    aReturnKey.Enabled = false;

                    aLockerCaption.Text = "借用儲物櫃:";

                    aCourseAdd.Enabled = false;
                }

                // Without a membership the info text turns red. If the customer is also not
                // checked in, check-in is hidden and a warning dialog appears. A found membership
                // shows its name and start and end dates in blue.
                DataRow rowMem = Helper.GetLatestMembership(CustomerAutoID, aDateTime.Value.Date);
                if (rowMem == null)
                {
                    aCustomerMembershipInfo.Text = "沒有會籍。";
                    aCustomerMembershipInfo.ForeColor = Color.Red;
                    aCustomerMembershipInfo.Visible = true;

                    if (row2 == null)
                    {
                        aCheckIn.Visible = false;
                        aCustomerMembershipInfo.Text = "沒有會籍，不能 Check In！";
                        Common.ShowMessage("沒有會籍不能 Check In！", IxraFen.General.Message.MessageType.Warning);
                    }
                }
                else
                {
                    aCustomerMembershipInfo.Text = string.Format("{0}\r\n{1:yyyy/MM/dd} - {2:yyyy/MM/dd}", rowMem["mem_name"], rowMem["cme_startdate"], rowMem["cme_enddate"]);
                    aCustomerMembershipInfo.ForeColor = Color.RoyalBlue;
                    aCustomerMembershipInfo.Visible = true;
                }

                aCustomerDetails.LoadData(CustomerAutoID);

                aImage.Image = Helper.GetCustomerImage(cus_auto_id);
            }
            else
            {
                ClearCustomer();
            }

            // Both refreshes run even when the customer was not found, so the grids match the
            // cleared state.
            RefreshCommandPanel();

            RefreshTodayInfo();

            Loading = false;
        }
        public void RefreshTodayInfo()
        {
            LoadCustomerLog();

            LoadCustomerEvent();
        }
        #endregion
        #region --Screen Function--
        /// <summary>
        /// Creates a new screen, runs Init while Loading is true, loads today's log and events, and
        /// shows the screen in a modal editform. It returns true only when the dialog closes with
        /// DialogResult.OK.
        /// </summary>
        public static bool ShowEditForm()
        {
            bool vRefresh = false;

            CheckInOutMainScreen _Edit = new CheckInOutMainScreen();
            _Edit.Loading = true;
            _Edit.Init();
            _Edit.Loading = false;
            _Edit.RefreshTodayInfo();

            using (editform _ListForm = new editform())
            {
                _ListForm.ButtonPanelDockStyle = DockStyle.Bottom;
                _ListForm.Text = "報到管理";
                // KeyPreview lets the form see keys before the focused control. Esc, F4, F5, F6
                // and F7 then act as shortcuts whichever field has focus.
                _ListForm.KeyPreview = true;
                _ListForm.KeyDown += new KeyEventHandler(delegate(object sender, KeyEventArgs e)
                {
                    if (e.KeyCode == Keys.Escape)
                    {
                        _Edit.PressClearButton();
                        e.Handled = true;
                    }
                    else if (e.KeyCode == Keys.F4)
                    {
                        _Edit.PressMemberInfo();
                        e.Handled = true;
                    }
                    else if (e.KeyCode == Keys.F5)
                    {
                        _Edit.PressCheckIn();
                        e.Handled = true;
                    }
                    else if (e.KeyCode == Keys.F6)
                    {
                        _Edit.PressCourseInfo();
                        e.Handled = true;
                    }
                    else if (e.KeyCode == Keys.F7)
                    {
                        _Edit.PressCheckOut();
                        e.Handled = true;
                    }
                });
                _ListForm.HideButtonPanel();
                _ListForm.RefreshButton();

                _ListForm.AddContent(_Edit, true);
                _ListForm.FormBorderStyle = FormBorderStyle.Sizable;
                // Maximising happens in Shown, after the form first appears.
                _ListForm.Shown += new EventHandler(delegate
                {
                    _ListForm.WindowState = FormWindowState.Maximized;
                });
                // The screen's timer is stopped when the form closes.
                _ListForm.FormClosing += new FormClosingEventHandler(delegate
                {
                    _Edit.StopTimer();
                });

                if (_ListForm.ShowDialog() == DialogResult.OK)
                {
                    vRefresh = true;
                }
            }

            return vRefresh;
        }

        #endregion
        #region --Controls Event Process--
        /// <summary>
        /// Enter runs the search button. Escape clears the screen only when aClear is enabled and
        /// is always marked handled.
        /// </summary>
        private void OnKeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                aSearch.PerformClick();
            }
            else if (e.KeyCode == Keys.Escape)
            {
                if (aClear.Enabled)
                    ClearData();
                e.Handled = true;
            }
        }
        /// <summary>
        /// After clearing, focus returns to the barcode box for the next scan.
        /// </summary>
        private void aClear_Click(object sender, EventArgs e)
        {
            ClearData();
            aBarCode.Focus();
        }
        #endregion

        public void PressClearButton()
        {
            aClear.PerformClick();
        }

        public void PressCheckIn()
        {
            aCheckIn.PerformClick();
        }

        /// <summary>
        /// Check-out runs only when the button is both enabled and visible and the user confirms
        /// the question dialog with OK.
        /// </summary>
        public void PressCheckOut()
        {
            if (aCheckOut.Enabled && aCheckOut.Visible)
            {
                if (Common.ShowMessage("是否確定 Check Out?", IxraFen.General.Message.MessageType.Question) == DialogResult.OK)
                {
                    aCheckOut.PerformClick();
                }
            }
        }

        public void PressMemberInfo()
        {
            aLogShowCustomer.PerformClick();
        }

        public void PressCourseInfo()
        {
            aLogShowSchedule.PerformClick();
        }

        /// <summary>
        /// Clearing and the command panel refresh run while Loading is true. Today's log and events
        /// are reloaded after Loading is reset.
        /// </summary>
        public void ClearData()
        {
            Loading = true;
            ClearCustomer();
            RefreshCommandPanel();
            Loading = false;

            RefreshTodayInfo();
        }

        /// <summary>
        /// Reports whether the locker number in aLocker lets the current action go ahead, and shows
        /// the reason in aLocker's status label. An empty box returns true and shows nothing.
        /// Colours come from settings, with light green for an allowed result and light red for a
        /// disabled or warning result as defaults.
        /// </summary>
        public bool CheckLockerStatus()
        {
            bool vEnableCheckOut = false;

            Color clrFore = Common.TransformColor(Common.GetSetting("lock_forecolor", ""), Color.Black);
            Color clrBack = Common.TransformColor(Common.GetSetting("lock_backcolor", ""), Color.FromArgb(0x80, 0xff, 0x80));

            Color clrForeDis = Common.TransformColor(Common.GetSetting("lock_disablefore", ""), Color.Black);
            Color clrBackDis = Common.TransformColor(Common.GetSetting("lock_disableback", ""), Color.FromArgb(0xff, 0xc0, 0xc0));

            Color clrForeWarn = Common.TransformColor(Common.GetSetting("lock_warnfore", ""), Color.Black);
            Color clrBackWarn = Common.TransformColor(Common.GetSetting("lock_warnback", ""), Color.FromArgb(0xff, 0xc0, 0xc0));

            if (string.IsNullOrEmpty(aLocker.Text))
            {
                vEnableCheckOut = true;
            }
            else
            {
                // A locker that exists but is disabled, or that has rows from
                // GetLockerOutDataTable for this customer, fails at once. These early returns skip
                // the focus and select-all at the end.
                long vLockerAutoID = rental.Master.DB.Helper.GetLockerAutoID(aLocker.Text);
                if (vLockerAutoID > 0)
                {
                    if (!rental.Master.DB.Helper.GetLockerEnabled(vLockerAutoID))
                    {
                        aLockerStatus.Text = "儲物櫃已停用";
                        aLockerStatus.ForeColor = clrForeDis;
                        aLockerStatus.BackColor = clrBackDis;
                        aLockerStatus.Visible = true;
                        return false;
                    }

                    DataTable vLockerOutCheckDataTable = rental.Master.DB.Helper.GetLockerOutDataTable(vLockerAutoID, CustomerAutoID);
                    if (vLockerOutCheckDataTable.Rows.Count > 0)
                    {
                        aLockerStatus.Text = "已租用儲物櫃";
                        aLockerStatus.ForeColor = clrForeWarn;
                        aLockerStatus.BackColor = clrBackWarn;
                        aLockerStatus.Visible = true;
                        return false;
                    }
                }

                // For a customer checked in today, only the locker recorded on the log entry
                // passes, compared case-insensitively. Any other number fails, with one message
                // when a different locker is recorded and another when none is.
                DataRow rowLock = rental.Master.DB.Helper.GetCheckInCustomerDataRow(CustomerAutoID, aDateTime.Value.Date, -1);
                if (rowLock != null)
                {
                    if (string.Compare(aLocker.Text, rowLock["clog_locker_no"].ToString(), true) == 0)
                    {
                        aLockerStatus.Text = "可以退還儲物櫃";
                        aLockerStatus.ForeColor = clrFore;
                        aLockerStatus.BackColor = clrBack;
                        aLockerStatus.Visible = true;
                        return true;
                    }
                    else if (!string.IsNullOrEmpty(rowLock["clog_locker_no"].ToString()))
                    {
                        aLockerStatus.Text = "不是借出的儲物櫃";
                        aLockerStatus.ForeColor = clrForeWarn;
                        aLockerStatus.BackColor = clrBackWarn;
                        aLockerStatus.Visible = true;
                        return false;
                    }
                    else
                    {
                        aLockerStatus.Text = "沒有借出儲物櫃";
                        aLockerStatus.ForeColor = clrForeWarn;
                        aLockerStatus.BackColor = clrBackWarn;
                        aLockerStatus.Visible = true;
                        return false;
                    }
                }
                else
                {
                    // For a customer not yet checked in, a known locker passes only when
                    // GetLockerOutData reports it free. An unknown number fails.
                    if (vLockerAutoID > 0)
                    {
                        bool vCheckLocker = rental.Master.DB.Helper.GetLockerOutData(vLockerAutoID, CustomerAutoID, true);

                        if (vCheckLocker)
                        {
                            aLockerStatus.Text = "使用中";
                            aLockerStatus.ForeColor = clrForeWarn;
                            aLockerStatus.BackColor = clrBackWarn;
                        }
                        else
                        {
                            vEnableCheckOut = true;
                            aLockerStatus.Text = "閒置中";
                            aLockerStatus.ForeColor = clrFore;
                            aLockerStatus.BackColor = clrBack;
                        }
                    }
                    else
                    {
                        aLockerStatus.Text = "沒有此編號";
                        aLockerStatus.ForeColor = clrForeWarn;
                        aLockerStatus.BackColor = clrBackWarn;
                    }
                }

                // The label stays visible and the text is selected, so the next typed number
                // replaces it.
                aLockerStatus.Visible = true;
                aLocker.Focus();
                aLocker.SelectAll();
            }

            return vEnableCheckOut;
        }
        /// <summary>
        /// Enter runs the locker check. Any other key hides the status, so an old result is not
        /// shown while a new number is typed.
        /// </summary>
        private void aLocker_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                CheckLockerStatus();
            }
            else
            {
                aLockerStatus.Visible = false;
            }
        }
    }
}
