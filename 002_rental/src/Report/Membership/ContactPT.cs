using System;
using System.Data;
using System.Text;
using DevExpress.XtraReports.UI;
using rental.Master.DB;

namespace rental.Report.Membership
{
    /// <summary>
    /// The personal-training agreement of an invoice: the agreement texts of the settings
    /// (agree_header, agree_subheader, agree_title1, agree_title2, agree_details) around the member
    /// and the courses bought on the invoice ("Items", the printed body).
    /// </summary>
    public class ContactPT : XtraReport
    {
        public DataSet aMainDataSet = new DataSet();

        public bool LoadData(long pInvoiceAutoID)
        {
            DataTable _Invoice = ParamQuery.Fill(@"select Invoice.*, Customer.cus_code, Customer.cus_name, Customer.cus_tel, Customer.cus_hkid
                                                    from [Invoice]
                                                    left join [Customer] on Customer._auto_id = Invoice.inv_cus_auto_id
                                                    where Invoice._auto_id = @0", pInvoiceAutoID);
            if (_Invoice == null || _Invoice.Rows.Count == 0) return false;
            DataTable _Items = ParamQuery.Fill(@"select Course.cou_code, Course.cou_name, CourseRegister.cor_count, CourseRegister.cor_qty, CourseRegister.cor_price
                                                    , CourseRegister.cor_register_date, CourseRegister.cor_expiry_date
                                                    from [CourseRegister]
                                                    left join [Course] on Course._auto_id = CourseRegister.cor_cou_auto_id
                                                    where cor_inv_auto_id = @0 order by CourseRegister._auto_id", pInvoiceAutoID);
            _Invoice.TableName = "Invoice";
            _Items.TableName = "Items";
            aMainDataSet.Tables.Add(_Invoice);
            aMainDataSet.Tables.Add(_Items);
            Name = "PT 合約 " + _Invoice.Rows[0]["inv_code"];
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
            _Text.AppendLine(Common.GetSetting("agree_header", ""));
            _Text.AppendLine(Common.GetSetting("agree_subheader", ""));
            _Text.AppendLine();
            _Text.AppendLine(string.Format("收據編號: {0}    日期: {1}", _Invoice["inv_code"], FormatDate(_Invoice["inv_paydate"])));
            _Text.AppendLine(string.Format("會員: {0} ({1})    電話: {2}    身份證: {3}", _Invoice["cus_name"], _Invoice["cus_code"], _Invoice["cus_tel"], _Invoice["cus_hkid"]));
            _Text.AppendLine();
            _Text.AppendLine(Common.GetSetting("agree_title1", ""));
            foreach (DataRow _Row in aMainDataSet.Tables["Items"].Rows)
            {
                decimal _Amount = Convert.ToDecimal(memdb.main.GetValue(_Row, "cor_qty", 1)) * Convert.ToDecimal(memdb.main.GetValue(_Row, "cor_price", 0));
                _Text.AppendLine(string.Format("{0} [{1}]  {2:0.##} 堂  {3}  {4} - {5}", _Row["cou_name"], _Row["cou_code"], memdb.main.GetValue(_Row, "cor_count", 0)
                    , _Amount.ToString(Common.PriceFormat), FormatDate(_Row["cor_register_date"]), FormatDate(_Row["cor_expiry_date"])));
            }
            _Text.AppendLine();
            _Text.AppendLine(Common.GetSetting("agree_title2", ""));
            _Text.AppendLine(Common.GetSetting("agree_details", ""));
            return _Text.ToString();
        }

        public static void ShowReport(long pInvoiceAutoID)
        {
            ContactPT _Report = new ContactPT();
            if (_Report.LoadData(pInvoiceAutoID)) PrintPreview.Show(_Report, _Report.GetText());
        }
    }
}
