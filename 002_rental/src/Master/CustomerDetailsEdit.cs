/*
 * Shows a customer's memberships, course registrations, course bookings, lockers, coupons and
 * event records in six grids on tabs, and queries the database only for the tab that is selected.
 * InitGrid creates each grid and its columns, and it must run before any load, because the grid
 * fields stay null until then. LoadData stores CustomerAutoID. RefreshTabPageData, which also runs
 * on every tab change, calls the one Load method for the selected tab. Each Load method returns
 * early when its grid already has a DataSource, so a tab is filled only once; ClearData nulls
 * every DataSource, which is what lets ReloadData query again.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraGrid;
using Newtonsoft.Json;

namespace rental.Master
{
	public partial class CustomerDetailsEdit : UserControl
	{
		/// <summary>
		/// Applies the shared tab appearance with a 12-point regular font. The grids are not
		/// created here, so InitGrid still has to be called before any data is loaded or cleared.
		/// </summary>
		public CustomerDetailsEdit()
		{
			InitializeComponent();

			Common.SetApperance(aMainTab, Common.GetFont(12f, FontStyle.Regular));
		}
		/// <summary>
		/// Clearing first is what makes the reload happen: without it, the selected tab's Load
		/// method would find a bound DataSource and return at once. Only the selected tab is
		/// queried again; the other tabs stay empty until they are selected.
		/// </summary>
		public void ReloadData()
		{
			this.ClearData();
			RefreshTabPageData();
		}
		/// <summary>
		/// A null DataSource is the flag every Load method checks, so after this call each tab
		/// fetches fresh rows the next time it is shown. This throws NullReferenceException if
		/// InitGrid has not run, because the grid fields are still null.
		/// </summary>
		public void ClearData()
		{
			MembershipGrid.DataSource = null;
			CourseGrid.DataSource = null;
			BookingGrid.DataSource = null;
			LockerGrid.DataSource = null;
			CouponGrid.DataSource= null;
            EventGrid.DataSource= null;
		}
		/// <summary>
		/// Grids that are already bound are not queried again. When switching to another customer,
		/// call ClearData or ReloadData so the earlier customer's rows are replaced. Each Load
		/// method reads the new ID the next time it runs.
		/// </summary>
		public void LoadData(long pCustomerAutoID)
		{
			CustomerAutoID = pCustomerAutoID;
			RefreshTabPageData();
		}
        /// <summary>
        /// Builds the course tab in two passes. The first pass gets a remaining-count list for each
        /// course from CourseBookingScheduleInfo. The second pass loads the registration rows and
        /// matches each one to that list by registration ID to fill the usage columns.
        /// </summary>
        private void LoadCourse()
        {
			if (CourseGrid.DataSource != null) return;
			// Keyed by course ID. Each value is the list GetCourseRemainList returns for that
			// course and this customer, with entries carrying a CourseRegisterAutoID.
			Dictionary<long, List<CourseBookingScheduleInfo.CourseRemainInfo>> _CourseRemainInfo = new Dictionary<long, List<CourseBookingScheduleInfo.CourseRemainInfo>>();
			// This query has no cou_enabled filter, so the dictionary can hold courses that the
			// second query later leaves out of the grid.
			string _SQL = string.Format(@"select distinct CourseRegister.cor_cou_auto_id as cou_auto_id, CourseRegister._auto_id as cor_auto_id from CourseRegister where CourseRegister.cor_cus_auto_id = {0}", CustomerAutoID);
			DataTable _DT_Course = Common.DBController.Fill(_SQL);
			foreach (DataRow _Row in _DT_Course.Rows)
			{
				long _CourseAutoID = Convert.ToInt64(_Row["cou_auto_id"]);
				long _CourseRegisterAutoID = Convert.ToInt64(_Row["cor_auto_id"]);
				CourseBookingScheduleInfo _CourseBookingScheduleInfo = new CourseBookingScheduleInfo();
				_CourseBookingScheduleInfo.LoadData(_CourseAutoID, CustomerAutoID);
				// When the customer has several registrations of the same course, each of those
				// rows recomputes the list, and the last assignment replaces the earlier ones
				// under the same key.
				_CourseRemainInfo[_CourseAutoID] = _CourseBookingScheduleInfo.GetCourseRemainList(true);
			}
			
			// The inner joins drop registrations whose course or course type row is missing.
			// qty_used sums csb_count_section for each registration, and isnull turns a
			// registration with no bookings into 0. Rows come back in ascending register-date
			// order, and the DataView below re-sorts them for display.
			_SQL = string.Format(
                        @"select Course.*
                                            , CourseRegister._auto_id as cor_auto_id
                                            , CourseRegister.cor_qty, CourseRegister.cor_price, CourseRegister.cor_count, CourseRegister.cor_count_section, CourseRegister.cor_expiry_date
                                            , CourseRegister.cor_register_date, CourseRegister.cor_expiry_date
                                            , CourseType.cot_name, CourseType.cot_calculate_type 
                                            , Invoice.inv_code, Invoice.inv_paydate
                                            , (select isnull(sum( CourseScheduleBooking.csb_count_section ),0) from CourseScheduleBooking where CourseScheduleBooking.csb_cou_auto_id = Course._auto_id and CourseScheduleBooking.csb_cor_auto_id = CourseRegister._auto_id) as qty_used
                                            from CourseRegister
                                            inner join Course on Course._auto_id = CourseRegister.cor_cou_auto_id 
                                            inner join CourseType on Course.cou_cot_auto_id = CourseType._auto_id 
                                            left join Invoice on Invoice._auto_id = CourseRegister.cor_inv_auto_id 
                                            where cou_enabled=1 and CourseRegister.cor_cus_auto_id = {0}
                                            order by CourseRegister.cor_register_date, CourseRegister._auto_id, Course.cou_code, Course.cou_name"
						, CustomerAutoID);
            DataTable _DT_CourseRegister = Common.DBController.Fill(_SQL);
            
			// These columns are filled row by row below. qty and qty_remain are strings so they
			// can hold preformatted text such as "3.0 / 10.0".
			_DT_CourseRegister.Columns.Add("coh_auto_id", typeof(long));
			_DT_CourseRegister.Columns.Add("coh_name", typeof(string));
			_DT_CourseRegister.Columns.Add("qty", typeof(string));
			_DT_CourseRegister.Columns.Add("qty_remain", typeof(string));
			_DT_CourseRegister.Columns.Add("type", typeof(string));
			DateTime _Today = Common.DBController.GetSystemDateTime().Date;
            foreach (DataRow _Row in _DT_CourseRegister.Rows)
            {
				long _CourseAutoID = Convert.ToInt64(_Row["_auto_id"]);
				long _CourseRegisterAutoID = Convert.ToInt64(_Row["cor_auto_id"]);
				// Runs one coach query per row and shows only the first coach returned. Rows with
				// no coach keep DBNull in both coach columns.
				DataTable _DT_Coach = DB.Helper.GetCoachByCourse(_CourseAutoID);
				if (_DT_Coach.Rows.Count > 0)
				{
					_Row["coh_auto_id"] = _DT_Coach.Rows[0]["_auto_id"];
					_Row["coh_name"] = _DT_Coach.Rows[0]["coh_name"];
				}
				// This is an unboxing cast. It succeeds only when the stored value is boxed as the
				// enum or its exact underlying type; a DBNull value throws InvalidCastException.
				CourseCalculateType _CourseCalculateType = (CourseCalculateType)_Row["cot_calculate_type"];
				// These are the values for registrations with no matching remain entry. Assigning
				// the integer 0 to these string columns stores the text "0".
				_Row["qty"] = 0;
				_Row["qty_remain"] = 0;
                if (_CourseRemainInfo.ContainsKey(_CourseAutoID))
                {
                    // Several remain entries can belong to the same course, so the registration ID
                    // picks the one for this row. Only the first match is used.
                    var _Items = _CourseRemainInfo[_CourseAutoID].Where((_Item) => _Item.CourseRegisterAutoID == _CourseRegisterAutoID);
                    if (_Items.Count() > 0)
                    {
						
						// Both values use one decimal place. For example, UsedCount 3 and
						// TotalCount 10 give "3.0 / 10.0" here and a remaining count of "7.0" on
						// the next line.
						_Row["qty"] = $"{_Items.First().UsedCount:f1} / {_Items.First().TotalCount:f1}";
						_Row["qty_remain"] = (_Items.First().TotalCount - _Items.First().UsedCount).ToString("f1");
                    }
                }
				// The unit label comes from the calculate type read above. LoadBooking makes the
				// same call with the same flags for its type column.
				_Row["type"] = Common.GetCourseCalculateType(_CourseCalculateType, true, true);
            }
            // The view's sort shows the newest registration first. The underlying table keeps the
            // order from the SQL query.
            DataView _DV = new DataView(_DT_CourseRegister);
			_DV.Sort = "cor_register_date desc";
			CourseGrid.DataSource = _DV;
        }
		/// <summary>
		/// Lists every booked schedule slot for the customer. Each row gets the first coach of its
		/// course, a unit label and a formatted date string.
		/// </summary>
		private void LoadBooking()
		{
			if (BookingGrid.DataSource != null) return;
			string _Fields = "";
			// The SQL orders rows by booking start time descending, then by course code. The table
			// is bound directly with no DataView sort, so this is the order the grid shows.
			string _SQL = string.Format(
						@"select {0} CourseScheduleBooking.*
                                            , Course._auto_id as cou_auto_id, Course.cou_code, Course.cou_name
                                            , CourseSchedule.cos_date
                                            , CourseType.cot_name, CourseType.cot_calculate_type
                                            from CourseScheduleBooking
                                            left join CourseSchedule on CourseSchedule._auto_id = CourseScheduleBooking.csb_cos_auto_id
                                            left join Course on Course._auto_id = CourseScheduleBooking.csb_cou_auto_id
                                            left join CourseType on CourseType._auto_id = Course.cou_cot_auto_id
                                            where CourseScheduleBooking.csb_cus_auto_id = {1} 
                                            order by CourseScheduleBooking.csb_book_start desc, Course.cou_code"
				, _Fields, CustomerAutoID
						);
			DataTable _DT = Common.DBController.Fill(_SQL);
			_DT.Columns.Add("coh_auto_id", typeof(long));
			_DT.Columns.Add("coh_name", typeof(string));			
			_DT.Columns.Add("type", typeof(string));
			_DT.Columns.Add("date_string", typeof(string));
			foreach (DataRow _Row in _DT.Rows)
			{
				long _ProductAutoID = Convert.ToInt64(_Row["cou_auto_id"]);
				// Uses the same first-coach lookup as LoadCourse, with one query per booking row.
				DataTable _DT_Coach = DB.Helper.GetCoachByCourse(_ProductAutoID);
				if (_DT_Coach.Rows.Count > 0)
				{
					_Row["coh_auto_id"] = _DT_Coach.Rows[0]["_auto_id"];
					_Row["coh_name"] = _DT_Coach.Rows[0]["coh_name"];
				}
				CourseCalculateType _CourseCalculateType = (CourseCalculateType)_Row["cot_calculate_type"];
				_Row["type"] = Common.GetCourseCalculateType(_CourseCalculateType, true, true);
				// The date column text is yyyy/MM/dd followed by the weekday name from
				// Common.GetWeekdayName in parentheses. In a .NET custom format string, "/" is
				// replaced by the current culture's date separator.
				_Row["date_string"] = string.Format("{0} ({1})", Convert.ToDateTime(_Row["cos_date"]).ToString("yyyy/MM/dd"), Common.GetWeekdayName(Convert.ToDateTime(_Row["cos_date"]).DayOfWeek));
			}

			BookingGrid.DataSource = _DT;
		}
		/// <summary>
		/// Binds the customer's membership purchases, newest start date first. The left joins keep
		/// a purchase whose membership or invoice row is missing and leave those fields empty.
		/// </summary>
		private void LoadMembership()
		{
			if (MembershipGrid.DataSource != null) return;
			string _SQL = string.Format(
						@"select CustomerMembership.*, Membership.mem_name, Invoice.inv_code, Invoice.inv_paydate
                                            from CustomerMembership
                                            left join Membership on Membership._auto_id = CustomerMembership.cme_mem_auto_id
                                            left join Invoice on Invoice._auto_id = CustomerMembership.cme_inv_auto_id
                                            where CustomerMembership.cme_cus_auto_id = {0} 
                                            order by CustomerMembership.cme_startdate desc", CustomerAutoID
						);
			DataTable _DT = Common.DBController.Fill(_SQL);
			MembershipGrid.DataSource = _DT;
		}
        /// <summary>
        /// Unlike the other loaders, this one is public, but it follows the same rule of returning
        /// early once EventGrid is bound. Event type and status names both come from the Listings
        /// table, which is joined twice under separate aliases.
        /// </summary>
        public void LoadCustomerEvent()
        {
            if (EventGrid.DataSource != null) return;
            string _SQL = string.Format(@"select CustomerEvent.*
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
            DataTable _DT = Common.DBController.Fill(_SQL);
            // The event grid is bound through a DataView, while the other tabs bind their tables
            // directly.
            EventGrid.DataSource = new DataView(_DT);
        }
        /// <summary>
        /// Binds the customer's locker rentals, newest start date first. The invoice code, pay date
        /// and locker number are attached by left joins.
        /// </summary>
        private void LoadLocker()
		{
			if (LockerGrid.DataSource != null) return;
			string _SQL = string.Format(
						@"select CustomerLocker.*, Invoice.inv_code, Invoice.inv_paydate
                                            , Locker.locker_no
                                            from CustomerLocker
                                            left join Invoice on Invoice._auto_id = CustomerLocker.clock_inv_auto_id
                                            left join Locker on Locker._auto_id = CustomerLocker.clock_locker_auto_id
                                            where CustomerLocker.clock_cus_auto_id = {0} 
                                            order by CustomerLocker.clock_startdate desc", CustomerAutoID
						);
			DataTable _DT = Common.DBController.Fill(_SQL);
			LockerGrid.DataSource = _DT;
		}
		/// <summary>
		/// Coupon rows come straight from DB.Helper.GetCoupon. The coupon grid columns defined in
		/// InitGrid expect that table to contain pro_code, total_count, total_used, remain_count
		/// and the other field names listed there.
		/// </summary>
		private void LoadCoupon()
		{
			if (CouponGrid.DataSource != null) return;
			DataTable _DT = DB.Helper.GetCoupon(CustomerAutoID);
			CouponGrid.DataSource = _DT;
		}
		/// <summary>
		/// Creates the six grids through Common.GetNewGridControl, passing the designer grid of
		/// each tab, and defines their columns. Each FieldName must match a column in the table its
		/// Load method binds. That includes columns added in code, such as qty, qty_remain, type,
		/// coh_name and date_string.
		/// </summary>
		public void InitGrid()
		{
			MembershipGrid = Common.GetNewGridControl(this.Font, aMembershipGrid);
			MembershipGridView = MembershipGrid.MainView as DevExpress.XtraGrid.Views.Grid.GridView;

			MembershipGrid.Dock = DockStyle.Fill;

			// BeginInit and EndInit bracket the column setup. Turning ColumnAutoWidth off keeps
			// the fixed widths given below instead of stretching the columns to the grid's width.
			MembershipGrid.BeginInit();
			MembershipGridView.OptionsView.ColumnAutoWidth = false;
			Common.AddNewColumn(MembershipGridView, "會籍", "mem_name", 150, DevExpress.Utils.FormatType.None, "", DevExpress.Utils.HorzAlignment.Near);
			Common.AddNewColumn(MembershipGridView, "開始日期", "cme_startdate", 120, DevExpress.Utils.FormatType.DateTime, "yyyy/MM/dd", DevExpress.Utils.HorzAlignment.Center);
			Common.AddNewColumn(MembershipGridView, "結束日期", "cme_enddate", 120, DevExpress.Utils.FormatType.DateTime, "yyyy/MM/dd", DevExpress.Utils.HorzAlignment.Center);
			Common.AddNewColumn(MembershipGridView, "備註", "cme_remark", 280, DevExpress.Utils.FormatType.None, "", DevExpress.Utils.HorzAlignment.Near);
			Common.AddNewColumn(MembershipGridView, "發票編號", "inv_code", 120, DevExpress.Utils.FormatType.None, "", DevExpress.Utils.HorzAlignment.Near);
			Common.AddNewColumn(MembershipGridView, "支付日期", "inv_paydate", 100, DevExpress.Utils.FormatType.DateTime, "yyyy/MM/dd", DevExpress.Utils.HorzAlignment.Center);
			Common.SetGridControlOption(MembershipGridView, true);
			MembershipGrid.EndInit();

			BookingGrid = Common.GetNewGridControl(this.Font, aBookingGrid);
			BookingGridView = BookingGrid.MainView as DevExpress.XtraGrid.Views.Grid.GridView;

			BookingGrid.Dock = DockStyle.Fill;
			BookingGrid.BeginInit();
			BookingGridView.OptionsView.ColumnAutoWidth = false;
			Common.AddNewColumn(BookingGridView, "日期", "date_string", 150, DevExpress.Utils.FormatType.None, "", DevExpress.Utils.HorzAlignment.Center);
			Common.AddNewColumn(BookingGridView, "開始時間", "csb_book_start", 80, DevExpress.Utils.FormatType.DateTime, "HH:mm", DevExpress.Utils.HorzAlignment.Center);
			Common.AddNewColumn(BookingGridView, "結束時間", "csb_book_end", 80, DevExpress.Utils.FormatType.DateTime, "HH:mm", DevExpress.Utils.HorzAlignment.Center);
			Common.AddNewColumn(BookingGridView, "課程編號", "cou_code", 150, DevExpress.Utils.FormatType.None, "", DevExpress.Utils.HorzAlignment.Near);
            Common.AddNewColumn(BookingGridView, "課程名稱", "cou_name", 180, DevExpress.Utils.FormatType.None, "", DevExpress.Utils.HorzAlignment.Near);
            Common.AddNewColumn(BookingGridView, "導師", "coh_name", 100, DevExpress.Utils.FormatType.None, "", DevExpress.Utils.HorzAlignment.Near);
            // Section counts show one decimal place, matching the f1 text used for course usage.
            Common.AddNewColumn(BookingGridView, "數目", "csb_count_section", 80, DevExpress.Utils.FormatType.Numeric, "f1", DevExpress.Utils.HorzAlignment.Center);
			Common.AddNewColumn(BookingGridView, "單位", "type", 80, DevExpress.Utils.FormatType.None, "", DevExpress.Utils.HorzAlignment.Center);
			Common.SetGridControlOption(BookingGridView, true);
			BookingGrid.EndInit();

			LockerGrid = Common.GetNewGridControl(this.Font, aLockerGrid);
			LockerGridView = LockerGrid.MainView as DevExpress.XtraGrid.Views.Grid.GridView;

			LockerGrid.Dock = DockStyle.Fill;
			LockerGrid.BeginInit();
			LockerGridView.OptionsView.ColumnAutoWidth = false;
			Common.AddNewColumn(LockerGridView, "儲物櫃編號", "locker_no", 100, DevExpress.Utils.FormatType.None, "", DevExpress.Utils.HorzAlignment.Near);
			Common.AddNewColumn(LockerGridView, "開始日期", "clock_startdate", 120, DevExpress.Utils.FormatType.DateTime, "yyyy/MM/dd", DevExpress.Utils.HorzAlignment.Center);
			Common.AddNewColumn(LockerGridView, "結束日期", "clock_enddate", 120, DevExpress.Utils.FormatType.DateTime, "yyyy/MM/dd", DevExpress.Utils.HorzAlignment.Center);
			Common.AddNewColumn(LockerGridView, "租出日期", "clock_outdate", 120, DevExpress.Utils.FormatType.DateTime, "yyyy/MM/dd", DevExpress.Utils.HorzAlignment.Center);
			Common.AddNewColumn(LockerGridView, "退還日期", "clock_indate", 120, DevExpress.Utils.FormatType.DateTime, "yyyy/MM/dd", DevExpress.Utils.HorzAlignment.Center);
			Common.AddNewColumn(LockerGridView, "備註", "clock_description", 280, DevExpress.Utils.FormatType.None, "", DevExpress.Utils.HorzAlignment.Near);
			Common.AddNewColumn(LockerGridView, "發票編號", "inv_code", 120, DevExpress.Utils.FormatType.None, "", DevExpress.Utils.HorzAlignment.Near);
			Common.AddNewColumn(LockerGridView, "支付日期", "inv_paydate", 100, DevExpress.Utils.FormatType.DateTime, "yyyy/MM/dd", DevExpress.Utils.HorzAlignment.Center);
			Common.SetGridControlOption(LockerGridView, true);
			LockerGrid.EndInit();

			// On this grid, qty and qty_remain are preformatted strings, so they use
			// FormatType.None rather than a numeric format.
			CourseGrid = Common.GetNewGridControl(this.Font, aCourseGrid);
			CourseGridView = CourseGrid.MainView as DevExpress.XtraGrid.Views.Grid.GridView;

			CourseGrid.Dock = DockStyle.Fill;
			CourseGrid.BeginInit();
			CourseGridView.OptionsView.ColumnAutoWidth = false;
			Common.AddNewColumn(CourseGridView, "課程編號", "cou_code", 150, DevExpress.Utils.FormatType.None, "", DevExpress.Utils.HorzAlignment.Near);
			Common.AddNewColumn(CourseGridView, "課程名稱", "cou_name", 180, DevExpress.Utils.FormatType.None, "", DevExpress.Utils.HorzAlignment.Near);
			Common.AddNewColumn(CourseGridView, "導師", "coh_name", 100, DevExpress.Utils.FormatType.None, "", DevExpress.Utils.HorzAlignment.Near);
			Common.AddNewColumn(CourseGridView, "上課數目", "qty", 100, DevExpress.Utils.FormatType.None, "", DevExpress.Utils.HorzAlignment.Center);
			Common.AddNewColumn(CourseGridView, "尚餘數目", "qty_remain", 100, DevExpress.Utils.FormatType.None, "", DevExpress.Utils.HorzAlignment.Center);
			Common.AddNewColumn(CourseGridView, "單位", "type", 80, DevExpress.Utils.FormatType.None, "", DevExpress.Utils.HorzAlignment.Center);
			Common.AddNewColumn(CourseGridView, "發票編號", "inv_code", 120, DevExpress.Utils.FormatType.None, "", DevExpress.Utils.HorzAlignment.Near);
			Common.AddNewColumn(CourseGridView, "支付日期", "inv_paydate", 120, DevExpress.Utils.FormatType.DateTime, "yyyy/MM/dd", DevExpress.Utils.HorzAlignment.Center);
			Common.AddNewColumn(CourseGridView, "報名日期", "cor_register_date", 120, DevExpress.Utils.FormatType.DateTime, "yyyy/MM/dd", DevExpress.Utils.HorzAlignment.Center);
			Common.AddNewColumn(CourseGridView, "過期日期", "cor_expiry_date", 120, DevExpress.Utils.FormatType.DateTime, "yyyy/MM/dd", DevExpress.Utils.HorzAlignment.Center);
			Common.AddNewColumn(CourseGridView, "課堂開始", "cou_start_date", 120, DevExpress.Utils.FormatType.DateTime, "yyyy/MM/dd", DevExpress.Utils.HorzAlignment.Center);
			Common.AddNewColumn(CourseGridView, "課堂結束", "cou_end_date", 120, DevExpress.Utils.FormatType.DateTime, "yyyy/MM/dd", DevExpress.Utils.HorzAlignment.Center);
			Common.AddNewColumn(CourseGridView, "開始時間", "cou_start_time", 80, DevExpress.Utils.FormatType.DateTime, "HH:mm", DevExpress.Utils.HorzAlignment.Center);
			Common.AddNewColumn(CourseGridView, "結束時間", "cou_end_time", 80, DevExpress.Utils.FormatType.DateTime, "HH:mm", DevExpress.Utils.HorzAlignment.Center);
			Common.SetGridControlOption(CourseGridView, true);
			CourseGrid.EndInit();

			CouponGrid = Common.GetNewGridControl(this.Font, aCouponGrid);
			CouponGridView = CouponGrid.MainView as DevExpress.XtraGrid.Views.Grid.GridView;

			CouponGrid.Dock = DockStyle.Fill;
			CouponGrid.BeginInit();
			CouponGridView.OptionsView.ColumnAutoWidth = false;
			Common.AddNewColumn(CouponGridView, "編號", "pro_code", 100, DevExpress.Utils.FormatType.None, "", DevExpress.Utils.HorzAlignment.Near);
			Common.AddNewColumn(CouponGridView, "名稱", "pro_name", 150, DevExpress.Utils.FormatType.None, "", DevExpress.Utils.HorzAlignment.Near);
			// Coupon counts use n0, which shows whole numbers with group separators, aligned to
			// the right.
			Common.AddNewColumn(CouponGridView, "總共堂數", "total_count", 100, DevExpress.Utils.FormatType.Numeric, "n0", DevExpress.Utils.HorzAlignment.Far);
			Common.AddNewColumn(CouponGridView, "已用堂數", "total_used", 100, DevExpress.Utils.FormatType.Numeric, "n0", DevExpress.Utils.HorzAlignment.Far);
			Common.AddNewColumn(CouponGridView, "可用堂數", "remain_count", 100, DevExpress.Utils.FormatType.Numeric, "n0", DevExpress.Utils.HorzAlignment.Far);
			Common.AddNewColumn(CouponGridView, "最後可用日期", "cpro_coupon_lastday", 120, DevExpress.Utils.FormatType.DateTime, "yyyy/MM/dd", DevExpress.Utils.HorzAlignment.Center);
			Common.AddNewColumn(CouponGridView, "發票編號", "inv_code", 120, DevExpress.Utils.FormatType.None, "", DevExpress.Utils.HorzAlignment.Near);
			Common.AddNewColumn(CouponGridView, "支付日期", "inv_paydate", 100, DevExpress.Utils.FormatType.DateTime, "yyyy/MM/dd", DevExpress.Utils.HorzAlignment.Center);
			Common.SetGridControlOption(CouponGridView, true);
			CouponGrid.EndInit();

			EventGrid = Common.GetNewGridControl(this.Font, aEventGrid);
            EventGridView = EventGrid.MainView as DevExpress.XtraGrid.Views.Grid.GridView;

            EventGrid.Dock = DockStyle.Fill;
            EventGrid.BeginInit();
            EventGridView.OptionsView.ColumnAutoWidth = false;
            Common.AddNewColumn(EventGridView, "事件編號", "cev_code", 120, DevExpress.Utils.FormatType.None, "", DevExpress.Utils.HorzAlignment.Near);
            Common.AddNewColumn(EventGridView, "事件標題", "cev_caption", 150, DevExpress.Utils.FormatType.None, "", DevExpress.Utils.HorzAlignment.Near);
            // cev_datetime is bound to two columns: this one shows the date and the next one shows
            // the time of day.
            Common.AddNewColumn(EventGridView, "日期", "cev_datetime", 100, DevExpress.Utils.FormatType.DateTime, "yyyy/MM/dd", DevExpress.Utils.HorzAlignment.Center);
            Common.AddNewColumn(EventGridView, "時間", "cev_datetime", 80, DevExpress.Utils.FormatType.DateTime, "HH:mm", DevExpress.Utils.HorzAlignment.Center);
            Common.AddNewColumn(EventGridView, "事件內容", "cev_content", 300, DevExpress.Utils.FormatType.None, "", DevExpress.Utils.HorzAlignment.Near);
            Common.AddNewColumn(EventGridView, "解決方法", "cev_solution", 300, DevExpress.Utils.FormatType.None, "", DevExpress.Utils.HorzAlignment.Near);
            Common.AddNewColumn(EventGridView, "類別", "type_name", 100, DevExpress.Utils.FormatType.None, "", DevExpress.Utils.HorzAlignment.Center);
            Common.AddNewColumn(EventGridView, "狀態", "status_name", 100, DevExpress.Utils.FormatType.None, "", DevExpress.Utils.HorzAlignment.Center);
            Common.AddNewColumn(EventGridView, "備註", "cev_remark", 300, DevExpress.Utils.FormatType.None, "", DevExpress.Utils.HorzAlignment.Near);
            Common.SetGridControlOption(EventGridView, true);
            EventGrid.EndInit();
        }
		/// <summary>
		/// These grid and view fields stay null until InitGrid assigns them, and ClearData and
		/// every Load method dereference them.
		/// </summary>
		GridControl MembershipGrid = null;
		DevExpress.XtraGrid.Views.Grid.GridView MembershipGridView = null;
		GridControl CourseGrid = null;
		DevExpress.XtraGrid.Views.Grid.GridView CourseGridView = null;
		DevExpress.XtraGrid.Views.Grid.GridView BookingGridView = null;
		GridControl BookingGrid = null;
		GridControl LockerGrid = null;
		DevExpress.XtraGrid.Views.Grid.GridView LockerGridView = null;
		GridControl CouponGrid = null;
		DevExpress.XtraGrid.Views.Grid.GridView CouponGridView = null;
        GridControl EventGrid = null;
        DevExpress.XtraGrid.Views.Grid.GridView EventGridView = null;
        /// <summary>
        /// Starts at -1 until LoadData sets it. Each Load method formats this value directly into
        /// its query.
        /// </summary>
        public long CustomerAutoID = -1;
		public DateTime? StartDate = null;
		public DateTime? EndDate = null;

        /// <summary>
        /// The designer wires this handler to the tab control's SelectedPageChanged event.
        /// Switching tabs loads the new tab only if its grid has not been bound yet.
        /// </summary>
        private void aMainTab_SelectedPageChanged(object sender, DevExpress.XtraTab.TabPageChangedEventArgs e)
		{
			RefreshTabPageData();
		}
		/// <summary>
		/// Exactly one Load method runs, chosen by the selected page. A page that matches none of
		/// the six does nothing.
		/// </summary>
		private void RefreshTabPageData()
        {
			if (aMainTab.SelectedTabPage == aCourseTabPage)
				LoadCourse();
			else if (aMainTab.SelectedTabPage == aMembershipTabPage)
				LoadMembership();
			else if (aMainTab.SelectedTabPage == aBookingTabPage)
				LoadBooking();
			else if (aMainTab.SelectedTabPage == aLockerTabPage)
				LoadLocker();
			else if (aMainTab.SelectedTabPage == aCouponTabPage)
				LoadCoupon();
            else if (aMainTab.SelectedTabPage == aEventTabPage)
                LoadCustomerEvent();
        }
    }
}
