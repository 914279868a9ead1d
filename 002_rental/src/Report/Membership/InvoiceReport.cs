/*
 * Builds a receipt for one invoice. Every line the invoice pays, across six tables, is gathered
 * into one seven-column set. A text block follows with company text, receipt, staff and member,
 * each payment and the paid total, an optional remark and the footer. LoadData must succeed before
 * ShowReportMembershipInvoice opens the preview.
 */
using System;
using System.Data;
using System.Text;
using rental.Master.DB;

namespace rental.Report.Membership
{
    /// <summary>
    /// The receipt of one invoice: its membership, course, locker and product lines and the flat's
    /// charges and rent it pays, headed by the company text (setting print_inv_comp), the invoice,
    /// member and payments, and the footer text (print_inv_footer).
    /// </summary>
    public class InvoiceReport : StandardReport
    {
        public InvoiceReport() : base("item|項目", "remark|備註", "startdate|開始日期", "enddate|結束日期", "qty|數量", "price|單價", "amount|金額")
        {
        }

        /// <summary>
        /// Fills the report; false when the invoice does not exist.
        /// </summary>
        public bool LoadData(long pInvoiceAutoID)
        {
            // Left joins keep an invoice with no customer or staff user, leaving those names
            // blank.
            DataTable _Invoice = ParamQuery.Fill(@"select Invoice.*, Customer.cus_code, Customer.cus_name, Customer.cus_tel, [User].usr_name
                                                    from [Invoice]
                                                    left join [Customer] on Customer._auto_id = Invoice.inv_cus_auto_id
                                                    left join [User] on [User]._auto_id = Invoice.inv_usr_auto_id
                                                    where Invoice._auto_id = @0", pInvoiceAutoID);
            if (_Invoice == null || _Invoice.Rows.Count == 0) return false;
            DataRow _Head = _Invoice.Rows[0];
            // With union all, the column names come from the first select, and each branch maps
            // into the same seven columns in order. Single items use qty 1 with the price as the
            // amount, and products and flat charges have no end date. Flat charges are net of
            // exp_deduct. Floor-plan lines are labelled [按金] when flx_type is 2 and [租金]
            // otherwise. The query has no order by, so row order between branches is not fixed by
            // the query.
            Fill(ParamQuery.Fill(@"select cme_remark as item, cme_description as remark, cme_startdate as startdate, cme_enddate as enddate, 1 as qty, cme_price as price, cme_price as amount
                                        from [CustomerMembership] where cme_inv_auto_id = @0
                                    union all
                                    select cor_remark, cor_description, cor_register_date, cor_expiry_date, cor_qty, cor_price, cor_qty * cor_price
                                        from [CourseRegister] where cor_inv_auto_id = @0
                                    union all
                                    select clock_remark, clock_description, clock_startdate, clock_enddate, 1, clock_price, clock_price
                                        from [CustomerLocker] where clock_inv_auto_id = @0
                                    union all
                                    select cpro_remark, cpro_description, cpro_date, null, cpro_qty, cpro_price, cpro_qty * cpro_price
                                        from [CustomerProduct] where cpro_inv_auto_id = @0
                                    union all
                                    select Account.acc_name, exp_remark, exp_date, null, 1, exp_amount - exp_deduct, exp_amount - exp_deduct
                                        from [FlatExpense] left join [Account] on Account._auto_id = FlatExpense.exp_acc_auto_id where exp_inv_auto_id = @0
                                    union all
                                    select case when flx_type = 2 then '[按金]' else '[租金]' end, flx_remark, flx_datetime, flx_enddatetime, 1, flx_price, flx_price
                                        from [FloorPlanExpense] where flx_inv_auto_id = @0", pInvoiceAutoID));
            StringBuilder _Text = new StringBuilder();
            _Text.AppendLine(Common.GetSetting("print_inv_comp", ""));
            _Text.AppendLine(string.Format("收據編號: {0}  繳款日期: {1}  員工: {2}", _Head["inv_code"], FormatDate(_Head["inv_paydate"]), _Head["usr_name"]));
            _Text.AppendLine(string.Format("會員: {0} ({1})  電話: {2}", _Head["cus_name"], _Head["cus_code"], _Head["cus_tel"]));
            // Payments follow inp_index order. Each is appended to the same line with two trailing
            // spaces, so two payments give "A: x r  B: y r  支付金額: t", where the total ends that
            // line.
            foreach (DataRow _Row in ParamQuery.Fill(@"select InvoicePayment.*, Listings.lst_name from [InvoicePayment]
                                                        left join [Listings] on Listings._auto_id = InvoicePayment.inp_method_auto_id
                                                        where inp_inv_auto_id = @0 order by inp_index", pInvoiceAutoID).Rows)
            {
                _Text.Append(string.Format("{0}: {1} {2}  ", _Row["lst_name"], Convert.ToDecimal(_Row["inp_amount"]).ToString(Common.PriceFormat), _Row["inp_remark"]));
            }
            // A null inv_payamount prints as 0.
            _Text.AppendLine("支付金額: " + Convert.ToDecimal(memdb.main.GetValue(_Head, "inv_payamount", 0m)).ToString(Common.PriceFormat));
            // The remark line is added only when the remark is non-empty. A null remark's ToString
            // is "", so it is skipped too.
            if (!string.IsNullOrEmpty(_Head["inv_remark"].ToString())) _Text.AppendLine("備註: " + _Head["inv_remark"]);
            _Text.Append(Common.GetSetting("print_inv_footer", ""));
            // Trim drops the blank lines that empty company or footer settings leave at either
            // end.
            SetFilter(_Text.ToString().Trim());
            // The invoice code goes into the title, so each receipt is titled by its own number.
            SetTitle("收據 " + _Head["inv_code"]);
            PrinterName = Common.GetRegisterValue("Printer", "generalprinter", "");
            return true;
        }

        /// <summary>
        /// Previews the receipt of the invoice, from where 列印 prints it.
        /// </summary>
        public static void ShowReportMembershipInvoice(long pInvoiceAutoID)
        {
            InvoiceReport _Report = new InvoiceReport();
            if (_Report.LoadData(pInvoiceAutoID)) ReportViewer.Show(_Report, true);
        }
    }
}
