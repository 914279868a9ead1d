/*
 * Two WinForms user controls for picking products. ProductEditSearch collects barcode, name, code
 * and product-type filters, raises OnSearch when its button is clicked or Return is pressed in a
 * text box, then blanks the text filters. ProductSelectionEdit lists enabled products and, for the
 * chosen one, works out a charge from the selected row and from sums over a caller-supplied
 * details table. ShowEditForm wraps it in a modal editform and hands the control back only on
 * confirmation, so callers read Amount, Remark and ProductAutoID from the returned instance.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using memdb.controls;

namespace rental.Master
{
    public class ProductEditSearch : UserControl
    {
        private TextBox aBarCode;
        private Label label12;
        private TextBox aName;
        private TextBox aCode;
        private Label label3;
        private Label label2;
        private Label label11;
        private memdb.controls.button aSearch;
        private ComboBox aProductType;
        private IContainer components = null;

        /// <summary>
        /// Starting with an empty delegate lets OnSearch be invoked with no subscribers without a
        /// null check.
        /// </summary>
        public event EventHandler OnSearch = delegate{};

        public ProductEditSearch()
        {
            InitializeComponent();
            // The type list gets an extra row with id -1 inserted at index 0, so the first combo
            // entry stands for every type; -1 is also the fallback TypeAutoID hands to GetComboID.
            DataTable _Table = Common.DBController.Fill(
                string.Format("select Listings._auto_id, Listings.lst_name from Listings where lst_type = {0}",
                                (int)ListingType.ProductType));
            DataRow _NewRow = _Table.NewRow();
            _NewRow["_auto_id"] = -1;
            _NewRow["lst_name"] = "所有";
            _Table.Rows.InsertAt(_NewRow, 0);
            aProductType.DataSource = new DataView(_Table);
            aProductType.DisplayMember = "lst_name";
            aProductType.ValueMember = "_auto_id";
        }

        [DefaultValue("")]
        public string ItemName 
        {
            get { return aName.Text; }
            set { aName.Text = value; }
        }

        [DefaultValue("")]
        public string ProductCode 
        {
            get { return aCode.Text; }
            set { aCode.Text = value; }
        }

        [DefaultValue("")]
        public string ProductBarCode 
        {
            get { return aBarCode.Text; }
            set { aBarCode.Text = value; }
        }

        [DefaultValue("")]
        public long TypeAutoID 
        {
            get 
            {
                return Common.GetComboID(aProductType, -1);
            }
            set 
            {
                aProductType.SelectedValue = value;
            }
        }

        /// <summary>
        /// Only the three text filters are reset; the product-type selection keeps its value
        /// between searches.
        /// </summary>
        public void ClearData()
        {
            ProductCode = "";
            ItemName = "";
            ProductBarCode = "";
        }

        /// <summary>
        /// Subscribers read the filter properties while OnSearch runs, so ClearData must come after
        /// it; swapping the two lines would pass them empty filters.
        /// </summary>
        private void aSearch_Click(object sender, EventArgs e)
        {
            OnSearch(this, new EventArgs());
            ClearData();
        }

        /// <summary>
        /// Shared by all three text boxes; PerformClick sends Return through the same aSearch_Click
        /// path, including the clearing step.
        /// </summary>
        private void OnKeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return) aSearch.PerformClick();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The text boxes are wired to OnKeyDown, and the type combo is a DropDownList, so only the
        /// loaded types can be chosen.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ProductEditSearch));
            this.aBarCode = new System.Windows.Forms.TextBox();
            this.label12 = new System.Windows.Forms.Label();
            this.aName = new System.Windows.Forms.TextBox();
            this.aCode = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.aSearch = new memdb.controls.button();
            this.aProductType = new System.Windows.Forms.ComboBox();
            this.SuspendLayout();
            // 
            // aBarCode
            // 
            this.aBarCode.Location = new System.Drawing.Point(64, 10);
            this.aBarCode.Name = "aBarCode";
            this.aBarCode.Size = new System.Drawing.Size(150, 28);
            this.aBarCode.TabIndex = 0;
            this.aBarCode.KeyDown += new System.Windows.Forms.KeyEventHandler(this.OnKeyDown);
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(9, 14);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(45, 20);
            this.label12.TabIndex = 75;
            this.label12.Text = "條碼:";
            // 
            // aName
            // 
            this.aName.Location = new System.Drawing.Point(276, 10);
            this.aName.Name = "aName";
            this.aName.Size = new System.Drawing.Size(150, 28);
            this.aName.TabIndex = 1;
            this.aName.KeyDown += new System.Windows.Forms.KeyEventHandler(this.OnKeyDown);
            // 
            // aCode
            // 
            this.aCode.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.aCode.Location = new System.Drawing.Point(487, 10);
            this.aCode.Name = "aCode";
            this.aCode.Size = new System.Drawing.Size(150, 28);
            this.aCode.TabIndex = 2;
            this.aCode.KeyDown += new System.Windows.Forms.KeyEventHandler(this.OnKeyDown);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(221, 14);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(45, 20);
            this.label3.TabIndex = 74;
            this.label3.Text = "名稱:";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(436, 14);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(45, 20);
            this.label2.TabIndex = 73;
            this.label2.Text = "編號:";
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(648, 14);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(45, 20);
            this.label11.TabIndex = 77;
            this.label11.Text = "類別:";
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
            this.aSearch.Location = new System.Drawing.Point(834, 8);
            this.aSearch.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.aSearch.Name = "aSearch";
            this.aSearch.ShortcutKey = System.Windows.Forms.Keys.None;
            this.aSearch.Size = new System.Drawing.Size(83, 31);
            this.aSearch.TabIndex = 4;
            this.aSearch.Text = "尋找";
            this.aSearch.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.aSearch.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.aSearch.UseVisualStyleBackColor = false;
            this.aSearch.WidthCount = 1;
            this.aSearch.Click += new System.EventHandler(this.aSearch_Click);
            // 
            // aProductType
            // 
            this.aProductType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.aProductType.FormattingEnabled = true;
            this.aProductType.Location = new System.Drawing.Point(699, 10);
            this.aProductType.Name = "aProductType";
            this.aProductType.Size = new System.Drawing.Size(119, 28);
            this.aProductType.TabIndex = 3;
            // 
            // ProductEditSearch
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(10F, 20F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.aProductType);
            this.Controls.Add(this.aSearch);
            this.Controls.Add(this.label11);
            this.Controls.Add(this.aBarCode);
            this.Controls.Add(this.label12);
            this.Controls.Add(this.aName);
            this.Controls.Add(this.aCode);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Font = new System.Drawing.Font("Microsoft JhengHei UI", 12F);
            this.Margin = new System.Windows.Forms.Padding(5, 5, 5, 5);
            this.Name = "ProductEditSearch";
            this.Size = new System.Drawing.Size(986, 51);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }

    public class ProductSelectionEdit : UserControl
    {
        private ComboBox aProduct;
        private Label label4;
        private GroupBox aDetailsGroup;
        private Label aActualTotal;
        private numberinput aAmount;
        private rental.General.CaptionValueList aCaptionValueList;
        private Label label1;
        private TextBox aRemark;
        private IContainer components = null;

        /// <summary>
        /// Binding a DataSource raises SelectedIndexChanged, and this flag keeps RefreshInfo from
        /// running during LoadProduct.
        /// </summary>
        private bool _Loading = false;

        /// <summary>
        /// RefreshInfo sums its exp_amount column over rows where is_checked is true; when it is
        /// null no charge is computed and the amount shows 0.
        /// </summary>
        public DataTable DetailsDataTable = null; // 要讀取的租借明細表.
        public decimal RentAmount = 0;

        public ProductSelectionEdit()
        {
            InitializeComponent();
        }

        /// <summary>
        /// ValueMember and DisplayMember are set before DataSource so the binding uses them from
        /// the start.
        /// </summary>
        public void LoadProduct()
        {
            _Loading = true;
            DataTable _Table = Common.DBController.Fill("select * from Product where pro_enabled = 1 order by pro_code, pro_name");
            aProduct.ValueMember = "_auto_id";
            aProduct.DisplayMember = "pro_name";
            aProduct.DataSource = _Table;
            _Loading = false;
        }

        /// <summary>
        /// Returns null when nothing is selected, for example when no product is enabled.
        /// </summary>
        public DataRow GetSelectedRow()
        {
            if (aProduct.SelectedItem is DataRowView) return (aProduct.SelectedItem as DataRowView).Row;
            else return null;
        }

        public string Remark
        {
            set { aRemark.Text = value; }
            get { return aRemark.Text; }
        }

        public decimal Amount
        {
            get { return aAmount.GetValue(); }
        }

        /// <summary>
        /// The getter gives -1 when no row is selected.
        /// </summary>
        public Int64 ProductAutoID
        {
            set {
                aProduct.SelectedValue = value;
            }
            get
            {
                DataRow _Edit = GetSelectedRow();
                if (_Edit != null)
                {
                    return Convert.ToInt64(_Edit["_auto_id"]);
                }
                else return -1;
            }
        }

        /// <summary>
        /// DetailsDataTable and RentAmount must be set before LoadProduct and RefreshInfo use them.
        /// Because LoadProduct suppresses the refresh, Shown runs it once to show figures for the
        /// initial selection. Only the 選擇 button sets DialogResult.OK; closing any other way
        /// returns null.
        /// </summary>
        public static ProductSelectionEdit ShowEditForm(decimal pRentAmount, DataTable pDetailsDataTable)
        {
            ProductSelectionEdit _Edit = new ProductSelectionEdit();
            _Edit.DetailsDataTable = pDetailsDataTable;
            _Edit.RentAmount = pRentAmount;
            _Edit.LoadProduct();
            using (editform _ListForm = new editform())
            {
                _ListForm.Shown += delegate(object sender2, EventArgs e2)
                {
                    _Edit.RefreshInfo();
                };
                _ListForm.ButtonPanelDockStyle = DockStyle.Bottom;
                _ListForm.Text = "優惠及收費";
                _ListForm.AddButton("選擇", "save", Keys.F4, false, delegate(object sender2, ButtonClickArgs e2)
                {
                    _ListForm.DialogResult = DialogResult.OK;
                }, null, true, "");
                _ListForm.AddButton("關閉", "cancel", Keys.F12, false, delegate(object sender2, ButtonClickArgs e2)
                {
                    _ListForm.Close();
                }, null, true, "");
                _ListForm.RefreshButton();
                _ListForm.AddContent(_Edit, true);
                if (_ListForm.ShowDialog() == DialogResult.OK) return _Edit;
            }
            return null;
        }

        /// <summary>
        /// Sets the caption width to 130 and empties the drawn entries before RefreshInfo refills
        /// them.
        /// </summary>
        public void ClearRemark()
        {
            aCaptionValueList.CaptionWidth = 130;
            aCaptionValueList.DrawList.Clear();
            aCaptionValueList.Invalidate();
        }

        public void AddRemark(string pCaption, string pContent)
        {
        }

        public void RefreshInfo()
        {
            ClearRemark();
            decimal _WillTotal = 0;
            if (DetailsDataTable != null)
            {
                DataRow _Edit = GetSelectedRow();
                if (_Edit != null)
                {
                    decimal _RentAmount = RentAmount;
                    decimal _RentSumAmount = 0;
                    decimal _ProductSumAmount = 0;
                    // Compute returns DBNull when no row matches, hence the checks below. The
                    // first sum covers every checked row, the second only checked rent rows.
                    object _ExpAmount = DetailsDataTable.Compute("sum(exp_amount)", "is_checked=true");
                    object _SumAmount = DetailsDataTable.Compute("sum(exp_amount)", "is_checked=true and expense_type=" + (int)ContractExpenseType.Rent);
                    if (_ExpAmount != DBNull.Value) _ProductSumAmount = Convert.ToDecimal(_ExpAmount);
                    if (_SumAmount != DBNull.Value) _RentSumAmount = Convert.ToDecimal(_SumAmount);

                    aCaptionValueList.DrawList["總金額:"] = _ProductSumAmount.ToString("n2");
                    aCaptionValueList.DrawList["單一租金金額:"] = _RentAmount.ToString("n2");
                    aCaptionValueList.DrawList["總租金金額:"] = _RentSumAmount.ToString("n2");
                    aCaptionValueList.DrawList["sp1"] = "-";

                    ProductPercentType _ProductPercentType = (ProductPercentType) _Edit["pro_percent_type"];
                    decimal _Price = Convert.ToDecimal(_Edit["pro_price"]);
                    decimal _Percent = Convert.ToDecimal(_Edit["pro_percent"]);
                    decimal _Times = Convert.ToDecimal(_Edit["pro_percent_times"]);
                    decimal _Min = Convert.ToDecimal(_Edit["pro_percent_min"]);
                    decimal _Max = Convert.ToDecimal(_Edit["pro_percent_max"]);
                    decimal _Value = 0;

                    aCaptionValueList.DrawList["指定金額:"] = _Price.ToString("n2");
                    aCaptionValueList.DrawList["sp2"] = "-";
                    aCaptionValueList.DrawList["比例 %:"] = _Percent.ToString("n2") + "%";
                    aCaptionValueList.DrawList["比例類別:"] = Common.GetProductPercentType(_ProductPercentType);
                    aCaptionValueList.DrawList["次數:"] =  _Times.ToString("f0");
                    
                    // A percent type not listed here leaves _Value at 0 before the minimum and
                    // maximum are applied.
                    switch(_ProductPercentType)
                    {
                        case ProductPercentType.TotalAmount:
                            _Value = _ProductSumAmount * (_Percent / 100);
                            break;
                        case ProductPercentType.AllMonthAmount:
                            _Value = _RentSumAmount * (_Percent / 100);
                            break;
                        case ProductPercentType.OneMonthAmount:
                            _Value = _RentAmount * (_Percent / 100);
                            break;
                    }
                    // A bound of zero or less is ignored. Min is applied before max, so if min
                    // exceeds max the result ends at max.
                    if (_Min > 0 && _Value < _Min) _Value = _Min;
                    if (_Max > 0 && _Value > _Max) _Value = _Max;
                    aCaptionValueList.DrawList["sp3"] = "-"; 
                    aCaptionValueList.DrawList["比例共金額:"] = _Value.ToString("n2") + " x " + _Times.ToString("f0");

                    // The fixed price is added once; only the percentage part is multiplied by the
                    // times count.
                    _WillTotal += _Price + (_Value * _Times);
                }
            }
            // With no details table or no selected product, _WillTotal stays 0 and the amount
            // shows 0.00.
            aAmount.SetValue(_WillTotal.ToString(), "n2");

            // Each refresh overwrites the remark with the product's display text, so edits the
            // user made are lost when the selection changes.
            aRemark.Text = aProduct.Text;

            aCaptionValueList.Invalidate();
        }

        private void aProduct_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Skips the refresh while LoadProduct is still binding the list.
            if (_Loading) return;
            RefreshInfo();
        }

        private void aActualTotal_Click(object sender, EventArgs e)
        {

        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// aAmount is read-only, so only RefreshInfo sets the amount that Amount returns.
        /// </summary>
        private void InitializeComponent()
        {
            this.aProduct = new System.Windows.Forms.ComboBox();
            this.label4 = new System.Windows.Forms.Label();
            this.aDetailsGroup = new System.Windows.Forms.GroupBox();
            this.aActualTotal = new System.Windows.Forms.Label();
            this.aAmount = new memdb.controls.numberinput();
            this.label1 = new System.Windows.Forms.Label();
            this.aRemark = new System.Windows.Forms.TextBox();
            this.aCaptionValueList = new rental.General.CaptionValueList();
            this.aDetailsGroup.SuspendLayout();
            this.SuspendLayout();
            // 
            // aProduct
            // 
            this.aProduct.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.aProduct.FormattingEnabled = true;
            this.aProduct.Location = new System.Drawing.Point(119, 14);
            this.aProduct.Name = "aProduct";
            this.aProduct.Size = new System.Drawing.Size(272, 28);
            this.aProduct.TabIndex = 0;
            this.aProduct.SelectedIndexChanged += new System.EventHandler(this.aProduct_SelectedIndexChanged);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(20, 17);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(93, 20);
            this.label4.TabIndex = 61;
            this.label4.Text = "優惠及收費:";
            // 
            // aDetailsGroup
            // 
            this.aDetailsGroup.Controls.Add(this.aCaptionValueList);
            this.aDetailsGroup.Location = new System.Drawing.Point(24, 48);
            this.aDetailsGroup.Name = "aDetailsGroup";
            this.aDetailsGroup.Padding = new System.Windows.Forms.Padding(5);
            this.aDetailsGroup.Size = new System.Drawing.Size(367, 274);
            this.aDetailsGroup.TabIndex = 1;
            this.aDetailsGroup.TabStop = false;
            this.aDetailsGroup.Text = "詳情";
            // 
            // aActualTotal
            // 
            this.aActualTotal.AutoSize = true;
            this.aActualTotal.Location = new System.Drawing.Point(20, 334);
            this.aActualTotal.Name = "aActualTotal";
            this.aActualTotal.Size = new System.Drawing.Size(77, 20);
            this.aActualTotal.TabIndex = 63;
            this.aActualTotal.Text = "實際金額:";
            this.aActualTotal.Click += new System.EventHandler(this.aActualTotal_Click);
            // 
            // aAmount
            // 
            this.aAmount.Location = new System.Drawing.Point(103, 331);
            this.aAmount.Name = "aAmount";
            this.aAmount.ReadOnly = true;
            this.aAmount.Size = new System.Drawing.Size(119, 28);
            this.aAmount.TabIndex = 2;
            this.aAmount.Text = "0";
            this.aAmount.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(20, 368);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(77, 20);
            this.label1.TabIndex = 64;
            this.label1.Text = "款項名稱:";
            // 
            // aRemark
            // 
            this.aRemark.Location = new System.Drawing.Point(103, 365);
            this.aRemark.Name = "aRemark";
            this.aRemark.Size = new System.Drawing.Size(278, 28);
            this.aRemark.TabIndex = 3;
            // 
            // aCaptionValueList
            // 
            this.aCaptionValueList.Font = new System.Drawing.Font("Microsoft JhengHei UI", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.aCaptionValueList.Location = new System.Drawing.Point(10, 31);
            this.aCaptionValueList.Margin = new System.Windows.Forms.Padding(5);
            this.aCaptionValueList.Name = "aCaptionValueList";
            this.aCaptionValueList.Size = new System.Drawing.Size(347, 233);
            this.aCaptionValueList.TabIndex = 0;
            // 
            // ProductSelectionEdit
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(10F, 20F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.aRemark);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.aAmount);
            this.Controls.Add(this.aActualTotal);
            this.Controls.Add(this.aDetailsGroup);
            this.Controls.Add(this.aProduct);
            this.Controls.Add(this.label4);
            this.Font = new System.Drawing.Font("Microsoft JhengHei UI", 12F);
            this.Margin = new System.Windows.Forms.Padding(5, 5, 5, 5);
            this.Name = "ProductSelectionEdit";
            this.Size = new System.Drawing.Size(409, 417);
            this.aDetailsGroup.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }

}
