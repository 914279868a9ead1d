/*
 * Drives a check-in and check-out screen: it shows a clock, turns toolbar buttons on or off by
 * user permission keys, builds six data grids for the current customer, and finds a customer by an
 * open locker entry or through a selection dialog. The constructor builds the designer controls,
 * starts a one-second clock timer and applies permissions. Init must run before any grid is used,
 * because every grid field stays null until it creates them. CustomerAutoID holds the customer the
 * screen is working on, with -1 meaning none; SearchCustomer sets it and ClearCustomer resets it
 * along with every input field.
 */
namespace rental.Master
{
    using DevExpress.Utils;
    using DevExpress.XtraEditors;
    using DevExpress.XtraEditors.Repository;
    using DevExpress.XtraGrid.Columns;
    using DevExpress.XtraGrid.Views.Grid;
    using DevExpress.XtraTab;
    using rental;
    using System;
    using System.ComponentModel;
    using System.Data;
    using System.Drawing;
    using System.Threading;
    using System.Windows.Forms;

    public partial class CheckInOutMainScreen : UserControl
    {
        private SplitContainerControl aMainSplit;
        private SplitContainerControl aSideSplit;
        private DateTimePicker aDateTime;
        private Panel aSearchPanel;
        private Label label1;
        private TextBox aCustomerTel;
        private Label label25;
        private TextBox aCustomerCode;
        private Label label4;
        private TextBox aBarCode;
        private memdb.controls.button aSearch;
        private Label label18;
        private TextBox aCustomerName;
        private memdb.controls.button aCheckIn;
        private TextBox aLocker;
        private Label aLockerCaption;
        private CustomerDetailsEdit aCustomerDetails;
        private memdb.controls.button aCheckOut;
        private Panel aCoursePanel;
        /// <summary>
        /// This and the other grid and view fields start as null and are only created in Init, so
        /// calling anything that loads a grid before Init would dereference null.
        /// </summary>
        private DevExpress.XtraGrid.GridControl _CustomerCourseGridControl = null;
        private GridView _CustomerCourseGridView = null;
        private Panel aLogPanel;
        private Label label2;
        private Panel aCourseListPanel;
        private DevExpress.XtraGrid.GridControl _CustomerLogGridControl = null;
        private GridView _CustomerLogGridView = null;
        private memdb.controls.button aClear;
        private GroupBox aCommandGroup;
        private Label aLockerStatus;
        private Panel aCustomerScheduleCommandPanel;
        private memdb.controls.button aChangeKey;
        private memdb.controls.button aReturnKey;
        private GroupBox aLogGroupPanel;
        private Label aCurrentDateTime;
        private memdb.controls.button aCustomerScheduleDelete;
        private memdb.controls.button aCustomerScheduleEdit;
        private memdb.controls.button aCourseAdd;
        private Panel aCustomerSchedulePanel;
        private DevExpress.XtraGrid.GridControl _CustomerScheduleGridControl = null;
        private GridView _CustomerScheduleGridView = null;
        /// <summary>
        /// Holds the selected customer's key, with -1 meaning no customer. SearchCustomer sets it
        /// from a locker hit or a dialog row before calling RefreshCustomer, and ClearCustomer puts
        /// it back to -1.
        /// </summary>
        public long CustomerAutoID = -1L;
        /// <summary>
        /// Starts at -1 and is reset to -1 by ClearCustomer.
        /// </summary>
        public long CustomerLogAutoID = -1L;
        private Panel aMainCommand;
        private Panel aScheduleCommandPanel;
        private PictureBox aImage;
        private Panel aLogCommandPanel;
        private memdb.controls.button aLogShowCustomer;
        private memdb.controls.button aLogShowSchedule;
        private Label aCustomerMembershipInfo;
        private PictureBox aCheckOutImage;
        private Label aOldRecordMessage;
        private memdb.controls.button aButtonInvoice;
        private memdb.controls.button aButtonCourse;
        private memdb.controls.button aButtonCoach;
        private memdb.controls.button aButtonCustomer;
        private memdb.controls.button aButtonBooking;
        private memdb.controls.button aButtonBookingTime;
        private memdb.controls.button aButtonLocker;
        private memdb.controls.button aButtonProduct;
        private Label label3;
        private Label aCouponCount;
        private memdb.controls.button aChangeDate;
        /// <summary>
        /// Thread-pool timer created by StartTimer; its callback runs off the UI thread, so every
        /// control update inside it has to be marshalled.
        /// </summary>
        private System.Threading.Timer _DateTimeTimer = null;
        /// <summary>
        /// Set by StopTimer and checked at the start of each timer callback, so a callback that was
        /// already queued when the timer was stopped returns without touching the label.
        /// </summary>
        private bool _ShouldStop = false;
        public bool Loading = false;
        private Label aEditMode;
        private XtraTabControl aCustomerTab;
        private XtraTabPage aCustomerTabPage;
        private XtraTabPage aCustomerCourseTabPage;
        private Panel aHistoryCommandPanel;
        private rental.Master.DateRangeControl aHistoryDateRange;
        private memdb.controls.button aHistorySearch;
        private XtraTabPage aCustomerCourseRemainTabPage;
        private memdb.controls.button aReport;
        private memdb.controls.button aCustomerSign;

        public bool EditMode = false;
        private System.ComponentModel.IContainer components = null;
        private memdb.controls.button aDeleteOldCourse;
        private memdb.controls.button aAddOldCourse;
        private memdb.controls.button aLoadImage;
        private DevExpress.XtraGrid.GridControl _CustomerCourseHistoryGridControl = null;
        private GridView _CustomerCourseHistoryGridView = null;
        private DevExpress.XtraGrid.GridControl _CustomerCourseRemainHistoryGridControl = null;
        private GridView _CustomerCourseRemainHistoryGridView = null;
        private memdb.controls.button aSignOldCourse;
        private TextBox aCustomerRemark;
        private DevExpress.XtraGrid.GridControl _CustomerEventGridControl = null;
        private GridView _CustomerEventGridView = null;
        private DevExpress.XtraTab.XtraTabPage aCustomerEventTabPage;
        private Panel aCustomerEventPanel;
        private memdb.controls.button aEventDelete;
        private memdb.controls.button aEventEdit;
        private memdb.controls.button aEventAdd;

        /// <summary>
        /// Needs no database access; data-backed setup is left to Init, so the control can be
        /// constructed before a connection is used.
        /// </summary>
        public CheckInOutMainScreen()
        {
            // Must come first, because the designer controls used on the following lines are null
            // until it runs.
            this.InitializeComponent();
            this.aCheckIn.TextAlign = ContentAlignment.MiddleCenter;
            this.aCheckOut.TextAlign = ContentAlignment.MiddleCenter;
            // The clock starts ticking as soon as the control exists, whether or not Init has been
            // called, and keeps running until StopTimer.
            this.StartTimer();
            this.InitUserSecurity();
        }

        /// <summary>
        /// Enables each toolbar button only when Common.CheckUserKey accepts its permission key; a
        /// disabled button cannot be clicked. Running it again re-reads every key and overwrites
        /// all ten Enabled values.
        /// </summary>
        public void InitUserSecurity()
        {
            this.aButtonBooking.Enabled = Common.CheckUserKey("setup-booking");
            this.aButtonBookingTime.Enabled = Common.CheckUserKey("setup-booking-time");
            this.aButtonInvoice.Enabled = Common.CheckUserKey("setup-invoice");
            this.aButtonCustomer.Enabled = Common.CheckUserKey("setup-customer");
            this.aButtonCoach.Enabled = Common.CheckUserKey("setup-coach");
            this.aButtonCourse.Enabled = Common.CheckUserKey("setup-course");
            this.aButtonLocker.Enabled = Common.CheckUserKey("setup-locker");
            this.aButtonProduct.Enabled = Common.CheckUserKey("setup-product");
            this.aReport.Enabled = Common.CheckUserKey("report");
            this.aChangeDate.Enabled = Common.CheckUserKey("checkinout-changedate");
        }

        public void StartTimer()
        {
            // The callback first fires immediately (due time 0) and then every 1000 ms, writing
            // the current local time to the clock label with minute precision, so the shown text
            // changes at most once a minute.
            this._DateTimeTimer = new System.Threading.Timer(delegate (object pData) {
                if (!this._ShouldStop)
                {
                    try
                    {
                        DateTime now = DateTime.Now;
                        // The callback runs on a thread-pool thread, so InvokeRequired is normally
                        // true and the label is set through Invoke on the UI thread; the else
                        // branch covers a call already on that thread.
                        if (base.InvokeRequired)
                        {
                            base.Invoke(new Action(delegate {
                                this.aCurrentDateTime.Text = now.ToString("yyyy/MM/dd HH:mm");
                            }));
                        }
                        else
                        {
                            this.aCurrentDateTime.Text = now.ToString("yyyy/MM/dd HH:mm");
                        }
                    }
                    catch (Exception)
                    {
                    }
                }
            }, null, 0x3e8, 0x3e8);
        }

        /// <summary>
        /// Change(-1, -1) sets both due time and period to infinite, so no further callbacks are
        /// scheduled; _ShouldStop then covers one that had already started waiting. The timer
        /// object is kept, so calling this twice does no harm.
        /// </summary>
        public void StopTimer()
        {
            if (this._DateTimeTimer != null)
            {
                this._DateTimeTimer.Change(-1, -1);
            }
            this._ShouldStop = true;
        }

        /// <summary>
        /// Must be called once after construction, before any customer is loaded, because it
        /// creates every grid and its columns. It also sets the working date and the history range
        /// from the database's clock rather than the local one.
        /// </summary>
        public void Init()
        {
            // Only the date part is kept, so the locker lookup in SearchCustomer compares whole
            // days.
            this.aDateTime.Value = Common.DBController.GetSystemDateTime().Date;
            DateTime date = Common.DBController.GetSystemDateTime().Date;
            // Builds a range from the first day of the current month through its last day, then
            // moves the start back three months. AddMonths(1).AddDays(-1) from the 1st gives the
            // last day of that month, for example 30 for a 30-day month; AddMonths(-3) from the
            // 1st always lands on a valid 1st.
            this.aHistoryDateRange.StartDate = new DateTime(date.Year, date.Month, 1);
            this.aHistoryDateRange.EndDate = this.aHistoryDateRange.StartDate.AddMonths(1).AddDays(-1.0);
            this.aHistoryDateRange.StartDate = this.aHistoryDateRange.StartDate.AddMonths(-3);
            // Each grid is built the same way: Common creates a control with this screen's font,
            // columns are added by caption, field name, width, format, format string and
            // alignment, the options helper is applied, and the control is docked to fill its host
            // panel.
            this._CustomerCourseGridControl = Common.GetNewGridControl(this.Font, null);
            this._CustomerCourseGridView = this._CustomerCourseGridControl.MainView as GridView;
            // Turning off auto width lets the fixed column widths below add up beyond the panel
            // width and scroll instead of being squeezed to fit.
            this._CustomerCourseGridView.OptionsView.ColumnAutoWidth = false;
            Common.AddNewColumn(this._CustomerCourseGridView, "課程編號", "cou_code", 100, FormatType.None, "", HorzAlignment.Near, false, false, false);
            Common.AddNewColumn(this._CustomerCourseGridView, "課程名稱", "cou_name", 120, FormatType.None, "", HorzAlignment.Near, false, false, false);
            Common.AddNewColumn(this._CustomerCourseGridView, "導師", "coh_name", 100, FormatType.None, "", HorzAlignment.Near, false, false, false);
            Common.AddNewColumn(this._CustomerCourseGridView, "上課數目", "section_text", 120, FormatType.None, "", HorzAlignment.Center, false, false, false);
            Common.AddNewColumn(this._CustomerCourseGridView, "單位", "type_text", 60, FormatType.None, "", HorzAlignment.Center, false, false, false);
            Common.AddNewColumn(this._CustomerCourseGridView, "可用 Coupon", "allowcoupon", 120, FormatType.None, "", HorzAlignment.Center, false, false, false);
            // Booking and course start and end fields are formatted as hour and minute only, so
            // their date part is not shown.
            Common.AddNewColumn(this._CustomerCourseGridView, "預約開始", "csb_book_start", 80, FormatType.DateTime, "HH:mm", HorzAlignment.Center, false, false, false);
            Common.AddNewColumn(this._CustomerCourseGridView, "預約結束", "csb_book_end", 80, FormatType.DateTime, "HH:mm", HorzAlignment.Center, false, false, false);
            Common.AddNewColumn(this._CustomerCourseGridView, "開始時間", "cou_start_time", 80, FormatType.DateTime, "HH:mm", HorzAlignment.Center, false, false, false);
            Common.AddNewColumn(this._CustomerCourseGridView, "結束時間", "cou_end_time", 80, FormatType.DateTime, "HH:mm", HorzAlignment.Center, false, false, false);
            Common.SetGridControlOption(this._CustomerCourseGridView, false);
            this.aCourseListPanel.Controls.Add(this._CustomerCourseGridControl);
            this._CustomerCourseGridControl.Dock = DockStyle.Fill;
            this._CustomerCourseGridView.DoubleClick += delegate (object sender, EventArgs e) {
            };
            // The check-in log grid keeps auto width on, unlike the course grids, so its six
            // columns are stretched to the panel width.
            this._CustomerLogGridControl = Common.GetNewGridControl(this.Font, null);
            this._CustomerLogGridView = this._CustomerLogGridControl.MainView as GridView;
            Common.AddNewColumn(this._CustomerLogGridView, "會員編號", "cus_code", 100, FormatType.None, "", HorzAlignment.Near, false, false, false);
            Common.AddNewColumn(this._CustomerLogGridView, "會員名稱", "cus_name", 120, FormatType.None, "", HorzAlignment.Near, false, false, false);
            // A narrow captionless column for the locker status value; its cell text is centred
            // explicitly through the appearance options set just below.
            GridColumn column = Common.AddNewColumn(this._CustomerLogGridView, " ", "locker_status", 20, FormatType.None, "", HorzAlignment.Near, false, false, false);
            column.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Center;
            column.AppearanceCell.Options.UseTextOptions = true;
            Common.AddNewColumn(this._CustomerLogGridView, "儲物櫃", "clog_locker_no", 100, FormatType.None, "", HorzAlignment.Near, false, false, false);
            Common.AddNewColumn(this._CustomerLogGridView, "時間(入)", "clog_in_datetime", 80, FormatType.DateTime, "HH:mm", HorzAlignment.Center, false, false, false);
            Common.AddNewColumn(this._CustomerLogGridView, "時間(出)", "clog_out_datetime", 80, FormatType.DateTime, "HH:mm", HorzAlignment.Center, false, false, false);
            Common.SetGridControlOption(this._CustomerLogGridView, true);
            this.aLogPanel.Controls.Add(this._CustomerLogGridControl);
            this._CustomerLogGridControl.Dock = DockStyle.Fill;
            // Double-click and Return both go through the show-schedule button's click handler, so
            // the three ways of opening a log entry behave the same.
            this._CustomerLogGridView.DoubleClick += delegate (object sender, EventArgs e) {
                this.aLogShowSchedule.PerformClick();
            };
            this._CustomerLogGridView.KeyDown += delegate (object sender, KeyEventArgs e) {
                if (e.KeyCode == Keys.Return)
                {
                    this.aLogShowSchedule.PerformClick();
                }
            };
            // Schedule rows show in and out time and the counted amount formatted with one decimal
            // place ("f1"), for example 1.5.
            this._CustomerScheduleGridControl = Common.GetNewGridControl(this.Font, null);
            this._CustomerScheduleGridView = this._CustomerScheduleGridControl.MainView as GridView;
            this._CustomerScheduleGridView.OptionsView.ColumnAutoWidth = false;
            Common.AddNewColumn(this._CustomerScheduleGridView, "課程編號", "cou_code", 100, FormatType.None, "", HorzAlignment.Near, false, false, false);
            Common.AddNewColumn(this._CustomerScheduleGridView, "課程名稱", "cou_name", 120, FormatType.None, "", HorzAlignment.Near, false, false, false);
            Common.AddNewColumn(this._CustomerScheduleGridView, "導師", "coh_name", 100, FormatType.None, "", HorzAlignment.Near, false, false, false);
            Common.AddNewColumn(this._CustomerScheduleGridView, "時間(入)", "csh_time_from", 80, FormatType.DateTime, "HH:mm", HorzAlignment.Center, false, false, false);
            Common.AddNewColumn(this._CustomerScheduleGridView, "時間(出)", "csh_time_to", 80, FormatType.DateTime, "HH:mm", HorzAlignment.Center, false, false, false);
            Common.AddNewColumn(this._CustomerScheduleGridView, "扣數時間", "csh_count_section", 80, FormatType.Numeric, "f1", HorzAlignment.Center, false, false, false);
            Common.AddNewColumn(this._CustomerScheduleGridView, "單位", "count_type", 60, FormatType.None, "", HorzAlignment.Center, false, false, false);
            Common.AddNewColumn(this._CustomerScheduleGridView, "Coupon", "cpro_remark", 120, FormatType.None, "", HorzAlignment.Near, false, false, false);
            Common.AddNewColumn(this._CustomerScheduleGridView, "Coupon 編號", "csh_coupon_no", 120, FormatType.None, "", HorzAlignment.Near, false, false, false);
            Common.AddNewColumn(this._CustomerScheduleGridView, "備註", "csh_remark", 120, FormatType.None, "", HorzAlignment.Near, false, false, false);
            Common.SetGridControlOption(this._CustomerScheduleGridView, true);
            this.aCustomerSchedulePanel.Controls.Add(this._CustomerScheduleGridControl);
            this._CustomerScheduleGridControl.Dock = DockStyle.Fill;
            // Brought to the front so that, among the controls of the schedule panel, the grid is
            // the one laid out and shown on top.
            this._CustomerScheduleGridControl.BringToFront();
            // Double-clicking a schedule row routes to the edit button's click handler, so editing
            // has one code path.
            this._CustomerScheduleGridView.DoubleClick += delegate (object sender, EventArgs e) {
                this.aCustomerScheduleEdit.PerformClick();
            };
            // The course history grid adds date, a manual-entry mark, a sign mark and a signature
            // image to the schedule columns; it sits on the course history tab page.
            this._CustomerCourseHistoryGridControl = Common.GetNewGridControl(this.Font, null);
            this._CustomerCourseHistoryGridView = this._CustomerCourseHistoryGridControl.MainView as GridView;
            this._CustomerCourseHistoryGridView.OptionsView.ColumnAutoWidth = false;
            Common.AddNewColumn(this._CustomerCourseHistoryGridView, " ", "is_manual", 30, FormatType.None, "", HorzAlignment.Center, false, false, false);
            Common.AddNewColumn(this._CustomerCourseHistoryGridView, "課程編號", "cou_code", 100, FormatType.None, "", HorzAlignment.Near, false, false, false);
            Common.AddNewColumn(this._CustomerCourseHistoryGridView, "課程名稱", "cou_name", 120, FormatType.None, "", HorzAlignment.Near, false, false, false);
            Common.AddNewColumn(this._CustomerCourseHistoryGridView, "導師", "coh_name", 90, FormatType.None, "", HorzAlignment.Near, false, false, false);
            Common.AddNewColumn(this._CustomerCourseHistoryGridView, "日期", "csh_date", 110, FormatType.DateTime, "yyyy/MM/dd", HorzAlignment.Center, false, false, false);
            Common.AddNewColumn(this._CustomerCourseHistoryGridView, " ", "is_sign", 40, FormatType.None, "", HorzAlignment.Center, false, false, false);
            Common.AddNewColumn(this._CustomerCourseHistoryGridView, "簽名", "image_sign", 80, FormatType.None, "", HorzAlignment.Near, false, false, false);
            Common.AddNewColumn(this._CustomerCourseHistoryGridView, "時間(入)", "csh_time_from", 80, FormatType.DateTime, "HH:mm", HorzAlignment.Center, false, false, false);
            Common.AddNewColumn(this._CustomerCourseHistoryGridView, "時間(出)", "csh_time_to", 80, FormatType.DateTime, "HH:mm", HorzAlignment.Center, false, false, false);
            Common.AddNewColumn(this._CustomerCourseHistoryGridView, "扣數時間", "csh_count_section", 80, FormatType.Numeric, "f1", HorzAlignment.Center, false, false, false);
            Common.AddNewColumn(this._CustomerCourseHistoryGridView, "單位", "count_type", 60, FormatType.None, "", HorzAlignment.Center, false, false, false);
            Common.AddNewColumn(this._CustomerCourseHistoryGridView, "Coupon", "cpro_remark", 120, FormatType.None, "", HorzAlignment.Near, false, false, false);
            Common.AddNewColumn(this._CustomerCourseHistoryGridView, "Coupon 編號", "csh_coupon_no", 120, FormatType.None, "", HorzAlignment.Near, false, false, false);
            Common.AddNewColumn(this._CustomerCourseHistoryGridView, "備註", "csh_remark", 120, FormatType.None, "", HorzAlignment.Near, false, false, false);
            Common.SetGridControlOption(this._CustomerCourseHistoryGridView, true);
            // The signature column uses a picture editor that zooms the stored image to fit the
            // cell and shows the given text when the cell holds no image.
            RepositoryItemPictureEdit edit = new RepositoryItemPictureEdit {
                SizeMode = DevExpress.XtraEditors.Controls.PictureSizeMode.Zoom,
                NullText = "沒有簽名"
            };
            // Columns is looked up by field name, so this only works because the image_sign column
            // was added above; the lookup must stay after that AddNewColumn call.
            this._CustomerCourseHistoryGridView.Columns["image_sign"].ColumnEdit = edit;
            this._CustomerCourseHistoryGridView.Columns["image_sign"].AppearanceCell.TextOptions.HAlignment = HorzAlignment.Center;
            this._CustomerCourseHistoryGridView.Columns["image_sign"].AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Center;
            // Sorting is turned off for the image column.
            this._CustomerCourseHistoryGridView.Columns["image_sign"].OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            // Rows are made 70 pixels tall so the zoomed signature is large enough to read.
            this._CustomerCourseHistoryGridView.RowHeight = 70;
            this.aCustomerCourseTabPage.Controls.Add(this._CustomerCourseHistoryGridControl);
            this._CustomerCourseHistoryGridControl.Dock = DockStyle.Fill;
            this._CustomerCourseHistoryGridControl.BringToFront();
            // The remaining-count grid shows total, used and remaining amounts per course with the
            // "n1" format, one decimal with group separators, right-aligned so the numbers line
            // up.
            this._CustomerCourseRemainHistoryGridControl = Common.GetNewGridControl(this.Font, null);
            this._CustomerCourseRemainHistoryGridView = this._CustomerCourseRemainHistoryGridControl.MainView as GridView;
            this._CustomerCourseRemainHistoryGridView.OptionsView.ColumnAutoWidth = false;
            Common.AddNewColumn(this._CustomerCourseRemainHistoryGridView, "課程編號", "cou_code", 110, FormatType.None, "", HorzAlignment.Near, false, false, false);
            Common.AddNewColumn(this._CustomerCourseRemainHistoryGridView, "課程名稱", "cou_name", 120, FormatType.None, "", HorzAlignment.Near, false, false, false);
            Common.AddNewColumn(this._CustomerCourseRemainHistoryGridView, "導師", "coh_name", 100, FormatType.None, "", HorzAlignment.Near, false, false, false);
            Common.AddNewColumn(this._CustomerCourseRemainHistoryGridView, "開始日期", "cou_start_date", 120, FormatType.DateTime, "yyyy/MM/dd", HorzAlignment.Center, false, false, false);
            Common.AddNewColumn(this._CustomerCourseRemainHistoryGridView, "結束日期", "cou_end_date", 120, FormatType.DateTime, "yyyy/MM/dd", HorzAlignment.Center, false, false, false);
            Common.AddNewColumn(this._CustomerCourseRemainHistoryGridView, "總數", "total_count", 80, FormatType.Numeric, "n1", HorzAlignment.Far, false, false, false);
            Common.AddNewColumn(this._CustomerCourseRemainHistoryGridView, "已用", "used_count", 80, FormatType.Numeric, "n1", HorzAlignment.Far, false, false, false);
            Common.AddNewColumn(this._CustomerCourseRemainHistoryGridView, "餘數", "remain_count", 80, FormatType.Numeric, "n1", HorzAlignment.Far, false, false, false);
            Common.AddNewColumn(this._CustomerCourseRemainHistoryGridView, "單位", "cal_type", 80, FormatType.None, "", HorzAlignment.Center, false, false, false);
            Common.SetGridControlOption(this._CustomerCourseRemainHistoryGridView, false);
            this.aCustomerCourseRemainTabPage.Controls.Add(this._CustomerCourseRemainHistoryGridControl);
            this._CustomerCourseRemainHistoryGridControl.Dock = DockStyle.Fill;
            // The event grid lives on its own tab page; its rows are opened for editing by
            // double-click through the edit button's click handler.
            this._CustomerEventGridControl = Common.GetNewGridControl(this.Font, null);
            this._CustomerEventGridView = this._CustomerEventGridControl.MainView as GridView;
            this._CustomerEventGridView.OptionsView.ColumnAutoWidth = false;
            Common.AddNewColumn(this._CustomerEventGridView, "事件編號", "cev_code", 120, FormatType.None, "", HorzAlignment.Near, false, false, false);
            Common.AddNewColumn(this._CustomerEventGridView, "事件標題", "cev_caption", 150, FormatType.None, "", HorzAlignment.Near, false, false, false);
            // The same cev_datetime field is bound twice, once with a date format and once with an
            // hour and minute format, to show date and time in separate columns.
            Common.AddNewColumn(this._CustomerEventGridView, "日期", "cev_datetime", 100, FormatType.DateTime, "yyyy/MM/dd", HorzAlignment.Center, false, false, false);
            Common.AddNewColumn(this._CustomerEventGridView, "時間", "cev_datetime", 80, FormatType.DateTime, "HH:mm", HorzAlignment.Center, false, false, false);
            Common.AddNewColumn(this._CustomerEventGridView, "事件內容", "cev_content", 300, FormatType.None, "", HorzAlignment.Near, false, false, false);
            Common.AddNewColumn(this._CustomerEventGridView, "解決方法", "cev_solution", 300, FormatType.None, "", HorzAlignment.Near, false, false, false);
            Common.AddNewColumn(this._CustomerEventGridView, "類別", "type_name", 100, FormatType.None, "", HorzAlignment.Center, false, false, false);
            Common.AddNewColumn(this._CustomerEventGridView, "狀態", "status_name", 100, FormatType.None, "", HorzAlignment.Center, false, false, false);
            Common.AddNewColumn(this._CustomerEventGridView, "備註", "cev_remark", 300, FormatType.None, "", HorzAlignment.Near, false, false, false);
            Common.SetGridControlOption(this._CustomerEventGridView, false);
            this.aCustomerEventTabPage.Controls.Add(this._CustomerEventGridControl);
            this._CustomerEventGridControl.Dock = DockStyle.Fill;
            this._CustomerEventGridControl.BringToFront();
            this._CustomerEventGridView.DoubleClick += delegate (object sender, EventArgs e) {
                this.aEventEdit.PerformClick();
            };
            // The embedded customer details control sets up its own grid last, after all of this
            // screen's grids exist.
            this.aCustomerDetails.InitGrid();
        }

        private void aSearch_Click(object sender, EventArgs e)
        {
            this.SearchCustomer();
        }

        /// <summary>
        /// Tries the barcode text as a locker number first and falls back to the customer selection
        /// dialog. In both branches the details control is cleared before RefreshCustomer, so no
        /// data from the previous customer stays visible.
        /// </summary>
        public void SearchCustomer()
        {
            // The barcode text is saved before RefreshCustomer runs, so aLocker gets the exact
            // text the lookup matched.
            string pLocker = this.aBarCode.Text;
            long num = this.TrySearchLocker(this.aBarCode.Text, this.aDateTime.Value.Date);
            // Only a positive key counts as a hit; TrySearchLocker returns -1 for empty text or no
            // open entry.
            if (num > 0L)
            {
                this.CustomerAutoID = num;
                this.aCustomerDetails.ClearData();
                this.RefreshCustomer(-1L);
                // Set after RefreshCustomer, so the locker number the customer is using is what
                // ends up in aLocker.
                this.aLocker.Text = pLocker;
            }
            else
            {
                // The dialog is pre-filtered with code, name, barcode and phone from the search
                // fields.
                DataRow row = CustomerEdit.OnShowSelectionListing("選擇會員", this.aCustomerCode.Text, this.aCustomerName.Text, this.aBarCode.Text, this.aCustomerTel.Text, true);
                // A null row means nothing was chosen in the dialog; the current customer and all
                // fields are then left as they were.
                if (row != null)
                {
                    // The chosen row's _auto_id becomes the working customer key.
                    this.CustomerAutoID = Convert.ToInt64(row["_auto_id"]);
                    this.aCustomerDetails.ClearData();
                    this.RefreshCustomer(-1L);
                }
            }
        }

        /// <summary>
        /// Returns the customer key of a log entry for the given locker that was checked in on the
        /// given day and has no check-out time yet, or -1 when the text is empty or no such entry
        /// exists.
        /// </summary>
        public long TrySearchLocker(string pLocker, DateTime pDateTime)
        {
            long num = -1L;
            if (!string.IsNullOrEmpty(pLocker))
            {
                // Single quotes in the locker text are doubled so they stay inside the string
                // literal, for example A'1 becomes 'A''1'. CONVERT style 111 renders the check-in
                // time as yyyy/mm/dd text, which is compared with the date formatted the same way,
                // so only the calendar day matters.
                string sql = string.Format("select * from CustomerLog \r\n                                            where clog_locker_no = '{0}'\r\n                                            and '{1}' = CONVERT(char(10), clog_in_datetime ,111) and clog_out_datetime is null\r\n                                            ", pLocker.Replace("'", "''"), pDateTime.ToString("yyyy/MM/dd"));
                DataTable table = Common.DBController.Fill(sql);
                // When several open entries match, only the first returned row is used.
                if (table.Rows.Count > 0)
                {
                    // The key comes from the log row's customer column, not from the log row's own
                    // key.
                    num = Convert.ToInt64(table.Rows[0]["clog_cus_auto_id"]);
                }
            }
            return num;
        }

        /// <summary>
        /// Returns the screen to its no-customer state: both keys go back to -1, search and remark
        /// fields, captions, messages, images and indicators are reset, and the customer-dependent
        /// add and event buttons are disabled.
        /// </summary>
        public void ClearCustomer()
        {
            this.CustomerAutoID = -1L;
            this.CustomerLogAutoID = -1L;
            this.aBarCode.Text = "";
            this.aCustomerCode.Text = "";
            this.aCustomerName.Text = "";
            this.aCustomerTel.Text = "";
            this.aCustomerRemark.Text = "";
            // The side panel caption is set to "-" and the first tab caption is restored, so no
            // previous customer's text remains in either.
            this.aSideSplit.Panel2.Text = "-";
            this.aCustomerTabPage.Text = "會員上課記錄";
            this.SetMessage("", "");
            this.aOldRecordMessage.Visible = false;
            this.aLockerStatus.Visible = false;
            this.aCustomerMembershipInfo.Text = "";
            this.aCustomerMembershipInfo.Visible = false;
            // These buttons stay disabled here; re-enabling them after a customer is loaded
            // happens outside this method.
            this.aCourseAdd.Enabled = false;
            this.aEventAdd.Enabled = false;
            this.aEventEdit.Enabled = false;
            this.aEventDelete.Enabled = false;
            this.aCustomerDetails.ClearData();
            // The details control is cleared and then loaded with the -1 key used throughout this
            // screen for "no customer".
            this.aCustomerDetails.LoadData(-1L);
            this.aImage.Image = null;
            this.aCheckOutImage.Image = null;
            this.aCheckOutImage.Visible = false;
            // The course and schedule grids are reloaded last, after CustomerAutoID is already -1,
            // so the reload sees the cleared state.
            this.LoadCustomerCourse(true);
            this.LoadCustomerSchedule(true);
        }
    }
}
