/*
 * Builds a settings dialog entirely in code. The constructor adds a caption label and an editor
 * for each setting to the designer's table panels, in display order, and fills the account pickers
 * from two database queries. Each setting is a property that reads or writes its control directly,
 * so the values live only in the controls between the caller's set and get. Two flags, ChangeCOA
 * and _ChangeNextNumber, record user edits to the account mappings and the numbering fields. Both
 * ignore events raised while Loading is true, so a caller loading values should set Loading around
 * its property writes. Rows for account groups are added later by SetGroupData and read back
 * through GetGroupData.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;
using memdb.controls;
using rental.Master;

namespace rental
{
    /// <summary>
    /// The settings dialog of the setup menu. SystemSetupForm.OnSetup fills every property before
    /// ShowDialog and reads them back after OK; this form itself stores nothing, except the
    /// choice lists on the listing page, which their ListingCommand controls save at once.
    /// </summary>
    public partial class SettingsForm : Form
    {
        /// <summary>
        /// Editors for each setting, kept so the properties below can read and write them. Most
        /// back the property of the same name without the leading a; the three invoice number boxes
        /// are reached through GetNumberText instead.
        /// </summary>
        private TextBox aCompanyFullName, aCompanyAddress, aCompanyTel, aCompanyFax, aCompanyEmail;
        private PictureBox aLogo;
        private TextBox aInvoiceNumber1, aInvoiceNumber2, aInvoiceNumber3, aContractNextNumber, aCustomerNextNumber;
        /// <summary>
        /// numberinput controls from memdb.controls; AddNumber sets AllowDecimal separately for
        /// each one.
        /// </summary>
        private numberinput aYearBefore, aYearAfter, aCustomerPhotoLimit;
        private ComboBox aGeneralPrinter, aReportPrinter;
        private TextBox aReportDesigner, aImagePath;
        private TextBox aGroupBalanceCode, aGroupBalanceName;
        /// <summary>
        /// Account-mapping pickers created by AddCOA, so a user change sets ChangeCOA. The report
        /// and charge-item pickers declared below use AddCombo and do not set it.
        /// </summary>
        private ComboBox aCOAMortgage, aCOAMortgageInterest, aCOALand, aCOARate, aCOAFee, aCOAInsurance, aCOAWater, aCOAElectric, aCOAProfitLoss, aCOARetainedProfitLoss;
        private DateTimePicker aSystemInitDate;
        private ComboBox aReportSumCOAOthers, aReportSumCOAMaintenance;
        private TextBox aReportSumFlatMortgage, aReportSumFlat, aReportSumCar;
        private ComboBox aDailyAccount, aMonthlyAccount, aYearlyAccount, aDailyAccountDeposit, aMonthlyAccountDeposit, aYearlyAccountDeposit;
        /// <summary>
        /// Colour buttons keep the chosen Color in Tag; see SetColor for how it is shown.
        /// </summary>
        private Button aColorRent, aColorPaidRent, aColorMainHeaderFore, aColorMainHeaderBack, aReserveForeColor, aReserveBackColor;
        private Button aLockForeColor, aLockBackColor, aLockerDisableForeColor, aLockerDisableBackColor, aLockerWarnForeColor, aLockerWarnBackColor;
        private Button aBookForeColor, aBookBackColor, aBookPreserveForeColor, aBookPreserveBackColor;
        private TextBox aReceiptFooter, aDebitNoteFooter, aDebitNoteDetails, aInvoiceRemark, aDepositRemark;
        private TextBox aContractRemark, aContractPayable1, aContractAccount1, aContractBank1, aContractPayable2, aContractAccount2, aContractBank2, aContractLeftFooter, aContractRightFooter, aContractFooterNote;
        private TextBox aPrintInvoiceCompanyInfo, aPrintInvoiceFooter, aAgreeHeader, aAgreeSubHeader, aAgreeDetails, aAgreeTitle1, aAgreeTitle2;
        private TextBox aSMSLink, aWebClientLink, aSMSReceipt, aSMSNotice, aCheckOutTel, aSignLink, aSignImageLink, aSignDeleteLink;

        /// <summary>
        /// True once the user edits any field made by AddNumberText: the three invoice numbers, the
        /// contract number or the customer number. Read through GetChangeNextNumber.
        /// </summary>
        private bool _ChangeNextNumber = false;
        /// <summary>
        /// Maps an AccountGroup _auto_id to its code and name text boxes; SetGroupData fills it and
        /// GetGroupData reads from it.
        /// </summary>
        private Dictionary<long, Tuple<TextBox, TextBox>> _GroupFields = new Dictionary<long, Tuple<TextBox, TextBox>>();

        public SettingsForm()
        {
            // Must run first, because it creates the tab control and the table panels that every
            // Add call below appends to.
            InitializeComponent();

            // Both tables are loaded once and shared by all pickers of their kind, and each picker
            // wraps its table in its own DataView (see AddCombo). A query that returns nothing
            // leaves only the blank -1 row.
            DataTable _COA = GetComboTable("select _auto_id, coa_code, coa_name from [ChartOfAccount] order by coa_code", "coa_code", "coa_name");
            DataTable _Account = GetComboTable("select _auto_id, acc_code, acc_name from [Account] order by acc_code", "acc_code", "acc_name");

            // The order of these calls is the order of the rows on each page, because AddField
            // appends the label and then the editor to the panel.
            aCompanyFullName = AddText(aCompanyPanel, "公司名稱");
            aCompanyAddress = AddText(aCompanyPanel, "地址", true);
            aCompanyTel = AddText(aCompanyPanel, "電話");
            aCompanyFax = AddText(aCompanyPanel, "傳真");
            aCompanyEmail = AddText(aCompanyPanel, "電郵");
            aLogo = AddLogo(aCompanyPanel, "公司標誌");

            aInvoiceNumber1 = AddNumberText(aNumberPanel, "下一張發票編號 1");
            aInvoiceNumber2 = AddNumberText(aNumberPanel, "下一張發票編號 2");
            aInvoiceNumber3 = AddNumberText(aNumberPanel, "下一張發票編號 3");
            aContractNextNumber = AddNumberText(aNumberPanel, "下一個合約編號");
            aCustomerNextNumber = AddNumberText(aNumberPanel, "下一個會員編號");
            // The year counts take whole numbers only and the photo limit allows decimals,
            // matching the "f0" and "n1" formats their properties pass.
            aYearBefore = AddNumber(aNumberPanel, "過去年數", false);
            aYearAfter = AddNumber(aNumberPanel, "預測年數", false);
            aCustomerPhotoLimit = AddNumber(aNumberPanel, "會員相片大小上限 (MB)", true);
            aGeneralPrinter = AddPrinter(aNumberPanel, "一般打印機");
            aReportPrinter = AddPrinter(aNumberPanel, "報表打印機");
            aReportDesigner = AddText(aNumberPanel, "報表設計");
            aImagePath = AddText(aNumberPanel, "單位圖片路徑");

            // The custom format comes from Common.DateFormat. The ValueChanged hook makes a user
            // change to the start date set ChangeCOA, just as an account picker does.
            aSystemInitDate = AddField(aAccountPanel, "系統開始日期", new DateTimePicker() { Format = DateTimePickerFormat.Custom, CustomFormat = Common.DateFormat });
            aSystemInitDate.ValueChanged += OnCOAChanged;
            aCOAMortgage = AddCOA(aAccountPanel, "按揭科目", _COA);
            aCOAMortgageInterest = AddCOA(aAccountPanel, "按揭利息科目", _COA);
            aCOALand = AddCOA(aAccountPanel, "地租科目", _COA);
            aCOARate = AddCOA(aAccountPanel, "差餉科目", _COA);
            aCOAFee = AddCOA(aAccountPanel, "管理費科目", _COA);
            aCOAInsurance = AddCOA(aAccountPanel, "保險科目", _COA);
            aCOAWater = AddCOA(aAccountPanel, "水費科目", _COA);
            aCOAElectric = AddCOA(aAccountPanel, "電費科目", _COA);
            aCOAProfitLoss = AddCOA(aAccountPanel, "本期損益科目", _COA);
            aCOARetainedProfitLoss = AddCOA(aAccountPanel, "累計損益科目", _COA);
            // These report and charge-item pickers use AddCombo, not AddCOA, so changing them
            // leaves ChangeCOA as it is.
            aReportSumCOAOthers = AddCombo(aAccountPanel, "報表其他科目", _COA);
            aReportSumCOAMaintenance = AddCombo(aAccountPanel, "報表維修科目", _COA);
            aReportSumFlatMortgage = AddText(aAccountPanel, "報表單位按揭");
            aReportSumFlat = AddText(aAccountPanel, "報表單位");
            aReportSumCar = AddText(aAccountPanel, "報表車位");
            aDailyAccount = AddCombo(aAccountPanel, "日租收費項目", _Account);
            aMonthlyAccount = AddCombo(aAccountPanel, "月租收費項目", _Account);
            aYearlyAccount = AddCombo(aAccountPanel, "年租收費項目", _Account);
            aDailyAccountDeposit = AddCombo(aAccountPanel, "日租按金項目", _Account);
            aMonthlyAccountDeposit = AddCombo(aAccountPanel, "月租按金項目", _Account);
            aYearlyAccountDeposit = AddCombo(aAccountPanel, "年租按金項目", _Account);
            aGroupBalanceCode = AddText(aAccountPanel, "結餘組別編號");
            aGroupBalanceName = AddText(aAccountPanel, "結餘組別名稱");

            aColorRent = AddColor(aColorPanel, "已租");
            aColorPaidRent = AddColor(aColorPanel, "已繳租");
            aColorMainHeaderFore = AddColor(aColorPanel, "標題文字");
            aColorMainHeaderBack = AddColor(aColorPanel, "標題背景");
            aReserveForeColor = AddColor(aColorPanel, "預留文字");
            aReserveBackColor = AddColor(aColorPanel, "預留背景");
            aLockForeColor = AddColor(aColorPanel, "儲物櫃文字");
            aLockBackColor = AddColor(aColorPanel, "儲物櫃背景");
            aLockerDisableForeColor = AddColor(aColorPanel, "停用儲物櫃文字");
            aLockerDisableBackColor = AddColor(aColorPanel, "停用儲物櫃背景");
            aLockerWarnForeColor = AddColor(aColorPanel, "警告儲物櫃文字");
            aLockerWarnBackColor = AddColor(aColorPanel, "警告儲物櫃背景");
            aBookForeColor = AddColor(aColorPanel, "預約文字");
            aBookBackColor = AddColor(aColorPanel, "預約背景");
            aBookPreserveForeColor = AddColor(aColorPanel, "保留預約文字");
            aBookPreserveBackColor = AddColor(aColorPanel, "保留預約背景");

            aReceiptFooter = AddText(aTextPanel, "收據頁尾", true);
            aDebitNoteFooter = AddText(aTextPanel, "繳款通知頁尾", true);
            aDebitNoteDetails = AddText(aTextPanel, "繳款通知內容", true);
            aInvoiceRemark = AddText(aTextPanel, "發票備註", true);
            aDepositRemark = AddText(aTextPanel, "按金備註", true);
            aPrintInvoiceCompanyInfo = AddText(aTextPanel, "發票公司資料", true);
            aPrintInvoiceFooter = AddText(aTextPanel, "發票頁尾", true);
            aContractRemark = AddText(aTextPanel, "合約備註", true);
            aContractPayable1 = AddText(aTextPanel, "合約收款人 1");
            aContractAccount1 = AddText(aTextPanel, "合約戶口 1");
            aContractBank1 = AddText(aTextPanel, "合約銀行 1");
            aContractPayable2 = AddText(aTextPanel, "合約收款人 2");
            aContractAccount2 = AddText(aTextPanel, "合約戶口 2");
            aContractBank2 = AddText(aTextPanel, "合約銀行 2");
            aContractLeftFooter = AddText(aTextPanel, "合約左頁尾", true);
            aContractRightFooter = AddText(aTextPanel, "合約右頁尾", true);
            aContractFooterNote = AddText(aTextPanel, "合約頁尾註", true);
            aAgreeHeader = AddText(aTextPanel, "PT 合約標題", true);
            aAgreeSubHeader = AddText(aTextPanel, "PT 合約副標題", true);
            aAgreeDetails = AddText(aTextPanel, "PT 合約內容", true);
            aAgreeTitle1 = AddText(aTextPanel, "PT 合約簽署 1");
            aAgreeTitle2 = AddText(aTextPanel, "PT 合約簽署 2");

            aSMSLink = AddText(aLinkPanel, "SMS 連結");
            aSMSReceipt = AddText(aLinkPanel, "SMS 收據", true);
            aSMSNotice = AddText(aLinkPanel, "SMS 通知", true);
            aWebClientLink = AddText(aLinkPanel, "網頁登記連結");
            aCheckOutTel = AddText(aLinkPanel, "簽名電話");
            aSignLink = AddText(aLinkPanel, "簽名連結");
            aSignImageLink = AddText(aLinkPanel, "簽名圖片連結");
            aSignDeleteLink = AddText(aLinkPanel, "簽名刪除連結");

            // The CheckSql strings take the listing id in {0} and find rows still using the entry.
            AddListing("地區", ListingType.Area, "select * from [Building] where blg_lst_auto_id = {0}");
            AddListing("銷售類別", ListingType.SalesType, "select * from [Flat] where flat_lst_auto_id = {0}");
            AddListing("部門", ListingType.Deparment, "select * from [FlatContact] where flc_depart_auto_id = {0}");
            AddListing("付款方式", ListingType.PayMethod, "select * from [InvoicePayment] where inp_method_auto_id = {0}");
            AddListing("按揭銀行", ListingType.Bank, "select * from [FlatMortgage] where mor_bank_auto_id = {0}");
            AddListing("會員類別", ListingType.CustomerType, "select * from [Customer] where cus_type = {0}");
            AddListing("租約來源", ListingType.ContractSource, "select * from [Flat] where flat_source_auto_id = {0}");
            AddListing("貨品類別", ListingType.ProductType, "select * from [Product] where pro_type_auto_id = {0}");
            AddListing("上課地點", ListingType.ClassLocation, "select * from [Course] where cou_location_auto_id = {0}");
            AddListing("事件類別", ListingType.CustomerEventType, "select * from [CustomerEvent] where cev_type_auto_id = {0}");
            AddListing("事件狀態", ListingType.CustomerEventStatus, "select * from [CustomerEvent] where cev_status_auto_id = {0}");

            // Binding the pickers above raises their change events; those are not user changes.
            ChangeCOA = false;
            _ChangeNextNumber = false;
        }

        #region fields

        /// <summary>
        /// Appends a caption label ending in a colon, then the editor, as the next two cells of the
        /// panel. The editor is anchored left and right so it stretches across its cell; AddColor,
        /// AddLogo and AddListing reset Anchor afterwards to keep a fixed width.
        /// </summary>
        private T AddField<T>(TableLayoutPanel pPanel, string pCaption, T pControl) where T : Control
        {
            Label _Label = new Label() { Text = pCaption + ":", AutoSize = true, Anchor = AnchorStyles.Left | AnchorStyles.Top, Margin = new Padding(3, 8, 3, 3) };
            pControl.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            pPanel.Controls.Add(_Label);
            pPanel.Controls.Add(pControl);
            return pControl;
        }

        /// <summary>
        /// Multiline boxes are 60 pixels high with a vertical scroll bar; single-line boxes keep
        /// the default height.
        /// </summary>
        private TextBox AddText(TableLayoutPanel pPanel, string pCaption, bool pMultiline = false)
        {
            TextBox _Text = new TextBox();
            if (pMultiline)
            {
                _Text.Multiline = true;
                _Text.Height = 60;
                _Text.ScrollBars = ScrollBars.Vertical;
            }
            return AddField(pPanel, pCaption, _Text);
        }

        /// <summary>
        /// Numbering fields: a change made by the user (not while Loading) marks the numbers as
        /// changed, so OnSetup writes the counters back.
        /// </summary>
        private TextBox AddNumberText(TableLayoutPanel pPanel, string pCaption)
        {
            TextBox _Text = AddText(pPanel, pCaption);
            // Loading is read when the event fires, not when the handler is attached, so setting
            // Loading later still keeps the flag from being set.
            _Text.TextChanged += (sender, e) => { if (!Loading) _ChangeNextNumber = true; };
            return _Text;
        }

        /// <summary>
        /// pAllowDecimal is passed straight to numberinput.AllowDecimal.
        /// </summary>
        private numberinput AddNumber(TableLayoutPanel pPanel, string pCaption, bool pAllowDecimal)
        {
            numberinput _Number = new numberinput() { AllowDecimal = pAllowDecimal };
            return AddField(pPanel, pCaption, _Number);
        }

        private ComboBox AddPrinter(TableLayoutPanel pPanel, string pCaption)
        {
            // DropDown style lets Text hold a printer name that is not in the list, so a stored
            // name that is missing from this machine still shows and is returned as is.
            ComboBox _Combo = new ComboBox() { DropDownStyle = ComboBoxStyle.DropDown };
            // Lists the printers installed on the machine running the dialog, read once when the
            // field is built.
            foreach (string _Printer in PrinterSettings.InstalledPrinters) _Combo.Items.Add(_Printer);
            return AddField(pPanel, pCaption, _Combo);
        }

        /// <summary>
        /// Id/caption table for a picker; the first row, -1, is "no selection".
        /// </summary>
        private static DataTable GetComboTable(string pSql, string pCodeField, string pNameField)
        {
            // These column names match the ValueMember and DisplayMember that AddCombo sets.
            DataTable _Table = new DataTable();
            _Table.Columns.Add("_auto_id", typeof(long));
            _Table.Columns.Add("caption", typeof(string));
            // Blank first row with id -1, so a picker set to -1 shows empty.
            _Table.Rows.Add(-1L, "");
            // pSql must return _auto_id and the two named columns. If Fill returns null, only the
            // blank row is returned.
            DataTable _Data = Common.DBController.Fill(pSql);
            if (_Data != null)
            {
                foreach (DataRow _Row in _Data.Rows)
                {
                    // The caption is the code, a space, then the name; for example, code 1001 and
                    // name Cash give "1001 Cash". Convert.ToInt64 accepts any numeric column type
                    // for _auto_id.
                    _Table.Rows.Add(Convert.ToInt64(_Row["_auto_id"]), _Row[pCodeField].ToString() + " " + _Row[pNameField].ToString());
                }
            }
            return _Table;
        }

        private ComboBox AddCombo(TableLayoutPanel pPanel, string pCaption, DataTable pTable)
        {
            // DropDownList blocks typed text, so only listed rows can be chosen.
            ComboBox _Combo = new ComboBox() { DropDownStyle = ComboBoxStyle.DropDownList };
            AddField(pPanel, pCaption, _Combo);
            // A separate DataView for each picker gives each one its own binding. Binding the
            // shared DataTable directly would give all pickers one position through the form's
            // BindingContext, so they would move together.
            _Combo.DataSource = new DataView(pTable);
            _Combo.DisplayMember = "caption";
            _Combo.ValueMember = "_auto_id";
            return _Combo;
        }

        /// <summary>
        /// Account-mapping pickers flag ChangeCOA when the user changes them.
        /// </summary>
        private ComboBox AddCOA(TableLayoutPanel pPanel, string pCaption, DataTable pTable)
        {
            ComboBox _Combo = AddCombo(pPanel, pCaption, pTable);
            // Attached after AddCombo has set the DataSource, so the first binding does not reach
            // this handler. Later selection changes do, including those made by the property
            // setters.
            _Combo.SelectedIndexChanged += OnCOAChanged;
            return _Combo;
        }

        private void OnCOAChanged(object sender, EventArgs e)
        {
            // Only ever sets the flag. After the constructor's reset nothing clears it, so once
            // true it stays true for the life of the form.
            if (!Loading) ChangeCOA = true;
        }

        private static long GetComboValue(ComboBox pCombo)
        {
            // Passes -1, the id of the blank row that GetComboTable puts first.
            return Common.GetComboID(pCombo, -1);
        }

        private static void SetComboValue(ComboBox pCombo, long pValue)
        {
            // Selects by _auto_id, with values passed as long to match the column type. A change
            // of row raises SelectedIndexChanged, so on a COA picker this sets ChangeCOA unless
            // Loading is true.
            pCombo.SelectedValue = pValue;
        }

        /// <summary>
        /// A colour button keeps its colour in Tag and shows it as its back colour; a colour that
        /// is not opaque (e.g. Transparent) is shown by its ARGB value only.
        /// </summary>
        private Button AddColor(TableLayoutPanel pPanel, string pCaption)
        {
            Button _Button = new Button() { FlatStyle = FlatStyle.Flat };
            // Starts at Transparent so Tag always holds a Color before GetColor can run; the
            // button then shows "#00FFFFFF" on the system face colour.
            SetColor(_Button, Color.Transparent);
            _Button.Click += (sender, e) =>
            {
                // The dialog opens on the current colour; Cancel leaves Tag and the button
                // unchanged.
                using (ColorDialog _Dialog = new ColorDialog() { Color = GetColor(_Button) })
                {
                    if (_Dialog.ShowDialog() == DialogResult.OK) SetColor(_Button, _Dialog.Color);
                }
            };
            AddField(pPanel, pCaption, _Button);
            // Anchored left with a fixed 200-pixel width, replacing the left-and-right anchor that
            // AddField set.
            _Button.Anchor = AnchorStyles.Left;
            _Button.Width = 200;
            return _Button;
        }

        private static Color GetColor(Button pButton)
        {
            // Unboxes Tag. This relies on SetColor having run for the button, which AddColor makes
            // sure of.
            return (Color)pButton.Tag;
        }

        private static void SetColor(Button pButton, Color pColor)
        {
            pButton.Tag = pColor;
            // Only fully opaque colours (alpha 255) are painted; any partly transparent colour
            // shows the system button colour.
            pButton.BackColor = (pColor.A == 255) ? pColor : SystemColors.Control;
            // The text turns white on dark opaque colours. For example, navy (0,0,128) has a
            // brightness of about 0.25, so the text is white. Pure red (255,0,0) has a brightness
            // of exactly 0.5, which is not below 0.5, so the text is black.
            pButton.ForeColor = (pColor.A == 255 && pColor.GetBrightness() < 0.5) ? Color.White : Color.Black;
            // Eight hex digits with alpha first, so opaque red shows "#FFFF0000".
            pButton.Text = "#" + pColor.ToArgb().ToString("X8");
        }

        private PictureBox AddLogo(TableLayoutPanel pPanel, string pCaption)
        {
            // This flow panel puts the picture box and its two buttons in one panel cell;
            // WrapContents false keeps them on a single row.
            FlowLayoutPanel _Flow = new FlowLayoutPanel() { AutoSize = true, WrapContents = false };
            PictureBox _Picture = new PictureBox() { Size = new Size(160, 100), SizeMode = PictureBoxSizeMode.Zoom, BorderStyle = BorderStyle.FixedSingle };
            Button _Select = new Button() { Text = "選擇圖片", AutoSize = true };
            Button _Clear = new Button() { Text = "清除", AutoSize = true };
            _Select.Click += (sender, e) =>
            {
                using (OpenFileDialog _Dialog = new OpenFileDialog() { Filter = "Image|*.png;*.jpg;*.jpeg;*.bmp;*.gif" })
                {
                    // Only the loaded Image is kept, not the file path, so LogoImage returns the
                    // image object itself.
                    if (_Dialog.ShowDialog() == DialogResult.OK) _Picture.Image = Image.FromFile(_Dialog.FileName);
                }
            };
            // After Clear, LogoImage returns null.
            _Clear.Click += (sender, e) => { _Picture.Image = null; };
            _Flow.Controls.Add(_Picture);
            _Flow.Controls.Add(_Select);
            _Flow.Controls.Add(_Clear);
            AddField(pPanel, pCaption, _Flow);
            _Flow.Anchor = AnchorStyles.Left | AnchorStyles.Top;
            // Returns the PictureBox rather than the flow panel, so LogoImage reads the image
            // directly.
            return _Picture;
        }

        /// <summary>
        /// One choice list (Listings of one ListingType) with its own add/edit/delete commands.
        /// </summary>
        private void AddListing(string pCaption, ListingType pType, string pCheckSql)
        {
            // Caption, Type and CheckSql are all set before LoadData, which runs only after the
            // control has been added to the listing panel.
            ListingCommand _Listing = new ListingCommand();
            _Listing.Caption = pCaption;
            _Listing.Type = pType;
            _Listing.CheckSql = pCheckSql;
            AddField(aListingPanel, pCaption, _Listing);
            _Listing.Anchor = AnchorStyles.Left;
            _Listing.LoadData();
        }

        #endregion

        #region view

        /// <summary>
        /// True while OnSetup fills the fields, so those loads are not taken as user changes.
        /// </summary>
        public bool Loading { get; set; }

        public void ShowCloseButtonOnly()
        {
            // Hides the OK button only; nothing else on the form changes.
            aOk.Visible = false;
        }

        public void ShowListingOnly()
        {
            // Walks backwards so RemoveAt does not shift the indexes still to be visited; every
            // page except aPageListing is removed.
            for (int i = aTab.TabPages.Count - 1; i >= 0; i--)
            {
                if (aTab.TabPages[i] != aPageListing) aTab.TabPages.RemoveAt(i);
            }
        }

        public void HideListingTabPage()
        {
            aTab.TabPages.Remove(aPageListing);
        }

        #endregion

        #region numbering, groups and account mapping

        /// <summary>
        /// Sets the invoice number for a series (see GetNumberText for the mapping). Setting it
        /// while Loading is false marks the numbers as changed.
        /// </summary>
        public void SetNextNumber(int pSeries, string pValue)
        {
            GetNumberText(pSeries).Text = pValue;
        }

        public string GetNextNumber(int pSeries)
        {
            return GetNumberText(pSeries).Text;
        }

        private TextBox GetNumberText(int pSeries)
        {
            // Any series other than 2 or 3, including 0 or a negative value, falls back to invoice
            // number 1.
            if (pSeries == 2) return aInvoiceNumber2;
            if (pSeries == 3) return aInvoiceNumber3;
            return aInvoiceNumber1;
        }

        /// <summary>
        /// Also covers the contract and customer numbers, not just the invoice series.
        /// </summary>
        public bool GetChangeNextNumber()
        {
            return _ChangeNextNumber;
        }

        /// <summary>
        /// One code and account-name pair per AccountGroup row, keyed by its _auto_id.
        /// </summary>
        public void SetGroupData(Dictionary<long, Tuple<string, string>> pData)
        {
            // Each key adds two new rows to the account page, captioned with its id; for example,
            // id 5 gives "組別 5 編號" and "組別 5 科目名稱". Calling again with the same key appends more
            // rows, and the dictionary then holds the newest pair. Edits in these boxes set
            // neither change flag.
            foreach (long _GroupAutoID in pData.Keys)
            {
                TextBox _Code = AddText(aAccountPanel, "組別 " + _GroupAutoID.ToString() + " 編號");
                TextBox _Name = AddText(aAccountPanel, "組別 " + _GroupAutoID.ToString() + " 科目名稱");
                _Code.Text = pData[_GroupAutoID].Item1;
                _Name.Text = pData[_GroupAutoID].Item2;
                _GroupFields[_GroupAutoID] = new Tuple<TextBox, TextBox>(_Code, _Name);
            }
        }

        public Dictionary<long, Tuple<string, string>> GetGroupData()
        {
            Dictionary<long, Tuple<string, string>> _Result = new Dictionary<long, Tuple<string, string>>();
            // Returns the current text for every group added by SetGroupData, or an empty
            // dictionary if none were added.
            foreach (long _GroupAutoID in _GroupFields.Keys)
            {
                _Result[_GroupAutoID] = new Tuple<string, string>(_GroupFields[_GroupAutoID].Item1.Text, _GroupFields[_GroupAutoID].Item2.Text);
            }
            return _Result;
        }

        /// <summary>
        /// Set when the user changes an account mapping or the system start date.
        /// </summary>
        public bool ChangeCOA { get; private set; }

        #endregion

        #region properties

        /// <summary>
        /// Each property reads or writes its control directly with no cache, so a get returns
        /// whatever is in the control now. Text properties return an empty string for an empty box.
        /// </summary>
        public string ImagePath { get { return aImagePath.Text; } set { aImagePath.Text = value; } }
        /// <summary>
        /// "f0" is the .NET format for no decimal places, matching the whole-number setting of
        /// these two fields.
        /// </summary>
        public decimal YearBefore { get { return aYearBefore.GetValue(); } set { aYearBefore.SetValue(value.ToString(), "f0"); } }
        public decimal YearAfter { get { return aYearAfter.GetValue(); } set { aYearAfter.SetValue(value.ToString(), "f0"); } }
        /// <summary>
        /// Uses Text, not SelectedItem, so a name that is not in the installed list is stored and
        /// returned as typed.
        /// </summary>
        public string GeneralPrinter { get { return aGeneralPrinter.Text; } set { aGeneralPrinter.Text = value; } }
        public string ReportPrinter { get { return aReportPrinter.Text; } set { aReportPrinter.Text = value; } }
        public string ReportDesigner { get { return aReportDesigner.Text; } set { aReportDesigner.Text = value; } }
        public string GroupBalanceCode { get { return aGroupBalanceCode.Text; } set { aGroupBalanceCode.Text = value; } }
        public string GroupBalanceName { get { return aGroupBalanceName.Text; } set { aGroupBalanceName.Text = value; } }

        /// <summary>
        /// Returns the selected _auto_id, or -1 for the blank row. Setting it on these pickers
        /// while Loading is false sets ChangeCOA.
        /// </summary>
        public long COAMortgage { get { return GetComboValue(aCOAMortgage); } set { SetComboValue(aCOAMortgage, value); } }
        public long COAMortgageInterest { get { return GetComboValue(aCOAMortgageInterest); } set { SetComboValue(aCOAMortgageInterest, value); } }
        public long COALand { get { return GetComboValue(aCOALand); } set { SetComboValue(aCOALand, value); } }
        public long COARate { get { return GetComboValue(aCOARate); } set { SetComboValue(aCOARate, value); } }
        public long COAFee { get { return GetComboValue(aCOAFee); } set { SetComboValue(aCOAFee, value); } }
        public long COAInsurance { get { return GetComboValue(aCOAInsurance); } set { SetComboValue(aCOAInsurance, value); } }
        public long COAWater { get { return GetComboValue(aCOAWater); } set { SetComboValue(aCOAWater, value); } }
        public long COAElectric { get { return GetComboValue(aCOAElectric); } set { SetComboValue(aCOAElectric, value); } }
        public long COAProfitLoss { get { return GetComboValue(aCOAProfitLoss); } set { SetComboValue(aCOAProfitLoss, value); } }
        public long COARetainedProfitLoss { get { return GetComboValue(aCOARetainedProfitLoss); } set { SetComboValue(aCOARetainedProfitLoss, value); } }
        /// <summary>
        /// The getter drops the time of day. A value outside the picker's MinDate and MaxDate
        /// throws ArgumentOutOfRangeException, and a change fires ValueChanged, which sets
        /// ChangeCOA unless Loading is true.
        /// </summary>
        public DateTime SystemInitDate { get { return aSystemInitDate.Value.Date; } set { aSystemInitDate.Value = value; } }

        public string CompanyFullName { get { return aCompanyFullName.Text; } set { aCompanyFullName.Text = value; } }
        public string CompanyAddress { get { return aCompanyAddress.Text; } set { aCompanyAddress.Text = value; } }
        public string CompanyTel { get { return aCompanyTel.Text; } set { aCompanyTel.Text = value; } }
        public string CompanyFax { get { return aCompanyFax.Text; } set { aCompanyFax.Text = value; } }
        public string CompanyEmail { get { return aCompanyEmail.Text; } set { aCompanyEmail.Text = value; } }
        public string ReceiptFooter { get { return aReceiptFooter.Text; } set { aReceiptFooter.Text = value; } }
        public string DebitNoteFooter { get { return aDebitNoteFooter.Text; } set { aDebitNoteFooter.Text = value; } }
        public string DebitNoteDetails { get { return aDebitNoteDetails.Text; } set { aDebitNoteDetails.Text = value; } }

        public string ReportSumFlatMortgage { get { return aReportSumFlatMortgage.Text; } set { aReportSumFlatMortgage.Text = value; } }
        public string ReportSumFlat { get { return aReportSumFlat.Text; } set { aReportSumFlat.Text = value; } }
        public string ReportSumCar { get { return aReportSumCar.Text; } set { aReportSumCar.Text = value; } }
        /// <summary>
        /// These two pickers are not tracked by ChangeCOA.
        /// </summary>
        public long ReportSumCOAOthers { get { return GetComboValue(aReportSumCOAOthers); } set { SetComboValue(aReportSumCOAOthers, value); } }
        public long ReportSumCOAMaintenance { get { return GetComboValue(aReportSumCOAMaintenance); } set { SetComboValue(aReportSumCOAMaintenance, value); } }

        /// <summary>
        /// The getter returns the Color in Tag, which may be fully or partly transparent; the
        /// setter repaints the button through SetColor.
        /// </summary>
        public Color ColorRent { get { return GetColor(aColorRent); } set { SetColor(aColorRent, value); } }
        public Color ColorPaidRent { get { return GetColor(aColorPaidRent); } set { SetColor(aColorPaidRent, value); } }
        public Color ColorMainHeaderFore { get { return GetColor(aColorMainHeaderFore); } set { SetColor(aColorMainHeaderFore, value); } }
        public Color ColorMainHeaderBack { get { return GetColor(aColorMainHeaderBack); } set { SetColor(aColorMainHeaderBack, value); } }
        public Color ReserveForeColor { get { return GetColor(aReserveForeColor); } set { SetColor(aReserveForeColor, value); } }
        public Color ReserveBackColor { get { return GetColor(aReserveBackColor); } set { SetColor(aReserveBackColor, value); } }

        /// <summary>
        /// Charge and deposit item ids from the Account table, or -1 when blank; ChangeCOA does not
        /// track them.
        /// </summary>
        public long DailyAccount { get { return GetComboValue(aDailyAccount); } set { SetComboValue(aDailyAccount, value); } }
        public long MonthlyAccount { get { return GetComboValue(aMonthlyAccount); } set { SetComboValue(aMonthlyAccount, value); } }
        public long YearlyAccount { get { return GetComboValue(aYearlyAccount); } set { SetComboValue(aYearlyAccount, value); } }
        public long DailyAccountDeposit { get { return GetComboValue(aDailyAccountDeposit); } set { SetComboValue(aDailyAccountDeposit, value); } }
        public long MonthlyAccountDeposit { get { return GetComboValue(aMonthlyAccountDeposit); } set { SetComboValue(aMonthlyAccountDeposit, value); } }
        public long YearlyAccountDeposit { get { return GetComboValue(aYearlyAccountDeposit); } set { SetComboValue(aYearlyAccountDeposit, value); } }

        public string ContractRemark { get { return aContractRemark.Text; } set { aContractRemark.Text = value; } }
        public string ContractPayable1 { get { return aContractPayable1.Text; } set { aContractPayable1.Text = value; } }
        public string ContractAccount1 { get { return aContractAccount1.Text; } set { aContractAccount1.Text = value; } }
        public string ContractBank1 { get { return aContractBank1.Text; } set { aContractBank1.Text = value; } }
        public string ContractPayable2 { get { return aContractPayable2.Text; } set { aContractPayable2.Text = value; } }
        public string ContractAccount2 { get { return aContractAccount2.Text; } set { aContractAccount2.Text = value; } }
        public string ContractBank2 { get { return aContractBank2.Text; } set { aContractBank2.Text = value; } }
        public string ContractLeftFooter { get { return aContractLeftFooter.Text; } set { aContractLeftFooter.Text = value; } }
        public string ContractRightFooter { get { return aContractRightFooter.Text; } set { aContractRightFooter.Text = value; } }
        public string ContractFooterNote { get { return aContractFooterNote.Text; } set { aContractFooterNote.Text = value; } }

        public string InvoiceRemark { get { return aInvoiceRemark.Text; } set { aInvoiceRemark.Text = value; } }
        public string DepositRemark { get { return aDepositRemark.Text; } set { aDepositRemark.Text = value; } }
        public string SMSLink { get { return aSMSLink.Text; } set { aSMSLink.Text = value; } }
        public string WebClientLink { get { return aWebClientLink.Text; } set { aWebClientLink.Text = value; } }
        /// <summary>
        /// Both use numbering text boxes, so setting them while Loading is false sets the
        /// next-number flag.
        /// </summary>
        public string ContractNextNumber { get { return aContractNextNumber.Text; } set { aContractNextNumber.Text = value; } }
        public string CustomerNextNumber { get { return aCustomerNextNumber.Text; } set { aCustomerNextNumber.Text = value; } }
        public string SMSReceipt { get { return aSMSReceipt.Text; } set { aSMSReceipt.Text = value; } }
        public string SMSNotice { get { return aSMSNotice.Text; } set { aSMSNotice.Text = value; } }

        public Color LockForeColor { get { return GetColor(aLockForeColor); } set { SetColor(aLockForeColor, value); } }
        public Color LockBackColor { get { return GetColor(aLockBackColor); } set { SetColor(aLockBackColor, value); } }
        public Color LockerDisableForeColor { get { return GetColor(aLockerDisableForeColor); } set { SetColor(aLockerDisableForeColor, value); } }
        public Color LockerDisableBackColor { get { return GetColor(aLockerDisableBackColor); } set { SetColor(aLockerDisableBackColor, value); } }
        public Color LockerWarnForeColor { get { return GetColor(aLockerWarnForeColor); } set { SetColor(aLockerWarnForeColor, value); } }
        public Color LockerWarnBackColor { get { return GetColor(aLockerWarnBackColor); } set { SetColor(aLockerWarnBackColor, value); } }
        public Color BookForeColor { get { return GetColor(aBookForeColor); } set { SetColor(aBookForeColor, value); } }
        public Color BookBackColor { get { return GetColor(aBookBackColor); } set { SetColor(aBookBackColor, value); } }
        public Color BookPreserveForeColor { get { return GetColor(aBookPreserveForeColor); } set { SetColor(aBookPreserveForeColor, value); } }
        public Color BookPreserveBackColor { get { return GetColor(aBookPreserveBackColor); } set { SetColor(aBookPreserveBackColor, value); } }

        /// <summary>
        /// "n1" gives one decimal place with group separators, matching the decimal setting of this
        /// field.
        /// </summary>
        public decimal CustomerPhotoLimit { get { return aCustomerPhotoLimit.GetValue(); } set { aCustomerPhotoLimit.SetValue(value.ToString(), "n1"); } }
        public string CheckOutTel { get { return aCheckOutTel.Text; } set { aCheckOutTel.Text = value; } }
        public string PrintInvoiceCompanyInfo { get { return aPrintInvoiceCompanyInfo.Text; } set { aPrintInvoiceCompanyInfo.Text = value; } }
        public string PrintInvoiceFooter { get { return aPrintInvoiceFooter.Text; } set { aPrintInvoiceFooter.Text = value; } }
        public string SignLink { get { return aSignLink.Text; } set { aSignLink.Text = value; } }
        public string SignImageLink { get { return aSignImageLink.Text; } set { aSignImageLink.Text = value; } }
        public string SignDeleteLink { get { return aSignDeleteLink.Text; } set { aSignDeleteLink.Text = value; } }
        public string AgreeHeader { get { return aAgreeHeader.Text; } set { aAgreeHeader.Text = value; } }
        public string AgreeSubHeader { get { return aAgreeSubHeader.Text; } set { aAgreeSubHeader.Text = value; } }
        public string AgreeDetails { get { return aAgreeDetails.Text; } set { aAgreeDetails.Text = value; } }
        public string AgreeTitle1 { get { return aAgreeTitle1.Text; } set { aAgreeTitle1.Text = value; } }
        public string AgreeTitle2 { get { return aAgreeTitle2.Text; } set { aAgreeTitle2.Text = value; } }
        /// <summary>
        /// Null when no logo was chosen or after Clear; the setter shows the given image as is.
        /// </summary>
        public Image LogoImage { get { return aLogo.Image; } set { aLogo.Image = value; } }

        #endregion
    }
}
