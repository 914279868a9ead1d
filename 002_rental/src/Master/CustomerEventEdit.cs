/*
 * Provides a form for creating and editing customer event records, plus two static dialogs that
 * list those records and edit a single one. OnShowListing builds a search-driven grid whose add,
 * edit and double-click actions call ShowEditForm. ShowEditForm hosts a fresh CustomerEventEdit
 * filled by LoadData for an existing row, or by ClearData (and optionally LoadCustomer) for a new
 * one. Its save button routes to OnSaveData, which runs IsValid and then SaveData. The control
 * keeps the chosen customer, customer log and responsible user as id fields rather than in
 * controls, and SaveData writes those ids alongside the visible values.
 */
namespace rental.Master
{
    using DevExpress.Utils;
    using DevExpress.XtraGrid;
    using DevExpress.XtraGrid.Views.Grid;
    using memdb;
    using memdb.controls;
    using IxraFen;
    using IxraFen.Database;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Data;
    using System.Drawing;
    using System.Windows.Forms;

    public class CustomerEventEdit : UserControl
    {
        /// <summary>
        /// Holds the row being edited, or null for a new event; SaveData reads its _auto_id to
        /// choose between UPDATE and INSERT.
        /// </summary>
        public DataRow CurrentDataRow = null;
        /// <summary>
        /// Id of the responsible user, changed only by LoadData, ClearData and the user picker;
        /// IsValid rejects -1.
        /// </summary>
        public long SelectedUserAutoID = -1;
        public long CustomerAutoID = -1;
        public long CustomerLogAutoID = -1;

        #region UI宣告
        private IContainer components = null;
        private Label label9;
        private numberinput aRefundAmount;
        private TextBox aContent;
        private Label label29;
        private TextBox aRef;
        private Label label1;
        private TextBox aCaption;
        private Label label3;
        private TextBox aSolution;
        private Label label2;
        private DevExpress.XtraEditors.TimeEdit aTime;
        private DevExpress.XtraEditors.DateEdit aDate;
        private Label label4;
        private TextBox aRemark;
        private Label label6;
        private TextBox aUser;
        private Label label15;
        private button aUserBrowse;
        private Label label81;
        private Label label80;
        private ListingCommand aStatus;
        private ListingCommand aType;
        private button aNow;
        private button aCustomerSelect;
        private Label label5;
        private TextBox aName;
        private Label label18;
        private TextBox aCode;
        private Label label7;
        private TextBox aEventCode;
        #endregion

        /// <summary>
        /// Disposes the designer component container when disposing managed resources, then defers
        /// to the base control.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Lays out the editor controls; the initial date and time values set here are overwritten
        /// by SetToday in the constructor. The name, code, event code and user boxes are read-only
        /// and skip tab stops, because only code fills them.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CustomerEventEdit));
            this.label9 = new System.Windows.Forms.Label();
            this.aRefundAmount = new memdb.controls.numberinput();
            this.aContent = new System.Windows.Forms.TextBox();
            this.label29 = new System.Windows.Forms.Label();
            this.aRef = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.aCaption = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.aSolution = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.aTime = new DevExpress.XtraEditors.TimeEdit();
            this.aDate = new DevExpress.XtraEditors.DateEdit();
            this.label4 = new System.Windows.Forms.Label();
            this.aRemark = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.aUser = new System.Windows.Forms.TextBox();
            this.label15 = new System.Windows.Forms.Label();
            this.aUserBrowse = new memdb.controls.button();
            this.label81 = new System.Windows.Forms.Label();
            this.label80 = new System.Windows.Forms.Label();
            this.aNow = new memdb.controls.button();
            this.aCustomerSelect = new memdb.controls.button();
            this.label5 = new System.Windows.Forms.Label();
            this.aName = new System.Windows.Forms.TextBox();
            this.label18 = new System.Windows.Forms.Label();
            this.aCode = new System.Windows.Forms.TextBox();
            this.aStatus = new ListingCommand();
            this.aType = new ListingCommand();
            this.label7 = new System.Windows.Forms.Label();
            this.aEventCode = new System.Windows.Forms.TextBox();
            ((System.ComponentModel.ISupportInitialize)(this.aTime.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.aDate.Properties.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.aDate.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(589, 181);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(77, 20);
            this.label9.TabIndex = 58;
            this.label9.Text = "退款金額:";
            // 
            // aRefundAmount
            // 
            this.aRefundAmount.AllowDecimal = true;
            this.aRefundAmount.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.aRefundAmount.Location = new System.Drawing.Point(672, 178);
            this.aRefundAmount.Name = "aRefundAmount";
            this.aRefundAmount.Size = new System.Drawing.Size(120, 28);
            this.aRefundAmount.TabIndex = 8;
            this.aRefundAmount.Text = "0";
            this.aRefundAmount.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // aContent
            // 
            this.aContent.Location = new System.Drawing.Point(90, 91);
            this.aContent.Multiline = true;
            this.aContent.Name = "aContent";
            this.aContent.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.aContent.Size = new System.Drawing.Size(485, 155);
            this.aContent.TabIndex = 1;
            // 
            // label29
            // 
            this.label29.AutoSize = true;
            this.label29.Location = new System.Drawing.Point(7, 94);
            this.label29.Name = "label29";
            this.label29.Size = new System.Drawing.Size(45, 20);
            this.label29.TabIndex = 57;
            this.label29.Text = "內容:";
            // 
            // aRef
            // 
            this.aRef.Location = new System.Drawing.Point(672, 216);
            this.aRef.Name = "aRef";
            this.aRef.Size = new System.Drawing.Size(265, 28);
            this.aRef.TabIndex = 9;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(589, 219);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(77, 20);
            this.label1.TabIndex = 56;
            this.label1.Text = "案件編號:";
            // 
            // aCaption
            // 
            this.aCaption.Location = new System.Drawing.Point(90, 59);
            this.aCaption.Name = "aCaption";
            this.aCaption.Size = new System.Drawing.Size(485, 28);
            this.aCaption.TabIndex = 0;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(7, 62);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(45, 20);
            this.label3.TabIndex = 54;
            this.label3.Text = "標題:";
            // 
            // aSolution
            // 
            this.aSolution.Location = new System.Drawing.Point(90, 252);
            this.aSolution.Multiline = true;
            this.aSolution.Name = "aSolution";
            this.aSolution.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.aSolution.Size = new System.Drawing.Size(485, 198);
            this.aSolution.TabIndex = 2;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(7, 252);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(77, 20);
            this.label2.TabIndex = 57;
            this.label2.Text = "解決方法:";
            // 
            // aTime
            // 
            this.aTime.EditValue = new System.DateTime(2018, 6, 14, 0, 0, 0, 0);
            this.aTime.Location = new System.Drawing.Point(798, 59);
            this.aTime.Name = "aTime";
            this.aTime.Properties.Appearance.Font = new System.Drawing.Font("Microsoft JhengHei UI", 12F);
            this.aTime.Properties.Appearance.Options.UseFont = true;
            this.aTime.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.aTime.Properties.Mask.EditMask = "HH:mm";
            this.aTime.Size = new System.Drawing.Size(79, 26);
            this.aTime.TabIndex = 4;
            // 
            // aDate
            // 
            this.aDate.EditValue = new System.DateTime(2018, 6, 1, 0, 0, 0, 0);
            this.aDate.Location = new System.Drawing.Point(672, 59);
            this.aDate.Name = "aDate";
            this.aDate.Properties.Appearance.Font = new System.Drawing.Font("Microsoft JhengHei UI", 12F);
            this.aDate.Properties.Appearance.Options.UseFont = true;
            this.aDate.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.aDate.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.aDate.Properties.DisplayFormat.FormatString = "yyyy/MM/dd";
            this.aDate.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            this.aDate.Properties.EditFormat.FormatString = "yyyy/MM/dd";
            this.aDate.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            this.aDate.Properties.Mask.EditMask = "yyyy/MM/dd";
            this.aDate.Size = new System.Drawing.Size(120, 26);
            this.aDate.TabIndex = 3;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(589, 62);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(77, 20);
            this.label4.TabIndex = 58;
            this.label4.Text = "日期時間:";
            // 
            // aRemark
            // 
            this.aRemark.Location = new System.Drawing.Point(593, 319);
            this.aRemark.Multiline = true;
            this.aRemark.Name = "aRemark";
            this.aRemark.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.aRemark.Size = new System.Drawing.Size(344, 131);
            this.aRemark.TabIndex = 12;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(589, 296);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(45, 20);
            this.label6.TabIndex = 62;
            this.label6.Text = "備註:";
            // 
            // aUser
            // 
            this.aUser.Location = new System.Drawing.Point(672, 256);
            this.aUser.Name = "aUser";
            this.aUser.ReadOnly = true;
            this.aUser.Size = new System.Drawing.Size(153, 28);
            this.aUser.TabIndex = 10;
            this.aUser.TabStop = false;
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Location = new System.Drawing.Point(589, 259);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(77, 20);
            this.label15.TabIndex = 64;
            this.label15.Text = "負責員工:";
            // 
            // aUserBrowse
            // 
            this.aUserBrowse.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("aUserBrowse.BackgroundImage")));
            this.aUserBrowse.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.aUserBrowse.Caption = "選擇員工";
            this.aUserBrowse.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.aUserBrowse.Font = new System.Drawing.Font("Microsoft JhengHei UI", 12F);
            this.aUserBrowse.Key = null;
            this.aUserBrowse.Location = new System.Drawing.Point(831, 254);
            this.aUserBrowse.Name = "aUserBrowse";
            this.aUserBrowse.ShortcutKey = System.Windows.Forms.Keys.None;
            this.aUserBrowse.Size = new System.Drawing.Size(83, 30);
            this.aUserBrowse.TabIndex = 11;
            this.aUserBrowse.TabStop = false;
            this.aUserBrowse.Text = "選擇員工";
            this.aUserBrowse.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.aUserBrowse.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.aUserBrowse.UseVisualStyleBackColor = false;
            this.aUserBrowse.WidthCount = 1;
            this.aUserBrowse.Click += new System.EventHandler(this.aUserBrowse_Click);
            // 
            // label81
            // 
            this.label81.AutoSize = true;
            this.label81.Location = new System.Drawing.Point(589, 140);
            this.label81.Name = "label81";
            this.label81.Size = new System.Drawing.Size(45, 20);
            this.label81.TabIndex = 69;
            this.label81.Text = "狀態:";
            // 
            // label80
            // 
            this.label80.AutoSize = true;
            this.label80.Location = new System.Drawing.Point(589, 100);
            this.label80.Name = "label80";
            this.label80.Size = new System.Drawing.Size(45, 20);
            this.label80.TabIndex = 68;
            this.label80.Text = "類別:";
            // 
            // aNow
            // 
            this.aNow.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("aNow.BackgroundImage")));
            this.aNow.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.aNow.Caption = "現在";
            this.aNow.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.aNow.Font = new System.Drawing.Font("Microsoft JhengHei UI", 12F);
            this.aNow.Key = null;
            this.aNow.Location = new System.Drawing.Point(883, 57);
            this.aNow.Name = "aNow";
            this.aNow.ShortcutKey = System.Windows.Forms.Keys.None;
            this.aNow.Size = new System.Drawing.Size(67, 28);
            this.aNow.TabIndex = 5;
            this.aNow.TabStop = false;
            this.aNow.Text = "現在";
            this.aNow.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.aNow.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.aNow.UseVisualStyleBackColor = false;
            this.aNow.WidthCount = 1;
            this.aNow.Click += new System.EventHandler(this.aNow_Click);
            // 
            // aCustomerSelect
            // 
            this.aCustomerSelect.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("aCustomerSelect.BackgroundImage")));
            this.aCustomerSelect.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.aCustomerSelect.Caption = "選擇會員";
            this.aCustomerSelect.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.aCustomerSelect.Font = new System.Drawing.Font("Microsoft JhengHei UI", 12F);
            this.aCustomerSelect.Key = null;
            this.aCustomerSelect.Location = new System.Drawing.Point(618, 12);
            this.aCustomerSelect.Name = "aCustomerSelect";
            this.aCustomerSelect.ShortcutKey = System.Windows.Forms.Keys.None;
            this.aCustomerSelect.Size = new System.Drawing.Size(86, 30);
            this.aCustomerSelect.TabIndex = 13;
            this.aCustomerSelect.TabStop = false;
            this.aCustomerSelect.Text = "選擇會員";
            this.aCustomerSelect.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.aCustomerSelect.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.aCustomerSelect.UseVisualStyleBackColor = false;
            this.aCustomerSelect.WidthCount = 1;
            this.aCustomerSelect.Click += new System.EventHandler(this.aCustomerSelect_Click);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(7, 17);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(77, 20);
            this.label5.TabIndex = 74;
            this.label5.Text = "會員名稱:";
            // 
            // aName
            // 
            this.aName.Location = new System.Drawing.Point(90, 13);
            this.aName.Name = "aName";
            this.aName.ReadOnly = true;
            this.aName.Size = new System.Drawing.Size(240, 28);
            this.aName.TabIndex = 0;
            this.aName.TabStop = false;
            // 
            // label18
            // 
            this.label18.AutoSize = true;
            this.label18.Location = new System.Drawing.Point(338, 17);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(77, 20);
            this.label18.TabIndex = 73;
            this.label18.Text = "會員編號:";
            // 
            // aCode
            // 
            this.aCode.Location = new System.Drawing.Point(421, 13);
            this.aCode.Name = "aCode";
            this.aCode.ReadOnly = true;
            this.aCode.Size = new System.Drawing.Size(191, 28);
            this.aCode.TabIndex = 1;
            this.aCode.TabStop = false;
            // 
            // aStatus
            // 
            this.aStatus.Caption = "";
            this.aStatus.CheckSql = "";
            this.aStatus.CheckSqlList = ((System.Collections.Generic.List<string>)(resources.GetObject("aStatus.CheckSqlList")));
            this.aStatus.Font = new System.Drawing.Font("Microsoft JhengHei UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.aStatus.Location = new System.Drawing.Point(642, 132);
            this.aStatus.Margin = new System.Windows.Forms.Padding(5, 4, 5, 4);
            this.aStatus.Name = "aStatus";
            this.aStatus.SelectedValue = null;
            this.aStatus.ShowAmount = false;
            this.aStatus.Size = new System.Drawing.Size(295, 42);
            this.aStatus.TabIndex = 7;
            this.aStatus.Type = ListingType.Area;
            // 
            // aType
            // 
            this.aType.Caption = "";
            this.aType.CheckSql = "";
            this.aType.CheckSqlList = ((System.Collections.Generic.List<string>)(resources.GetObject("aType.CheckSqlList")));
            this.aType.Font = new System.Drawing.Font("Microsoft JhengHei UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.aType.Location = new System.Drawing.Point(642, 91);
            this.aType.Margin = new System.Windows.Forms.Padding(5, 4, 5, 4);
            this.aType.Name = "aType";
            this.aType.SelectedValue = null;
            this.aType.ShowAmount = false;
            this.aType.Size = new System.Drawing.Size(295, 42);
            this.aType.TabIndex = 6;
            this.aType.Type = ListingType.Area;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(728, 17);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(77, 20);
            this.label7.TabIndex = 76;
            this.label7.Text = "事件編號:";
            // 
            // aEventCode
            // 
            this.aEventCode.Location = new System.Drawing.Point(811, 13);
            this.aEventCode.Name = "aEventCode";
            this.aEventCode.ReadOnly = true;
            this.aEventCode.Size = new System.Drawing.Size(139, 28);
            this.aEventCode.TabIndex = 75;
            this.aEventCode.TabStop = false;
            // 
            // CustomerEventEdit
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(10F, 20F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.label7);
            this.Controls.Add(this.aEventCode);
            this.Controls.Add(this.aCustomerSelect);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.aName);
            this.Controls.Add(this.label18);
            this.Controls.Add(this.aCode);
            this.Controls.Add(this.aNow);
            this.Controls.Add(this.aStatus);
            this.Controls.Add(this.label81);
            this.Controls.Add(this.label80);
            this.Controls.Add(this.aType);
            this.Controls.Add(this.aUserBrowse);
            this.Controls.Add(this.aUser);
            this.Controls.Add(this.label15);
            this.Controls.Add(this.aRemark);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.aDate);
            this.Controls.Add(this.aTime);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label9);
            this.Controls.Add(this.aRefundAmount);
            this.Controls.Add(this.aSolution);
            this.Controls.Add(this.aContent);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label29);
            this.Controls.Add(this.aRef);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.aCaption);
            this.Controls.Add(this.label3);
            this.Font = new System.Drawing.Font("Microsoft JhengHei UI", 12F);
            this.Margin = new System.Windows.Forms.Padding(5);
            this.Name = "CustomerEventEdit";
            this.Size = new System.Drawing.Size(970, 460);
            ((System.ComponentModel.ISupportInitialize)(this.aTime.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.aDate.Properties.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.aDate.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        public CustomerEventEdit()
        {
            // Controls must exist before InitCombo configures the two listing pickers and sets the
            // date and time.
            InitializeComponent();
            InitCombo();
        }

        public void InitCombo()
        {
            // Each picker gets a caption, a listing type and a CheckSql template that selects
            // events whose type (or status) column equals the placeholder {0}; LoadData is called
            // last, after Type is set.
            this.aType.Caption = "事件類別";
            this.aType.Type = ListingType.CustomerEventType;
            this.aType.CheckSql = "select * from [CustomerEvent] where cev_type_auto_id = {0}";
            this.aType.LoadData();

            this.aStatus.Caption = "事件狀態";
            this.aStatus.Type = ListingType.CustomerEventStatus;
            this.aStatus.CheckSql = "select * from [CustomerEvent] where cev_status_auto_id = {0}";
            this.aStatus.LoadData();

            SetToday();
        }

        public void SetToday()
        {
            // Takes the current time from Common.DBController rather than the local clock.
            DateTime dt = Common.DBController.GetSystemDateTime();
            aDate.DateTime = dt.Date;
            // Keeps only hours and minutes, so 14:37:52 is shown as 14:37; the date part goes to
            // aDate separately.
            aTime.Time = new DateTime(dt.Year, dt.Month, dt.Day, dt.Hour, dt.Minute, 0);
        }

        /// <summary>
        /// Fills the form from an existing event row, or resets it for a new event when the row is
        /// null.
        /// </summary>
        public void LoadData(DataRow pDataRow)
        {
            CurrentDataRow = pDataRow;
            if (pDataRow != null)
            {
                // Id columns are read through GetValue with -1 as the fallback, matching the
                // "none" value used everywhere else in the control.
                CustomerAutoID = Convert.ToInt64(pDataRow.GetValue("cev_cus_auto_id", -1));
                CustomerLogAutoID = Convert.ToInt64(pDataRow.GetValue("cev_clog_auto_id", -1));
                SelectedUserAutoID = Convert.ToInt64(pDataRow.GetValue("cev_usr_auto_id", -1));

                // Columns read with the indexer (event code, caption, customer name and code,
                // datetime, user name) must exist in the row, otherwise DataRow throws; rows from
                // OnShowListing's joined query carry all of them.
                aEventCode.Text = pDataRow["cev_code"].ToString();
                aCaption.Text = pDataRow["cev_caption"].ToString();
                aContent.Text = pDataRow.GetValue("cev_content", "").ToString();
                aSolution.Text = pDataRow.GetValue("cev_solution", "").ToString();
                aRemark.Text = pDataRow.GetValue("cev_remark", "").ToString();
                aName.Text = pDataRow["cus_name"].ToString();
                aCode.Text = pDataRow["cus_code"].ToString();

                // Convert.ToDateTime throws on DBNull, so cev_datetime must be filled; seconds are
                // dropped as in SetToday.
                DateTime dt = Convert.ToDateTime(pDataRow["cev_datetime"]);
                aDate.DateTime = dt.Date;
                aTime.Time = new DateTime(dt.Year, dt.Month, dt.Day, dt.Hour, dt.Minute, 0);

                aType.SetValue(Convert.ToInt64(pDataRow.GetValue("cev_type_auto_id", -1)));
                aStatus.SetValue(Convert.ToInt64(pDataRow.GetValue("cev_status_auto_id", -1)));
                // The amount is shown with the n2 format; when the column falls back, the text "0"
                // is used.
                aRefundAmount.SetValue(pDataRow.GetValue("cev_amount", "0").ToString(), "n2");
                aRef.Text = pDataRow.GetValue("cev_rn_ref", "").ToString();
                aUser.Text = pDataRow["usr_name"].ToString();
            }
            else
            {
                ClearData();
            }
        }

        /// <summary>
        /// Resets the form for a new event: no row, no customer or log, the logged-in user as the
        /// responsible user, the current time, and no type or status chosen.
        /// </summary>
        public void ClearData()
        {
            CurrentDataRow = null;
            CustomerAutoID = -1;
            CustomerLogAutoID = -1;
            SelectedUserAutoID = Common.LoginUser.ID;
            aUser.Text = Common.LoginUser.Name;
            aCaption.Text = "";
            // Fills the event code box with the value from GetCustomerEventCode(true); on insert,
            // SaveData replaces it with GetCustomerEventCode(false) before writing.
            aEventCode.Text = Common.GetCustomerEventCode(true); ;
            aContent.Text = "";
            aSolution.Text = "";
            aRemark.Text = "";
            aCode.Text = "";
            aName.Text = "";
            SetToday();
            aType.SetValue(-1);
            aStatus.SetValue(-1);
            aRefundAmount.SetValue("0", "n2");
            aRef.Text = "";
        }

        /// <summary>
        /// Checks the required fields in order and stops at the first failure, so only one warning
        /// appears per attempt; the checks are caption non-empty, type chosen, status chosen,
        /// responsible user chosen.
        /// </summary>
        public bool IsValid()
        {
            bool ret = true;

            if (string.IsNullOrEmpty(aCaption.Text))
            {
                Common.ShowMessage("請輸入標題！", IxraFen.General.Message.MessageType.Warning);
                ret = false;
            }
            else if (aType.GetValue(-1) == -1)
            {
                Common.ShowMessage("請選擇類別！", IxraFen.General.Message.MessageType.Warning);
                ret = false;
            }
            else if (aStatus.GetValue(-1) == -1)
            {
                Common.ShowMessage("請選擇狀態！", IxraFen.General.Message.MessageType.Warning);
                ret = false;
            }
            else if (this.SelectedUserAutoID == -1)
            {
                Common.ShowMessage("請選擇負責員工！", IxraFen.General.Message.MessageType.Warning);
                ret = false;
            }

            return ret;
        }

        /// <summary>
        /// Writes the form to CustomerEvent and returns whether the database call succeeded;
        /// pNewAutoID is set only for a successful insert and is left unchanged for updates or
        /// failures.
        /// </summary>
        public bool SaveData(ref long pNewAutoID)
        {
            long autoid = -1;
            bool ret = false;
            string sql = "";

            // No current row, or a row whose _auto_id is -1, leads to the INSERT branch.
            if (CurrentDataRow != null)
                autoid = Convert.ToInt64(CurrentDataRow["_auto_id"]);

            if (autoid == -1)
            {
                sql = @"INSERT INTO [CustomerEvent]
                               ([cev_clog_auto_id]
                               ,[cev_cus_auto_id]
                               ,[cev_type_auto_id]
                               ,[cev_usr_auto_id]
                               ,[cev_status_auto_id]
                               ,[cev_caption]
                               ,[cev_datetime]
                               ,[cev_rn_ref]
                               ,[cev_amount]
                               ,[cev_content]
                               ,[cev_solution]
                               ,[cev_remark]
                                ,[cev_code])
                         VALUES
                               (@1
                               ,@2
                               ,@3
                               ,@4
                               ,@5
                               ,@6
                               ,@7
                               ,@8
                               ,@9
                               ,@10
                               ,@11
                               ,@12
                                ,@13)";
                // The event code is fetched again here and stored in the box, so the INSERT writes
                // this value as @13 and the form shows it afterwards.
                aEventCode.Text = Common.GetCustomerEventCode(false);
            }
            else
            {
                sql = @"UPDATE [CustomerEvent]
                            SET [cev_clog_auto_id] = @1
                                ,[cev_cus_auto_id] = @2
                                ,[cev_type_auto_id] = @3
                                ,[cev_usr_auto_id] = @4
                                ,[cev_status_auto_id] = @5
                                ,[cev_caption] = @6
                                ,[cev_datetime] = @7
                                ,[cev_rn_ref] = @8
                                ,[cev_amount] = @9
                                ,[cev_content] = @10
                                ,[cev_solution] = @11
                                ,[cev_remark] = @12
                                ,[cev_code] = @13
                            WHERE _auto_id = @0";
            }

            // Both branches set sql, so this always runs; the parameters @1 to @13 match the same
            // columns in both statements, and only the UPDATE text references @0.
            if (!string.IsNullOrEmpty(sql))
            {
                // The third argument is true exactly for inserts, the only case where ResultAutoID
                // is read after execution.
                CommandInfo cmd = new CommandInfo(sql, IxraFen.Database.CommandType.ExecuteNonQuery, autoid == -1);
                cmd.AddParameter("@0", System.Data.DbType.Int64, autoid);
                cmd.AddParameter("@1", System.Data.DbType.Int64, CustomerLogAutoID);
                cmd.AddParameter("@2", System.Data.DbType.Int64, CustomerAutoID);
                cmd.AddParameter("@3", System.Data.DbType.Int64, aType.GetValue(-1));
                cmd.AddParameter("@4", System.Data.DbType.Int64, SelectedUserAutoID);
                cmd.AddParameter("@5", System.Data.DbType.Int64, aStatus.GetValue(-1));
                cmd.AddParameter("@6", System.Data.DbType.String, aCaption.Text);
                // Combines the date from aDate with the hour and minute from aTime and zero
                // seconds, so a date picked in aDate at time 09:05 is stored as that day at
                // 09:05:00.
                cmd.AddParameter("@7", System.Data.DbType.DateTime, new DateTime(aDate.DateTime.Year, aDate.DateTime.Month, aDate.DateTime.Day, aTime.Time.Hour, aTime.Time.Minute, 0));
                cmd.AddParameter("@8", System.Data.DbType.String, aRef.Text);
                cmd.AddParameter("@9", System.Data.DbType.Decimal, aRefundAmount.GetValue());
                cmd.AddParameter("@10", System.Data.DbType.String, aContent.Text);
                cmd.AddParameter("@11", System.Data.DbType.String, aSolution.Text);
                cmd.AddParameter("@12", System.Data.DbType.String, aRemark.Text);
                cmd.AddParameter("@13", System.Data.DbType.String, aEventCode.Text);

                ret = Common.DBController.Execute(cmd);
                if (ret)
                {
                    if (autoid == -1)
                        pNewAutoID = cmd.ResultAutoID;
                }
            }

            return ret;
        }

        /// <summary>
        /// Shows a modal list of customer events with a search panel; a customer id or customer log
        /// id above zero limits the list to that customer or log, and the default -1 applies no
        /// such filter.
        /// </summary>
        public static void OnShowListing(string pCaption, long pCustomerAutoID = -1, long pCustomerLogAutoID = -1)
        {
            CustomerSearchPanel _Search = new CustomerSearchPanel();
            _Search.ShowDateRange();

            GridControl _Grid = Common.GetNewGridControl(Common.GetFont(12), null);
            GridView _GridView = _Grid.MainView as GridView;
            _GridView.OptionsView.ColumnAutoWidth = false;
            Common.SetGridControlOption(_GridView, true);

            // Builds the filter from every non-empty search field, joins them with " and ", and
            // rebinds the grid to a new DataView; it runs once now, on each search, and after each
            // successful add, edit or delete.
            Action _LoadData = () =>
            {
                List<string> conditions = new List<string>();
                if (!String.IsNullOrEmpty(_Search.Code)) conditions.Add(String.Format(" cus_code like '%{0}%' ", Common.ReplaceSqlQuote(_Search.Code)));
                if (!String.IsNullOrEmpty(_Search.CustomerName)) conditions.Add(String.Format(" (cus_name like '%{0}%' or cus_othername like '%{0}%') ", Common.ReplaceSqlQuote(_Search.CustomerName)));
                if (!String.IsNullOrEmpty(_Search.BarCode)) conditions.Add(String.Format(" cus_barcode like '%{0}%' ", Common.ReplaceSqlQuote(_Search.BarCode)));
                if (!String.IsNullOrEmpty(_Search.Tel)) conditions.Add(String.Format(" (cus_tel like '%{0}%' or cus_tel2 like '%{0}%') ", Common.ReplaceSqlQuote(_Search.Tel)));

                // Unless all dates are shown, the day after the end date is the exclusive upper
                // bound, so events at any time on the end date are included.
                if (!_Search.DateRange.IsShowAllDate())
                {
                    conditions.Add(String.Format(" (CustomerEvent.cev_datetime >= '{0}' and CustomerEvent.cev_datetime < '{1}') ",
                        Common.ReplaceSqlQuote(_Search.DateRange.StartDate.ToString("yyyy/MM/dd"), _Search.DateRange.EndDate.AddDays(1).ToString("yyyy/MM/dd"))));
                }

                if (pCustomerAutoID > 0)
                {
                    conditions.Add(String.Format(" CustomerEvent.cev_cus_auto_id = {0} ", pCustomerAutoID));
                }

                if (pCustomerLogAutoID > 0)
                {
                    conditions.Add(String.Format(" CustomerEvent.cev_clog_auto_id = {0} ", pCustomerLogAutoID));
                }

                string condition = "";
                if (conditions.Count > 0)
                {
                    condition = " where " + string.Join(" and ", conditions.ToArray());
                }

                // Left joins keep events whose customer, type, status or user row is missing, with
                // null names in those columns; results are sorted by event time and then customer
                // name.
                string sql = string.Format(@"select CustomerEvent.*
                                                , EventType.lst_name as type_name
                                                , StatusType.lst_name as status_name
                                                , [User].usr_name
                                                , Customer.cus_code, Customer.cus_name
                                                from CustomerEvent
                                                left join Customer on Customer._auto_id = CustomerEvent.cev_cus_auto_id
                                                left join Listings EventType on EventType._auto_id = CustomerEvent.cev_type_auto_id
                                                left join Listings StatusType on StatusType._auto_id = CustomerEvent.cev_status_auto_id
                                                left join [User] on [User]._auto_id = CustomerEvent.cev_usr_auto_id
                                                {0}
                                                order by CustomerEvent.cev_datetime, Customer.cus_name", condition);
                DataTable dt = Common.DBController.Fill(sql);
                _Grid.DataSource = new DataView(dt);
            };

            _LoadData();

            _Search.OnSearch += (sender2, e2) =>
            {
                _LoadData();
            };

            _GridView.BeginUpdate();

            Common.AddNewColumn(_GridView, "事件編號", "cev_code", 120);
            Common.AddNewColumn(_GridView, "會員編號", "cus_code", 120);
            Common.AddNewColumn(_GridView, "會員名稱", "cus_name", 150);
            Common.AddNewColumn(_GridView, "事件標題", "cev_caption", 150);
            // cev_datetime is added twice with different formats so the date and the time appear
            // as separate columns.
            Common.AddNewColumn(_GridView, "日期", "cev_datetime", 100, DevExpress.Utils.FormatType.DateTime, "yyyy/MM/dd", HorzAlignment.Center);
            Common.AddNewColumn(_GridView, "時間", "cev_datetime", 80, DevExpress.Utils.FormatType.DateTime, "HH:mm", HorzAlignment.Center);
            Common.AddNewColumn(_GridView, "事件內容", "cev_content", 300);
            Common.AddNewColumn(_GridView, "解決方法", "cev_solution", 300);
            Common.AddNewColumn(_GridView, "類別", "type_name", 100, DevExpress.Utils.FormatType.None, "", HorzAlignment.Center);
            Common.AddNewColumn(_GridView, "狀態", "status_name", 100, DevExpress.Utils.FormatType.None, "", HorzAlignment.Center);
            Common.AddNewColumn(_GridView, "備註", "cev_remark", 300);
            _GridView.EndUpdate();

            #region Action按鈕
            // Each action checks its permission key again when it runs, so a double-click edit
            // obeys the same rule as the toolbar button.
            Action _AddData = () =>
            {
                if (!Common.CheckUserKey("cust-event-add"))
                    return;

                // ShowEditForm returns true only after a successful save, so cancelling leaves the
                // grid as it is.
                if (ShowEditForm(null))
                {
                    _LoadData();
                }
            };

            Action _EditData = () =>
            {
                if (!Common.CheckUserKey("cust-event-edit"))
                    return;

                // GetDataRow returns null when no data row is focused, and the action then does
                // nothing.
                if (_GridView.GetDataRow(_GridView.FocusedRowHandle) != null)
                {
                    // The grid row comes from the joined query, so it carries the name columns
                    // that LoadData reads with the indexer.
                    if (ShowEditForm(_GridView.GetDataRow(_GridView.FocusedRowHandle)))
                    {
                        _LoadData();
                    }
                }
            };

            Action _DeleteData = () =>
            {
                if (!Common.CheckUserKey("cust-event-delete"))
                    return;

                if (_GridView.GetDataRow(_GridView.FocusedRowHandle) != null)
                {
                    long autoid = Convert.ToInt64(_GridView.GetDataRow(_GridView.FocusedRowHandle)["_auto_id"]);
                    // The grid is reloaded only when DeleteRecord reports success.
                    if (Common.DeleteRecord("CustomerEvent", autoid))
                    {
                        _LoadData();
                    }
                }
            };

            _GridView.DoubleClick += (sender2, e2) =>
            {
                _EditData();
            };

            #endregion Action按鈕

            using (editform _ListForm = new editform())
            {
                _ListForm.ButtonPanelDockStyle = DockStyle.Top;
                _ListForm.Width = 960;
                _ListForm.Height = 600;
                _ListForm.Text = pCaption;

                // The last argument passes the result of the permission check for the button; the
                // print and help buttons get no click handler.
                _ListForm.AddButton("加入", "add", Keys.F2, true, (sender2, e2) =>
                {
                    _AddData();
                }, null, Common.CheckUserKey("cust-event-add"));
                _ListForm.AddButton("更改", "edit", Keys.F3, true, (sender2, e2) =>
                {
                    _EditData();
                }, null, Common.CheckUserKey("cust-event-edit"));
                _ListForm.AddButton("刪除", "delete", Keys.F4, true, (sender2, e2) =>
                {
                    _DeleteData();
                }, null, Common.CheckUserKey("cust-event-delete"));
                _ListForm.AddButton("列印", "print", Keys.F11, true, null);
                _ListForm.AddButton("說明", "help", Keys.F1, true, null);
                _ListForm.AddButton("關閉", "cancel", Keys.F12, true, (sender2, e2) =>
                {
                    _ListForm.Close();
                });

                _ListForm.RefreshButton();

                _ListForm.AddSearch(_Search);
                _ListForm.AddContent(_Grid, false);

                // Blocks until the list form closes; the using block then disposes it.
                _ListForm.ShowDialog();
            }
        }

        /// <summary>
        /// Opens a modal editor for one event and returns true only when the form ends with
        /// DialogResult.OK, which OnSaveData sets after a successful save.
        /// </summary>
        public static bool ShowEditForm(DataRow pDataRow, long pCustomerAutoID = -1)
        {
            bool ret = false;

            // Each call builds a new control, and its constructor has already set up the pickers
            // and the current time.
            CustomerEventEdit _Datacontent = new CustomerEventEdit();
            if (pDataRow != null)
                _Datacontent.LoadData(pDataRow);
            else
            {
                _Datacontent.ClearData();
                // A customer id above zero preselects that customer for a new event; it is ignored
                // when an existing row is passed.
                if (pCustomerAutoID > 0)
                    _Datacontent.LoadCustomer(pCustomerAutoID);
            }

            using (editform _ListForm = new editform())
            {
                _ListForm.ButtonPanelDockStyle = DockStyle.Bottom;
                _ListForm.Text = "會員事件記錄";

                _ListForm.AddButton("說明", "help", Keys.F1, true, null);
                // The save button is wired to the static OnSaveData, which finds this control
                // through the click arguments rather than a captured variable.
                _ListForm.AddButton("儲存", "save", Keys.F4, false, OnSaveData);
                _ListForm.AddButton("關閉", "cancel", Keys.F12, false, (sender2, e2) =>
                {
                    _ListForm.Close();
                });

                _ListForm.RefreshButton();

                _ListForm.AddContent(_Datacontent, true);
                if (_ListForm.ShowDialog() == DialogResult.OK)
                {
                    ret = true;
                }
            }

            return ret;
        }

        /// <summary>
        /// Saves only when the clicked form's content is a CustomerEventEdit that passes IsValid;
        /// on success it sets the hosting form's DialogResult to OK, and ShowEditForm turns that
        /// into a true return.
        /// </summary>
        public static void OnSaveData(object sender, ButtonClickArgs e)
        {
            CustomerEventEdit ctl = e.ContentControl as CustomerEventEdit;
            if (ctl != null)
            {
                if (ctl.IsValid())
                {
                    long newAutoID = -1;
                    if (ctl.SaveData(ref newAutoID))
                    {
                        e.MainForm.DialogResult = DialogResult.OK;
                    }
                }
            }
        }

        /// <summary>
        /// Resets both date and time to the current database time through SetToday.
        /// </summary>
        private void aNow_Click(object sender, EventArgs e)
        {
            SetToday();
        }

        /// <summary>
        /// Opens the user picker; a null row leaves the current responsible user unchanged,
        /// otherwise both the id and the displayed name are replaced.
        /// </summary>
        private void aUserBrowse_Click(object sender, EventArgs e)
        {
            DataRow dr = UserEdit.OnShowSelectionListing("選擇員工");

            if (dr != null)
            {
                this.SelectedUserAutoID = Convert.ToInt64(dr["_auto_id"]);
                aUser.Text = dr["usr_name"].ToString();
            }
        }

        /// <summary>
        /// Looks up one customer by id and fills the id, name and code; if no row is found, the
        /// previous values stay.
        /// </summary>
        public void LoadCustomer(long pCustomerAutoID)
        {
            DataTable dt = Common.DBController.Fill(string.Format("select * from Customer where _auto_id = {0}",
                pCustomerAutoID));

            if (dt.Rows.Count > 0)
            {
                this.CustomerAutoID = Convert.ToInt64(dt.Rows[0]["_auto_id"]);
                aName.Text = dt.Rows[0]["cus_name"].ToString();
                aCode.Text = dt.Rows[0]["cus_code"].ToString();
            }
        }

        /// <summary>
        /// Opens the customer picker; a null row leaves the current customer unchanged, otherwise
        /// the id, name and code are taken from the picked row.
        /// </summary>
        private void aCustomerSelect_Click(object sender, EventArgs e)
        {
            DataRow dr = CustomerEdit.OnShowSelectionListing("選擇會員");

            if (dr != null)
            {
                this.CustomerAutoID = Convert.ToInt64(dr["_auto_id"]);
                aName.Text = dr["cus_name"].ToString();
                aCode.Text = dr["cus_code"].ToString();
            }
        }
    }
}
