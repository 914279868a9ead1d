/*
 * Gathers booking and usage totals for one customer on one course from the database and answers
 * questions about them. LoadData must run first: it reads the course size and calculation type and
 * counts the course's bookings. When the customer id is positive, it also fills a view of the
 * customer's booked schedules and the purchased, booked, hour and attended totals. IsBooked and
 * GetBookedDataRow search that view by date and course. The count and string helpers combine the
 * totals, choosing hour or class figures by CalculateType, and GetCourseRemainList spreads the
 * used amount over the customer's registrations oldest first. Static helpers run standalone
 * queries and deletes, and the static Event class caches the event rows for one type id so it can
 * look up the first or last matching start date.
 */
using System;
using System.Data;
using System.Collections.Generic;

namespace rental
{
    /// <summary>
    /// Holds the totals and booked rows for the course and customer last passed to LoadData, so one
    /// instance describes one pair at a time.
    /// </summary>
    public class CourseBookingScheduleInfo
    {
        /// <summary>
        /// Set to -1 by the constructor; LoadData overwrites this, CustomerAutoID and DateTime from
        /// its arguments.
        /// </summary>
        public long CourseAutoID { get; set; }
        /// <summary>
        /// When set, LoadData limits TotalScheduleBook and CurrentCustomerBook to that calendar
        /// day; null means all dates.
        /// </summary>
        public DateTime? DateTime { get; set; }
        public long CustomerAutoID { get; set; }
        /// <summary>
        /// Decides whether GetTotalUsedCount returns hour totals or class totals; defaults to Class
        /// and is replaced from the course type when the course row is found.
        /// </summary>
        public CourseCalculateType CalculateType { get; set; }

        /// <summary>
        /// Course capacity from cou_size; stays 0 when the course row is missing.
        /// </summary>
        public decimal TotalScheduleSize { get; set; }
        /// <summary>
        /// Number of booking rows on the course, counted across all customers.
        /// </summary>
        public decimal TotalScheduleBook { get; set; }
        /// <summary>
        /// Sum of cor_count over all of the customer's registrations for the course; used as the
        /// denominator in GetCustomerTotalString and GetRemainCount.
        /// </summary>
        public decimal TotalCustomerCount { get; set; }
        /// <summary>
        /// Sum of csb_count_section over the customer's bookings on the course that join to a
        /// registration row.
        /// </summary>
        public decimal TotalCustomerBook { get; set; }
        /// <summary>
        /// Sum of csh_count_section over CustomerSchedule rows whose csh_cpro_auto_id is null or
        /// not positive, so entries linked to a customer product are left out.
        /// </summary>
        public decimal TotalCustomerAttend { get; set; }
        /// <summary>
        /// Each booking's minutes are divided by 60 and rounded to one decimal before summing, e.g.
        /// 10:00 to 11:20 is 80/60 = 1.333, counted as 1.3.
        /// </summary>
        public decimal TotalCustomerBookHours { get; set; }
        /// <summary>
        /// Read from CustomerSchedule with the same filters as TotalCustomerAttend.
        /// </summary>
        public decimal TotalCustomerAttendHours { get; set; }

        /// <summary>
        /// Read with top 1 ordered by cor_register_date descending, from cor_count_section.
        /// </summary>
        public decimal NoCustomerSection { get; set; } //剩餘堂數(只取一筆,最近一次購買)

        /// <summary>
        /// Uses the same course and optional day filter as TotalScheduleBook plus the customer id,
        /// but sums csb_count_section instead of counting rows.
        /// </summary>
        public decimal CurrentCustomerBook { get; set; } //指定人員在此時間上課的堂數

        /// <summary>
        /// Filled only when LoadData runs with a positive customer id: that customer's schedule
        /// rows joined to their bookings, limited to the course when its id is positive.
        /// </summary>
        private DataTable BookedDataTable = null;
        /// <summary>
        /// Sorted on cos_date then cos_cou_auto_id, so Find takes a two-value key in that order.
        /// </summary>
        private DataView BookedDataView = null; //用來找指定時間是否有客人預約

        /// <summary>
        /// Starts with no customer and no course, so IsBooked and GetBookedDataRow return their
        /// empty results until LoadData sets a positive customer.
        /// </summary>
        public CourseBookingScheduleInfo()
        {
            this.CustomerAutoID = -1;
            this.CourseAutoID = -1;
            this.DateTime = null;
            this.CalculateType = CourseCalculateType.Class;
            ClearData();
        }

        /// <summary>
        /// Resets six counters; the hour totals and NoCustomerSection are left as they are.
        /// </summary>
        public void ClearData()
        {
            TotalScheduleSize = 0;
            TotalScheduleBook = 0;
            TotalCustomerCount = 0;
            TotalCustomerBook = 0;
            TotalCustomerAttend = 0;
            CurrentCustomerBook = 0;
        }

        /// <summary>
        /// Overload that drops the booking id found by the full version.
        /// </summary>
        public bool IsBooked(DateTime pDate, long pCourseAutoID)
        {
            long tScheduleBookingAutoID = -1;
            return IsBooked(pDate, pCourseAutoID, ref tScheduleBookingAutoID);
        }
        
        /// <summary>
        /// Finds a booking by exact date and course id; Find compares whole DateTime values, so a
        /// time part on either side prevents a match. On a hit the booking id is written to
        /// pScheduleBookingAutoID; on a miss it is left unchanged and false is returned. With no
        /// positive customer the view is not searched.
        /// </summary>
        public bool IsBooked(DateTime pDate, long pCourseAutoID, ref long pScheduleBookingAutoID)
        {
            bool Result = false;
            if (this.CustomerAutoID > 0)
            {
                // Key order must follow the Sort set in LoadData: date first, then course id.
                int rowindex = this.BookedDataView.Find(new object[] { pDate, pCourseAutoID });
                if (rowindex >= 0)
                {
                    pScheduleBookingAutoID = Convert.ToInt64(this.BookedDataView[rowindex]["csb_auto_id"]);
                    Result = true;
                }
            }
            return Result;
        }

        /// <summary>
        /// Same lookup as IsBooked, but returns the underlying DataRow, or null when no customer is
        /// set or no row matches.
        /// </summary>
        public DataRow GetBookedDataRow(DateTime pDate, long pCourseAutoID)
        {
            DataRow Result = null;
            if (this.CustomerAutoID > 0)
            {
                int rowindex = this.BookedDataView.Find(new object[] { pDate, pCourseAutoID });
                if (rowindex >= 0)
                {
                    Result = this.BookedDataView[rowindex].Row;
                }
            }
            return Result;
        }

        /// <summary>
        /// Hours are returned when CalculateType is Hour and class counts otherwise; pIsAttend
        /// picks attended figures over booked ones.
        /// </summary>
        public decimal GetTotalUsedCount(bool pIsAttend)
        {
            decimal Result = new decimal();
            if (CalculateType == CourseCalculateType.Hour)
                Result = pIsAttend ? this.TotalCustomerAttendHours : this.TotalCustomerBookHours;
            else
                Result = pIsAttend ? this.TotalCustomerAttend : this.TotalCustomerBook;
            return Result;
        }

        /// <summary>
        /// Formats used against purchased with one decimal each, e.g. 3 used of 10 gives "3.0 /
        /// 10.0" under a culture with a dot separator.
        /// </summary>
        public string GetCustomerTotalString(bool pIsAttend)
        {
            string Result = "{0:f1} / {1:f1}";
            decimal tUsedCount = GetTotalUsedCount(pIsAttend);
            return string.Format(Result, tUsedCount, this.TotalCustomerCount);
        }

        /// <summary>
        /// Purchased minus used; goes negative when more has been used than bought, e.g. 10 bought
        /// and 12 booked gives -2.
        /// </summary>
        public decimal GetRemainCount(bool pIsAttend)
        {
            decimal tUsedCount = GetTotalUsedCount(pIsAttend);
            return this.TotalCustomerCount - tUsedCount;
        }

        /// <summary>
        /// One registration's share: its purchased count and the part of the used total assigned to
        /// it.
        /// </summary>
        public class CourseRemainInfo
        {
            public long CourseAutoID = -1;
            public long CourseRegisterAutoID = -1;
            public decimal TotalCount = 0;
            public decimal UsedCount = 0;
        }

        /// <summary>
        /// Loads the customer's registrations for the course oldest first and hands out the used
        /// total in that order, filling each up to its own count before moving to the next.
        /// </summary>
        public List<CourseRemainInfo> GetCourseRemainList(bool pIsAttend)
        {
            List<CourseRemainInfo> Result = new List<CourseRemainInfo>();
            string cmdText = string.Format(@"select Course._auto_id, CourseRegister._auto_id as cor_auto_id
                                                        , CourseRegister.cor_count as totalcount
                                                        , CourseType.cot_calculate_type
                                                        from CourseRegister
                                                        inner join Course on Course._auto_id = CourseRegister.cor_cou_auto_id 
                                                        inner join CourseType on Course.cou_cot_auto_id = CourseType._auto_id 
                                                        where CourseRegister.cor_cus_auto_id = {0} 
                                                        and CourseRegister.cor_cou_auto_id = {1}
                                                        order by CourseRegister.cor_register_date
                                                        ", this.CustomerAutoID, this.CourseAutoID);
            DataTable tData = Common.DBController.Fill(cmdText);
            // Taken from the totals already loaded, so LoadData must have run for the same
            // customer and course.
            decimal tUsedCount = GetTotalUsedCount(pIsAttend);
            foreach (DataRow row in tData.Rows)
            {
                CourseRemainInfo csi = new CourseRemainInfo()
                {
                     CourseAutoID = this.CourseAutoID
                    ,CourseRegisterAutoID = Convert.ToInt64(row["cor_auto_id"])
                    ,TotalCount = Convert.ToDecimal(row["totalcount"])
                    ,UsedCount = 0
                };
                // Example: 7 used, with registrations of 5 then 10. The first gets 5 and 2 carries
                // over; the second gets 2 and the carry becomes 0, so later rows keep UsedCount 0.
                // Any amount beyond the sum of all counts is not shown in the list.
                if (tUsedCount > 0)
                {
                    // The used amount left after filling this registration; zero or less means the
                    // rest fits here.
                    decimal tRemainCount = tUsedCount - csi.TotalCount;
                    if (tRemainCount <= 0)
                    {
                        csi.UsedCount = tUsedCount;
                        tUsedCount = 0;
                    }
                    else
                    {
                        csi.UsedCount = csi.TotalCount;
                        tUsedCount = tRemainCount;
                    }
                }
                Result.Add(csi);
            }
            return Result;
        }

        /// <summary>
        /// True when any CustomerSchedule row points at a CustomerProduct whose cpro_inv_auto_id is
        /// the given invoice id.
        /// </summary>
        public static bool IsCouponUsed(long pInvoiceAutoID)
        {
            bool result = false;
            string cmdText = string.Format( @"select CustomerSchedule._auto_id from 
                                                CustomerProduct 
                                                inner join CustomerSchedule on CustomerSchedule.csh_cpro_auto_id = CustomerProduct._auto_id
                                                where cpro_inv_auto_id = {0}", pInvoiceAutoID);
            DataTable myTable = Common.DBController.Fill(cmdText);
            result = myTable.Rows.Count > 0;
            return result;
        }

        /// <summary>
        /// Sets csh_cpro_auto_id to -1 on every schedule row that points at the product, which puts
        /// those rows back into TotalCustomerAttend's filter. Returns what ExecuteQuery reports.
        /// </summary>
        public static bool RemoveCustomerScheduleCoupon(long pCustomerProductAutoID)
        {
            bool result = false;
            string cmdText = string.Format(@"update CustomerSchedule set csh_cpro_auto_id = -1 where csh_cpro_auto_id = {0}", pCustomerProductAutoID);
            result = Common.DBController.ExecuteQuery(cmdText);
            return result;
        }

        /// <summary>
        /// Finds a booking for the registration id and deletes its coach links, the booking, then
        /// the schedule. Rows that refer to the schedule are removed before the schedule itself.
        /// With no booking found nothing is deleted and false is returned; otherwise the result is
        /// that of the last delete.
        /// </summary>
        public static bool RemoveRegisterBooking(long pBookRegisterAutoID)
        {
            bool result = false;
            string cmdText = string.Format(@"select * from CourseScheduleBooking where csb_cor_auto_id = {0}", pBookRegisterAutoID);
            DataTable myTable = Common.DBController.Fill(cmdText);
            if (myTable.Rows.Count > 0)
            {
                // Only row 0 is read, so each call removes at most one booking.
                long tBooingAutoID = Convert.ToInt64(myTable.Rows[0]["_auto_id"]);
                long tScheduleAutoID = Convert.ToInt64(myTable.Rows[0]["csb_cos_auto_id"]);
                result = Common.DBController.ExecuteQuery(string.Format(@"delete from CourseScheduleCoach where csc_cos_auto_id = {0}", tScheduleAutoID));
                result = Common.DBController.ExecuteQuery(string.Format(@"delete from CourseScheduleBooking where _auto_id = {0}", tBooingAutoID));
                result = Common.DBController.ExecuteQuery(string.Format(@"delete from CourseSchedule where _auto_id = {0}", tScheduleAutoID));
            }
            return result;
        }

        #region 冷熱敷邏輯 傳入 Customer和COurse 還有 _auto_id  在找出剩餘的sql 判斷剩於堂數 

        /// <summary>
        /// Returns the id of the newest registration for the customer and course that started on or
        /// before pDate and has no expiry or expires on or after it, or -1 when none qualifies. The
        /// date is compared as a yyyy/MM/dd string literal.
        /// </summary>
        public static long GetLastRemainScheduleAutoID(long pCustomerAutoID, long pCourseAutoID, DateTime pDate)
        {
            long result = -1;
            string cmdText = string.Format(@"select CourseRegister._auto_id
                                                        , CourseRegister.cor_count as totalcount
                                                        , (select isnull(sum(CourseScheduleBooking.csb_count_section),0) from CourseScheduleBooking where CourseScheduleBooking.csb_cor_auto_id = CourseRegister._auto_id) as bookcount
                                                        from CourseRegister
                                                        inner join Course on Course._auto_id = CourseRegister.cor_cou_auto_id 
                                                        inner join CourseType on Course.cou_cot_auto_id = CourseType._auto_id 
                                                        where CourseRegister.cor_cus_auto_id = {0} and CourseRegister.cor_cou_auto_id = {1}
                                                        and CourseRegister.cor_register_date <= '{2}' 
                                                        and (CourseRegister.cor_expiry_date is null or CourseRegister.cor_expiry_date >= '{2}')
                                                        order by CourseRegister.cor_register_date desc
                                                        ", pCustomerAutoID, pCourseAutoID, pDate.ToString("yyyy/MM/dd"), 1);
            DataTable tData = Common.DBController.Fill(cmdText);
            // Rows come newest first, so the loop takes the first row and stops.
            foreach (DataRow row in tData.Rows)
            {
                result = Convert.ToInt64(row["_auto_id"]);
                break;
            }
            return result;
        }
        #endregion 冷熱敷邏輯 傳入 Customer和COurse 還有 _auto_id  在找出剩餘的sql 判斷剩於堂數 

        /// <summary>
        /// Must be called before the lookup and total methods. Course-level values are filled for
        /// any ids. Customer-level values and the booked view are filled only when pCustomerAutoID
        /// is positive.
        /// </summary>
        public void LoadData(long pCourseAutoID, long pCustomerAutoID, DateTime? pDateTime = null)
        {
            this.CourseAutoID = pCourseAutoID;
            this.CustomerAutoID = pCustomerAutoID;
            this.DateTime = pDateTime;
            // Clears counters before the queries refill them, so a later customer does not keep an
            // earlier customer's totals.
            ClearData();

            string scheduleWhere = "";
            string queryString = "";
            
            DataTable tData = Common.DBController.Fill(string.Format(@"select Course.cou_size, CourseType.cot_calculate_type from Course 
                                                                            left join CourseType on CourseType._auto_id = Course.cou_cot_auto_id 
                                                                            where Course._auto_id = {0}", this.CourseAutoID)); 
            // When the course row is missing, size stays 0 and CalculateType keeps its previous
            // value.
            if (tData.Rows.Count > 0)
            {
                this.TotalScheduleSize = Convert.ToDecimal(tData.Rows[0]["cou_size"]);
                // Unboxing cast straight to the enum, so the column value must be boxed as the
                // enum's underlying type.
                this.CalculateType = (CourseCalculateType)tData.Rows[0]["cot_calculate_type"];
            }

            // The day filter applies only to the course-wide count and CurrentCustomerBook below.
            if (this.DateTime != null)
            {
                scheduleWhere = string.Format(@" and CourseSchedule.cos_date = '{0}' ", this.DateTime.Value.ToString("yyyy/MM/dd"));
            }
            queryString = string.Format(@"select isnull(count( CourseScheduleBooking._auto_id ),0) as totalcount from CourseScheduleBooking 
                                                                                        inner join CourseSchedule on CourseSchedule._auto_id = CourseScheduleBooking.csb_cos_auto_id
                                                                                        where CourseSchedule.cos_cou_auto_id = {0}
                                                                                        {1}", this.CourseAutoID, scheduleWhere);
            // Counts booking rows, not sections, across all customers on the course.
            this.TotalScheduleBook = (decimal)Common.DBController.ExecuteScalar<Int32>(queryString);

            if (this.CustomerAutoID > 0)
            {
                // Appends the customer to the day filter, so CurrentCustomerBook covers the same
                // day, or all days when DateTime is null.
                scheduleWhere += string.Format(@" and csb_cus_auto_id = {0} ", this.CustomerAutoID);
                queryString = string.Format(@"select isnull(sum( CourseScheduleBooking.csb_count_section ),0) as totalcount from CourseScheduleBooking 
                                                                                        inner join CourseSchedule on CourseSchedule._auto_id = CourseScheduleBooking.csb_cos_auto_id
                                                                                        where CourseSchedule.cos_cou_auto_id = {0}
                                                                                        {1}", this.CourseAutoID, scheduleWhere);
                this.CurrentCustomerBook = Common.DBController.ExecuteScalar<decimal>(queryString);
               
                // Filter restarts empty: the booked view covers all dates and is limited to the
                // course only when its id is positive. With a course id of 0 or less, it holds
                // every booking of the customer.
                scheduleWhere = "";
                if (this.CourseAutoID > 0)
                {
                    scheduleWhere = string.Format(@" and CourseScheduleBooking.csb_cou_auto_id = {0} ", this.CourseAutoID);
                }
                queryString = string.Format(@"select CourseSchedule.*
                                                        , CourseScheduleBooking._auto_id as csb_auto_id
                                                        , CourseScheduleBooking.csb_book_start, CourseScheduleBooking.csb_book_end 
                                                        , CourseScheduleBooking.csb_book_datetime, CourseScheduleBooking.csb_book_method
                                                        from CourseSchedule
                                                        inner join CourseScheduleBooking on CourseSchedule._auto_id = CourseScheduleBooking.csb_cos_auto_id
                                                        where CourseScheduleBooking.csb_cus_auto_id = {0}
                                                        {1}
                                                        ", this.CustomerAutoID, scheduleWhere);
                this.BookedDataTable = Common.DBController.Fill(queryString);
                this.BookedDataView = new DataView(this.BookedDataTable);
                // Must match the key order used by IsBooked and GetBookedDataRow.
                this.BookedDataView.Sort = "cos_date, cos_cou_auto_id";

                // Left empty for the registration and booking totals below, so they cover all
                // dates.
                scheduleWhere = "";
                if (this.DateTime != null)
                {
                    //商品區間
                }
                queryString = string.Format(@"select isnull(sum( CourseRegister.cor_count ),0) as totalcount
                                                                                            from CourseRegister
                                                                                            inner join Course on Course._auto_id = CourseRegister.cor_cou_auto_id 
                                                                                            inner join CourseType on Course.cou_cot_auto_id = CourseType._auto_id 
                                                                                            where CourseRegister.cor_cus_auto_id = {0} and CourseRegister.cor_cou_auto_id = {1}
                                                                                            {2}
                                                                                            ", this.CustomerAutoID, this.CourseAutoID, scheduleWhere, 1);
                // Total purchased over every registration, with no date limit.
                this.TotalCustomerCount = Common.DBController.ExecuteScalar<decimal>(queryString);

                queryString = string.Format(@"select top 1 isnull(CourseRegister.cor_count_section,0) as totalcount
                                                                                            from CourseRegister
                                                                                            inner join Course on Course._auto_id = CourseRegister.cor_cou_auto_id 
                                                                                            inner join CourseType on Course.cou_cot_auto_id = CourseType._auto_id 
                                                                                            where CourseRegister.cor_cus_auto_id = {0} and CourseRegister.cor_cou_auto_id = {1}
                                                                                            {2}
                                                                                            order by cor_register_date desc
                                                                                            ", this.CustomerAutoID, this.CourseAutoID, scheduleWhere, 1);
                this.NoCustomerSection = Common.DBController.ExecuteScalar<decimal>(queryString);

                queryString = string.Format(@"select isnull(sum( CourseScheduleBooking.csb_count_section ),0) as totalcount from CourseScheduleBooking 
                                                                                        inner join CourseSchedule on CourseSchedule._auto_id = CourseScheduleBooking.csb_cos_auto_id
                                                                                        inner join CourseRegister on CourseRegister._auto_id = CourseScheduleBooking.csb_cor_auto_id
                                                                                        where CourseScheduleBooking.csb_cou_auto_id = {0}
                                                                                        and CourseScheduleBooking.csb_cus_auto_id = {1} 
                                                                                        {2}
                                                                                        ", this.CourseAutoID, this.CustomerAutoID, scheduleWhere);
                // The inner join to CourseRegister keeps only bookings tied to an existing
                // registration, unlike CurrentCustomerBook.
                this.TotalCustomerBook = Common.DBController.ExecuteScalar<decimal>(queryString);

                // Rounding happens per booking before the sum, so three 20-minute bookings give
                // 0.3 each and 0.9 in total rather than 1.0.
                queryString = string.Format(@"select isnull(sum( round( CONVERT(decimal(18,4), DATEDIFF( minute, CourseScheduleBooking.csb_book_start , CourseScheduleBooking.csb_book_end ))/60 ,1) ),0) as totalcount from CourseScheduleBooking 
                                                                                        inner join CourseSchedule on CourseSchedule._auto_id = CourseScheduleBooking.csb_cos_auto_id
                                                                                        inner join CourseRegister on CourseRegister._auto_id = CourseScheduleBooking.csb_cor_auto_id
                                                                                        where CourseScheduleBooking.csb_cou_auto_id = {0}
                                                                                        and CourseScheduleBooking.csb_cus_auto_id = {1} 
                                                                                        {2}
                                                                                        ", this.CourseAutoID, this.CustomerAutoID, scheduleWhere);
                this.TotalCustomerBookHours = Common.DBController.ExecuteScalar<decimal>(queryString);

                // Cleared again so the attendance totals span all dates.
                scheduleWhere = "";
                queryString = string.Format(@"select isnull(sum( CustomerSchedule.csh_count_section ),0) as totalcount
                                                                                        from CustomerSchedule
                                                                                        where csh_cus_auto_id = {0}
                                                                                        and csh_cou_auto_id = {1}
                                                                                        and isnull(csh_cpro_auto_id,0) <= 0
                                                                                        {2}
                                                                                        ", this.CustomerAutoID, this.CourseAutoID, scheduleWhere);
                // Only entries with no positive csh_cpro_auto_id count here.
                this.TotalCustomerAttend = Common.DBController.ExecuteScalar<decimal>(queryString);

                queryString = string.Format(@"select isnull(sum( CustomerSchedule.csh_count_section ),0) as totalcount
                                                                                        from CustomerSchedule
                                                                                        where csh_cus_auto_id = {0}
                                                                                        and csh_cou_auto_id = {1}
                                                                                        and isnull(csh_cpro_auto_id,0) <= 0
                                                                                        {2}
                                                                                        ", this.CustomerAutoID, this.CourseAutoID, scheduleWhere);
                this.TotalCustomerAttendHours = Common.DBController.ExecuteScalar<decimal>(queryString);
            }
        }
    }

    /// <summary>
    /// Field holder for one schedule slot: date, start and end times, course id, text fields and
    /// the source row in Data. It has no logic, and its defaults are -1, empty strings and null.
    /// </summary>
    public class CourseScheduleInfo
    {
        public DateTime Date;
        public DateTime StartTime;
        public DateTime EndTime;
        public long CourseAutoID = -1;
        public string Code = "";
        public string Name = "";
        public string Description = "";
        public DataRow Data = null;
    }

    /// <summary>
    /// Process-wide cache of Event rows for one type id; InitDataTable must run before
    /// GetEventDate, and each later call replaces the cache for all callers.
    /// </summary>
    public static class Event
    {
        private static DataTable _EventDataTable;
        private static DataView _EventDataView;
        public static void InitDataTable(long pFlatAutoID)
        {
            // Rows come back ordered by eve_startdate, and the view is sorted the same way, so
            // index 0 is the earliest start and the last index the latest.
            string sqlQuery = string.Format(@"select * from Event 
                                        where eve_type_auto_id = {0} 
                                        order by eve_startdate
                                        ", Common.ReplaceSqlQuote(pFlatAutoID));
            _EventDataTable = Common.DBController.Fill(sqlQuery);
            _EventDataView = new DataView(_EventDataTable);
            _EventDataView.Sort = "eve_startdate";
        }

        /// <summary>
        /// Filters the cached view to remarks containing pEventName and to optional start-date
        /// bounds. It then returns the earliest start date, or the latest when pUseLastDate is set.
        /// Returns null when nothing matches or the chosen row has no date.
        /// </summary>
        public static DateTime? GetEventDate(DateTime? pStartDate, DateTime? pEndDate, string pEventName, bool pUseLastDate)
        {
            DateTime? tDateTime = null;
            string tFilter = string.Format("eve_remark like '%{0}%'", Common.ReplaceSqlQuote(pEventName));
            if (pStartDate != null)
            {
                tFilter += string.Format(" and eve_startdate >= '{0}' ", pStartDate.Value.ToString("yyyy/MM/dd"));
            }
            if (pEndDate != null)
            {
                // Compares against the day after pEndDate, so events starting at any time on the
                // end date are included.
                tFilter += string.Format(" and eve_startdate < '{0}' ", (pEndDate.Value.AddDays(1)).ToString("yyyy/MM/dd"));
            }
            // RowFilter changes the shared view and stays in place until the next call.
            _EventDataView.RowFilter = tFilter;
            if (_EventDataView.Count > 0)
            {
                if (pUseLastDate)
                {
                    if (!_EventDataView[_EventDataView.Count - 1].Row.IsNull("eve_startdate"))
                    {
                        tDateTime = Convert.ToDateTime(_EventDataView[_EventDataView.Count - 1]["eve_startdate"]);
                    }
                }
                else
                {
                    if (!_EventDataView[0].Row.IsNull("eve_startdate"))
                    {
                        tDateTime = Convert.ToDateTime(_EventDataView[0]["eve_startdate"]);
                    }
                }
            }
            return tDateTime;
        }
    }
}
