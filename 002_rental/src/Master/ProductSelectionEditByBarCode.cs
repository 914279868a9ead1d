/*
 * Lets the user pick a product by barcode, code or name, then edit its price, quantity, remark and
 * coupon details. ShowEditForm hosts the control in a modal editform and returns it on OK, so the
 * caller reads the chosen values through ProductAutoID, Qty, Price, Remark, IsCoupon,
 * CouponLastday and CouponCount. A search stores the chosen row in ProductDataRow, and RefreshData
 * copies that row into the fields. The TextChanged handlers then keep the price total and coupon
 * total in step with the inputs.
 */
using System;
using System.Data;



using System.Windows.Forms;
using memdb;
using memdb.controls;
using static rental.Common;

namespace rental.Master
{
    public partial class ProductSelectionEditByBarCode : UserControl
    {
        /// <summary>
        /// Business date passed to the product search. The constructor sets it to the database
        /// system date, and ShowEditForm replaces it with the caller's date.
        /// </summary>
        public DateTime Date;

        /// <summary>
        /// Selected product row. Null means nothing has been chosen yet, and RefreshData then
        /// clears the fields.
        /// </summary>
        public    DataRow      ProductDataRow = null;
        
        public long       CustomerAutoID = -1;
        /// <summary>
        /// Membership row for the customer. Its cme_price_level picks which pro_price column
        /// RefreshData uses.
        /// </summary>
        public DataRow    CustomerMemberDataRow = null;

        public ProductSelectionEditByBarCode()
        {
            InitializeComponent();
            Date= DBController.GetSystemDateTime().Date;
        }

        /// <summary>
        /// Setting the host form's DialogResult to OK closes the dialog, and ShowEditForm then
        /// returns this control. FindForm is null if the control is not on a form.
        /// </summary>
        private void aOk_Click(object sender, EventArgs e)
        {
            if (this.FindForm() != null)
                this.FindForm().DialogResult = DialogResult.OK;
        }

        private void aCancel_Click(object sender, EventArgs e)
        {

        }


        // 直接計算出來
        public long ProductAutoID
        {
            get
            {
                if (ProductDataRow != null)
                    return Convert.ToInt64(ProductDataRow["_auto_id"]);
                return -1;
            }
        }

        /// <summary>
        /// Rounded to a whole number with Math.Round's default banker's rounding, so 2.6 gives 3
        /// and 2.5 gives 2.
        /// </summary>
        public decimal Qty
        {
            get
            {
                return Math.Round(aQty.GetValue(), 0);
            }
        }

        public decimal Price
        {
            get
            {
                return Math.Round(aPrice.GetValue(), 0);
            }
        }

        public string Remark
        {
            get
            {
                return aRemark.Text;
            }
        }

        bool _IsCoupon = false;

        public bool IsCoupon
        {
            get
            {
                return _IsCoupon;
            }
        }

        /// <summary>
        /// Always returns the picker's date, even for non-coupon products, so callers should check
        /// IsCoupon first.
        /// </summary>
        public DateTime? CouponLastday
        {
            get
            {
                return aExpiryDate.Value.Date;
            }
        }
        public decimal CouponCount
        {
            get
            {
                return aCouponCount.GetValue();
            }
        }

        /// <summary>
        /// Searches with all three inputs at once. If no row comes back, the current selection and
        /// fields stay as they were.
        /// </summary>
        private void aSearch_Click(object sender, EventArgs e)
        {
            DataRow aProduct = ProductEdit.OnShowSelectionListing(CustomerAutoID, Date.Date, aCode.Text, aBarCode.Text, aName.Text);
            if (aProduct != null)
            {
                ProductDataRow = aProduct;
                RefreshData();

                // 自動跳到輸入數量
                aQty.Focus();
            }
        }

        /// <summary>
        /// Wired to the barcode, code and name boxes, so pressing Return in any of them runs the
        /// search.
        /// </summary>
        private void OnKeyDown(object sender, KeyEventArgs e)
        {
            if ((e.KeyCode == Keys.Return))
            {
                aSearch.PerformClick();
            }
        }

        private void aBarCode_Enter(object sender, EventArgs e)
        {
            // Selects the old text so that a new scan or typed value replaces it.
            aBarCode.SelectAll();
        }

        /// <summary>
        /// Fills the fields from ProductDataRow and resets the quantity to 1.
        /// </summary>
        public void RefreshData()
        {
            if (ProductDataRow != null)
            {
                aCode.Text   = ProductDataRow["pro_code"].ToString();
                aBarCode.Text = ProductDataRow["pro_barcode"].ToString();
                aName.Text   = ProductDataRow["pro_name"].ToString();
                aTypeName.Text = ProductDataRow["lst_name"].ToString();
                aDescription.Text = ProductDataRow["pro_remark"].ToString();
                aPrice.SetValue(ProductDataRow["pro_price1"].ToString(), "n0");
                aQty.SetValue("1", "n0");

                
                // The member's price level overrides the base price, for example level 3 reads
                // pro_price3. If that column is missing, pro_price1 stays.
                if (CustomerMemberDataRow != null)
                {
                    int aPriceLevel = Convert.ToInt32(CustomerMemberDataRow["cme_price_level"]);

                    string aColName = "pro_price" + aPriceLevel.ToString();
                    if (ProductDataRow.Table.Columns.Contains(aColName))
                    {
                        aPrice.SetValue(ProductDataRow[aColName].ToString(), "n0");
                    }

                }

                _IsCoupon=Convert.ToInt32(main.GetValue(ProductDataRow, "pro_iscoupon", 0)) > 0;
                if (_IsCoupon)
                {
                    aCouponGroup.Enabled = true;
                    aCouponCount.SetValue(main.GetValue(ProductDataRow, "pro_coupon_count", 0).ToString(), "n0");

                    int aExpireDays = Convert.ToInt32(main.GetValue(ProductDataRow, "pro_coupon_days", 0));

                    DateTime aDate = DBController.GetSystemDateTime().Date;
                    // Counts today as the first valid day, so 30 days gives today + 29. A value of
                    // 0 gives today.
                    if (aExpireDays > 0) aExpireDays -= 1;
                    aExpiryDate.Value = aDate.AddDays(aExpireDays);
                }
                else
                {
                    aCouponGroup.Enabled = false;
                    aCouponCount.SetValue("0", "n0");
                    aExpiryDate.Value = DateTime.Today.Date;
                }


                main.AddHighlight(this.FindForm(), aCouponGroup.Controls);
            }
            else
            {
                ClearData();
            }
        }

        public void ClearData()
        {
            aBarCode.Text = "";
            aCode.Text = "";
            aName.Text = "";
            aTypeName.Text = "-";
            aDescription.Text = "-";
            aPrice.SetValue("0", "n0");
            aQty.SetValue("0", "n0");
            aRemark.Text = "";

            _IsCoupon = false;

             aExpiryDate.Value = DateTime.Today.Date;
            aCouponCount.SetValue("0", "n0");
            aCouponGroup.Enabled = false;
        }


        /// <summary>
        /// Loads the customer's membership for the date before hosting the control. It hides the
        /// form's button panel so this control's own OK and Cancel buttons drive the result. It
        /// returns null unless the result is OK.
        /// </summary>
        public static ProductSelectionEditByBarCode ShowEditForm(long pCustomerAutoID, DateTime pDate)
        {
            ProductSelectionEditByBarCode aDialog = new ProductSelectionEditByBarCode();
            aDialog.CustomerAutoID = pCustomerAutoID;
            aDialog.Date = pDate;
            aDialog.CustomerMemberDataRow = rental.Master.CustomerEdit.GetCurrentMembship(pCustomerAutoID, pDate);

            using (editform f = new editform())
            {

                f.Shown += (sender2, e2) =>
                {
                };


                f.ButtonPanelDockStyle = DockStyle.Bottom;
                f.Text = "貨品";
                f.MinimizeBox = false;
                f.MaximizeBox = false;
                f.FormBorderStyle = FormBorderStyle.FixedSingle;

                f.RefreshButton();

                f.HideButtonPanel();
                f.AddContent(aDialog,true);


                // 把autoID 及暫時的資料放到內定提供編輯功能
                if (f.ShowDialog() == DialogResult.OK)
                {
                    return aDialog;
                }
            }
            return null;
        }


        /// <summary>
        /// Keeps the price whole, then recomputes the total.
        /// </summary>
        private void aPrice_TextChanged(object sender, EventArgs e)
        {
            // 四捨五入
            aPrice.Text = Math.Round(aPrice.GetValue(),0).ToString();

            RefreshTotal();
        }

        /// <summary>
        /// Rounds the quantity and clamps negatives to 0. Both totals depend on it, so both are
        /// refreshed.
        /// </summary>
        private void aQty_TextChanged(object sender, EventArgs e)
        {
            aQty.Text = Math.Round(aQty.GetValue(), 0).ToString();

            // 避免數量小於0
            if (aQty.GetValue() < 0) aQty.Text = "0";

            RefreshTotal();
            RefreshTotalCouponCount(); // Courpon 總共堂數


        }

        public void RefreshTotal()
        {
            // Price times quantity, for example 150 × 3 shows "450".
            aTotal.Text = (aPrice.GetValue() * aQty.GetValue()).ToString("n0");
       
        }

        public void RefreshTotalCouponCount()
        {
            // Sessions per product times quantity, for example 10 × 2 gives 20.
            aCouponTotal.Text = (aCouponCount.GetValue() * aQty.GetValue()).ToString("n0");
        }

        private void aCouponCount_TextChanged(object sender, EventArgs e)
        {
            RefreshTotalCouponCount();
        }

    }
}
