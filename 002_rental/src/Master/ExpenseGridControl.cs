/*
 * Gathers a customer's billable items into one checkable list and totals the checked ones:
 * memberships, courses, lockers and products, plus a flat's charges, rent and deposit when a flat
 * is given. LoadData builds a single DataTable from an empty FlatExpense query plus extra and
 * computed columns and fills it from the customer tables. It then binds one DataView to both the
 * hidden DataGridView aGrid, which keeps the column layout and formats, and a DevExpress grid
 * shown in its place. The Add methods append rows to that view's table, RemoveItem drops the
 * focused row and records it in RemovedDataTable, and the check methods set is_checked. LoadData
 * must run before the others, since they all work on the DataView it installs.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Data;
using System.Drawing; 

using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid;

namespace rental.Master
{
    public partial class ExpenseGridControl : UserControl
    {
        /// <summary>
        /// Starts with an empty delegate, so raising it needs no null check even when nothing has
        /// subscribed. The add, remove and check methods raise it after changing rows, and
        /// subscribers can then read GetTotalAmount again.
        /// </summary>
        public event System.EventHandler ItemChanged = delegate { };

        /// <summary>
        /// Both are created in the constructor, so they are non-null after construction.
        /// MainGridView is the control's main view, and GetDataRow, RemoveItem and CheckItem read
        /// its focused row rather than aGrid's selection.
        /// </summary>
        public GridControl MainGridControl = null;
        public GridView MainGridView = null;

        /// <summary>
        /// Holds one (_auto_id, type) pair per row removed through RemoveItem, so the caller can
        /// act on the stored records. Rows are removed outright rather than marked deleted, so this
        /// table is the only trace of them. LoadData clears it.
        /// </summary>
        public DataTable RemovedDataTable = new DataTable();

        /// <summary>
        /// Formats are set on aGrid's columns because aGrid is the template from which LoadData
        /// copies columns into the DevExpress view; aGrid itself is hidden further down.
        /// </summary>
        public ExpenseGridControl()
        {
            InitializeComponent();

            // Only the designer-defined columns appear, each bound by DataPropertyName; the extra
            // columns LoadData adds stay hidden.
            aGrid.AutoGenerateColumns = false;
            aItemDate.DefaultCellStyle.Format = Common.DateFormat;
            aItemExpiryDate.DefaultCellStyle.Format = Common.DateFormat;

            aItemAmount.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleRight;
            aItemAmount.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            aItemAmount.DefaultCellStyle.Format = Common.PriceFormat;

            aItemApply.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
            aItemApply.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;

            aIsAuto.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
            aIsAuto.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;

            aCost.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleRight;
            aCost.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            aCost.DefaultCellStyle.Format = Common.PriceFormat;

            aItemQty.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleRight;
            aItemQty.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            aItemQty.DefaultCellStyle.Format = "f0";

            aItemTotal.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleRight;
            aItemTotal.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            aItemTotal.DefaultCellStyle.Format = Common.PriceFormat; 

            // Column order matters: RemoveItem adds values positionally as (_auto_id,
            // expense_type).
            RemovedDataTable.Columns.Add("_auto_id", typeof(long));
            RemovedDataTable.Columns.Add("type", typeof(int)); 

            // DX 
            MainGridControl = Common.GetNewGridControl(this.Font, null);

            // GetNewGridControl returns a GridControl whose MainView is cast here; if that view
            // were not a GridView the cast would yield null and the next line would throw.
            MainGridView = (MainGridControl.MainView as GridView);
            MainGridView.OptionsView.ColumnAutoWidth = false; 
            Common.SetGridControlOption(MainGridView, false); 

            // The DevExpress grid takes aGrid's place in the same parent, which
            // InitializeComponent sets to this control, and fills it.
            aGrid.Visible = false;  
            aGrid.Parent.Controls.Add(MainGridControl);
            MainGridControl.Dock = DockStyle.Fill;

            // Only a click in the is_checked column toggles the row, compared case-insensitively.
            // RowCellClick fires for the clicked row, and CheckItem acts on the focused row, which
            // DevExpress normally moves to the clicked row first.
            MainGridView.RowCellClick += (sender, e) =>
                {
                    if (string.Compare(e.Column.FieldName, "is_checked", true) == 0)
                    {
                        CheckItem(); 
                    }
                }; 
        }

        /// <summary>
        /// The always-false filter returns no rows but still brings back FlatExpense's columns plus
        /// the computed balance and the two Account columns. The row is not added to its table;
        /// LoadData uses it only to reach that table as the schema for every list.
        /// </summary>
        public static DataRow GetNewRowByEmpty()
        {
            DataTable mTemp = Common.DBController.Fill(string.Format(@"select FlatExpense.*, (exp_amount - exp_deduct) as balance , Account.acc_code, Account.acc_name from [FlatExpense]
                                                                            left join [Account] on Account._auto_id = FlatExpense.exp_acc_auto_id
                                                                            where 1=0
                                                                            order by exp_date
                                                                            "));
            // Returns null only when Fill yields no table.
            if(mTemp != null )
                return mTemp.NewRow();
            return null; 
        }

        /// <summary>
        /// The values are stored in the expense_type column and in RemovedDataTable's type column.
        /// Flat (5) and FloorPlan (6) must stay equal to the literals "5 as expense_type" and "6 as
        /// expense_type" in LoadData's queries.
        /// </summary>
        public enum ExpenseType
        {
            Membership = 1,
            Course = 2,
            Locker = 3,
            Product = 4,
            Flat = 5,
            FloorPlan = 6,
        }

        /// <summary>
        /// Adds one membership row to the loaded list. If no Membership row has that id, nothing is
        /// added and ItemChanged is not raised. Without a set item_qty the column default of 1
        /// applies, so item_total equals pPrice.
        /// </summary>
        public void AddMembership(long pMembershipAutoID, DateTime pStartDate,DateTime pEndDate,decimal pPrice, string pRemark,bool pChecked)
        {
            DataTable mTemp = Common.DBController.Fill(string.Format(@"select * from Membership where _auto_id = {0}", pMembershipAutoID));
            if (mTemp.Rows.Count > 0)
            {
                DataRow dr = mTemp.Rows[0];
                // The DataView installed by LoadData; calling this before LoadData leaves dv null.
                DataView dv = (aGrid.DataSource as DataView);
                DataRow drNew = dv.Table.NewRow();
                // New rows carry -1 instead of a stored id. With exp_inv_auto_id also -1, the
                // is_auto expression shows '*' for them.
                drNew["_auto_id"] = -1;
                drNew["ref_auto_id"] = Convert.ToInt64(dr["_auto_id"]);
                drNew["acc_code"] = "";
                drNew["acc_name"] = string.Format("[{0}]", Common.GetExpenseType(ExpenseType.Membership));
                string text = "";
                // The duration text lists each non-zero unit in day, week, month, year order, each
                // followed by a space. For example, 0 days, 0 weeks, 3 months and 1 year give "3月
                // 1年 ".
                if (Convert.ToInt32(dr["mem_days"]) > 0)
                {
                    text += string.Format("{0}日 ", Convert.ToInt32(dr["mem_days"]).ToString("n0"));
                }
                if (Convert.ToInt32(dr["mem_weeks"]) > 0)
                {
                    text += string.Format("{0}週 ", Convert.ToInt32(dr["mem_weeks"]).ToString("n0"));
                }
                if (Convert.ToInt32(dr["mem_months"]) > 0)
                {
                    text += string.Format("{0}月 ", Convert.ToInt32(dr["mem_months"]).ToString("n0"));
                }
                if (Convert.ToInt32(dr["mem_years"]) > 0)
                {
                    text += string.Format("{0}年 ", Convert.ToInt32(dr["mem_years"]).ToString("n0"));
                }
                drNew["exp_description"] = pRemark;
                // With a plan named "Gold" and the text above, the remark becomes "Gold : 3月 1年 ",
                // trailing space included.
                drNew["exp_remark"] = string.Format("{0} : {1}",dr["mem_name"].ToString(), text);
                drNew["exp_flat_auto_id"] = -1;
                drNew["exp_inv_auto_id"] = -1;
                drNew["exp_grp_auto_id"] = -1;
                drNew["exp_date"] = pStartDate;
                drNew["enddate"] = pEndDate;
                drNew["exp_amount"] = pPrice;
                drNew["balance"] = pPrice;
                drNew["exp_deduct"] = 0;
                drNew["exp_type"] = 1;
                drNew["exp_enabled"] = 1;
                drNew["exp_flr_auto_id"] = -1;
                drNew["exp_cost"] = 0;
                drNew["expense_type"] = (int)ExpenseType.Membership;
                drNew["exp_pro_auto_id"] = -1;
                // is_checked is the column the total reads, so pChecked decides whether the new
                // item counts toward GetTotalAmount at once.
                drNew["is_checked"] = pChecked;
     
                // Adding to the table shows the row in both grids, since they share the same
                // DataView.
                dv.Table.Rows.Add(drNew);

                ItemChanged(this, new EventArgs()); 
            }
        }

        /// <summary>
        /// Adds one course registration row. pCount and the text from Common.GetCourseCalculateType
        /// form the remark. The same expiry goes to enddate and expiry_date, so expiry_date_display
        /// shows it. A null pExpiryDate stores DBNull in both.
        /// </summary>
        public void AddCourse(long pCourseAutoID, DateTime pStartDate, decimal pPrice,decimal pCount,decimal pCountSection, string pRemark,CourseCalculateType pCourseType, DateTime? pExpiryDate,bool pChecked)
        {
            DataTable mTemp = Common.DBController.Fill(string.Format(@"select * from Course where _auto_id = {0}", pCourseAutoID));
            if (mTemp.Rows.Count > 0)
            {
                DataRow dr = mTemp.Rows[0];
                DataView dv = (aGrid.DataSource as DataView);
                DataRow drNew = dv.Table.NewRow();
                drNew["_auto_id"] = -1;
                drNew["ref_auto_id"] = Convert.ToInt64(dr["_auto_id"]);
                drNew["acc_code"] = "";
                drNew["acc_name"] = string.Format("[{0}]", Common.GetExpenseType(ExpenseType.Course));
                string text = Common.GetCourseCalculateType(pCourseType,true,true);
                drNew["exp_description"] = pRemark;
                // The count goes straight after the colon with no separator; for a course named
                // "Yoga" and pCount 10 the remark is "Yoga : 10" followed by the calculate-type
                // text.
                drNew["exp_remark"] = string.Format("{0} : {1}{2}", dr["cou_name"].ToString(), pCount,text);
                drNew["exp_flat_auto_id"] = -1;
                drNew["exp_inv_auto_id"] = -1;
                drNew["exp_grp_auto_id"] = -1;
                drNew["exp_date"] =pStartDate;
                // A Nullable cannot be stored directly when empty, so the missing case is written
                // as DBNull.Value.
                if (!pExpiryDate.HasValue)
                    drNew["enddate"] = DBNull.Value;
                else
                    drNew["enddate"] = pExpiryDate.Value; 

                drNew["exp_amount"] = pPrice;
                drNew["balance"] = pPrice;
                drNew["exp_deduct"] = 0;
                drNew["exp_type"] = 1;
                drNew["exp_enabled"] = 1;
                drNew["exp_flr_auto_id"] = -1;
                drNew["exp_cost"] = 0;
                drNew["expense_type"] = (int)ExpenseType.Course;
                drNew["exp_pro_auto_id"] = -1;
                drNew["is_checked"] = pChecked;
                // Quantity is fixed at 1, so item_total equals pPrice. item_count and
                // item_count_section keep the lesson counts separately from the quantity.
                drNew["item_qty"] = 1;
                drNew["item_count"] = pCount;
                drNew["item_count_section"] = pCountSection;
                if (!pExpiryDate.HasValue)
                    drNew["expiry_date"] = DBNull.Value;
                else
                    drNew["expiry_date"] = pExpiryDate;

                dv.Table.Rows.Add(drNew);
                ItemChanged(this, new EventArgs()); 
            }
        }

        /// <summary>
        /// Adds one locker rental row for the given period. Nothing is added when the locker id is
        /// not found.
        /// </summary>
        public void AddLocker(long pLockerAutoID,DateTime pStartDate,DateTime pEndDate,decimal pPrice, string pRemark,bool pChecked)
        {
            string mCmdText = string.Format(@"select Locker.* from Locker where _auto_id = {0}", pLockerAutoID);
            DataTable mTemp = Common.DBController.Fill(mCmdText);
            if (mTemp.Rows.Count > 0)
            {
                DataRow dr = mTemp.Rows[0];
                DataView dv = (aGrid.DataSource as DataView);
                DataRow drNew = dv.Table.NewRow();
                drNew["_auto_id"] = -1;
                drNew["ref_auto_id"] = Convert.ToInt64(dr["_auto_id"]);
                drNew["acc_code"] = "";
                drNew["acc_name"] = string.Format("[{0}]", Common.GetExpenseType(ExpenseType.Locker));
                string text = "";
                // The remark is the locker number, then the start and end dates as yyyy/MM/dd
                // joined by a hyphen. These fixed patterns do not follow Common.DateFormat.
                text = string.Format("{0} : {1}-{2}", dr["locker_no"], pStartDate.ToString("yyyy/MM/dd"), pEndDate.ToString("yyyy/MM/dd"));
                drNew["exp_description"] = pRemark;
                drNew["exp_remark"] = text;
                drNew["exp_flat_auto_id"] = -1;
                drNew["exp_inv_auto_id"] = -1;
                drNew["exp_grp_auto_id"] = -1;
                drNew["exp_date"] = pStartDate;
                drNew["enddate"] = pEndDate;
                drNew["exp_amount"] = pPrice;
                drNew["balance"] = pPrice;
                drNew["exp_deduct"] = 0;
                drNew["exp_type"] = 1;
                drNew["exp_enabled"] = 1;
                drNew["exp_flr_auto_id"] = -1;
                drNew["exp_cost"] = 0;
                drNew["expense_type"] = (int)ExpenseType.Locker;
                drNew["exp_pro_auto_id"] = -1;
                 drNew["is_checked"] = pChecked;
                // ref_no keeps the locker number as a plain column next to ref_auto_id.
                drNew["ref_no"] = dr["locker_no"]; 

                dv.Table.Rows.Add(drNew);

                ItemChanged(this, new EventArgs()); 
            }
        }

        /// <summary>
        /// Adds one product line. pPrice is per unit: item_total is item_qty times exp_amount, so
        /// pQty 2 at pPrice 150 gives 300, while balance holds only the unit price.
        /// </summary>
        public void AddProduct(long pProductAutoID, DateTime pDate, decimal pPrice, int pQty, string pRemark, bool pChecked, bool pIsCoupon, DateTime? pLastday, int pCouponCount)
        {
            string mCmdText = string.Format(@"select Product.* from Product where _auto_id = {0}", pProductAutoID);
            DataTable mTemp = Common.DBController.Fill(mCmdText);
            if (mTemp.Rows.Count > 0)
            {
                DataRow dr = mTemp.Rows[0];
                DataView dv = (aGrid.DataSource as DataView);
                DataRow drNew = dv.Table.NewRow();
                drNew["_auto_id"] = -1;
                drNew["ref_auto_id"] = Convert.ToInt64(dr["_auto_id"]);
                drNew["acc_code"] = "";
                drNew["acc_name"] = string.Format("[{0}]", Common.GetExpenseType(ExpenseType.Product));
                string text = "";
                // For coupons the remark also shows the total sessions, pQty times pCouponCount.
                // For example, 2 packs of 10 show "(共20堂)" between the name and the bracketed
                // code.
                if(pIsCoupon)
                {
                    text = string.Format("{0} (共{2:f0}堂) [{1}]", dr["pro_name"], dr["pro_code"], pQty*pCouponCount);
                }
                else
                {
                    text = string.Format("{0} [{1}]", dr["pro_name"], dr["pro_code"]);
                }
                drNew["exp_description"] = pRemark;
                drNew["exp_remark"] = text;
                drNew["exp_flat_auto_id"] = -1;
                drNew["exp_inv_auto_id"] = -1;
                drNew["exp_grp_auto_id"] = -1;
                // Time of day is dropped, and start and end are the same day, so
                // expiry_date_display shows that date.
                drNew["exp_date"] = pDate.Date;
                drNew["enddate"] = pDate.Date;
                drNew["item_qty"] = pQty;
                drNew["exp_amount"] = pPrice;
                drNew["balance"] = pPrice;
                drNew["exp_deduct"] = 0;
                drNew["exp_type"] = 1;
                drNew["exp_enabled"] = 1;
                drNew["exp_flr_auto_id"] = -1;
                drNew["exp_cost"] = 0;
                drNew["expense_type"] = (int)ExpenseType.Product;
                drNew["exp_pro_auto_id"] = -1;
                drNew["is_checked"] = pChecked;
                drNew["ref_no"] = dr["pro_code"];
                // Stored as 1 or 0 because the iscoupon column is declared int, not bool.
                drNew["iscoupon"] =  pIsCoupon? 1:0;
                drNew["coupon_count"] = pCouponCount;
                if(pLastday.HasValue)
                    drNew["coupon_lastday"] = pLastday;
                else
                    drNew["coupon_lastday"] = DBNull.Value; 

                dv.Table.Rows.Add(drNew);
                ItemChanged(this, new EventArgs()); 
            }
        }

        /// <summary>
        /// Rebuilds the whole list and replaces both grids' data source, so rows added earlier
        /// through the Add methods are dropped. pFlatAutoID of 0 or less skips the flat charges.
        /// </summary>
        public void LoadData(long pCustomerAutoID, long pInvoiceAutoID, long pFlatAutoID, long pGroupAutoID)
        {
            // Removals recorded against the previous list no longer apply to the new one.
            RemovedDataTable.Rows.Clear(); 

            // Every source below is copied into this single schema. Columns missing from it must
            // be added here before any row sets them, or the DataRow indexer throws.
            DataTable mTemp = GetNewRowByEmpty().Table;
            mTemp.Columns.Add("is_invoice", typeof(bool));
            // Computed per row: true when the row belongs to the invoice being loaded.
            // UpdateInvoiceChecked copies it into is_checked at the end.
            mTemp.Columns["is_invoice"].Expression = string.Format("exp_inv_auto_id = {0}", pInvoiceAutoID); 

            mTemp.Columns.Add("is_checked", typeof(bool));
            // A false default keeps Convert.ToBoolean in GetTotalAmount and CheckItem from meeting
            // DBNull on rows that never set it.
            mTemp.Columns["is_checked"].DefaultValue = false;

            mTemp.Columns.Add("is_auto", typeof(string));
            mTemp.Columns["is_auto"].DefaultValue = "";
            // Marks with '*' rows not yet tied to any invoice (exp_inv_auto_id of -1); the aIsAuto
            // column displays it.
            mTemp.Columns["is_auto"].Expression = "iif(exp_inv_auto_id=-1,'*','')";
            
            mTemp.Columns.Add("expense_type", typeof(int));
            // Rows that never set expense_type count as products.
            mTemp.Columns["expense_type"].DefaultValue = (int)ExpenseType.Product;

            mTemp.Columns.Add("enddate", typeof(DateTime));

            mTemp.Columns.Add("item_qty", typeof(decimal));
            // Membership, course-from-database and locker rows never set item_qty. This default
            // keeps their item_total equal to exp_amount instead of null.
            mTemp.Columns["item_qty"].DefaultValue = 1; 

            mTemp.Columns.Add("item_count", typeof(decimal));
            mTemp.Columns.Add("item_count_section", typeof(decimal));

            mTemp.Columns.Add("ref_auto_id", typeof(long));
            mTemp.Columns.Add("ref_no", typeof(string));

            mTemp.Columns.Add("expiry_date", typeof(DateTime));

            // Courses fill expiry_date, so it wins. For every other row it is null and the display
            // falls back to enddate.
            mTemp.Columns.Add("expiry_date_display", typeof(DateTime), "ISNULL(expiry_date,enddate)"); 

            // A null item_qty or exp_amount makes item_total null, which GetTotalAmount counts as
            // 0.
            mTemp.Columns.Add("item_total", typeof(decimal), " item_qty * exp_amount ");

            mTemp.Columns.Add("iscoupon", typeof(int));
            mTemp.Columns.Add("coupon_count", typeof(int));
            mTemp.Columns.Add("coupon_lastday", typeof(DateTime));
            mTemp.Columns.Add("update_enddate", typeof(bool));
            mTemp.Columns["update_enddate"].DefaultValue = false; 

            string mCmdText;
            // 會籍
            mCmdText = string.Format(
@"select CustomerMembership.*
, Membership.mem_name, Membership.mem_description, Membership.mem_remark, Membership.mem_price
, Membership.mem_days, Membership.mem_weeks, Membership.mem_months, Membership.mem_years
from CustomerMembership 
left join Membership on Membership._auto_id = CustomerMembership.cme_mem_auto_id
where cme_cus_auto_id = {1} and (cme_inv_auto_id = -1 or cme_inv_auto_id = {0}) order by cme_startdate", pInvoiceAutoID, pCustomerAutoID);
            // Takes the customer's memberships that are either not yet invoiced (-1) or already on
            // this invoice. Format argument {0} is the invoice and {1} the customer. Courses,
            // lockers and products below use the same filter.
            DataTable dtMembership = Common.DBController.Fill(mCmdText);
            foreach (DataRow drMembership in dtMembership.Rows)
            {
                DataRow drNew = mTemp.NewRow();
                drNew["_auto_id"] = Convert.ToInt64(drMembership["_auto_id"]);
                drNew["ref_auto_id"] = Convert.ToInt64(drMembership["cme_mem_auto_id"]);
                drNew["acc_code"] = "";
                drNew["acc_name"] = string.Format("[{0}]", Common.GetExpenseType(ExpenseType.Membership));
                string text = "";
                if (Convert.ToInt32(drMembership["mem_days"]) > 0)
                {
                    text += string.Format("{0}日 ", Convert.ToInt32(drMembership["mem_days"]).ToString("n0"));
                }
                if (Convert.ToInt32(drMembership["mem_weeks"]) > 0)
                {
                    text += string.Format("{0}週 ", Convert.ToInt32(drMembership["mem_weeks"]).ToString("n0"));
                }
                if (Convert.ToInt32(drMembership["mem_months"]) > 0)
                {
                    text += string.Format("{0}月 ", Convert.ToInt32(drMembership["mem_months"]).ToString("n0"));
                }
                if (Convert.ToInt32(drMembership["mem_years"]) > 0)
                {
                    text += string.Format("{0}年 ", Convert.ToInt32(drMembership["mem_years"]).ToString("n0"));
                }
                drNew["exp_description"] = drMembership["cme_description"].ToString();
                drNew["exp_remark"] = drMembership["cme_remark"].ToString();
                drNew["exp_flat_auto_id"] = -1;
                // Keeping the stored invoice id lets is_invoice and is_auto tell this invoice's
                // rows from uninvoiced ones.
                drNew["exp_inv_auto_id"] = drMembership["cme_inv_auto_id"];
                drNew["exp_grp_auto_id"] = -1;
                drNew["exp_date"] = drMembership["cme_startdate"];
                drNew["enddate"] = drMembership["cme_enddate"];
                drNew["exp_amount"] = drMembership["cme_price"];
                drNew["balance"] = drMembership["cme_price"];
                drNew["exp_deduct"] = 0;
                drNew["exp_type"] = 1;
                drNew["exp_enabled"] = 1;
                drNew["exp_flr_auto_id"] = -1;
                drNew["exp_cost"] = 0;
                drNew["expense_type"] = (int)ExpenseType.Membership;
                drNew["exp_pro_auto_id"] = -1;
                mTemp.Rows.Add(drNew);
            }
            // 課程
            mCmdText = string.Format(
@"select CourseRegister.*
, Course.cou_code, Course.cou_name, Course.cou_description, Course.cou_barcode, Course.cou_remark
, Course.cou_size, Course.cou_price1, Course.cou_price2, Course.cou_price3, Course.cou_price4
, Course.cou_priceclass1
, Course.cou_priceclass2
, Course.cou_priceclass3
, Course.cou_priceclass4
, Course.cou_register_start
, Course.cou_register_end
, Course.cou_start_date
, Course.cou_end_date
, Course.cou_start_time
, Course.cou_end_time
, Course.cou_totalcount
, Course.cou_days
, Course.cou_weeks
, Course.cou_months
, Course.cou_years
, Course.cou_weekday
, Course.cou_enabled

from CourseRegister 
left join Course on Course._auto_id = CourseRegister.cor_cou_auto_id
where cor_cus_auto_id = {1} and (cor_inv_auto_id = -1 or cor_inv_auto_id = {0}) order by cor_register_date", pInvoiceAutoID, pCustomerAutoID);
            // Rows are appended in source order: memberships, then courses, lockers, products and
            // flat charges. The DataView has no sort, so the grid shows them in that order.
            DataTable dtCourse = Common.DBController.Fill(mCmdText);
            foreach (DataRow drCourse in dtCourse.Rows)
            {
                DataRow drNew = mTemp.NewRow();
                drNew["_auto_id"] = Convert.ToInt64(drCourse["_auto_id"]);
                drNew["ref_auto_id"] = Convert.ToInt64(drCourse["cor_cou_auto_id"]);
                drNew["acc_code"] = "";
                drNew["acc_name"] = string.Format("[{0}]", Common.GetExpenseType(ExpenseType.Course));
                drNew["exp_description"] = drCourse["cor_description"].ToString();
                drNew["exp_remark"] = drCourse["cor_remark"].ToString();
                drNew["exp_flat_auto_id"] = -1;
                drNew["exp_inv_auto_id"] = drCourse["cor_inv_auto_id"];
                drNew["exp_grp_auto_id"] = -1;
                drNew["exp_date"] = drCourse["cor_register_date"];
                // The registration's expiry fills both enddate and expiry_date, as AddCourse does.
                drNew["enddate"] = drCourse["cor_expiry_date"];
                drNew["exp_amount"] = drCourse["cor_price"];
                drNew["balance"] = drCourse["cor_price"];
                drNew["exp_deduct"] = 0;
                drNew["exp_type"] = 1;
                drNew["exp_enabled"] = 1;
                drNew["exp_flr_auto_id"] = -1;
                drNew["exp_cost"] = 0;
                drNew["expense_type"] = (int)ExpenseType.Course;
                drNew["expiry_date"] = drCourse["cor_expiry_date"];
                drNew["exp_pro_auto_id"] = -1;
                mTemp.Rows.Add(drNew);
            }
            // 置物櫃
            mCmdText = string.Format(
@"select CustomerLocker.*
, Locker.locker_no, Locker.locker_remark

from CustomerLocker 
left join Locker on Locker._auto_id = CustomerLocker.clock_locker_auto_id
where clock_cus_auto_id = {1} and (clock_inv_auto_id = -1 or clock_inv_auto_id = {0}) order by clock_startdate", pInvoiceAutoID, pCustomerAutoID);
            // Lockers use their own start and end dates and price; quantity falls to the default
            // of 1.
            DataTable dtLocker = Common.DBController.Fill(mCmdText);
            foreach (DataRow drLocker in dtLocker.Rows)
            {
                DataRow drNew = mTemp.NewRow();
                drNew["_auto_id"] = Convert.ToInt64(drLocker["_auto_id"]);
                drNew["ref_auto_id"] = Convert.ToInt64(drLocker["clock_locker_auto_id"]);
                drNew["acc_code"] = "";
                drNew["acc_name"] = string.Format("[{0}]", Common.GetExpenseType(ExpenseType.Locker));
                drNew["exp_description"] = drLocker["clock_description"].ToString();
                drNew["exp_remark"] = drLocker["clock_remark"].ToString();
                drNew["exp_flat_auto_id"] = -1;
                drNew["exp_inv_auto_id"] = drLocker["clock_inv_auto_id"];
                drNew["exp_grp_auto_id"] = -1;
                drNew["exp_date"] = drLocker["clock_startdate"];
                drNew["enddate"] = drLocker["clock_enddate"];
                drNew["exp_amount"] = drLocker["clock_price"];
                drNew["balance"] = drLocker["clock_price"];
                drNew["exp_deduct"] = 0;
                drNew["exp_type"] = 1;
                drNew["exp_enabled"] = 1;
                drNew["exp_flr_auto_id"] = -1;
                drNew["exp_cost"] = 0;
                drNew["expense_type"] = (int)ExpenseType.Locker;
                drNew["exp_pro_auto_id"] = -1;
                mTemp.Rows.Add(drNew);
            }
            // 產品
            mCmdText = string.Format(
@"select CustomerProduct.*
, Product.pro_code, Product.pro_name

from CustomerProduct 
left join Product on Product._auto_id = CustomerProduct.cpro_pro_auto_id
where cpro_cus_auto_id = {1} and (cpro_inv_auto_id = -1 or cpro_inv_auto_id = {0}) order by cpro_date", pInvoiceAutoID, pCustomerAutoID);
            // Products take their quantity from cpro_qty, so item_total is quantity times unit
            // price.
            DataTable dtProduct = Common.DBController.Fill(mCmdText);
            foreach (DataRow drProduct in dtProduct.Rows)
            {
                DataRow drNew = mTemp.NewRow();
                drNew["_auto_id"] = Convert.ToInt64(drProduct["_auto_id"]);
                drNew["ref_auto_id"] = Convert.ToInt64(drProduct["cpro_pro_auto_id"]);
                drNew["acc_code"] = "";
                drNew["acc_name"] = string.Format("[{0}]", Common.GetExpenseType(ExpenseType.Product));
                drNew["exp_description"] = drProduct["cpro_description"].ToString();
                drNew["exp_remark"] = drProduct["cpro_remark"].ToString();
                drNew["exp_flat_auto_id"] = -1;
                drNew["exp_inv_auto_id"] = drProduct["cpro_inv_auto_id"];
                drNew["exp_grp_auto_id"] = -1;
                drNew["exp_date"] = drProduct["cpro_date"];
                drNew["enddate"] = drProduct["cpro_date"];
                // A DBNull quantity here leaves item_total null, which is then treated as 0 in the
                // total.
                drNew["item_qty"] = drProduct["cpro_qty"];
                drNew["exp_amount"] = drProduct["cpro_price"];
                drNew["balance"] = drProduct["cpro_price"];
                drNew["exp_deduct"] = 0;
                drNew["exp_type"] = 1;
                drNew["exp_enabled"] = 1;
                drNew["exp_flr_auto_id"] = -1;
                drNew["exp_cost"] = 0;
                drNew["expense_type"] = (int)ExpenseType.Product;
                drNew["exp_pro_auto_id"] = -1;
                drNew["iscoupon"] = drProduct["cpro_iscoupon"];
                drNew["coupon_count"] = drProduct["cpro_coupon_count"];
                drNew["coupon_lastday"] = drProduct["cpro_coupon_lastday"];
                mTemp.Rows.Add(drNew);
            }
            // 租金及應收款項: the flat's charges of the invoice's group and its contract rent and
            // deposit, copied column by column under the FlatExpense names.
            if (pFlatAutoID > 0)
            {
                // These queries pass values as positional @0, @1, @2 parameters rather than
                // formatting them into the text. Unlike the customer tables, invoice ids of 0 or
                // less count as uninvoiced here.
                DataTable dtFlat = DB.ParamQuery.Fill(
@"select FlatExpense.*, (exp_amount - exp_deduct) as balance, Account.acc_code, Account.acc_name, exp_acc_auto_id as ref_auto_id, 5 as expense_type
from FlatExpense
left join Account on Account._auto_id = FlatExpense.exp_acc_auto_id
where exp_flat_auto_id = @0 and exp_grp_auto_id = @1 and (exp_inv_auto_id <= 0 or exp_inv_auto_id = @2) order by exp_date", pFlatAutoID, pGroupAutoID, pInvoiceAutoID);
                // Each column is aliased to the name it must land in within mTemp. flx_type 2 is
                // labelled as deposit and any other value as rent, and the type itself goes to
                // ref_auto_id.
                DataTable dtFloorPlan = DB.ParamQuery.Fill(
@"select _auto_id, flx_flat_auto_id as exp_flat_auto_id, flx_flr_auto_id as exp_flr_auto_id, flx_inv_auto_id as exp_inv_auto_id
, flx_datetime as exp_date, flx_enddatetime as enddate, flx_price as exp_amount, flx_price as balance, 0 as exp_deduct, 0 as exp_cost, flx_remark as exp_remark
, case when flx_type = 2 then '[按金]' else '[租金]' end as acc_name, flx_type as ref_auto_id, 6 as expense_type
from FloorPlanExpense
where flx_flat_auto_id = @0 and (flx_inv_auto_id <= 0 or flx_inv_auto_id = @1) order by flx_datetime", pFlatAutoID, pInvoiceAutoID);
                // Both tables are copied by column name, so every selected column must already
                // exist in mTemp. It also must not be one of mTemp's expression columns, which
                // cannot be assigned.
                foreach (DataTable dtCharge in new DataTable[] { dtFlat, dtFloorPlan })
                {
                    foreach (DataRow drCharge in dtCharge.Rows)
                    {
                        DataRow drNew = mTemp.NewRow();
                        // FlatExpense.* matches the schema query, so those names exist. The
                        // floor-plan columns exist only through their aliases.
                        foreach (DataColumn dcCharge in dtCharge.Columns)
                            drNew[dcCharge.ColumnName] = drCharge[dcCharge];
                        mTemp.Rows.Add(drNew);
                    }
                }
            }


            // Both grids share this one view, so edits to the table show in either.
            aGrid.DataSource = new DataView(mTemp);

            // DX 
            MainGridControl.DataSource = aGrid.DataSource;
            // Clearing first means a repeated LoadData does not stack new columns onto those of
            // the previous call.
            MainGridView.Columns.Clear(); 
            Common.CopyGridColumns(MainGridView, aGrid);

            // Pre-checks the rows already on this invoice and raises ItemChanged for the new list.
            this.UpdateInvoiceChecked(); 
        }

        /// <summary>
        /// Changes only aGrid's column; the DevExpress columns are copied from aGrid when LoadData
        /// runs.
        /// </summary>
        public void HideCostColumn()
        {
            aCost.Visible = false; 
        }

        /// <summary>
        /// Returns the full table behind the view, computed and helper columns included, or null
        /// before LoadData.
        /// </summary>
        public DataTable GetDataSource()
        {
            if (aGrid.DataSource != null)
                return (aGrid.DataSource as DataView).Table; 
            return null; 
        }

        /// <summary>
        /// pRow must come from GetNewRow; a row created by another table makes Rows.Add throw.
        /// Nothing happens before LoadData.
        /// </summary>
        public void AddRow(DataRow pRow)
        {
            if (aGrid.DataSource != null)
            {
                (aGrid.DataSource as DataView).Table.Rows.Add(pRow);
                aGrid.Refresh();
                ItemChanged(this, new EventArgs()); 
            }
        }

        /// <summary>
        /// The row gets the table's defaults, such as is_checked false and item_qty 1, but stays
        /// detached until passed to AddRow.
        /// </summary>
        public DataRow GetNewRow()
        {
            if (aGrid.DataSource != null)
            {
                return (aGrid.DataSource as DataView).Table.NewRow();
            }
            else
                return null; 
        }

        /// <summary>
        /// Uses the DevExpress focused row, not aGrid's selection; callers test the result for null
        /// before using it.
        /// </summary>
        public DataRow GetDataRow()
        {
           return MainGridView.GetDataRow(MainGridView.FocusedRowHandle);
        }

        /// <summary>
        /// Pushes edits made directly to a row's values through to both grids; no event is raised.
        /// </summary>
        public void RefreshDataRow()
        {
            aGrid.Update();
            aGrid.Refresh();
            MainGridView.UpdateCurrentRow();
        }

        /// <summary>
        /// Removes the focused row and logs its _auto_id and expense_type first. Rows added through
        /// the Add methods are logged too, with _auto_id -1.
        /// </summary>
        public void RemoveItem()
        {
            if (aGrid.DataSource != null)
            {
                DataRow dr = this.GetDataRow();
                if (dr != null)
                {
                    // Batching the update stops the DevExpress view from refreshing mid-removal;
                    // EndDataUpdate redraws once.
                    MainGridView.BeginDataUpdate(); 
                    this.RemovedDataTable.Rows.Add(dr["_auto_id"], dr["expense_type"]);

                    (aGrid.DataSource as DataView).Table.Rows.Remove(dr);
                    MainGridView.EndDataUpdate(); 
                    aGrid.Refresh();
                    MainGridView.UpdateCurrentRow();  

                    ItemChanged(this, new EventArgs()); 
                }
            }
        }

        /// <summary>
        /// Sets is_checked on every row in the view, then raises ItemChanged once rather than per
        /// row.
        /// </summary>
        public void CheckAll(bool pChecked)
        {
            if (aGrid.DataSource != null)
            {
                MainGridView.BeginDataUpdate(); 
                foreach (DataRowView dr in (aGrid.DataSource as DataView))
                {
                    dr["is_checked"] = pChecked; 
                }
                MainGridView.EndDataUpdate(); 
                aGrid.Refresh();
                MainGridView.UpdateCurrentRow(); 
                ItemChanged(this, new EventArgs()); 
            }
        }


        /// <summary>
        /// Makes is_checked match is_invoice, so exactly the rows tied to the loaded invoice start
        /// checked; rows not yet invoiced start unchecked.
        /// </summary>
        public void UpdateInvoiceChecked()
        {
            if (aGrid.DataSource != null)
            {
                foreach (DataRowView dr in (aGrid.DataSource as DataView))
                {
                    dr["is_checked"] = Convert.ToBoolean(dr["is_invoice"]); 
                }
                ItemChanged(this, new EventArgs()); 
            }
        }

        /// <summary>
        /// Needs LoadData to have set the data source. For example, a checked row of qty 1 at 500
        /// and one of qty 2 at 150 give 500 + 300 = 800; unchecked rows add nothing.
        /// </summary>
        public decimal GetTotalAmount()
        {
            decimal mTotal = 0;
            foreach (DataRowView dr in (aGrid.DataSource as DataView))
            {
                if (Convert.ToBoolean(dr["is_checked"]))
                {
                    decimal mTemp=0M; 
                    // A null item_total turns into an empty string, TryParse fails and mTemp stays
                    // 0, so such rows add nothing instead of throwing.
                    decimal.TryParse(dr["item_total"].ToString(), out mTemp);
                    mTotal += mTemp; 
                }
            }
            return mTotal; 
        }


        /// <summary>
        /// Unlike the DevExpress handler, this toggles for a click in any cell of aGrid.
        /// </summary>
        private void aGrid_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            CheckItem(); 
        }
        /// <summary>
        /// Flips is_checked on the focused DevExpress row. It does nothing when no row is focused.
        /// </summary>
        private void CheckItem()
        {
            DataRow dr = this.GetDataRow();
            if (dr != null)
            {
                // is_checked defaults to false, so Convert.ToBoolean sees a bool here and not
                // DBNull.
                dr["is_checked"] = !Convert.ToBoolean(dr["is_checked"]);
                aGrid.Refresh();
                MainGridView.UpdateCurrentRow(); 

                ItemChanged(this, new EventArgs()); 
            }
        }
    }
}
