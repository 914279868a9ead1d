/*
 * Shows a grid of flat leases with how many rent instalments exist and how many are paid, plus a
 * search bar that reloads it. OnShowForm creates both controls, loads once with the search bar's
 * starting values and reloads whenever the search bar raises OnSearch. The search bar raises
 * OnSearch on a button click, on Enter in a text box, or on a type change after the type list has
 * loaded. LoadData builds a WHERE clause from the non-empty filters, fetches the joined flat rows,
 * adds a computed lease-type caption and fills four count and amount columns with two aggregate
 * queries per flat. The field names bound in InitGrid must match the column names that LoadData
 * produces.
 */
using DevExpress.XtraGrid.Views.Grid;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace rental.Report
{
    public class FlatSummaryReport : GridReport
    {
        private DateTime _StartDate = DateTime.Now.Date;
        private DateTime _EndDate = DateTime.Now.Date;

        private System.ComponentModel.IContainer components = null;
        /// <summary> 
        /// 清理任何使用中的資源。
        /// </summary>
        /// <param name="disposing">如果應該處置 Managed 資源則為 true，否則為 false。</param>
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
            components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        }

        /// <summary>
        /// Columns are added once here, so later LoadData calls only replace the data source and
        /// keep the layout.
        /// </summary>
        public FlatSummaryReport()
        {
            this.InitializeComponent();

            InitGrid();
        }

        #region InitReport
        /// <summary>
        /// Five of these field names (paidname, count_paid, count_total, expense_paid,
        /// expense_total) are not database columns but are added to the table in LoadData, so a
        /// rename must change both places. Dates show as yyyy/MM/dd, and "n0" shows numbers with
        /// group separators and no decimals.
        /// </summary>
        public void InitGrid()
        {
            GridView aView = GetGridView();

            Common.AddNewColumn(aView, "編號", "flat_code", 100, DevExpress.Utils.FormatType.None, "", DevExpress.Utils.HorzAlignment.Near, false, false, false);
            Common.AddNewColumn(aView, "租約號碼", "flat_contract", 120, DevExpress.Utils.FormatType.None, "", DevExpress.Utils.HorzAlignment.Near, false, false, false);
            Common.AddNewColumn(aView, "日期", "flat_date", 120, DevExpress.Utils.FormatType.DateTime, "yyyy/MM/dd", DevExpress.Utils.HorzAlignment.Center, false, false, false);
            Common.AddNewColumn(aView, "租約開始", "flat_startdate", 120, DevExpress.Utils.FormatType.DateTime, "yyyy/MM/dd", DevExpress.Utils.HorzAlignment.Center, false, false, false);
            Common.AddNewColumn(aView, "租約結束", "flat_enddate", 120, DevExpress.Utils.FormatType.DateTime, "yyyy/MM/dd", DevExpress.Utils.HorzAlignment.Center, false, false, false);
            Common.AddNewColumn(aView, "租金", "flat_rental_size1", 100, DevExpress.Utils.FormatType.Numeric, "n0", DevExpress.Utils.HorzAlignment.Far, false, false, false);
            Common.AddNewColumn(aView, "已交期數", "count_paid", 100, DevExpress.Utils.FormatType.Numeric, "n0", DevExpress.Utils.HorzAlignment.Far, false, false, false);
            Common.AddNewColumn(aView, "總期數", "count_total", 100, DevExpress.Utils.FormatType.Numeric, "n0", DevExpress.Utils.HorzAlignment.Far, false, false, false);
            Common.AddNewColumn(aView, "已交租金", "expense_paid", 100, DevExpress.Utils.FormatType.Numeric, "n0", DevExpress.Utils.HorzAlignment.Far, false, false, false);
            Common.AddNewColumn(aView, "總租金", "expense_total", 100, DevExpress.Utils.FormatType.Numeric, "n0", DevExpress.Utils.HorzAlignment.Far, false, false, false);
            Common.AddNewColumn(aView, "租約", "paidname", 80, DevExpress.Utils.FormatType.None, "", DevExpress.Utils.HorzAlignment.Center, false, false, false);
            Common.AddNewColumn(aView, "類別", "cot_name", 80, DevExpress.Utils.FormatType.None, "", DevExpress.Utils.HorzAlignment.Near, false, false, false);
            Common.AddNewColumn(aView, "租客名稱", "cus_name", 120, DevExpress.Utils.FormatType.None, "", DevExpress.Utils.HorzAlignment.Near, false, false, false);
            Common.AddNewColumn(aView, "租客電話", "cus_tel", 120, DevExpress.Utils.FormatType.None, "", DevExpress.Utils.HorzAlignment.Near, false, false, false);
            Common.AddNewColumn(aView, "租客電郵", "cus_email", 150, DevExpress.Utils.FormatType.None, "", DevExpress.Utils.HorzAlignment.Near, false, false, false);
            Common.AddNewColumn(aView, "智能卡", "flat_ref", 150, DevExpress.Utils.FormatType.None, "", DevExpress.Utils.HorzAlignment.Near, false, false, false);
        }
        #endregion

        #region Data
        public void LoadData(string pCaption, string pCode, string pCustomerName, string pTel, string pSmartCard, long pTypeAutoID)
        {
            // Real CRLFs become spaces first, then each literal "{r}" token becomes a line break,
            // so only explicit markers split the caption: "A\r\nB{r}C" becomes "A B", newline,
            // "C".
            GridViewCaption = string.Format("{0}", pCaption.Replace("\r\n", " ").Replace("{r}", "\r\n"));
            //Filter
            List<string> aFilter = new List<string>();
            // Each non-empty text becomes a substring LIKE match after passing through
            // Common.ReplaceSqlQuote. A null or empty value adds no condition, but a single space
            // still does, as '% %'.
            if (!string.IsNullOrEmpty(pCode))
                aFilter.Add(string.Format(" flat_code like '%{0}%' ", Common.ReplaceSqlQuote(pCode)));
            if (!string.IsNullOrEmpty(pCustomerName))
                aFilter.Add(string.Format(" cus_name like '%{0}%' ", Common.ReplaceSqlQuote(pCustomerName)));
            if (!string.IsNullOrEmpty(pTel))
                aFilter.Add(string.Format(" cus_tel like '%{0}%' ", Common.ReplaceSqlQuote(pTel)));
            if (!string.IsNullOrEmpty(pSmartCard))
                aFilter.Add(string.Format(" flat_ref like '%{0}%' ", Common.ReplaceSqlQuote(pSmartCard)));
            // Zero or negative means no type filter, which matches the -1 carried by the "[所有]"
            // row that LoadType inserts.
            if (pTypeAutoID > 0)
                aFilter.Add(string.Format(" flat_cot_auto_id = {0} ", Common.ReplaceSqlQuote(pTypeAutoID)));
            
            string aFilterStr = "";
            if (aFilter.Count > 0)
            {
                // With code "A1" and tel "9" this yields " where  flat_code like '%A1%'  and
                // cus_tel like '%9%' ". With no filters every flat is returned.
                aFilterStr = " where " + string.Join(" and ", aFilter.ToArray());
            }

            //Execute SQL
            string aSql = string.Format(@"select Flat.*
                                                , FloorPlan.flr_caption, FloorPlan.flr_address, FloorPlan.flr_floor, FloorPlan.flr_block
                                                , Building.blg_name, Listings.lst_name
                                                , Customer.cus_name, Customer.cus_othername, Customer.cus_main_contact
                                                , Customer.cus_tel, Customer.cus_email, Customer.cus_address, Customer.cus_remark, Customer.cus_fax
                                                , Owner.own_name, Owner.own_contact, Owner.own_tel
                                                , ContractType.cot_name
                                                from Flat 
                                                left join FloorPlan on FloorPlan._auto_id = Flat.flat_flr_auto_id
                                                left join Customer on Flat.flat_cus_auto_id = Customer._auto_id
                                                left join Building on Flat.flat_blg_auto_id = Building._auto_id
                                                left join Listings on Flat.flat_lst_auto_id = Listings._auto_id
                                                left join Owner on Flat.flat_own_auto_id = Owner._auto_id
                                                left join ContractType on ContractType._auto_id = Flat.flat_cot_auto_id
                                                " + aFilterStr + @"
                                                order by flat_code
                                                ");

            DataTable aDataTable = Common.DBController.Fill(aSql);
            aDataTable.Columns.Add("paidname", typeof(string));
            // The DataTable evaluates this expression itself, mapping flat_paidtype 1, 2 and 3 to
            // the daily, monthly and yearly captions and any other value to an empty string.
            aDataTable.Columns["paidname"].Expression = string.Format("iif(flat_paidtype={0},'{1}', iif(flat_paidtype={2},'{3}', iif(flat_paidtype={4},'{5}','')))"
                , 1, Common.GetPaidTypeCaption(PaidType.Daily)
                , 2, Common.GetPaidTypeCaption(PaidType.Monthly)
                , 3, Common.GetPaidTypeCaption(PaidType.Yearly));

            // These are added after Fill and stay DBNull until the loop below writes them.
            aDataTable.Columns.Add("count_total", typeof(decimal));
            aDataTable.Columns.Add("count_paid", typeof(decimal));
            aDataTable.Columns.Add("expense_total", typeof(decimal));
            aDataTable.Columns.Add("expense_paid", typeof(decimal));

            // Runs two extra queries for every flat, so the load time grows with the number of
            // rows returned.
            foreach (DataRow aDataRow in aDataTable.Rows)
            {
                long aFlatAutoID = Convert.ToInt64(aDataRow["_auto_id"]);
                // This counts and sums every expense row for the flat, and isnull turns the sum of
                // zero rows into 0 instead of NULL.
                DataTable aDT_Total = Common.DBController.Fill(string.Format("select count(_auto_id) as count_total, isnull(sum(flx_price),0) as expense_total from FloorPlanExpense where flx_flat_auto_id = {0}", aFlatAutoID));
                // This query is the same as the total except that it keeps only rows with
                // flx_inv_auto_id > 0. For example, 12 rows of 5000 with 3 invoiced give
                // count_total 12, expense_total 60000, count_paid 3 and expense_paid 15000.
                DataTable aDT_Paid = Common.DBController.Fill(string.Format("select count(_auto_id) as count_total, isnull(sum(flx_price),0) as expense_total from FloorPlanExpense where flx_flat_auto_id = {0} and flx_inv_auto_id > 0", aFlatAutoID));
                // Aggregates without GROUP BY return one row, so this normally passes. If it
                // fails, the four columns stay DBNull and show blank.
                if (aDT_Total.Rows.Count > 0 && aDT_Paid.Rows.Count > 0)
                {
                    aDataRow["count_total"] = aDT_Total.Rows[0]["count_total"];
                    aDataRow["expense_total"] = aDT_Total.Rows[0]["expense_total"];

                    aDataRow["count_paid"] = aDT_Paid.Rows[0]["count_total"];
                    aDataRow["expense_paid"] = aDT_Paid.Rows[0]["expense_total"];
                }
            }

            // A new DataView is bound on each load, replacing the previous one.
            MainDataView = new DataView(aDataTable);
            GetGrid().DataSource = MainDataView;
        }
        #endregion

        #region Show Form
        public static void OnShowForm(string pCaption)
        {
            // The search bar is created fresh, so the first load uses empty text filters and the
            // "[所有]" type, which lists every flat.
            FlatSummaryReport _Grid = new FlatSummaryReport();
            FlatSummarySearch _Search = new FlatSummarySearch();
            DateTime aStart = Common.GetSystemStartDate().Date;
            _Grid.LoadData(pCaption, _Search.FlatCode, _Search.CustomerName, _Search.Tel, _Search.SmartCard, _Search.TypeAutoID);
            // Each search reloads with the current filter values and then returns focus to the
            // grid.
            _Search.OnSearch += (sender, e) =>
            {
                _Grid.LoadData(pCaption, _Search.FlatCode, _Search.CustomerName, _Search.Tel, _Search.SmartCard, _Search.TypeAutoID);
                _Grid.FocusGrid();
            };
            OnShowForm(pCaption, _Grid, _Search,false, false, false, null, null);
        }
        #endregion

        #region Print
        public override void PrintPreview(bool pPreview)
        {
        }
        /// <summary>
        /// pType is ignored, and the base export always receives DataAware together with the
        /// caller's sheet name.
        /// </summary>
        public override void ExportExcel(string pSheetName = "", DevExpress.Export.ExportType pType = DevExpress.Export.ExportType.Default)
        {
            base.ExportExcel(pSheetName, DevExpress.Export.ExportType.DataAware);
        }
        #endregion
    }

    /// <summary>
    /// Collects the flat code, tenant name, phone, smart card and lease type, and signals the
    /// report through OnSearch.
    /// </summary>
    public class FlatSummarySearch : UserControl
    {
        /// <summary>
        /// The empty default handler lets OnSearch be raised safely before anyone subscribes.
        /// </summary>
        public event EventHandler OnSearch = delegate { };

        /// <summary>
        /// Search
        /// </summary>
        private memdb.controls.button aSearch;
        private TextBox aCode;
        private Label label2;
        private TextBox aTel;
        private Label label1;

        private System.ComponentModel.IContainer components = null;
        private Label label3;
        private TextBox aSmartCard;
        private Label label4;
        private TextBox aCustomerName;
        private ComboBox aType;

        /// <summary>
        /// Set only while LoadType runs, because binding the combo's DataSource selects the first
        /// row and fires SelectedIndexChanged.
        /// </summary>
        private bool _Loading = false;

        public FlatSummarySearch()
        {
            InitializeComponent();
            _Loading = true;
            LoadType();
            _Loading = false;
        }
        #region Property
        /// <summary>
        /// These return the raw text box text without trimming, so spaces reach the LIKE filters.
        /// </summary>
        public string FlatCode { get { return aCode.Text; } set { aCode.Text = value; } }
        public string CustomerName { get { return aCustomerName.Text; } set { aCustomerName.Text = value; } }
        public string Tel { get { return aTel.Text; } set { aTel.Text = value; } }
        public string SmartCard { get { return aSmartCard.Text; } set { aSmartCard.Text = value; } }
        #endregion

        #region Events
        private void aSearch_Click(object sender, EventArgs e)
        {
            OnSearch(this, new EventArgs());
        }
        /// <summary>
        /// This handler is attached to all four text boxes, so Enter in any of them works like
        /// clicking the search button.
        /// </summary>
        private void OnKeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                OnSearch(this, new EventArgs());
            }
        }
        #endregion


        #region Type
        /// <summary>
        /// The selected value is read through Common.GetComboID with -1 as its second argument, the
        /// same value the "[所有]" row carries.
        /// </summary>
        public long TypeAutoID { get { return Common.GetComboID(aType, -1); } }

        private void LoadType()
        {
            // Contract types are listed by name, then a row with _auto_id -1 is inserted at index
            // 0 so "[所有]" is first and selected by default.
            DataTable aDataTable = Common.DBController.Fill("select _auto_id, cot_name from ContractType order by cot_name");
            //First
            DataRow aDataRow = aDataTable.NewRow();
            aDataRow["_auto_id"] = -1;
            aDataRow["cot_name"] = "[所有]";
            aDataTable.Rows.InsertAt(aDataRow, 0);

            // ValueMember and DisplayMember are set before DataSource, so the binding uses them as
            // soon as the data is attached.
            aType.ValueMember = "_auto_id";
            aType.DisplayMember = "cot_name";
            aType.DataSource = aDataTable;
        }

        private void FlatSummarySearch_Load(object sender, EventArgs e)
        {

        }

        private void aType_SelectedIndexChanged(object sender, EventArgs e)
        {
            // This skips the selection change made during LoadType. After loading, choosing a type
            // searches at once without pressing the button.
            if (_Loading) return;
            OnSearch(this, new EventArgs());
        }

        #endregion
        #region Component Designer generated code

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FlatSummarySearch));
            this.aSearch = new memdb.controls.button();
            this.aCode = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.aTel = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.aSmartCard = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.aCustomerName = new System.Windows.Forms.TextBox();
            this.aType = new System.Windows.Forms.ComboBox();
            this.SuspendLayout();
            // 
            // aSearch
            // 
            this.aSearch.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("aSearch.BackgroundImage")));
            this.aSearch.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.aSearch.Caption = "尋找";
            this.aSearch.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.aSearch.Font = new System.Drawing.Font("Microsoft JhengHei UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.aSearch.Image = global::rental.Properties.Resources.query;
            this.aSearch.Key = null;
            this.aSearch.Location = new System.Drawing.Point(852, 7);
            this.aSearch.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.aSearch.Name = "aSearch";
            this.aSearch.ShortcutKey = System.Windows.Forms.Keys.None;
            this.aSearch.Size = new System.Drawing.Size(83, 31);
            this.aSearch.TabIndex = 5;
            this.aSearch.Text = "尋找";
            this.aSearch.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.aSearch.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.aSearch.UseVisualStyleBackColor = false;
            this.aSearch.WidthCount = 1;
            this.aSearch.Click += new System.EventHandler(this.aSearch_Click);
            // 
            // aCode
            // 
            this.aCode.Font = new System.Drawing.Font("Microsoft JhengHei UI", 12F);
            this.aCode.Location = new System.Drawing.Point(64, 8);
            this.aCode.Name = "aCode";
            this.aCode.Size = new System.Drawing.Size(90, 28);
            this.aCode.TabIndex = 0;
            this.aCode.KeyDown += new System.Windows.Forms.KeyEventHandler(this.OnKeyDown);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Microsoft JhengHei UI", 12F);
            this.label2.Location = new System.Drawing.Point(3, 12);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(61, 20);
            this.label2.TabIndex = 58;
            this.label2.Text = "倉編號:";
            // 
            // aTel
            // 
            this.aTel.Font = new System.Drawing.Font("Microsoft JhengHei UI", 12F);
            this.aTel.Location = new System.Drawing.Point(417, 8);
            this.aTel.Name = "aTel";
            this.aTel.Size = new System.Drawing.Size(121, 28);
            this.aTel.TabIndex = 2;
            this.aTel.KeyDown += new System.Windows.Forms.KeyEventHandler(this.OnKeyDown);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Microsoft JhengHei UI", 12F);
            this.label1.Location = new System.Drawing.Point(339, 12);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(77, 20);
            this.label1.TabIndex = 60;
            this.label1.Text = "租客電話:";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("Microsoft JhengHei UI", 12F);
            this.label3.Location = new System.Drawing.Point(540, 12);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(61, 20);
            this.label3.TabIndex = 60;
            this.label3.Text = "智能卡:";
            // 
            // aSmartCard
            // 
            this.aSmartCard.Font = new System.Drawing.Font("Microsoft JhengHei UI", 12F);
            this.aSmartCard.Location = new System.Drawing.Point(603, 8);
            this.aSmartCard.Name = "aSmartCard";
            this.aSmartCard.Size = new System.Drawing.Size(121, 28);
            this.aSmartCard.TabIndex = 3;
            this.aSmartCard.KeyDown += new System.Windows.Forms.KeyEventHandler(this.OnKeyDown);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new System.Drawing.Font("Microsoft JhengHei UI", 12F);
            this.label4.Location = new System.Drawing.Point(157, 12);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(77, 20);
            this.label4.TabIndex = 60;
            this.label4.Text = "租客名稱:";
            // 
            // aCustomerName
            // 
            this.aCustomerName.Font = new System.Drawing.Font("Microsoft JhengHei UI", 12F);
            this.aCustomerName.Location = new System.Drawing.Point(234, 8);
            this.aCustomerName.Name = "aCustomerName";
            this.aCustomerName.Size = new System.Drawing.Size(103, 28);
            this.aCustomerName.TabIndex = 1;
            this.aCustomerName.KeyDown += new System.Windows.Forms.KeyEventHandler(this.OnKeyDown);
            // 
            // aType
            // 
            this.aType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.aType.FormattingEnabled = true;
            this.aType.IntegralHeight = false;
            this.aType.Location = new System.Drawing.Point(730, 8);
            this.aType.MaxDropDownItems = 20;
            this.aType.Name = "aType";
            this.aType.Size = new System.Drawing.Size(104, 28);
            this.aType.TabIndex = 4;
            this.aType.SelectedIndexChanged += new System.EventHandler(this.aType_SelectedIndexChanged);
            // 
            // FlatSummarySearch
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(10F, 20F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.aType);
            this.Controls.Add(this.aSmartCard);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.aCustomerName);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.aTel);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.aCode);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.aSearch);
            this.Font = new System.Drawing.Font("Microsoft JhengHei UI", 12F);
            this.Margin = new System.Windows.Forms.Padding(5);
            this.Name = "FlatSummarySearch";
            this.Size = new System.Drawing.Size(998, 45);
            this.Load += new System.EventHandler(this.FlatSummarySearch_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
