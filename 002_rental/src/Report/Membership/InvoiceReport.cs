using System;
using System.Data;
using System.Text;
using DevExpress.XtraReports.UI;
using rental.Master.DB;

namespace rental.Report.Membership
{
    /// <summary>
    /// The receipt of one membership invoice: the invoice and member (table "Invoice"), its
    /// membership, course, locker and product lines ("Items", the printed body) and its payments
    /// ("Payment"), headed by the company text (setting print_inv_comp) and closed by the footer
    /// text (print_inv_footer).
    /// </summary>
    public class InvoiceReport : XtraReport
    {
        public DataSet aMainDataSet = new DataSet();

        /// <summary>
        /// Fills aMainDataSet; false when the invoice does not exist.
        /// </summary>
        public bool LoadData(long pInvoiceAutoID)
        {
            DataTable _Invoice = ParamQuery.Fill(@"select Invoice.*, Customer.cus_code, Customer.cus_name, Customer.cus_tel, [User].usr_name
                                                    from [Invoice]
                                                    left join [Customer] on Customer._auto_id = Invoice.inv_cus_auto_id
                                                    left join [User] on [User]._auto_id = Invoice.inv_usr_auto_id
                                                    where Invoice._auto_id = @0", pInvoiceAutoID);
            if (_Invoice == null || _Invoice.Rows.Count == 0) return false;
            DataTable _Items = ParamQuery.Fill(@"select cme_remark as item, cme_description as remark, cme_startdate as startdate, cme_enddate as enddate, 1 as qty, cme_price as price
                                                    from [CustomerMembership] where cme_inv_auto_id = @0
                                                 union all
                                                 select cor_remark, cor_description, cor_register_date, cor_expiry_date, cor_qty, cor_price
                                                    from [CourseRegister] where cor_inv_auto_id = @0
                                                 union all
                                                 select clock_remark, clock_description, clock_startdate, clock_enddate, 1, clock_price
                                                    from [CustomerLocker] where clock_inv_auto_id = @0
                                                 union all
                                                 select cpro_remark, cpro_description, cpro_date, null, cpro_qty, cpro_price
                                                    from [CustomerProduct] where cpro_inv_auto_id = @0", pInvoiceAutoID);
            DataTable _Payment = ParamQuery.Fill(@"select InvoicePayment.*, Listings.lst_name
                                                    from [InvoicePayment]
                                                    left join [Listings] on Listings._auto_id = InvoicePayment.inp_method_auto_id
                                                    where inp_inv_auto_id = @0 order by inp_index", pInvoiceAutoID);
            _Invoice.TableName = "Invoice";
            _Items.TableName = "Items";
            _Payment.TableName = "Payment";
            aMainDataSet.Tables.Add(_Invoice);
            aMainDataSet.Tables.Add(_Items);
            aMainDataSet.Tables.Add(_Payment);
            Name = "收據 " + _Invoice.Rows[0]["inv_code"];
            DataSource = aMainDataSet;
            DataMember = "Items";
            return true;
        }

        private static string FormatDate(object pValue)
        {
            return pValue == null || pValue == DBNull.Value ? "" : Convert.ToDateTime(pValue).ToString(Common.DateFormat);
        }

        public string GetText()
        {
            DataRow _Invoice = aMainDataSet.Tables["Invoice"].Rows[0];
            StringBuilder _Text = new StringBuilder();
            _Text.AppendLine(Common.GetSetting("print_inv_comp", ""));
            _Text.AppendLine("收據");
            _Text.AppendLine(string.Format("收據編號: {0}    繳款日期: {1}", _Invoice["inv_code"], FormatDate(_Invoice["inv_paydate"])));
            _Text.AppendLine(string.Format("會員: {0} ({1})    電話: {2}", _Invoice["cus_name"], _Invoice["cus_code"], _Invoice["cus_tel"]));
            _Text.AppendLine(new string('-', 60));
            decimal _Total = 0;
            foreach (DataRow _Row in aMainDataSet.Tables["Items"].Rows)
            {
                decimal _Qty = Convert.ToDecimal(memdb.main.GetValue(_Row, "qty", 1));
                decimal _Amount = _Qty * Convert.ToDecimal(memdb.main.GetValue(_Row, "price", 0));
                _Total += _Amount;
                string _Dates = FormatDate(_Row["startdate"]);
                if (_Row["enddate"] != DBNull.Value) _Dates += " - " + FormatDate(_Row["enddate"]);
                _Text.AppendLine(string.Format("{0}  x{1:0.##}  {2}", _Row["item"], _Qty, _Amount.ToString(Common.PriceFormat)));
                _Text.AppendLine("    " + _Dates + "  " + _Row["remark"]);
            }
            _Text.AppendLine(new string('-', 60));
            _Text.AppendLine("總額: " + _Total.ToString(Common.PriceFormat));
            foreach (DataRow _Row in aMainDataSet.Tables["Payment"].Rows)
                _Text.AppendLine(string.Format("{0}: {1}  {2}", _Row["lst_name"], Convert.ToDecimal(_Row["inp_amount"]).ToString(Common.PriceFormat), _Row["inp_remark"]));
            _Text.AppendLine("已付金額: " + Convert.ToDecimal(memdb.main.GetValue(_Invoice, "inv_payamount", 0)).ToString(Common.PriceFormat));
            _Text.AppendLine("備註: " + _Invoice["inv_remark"]);
            _Text.AppendLine("員工: " + _Invoice["usr_name"]);
            _Text.AppendLine();
            _Text.AppendLine(Common.GetSetting("print_inv_footer", ""));
            return _Text.ToString();
        }

        public static void ShowReportMembershipInvoice(long pInvoiceAutoID)
        {
            InvoiceReport _Report = new InvoiceReport();
            if (_Report.LoadData(pInvoiceAutoID)) PrintPreview.Show(_Report, _Report.GetText());
        }
    }
}
