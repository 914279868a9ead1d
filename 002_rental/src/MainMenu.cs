/*
 * Builds the application's main menu window. The constructor first composes the title bar from the
 * product name, the logged-in user, the database kind, the version and the server type. It then
 * picks a default floor plan and registers every menu button on the base menu form, in display
 * order, before refreshing it. Most buttons are enabled through a Common.CheckUserKey permission
 * check, and the rest pass true. The Exit button and the window's own close box both reach
 * MainMenu_FormClosing, which asks for confirmation before the form closes.
 */
using System;
using System.Data;
using System.Windows.Forms;

using rental.Report;

using rental.Report.Membership;
using rental.Master;
using rental.Menu;
using IxraFen.Database;

namespace rental
{
    public class MainMenu : memdb.controls.menuform
    {
        private System.Windows.Forms.Form _EventForm = null;
        private System.ComponentModel.IContainer components = null;

        public MainMenu()

        {
            // Runs before the title is built because InitializeComponent sets Text to "MainMenu"
            // and wires the FormClosing handler; building the title first would let that
            // assignment overwrite it.
            InitializeComponent();

            this.Text = Common.GetCurrentFileInfo().ProductName;

            DatabaseInfo _DatabaseInfo = Common.GetDatabaseInfo();
            // The base Title is replaced only when the licence names a company; otherwise it keeps
            // whatever the base form set.
            if (!string.IsNullOrEmpty(SeasonWorkshop.lic.Licence.Company))
                base.Title = SeasonWorkshop.lic.Licence.Company;
            if (Common.LoginUser != null) this.Text = this.Text + " - " + Common.LoginUser.Name;
            // A client-server database (MS SQL) is shown as "Server"; every other type is shown as
            // "Database".
            if (_DatabaseInfo.Type == DatabaseType.MSSql.ToString())
                this.Text = this.Text + " - Server";
            else
                this.Text = this.Text + " - Database";
            // Each part is appended in turn. For example, product P, user U on MS SQL gives "P - U
            // - Server - v" followed by the version.
            this.Text = this.Text + " - v" + Common.GetVersion();
            // GetServerType's text is appended with no separator, so any spacing must come from
            // the value it returns.
            this.Text = this.Text + Common.GetServerType();

            // These defaults reach the floor plan form unchanged when no enabled floor plan
            // exists.
            long _FloorPlanAutoID = -1;
            string _FloorPlanCaption = "";
            System.Data.DataTable _DataTable;

            // Only the first row is used, so the enabled plan with the lowest flr_index becomes
            // the default, and ties are broken by caption.
            _DataTable = Common.DBController.Fill("select * from FloorPlan where flr_enabled = 1 order by flr_index, flr_caption");
            if (_DataTable.Rows.Count > 0)
            {
                _FloorPlanAutoID = Convert.ToInt64(_DataTable.Rows[0]["_auto_id"]);
                _FloorPlanCaption = _DataTable.Rows[0]["flr_caption"].ToString();
            }

            // The floor plan button (租約平面圖) below runs this action.
            System.Action _Action = new Action(() =>
                {
                    // The using block disposes the form once the modal ShowDialog call returns.
                    using (FloorPlan.FloorPlanForm _FloorPlanForm = new FloorPlan.FloorPlanForm())
                    {
                        // The date comes from the database server's clock, with the time part
                        // dropped, so every workstation opens the plan on the same day.
                        DateTime pDate = Common.DBController.GetSystemDateTime().Date;
                        _FloorPlanForm.Init(_FloorPlanCaption, _FloorPlanAutoID, pDate);
                        // The display options are set before ShowDialog so the form opens already
                        // in its select-only, list-visible mode.
                        _FloorPlanForm.ShowSelectOnly();
                        _FloorPlanForm.ShowFloorPlanList(true);
                        _FloorPlanForm.Text = "租約平面圖";
                        _FloorPlanForm.ShowDialog();
                    }
                });


            // The enabled flag for each button comes from Common.CheckUserKey with that feature's
            // permission key. Buttons that pass a literal true instead are offered without a
            // permission check.
            base.AddButton("報到管理", "setup",
                Keys.F1, 1, (object sender, memdb.controls.ButtonClickArgs e) => CheckInOutMainScreen.ShowEditForm(), null, Common.CheckUserKey("setup-checkinout"), "");
            base.AddButton("課程預約", "setup",
                Keys.F2, 1, (object sender, memdb.controls.ButtonClickArgs e) => BookingEdit.ShowEditForm(-1), null, Common.CheckUserKey("setup-booking"), "");
            base.AddButton("課程預約 (時間)", "setup",
                Keys.F3, 1, (object sender, memdb.controls.ButtonClickArgs e) => General.BookingSchedule.ShowEditForm(), null, Common.CheckUserKey("setup-booking-time"), "");
            // An InvoiceArgs instance is passed as the button's argument object for the listing
            // handler to receive.
            base.AddButton("發票管理", "setup",
                Keys.F4, 1, (object sender, memdb.controls.ButtonClickArgs e) => InvoiceEdit.OnShowListing(sender, e, EventType.Flat), new InvoiceEdit.InvoiceArgs("", -1, -1, true, ExpenseType.Normal), Common.CheckUserKey("setup-invoice"), "");
            base.AddButton("會員資料", "setup",
                Keys.F5, 1, (object sender, memdb.controls.ButtonClickArgs e) => CustomerEdit.OnShowListing(sender, e), null, Common.CheckUserKey("setup-customer"), "");
            base.AddButton("導師資料", "setup",
                Keys.F6, 1, (object sender, memdb.controls.ButtonClickArgs e) => CoachEdit.OnShowListing(sender, e), null, Common.CheckUserKey("setup-coach"), "");
            base.AddButton("課程資料", "setup",
                Keys.F7, 1, (object sender, memdb.controls.ButtonClickArgs e) => CourseEdit.OnShowListing(sender, e), null, Common.CheckUserKey("setup-course"), "");
            // This button has no shortcut key (Keys.None), and only the buttons given F1–F9 or
            // Escape can be reached from the keyboard.
            base.AddButton("課程資料 (日期)", "setup",
                Keys.None, 1, (object sender, memdb.controls.ButtonClickArgs e) => General.BookingCalendar.OnShowForm(sender, e), null, true, "");
            base.AddButton("儲物櫃資料", "setup",
                Keys.F8, 1, (object sender, memdb.controls.ButtonClickArgs e) => Locker.OnShowListing(sender, e), null, Common.CheckUserKey("setup-locker"), "");
            base.AddButton("貨品資料", "setup",
                Keys.None, 1, (object sender, memdb.controls.ButtonClickArgs e) => ProductEdit.OnShowListing(sender, e), null, Common.CheckUserKey("setup-product"), "");
            base.AddButton("會員出入記錄", "setup",
                Keys.None, 1, (object sender, memdb.controls.ButtonClickArgs e) => CustomerLogEdit.OnShowListing(sender, e), null, Common.CheckUserKey("setup-customer-log"), "");
            base.AddButton("會員事件記錄", "setup",
                Keys.None, 1, (object sender, memdb.controls.ButtonClickArgs e) => CustomerEventEdit.OnShowListing("會員事件記錄", -1, -1), null, Common.CheckUserKey("setup-customer-event"), "");

            base.AddButton("租約平面圖", "setup",
                Keys.None, 1, (object sender, memdb.controls.ButtonClickArgs e) => _Action(), null, true, "");
            base.AddButton("物業資料", "setup",
                Keys.None, 1, (object sender, memdb.controls.ButtonClickArgs e) => FlatEdit.OnShowListing(sender, e, EventType.Flat), null, Common.CheckUserKey("flat-edit"), "");
            base.AddButton("合約管理", "setup",
                Keys.None, 1, (object sender, memdb.controls.ButtonClickArgs e) => FloorPlanContractEdit.OnShowListing(sender, e, EventType.Flat), null, Common.CheckUserKey("contract-edit"), "");
            base.AddButton("支付項目", "setup",
                Keys.None, 1, (object sender, memdb.controls.ButtonClickArgs e) => ExpenseEdit.OnShowListing(sender, e, EventType.Flat), new InvoiceEdit.InvoiceArgs("", 2, -1, true, ExpenseType.Normal), Common.CheckUserKey("flat-group-2-exp-edit"), "");
            base.AddButton("事件資料", "setup",
                Keys.None, 1, (object sender, memdb.controls.ButtonClickArgs e) => EventEdit.OnShowListingFlat(sender, e, EventType.Flat), null, Common.CheckUserKey("flat-event-edit"), "");
            base.AddButton("事件資料 (日期)", "setup",
                Keys.None, 1, (object sender, memdb.controls.ButtonClickArgs e) => General.EventCalendar.OnShowForm(sender, e), null, true, "");
            base.AddButton("總賬日記賬", "setup",
                Keys.None, 1, (object sender, memdb.controls.ButtonClickArgs e) => GLEdit.OnShowListing(sender, e), null, Common.CheckUserKey("acc-gl-edit"), "");
            base.AddButton("銀行/現金資料", "setup",
                Keys.None, 1, (object sender, memdb.controls.ButtonClickArgs e) => BankEdit.OnShowListing(sender, e), null, Common.CheckUserKey("acc-bank-edit"), "");

            // The handler casts sender to memdb.controls.button and uses that button's caption as
            // the report title, so it only works when the base form raises clicks with its own
            // button as sender.
            base.AddButton("會員上堂記錄", "design",
                Keys.None, 1, (object sender, memdb.controls.ButtonClickArgs e) => CheckInOutGridReport.OnShowForm((string)((memdb.controls.button)sender).Caption), null, Common.CheckUserKey("report-checkinout"), "");
            // The report and system-setup buttons call instance methods of this form, so those
            // sub-menus can be shown with this form as owner.
            base.AddButton("報表", "design",
                Keys.None, 1, this.OnShowReportMenu, null, Common.CheckUserKey("report"), "");
            base.AddButton("系統設定", "master",
                Keys.F9, 1, this.OnShowSystemSetup, null, Common.CheckUserKey("setup"), "");
            // Escape maps to the Exit button, which closes through the same confirmation as the
            // window's close box.
            base.AddButton("退出", "cancel",
                Keys.Escape, 1, this.OnShutdown, null, true, "");

            // Called after all the AddButton calls so the base form shows the full set of buttons.
            base.RefreshButton();
        }

        /// <summary>
        /// Any answer other than OK sets e.Cancel, which keeps the main menu open.
        /// </summary>
        private void MainMenu_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (Common.ShowMessage("是否確定離開？", IxraFen.General.Message.MessageType.Question)
                != System.Windows.Forms.DialogResult.OK)
            {
                e.Cancel = true;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // MainMenu
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(12F, 26F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(675, 371);
            this.Name = "MainMenu";
            this.Text = "MainMenu";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MainMenu_FormClosing);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// A new ReportMenuForm is created on each click and shown with this form as owner.
        /// </summary>
        private void OnShowReportMenu(object sender2, memdb.controls.ButtonClickArgs e2)
        {
            ReportMenuForm _ReportMenuForm = new ReportMenuForm();
            _ReportMenuForm.ShowForm(this, "報表", "4");
        }

        private void OnShowSystemSetup(object sender, memdb.controls.ButtonClickArgs e)
        {
            SystemSetupForm _SystemSetupForm = new SystemSetupForm();
            _SystemSetupForm.ShowForm(this, "系統設定", "4");
        }

        /// <summary>
        /// Close raises FormClosing, so leaving through this button still asks for confirmation.
        /// </summary>
        private void OnShutdown(object sender, memdb.controls.ButtonClickArgs e)
        {
            this.Close();
        }
    }
}
