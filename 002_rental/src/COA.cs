/*
 * COA holds a debit and credit pair for one chart-of-account kind and can fold them into a single
 * net side. Its static methods build grouped SQL totals for a date range from GL entries, bank
 * payments and expense charges, each optionally narrowed by account, owner, flat, event type or
 * account kind. LoadCOABalance starts every account from its stored opening balance, adds the GL
 * totals, then the payment totals, then the paid charge totals. It writes the netted result into
 * new dr and cr columns on the chart-of-account table. GetCOAIncome and GetCOAPayment reduce the
 * GL totals plus one of the other sources to a single net figure.
 */
using System;
using System.Data;
using System.Windows.Forms;

namespace rental
{
    /// <summary>
    /// Amounts go in through AddAmount or AddAmountByKind, and CalculateBalance leaves the net on
    /// one side only.
    /// </summary>
    public class COA
    {
        #region Init
        /// <summary>
        /// Set by both constructors before any amount is added, so AddAmountByKind can pick the
        /// natural side for the kind.
        /// </summary>
        public ChartOfAccountKind Kind = ChartOfAccountKind.Asset;
        public decimal DR = 0;
        public decimal CR = 0;

        /// <summary>
        /// Chart of Account - 借貸方都共同 (自動算出餘額)
        /// </summary>        
        public COA(ChartOfAccountKind pKind, decimal pDR, decimal pCR)
        {
            Kind = pKind;
            Clear();
            DR = pDR;
            CR = pCR;
            // Nets the given pair at once, so DR 100 and CR 30 become DR 70 and CR 0.
            CalculateBalance();
        }
        /// <summary>
        /// Chart of Account - 戶口正數 (欠款為負數)
        /// </summary>
        public COA(ChartOfAccountKind pKind, decimal pAmount)
        {
            Kind = pKind;
            Clear();
            // AddAmount sends a positive opening amount to DR and a negative one to CR; zero
            // leaves both at 0.
            AddAmount(pAmount);
        }

        public void Clear()
        {
            DR = 0;
            CR = 0;
        }

        /// <summary>
        /// 自動算出餘額
        /// </summary>
        public void CalculateBalance()
        {
            // Positive net goes back to DR and negative net to CR: DR 30 and CR 100 give net -70,
            // leaving DR 0 and CR 70. Equal sides leave both 0.
            decimal NetAmount = DR - CR;
            Clear();
            AddAmount(NetAmount);
        }
        #endregion

        #region Methods

        /// <summary>
        /// Asset and Expense are debit-side kinds; Liability, Equity and Income are credit-side. A
        /// kind not in the switch keeps the default and counts as debit-side.
        /// </summary>
        public bool GetDRSide()
        {
            bool drSide = true;

            switch (Kind)
            {
                case ChartOfAccountKind.Asset: drSide = true; break;
                case ChartOfAccountKind.Liability: drSide = false; break;
                case ChartOfAccountKind.Equity: drSide = false; break;
                case ChartOfAccountKind.Income: drSide = false; break;
                case ChartOfAccountKind.Expense: drSide = true; break;
            }

            return drSide;
        }

        /// <summary>
        /// 按科目類別加帳 (取Amount絕對值)
        /// </summary>
        public void AddAmountByKind(decimal pAmount)
        {
            // The sign is dropped, so -500 on a Liability adds 500 to CR, and -100 on an Asset
            // adds 100 to DR.
            if (pAmount == 0) return;

            if (GetDRSide())
            {
                DR += Math.Abs(pAmount);
            }
            else
            {
                CR += Math.Abs(pAmount);
            }
        }

        /// <summary>
        /// Amount為 Positive - DR加帳 CR扣帳 Amount為 Negative - DR扣帳 CR加帳
        /// </summary>
        public void AddAmount(decimal pAmount)
        {
            if (pAmount == 0) return;

            // Zero has already returned, so both branches do the same thing for every kind: a
            // positive amount adds to DR and a negative one adds its absolute value to CR.
            if (GetDRSide())
            {
                if (pAmount >= 0) DR += Math.Abs(pAmount); else CR += Math.Abs(pAmount);
            }
            else
            {
                if (pAmount <= 0) CR += Math.Abs(pAmount); else DR += Math.Abs(pAmount);
            }
        }

        /// <summary>
        /// Returns summed exp_amount per account from FlatExpense. Paid charges are grouped by
        /// account, bank and the bank's own account. Unpaid charges are grouped by account only and
        /// have no bank columns.
        /// </summary>
        public static DataTable GetIncome(DateTime pStartDate, DateTime pEndDate, long pCOAAutoID = -1, bool pPaid = true, long pOwnerAutoID = -1,
            long pFlatAutoID = -1, int pEventType = -1, long pAccountGroup = -1, ChartOfAccountKind? pAccountType = null)
        {
            string cond1 = "";
            string cond2 = "";

            // The account filter applies for any id of 0 or above. The other id filters apply only
            // when the id is above 0.
            if (pCOAAutoID > -1) cond1 = String.Format(" and acc_coa_auto_id = {0} ", pCOAAutoID);
            if (pOwnerAutoID > 0) cond2 = String.Format(" and flat_own_auto_id = {0}", pOwnerAutoID);
            // This is an assignment, not an append, so a flat filter replaces any owner filter set
            // on the line before.
            if (pFlatAutoID > 0) cond2 = String.Format(" and exp_flat_auto_id = {0}", pFlatAutoID);
            if (pEventType > 0) cond2 += String.Format(" and flat_type = {0}", pEventType);
            if (pAccountGroup > 0) cond2 += String.Format(" and exp_grp_auto_id = {0}", pAccountGroup);
            if (pAccountType.HasValue) cond2 += String.Format(" and coa_kind = {0}", (int)pAccountType.Value);

            // Both queries include the whole end day, because the upper bound is the day after
            // pEndDate, formatted yyyy/MM/dd and compared with <.
            string sql = "";

            // Paid charges are those linked to an invoice that has a bank, and they are dated by
            // the invoice's pay date.
            if (pPaid)
            {
                //已付款
                sql = String.Format(@"select acc_coa_auto_id, inv_bank_auto_id, ListingsBank.lst_coa_auto_id, sum(exp_amount) as total_amount
                                from FlatExpense
								inner join Account on Account._auto_id = FlatExpense.exp_acc_auto_id
                                inner join Invoice on Invoice._auto_id = FlatExpense.exp_inv_auto_id
								inner join ListingsBank on ListingsBank.lst_auto_id = Invoice.inv_bank_auto_id
                                left join Flat on Flat._auto_id = FlatExpense.exp_flat_auto_id
                                left join ChartOfAccount on ChartOfAccount._auto_id = Account.acc_coa_auto_id
                                where inv_bank_auto_id > -1 and exp_inv_auto_id > -1
                                and inv_paydate >= '{0}' and inv_paydate < '{1}'
                                {2}
                                {3}
                                group by acc_coa_auto_id, inv_bank_auto_id, ListingsBank.lst_coa_auto_id
                                ",
                    pStartDate.ToString("yyyy/MM/dd"), pEndDate.AddDays(1).ToString("yyyy/MM/dd"), cond1, cond2);
            }
            else
            {
                // Unpaid charges have no invoice (exp_inv_auto_id at most -1) and are dated by the
                // expense's own date.
                sql = String.Format(@"select acc_coa_auto_id, sum(exp_amount) as total_amount
                                from FlatExpense
								inner join Account on Account._auto_id = FlatExpense.exp_acc_auto_id
                                left join Flat on Flat._auto_id = FlatExpense.exp_flat_auto_id
                                left join ChartOfAccount on ChartOfAccount._auto_id = Account.acc_coa_auto_id
                                where exp_inv_auto_id <= -1
                                and exp_date >= '{0}' and exp_date < '{1}'
                                {2}
                                {3}
                                group by acc_coa_auto_id
                                ",
                    pStartDate.ToString("yyyy/MM/dd"), pEndDate.AddDays(1).ToString("yyyy/MM/dd"), cond1, cond2);
            }

            DataTable dt1 = Common.DBController.Fill(sql);
            return dt1;
        }

        /// <summary>
        /// Returns principal and interest totals per paying account, bank and bank-bound account.
        /// Only payments that have both a bank and a pay id above -1 are counted.
        /// </summary>
        public static DataTable GetPayment(DateTime pStartDate, DateTime pEndDate, long pCOAAutoID = -1,
            long pOwnerAutoID = -1, long pFlatAutoID = -1, int pEventType = -1, bool pNoMortgage = false, ChartOfAccountKind? pAccountType = null)
        {
            string cond1 = "";
            string cond2 = "";

            if (pCOAAutoID > -1) cond1 = String.Format(" and flp_coa_auto_id = {0} ", pCOAAutoID);
            if (pOwnerAutoID > 0) cond2 = String.Format(" and flat_own_auto_id = {0}", pOwnerAutoID);
            if (pFlatAutoID > 0) cond2 = String.Format(" and flp_flat_auto_id = {0}", pFlatAutoID);
            if (pEventType > 0) cond2 += String.Format(" and flat_type = {0}", pEventType);
            // Raises the pay-id floor from -1 to above 0, which drops rows whose flp_pay_auto_id
            // is 0.
            if (pNoMortgage) cond2 += " and flp_pay_auto_id > 0";
            if (pAccountType.HasValue) cond2 += String.Format(" and coa_kind = {0}", (int)pAccountType.Value);
            //已確認成功付款

            string sql = String.Format(@"select flp_coa_auto_id, flp_bank_auto_id, ListingsBank.lst_coa_auto_id, sum(flp_amount) as total_amount, sum(flp_interest) as total_interest
                                from FlatPayment
								inner join ListingsBank on ListingsBank.lst_auto_id = FlatPayment.flp_bank_auto_id
                                left join Flat on Flat._auto_id = FlatPayment.flp_flat_auto_id
                                left join ChartOfAccount on ChartOfAccount._auto_id = FlatPayment.flp_coa_auto_id
                                where flp_bank_auto_id > -1 and flp_pay_auto_id > -1
                                and flp_date >= '{0}' and flp_date < '{1}'
                                {2}
                                {3}
                                group by flp_coa_auto_id, flp_bank_auto_id, ListingsBank.lst_coa_auto_id
                                ",
                pStartDate.ToString("yyyy/MM/dd"), pEndDate.AddDays(1).ToString("yyyy/MM/dd"), cond1, cond2);

            // The owner and flat filters follow the same replace-then-append rules as in
            // GetIncome.
            DataTable dt1 = Common.DBController.Fill(sql);
            return dt1;
        }

        /// <summary>
        /// Sums debits and credits per account over GL lines whose master entry is enabled, has
        /// gl_posted 0, and is dated in the range. The flat and owner filters come from the
        /// master's flat.
        /// </summary>
        public static DataTable GetGL(DateTime pStartDate, DateTime pEndDate, long pCOAAutoID = -1,
            long pOwnerAutoID = -1, long pFlatAutoID = -1, int pEventType = -1, ChartOfAccountKind? pAccountType = null)
        {
            string cond1 = "";
            string cond2 = "";

            if (pCOAAutoID > -1) cond1 = String.Format(" and gd_coa_auto_id = {0} ", pCOAAutoID);
            if (pOwnerAutoID > 0) cond2 = String.Format(" and flat_own_auto_id = {0}", pOwnerAutoID);
            if (pFlatAutoID > 0) cond2 = String.Format(" and gl_flat_auto_id = {0}", pFlatAutoID);
            if (pEventType > 0) cond2 += String.Format(" and flat_type = {0}", pEventType);
            if (pAccountType.HasValue) cond2 += String.Format(" and coa_kind = {0}", (int)pAccountType.Value);

            string sql = String.Format(@"select gd_coa_auto_id, sum(gd_dr) as total_dr, sum(gd_cr) as total_cr 
                                from GLDetails
                                inner join GLMaster
                                    on GLMaster._auto_id = GLDetails.gd_gl_auto_id 
                                    and GLMaster.gl_enabled = 1 
                                    and GLMaster.gl_posted = 0
                                    and GLMaster.gl_date >= '{0}' and GLMaster.gl_date < '{1}'
                                left join Flat on Flat._auto_id = GLMaster.gl_flat_auto_id
                                left join ChartOfAccount on ChartOfAccount._auto_id = GLDetails.gd_coa_auto_id
                                where 1=1
                                {2}
                                {3}
                                group by gd_coa_auto_id
                                ",
                pStartDate.ToString("yyyy/MM/dd"), pEndDate.AddDays(1).ToString("yyyy/MM/dd"), cond1, cond2);

            DataTable dt1 = Common.DBController.Fill(sql);
            return dt1;
        }

        public static DataTable LoadCOABalance(DateTime pStartDate, DateTime pEndDate, 
            bool pAllCOAMustExit = true, string pWhere = "", long pOwnerAutoID = -1, long pFlatAutoID = -1, int pEventType = -1)
        {
            //Load 開始和結算日期的總帳 (GL)            
            string sql = String.Format(@"select * from ChartOfAccount {0} order by coa_code", pWhere);
            // pWhere is inserted directly after the table name, so it must carry its own "where"
            // keyword or be empty.
            DataTable dt1 = Common.DBController.Fill(sql);
            // Sorted on _auto_id so Find can locate an account row by id. Edits to dr and cr
            // through this view change dt1's rows. They never touch the sort key, so the positions
            // Find returns stay valid.
            DataView dv1 = new DataView(dt1);
            dv1.Sort = "_auto_id";

            // Every row gets dr and cr in the first loop. The payment and income loops read these
            // values back, so that loop must run first, or Convert.ToDecimal would meet DBNull.
            dt1.Columns.Add("kindname");
            dt1.Columns.Add("dr", typeof(decimal));
            dt1.Columns.Add("cr", typeof(decimal));

            // The GL totals use no account filter, so one lookup per account is enough.
            DataTable dtGL = COA.GetGL(pStartDate, pEndDate, -1, pOwnerAutoID, pFlatAutoID, pEventType);
            DataView dvGL = new DataView(dtGL);
            dvGL.Sort = "gd_coa_auto_id";

            foreach (DataRow dr in dt1.Rows)
            {
                long coa_auto_id = Convert.ToInt64(dr["_auto_id"]);
                int coa_kind = Convert.ToInt32(dr["coa_kind"]);
                ChartOfAccountKind coa_type = (ChartOfAccountKind)coa_kind;
                decimal coa_balance = Convert.ToDecimal(memdb.main.GetValue(dr, "coa_balance", 0));

                COA coa = new COA(coa_type, 0);
                // The opening balance goes to the kind's natural side regardless of sign. A
                // Liability with coa_balance -500 starts at CR 500.
                coa.AddAmountByKind(coa_balance);//初始欠款 (負數)

                int ii1 = dvGL.Find(coa_auto_id);

                if (ii1 >= 0)
                {
                    decimal dr_amount = Convert.ToDecimal(memdb.main.GetValue(dvGL[ii1].Row, "total_dr", 0));
                    decimal cr_amount = Convert.ToDecimal(memdb.main.GetValue(dvGL[ii1].Row, "total_cr", 0));
                    // Net GL movement: total_dr 200 and total_cr 50 give +150, which AddAmount
                    // puts in DR.
                    decimal amount = dr_amount - cr_amount;

                    coa.AddAmount(amount);

                }

                // Continuing the example, DR 150 and CR 500 net to CR 350 and DR 0. An account
                // with no GL lines keeps just its opening balance.
                coa.CalculateBalance();

                dr["kindname"] = coa_type.ToString();
                dr["dr"] = coa.DR;
                dr["cr"] = coa.CR;
            }

            //Load 還款/平單計劃
            DataTable dt2 = COA.GetPayment(pStartDate, pEndDate, -1, pOwnerAutoID, pFlatAutoID, pEventType);
            // Each payment row debits the paying account with principal and the interest account
            // with interest. It credits the bank-bound account with both together, so the two
            // sides balance.
            foreach (DataRow dr in dt2.Rows)
            {
                long flp_coa_auto_id = Convert.ToInt64(dr["flp_coa_auto_id"]);//還款科目(存款科目)主鍵
                long lst_coa_auto_id = Convert.ToInt64(dr["lst_coa_auto_id"]);//存款科目的銀行有綁定指定科目

                // The interest account id comes from a setting, with -1 as the fallback, and it is
                // looked up again for every row.
                long coa_mortgage_int = Common.GetSetting<long>("coa_mortgage_int", -1);//利息科目

                decimal flp_amount = Convert.ToDecimal(memdb.main.GetValue(dr, "total_amount", 0));//還款科目(存款科目)所付本金
                decimal flp_interest = Convert.ToDecimal(memdb.main.GetValue(dr, "total_interest", 0));//還款科目(存款科目)所付利息

                int ii1 = dv1.Find(flp_coa_auto_id);//還款科目(存款科目)主鍵
                int ii2 = dv1.Find(lst_coa_auto_id);//存款科目的銀行有綁定指定科目
                int ii3 = dv1.Find(coa_mortgage_int);//利息科目

                // && binds before ||. With pAllCOAMustExit the row is skipped unless all three
                // accounts are found. Without it, each account that is found is updated on its
                // own.
                if (pAllCOAMustExit && ii1 >= 0 && ii2 >= 0 && ii3 >= 0 || !pAllCOAMustExit)//全部三個科目都要存在
                {
                    if (ii1 >= 0)//還款科目(存款科目)主鍵
                    {
                        // Each update rebuilds a COA from the row's current dr and cr, adds the
                        // movement, re-nets it and writes it back. If two of the ids name the same
                        // account, both movements land on that row in turn.
                        COA coa = new COA((ChartOfAccountKind)Convert.ToInt32(dv1[ii1]["coa_kind"]), Convert.ToDecimal(dv1[ii1]["dr"]), Convert.ToDecimal(dv1[ii1]["cr"]));
                        coa.AddAmount(flp_amount);
                        coa.CalculateBalance();
                        dv1[ii1]["dr"] = coa.DR;
                        dv1[ii1]["cr"] = coa.CR;
                    }

                    if (ii3 >= 0)//利息科目
                    {
                        COA coa = new COA((ChartOfAccountKind)Convert.ToInt32(dv1[ii3]["coa_kind"]), Convert.ToDecimal(dv1[ii3]["dr"]), Convert.ToDecimal(dv1[ii3]["cr"]));
                        coa.AddAmount(flp_interest);
                        coa.CalculateBalance();
                        dv1[ii3]["dr"] = coa.DR;
                        dv1[ii3]["cr"] = coa.CR;
                    }

                    if (ii2 >= 0)//存款科目的銀行有綁定指定科目
                    {
                        //存款科目的銀行有綁定指定科目 = 還款科目(存款科目)所付本金 + 還款科目(存款科目)所付利息                        
                        COA coa = new COA((ChartOfAccountKind)Convert.ToInt32(dv1[ii2]["coa_kind"]), Convert.ToDecimal(dv1[ii2]["dr"]), Convert.ToDecimal(dv1[ii2]["cr"]));
                        // Negated so the combined principal and interest lands on the credit side:
                        // principal 1000 and interest 50 add 1050 to CR.
                        coa.AddAmount((flp_amount + flp_interest) * -1);
                        coa.CalculateBalance();
                        dv1[ii2]["dr"] = coa.DR;
                        dv1[ii2]["cr"] = coa.CR;
                    }

                }
            }

            //Load 已確認成功付帳
            DataTable dt3 = COA.GetIncome(pStartDate, pEndDate, -1, true, pOwnerAutoID, pFlatAutoID, pEventType);
            // Only paid charges are loaded here, so each row has a bank-bound account id.
            foreach (DataRow dr in dt3.Rows)
            {
                long acc_coa_auto_id = Convert.ToInt64(dr["acc_coa_auto_id"]);//收費科目(扣帳科目)主鍵
                long lst_coa_auto_id = Convert.ToInt64(dr["lst_coa_auto_id"]);//扣帳科目的銀行有綁定指定科目
                decimal total_amount = Convert.ToDecimal(memdb.main.GetValue(dr, "total_amount", 0));

                int ii1 = dv1.Find(acc_coa_auto_id);
                int ii2 = dv1.Find(lst_coa_auto_id);

                // With pAllCOAMustExit both the charge account and the bank-bound account must be
                // found. Otherwise each found one is updated.
                if (pAllCOAMustExit && ii1 >= 0 && ii2 >= 0 || !pAllCOAMustExit)
                {
                    if (ii1 >= 0)
                    {
                        //收費科目(扣帳科目)主鍵
                        COA coa = new COA((ChartOfAccountKind)Convert.ToInt32(dv1[ii1]["coa_kind"]), Convert.ToDecimal(dv1[ii1]["dr"]), Convert.ToDecimal(dv1[ii1]["cr"]));
                        // The charge account is credited with the total and the bank-bound account
                        // is debited with the same amount below.
                        coa.AddAmount(total_amount * -1);
                        coa.CalculateBalance();
                        dv1[ii1]["dr"] = coa.DR;
                        dv1[ii1]["cr"] = coa.CR;
                    }

                    if (ii2 >= 0)
                    {
                        //扣帳科目的銀行有綁定指定科目 = 收費科目的總值
                        COA coa = new COA((ChartOfAccountKind)Convert.ToInt32(dv1[ii2]["coa_kind"]), Convert.ToDecimal(dv1[ii2]["dr"]), Convert.ToDecimal(dv1[ii2]["cr"]));
                        coa.AddAmount(total_amount);
                        coa.CalculateBalance();
                        dv1[ii2]["dr"] = coa.DR;
                        dv1[ii2]["cr"] = coa.CR;
                    }
                }
            }

            // The sort view and the two extra query tables are not returned. Only the account
            // table, now with kindname, dr and cr filled in, goes back.
            return dt1;
        }

        /// <summary>
        /// Works for one account (or all when _COAOthers is -1) and one flat. It uses paid charges
        /// only, since GetIncome is called with its default pPaid.
        /// </summary>
        public static decimal GetCOAIncome(long _COAOthers, DateTime _StartDate, DateTime _EndDate,
            long _AutoID, long pAccountGroup, ChartOfAccountKind? pAccountType = null)
        {
            decimal NetChange = 0;
            decimal coaOutCome = 0;
            decimal coaIncome = 0;
            DataTable dtGL = GetGL(_StartDate, _EndDate, pCOAAutoID: _COAOthers, pOwnerAutoID: -1, pFlatAutoID: _AutoID, pAccountType: pAccountType);
            DataTable dtIncome = GetIncome(_StartDate, _EndDate, pCOAAutoID: _COAOthers, pOwnerAutoID: -1, pFlatAutoID: _AutoID, pAccountGroup: pAccountGroup, pAccountType: pAccountType);

            decimal GLGetNetChange = 0;
            // Compute returns DBNull when the table has no rows, so each sum is added only when
            // present.
            object totaldr = dtGL.Compute("sum(total_dr)", "");
            if (totaldr != DBNull.Value) { GLGetNetChange += Convert.ToDecimal(totaldr); }
            object totalcr = dtGL.Compute("sum(total_cr)", "");
            if (totalcr != DBNull.Value) { GLGetNetChange -= Convert.ToDecimal(totalcr); }
            coaIncome = GLGetNetChange;


            object CoaGetNetChange = dtIncome.Compute("sum(total_amount)", "");
            if (CoaGetNetChange != DBNull.Value) { coaOutCome = Convert.ToDecimal(CoaGetNetChange); }
            // The GL net is negated and the charge total added. For GL dr 100 and cr 300 the net
            // is -200, so with charges of 500 the result is 200 + 500 = 700.
            NetChange = coaIncome * -1 + coaOutCome;
            return NetChange;
        }

        /// <summary>
        /// The account group filter does not apply here. pNoMortgage is passed on to GetPayment.
        /// </summary>
        public static decimal GetCOAPayment(long _COAOthers, DateTime _StartDate, DateTime _EndDate,
            long _AutoID, bool pNoMortgage, ChartOfAccountKind? pAccountType = null)
        {
            decimal NetChange = 0;
            decimal coaOutCome = 0;
            decimal coaIncome = 0;
            DataTable dtGL = GetGL(_StartDate, _EndDate, pCOAAutoID: _COAOthers, pOwnerAutoID: -1, pFlatAutoID: _AutoID, pAccountType: pAccountType);
            DataTable dtPayment = GetPayment(_StartDate, _EndDate, pCOAAutoID: _COAOthers, pOwnerAutoID: -1, pFlatAutoID: _AutoID, pNoMortgage: pNoMortgage, pAccountType: pAccountType);

            decimal GLGetNetChange = 0;
            object totaldr = dtGL.Compute("sum(total_dr)", "");
            if (totaldr != DBNull.Value) { GLGetNetChange += Convert.ToDecimal(totaldr); }
            object totalcr = dtGL.Compute("sum(total_cr)", "");
            if (totalcr != DBNull.Value) { GLGetNetChange -= Convert.ToDecimal(totalcr); }
            coaIncome = GLGetNetChange;


            // Only principal is summed; total_interest is not used.
            object PaymentGetNetChange = dtPayment.Compute("sum(total_amount)", "");
            if (PaymentGetNetChange != DBNull.Value) { coaOutCome = Convert.ToDecimal(PaymentGetNetChange); }
            // The GL net keeps its sign and the principal is added. For GL dr 300 and cr 100 with
            // payments of 50, the result is 200 + 50 = 250.
            NetChange = coaIncome + coaOutCome;
            return NetChange;
        }

        #endregion
    }
}
