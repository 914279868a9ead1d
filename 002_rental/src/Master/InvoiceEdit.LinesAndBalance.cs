/*
 * Handles the money side of the invoice editor: it texts a payment receipt, works out balances
 * carried over from earlier invoices, and keeps the due, paid and commission figures on the form
 * in step. Each balance adds up the charge tables linked to an invoice and subtracts its
 * inv_payamount, counting only enabled invoices whose inv_code sorts before the current one. When
 * the expense grid changes, the total due is refreshed first. Unless the control is loading, the
 * first payment row is then reset to the rounded due plus open balance, and commission is split
 * again across the filled commission slots. Line-item additions pass straight through to aExpense.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using static SeasonWorkshop.lic;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;

namespace rental.Master
{
    public partial class InvoiceEdit : UserControl
    {
        /// <summary>
        /// Loads one invoice with its customer, flat, building and owner data, fills the receipt
        /// template and sends it. This only happens if the customer's notice text contains "[2]"
        /// and a phone number is present. If no row matches pAutoID, nothing happens. A
        /// confirmation is shown only when SendSMS returns true, so a failed send raises no message
        /// here.
        /// </summary>
        public static void SendInvoiceSMS(long pAutoID)
        {
            // Each expense subquery is wrapped in isnull so an invoice with no expense rows yields
            // 0 instead of NULL, which keeps the Convert.ToDecimal calls below from failing on
            // DBNull.
            string lSQL = string.Format(@"select Invoice.*, Customer.cus_code, Customer.cus_name, Customer.cus_tel, Customer.cus_notice
                                                                , Flat.flat_code, Flat.flat_contract, Flat.flat_floor, Flat.flat_block, Flat.flat_number, Flat.flat_startdate, Flat.flat_enddate
                                                                , Building.blg_name, Building.blg_address
                                                                , [User].usr_name
                                                                , [Listings].lst_name, isnull([Listings].lst_amount,0) as lst_amount
                                                                , isnull((select sum(exp_amount - exp_deduct) as expense from FlatExpense where FlatExpense.exp_inv_auto_id=Invoice._auto_id),0) as expense
                                                                , isnull((select sum(flx_price) as expense from FloorPlanExpense where FloorPlanExpense.flx_inv_auto_id=Invoice._auto_id),0) as expense_floorplan
                                                                , Owner.own_name, Owner.own_contact, Owner.own_tel
                                                                , FloorPlan.flr_caption, FloorPlan.flr_address, FloorPlan.flr_floor, FloorPlan.flr_block
                                                                from Invoice
                                                                inner join Flat on Flat._auto_id = Invoice.inv_flat_auto_id
                                                                inner join [FloorPlan] on FloorPlan._auto_id = Flat.flat_flr_auto_id
                                                                left join [Building] on Building._auto_id = FloorPlan.flr_blg_auto_id
                                                                left join [Owner] on [Owner]._auto_id = FloorPlan.flr_own_auto_id
                                                                left join Customer on Customer._auto_id = Invoice.inv_cus_auto_id
                                                                left join [User] on [User]._auto_id = inv_usr_auto_id
                                                                left join [Listings] on [Listings]._auto_id = Invoice.inv_method_auto_id
                                                                where Invoice._auto_id = {0}
                                                                order by inv_paydate desc, inv_code desc, flat_code desc, flat_contract", pAutoID);
            DataTable lDataTable = Common.DBController.Fill(lSQL);
            if (lDataTable.Rows.Count > 0)
            {
                // Only the first returned row is read.
                long lAutoID = Convert.ToInt64(lDataTable.Rows[0]["_auto_id"]);
                decimal lExpense1 = Convert.ToDecimal(lDataTable.Rows[0]["expense"]);
                decimal lExpense2 = Convert.ToDecimal(lDataTable.Rows[0]["expense_floorplan"]);
                // This total feeds only the {totalamount} placeholder; for example, flat expenses
                // of 1,200 and floor plan expenses of 300 give "1,500.00".
                decimal lTotalExpense = lExpense1 + lExpense2;
                DateTime lPayDate = Convert.ToDateTime(lDataTable.Rows[0]["inv_paydate"]);
                decimal lPayAmount = Convert.ToDecimal(lDataTable.Rows[0]["inv_payamount"]);
                string lInvCode = lDataTable.Rows[0]["inv_code"].ToString();
                string lStartDate = Convert.ToDateTime(lDataTable.Rows[0]["flat_startdate"]).ToString("yyyy/MM/dd");
                string lCustCode = lDataTable.Rows[0]["cus_code"].ToString();
                string lCustName = lDataTable.Rows[0]["cus_name"].ToString();
                string lCustTel = lDataTable.Rows[0]["cus_tel"].ToString();
                string lCustNotice = lDataTable.Rows[0]["cus_notice"].ToString();
                // The concatenation builds the literal "[2]", so the customer's notice field works
                // as a list of bracketed markers; a customer without this marker or without a
                // phone gets no message.
                if (lCustNotice.Contains("[" + 2 + "]") && !string.IsNullOrEmpty(lCustTel))
                {
                    string lCompany = "Demo Company";
                    // Licence comes from the static import of SeasonWorkshop.lic; a non-empty
                    // company name there replaces the fallback name.
                    if (!string.IsNullOrEmpty(Licence.Company)) lCompany = Licence.Company;
                    // A stored sms_invoice_receipt setting takes precedence over the built-in
                    // text. Placeholders are replaced one by one, case-sensitively and at every
                    // occurrence, and any unknown placeholder stays in the message as literal
                    // text. {custcode} and {totalamount} are supported even though the default
                    // text does not use them.
                    string lSMSMessage = Common.GetSetting("sms_invoice_receipt", "[{company}]，親愛的{custname}，在。[{paiddate}]已收到您的款項︰{paidamount}，發票編號︰{invcode}。謝謝您的支持，{company}上。");
                    lSMSMessage = lSMSMessage.Replace("{company}", lCompany);
                    lSMSMessage = lSMSMessage.Replace("{custcode}", lCustCode);
                    lSMSMessage = lSMSMessage.Replace("{custname}", lCustName);
                    lSMSMessage = lSMSMessage.Replace("{invcode}", lInvCode);
                    lSMSMessage = lSMSMessage.Replace("{paiddate}", lPayDate.ToString("yyyy/MM/dd"));
                    // The "n2" format gives group separators and two decimals in the current
                    // culture, so 1234.5 becomes "1,234.50".
                    lSMSMessage = lSMSMessage.Replace("{paidamount}", lPayAmount.ToString("n2"));
                    lSMSMessage = lSMSMessage.Replace("{totalamount}", lTotalExpense.ToString("n2"));
                    // The invoice id and the constant 1 are passed through to SendSMS unchanged.
                    bool lResult = SMS.SendSMS(lCustTel, lSMSMessage, lAutoID, 1);
                    if (lResult)
                    {
                        Common.ShowMessage(string.Format("已發送 SMS 致 {0}。", lCustTel), IxraFen.General.Message.MessageType.Information);
                    }
                }
            }
        }
        /// <summary>
        /// Writes a "lastbalance" value into every row of pDataTable, so the table must already
        /// have that column plus inv_code, inv_grp_auto_id and inv_flat_auto_id. Each row runs its
        /// own query over earlier enabled invoices of the same flat and group.
        /// </summary>
        private static void GenerateOpenBalance(DataTable pDataTable)
        {
            foreach (DataRow fRow in pDataTable.Rows)
            {
                string lInvCode = fRow["inv_code"].ToString();
                long lGroupAutoID = Convert.ToInt64(fRow["inv_grp_auto_id"]);
                long lFlatAutoID = Convert.ToInt64(fRow["inv_flat_auto_id"]);
                // The left join with group by keeps invoices that have no FlatExpense rows, with
                // balance 0, so their payments still reduce the total. Floor plan expense is a
                // correlated subquery rather than a join, so it is not multiplied by the number of
                // FlatExpense rows.
                string lGOpenSQL = string.Format(@"select Invoice._auto_id, Invoice.inv_code, Invoice.inv_payamount
                                            , isnull(sum(FlatExpense.exp_amount - FlatExpense.exp_deduct),0) as balance 
                                            , isnull((select sum(flx_price) as expense from FloorPlanExpense where FloorPlanExpense.flx_inv_auto_id=Invoice._auto_id),0) as expense_floorplan
                                            from [Invoice] 
                                            left join [FlatExpense] on FlatExpense.exp_inv_auto_id = Invoice._auto_Id
                                            where inv_enabled=1
                                            and inv_flat_auto_id = {1}
                                            and inv_grp_auto_id = {2}
                                            and inv_code < '{0}'
                                            group by Invoice._auto_id, Invoice.inv_code, Invoice.inv_payamount", lInvCode.Replace("'", "''"), lFlatAutoID, lGroupAutoID);
                DataTable lGOpenTable = Common.DBController.Fill(lGOpenSQL);
                decimal lOpenBalance = 0;
                foreach (DataRow lGOpenRow in lGOpenTable.Rows)
                {
                    // For example, an earlier invoice with flat expense 1,000, floor plan 200 and
                    // payment 900 adds 300; another with no charges and payment 100 adds -100,
                    // leaving 200.
                    lOpenBalance += Convert.ToDecimal(lGOpenRow["balance"]) + Convert.ToDecimal(lGOpenRow["expense_floorplan"]) - Convert.ToDecimal(lGOpenRow["inv_payamount"]);
                }
                fRow["lastbalance"] = lOpenBalance;
            }
        }
        /// <summary>
        /// Uses the same per-row calculation as GenerateOpenBalance, but returns the results keyed
        /// by inv_code and leaves the table unchanged.
        /// </summary>
        private static Dictionary<string, decimal> ReturnInvoiceOpenBalance(DataTable pDataTable)
        {
            Dictionary<string, decimal> lReturn = new Dictionary<string, decimal>();
            foreach (DataRow fRow in pDataTable.Rows)
            {
                string lInvCode = fRow["inv_code"].ToString();
                long lGroupAutoID = Convert.ToInt64(fRow["inv_grp_auto_id"]);
                long lFlatAutoID = Convert.ToInt64(fRow["inv_flat_auto_id"]);
                string lGOpenSQL = string.Format(@"select Invoice._auto_id, Invoice.inv_code, Invoice.inv_payamount
                                            , isnull(sum(FlatExpense.exp_amount - FlatExpense.exp_deduct),0) as balance 
                                            , isnull((select sum(flx_price) as expense from FloorPlanExpense where FloorPlanExpense.flx_inv_auto_id=Invoice._auto_id),0) as expense_floorplan
                                            from [Invoice] 
                                            left join [FlatExpense] on FlatExpense.exp_inv_auto_id = Invoice._auto_Id
                                            where inv_enabled=1
                                            and inv_flat_auto_id = {1}
                                            and inv_grp_auto_id = {2}
                                            and inv_code < '{0}'
                                            group by Invoice._auto_id, Invoice.inv_code, Invoice.inv_payamount", lInvCode.Replace("'", "''"), lFlatAutoID, lGroupAutoID);
                DataTable lGOpenTable = Common.DBController.Fill(lGOpenSQL);
                decimal lOpenBalance = 0;
                foreach (DataRow lGOpenRow in lGOpenTable.Rows)
                {
                    lOpenBalance += Convert.ToDecimal(lGOpenRow["balance"]) + Convert.ToDecimal(lGOpenRow["expense_floorplan"]) - Convert.ToDecimal(lGOpenRow["inv_payamount"]);
                }
                // When several rows share an invoice code, the first row's balance is kept and
                // later ones are ignored.
                if (!lReturn.ContainsKey(lInvCode))
                {
                    lReturn[lInvCode] = lOpenBalance;
                }
            }
            return lReturn;
        }
        /// <summary>
        /// Sums what the customer still owes on enabled invoices whose code sorts before this one.
        /// That is course, membership, locker, product and flat charges minus the amount paid, so a
        /// positive result means money owed. For a new invoice the comparison uses the code from
        /// Common.GetInvoiceCode. Codes are compared as strings, so "earlier" depends on codes
        /// sorting in text order.
        /// </summary>
        public decimal GetLastBalance()
        {
            decimal lBalance = 0;
            string lCondition = "";
            // Single quotes in the code are doubled because the value is placed inside a quoted
            // SQL literal.
            if (CurrentDataRow != null) lCondition = string.Format(" and inv_code < '{0}'", CurrentDataRow["inv_code"].ToString().Replace("'", "''"));
            else lCondition = string.Format(" and inv_code < '{0}'", Common.GetInvoiceCode(this.GroupAutoID, true, false));
            // Unlike the static helpers, this query filters by customer only and not by flat or
            // group. It covers six charge sources: course and product prices are multiplied by
            // quantity, and flat expenses are net of their deduction. Each subquery is wrapped in
            // isnull so a missing source counts as 0.
            string lSQL = string.Format(@"select Invoice._auto_id, Invoice.inv_code, Invoice.inv_payamount
                                            , isnull((select sum(cor_price * cor_qty) as expense from CourseRegister where CourseRegister.cor_inv_auto_id=Invoice._auto_id),0) as expense_1
                                            , isnull((select sum(cme_price) as expense from CustomerMembership where CustomerMembership.cme_inv_auto_id=Invoice._auto_id),0) as expense_2
                                            , isnull((select sum(clock_price) as expense from CustomerLocker where CustomerLocker.clock_inv_auto_id=Invoice._auto_id),0) as expense_3
                                            , isnull((select sum(cpro_price * cpro_qty) as expense from CustomerProduct where CustomerProduct.cpro_inv_auto_id=Invoice._auto_id),0) as expense_4
                                            , isnull((select sum(exp_amount - exp_deduct) as expense from FlatExpense where FlatExpense.exp_inv_auto_id=Invoice._auto_id),0) as expense_5
                                            , isnull((select sum(flx_price) as expense from FloorPlanExpense where FloorPlanExpense.flx_inv_auto_id=Invoice._auto_id),0) as expense_6
                                            from [Invoice] 
                                            where inv_enabled=1
                                            and inv_cus_auto_id = {1}
                                            {0}
                                            ", lCondition, this.CustomerAutoID);
            DataTable lDataTable = Common.DBController.Fill(lSQL);
            foreach (DataRow fRow in lDataTable.Rows)
            {
                // For example, course 500 (250 × 2), membership 300, other sources 0 and paid 600
                // add 200 to the running balance.
                lBalance += Convert.ToDecimal(fRow["expense_1"])
                                + Convert.ToDecimal(fRow["expense_2"])
                                + Convert.ToDecimal(fRow["expense_3"])
                                + Convert.ToDecimal(fRow["expense_4"])
                                + Convert.ToDecimal(fRow["expense_5"])
                                + Convert.ToDecimal(fRow["expense_6"])
                                - Convert.ToDecimal(fRow["inv_payamount"]);
            }
            return lBalance;
        }
        /// <summary>
        /// Event adapter that lets any wired control trigger RefreshTotal.
        /// </summary>
        private void OnRefreshTotal(object sender, EventArgs e)
        {
            this.RefreshTotal();
        }

        /// <summary>
        /// aTotalDue is updated even while loading, so the display always matches the grid. The
        /// payment and commission resets are skipped during _Loading so that opening a saved
        /// invoice does not overwrite its stored amounts.
        /// </summary>
        private void aExpense_ItemChanged(object sender, EventArgs e)
        {
            this.aTotalDue.SetValue(this.aExpense.GetTotalAmount().ToString(), Common.PriceFormat);
            if (this._Loading) return;
            // aTotalDue has just been set, so this adds the new grid total to the open balance;
            // for example, 1,250.40 + 300 = 1,550.40.
            decimal lTotal = this.aTotalDue.GetValue() + this.aOpenBalance.GetValue();
            this.LoadPayment(-1);
            // The amount is set after LoadPayment(-1), so it is the last value written to the
            // first payment row. Math.Round on decimal defaults to banker's rounding, so 1,550.40
            // becomes 1,550 and 2.5 would become 2.
            this.aPayment1.Amount = Math.Round(lTotal, 0);
            // Commission is split on the grid total alone; the open balance is excluded.
            this.DistributeCommission(this.aExpense.GetTotalAmount());
        }

        private void aSelectAll_Click(object sender, EventArgs e)
        {
            this.aExpense.CheckAll(true);
        }

        private void aUnSelectAll_Click(object sender, EventArgs e)
        {
            this.aExpense.CheckAll(false);
        }

        /// <summary>
        /// Loads the grid for the current customer, flat and group; -99 is passed through as is.
        /// </summary>
        public void LoadExpense()
        {
            this.aExpense.LoadData(this.CustomerAutoID, -99, this.FlatAutoID, this.GroupAutoID);
        }

        /// <summary>
        /// GetNewRow, GetDataSource, GetDataRow and AddRow forward unchanged to aExpense.
        /// </summary>
        public DataRow GetNewRow()
        {
            return this.aExpense.GetNewRow();
        }

        public DataTable GetDataSource()
        {
            return this.aExpense.GetDataSource();
        }

        public DataRow GetDataRow()
        {
            return this.aExpense.GetDataRow();
        }

        public void AddRow(DataRow pRow)
        {
            this.aExpense.AddRow(pRow);
        }

        private void label4_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Pressing Enter in the search box acts like clicking the find-customer button.
        /// </summary>
        private void OnSearchKeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                this.aFindCustomer.PerformClick();
            }
        }

        /// <summary>
        /// The Add methods forward every argument unchanged to the matching aExpense method.
        /// </summary>
        public void AddMembership(long pMembershipAutoID, DateTime pStartDate, DateTime pEndDate, decimal pPrice, string pRemark, bool pChecked)
        {
            this.aExpense.AddMembership(pMembershipAutoID, pStartDate, pEndDate, pPrice, pRemark, pChecked);
        }

        public void AddCourse(long pCourseAutoID, DateTime pStartDate, decimal pPrice, decimal pCount, decimal pCountSection, string pRemark, CourseCalculateType pCourseType, DateTime? pExpiryDate, bool pChecked)
        {
            this.aExpense.AddCourse(pCourseAutoID, pStartDate, pPrice, pCount, pCountSection, pRemark, pCourseType, pExpiryDate, pChecked);
        }

        public void AddLocker(long pLockerAutoID, DateTime pStartDate, DateTime pEndDate, decimal pPrice, string pRemark, bool pChecked)
        {
            this.aExpense.AddLocker(pLockerAutoID, pStartDate, pEndDate, pPrice, pRemark, pChecked);
        }

        public void AddProduct(long pProductAutoID, DateTime pDate, decimal pPrice, int pQty, string pRemark, bool pChecked, bool pIsCoupon, DateTime? pLastday, int pCouponCount)
        {
            this.aExpense.AddProduct(pProductAutoID, pDate, pPrice, pQty, pRemark, pChecked, pIsCoupon, pLastday, pCouponCount);
        }

        private void aItemDelete_Click(object sender, EventArgs e)
        {
            // Nothing happens unless a row is selected, and the row is removed only after the user
            // confirms with OK.
            if (this.aExpense.GetDataRow() != null)
            {
                if (Common.ShowMessage("是否確定刪除？", IxraFen.General.Message.MessageType.Question) == DialogResult.OK)
                {
                    this.aExpense.RemoveItem();
                }
            }
        }

        private void OnPaymentAmountChanged(object sender, EventArgs e)
        {
            this.RefreshTotalPayment();
        }

        /// <summary>
        /// Adds the six payment rows and shows the sum with "n0", so decimals are dropped from the
        /// display; for example, 1,000.40 shows as "1,000".
        /// </summary>
        public void RefreshTotalPayment()
        {
            decimal lTotalPaid = 0;
            lTotalPaid = this.aPayment1.Amount + this.aPayment2.Amount + this.aPayment3.Amount + this.aPayment4.Amount + 
                this.aPayment5.Amount + this.aPayment6.Amount;
            this.aPaidAmount.SetValue(lTotalPaid.ToString(), "n0");
        }

        private void OnPaymentListChanged(object sender, EventArgs e)
        {
            General.PaymentItemControl lControl = sender as General.PaymentItemControl;
            if (lControl != null)
            {
                // A list id of -1 or lower means no method is chosen, so the row's amount and
                // remark are cleared.
                if (lControl.ListAutoID <= -1)
                {
                    lControl.Amount = 0;
                    lControl.Remark = "";
                }
            }
        }

        /// <summary>
        /// Opens the coach selection listing. On a pick, the slot stores the _auto_id and coh_name
        /// and commission is split again; cancelling, which returns null, leaves everything
        /// unchanged.
        /// </summary>
        private void OnCommissionSearchClick(object sender, EventArgs e)
        {
            General.PaymentItemControl lControl = sender as General.PaymentItemControl;
            if (lControl != null)
            {
                DataRow lRow = rental.Master.CoachEdit.OnShowSelectionListing("選擇導師");
                if (lRow != null)
                {
                    lControl.SetCustomListInfo(Convert.ToInt64(lRow["_auto_id"]), lRow["coh_name"].ToString());
                    DistributeCommission(this.aExpense.GetTotalAmount());
                }
            }
        }

        private void OnCommissionListChanged(object sender, EventArgs e)
        {
            General.PaymentItemControl lControl = sender as General.PaymentItemControl;
            if (lControl != null)
            {
            }
        }

        private void OnCommisstionDeleteClick(object sender, EventArgs e)
        {
            General.PaymentItemControl lControl = sender as General.PaymentItemControl;
            if (lControl != null)
            {
                // The check is made before Clear, because commission is split again only if the
                // slot held a coach; clearing an empty slot leaves other amounts as they are.
                bool lNeedRefresh = lControl.GetCustomListAutoID(-1) > 0;
                lControl.Clear(true);
                if (lNeedRefresh) DistributeCommission(this.aExpense.GetTotalAmount());
            }
        }
        /// <summary>
        /// Only slots whose custom list id is above 0 take part. Each gets the average rounded to a
        /// whole number, and the last slot absorbs the difference so the parts add up to pAmount.
        /// For example, 100 over 3 gives 33, 33, 34, and 200 over 3 gives 67, 67, 66 because the
        /// remainder is -1. Captions are refreshed even when no slot is filled.
        /// </summary>
        public void DistributeCommission(decimal pAmount)
        {
            List<General.PaymentItemControl> lList = new List<General.PaymentItemControl>();
            if (this.aCommission1.GetCustomListAutoID(-1) > 0) lList.Add(aCommission1);
            if (this.aCommission2.GetCustomListAutoID(-1) > 0) lList.Add(aCommission2);
            if (this.aCommission3.GetCustomListAutoID(-1) > 0) lList.Add(aCommission3);
            if (this.aCommission4.GetCustomListAutoID(-1) > 0) lList.Add(aCommission4);
            if (this.aCommission5.GetCustomListAutoID(-1) > 0) lList.Add(aCommission5);
            if (lList.Count > 0)
            {
                decimal lAverage = Math.Round(pAmount / lList.Count, 0);
                decimal lLastAmount = pAmount - (lAverage * lList.Count);
                foreach (General.PaymentItemControl fControl in lList)
                {
                    fControl.Amount = lAverage;
                }
                lList.Last().Amount += lLastAmount;
            }
            RefreshCommissionCaption();
        }
        /// <summary>
        /// Rounds the total due and the commission sum to whole numbers, shows both, and returns
        /// their difference. For example, a due of 1,000.40 with commissions 334 + 333 + 333 shows
        /// 1,000, 1,000 and a balance of 0.
        /// </summary>
        public decimal RefreshCommissionCaption()
        {
            decimal lTotalDue = Math.Round(this.aTotalDue.GetValue(), 0);
            decimal lCommissionSum = Math.Round(this.aCommission1.Amount + aCommission2.Amount + aCommission3.Amount + aCommission4.Amount + aCommission5.Amount, 0);
            this.aTotalDueCaption.Text = lTotalDue.ToString(Common.PriceFormat);
            this.aCommissionTotalCaption.Text = lCommissionSum.ToString(Common.PriceFormat);
            decimal lBalance = Math.Round(lTotalDue - lCommissionSum, 0);
            this.aCommissionBalanceCaption.Text = lBalance.ToString(Common.PriceFormat);
            return lBalance;
        }

        private void OnCommissionAmountChanged(object sender, EventArgs e)
        {
            RefreshCommissionCaption();
        }

        /// <summary>
        /// The standard pattern for designer-created controls: components are released only on an
        /// explicit dispose, not when called with disposing false.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
