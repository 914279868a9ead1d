/*
 * Builds an agreement printout for one invoice. The invoice's course registrations become the
 * rows, and a text block wraps the receipt number, date and member details in setting texts.
 * LoadData must run before showing. It returns false when no invoice row exists, and ShowReport
 * then opens nothing.
 */
using System;
using System.Data;
using System.Text;
using rental.Master.DB;

namespace rental.Report.Membership
{
    /// <summary>
    /// The personal-training agreement of an invoice: the courses bought on it, under the
    /// agreement texts of the settings (agree_header, agree_subheader, agree_title1,
    /// agree_title2, agree_details) and the member.
    /// </summary>
    public class ContactPT : StandardReport
    {
        public ContactPT() : base("cou_code|課程編號", "cou_name|課程名稱", "cor_count|堂數", "amount|金額", "cor_register_date|開始日期", "cor_expiry_date|到期日")
        {
        }

        public bool LoadData(long pInvoiceAutoID)
        {
            DataTable _Invoice = ParamQuery.Fill(@"select Invoice.*, Customer.cus_code, Customer.cus_name, Customer.cus_tel, Customer.cus_hkid
                                                    from [Invoice]
                                                    left join [Customer] on Customer._auto_id = Invoice.inv_cus_auto_id
                                                    where Invoice._auto_id = @0", pInvoiceAutoID);
            // A null or empty result returns false before any rows are filled.
            if (_Invoice == null || _Invoice.Rows.Count == 0) return false;
            DataRow _Head = _Invoice.Rows[0];
            // The amount is quantity times price, for example 2 × 500 = 1000. Rows follow the
            // registration ID, which gives their insertion order.
            Fill(ParamQuery.Fill(@"select Course.cou_code, Course.cou_name, CourseRegister.cor_count, CourseRegister.cor_qty * CourseRegister.cor_price as amount
                                        , CourseRegister.cor_register_date, CourseRegister.cor_expiry_date
                                    from [CourseRegister]
                                    left join [Course] on Course._auto_id = CourseRegister.cor_cou_auto_id
                                    where cor_inv_auto_id = @0 order by CourseRegister._auto_id", pInvoiceAutoID));
            // The lines run subheader, receipt, member, title1, title2, then details. A missing
            // setting leaves an empty line, and the Trim below removes the blank lines at either
            // end.
            StringBuilder _Text = new StringBuilder();
            _Text.AppendLine(Common.GetSetting("agree_subheader", ""));
            _Text.AppendLine(string.Format("收據編號: {0}  日期: {1}", _Head["inv_code"], FormatDate(_Head["inv_paydate"])));
            _Text.AppendLine(string.Format("會員: {0} ({1})  電話: {2}  身份證: {3}", _Head["cus_name"], _Head["cus_code"], _Head["cus_tel"], _Head["cus_hkid"]));
            _Text.AppendLine(Common.GetSetting("agree_title1", ""));
            _Text.AppendLine(Common.GetSetting("agree_title2", ""));
            _Text.Append(Common.GetSetting("agree_details", ""));
            SetFilter(_Text.ToString().Trim());
            // "PT 合約" is the default passed when agree_header is not set.
            SetTitle(Common.GetSetting("agree_header", "PT 合約"));
            // The printer is preset here, so printing from the preview uses the generalprinter
            // entry.
            PrinterName = Common.GetRegisterValue("Printer", "generalprinter", "");
            return true;
        }

        /// <summary>
        /// Previews the agreement of the invoice, from where 列印 prints it.
        /// </summary>
        public static void ShowReport(long pInvoiceAutoID)
        {
            ContactPT _Report = new ContactPT();
            // A report whose load fails is never shown.
            if (_Report.LoadData(pInvoiceAutoID)) ReportViewer.Show(_Report, true);
        }
    }
}
