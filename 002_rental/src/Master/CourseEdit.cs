/*
 * A WinForms control that loads, edits and saves one course row in the Course table. It also
 * rewrites the course's per-weekday times in CourseTime and its course-level coaches in
 * CourseScheduleCoach. The static members open a searchable course list, the add, edit and delete
 * actions, and a modal edit dialog. The dialog's save button runs IsValid and then SaveData on the
 * hosted control. GetCourseSchedule expands a list of course ids into one entry per matching date,
 * reading the same weekday string and CourseTime rows that SaveData writes. The instance methods
 * share the form controls and CurrentDataRow: LoadData sets that row, and IsValid and SaveData
 * read its id.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using memdb.controls;
using rental.Master.DB;

namespace rental.Master
{
    /// <summary>
    /// Courses (Course): details, prices, weekdays with their times (CourseTime) and coaches
    /// (CourseScheduleCoach rows with csc_cos_auto_id = -1); listing, edit dialog, the read-only
    /// course page of CourseCalendar, and the schedule of a list of courses.
    /// </summary>
    public partial class CourseEdit : UserControl
    {
        /// <summary>
        /// The row being edited, or null for a new course; SaveData inserts when null and otherwise
        /// updates the row with this row's _auto_id.
        /// </summary>
        public DataRow CurrentDataRow = null;
        private bool _ShowPrice = true;

        public CourseEdit()
        {
            InitializeComponent();
            // The type list gets no blank entry, so a type is always selected when any exist;
            // IsValid still rejects an id of 0 or less.
            DataTable _Type = Common.DBController.Fill("select _auto_id, cot_name from [CourseType] order by cot_index, cot_name");
            aType.DataSource = new DataView(_Type);
            aType.DisplayMember = "cot_name";
            aType.ValueMember = "_auto_id";
            DataTable _Location = ParamQuery.Fill("select _auto_id, lst_name from [Listings] where lst_type = @0 order by lst_index, lst_name", (int)ListingType.ClassLocation);
            // A blank entry with id -1 is put first so ClearData can select index 0 even when no
            // locations exist, and so a course with no location saves -1.
            DataRow _Row = _Location.NewRow();
            _Row["_auto_id"] = -1L;
            _Row["lst_name"] = "";
            _Location.Rows.InsertAt(_Row, 0);
            aLocation.DataSource = new DataView(_Location);
            aLocation.DisplayMember = "lst_name";
            aLocation.ValueMember = "_auto_id";
            aCoach.DataSource = Common.DBController.Fill("select _auto_id, coh_name from [Coach] order by coh_code, coh_name");
            aCoach.DisplayMember = "coh_name";
            aCoach.ValueMember = "_auto_id";
            // Runs last because it selects list indexes and unchecks coaches, which needs the data
            // sources bound above.
            ClearData();
        }

        /// <summary>
        /// Each of the three weekday arrays is indexed by DayOfWeek number, 0 for Sunday to 6 for
        /// Saturday, matching the digits in cou_weekday and ctime_weekday. Each access builds a new
        /// array.
        /// </summary>
        private DateTimePicker[] WeekStart { get { return new DateTimePicker[] { aWeekStart0, aWeekStart1, aWeekStart2, aWeekStart3, aWeekStart4, aWeekStart5, aWeekStart6 }; } }
        private DateTimePicker[] WeekEnd { get { return new DateTimePicker[] { aWeekEnd0, aWeekEnd1, aWeekEnd2, aWeekEnd3, aWeekEnd4, aWeekEnd5, aWeekEnd6 }; } }
        private CheckBox[] Weekday { get { return new CheckBox[] { aWeekday0, aWeekday1, aWeekday2, aWeekday3, aWeekday4, aWeekday5, aWeekday6 }; } }
        /// <summary>
        /// Index 0 maps to cou_price1 and cou_priceclass1, up to index 3 for the fourth level.
        /// </summary>
        private memdb.controls.numberinput[] Price { get { return new memdb.controls.numberinput[] { aPrice1, aPrice2, aPrice3, aPrice4 }; } }
        private memdb.controls.numberinput[] PriceClass { get { return new memdb.controls.numberinput[] { aPriceClass1, aPriceClass2, aPriceClass3, aPriceClass4 }; } }

        /// <summary>
        /// Shows the course without letting it be edited, as on CourseCalendar's course page; the
        /// prices stay hidden unless ShowPrice is set afterwards.
        /// </summary>
        public bool ShowScheduleOnly
        {
            set
            {
                // Only direct children are switched here; controls nested in a disabled container
                // are disabled with it by WinForms.
                foreach (Control _Control in Controls) _Control.Enabled = !value;
                ShowPrice = !value;
            }
        }

        public bool ShowPrice
        {
            get { return _ShowPrice; }
            set { _ShowPrice = value; aPriceGroup.Visible = value; }
        }

        /// <summary>
        /// The price of one class at price level pIndex + 1 (cou_priceclassN); 0 with no course.
        /// </summary>
        public decimal GetPrice(int pIndex)
        {
            // The value comes from the on-screen control, not from the row, so it reflects unsaved
            // edits. It is also 0 after a LoadData with pCopy, because CurrentDataRow is null
            // then.
            if (pIndex < 0 || pIndex > 3 || CurrentDataRow == null) return 0;
            return PriceClass[pIndex].GetValue();
        }

        private static void SetDate(DateTimePicker pPicker, DataRow pRow, string pField)
        {
            // A missing or null field leaves the picker unchecked, and its value stays at the date
            // ClearData set.
            object _Value = memdb.main.GetValue(pRow, pField, DBNull.Value);
            pPicker.Checked = _Value != DBNull.Value;
            if (_Value != DBNull.Value) pPicker.Value = Convert.ToDateTime(_Value);
        }

        private static object GetDate(DateTimePicker pPicker)
        {
            // An unchecked picker saves as null; a checked one saves its date with the time part
            // removed.
            if (!pPicker.Checked) return null;
            return pPicker.Value.Date;
        }

        /// <summary>
        /// With pCopy the row's values are loaded for a new course, so saving inserts.
        /// </summary>
        public void LoadData(DataRow pDataRow, bool pCopy)
        {
            // Reset first, so a null row leaves a blank new-course form and no earlier values
            // carry over.
            ClearData();
            if (pDataRow == null) return;
            CurrentDataRow = pCopy ? null : pDataRow;
            // The id is read even when copying, so the copy shows the source course's weekday
            // times and coaches; saving then writes them under the new id.
            long _AutoID = Convert.ToInt64(pDataRow["_auto_id"]);
            aCode.Text = pDataRow["cou_code"].ToString();
            aName.Text = pDataRow["cou_name"].ToString();
            aBarCode.Text = pDataRow["cou_barcode"].ToString();
            // A missing type or location falls back to -1; for location that selects the blank
            // entry added in the constructor.
            aType.SelectedValue = Convert.ToInt64(memdb.main.GetValue(pDataRow, "cou_cot_auto_id", -1L));
            aLocation.SelectedValue = Convert.ToInt64(memdb.main.GetValue(pDataRow, "cou_location_auto_id", -1L));
            aSize.SetValue(memdb.main.GetValue(pDataRow, "cou_size", 0).ToString(), "f0");
            SetDate(aRegisterStart, pDataRow, "cou_register_start");
            SetDate(aRegisterEnd, pDataRow, "cou_register_end");
            SetDate(aStartDate, pDataRow, "cou_start_date");
            SetDate(aEndDate, pDataRow, "cou_end_date");
            if (!pDataRow.IsNull("cou_start_time")) aStartTime.Value = Convert.ToDateTime(pDataRow["cou_start_time"]);
            if (!pDataRow.IsNull("cou_end_time")) aEndTime.Value = Convert.ToDateTime(pDataRow["cou_end_time"]);
            aTotalCount.SetValue(memdb.main.GetValue(pDataRow, "cou_totalcount", 0).ToString(), "n2");
            aCountSection.SetValue(memdb.main.GetValue(pDataRow, "cou_count_section", 1).ToString(), "n2");
            aDays.SetValue(memdb.main.GetValue(pDataRow, "cou_days", 0).ToString(), "f0");
            aWeeks.SetValue(memdb.main.GetValue(pDataRow, "cou_weeks", 0).ToString(), "f0");
            aMonths.SetValue(memdb.main.GetValue(pDataRow, "cou_months", 0).ToString(), "f0");
            aYears.SetValue(memdb.main.GetValue(pDataRow, "cou_years", 0).ToString(), "f0");
            for (int i = 0; i < 4; i++)
            {
                Price[i].SetValue(memdb.main.GetValue(pDataRow, "cou_price" + (i + 1), 0).ToString(), "n2");
                PriceClass[i].SetValue(memdb.main.GetValue(pDataRow, "cou_priceclass" + (i + 1), 0).ToString(), "n2");
            }
            aEnabled.Checked = Convert.ToInt32(memdb.main.GetValue(pDataRow, "cou_enabled", 1)) == 1;
            aSign.Checked = Convert.ToInt32(memdb.main.GetValue(pDataRow, "cou_sign", 0)) == 1;
            aAllowCoupon.Checked = Convert.ToInt32(memdb.main.GetValue(pDataRow, "cou_allowcoupon", 0)) == 1;
            aDescription.Text = pDataRow["cou_description"].ToString();
            aRemark.Text = pDataRow["cou_remark"].ToString();

            // cou_weekday holds the DayOfWeek digits (Sunday = 0) and the custom-time letter.
            string _Weekday = pDataRow["cou_weekday"].ToString();
            // Each weekday's own time pickers start at the course's times. CourseTime rows then
            // override the days they cover. For example, a value "15" checks Monday and Friday
            // only.
            for (int i = 0; i < 7; i++)
            {
                Weekday[i].Checked = _Weekday.Contains(i.ToString());
                WeekStart[i].Value = aStartTime.Value;
                WeekEnd[i].Value = aEndTime.Value;
            }
            aCustomTime.Checked = _Weekday.Contains(Common.GetWeekdayCustomLetter());
            foreach (DataRow _Time in ParamQuery.Fill("select * from [CourseTime] where ctime_cou_auto_id = @0", _AutoID).Rows)
            {
                int _Day = Convert.ToInt32(_Time["ctime_weekday"]);
                // Out-of-range weekday values in CourseTime are ignored rather than indexing past
                // the arrays.
                if (_Day < 0 || _Day > 6) continue;
                WeekStart[_Day].Value = Convert.ToDateTime(_Time["ctime_start_time"]);
                WeekEnd[_Day].Value = Convert.ToDateTime(_Time["ctime_end_time"]);
            }
            List<long> _Coach = new List<long>();
            foreach (DataRow _Row in Helper.GetCoachByCourse(_AutoID).Rows) _Coach.Add(Convert.ToInt64(_Row["_auto_id"]));
            // Each coach in the list is checked exactly when its id appears among the course's
            // coach rows; the rest are unchecked.
            for (int i = 0; i < aCoach.Items.Count; i++)
                aCoach.SetItemChecked(i, _Coach.Contains(Convert.ToInt64(((DataRowView)aCoach.Items[i])["_auto_id"])));
        }

        public void ClearData()
        {
            CurrentDataRow = null;
            // The empty form's dates and times are based on the database's date, not the local
            // clock. The course times default to 09:00 to 10:00.
            DateTime _Today = Common.DBController.GetSystemDateTime().Date;
            foreach (TextBox _Text in new TextBox[] { aCode, aName, aBarCode, aDescription, aRemark }) _Text.Text = "";
            if (aType.Items.Count > 0) aType.SelectedIndex = 0;
            // Always valid because the constructor inserts the blank location at index 0.
            aLocation.SelectedIndex = 0;
            foreach (DateTimePicker _Date in new DateTimePicker[] { aRegisterStart, aRegisterEnd, aStartDate, aEndDate })
            {
                _Date.Value = _Today;
                _Date.Checked = false;
            }
            aStartTime.Value = _Today.AddHours(9);
            aEndTime.Value = _Today.AddHours(10);
            foreach (memdb.controls.numberinput _Number in new memdb.controls.numberinput[] { aSize, aTotalCount, aDays, aWeeks, aMonths, aYears, aPrice1, aPrice2, aPrice3, aPrice4, aPriceClass1, aPriceClass2, aPriceClass3, aPriceClass4 })
                _Number.SetValue("0", "f0");
            // The section count defaults to 1 while every other number starts at 0, matching the
            // fallback LoadData uses for cou_count_section.
            aCountSection.SetValue("1", "f0");
            for (int i = 0; i < 7; i++)
            {
                Weekday[i].Checked = false;
                WeekStart[i].Value = aStartTime.Value;
                WeekEnd[i].Value = aEndTime.Value;
            }
            aCustomTime.Checked = false;
            aEnabled.Checked = true;
            aSign.Checked = false;
            aAllowCoupon.Checked = false;
            for (int i = 0; i < aCoach.Items.Count; i++) aCoach.SetItemChecked(i, false);
        }

        public bool IsValid()
        {
            // -1 marks a new course and is passed to the duplicate-code check together with the
            // code.
            long _AutoID = CurrentDataRow == null ? -1 : Convert.ToInt64(CurrentDataRow["_auto_id"]);
            if (string.IsNullOrEmpty(aName.Text))
            {
                Common.ShowMessage("請輸入名稱！", IxraFen.General.Message.MessageType.Error);
                return false;
            }
            // Requires a real type id, so an empty list or an id of 0 or less fails.
            if (Common.GetComboID(aType, -1) <= 0)
            {
                Common.ShowMessage("請選擇類別！", IxraFen.General.Message.MessageType.Error);
                return false;
            }
            // The code is optional; only a non-empty code is checked. When the check reports it,
            // the method returns false without showing a message of its own.
            if (!string.IsNullOrEmpty(aCode.Text) && Common.CheckCourseCodeDuplicate(aCode.Text, _AutoID, true))
                return false;
            return true;
        }

        public bool SaveData(ref long pNewAutoID)
        {
            long _AutoID = CurrentDataRow == null ? -1 : Convert.ToInt64(CurrentDataRow["_auto_id"]);
            string _Weekday = "";
            // The checked days are written as digits in ascending order, for example Sunday and
            // Wednesday become "03". The custom-time letter is appended when that box is ticked.
            for (int i = 0; i < 7; i++) if (Weekday[i].Checked) _Weekday += i.ToString();
            if (aCustomTime.Checked) _Weekday += Common.GetWeekdayCustomLetter();
            // The values follow the column list position by position, so the Nth value binds to
            // @N. The extra last value, the course id, is @32 and is used only by the update's
            // where clause.
            object[] _Values =
            {
                aCode.Text, aName.Text, Common.GetComboID(aType, -1), aDescription.Text, aBarCode.Text, aRemark.Text,
                Convert.ToInt32(aSize.GetValue()), aPrice1.GetValue(), aPrice2.GetValue(), aPrice3.GetValue(), aPrice4.GetValue(),
                aPriceClass1.GetValue(), aPriceClass2.GetValue(), aPriceClass3.GetValue(), aPriceClass4.GetValue(),
                GetDate(aRegisterStart), GetDate(aRegisterEnd), GetDate(aStartDate), GetDate(aEndDate),
                aStartTime.Value, aEndTime.Value, aTotalCount.GetValue(), aCountSection.GetValue(),
                Convert.ToInt32(aDays.GetValue()), Convert.ToInt32(aWeeks.GetValue()), Convert.ToInt32(aMonths.GetValue()), Convert.ToInt32(aYears.GetValue()),
                _Weekday, aEnabled.Checked ? 1 : 0, aSign.Checked ? 1 : 0, Common.GetComboID(aLocation, -1), aAllowCoupon.Checked ? 1 : 0, _AutoID
            };
            string _Columns = "cou_code, cou_name, cou_cot_auto_id, cou_description, cou_barcode, cou_remark, cou_size, cou_price1, cou_price2, cou_price3, cou_price4"
                + ", cou_priceclass1, cou_priceclass2, cou_priceclass3, cou_priceclass4, cou_register_start, cou_register_end, cou_start_date, cou_end_date"
                + ", cou_start_time, cou_end_time, cou_totalcount, cou_count_section, cou_days, cou_weeks, cou_months, cou_years"
                + ", cou_weekday, cou_enabled, cou_sign, cou_location_auto_id, cou_allowcoupon";
            // Splitting leaves leading spaces on the names, so each is trimmed when building "name
            // = @i". The insert uses the column string unchanged.
            string[] _Names = _Columns.Split(',');
            List<string> _Params = new List<string>();
            List<string> _Sets = new List<string>();
            for (int i = 0; i < _Names.Length; i++)
            {
                _Params.Add("@" + i);
                _Sets.Add(_Names[i].Trim() + " = @" + i);
            }
            if (_AutoID == -1)
            {
                pNewAutoID = ParamQuery.Insert("insert into [Course] (" + _Columns + ") values (" + string.Join(", ", _Params.ToArray()) + ")", _Values);
                // An insert result of -1 is treated as failure, and the times and coaches are then
                // left unwritten.
                if (pNewAutoID == -1) return false;
            }
            else
            {
                pNewAutoID = _AutoID;
                // With 32 columns the clause reads "where _auto_id = @32", which picks up _AutoID
                // at the end of _Values.
                if (!ParamQuery.Execute("update [Course] set " + string.Join(", ", _Sets.ToArray()) + " where _auto_id = @" + _Names.Length, _Values)) return false;
            }

            // The weekday times and the coaches are written again as they stand in the form.
            ParamQuery.Execute("delete from [CourseTime] where ctime_cou_auto_id = @0", pNewAutoID);
            // Only checked days get a CourseTime row, so unticking a day drops its custom time on
            // save.
            for (int i = 0; i < 7; i++)
            {
                if (Weekday[i].Checked)
                    ParamQuery.Execute("insert into [CourseTime] (ctime_cou_auto_id, ctime_weekday, ctime_start_time, ctime_end_time, ctime_remark) values (@0, @1, @2, @3, @4)"
                        , pNewAutoID, i, WeekStart[i].Value, WeekEnd[i].Value, "");
            }
            // Only course-level coach rows (csc_cos_auto_id = -1) are replaced; coach rows tied to
            // a specific schedule are kept.
            ParamQuery.Execute("delete from [CourseScheduleCoach] where csc_cou_auto_id = @0 and csc_cos_auto_id = -1", pNewAutoID);
            foreach (DataRowView _Coach in aCoach.CheckedItems)
            {
                ParamQuery.Execute("insert into [CourseScheduleCoach] (csc_cou_auto_id, csc_cos_auto_id, csc_coh_auto_id) values (@0, -1, @1)", pNewAutoID, Convert.ToInt64(_Coach["_auto_id"]));
            }
            return true;
        }

        #region static procedure

        /// <summary>
        /// Every date from pStart to pEnd on which a course of pCourseAutoIDList (a comma list of
        /// Course ids) runs: an enabled course whose date range holds the date and whose
        /// cou_weekday has the date's weekday. The times come from the course's CourseTime row for
        /// that weekday, else from the course. pCallback is called for each schedule. Data is the
        /// course's row in a table that holds the courses scheduled on that date.
        /// </summary>
        public static List<CourseScheduleInfo> GetCourseSchedule(DateTime pStart, DateTime pEnd, string pCourseAutoIDList, Action<DateTime, CourseScheduleInfo> pCallback)
        {
            List<CourseScheduleInfo> _List = new List<CourseScheduleInfo>();
            List<string> _Params = new List<string>();
            List<object> _Values = new List<object>();
            // Blank or non-numeric entries are skipped, so "5, x,7" gives parameters @0 and @1
            // with ids 5 and 7.
            foreach (string _Item in (pCourseAutoIDList ?? "").Split(','))
            {
                long _ID;
                if (long.TryParse(_Item.Trim(), out _ID))
                {
                    _Params.Add("@" + _Values.Count);
                    _Values.Add(_ID);
                }
            }
            // With no valid id nothing is queried and an empty list is returned.
            if (_Values.Count == 0) return _List;
            string _In = string.Join(", ", _Params.ToArray());
            DataTable _Course = ParamQuery.Fill("select Course.* from [Course] where cou_enabled = 1 and _auto_id in (" + _In + ") order by cou_code, cou_name", _Values.ToArray());
            // The CourseTime query reuses the same parameter list, so it covers exactly the same
            // ids as the Course query.
            DataTable _Time = ParamQuery.Fill("select * from [CourseTime] where ctime_cou_auto_id in (" + _In + ")", _Values.ToArray());

            // Both ends are inclusive and compared as dates, so a pEnd with a time of day still
            // includes that day.
            for (DateTime _Date = pStart.Date; _Date <= pEnd.Date; _Date = _Date.AddDays(1))
            {
                int _Day = (int)_Date.DayOfWeek;
                // A fresh empty copy of the schema for each date, so every entry of that date has
                // its Data row in one shared table for that date.
                DataTable _DayCourse = _Course.Clone();
                foreach (DataRow _Row in _Course.Rows)
                {
                    // Matches on the weekday digit; for example a Wednesday is 3 and so matches a
                    // course whose cou_weekday is "135".
                    if (!_Row["cou_weekday"].ToString().Contains(_Day.ToString())) continue;
                    // A null start or end date leaves that side open; both bounds include their
                    // own day.
                    if (!_Row.IsNull("cou_start_date") && Convert.ToDateTime(_Row["cou_start_date"]).Date > _Date) continue;
                    if (!_Row.IsNull("cou_end_date") && Convert.ToDateTime(_Row["cou_end_date"]).Date < _Date) continue;
                    long _AutoID = Convert.ToInt64(_Row["_auto_id"]);
                    object _StartTime = _Row["cou_start_time"], _EndTime = _Row["cou_end_time"];
                    // If several CourseTime rows exist for the same course and weekday, the last
                    // one returned wins.
                    foreach (DataRow _TimeRow in _Time.Select(string.Format("ctime_cou_auto_id = {0} and ctime_weekday = {1}", _AutoID, _Day)))
                    {
                        _StartTime = _TimeRow["ctime_start_time"];
                        _EndTime = _TimeRow["ctime_end_time"];
                    }
                    CourseScheduleInfo _Info = new CourseScheduleInfo();
                    _Info.Date = _Date;
                    // The stored time's time-of-day is added to the date; a null time gives
                    // midnight of that date.
                    _Info.StartTime = _StartTime == DBNull.Value ? _Date : _Date + Convert.ToDateTime(_StartTime).TimeOfDay;
                    _Info.EndTime = _EndTime == DBNull.Value ? _Date : _Date + Convert.ToDateTime(_EndTime).TimeOfDay;
                    _Info.CourseAutoID = _AutoID;
                    _Info.Code = _Row["cou_code"].ToString();
                    _Info.Name = _Row["cou_name"].ToString();
                    _Info.Description = _Row["cou_description"].ToString();
                    _Info.Data = _DayCourse.Rows.Add(_Row.ItemArray);
                    // The callback runs before the entry is added to the returned list.
                    if (pCallback != null) pCallback(_Date, _Info);
                    _List.Add(_Info);
                }
            }
            return _List;
        }

        /// <summary>
        /// Adds the course conditions of the search panel (course code and name, custom time,
        /// course dates overlapping the chosen dates) to pWhere, their values to pValues.
        /// </summary>
        internal static void AddCourseFilter(CourseSearchPanel pSearch, List<string> pWhere, List<object> pValues)
        {
            ParamQuery.AddLike(pWhere, pValues, "cou_code", pSearch.CourseCode);
            ParamQuery.AddLike(pWhere, pValues, "cou_name", pSearch.CourseName);
            // CustomDateTime 1 keeps only courses with the custom-time letter, 2 keeps only those
            // without it, and any other value adds no condition.
            if (pSearch.CustomDateTime == 1) ParamQuery.AddLike(pWhere, pValues, "cou_weekday", Common.GetWeekdayCustomLetter());
            if (pSearch.CustomDateTime == 2)
            {
                // isnull makes a course with a null cou_weekday count as lacking the letter, so it
                // is kept.
                pWhere.Add(string.Format(" isnull(cou_weekday,'') not like @{0} ", pValues.Count));
                pValues.Add("%" + Common.GetWeekdayCustomLetter() + "%");
            }
            if (!pSearch.DateRange.IsShowAllDate())
            {
                // Placeholder numbers come from pValues.Count before adding, so they line up with
                // the two values added next. A course overlaps when it starts before the day after
                // EndDate and ends on or after StartDate. For example, a course starting on the
                // chosen end day still matches.
                pWhere.Add(string.Format(" (cou_start_date is null or cou_start_date < @{0}) and (cou_end_date is null or cou_end_date >= @{1}) ", pValues.Count, pValues.Count + 1));
                pValues.Add(pSearch.DateRange.EndDate.Date.AddDays(1));
                pValues.Add(pSearch.DateRange.StartDate.Date);
            }
        }

        /// <summary>
        /// The caption comes from the clicked button; e is not read, the desk passes null.
        /// </summary>
        public static void OnShowListing(object sender, ButtonClickArgs e)
        {
            CourseSearchPanel _Search = new CourseSearchPanel();
            grid _Grid = new grid();
            // The query is rebuilt on every reload from the current search panel, so both
            // searching and saving from the dialogs refresh with the same filters.
            _Grid.ReloadDataRequest += (sender2, e2) =>
            {
                List<string> _Where = new List<string>();
                List<object> _Values = new List<object>();
                AddCourseFilter(_Search, _Where, _Values);
                List<string> _CoachWhere = new List<string>();
                // Coach conditions share _Values with the course conditions, so their parameter
                // numbers continue after the course ones.
                ParamQuery.AddLike(_CoachWhere, _Values, "coh_code", _Search.CoachCode);
                ParamQuery.AddLike(_CoachWhere, _Values, "coh_name", _Search.CoachName);
                ParamQuery.AddLike(_CoachWhere, _Values, "coh_tel", _Search.CoachTel);
                if (_CoachWhere.Count > 0)
                {
                    // Matches a course when at least one of its course-level coaches
                    // (csc_cos_auto_id = -1) meets all the coach conditions.
                    _Where.Add(@" exists (select CourseScheduleCoach._auto_id from CourseScheduleCoach
                                    inner join Coach on Coach._auto_id = CourseScheduleCoach.csc_coh_auto_id
                                    where CourseScheduleCoach.csc_cou_auto_id = Course._auto_id and CourseScheduleCoach.csc_cos_auto_id = -1
                                    and " + string.Join(" and ", _CoachWhere.ToArray()) + ")");
                }
                string _WhereText = _Where.Count > 0 ? " where " + string.Join(" and ", _Where.ToArray()) : "";
                DataTable _Table = ParamQuery.Fill(@"select Course.*, CourseType.cot_name, Listings.lst_name as location_name
                                                        from [Course]
                                                        left join [CourseType] on CourseType._auto_id = Course.cou_cot_auto_id
                                                        left join [Listings] on Listings._auto_id = Course.cou_location_auto_id
                                                        " + _WhereText + " order by cou_code, cou_name", _Values.ToArray());
                // A computed bool column so the grid can show cou_enabled as a check box.
                _Table.Columns.Add("enabled", typeof(bool), "cou_enabled = 1");
                _Grid.SetDataTable(new DataView(_Table));
            };
            _Grid.ReloadData();
            _Search.OnSearch += (sender2, e2) => _Grid.ReloadData();

            _Grid.StartAddColumn();
            _Grid.AddColumn("編號", "cou_code", 100);
            _Grid.AddColumn("名稱", "cou_name", 180);
            _Grid.AddColumn("類別", "cot_name", 100);
            _Grid.AddColumn("地點", "location_name", 100);
            _Grid.AddColumn("開始日期", "cou_start_date", 100, typeof(DateTime), DataGridViewContentAlignment.MiddleLeft, Common.DateFormat);
            _Grid.AddColumn("結束日期", "cou_end_date", 100, typeof(DateTime), DataGridViewContentAlignment.MiddleLeft, Common.DateFormat);
            _Grid.AddColumn("開始時間", "cou_start_time", 80, typeof(DateTime), DataGridViewContentAlignment.MiddleLeft, "HH:mm");
            _Grid.AddColumn("結束時間", "cou_end_time", 80, typeof(DateTime), DataGridViewContentAlignment.MiddleLeft, "HH:mm");
            _Grid.AddColumn("價格", "cou_price1", 90, typeof(decimal), DataGridViewContentAlignment.MiddleRight, Common.PriceFormat);
            _Grid.AddColumn("可用", "enabled", 60, typeof(bool), DataGridViewContentAlignment.MiddleCenter, "");
            _Grid.AddColumn("備註", "cou_remark", -1);
            _Grid.EndAddColumn();
            // Clicking a row opens the edit dialog only for users with the course-edit key, and
            // reloads only when that dialog ends with OK.
            _Grid.DataRowClicked += (sender2, e2) =>
            {
                if (!Common.CheckUserKey("course-edit")) return;
                if (_Grid.GetDataRow() != null && ShowEditForm(_Grid.GetDataRow()))
                    _Grid.ReloadData();
            };

            using (General.EditForm _ListForm = new General.EditForm())
            {
                _ListForm.ButtonPanelDockStyle = DockStyle.Top;
                _ListForm.Width = 960;
                _ListForm.Height = 600;
                // sender must be a memdb button, since its caption becomes the window title.
                _ListForm.Text = ((memdb.controls.button)sender).Caption;
                // Each action button is enabled from the user's key for that action; help and
                // close are always enabled.
                _ListForm.AddButton("加入", "add", Keys.F2, true, OnAdd, null, Common.CheckUserKey("course-add"), "");
                _ListForm.AddButton("更改", "edit", Keys.F3, true, OnEdit, null, Common.CheckUserKey("course-edit"), "");
                _ListForm.AddButton("刪除", "delete", Keys.F4, true, OnDelete, null, Common.CheckUserKey("course-delete"), "");
                _ListForm.AddButton("說明", "help", Keys.F1, true, null, null, true, "");
                _ListForm.AddButton("關閉", "cancel", Keys.F12, true, (sender2, e2) => _ListForm.Close(), null, true, "");
                _ListForm.RefreshButton();
                _ListForm.AddContent(_Grid, false);
                _ListForm.AddSearch(_Search);
                _ListForm.ShowDialog();
            }
        }

        public static void OnAdd(object sender, ButtonClickArgs e)
        {
            // The action works on the grid hosted by the list form and does nothing if the content
            // is not a grid.
            grid _Grid = e.ContentControl as grid;
            if (_Grid != null && ShowEditForm(null)) _Grid.ReloadData();
        }

        public static void OnEdit(object sender, ButtonClickArgs e)
        {
            grid _Grid = e.ContentControl as grid;
            // With no selected row nothing opens; the list reloads only when the dialog reports a
            // successful save.
            if (_Grid != null && _Grid.GetDataRow() != null && ShowEditForm(_Grid.GetDataRow())) _Grid.ReloadData();
        }

        /// <summary>
        /// A course that has registrations, schedules or attendance is not deleted; with the course
        /// go its weekday times and coaches.
        /// </summary>
        public static void OnDelete(object sender, ButtonClickArgs e)
        {
            grid _Grid = e.ContentControl as grid;
            if (_Grid == null || _Grid.GetDataRow() == null) return;
            long _AutoID = Convert.ToInt64(_Grid.GetDataRow()["_auto_id"]);
            // The three count queries are passed to Common.DeleteRecord, and the child rows below
            // are removed only when it returns true.
            if (Common.DeleteRecord("Course", _AutoID,
                "select count(*) from CourseRegister where cor_cou_auto_id = {0}",
                "select count(*) from CourseSchedule where cos_cou_auto_id = {0}",
                "select count(*) from CustomerSchedule where csh_cou_auto_id = {0}"))
            {
                ParamQuery.Execute("delete from [CourseTime] where ctime_cou_auto_id = @0", _AutoID);
                // Unlike SaveData, this removes every coach row of the course, including
                // schedule-level ones.
                ParamQuery.Execute("delete from [CourseScheduleCoach] where csc_cou_auto_id = @0", _AutoID);
                _Grid.ReloadData();
            }
        }

        public static bool ShowEditForm(DataRow pDataRow)
        {
            CourseEdit _Edit = new CourseEdit();
            // With a row the dialog edits that course; with null the constructor has already
            // cleared the form for a new course.
            if (pDataRow != null) _Edit.LoadData(pDataRow, false);
            using (editform _EditForm = new editform())
            {
                _EditForm.ButtonPanelDockStyle = DockStyle.Bottom;
                _EditForm.Text = "課程資料";
                _EditForm.AddButton("說明", "help", Keys.F1, true, null, null, true, "");
                _EditForm.AddButton("儲存", "save", Keys.F4, false, OnSaveData, null, true, "");
                _EditForm.AddButton("關閉", "cancel", Keys.F12, false, (sender2, e2) => _EditForm.Close(), null, true, "");
                _EditForm.RefreshButton();
                _EditForm.AddContent(_Edit, true);
                // The result is true only when OnSaveData set DialogResult.OK after a successful
                // save; closing gives false.
                return _EditForm.ShowDialog() == DialogResult.OK;
            }
        }

        public static void OnSaveData(object sender, ButtonClickArgs e)
        {
            CourseEdit _Edit = e.ContentControl as CourseEdit;
            // Failed validation or a failed save leaves the dialog open with its contents intact.
            if (_Edit != null && _Edit.IsValid())
            {
                long _NewAutoID = -1;
                if (_Edit.SaveData(ref _NewAutoID)) e.MainForm.DialogResult = DialogResult.OK;
            }
        }
        #endregion
    }
}
