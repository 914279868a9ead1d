/*
 * Edits one flat or car record as a user control. It fills lookup combos (buildings, owners, sales
 * types, banks) and the grids for contacts, maintenance costs and auto-paid rules from the
 * database. Two CaptionEdit panels show the numbered reference fields stored as ref_1 to ref_40 in
 * FlatRef. The constructor builds both panels from GetCarControlList before any data load, and
 * each Load method then takes a record auto id. An id of -1 stands for a new record and yields
 * empty tables that keep their columns. Remark values only reach the screen for field names first
 * registered through InitRemark.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

using System.Data.SqlClient;
using rental.General;

namespace rental.Master
{
    public partial class FlatEdit : UserControl
    {
        /// <summary>
        /// Each control below is created and laid out by InitializeComponent, so none of them may
        /// be used before the constructor has called it.
        /// </summary>
        private System.Windows.Forms.TextBox aContract;
        private System.Windows.Forms.TextBox aCode;
        private System.Windows.Forms.ComboBox aArea;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TextBox aCustomeOtherName;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.TextBox aFloor;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.TextBox aBlock;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.TextBox aNumber;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.DateTimePicker aStartDate;
        private System.Windows.Forms.DateTimePicker aEndDate;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.TextBox aCustomerName;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.TextBox aCustomeOtherName2;
        private System.Windows.Forms.Label label20;
        private System.Windows.Forms.TextBox aRemark;
        private System.Windows.Forms.Label label21;
        private System.Windows.Forms.TextBox aCompany;
        private System.Windows.Forms.Label label22;
        private System.Windows.Forms.Label label23;
        private System.Windows.Forms.TextBox aTelephone;
        /// <summary>
        /// numberinput controls hold the numeric amounts and sizes of the record.
        /// </summary>
        private memdb.controls.numberinput aSize1;
        private memdb.controls.numberinput aSize2;
        private memdb.controls.numberinput aLenght;
        private memdb.controls.numberinput aWidth;
        private memdb.controls.numberinput aRentalSize1;
        private System.Windows.Forms.Label label24;
        private System.Windows.Forms.Label label26;
        private memdb.controls.numberinput aManageSize1;
        private System.Windows.Forms.Label label28;
        private memdb.controls.numberinput aElectric;
        private System.Windows.Forms.TextBox aAddress1;
        private System.Windows.Forms.TextBox aAddress2;
        private System.Windows.Forms.TextBox aAddress3;
        private System.Windows.Forms.TextBox aAccount;
        private System.Windows.Forms.Label label30;
        private System.Windows.Forms.CheckBox aAutopay;
        private memdb.controls.numberinput aMaxLimit;
        private System.Windows.Forms.Label label31;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label label27;
        private System.Windows.Forms.Label label25;
        private System.Windows.Forms.Label label39;
        private System.Windows.Forms.Label label38;
        private memdb.controls.numberinput aRentalSize2;
        private memdb.controls.numberinput aManageSize2;
        private memdb.controls.numberinput aManage;
        private memdb.controls.numberinput aRental;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage aContactTabPage;
        private System.Windows.Forms.DataGridView aContact;
        private System.Windows.Forms.Panel panel1;
        private memdb.controls.button aContactAdd;
        private memdb.controls.button aContactDelete;
        private memdb.controls.button aContactEdit;
        private System.Windows.Forms.DataGridViewTextBoxColumn aContactName;
        private System.Windows.Forms.DataGridViewTextBoxColumn aContactDepartment;
        private System.Windows.Forms.DataGridViewTextBoxColumn aContactTel;
        private ListingCommand aSalesType;
        private memdb.controls.numberinput aYears;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label32;
        private memdb.controls.numberinput aIncrease;
        private System.Windows.Forms.Label label33;
        private System.Windows.Forms.Panel aExtraPanel;
        private System.Windows.Forms.Label label34;
        private System.Windows.Forms.Label label35;
        private memdb.controls.numberinput aAverageManage;
        private memdb.controls.numberinput aAverageRent;
        private System.Windows.Forms.TabPage aAutoPaidTabPage;
        /// <summary>
        /// Fed by LoadRules with one row per rule, including a count of the expenses each rule has
        /// produced.
        /// </summary>
        private RulesGridControl aRules;
        private System.Windows.Forms.CheckBox aStopRent;
        private System.Windows.Forms.Label aStatus;
        private System.Windows.Forms.TabPage aCostTabPage;
        /// <summary>
        /// Fed by LoadCost with the record's own maintenance expenses plus, when any exist,
        /// matching rows from other records of the same unit.
        /// </summary>
        private CostGridControl aCost;
        private System.Windows.Forms.ComboBox aOwner;
        private System.Windows.Forms.Label label36;
        private System.Windows.Forms.TabPage aFileTabPage;
        /// <summary>
        /// File grid shown on its own tab page.
        /// </summary>
        private rental.General.FileGridControl aFileGrid;
        private System.Windows.Forms.ComboBox aOwner2;
        private System.Windows.Forms.Label label37;
        private System.Windows.Forms.Label label40;
        private System.Windows.Forms.TextBox aCode2;
        /// <summary>
        /// Filled from GetCarControlList(true) in two columns by InitRefControlEdit;
        /// LoadRefControlData writes the ref_n values into it by key.
        /// </summary>
        private rental.General.CaptionEdit aMainCaptionEdit;
        /// <summary>
        /// DevExpress tab control holding the flat, car and mortgage pages; the constructor passes
        /// it to Common.SetApperance together with this control's font.
        /// </summary>
        private DevExpress.XtraTab.XtraTabControl aMainTab;
        private DevExpress.XtraTab.XtraTabPage aFlatTabPage;
        private DevExpress.XtraTab.XtraTabPage aCarTabPage;
        private DevExpress.XtraTab.XtraTabPage aMortgageTabPage;
        private System.Windows.Forms.Label label41;
        private System.Windows.Forms.TextBox aMortgageNo;
        private ListingCommand aBank;
        private System.Windows.Forms.Label label42;
        private System.Windows.Forms.Label label43;
        private System.Windows.Forms.TextBox aMortgageAccount;
        private System.Windows.Forms.Label label44;
        private memdb.controls.numberinput aMortgageLoan;
        private System.Windows.Forms.Label label46;
        private System.Windows.Forms.DateTimePicker aMortgageEndDate;
        private memdb.controls.numberinput aMortgagePeriod;
        private System.Windows.Forms.Label label45;
        private memdb.controls.numberinput aMortgageFee;
        private System.Windows.Forms.Label label50;
        private memdb.controls.numberinput aMortgageLand;
        private System.Windows.Forms.Label label49;
        private memdb.controls.numberinput aMortgageRate;
        private System.Windows.Forms.Label label48;
        private memdb.controls.numberinput aMortgageInterest;
        private System.Windows.Forms.Label label47;
        private System.Windows.Forms.GroupBox aMortgageInsuranceGroup;
        private System.Windows.Forms.Label label51;
        private System.Windows.Forms.Label label54;
        private memdb.controls.numberinput aMortgageInsPrice;
        private System.Windows.Forms.DateTimePicker aMortgageInsEndDate;
        private System.Windows.Forms.Label label52;
        private System.Windows.Forms.Label label53;
        private System.Windows.Forms.TextBox aMortgageInsNo;
        private System.Windows.Forms.TextBox aMortgageInsPolicy;
        private System.Windows.Forms.GroupBox aMortgagePaymentGroup;
        private System.Windows.Forms.GroupBox aMortgageMonthlyPaymentGroup;
        private memdb.controls.numberinput aMortgageMonthPaid;
        private System.Windows.Forms.Label label57;
        private System.Windows.Forms.TabPage aPaymentTabPage;
        /// <summary>
        /// The constructor turns the filter on and loads the chart of accounts into this grid.
        /// </summary>
        private PaymentGridControl aPaymentGrid;
        private memdb.controls.numberinput aMortgageMonthTotal;
        private System.Windows.Forms.Label label56;
        private memdb.controls.numberinput aMortgageMonthOutstanding;
        private System.Windows.Forms.Label label55;
        private System.Windows.Forms.Label label58;
        private System.Windows.Forms.TextBox aMortgageMonthPeriod;
        private System.Windows.Forms.Label label59;
        private System.Windows.Forms.Label label60;
        private memdb.controls.numberinput aMortgagePrice;
        private System.Windows.Forms.TabControl aInsuranceTab;
        private System.Windows.Forms.TabPage aInsuranceGeneral;
        private System.Windows.Forms.TabPage aInsuranceFire;
        private System.Windows.Forms.Label label61;
        private System.Windows.Forms.TextBox aFirePolicy;
        private System.Windows.Forms.Label label62;
        private System.Windows.Forms.TextBox aFireNo;
        private memdb.controls.numberinput aFirePrice;
        private System.Windows.Forms.Label label63;
        private System.Windows.Forms.DateTimePicker aFireEndDate;
        private System.Windows.Forms.Label label64;
        private System.Windows.Forms.TextBox aCompnayFax;
        private System.Windows.Forms.Label label65;
        private System.Windows.Forms.TabControl aExtraTab;
        private System.Windows.Forms.TabPage aRemarkTabPage;
        private System.Windows.Forms.TabPage aFullAddressTabPage;
        private System.Windows.Forms.TextBox aFullAddress;
        private System.Windows.Forms.TabControl aCarMainTab;
        private System.Windows.Forms.TabPage aCarInfoTabPage;
        private System.Windows.Forms.TabPage aCarContractTabPage;
        private System.Windows.Forms.Panel panel2;
        private memdb.controls.button aAddContract;
        private memdb.controls.button aDeleteContract;
        private memdb.controls.button aEditContract;
        private System.Windows.Forms.TextBox aEmail;
        private System.Windows.Forms.Label label29;
        /// <summary>
        /// The constructor sets this and aDateRegister to 1 January 2000 before ClearData runs.
        /// </summary>
        private System.Windows.Forms.DateTimePicker aDateAudit;
        private System.Windows.Forms.Label label67;
        private System.Windows.Forms.Label label66;
        private System.Windows.Forms.DateTimePicker aDateRegister;
        private System.Windows.Forms.CheckBox aMortgageDone;

        public System.Data.DataRow CurrentDataRow = null;   // Current working datarow (can be null)
        public System.Data.DataTable ContactDetail = null;  // is a bind with the control
        /// <summary>
        /// Defaults to a flat; the constructor separately loads owners for EventType.Flat no matter
        /// what this field later holds.
        /// </summary>
        public EventType Type = EventType.Flat;
        private bool _Loading = false;
        /// <summary>
        /// Grid for car contracts; a double-click on a row acts like a click on aEditContract.
        /// </summary>
        private FlatCarContractGridControl _FlatContractGrid = null;
        /// <summary>
        /// Created with the field so that InitRefControlEdit and LoadRefControlData can use it
        /// right away; the constructor docks it into the car contract tab page.
        /// </summary>
        private CaptionEdit _CarRentalEdit = new CaptionEdit();

        /// <summary>
        /// Builds the layout of one reference panel, keyed by the FlatRef column number n of ref_n.
        /// pBasic true gives the company and document fields 6 to 19. False gives the tenant,
        /// vehicle and lease fields 25 to 39. Keys that start with "newcolumn" are NewColumn
        /// entries instead of fields. A new dictionary is built on every call, so callers can copy
        /// entries without sharing them with another panel.
        /// </summary>
        public static Dictionary<string, CaptionEdit.ControlInfo> GetCarControlList(bool pBasic)
        {
            Dictionary<string, CaptionEdit.ControlInfo> re = new Dictionary<string, CaptionEdit.ControlInfo>();

            // Date-typed fields start at today's date in this text form, so a new record shows
            // today instead of an empty date.
            string today = DateTime.Now.ToString("yyyy/MM/dd");
            if (pBasic)
            {
                re["6"] = new CaptionEdit.ControlInfo("香港公司中文名稱:", "6", "") { ShowInList = true };
                re["7"] = new CaptionEdit.ControlInfo("香港公司英文名稱:", "7", "") { ShowInList = true };
                re["8"] = new CaptionEdit.ControlInfo("香港 BR:", "8", today) { ValueType = typeof(DateTime) };
                re["9"] = new CaptionEdit.ControlInfo("香港 CI:", "9", "");
                re["10"] = new CaptionEdit.ControlInfo("香港 CI 到期日:", "10", today) { ValueType = typeof(DateTime) };
                re["11"] = new CaptionEdit.ControlInfo("內承公司中文名稱:", "11", "") { ShowInList = true };
                re["12"] = new CaptionEdit.ControlInfo("內承公司英文名稱:", "12", "") { ShowInList = true };
                // Column break marker; its key only has to be unique within the dictionary.
                re["newcolumn"] = new CaptionEdit.NewColumn();
                re["13"] = new CaptionEdit.ControlInfo("審計報告:", "13", today) { ValueType = typeof(DateTime) };
                re["14"] = new CaptionEdit.ControlInfo("行駛證:", "14", today) { ValueType = typeof(DateTime) };
                re["15"] = new CaptionEdit.ControlInfo("批文:", "15", today) { ValueType = typeof(DateTime) };
                re["16"] = new CaptionEdit.ControlInfo("檔案冊:", "16", today) { ValueType = typeof(DateTime) };
                re["17"] = new CaptionEdit.ControlInfo("禁區紙:", "17", today) { ValueType = typeof(DateTime) };
                re["18"] = new CaptionEdit.ControlInfo("申報簿(黃色):", "18", today) { ValueType = typeof(DateTime) };
                re["19"] = new CaptionEdit.ControlInfo("海關簿(綠色):", "19", today) { ValueType = typeof(DateTime) };
            }
            else
            {
                re["25"] = new CaptionEdit.ControlInfo("租客名稱:", "25", "");
                re["26"] = new CaptionEdit.ControlInfo("身份證明文件:", "26", "");
                re["27"] = new CaptionEdit.ControlInfo("聯絡電話:", "27", "");
                re["38"] = new CaptionEdit.ControlInfo("聯絡電郵:", "38", "");
                re["28"] = new CaptionEdit.ControlInfo("聯絡地址:", "28", "") { TextRowCount = 4 };
                re["newcolumn1"] = new CaptionEdit.NewColumn();
                re["29"] = new CaptionEdit.ControlInfo("香港車輛號:", "29", "");
                re["30"] = new CaptionEdit.ControlInfo("香港車輛車主:", "30", "");
                // Caption-only group: drivers 31, 32 and 33 are stored as its Children and not as
                // top-level keys. LoadRefControlData therefore reaches them through
                // GetChildControl and not through ControlInfoList.
                re["31_caption"] = new CaptionEdit.ControlInfo("中港牌登記司機", "31_caption", "") { CaptionOnly = true, LeftMargin = 10 };
                re["31_caption"].Children["31"] = new CaptionEdit.ControlInfo("正:", "31", "");
                re["31_caption"].Children["32"] = new CaptionEdit.ControlInfo("副:", "32", "");
                re["31_caption"].Children["33"] = new CaptionEdit.ControlInfo("副:", "33", "");
                re["newcolumn2"] = new CaptionEdit.NewColumn();
                re["39"] = new CaptionEdit.ControlInfo("買入價:", "39", "");
                re["34"] = new CaptionEdit.ControlInfo("租用年期:", "34", "");
                re["35"] = new CaptionEdit.ControlInfo("每月租金:", "35", "");
                re["36"] = new CaptionEdit.ControlInfo("已收按金:", "36", "");
                re["37"] = new CaptionEdit.ControlInfo("租約到期日:", "37", today) { ValueType = typeof(DateTime) };
            }
            
            return re;
        }
        

        public Dictionary<string, TextBox> RemarkInputList = new Dictionary<string, TextBox>();
        
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Initializing the components
        /// </summary>
        public FlatEdit()
        {
            InitializeComponent();
            Common.SetApperance(aMainTab, this.Font);

            // Columns come only from the designer, so stray fields of the FlatContact query do not
            // show up as extra grid columns. The three mappings below bind those columns to the
            // contact name, the joined department name and the first phone number.
            this.aContact.AutoGenerateColumns = false;
            this.aContactName.DataPropertyName = "flc_contact";
            this.aContactDepartment.DataPropertyName = "lst_name";
            this.aContactTel.DataPropertyName = "flc_tel1";

            this._FlatContractGrid = new FlatCarContractGridControl();
            this._FlatContractGrid.Dock = DockStyle.Fill;
            this._FlatContractGrid.RowDoubleClicked += (sender, e) => { aEditContract.PerformClick(); };

            this.aCarContractTabPage.Controls.Add(this._CarRentalEdit);
            this._CarRentalEdit.Dock = DockStyle.Fill;

            LoadBuilding();
            LoadOwner(EventType.Flat);
            InitRefControlEdit();

            // CheckSql is a format string that gets a listing id; it presumably lets the listing
            // command find Flat rows that still refer to a sales type.
            aSalesType.Caption = "銷售類別";
            aSalesType.Type = ListingType.SalesType;
            aSalesType.CheckSql = "select * from Flat where flat_lst_auto_id = {0}";
            aSalesType.LoadData();

            aBank.Caption = "按揭銀行";
            aBank.Type = ListingType.Bank;
            // Banks are referred to by mortgages, payments and payment lots, so each of those
            // tables gets a check query.
            aBank.CheckSql = "select * from FlatMortgage where mor_bank_auto_id = {0}";
            aBank.CheckSqlList.Add("select * from FlatPayment where flp_bank_auto_id = {0}");
            aBank.CheckSqlList.Add("select * from PaymentLot where plot_bank_auto_id = {0}");
            aBank.LoadData();
            // Bank command buttons are hidden here, so banks can only be picked in this form.
            aBank.SetCommandVisible(false);

            aPaymentGrid.FilterVisible = true;
            aPaymentGrid.LoadChartOfAccount();

            aDateRegister.Value = new DateTime(2000,1,1);
            aDateAudit.Value = new DateTime(2000,1,1);

            ClearData();
            RefreshDateFormat();
        }
        /// <summary>
        /// Clears each panel before copying in the entries, so a second call does not keep keys
        /// from an earlier layout. The basic list goes to the main panel in two columns and the
        /// lease list to the car rental panel in three. LoadControlInfo runs after ControlInfoList
        /// and ColumnCount have been filled, so the panel is built from the final settings.
        /// </summary>
        void InitRefControlEdit()
        {
            aMainCaptionEdit.ControlInfoList.Clear();
            foreach (var x in GetCarControlList(true))
                aMainCaptionEdit.ControlInfoList[x.Key] = x.Value;
            aMainCaptionEdit.ColumnCount = 2;
            aMainCaptionEdit.LoadControlInfo();

            this._CarRentalEdit.ControlInfoList.Clear();
            foreach (var x in GetCarControlList(false))
                this._CarRentalEdit.ControlInfoList[x.Key] = x.Value;
            this._CarRentalEdit.ColumnCount = 3;
            this._CarRentalEdit.LoadControlInfo();
        }
        /// <summary>
        /// Set value to the extra remark
        /// </summary>
        /// <param name="pField">field(not field number)</param>
        /// <param name="pValue">value</param>
        public void SetRemarkValue(string pField, string pValue)
        {
            if (RemarkInputList.ContainsKey(pField))
            {
                RemarkInputList[pField].Text = pValue;
            }
        }
        /// <summary>
        /// Get Value of the extra remark
        /// </summary>
        /// <param name="pField"></param>
        /// <returns></returns>
        public string GetRemarkValue(string pField)
        {
            if (RemarkInputList.ContainsKey(pField))
            {
                return RemarkInputList[pField].Text;
            }
            else
                return "";
        }
        /// <summary>
        /// Initialize a remark tab page with a textbox for each field name
        /// </summary>
        public void InitRemark(params string[] pFieldList)
        {
            RemarkInputList.Clear();
            int tabname = 2;
            foreach (string fieldname in pFieldList)
            {
                TextBox input = new TextBox();
                TabPage page = new TabPage(string.Format("備註 {0}", tabname++));
                page.Padding = new Padding(3);
                input.Multiline = true;
                input.ScrollBars = ScrollBars.Both;
                input.Dock = DockStyle.Fill;
                input.Visible = true;
                page.Controls.Add(input);
                aExtraTab.TabPages.Add(page);
                RemarkInputList[fieldname] = input;
            }
        }
        /// <summary>
        /// Only For Car
        /// Init The Ref info control
        /// </summary>
        void LoadRefEdit()
        {
            Dictionary<string, KeyValuePair<string, string>> setting = new Dictionary<string, KeyValuePair<string, string>>();
            setting["6"] = new KeyValuePair<string, string>("公司中文名稱:", "");
            setting["7"] = new KeyValuePair<string, string>("公司英文名稱:", "");
            setting["8"] = new KeyValuePair<string, string>("BR:", "");
            setting["9"] = new KeyValuePair<string, string>("CI:", "");
            setting["newcolumn1"] = new KeyValuePair<string, string>("newcolumn", "");
            setting["1"] = new KeyValuePair<string, string>("機車車行駛證:", "");
            setting["2"] = new KeyValuePair<string, string>("封閉道路許可證:", "");
            setting["3"] = new KeyValuePair<string, string>("智能車載電子卡:", "");

            setting["4"] = new KeyValuePair<string, string>("批文:", "");
            setting["5"] = new KeyValuePair<string, string>("批文日期:", "");
            setting["newcolumn2"] = new KeyValuePair<string, string>("newcolumn", "");

            setting["10"] = new KeyValuePair<string, string>("行駛證:", "");
            setting["11"] = new KeyValuePair<string, string>("禁區紙:", "");
            setting["12"] = new KeyValuePair<string, string>("香港牌簿車牌號碼:", "");
            setting["13"] = new KeyValuePair<string, string>("車主名稱:", "");

            this.aMainCaptionEdit.ColumnCount = 3;
            this.aMainCaptionEdit.LoadSetting(setting);
        }
        /// <summary>
        /// Reads the FlatRef row of the given record and copies each ref_n column into whichever
        /// panel has key n. Only the first row is used. When no row exists, every matching field is
        /// set to an empty string instead, so values from the record shown before do not remain.
        /// </summary>
        public void LoadRefControlData(long pAutoID)
        {
            DataTable table = Common.DBController.Fill(string.Format("select * from [FlatRef] where ref_flat_auto_id = {0}", pAutoID));

            if (table.Rows.Count > 0)
            {
                // The range 1 to 40 covers keys 6 to 19 of the main panel and 25 to 39 of the
                // rental panel. ref_n is only read when some panel has key n, so FlatRef needs
                // columns only for the keys that are in use.
                for (int i = 1; i <= 40; i++)
                {
                    if (this.aMainCaptionEdit.ControlInfoList.ContainsKey(i.ToString()))
                    {
                        this.aMainCaptionEdit.ControlInfoList[i.ToString()].Value = table.Rows[0]["ref_" + i.ToString()].ToString();
                        // Setting Value alone does not update the display; RefreshValue pushes it
                        // to the panel.
                        this.aMainCaptionEdit.ControlInfoList[i.ToString()].RefreshValue();
                    }
                    if (this._CarRentalEdit.ControlInfoList.ContainsKey(i.ToString()))
                    {
                        this._CarRentalEdit.ControlInfoList[i.ToString()].Value = table.Rows[0]["ref_" + i.ToString()].ToString();
                        this._CarRentalEdit.ControlInfoList[i.ToString()].RefreshValue();
                    }

                    // For n = 31 the top-level lookup fails, because 31 only exists inside
                    // "31_caption", and this child lookup finds it.
                    CaptionEdit.ControlInfo child = this._CarRentalEdit.GetChildControl(i.ToString());
                    if (child != null)
                    {
                        child.Value = table.Rows[0]["ref_" + i.ToString()].ToString();
                        child.RefreshValue();
                    }
                }
                // These values only appear if InitRemark was called with the names ref_remark1 to
                // ref_remark3; otherwise SetRemarkValue drops them.
                SetRemarkValue("ref_remark1", table.Rows[0]["ref_remark1"].ToString());
                SetRemarkValue("ref_remark2", table.Rows[0]["ref_remark2"].ToString());
                SetRemarkValue("ref_remark3", table.Rows[0]["ref_remark3"].ToString());
            }
            else
            {
                for (int i = 1; i <= 40; i++)
                {
                    if (this.aMainCaptionEdit.ControlInfoList.ContainsKey(i.ToString()))
                    {
                        this.aMainCaptionEdit.ControlInfoList[i.ToString()].Value = "";
                        this.aMainCaptionEdit.ControlInfoList[i.ToString()].RefreshValue();
                    }
                    if (this._CarRentalEdit.ControlInfoList.ContainsKey(i.ToString()))
                    {
                        this._CarRentalEdit.ControlInfoList[i.ToString()].Value = "";
                        this._CarRentalEdit.ControlInfoList[i.ToString()].RefreshValue();
                    }

                    CaptionEdit.ControlInfo child = this._CarRentalEdit.GetChildControl(i.ToString());
                    if (child != null)
                    {
                        child.Value = "";
                        child.RefreshValue();
                    }
                }
                SetRemarkValue("ref_remark1", "");
                SetRemarkValue("ref_remark2", "");
                SetRemarkValue("ref_remark3", "");
            }
        }
        /// <summary>
        /// Writes FlatRef columns ref_1 to ref_20 straight into the main panel's TextBoxList text,
        /// or empties those boxes when no row exists. Unlike LoadRefControlData, it skips
        /// ControlInfo values, the rental panel and the remarks, so keys above 20 are left
        /// unchanged.
        /// </summary>
        public void LoadRefData(long pAutoID)
        {
            DataTable table = Common.DBController.Fill(string.Format("select * from [FlatRef] where ref_flat_auto_id = {0}", pAutoID));

            if (table.Rows.Count > 0)
            {
                for (int i = 1; i <= 20; i++)
                {
                    if (this.aMainCaptionEdit.TextBoxList.ContainsKey(i.ToString()))
                        this.aMainCaptionEdit.TextBoxList[i.ToString()].Text = table.Rows[0]["ref_" + i.ToString()].ToString();
                }
            }
            else
            {
                for (int i = 1; i <= 20; i++)
                {
                    if (this.aMainCaptionEdit.TextBoxList.ContainsKey(i.ToString()))
                        this.aMainCaptionEdit.TextBoxList[i.ToString()].Text = "";
                }
            }
        }

        /// <summary>
        /// Only enabled buildings are listed, sorted by name; the combo's value is the building
        /// auto id.
        /// </summary>
        private void LoadBuilding()
        {
            DataTable table = Common.DBController.Fill("select * from [Building] where blg_enabled=1 order by blg_name");

            aArea.DataSource = table;
            aArea.ValueMember = "_auto_id";
            aArea.DisplayMember = "blg_name";
        }
        /// <summary>
        /// Load Available Owner From Database
        /// </summary>
        public void LoadOwner(EventType pType)
        {
            DataTable table = Common.DBController.Fill("select * from [Owner] where own_enabled=1 and own_type = " + (int)pType + " order by own_name");

            aOwner.DataSource = table;
            aOwner.ValueMember = "_auto_id";
            aOwner.DisplayMember = "own_name";

            // A separate DataView gives the second combo its own binding currency. Bound to the
            // same table, both combos would share one position, and choosing an owner in one would
            // change the other.
            aOwner2.DataSource = new DataView(table);
            aOwner2.ValueMember = "_auto_id";
            aOwner2.DisplayMember = "own_name";
        }

        /// <summary>
        /// Loads the contacts of the record in flc_index order, with the department name joined
        /// from Listings. For -1 the "1=0" filter returns no rows but keeps the full schema, so the
        /// grid still has the columns it needs for new contacts. ContactDetail keeps the table
        /// itself, and the grid sees it through a view.
        /// </summary>
        private void LoadDetail(long pAutoID)
        {
            if (pAutoID == -1)
            {
                this.ContactDetail = Common.DBController.Fill(string.Format(@"select FlatContact.*, Listings.lst_name  from FlatContact
                                                                    left join Listings on FlatContact.flc_depart_auto_id = Listings._auto_id
                                                                    where 1=0 order by flc_index", pAutoID));
                this.aContact.DataSource = new DataView(this.ContactDetail);
            }
            else
            {
                this.ContactDetail = Common.DBController.Fill(string.Format(@"select FlatContact.*, Listings.lst_name  from FlatContact
                                                                    left join Listings on FlatContact.flc_depart_auto_id = Listings._auto_id
                                                                    where flc_flat_auto_id = {0} order by flc_index", pAutoID));
                this.aContact.DataSource = new DataView(this.ContactDetail);
            }
        }


        /// <summary>
        /// cond1 selects the expenses of this record. cond2 selects, as history, expenses of other
        /// Flat records in the same building with the same number, floor and block. Both stay "1=0"
        /// for -1 or when the Flat row is not found, which gives empty results that still keep the
        /// schema.
        /// </summary>
        private void LoadCost(long pAutoID)
        {
            string cond1 = "1=0", cond2 = "1=0";

            if (pAutoID == -1)
            {
            }
            else
            {
                cond1 = string.Format("exp_flat_auto_id = {0}", pAutoID);

                DataTable flats = Common.DBController.Fill(string.Format("select * from [Flat] where _auto_id = {0}", pAutoID));
                if (flats.Rows.Count > 0)
                {
                    DataRow flatrow = flats.Rows[0];
                    cond2 =
                        string.Format(" (exp_flat_auto_id <> {0} \r\n                                                    and flat.flat_blg_auto_id = {1}\r\n                                                    and flat.flat_number = '{2}'\r\n                                                    and flat.flat_floor = '{3}'\r\n                                                    and flat.flat_block = '{4}') ", Common.ReplaceSqlQuote(pAutoID, flatrow["flat_blg_auto_id"], flatrow["flat_number"], flatrow["flat_floor"], flatrow["flat_block"]));
                }
            }

            // Cost rows are limited to the maintenance type SaveCost writes. Both conditions get the
            // same filter so the current and history rows stay alike.
            cond1 += string.Format(" and exp_type = {0}", (int)ExpenseType.Maintenance);
            cond2 += string.Format(" and exp_type = {0}", (int)ExpenseType.Maintenance);

            // The maintenance setting is a comma-separated list of account ids. Each part is
            // trimmed and kept only if it parses as a long, so "12, x, 7" becomes "12,7".
            string acc = Common.GetSetting("maintenance", "");
            if (!string.IsNullOrEmpty(acc))
            {
                List<string> accIds = new List<string>();
                foreach (string part in acc.Split(','))
                {
                    long accId;
                    if (long.TryParse(part.Trim(), out accId))
                        accIds.Add(accId.ToString());
                }
                acc = string.Join(",", accIds.ToArray());
            }
            // With no usable id, the filter becomes "in (0)" so the IN clause stays valid SQL and
            // no account list is left open.
            if (string.IsNullOrEmpty(acc))
            {
                cond1 = cond1 + " and exp_acc_auto_id in (0) ";
                cond2 = cond2 + " and exp_acc_auto_id in (0) ";
            }
            else
            {
                cond1 = cond1 + string.Format(" and exp_acc_auto_id in ({0}) ", acc);
                cond2 = cond2 + string.Format(" and exp_acc_auto_id in ({0}) ", acc);
            }

            // Both queries have the same shape and differ only in the constant is_history, which
            // is 0 for the record's own rows and 1 for history. That lets the two tables merge
            // into one source.
            string sql1 = string.Format(@"select FlatExpense.*, Account.acc_name, Flat.flat_code, 0 as is_history
                                                                    from [FlatExpense]
                                                                    inner join [Account] on Account._auto_id = FlatExpense.exp_acc_auto_id
                                                                    inner join [Flat] on Flat._auto_id = FlatExpense.exp_flat_auto_id
                                                                    where {0} order by exp_date desc", cond1);
            DataTable sourceTable = Common.DBController.Fill(sql1);

            string sql2 = string.Format(@"select FlatExpense.*, Account.acc_name, Flat.flat_code, 1 as is_history
                                                                    from [FlatExpense]
                                                                    inner join [Account] on Account._auto_id = FlatExpense.exp_acc_auto_id
                                                                    inner join [Flat] on Flat._auto_id = FlatExpense.exp_flat_auto_id
                                                                    where {0} order by exp_date desc", cond2);
            DataTable historyTable = Common.DBController.Fill(sql2);

            // History rows are merged into the current-record table, so one view feeds the cost
            // grid.
            if (historyTable.Rows.Count > 0)
                sourceTable.Merge(historyTable);

            // Columns used only on screen: a selection flag, a balance, and a "*" marker that an
            // expression derives from is_history. Defaults make sure that rows added later get
            // values too.
            sourceTable.Columns.Add("is_checked", typeof(bool));
            sourceTable.Columns.Add("balance", typeof(decimal));
            sourceTable.Columns.Add("is_history_result", typeof(string));
            sourceTable.Columns["is_checked"].DefaultValue = false;
            sourceTable.Columns["balance"].DefaultValue = 0;
            sourceTable.Columns["is_history"].DefaultValue = false;
            sourceTable.Columns["is_history_result"].Expression = "iif(is_history=1,'*','')";

            aCost.SetDataSource(new DataView(sourceTable));
        }

        /// <summary>
        /// Loads the auto-paid rules of the record in flr_index order, with the account name and a
        /// count of FlatExpense rows linked to each rule through exp_flr_auto_id. For -1 the "1=0"
        /// filter gives an empty table that still has its columns.
        /// </summary>
        private void LoadRules(long pAutoID)
        {
            string cond = "1=0";
            if (pAutoID == -1)
            {
            }
            else
            {
                cond = string.Format("flr_flat_auto_id = {0}", pAutoID);
            }
            System.Data.DataTable table =
                Common.DBController.Fill(string.Format(@"select FlatRules.*, Account.acc_name 
                                                                    , isnull((select count(_auto_id) from FlatExpense where FlatExpense.exp_flr_auto_id = FlatRules._auto_id),0) as totalcount
                                                                    from [FlatRules]
                                                                    inner join [Account] on Account._auto_id = FlatRules.flr_acc_auto_id
                                                                    where {0} order by flr_index", cond));

            // flr_day -1 is shown as the last day of the month text; any other day is shown as its
            // number converted to a string.
            table.Columns.Add("day_display", typeof(string));
            table.Columns["day_display"].Expression = "iif(flr_day=-1, '最後一日', Convert(flr_day, 'System.String'))";
            // A rule counts as paused whenever flr_enabled is not 1, so 0 or any other value shows
            // as paused.
            table.Columns.Add("pause", typeof(bool));
            table.Columns["pause"].Expression = "flr_enabled <> 1";
            // New rows added in the grid start with a count of 0, because the database computes
            // this count only for loaded rows.
            table.Columns["totalcount"].DefaultValue = 0;

            aRules.SetDataSource(new DataView(table));
        }
    }
}
