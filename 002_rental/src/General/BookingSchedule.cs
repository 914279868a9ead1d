/*
 * Shows one day's coach bookings as a grid and lets the user pick a coach and a time range from
 * it. LoadCoach reads the coach list and resets paging, LoadCourseBooking rebuilds the columns and
 * slot rows of the current page and paints the bookings, and RaiseTimeSelection turns the grid
 * selection into StartTime, EndTime and the selected coach and booking. Init must run before
 * anything loads, because LoadCourseBooking returns early until _Ready is set. ShowEditForm joins
 * the schedule with a booking panel, and each selection or refresh request moves data between them
 * through events.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using IxraFen.Database;
using memdb.controls;
using rental.Master.DB;
using CommandType = IxraFen.Database.CommandType;

namespace rental.General
{
    /// <summary>
    /// One day as a grid of half-hour slots (rows) by coach (columns, CoachPerPage coaches a page).
    /// Selecting slots in one coach's column sets Date/StartTime/EndTime and raises
    /// TimeSelectionChanged. Booked slots show the member and course; the bookings of
    /// CustomerAutoID are coloured with the "book_preserve" settings.
    /// </summary>
    public partial class BookingSchedule : UserControl
    {
        /// <summary>
        /// Slot length; it sets the row step, the booking overlap test and the end of a selected
        /// range.
        /// </summary>
        private const int SlotMinutes = 30;
        /// <summary>
        /// The first row starts at 07:00 and the last ends at 23:00, giving (23 - 7) * 2 = 32
        /// half-hour rows.
        /// </summary>
        private static readonly TimeSpan FirstSlot = new TimeSpan(7, 0, 0);
        private static readonly TimeSpan LastSlotEnd = new TimeSpan(23, 0, 0);

        /// <summary>
        /// -1 or less means no member's bookings get the highlight colours.
        /// </summary>
        public long CustomerAutoID = -1;
        /// <summary>
        /// -1 shows every coach (list mode); otherwise only the coaches of that course.
        /// </summary>
        public long CourseAutoID = -1;
        /// <summary>
        /// Coach columns shown a page; paging in LoadCourseBooking and the enabled state of the
        /// coach buttons both use it.
        /// </summary>
        public int CoachPerPage = 4;
        public DateTime StartTime;
        public DateTime EndTime;

        /// <summary>
        /// One row per coach, read in order; its row index sets the page a coach appears on.
        /// </summary>
        private DataTable _Coach = new DataTable();
        /// <summary>
        /// Zero-based page of _Coach; only the coach buttons move it, and their enabled state keeps
        /// it in range.
        /// </summary>
        private int _CoachPage = 0;
        private long _SelectedCoachAutoID = -1;
        private long _SelectedBookingAutoID = -1;
        /// <summary>
        /// Set by Init; before it (while the designer sets Date) nothing is loaded.
        /// </summary>
        private bool _Ready = false;

        public event EventHandler TimeSelectionChanged = delegate { };

        public BookingSchedule()
        {
            InitializeComponent();
        }

        public DateTime Date
        {
            get { return aDate.Value.Date; }
            set { aDate.Value = value.Date; }
        }

        /// <summary>
        /// _Ready is set before Date, so the reload that a date change sets off is not skipped.
        /// </summary>
        public void Init()
        {
            _Ready = true;
            this.Date = Common.DBController.GetSystemDateTime().Date;
        }

        /// <summary>
        /// Reads the coaches (all, or those of CourseAutoID) and shows the first page. The bookings
        /// are reloaded only when pLoadSchedule is set.
        /// </summary>
        public void LoadCoach(bool pLoadSchedule)
        {
            // A course with no coaches falls back to the full coach list, the same as list mode.
            _Coach = CourseAutoID > 0 ? Helper.GetCoachByCourse(CourseAutoID) : new DataTable();
            if (_Coach.Rows.Count == 0)
                _Coach = Common.DBController.Fill("select * from Coach order by coh_code, coh_name");
            // Each reload of the coach list starts again at the first page.
            _CoachPage = 0;
            if (pLoadSchedule) LoadCourseBooking();
        }

        public void LoadCourse(long pCourseAutoID)
        {
            CourseAutoID = pCourseAutoID;
            LoadCoach(true);
        }

        public long GetSelectedCoachAutoID()
        {
            return _SelectedCoachAutoID;
        }

        public long GetScheduleBookingAutoID()
        {
            return _SelectedBookingAutoID;
        }

        public string GetSelectedCoachName()
        {
            DataGridViewCell tCell = aGrid.CurrentCell;
            // The column header holds the coach name, so this reads the current cell's column
            // rather than _Coach.
            return tCell == null ? "" : aGrid.Columns[tCell.ColumnIndex].HeaderText;
        }

        /// <summary>
        /// Rebuilds the coach columns of the current page and fills in the day's bookings.
        /// </summary>
        public void LoadCourseBooking()
        {
            // Colours come from settings with the given defaults, e.g. white on blue for other
            // bookings and white on green for CustomerAutoID's.
            Color tForeColor = Common.TransformColor(Common.GetSetting("book_forecolor", ""), Color.White);
            Color tBackColor = Common.TransformColor(Common.GetSetting("book_backcolor", ""), Color.Blue);
            Color tCustomerForeColor = Common.TransformColor(Common.GetSetting("book_preservefore", ""), Color.White);
            Color tCustomerBackColor = Common.TransformColor(Common.GetSetting("book_preserveback", ""), Color.Green);

            if (!_Ready) return;
            // Removing every column also removes the rows, so the slot rows are rebuilt after the
            // coach columns of this page are in place.
            aGrid.Columns.Clear();
            Dictionary<long, int> tColumnOfCoach = new Dictionary<long, int>();
            // Page p covers rows p*CoachPerPage up to the list's end; with 10 coaches and 4 a
            // page, page 2 holds rows 8 and 9 only.
            for (int i = _CoachPage * CoachPerPage; i < Math.Min(_Coach.Rows.Count, (_CoachPage + 1) * CoachPerPage); i++)
            {
                long tCoachAutoID = Convert.ToInt64(_Coach.Rows[i]["_auto_id"]);
                int tColumn = aGrid.Columns.Add("coach" + tCoachAutoID, _Coach.Rows[i]["coh_name"].ToString());
                // The column Tag keeps the coach id that RaiseTimeSelection reads back.
                aGrid.Columns[tColumn].Tag = tCoachAutoID;
                aGrid.Columns[tColumn].SortMode = DataGridViewColumnSortMode.NotSortable;
                tColumnOfCoach[tCoachAutoID] = tColumn;
            }
            // Rows are added only when there is a column, since a DataGridView will not add rows
            // without one.
            for (TimeSpan t = FirstSlot; t < LastSlotEnd && aGrid.Columns.Count > 0; t = t.Add(TimeSpan.FromMinutes(SlotMinutes)))
            {
                int i = aGrid.Rows.Add();
                // The offset is added to a plain date just to format it as HH:mm; the row Tag
                // keeps the TimeSpan itself for later arithmetic.
                aGrid.Rows[i].HeaderCell.Value = new DateTime(1, 1, 1).Add(t).ToString("HH:mm");
                aGrid.Rows[i].Tag = t;
            }
            aCoachPrevious.Enabled = _CoachPage > 0;
            // Next is enabled only while coaches remain past this page; 8 < 10 enables it on page
            // 1 of the example above, 12 < 10 disables it on page 2.
            aCoachNext.Enabled = (_CoachPage + 1) * CoachPerPage < _Coach.Rows.Count;
            aDateCaption.Text = Common.GetWeekdayName(Date.DayOfWeek);

            // Only bookings that start on the shown day are read, from midnight up to the next
            // midnight.
            CommandInfo tCmd = new CommandInfo(@"select CourseScheduleBooking._auto_id, CourseScheduleBooking.csb_cou_auto_id, CourseScheduleBooking.csb_cus_auto_id
                                                , CourseScheduleBooking.csb_coh_auto_id, CourseScheduleBooking.csb_book_start, CourseScheduleBooking.csb_book_end
                                                , Customer.cus_name, Course.cou_name
                                                from CourseScheduleBooking
                                                left join Customer on Customer._auto_id = CourseScheduleBooking.csb_cus_auto_id
                                                left join Course on Course._auto_id = CourseScheduleBooking.csb_cou_auto_id
                                                where CourseScheduleBooking.csb_book_start >= @0 and CourseScheduleBooking.csb_book_start < @1", CommandType.DataTable);
            tCmd.AddParameter("@0", DbType.DateTime, Date);
            tCmd.AddParameter("@1", DbType.DateTime, Date.AddDays(1));
            // If the query fails the grid keeps its empty slots.
            if (!Common.DBController.Execute(tCmd) || tCmd.ResultDataTable == null) return;

            foreach (DataRow tRow in tCmd.ResultDataTable.Rows)
            {
                long tCoachAutoID = Convert.ToInt64(memdb.main.GetValue(tRow, "csb_coh_auto_id", -1));
                if (tCoachAutoID <= 0)
                {
                    // A booking with no fixed coach belongs to the course's first coach.
                    DataTable tCourseCoach = Helper.GetCoachByCourse(Convert.ToInt64(tRow["csb_cou_auto_id"]));
                    if (tCourseCoach.Rows.Count > 0) tCoachAutoID = Convert.ToInt64(tCourseCoach.Rows[0]["_auto_id"]);
                }
                int tColumn;
                // Bookings of coaches not on this page are skipped.
                if (!tColumnOfCoach.TryGetValue(tCoachAutoID, out tColumn)) continue;
                // A booking counts as the customer's only when CustomerAutoID is positive and
                // matches the booking's member.
                bool tIsCustomer = CustomerAutoID > 0 && Convert.ToInt64(tRow["csb_cus_auto_id"]) == CustomerAutoID;
                DateTime tStart = Convert.ToDateTime(tRow["csb_book_start"]);
                DateTime tEnd = Convert.ToDateTime(tRow["csb_book_end"]);
                bool tFirst = true;
                foreach (DataGridViewRow tGridRow in aGrid.Rows)
                {
                    DateTime tSlot = Date.Add((TimeSpan)tGridRow.Tag);
                    // A slot [s, s+30) is covered when it overlaps [start, end); a booking 09:15
                    // to 10:00 marks the 09:00 and 09:30 rows.
                    if (tSlot.AddMinutes(SlotMinutes) <= tStart || tSlot >= tEnd) continue;
                    DataGridViewCell tCell = tGridRow.Cells[tColumn];
                    // Only the first covered slot carries the text; every covered slot gets the
                    // booking id and colours, so a later booking in the same cells replaces them.
                    if (tFirst) tCell.Value = string.Format("{0} ({1})", tRow["cus_name"], tRow["cou_name"]);
                    tFirst = false;
                    tCell.Tag = Convert.ToInt64(tRow["_auto_id"]);
                    tCell.Style.ForeColor = tIsCustomer ? tCustomerForeColor : tForeColor;
                    tCell.Style.BackColor = tIsCustomer ? tCustomerBackColor : tBackColor;
                }
            }
        }

        /// <summary>
        /// Takes the selected slots of the current cell's column as the time range.
        /// </summary>
        private void RaiseTimeSelection()
        {
            // Called only after a cell click or an arrow key, so it reads the selection as it is
            // once the grid has finished updating it.
            DataGridViewCell tCurrent = aGrid.CurrentCell;
            if (tCurrent == null) return;
            int tFirstRow = tCurrent.RowIndex;
            int tLastRow = tCurrent.RowIndex;
            foreach (DataGridViewCell tCell in aGrid.SelectedCells)
            {
                // Only cells in the current cell's column count, so one coach is picked even when
                // several columns are selected.
                if (tCell.ColumnIndex != tCurrent.ColumnIndex) continue;
                tFirstRow = Math.Min(tFirstRow, tCell.RowIndex);
                // The range runs from the lowest to the highest selected row, gaps included;
                // selecting 09:00 and 10:00 gives 09:00 to 10:30.
                tLastRow = Math.Max(tLastRow, tCell.RowIndex);
            }
            _SelectedCoachAutoID = Convert.ToInt64(aGrid.Columns[tCurrent.ColumnIndex].Tag);
            // Only the current cell's booking is taken, even when the range spans other cells.
            _SelectedBookingAutoID = tCurrent.Tag == null ? -1 : (long)tCurrent.Tag;
            StartTime = Date.Add((TimeSpan)aGrid.Rows[tFirstRow].Tag);
            // EndTime is the end of the last slot, so one selected 09:00 cell gives 09:00 to
            // 09:30.
            EndTime = Date.Add((TimeSpan)aGrid.Rows[tLastRow].Tag).AddMinutes(SlotMinutes);
            TimeSelectionChanged(this, EventArgs.Empty);
        }

        private void aGrid_CellMouseUp(object sender, DataGridViewCellMouseEventArgs e)
        {
            // Clicks on headers have a negative index and are ignored.
            if (e.RowIndex >= 0 && e.ColumnIndex >= 0) RaiseTimeSelection();
        }

        private void aGrid_KeyUp(object sender, KeyEventArgs e)
        {
            // Only arrow keys change the selection here, Shift+arrow included; other keys leave
            // the range as it was.
            if (e.KeyCode == Keys.Up || e.KeyCode == Keys.Down || e.KeyCode == Keys.Left || e.KeyCode == Keys.Right) RaiseTimeSelection();
        }

        private void aDate_ValueChanged(object sender, EventArgs e)
        {
            LoadCourseBooking();
        }

        private void aDatePrevious_Click(object sender, EventArgs e)
        {
            // Setting Date raises aDate_ValueChanged, which reloads the bookings, so no explicit
            // reload is needed.
            Date = Date.AddDays(-1);
        }

        private void aDateNext_Click(object sender, EventArgs e)
        {
            Date = Date.AddDays(1);
        }

        private void aCoachPrevious_Click(object sender, EventArgs e)
        {
            // The previous button is enabled only when _CoachPage is above zero, so the page stays
            // non-negative.
            _CoachPage--;
            LoadCourseBooking();
        }

        private void aCoachNext_Click(object sender, EventArgs e)
        {
            _CoachPage++;
            LoadCourseBooking();
        }

        /// <summary>
        /// The booking-by-time screen: the schedule with the booking panel beside it. Picking a free
        /// slot readies a booking for that coach and time (the member and course are chosen when
        /// booking); picking a booked slot shows that booking to change or cancel. Double-click or
        /// Enter books. Returns true only when the form closes with OK.
        /// </summary>
        public static bool ShowEditForm()
        {
            bool tResult = false;
            BookingSchedule tSchedule = new BookingSchedule();
            ScheduleBookingInfoControl tInfo = new ScheduleBookingInfoControl();
            UserControl tContent = new UserControl();
            tContent.Font = tSchedule.Font;
            tContent.Size = new Size(1000, 600);
            // The schedule is added first so it fills the space the right-docked booking panel
            // leaves.
            tSchedule.Dock = DockStyle.Fill;
            tInfo.Dock = DockStyle.Right;
            tInfo.Width = 300;
            tContent.Controls.Add(tSchedule);
            tContent.Controls.Add(tInfo);

            tSchedule.Init();
            // The first load is done here because Init may set a Date equal to the current one,
            // which raises no ValueChanged.
            tSchedule.LoadCoach(true);
            tInfo.ClearData();
            tSchedule.TimeSelectionChanged += delegate (object sender, EventArgs e)
            {
                // A booked cell loads that booking into the panel; a free cell hands over the
                // date, time range and coach for a new booking.
                if (tSchedule.GetScheduleBookingAutoID() > 0)
                    tInfo.LoadCourseScheduleInfo(tSchedule.GetScheduleBookingAutoID());
                else
                    tInfo.SetDateTime(tSchedule.Date, tSchedule.StartTime, tSchedule.EndTime, tSchedule.GetSelectedCoachAutoID(), tSchedule.GetSelectedCoachName());
            };
            tSchedule.aGrid.CellDoubleClick += delegate (object sender, DataGridViewCellEventArgs e)
            {
                if (e.RowIndex >= 0 && e.ColumnIndex >= 0) tInfo.PerformBooking();
            };
            tSchedule.aGrid.KeyDown += delegate (object sender, KeyEventArgs e)
            {
                if (e.KeyCode == Keys.Return)
                {
                    tInfo.PerformBooking();
                    // Marking Enter as handled keeps the grid from moving the current cell down
                    // after booking.
                    e.Handled = true;
                }
            };
            tInfo.RefreshDataRequest += delegate (object sender, EventArgs e)
            {
                // The grid is reloaded before the panel is cleared, so the new or changed booking
                // shows at once.
                tSchedule.LoadCourseBooking();
                tInfo.ClearData();
            };
            // This runs after the schedule's own ValueChanged handler, which already reloaded the
            // grid, so the panel never keeps a booking from the old day.
            tSchedule.aDate.ValueChanged += delegate (object sender, EventArgs e)
            {
                tInfo.ClearData();
            };

            using (editform tForm = new editform())
            {
                tForm.ButtonPanelDockStyle = DockStyle.Bottom;
                tForm.Text = "課程預約 (時間)";
                // The dialog has no button panel, so it returns OK only if something inside sets
                // that result.
                tForm.HideButtonPanel();
                tForm.RefreshButton();
                tForm.AddContent(tContent, true);
                tForm.FormBorderStyle = FormBorderStyle.Sizable;
                tForm.Shown += delegate (object sender, EventArgs e)
                {
                    // Maximizing on Shown applies after the dialog has been sized and placed.
                    tForm.WindowState = FormWindowState.Maximized;
                };
                if (tForm.ShowDialog() == DialogResult.OK)
                {
                    tResult = true;
                }
            }
            return tResult;
        }
    }
}
