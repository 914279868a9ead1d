/*
 * Lists memberships together with the invoice and customer behind each one, newest expiry first.
 * Results can be filtered by an expiry-date range and by partial matches on customer code, name or
 * phone. OnShowForm opens the report with a window from one month before to one month after the
 * database date. Each search reloads the data through LoadData. Print preview does nothing here,
 * and export always uses the DataAware type.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace rental.Report.Membership
{
    public class MembershipGridReport : GridReport
    {
        private System.ComponentModel.IContainer components = null;

        public MembershipGridReport()
        {
            InitializeComponent();
            InitGrid();
        }

        /// <summary>
        /// Field names must match the column aliases selected in LoadData's query.
        /// </summary>
        public void InitGrid()
        {
            DevExpress.XtraGrid.Views.Grid.GridView vGridView = GetGridView();
            Common.AddNewColumn(vGridView, "會員編號", "cus_code", 110, DevExpress.Utils.FormatType.None, "", DevExpress.Utils.HorzAlignment.Near, false, false, false);
            Common.AddNewColumn(vGridView, "會員名稱", "cus_name", 120, DevExpress.Utils.FormatType.None, "", DevExpress.Utils.HorzAlignment.Near, false, false, false);
            Common.AddNewColumn(vGridView, "會員電話", "cus_tel", 120, DevExpress.Utils.FormatType.None, "", DevExpress.Utils.HorzAlignment.Near, false, false, false);

            Common.AddNewColumn(vGridView, "會藉名稱", "cme_remark", 200, DevExpress.Utils.FormatType.None, "", DevExpress.Utils.HorzAlignment.Near, false, false, false);
            Common.AddNewColumn(vGridView, "會藉金額", "cme_price", 120, DevExpress.Utils.FormatType.Numeric, "n2", DevExpress.Utils.HorzAlignment.Far, false, false, false);
            Common.AddNewColumn(vGridView, "會藉開始", "cme_startdate", 110, DevExpress.Utils.FormatType.DateTime, "yyyy/MM/dd", DevExpress.Utils.HorzAlignment.Center, false, false, false);
            Common.AddNewColumn(vGridView, "會藉結束", "cme_enddate", 110, DevExpress.Utils.FormatType.DateTime, "yyyy/MM/dd", DevExpress.Utils.HorzAlignment.Center, false, false, false);

            Common.AddNewColumn(vGridView, "發票編號", "inv_code", 120, DevExpress.Utils.FormatType.None, "", DevExpress.Utils.HorzAlignment.Near, false, false, false);
            Common.AddNewColumn(vGridView, "發票日期", "inv_paydate", 110, DevExpress.Utils.FormatType.DateTime, "yyyy/MM/dd", DevExpress.Utils.HorzAlignment.Center, false, false, false);
        }

        /// <summary>
        /// Each filter is added only when it is active. With no filters, the query returns every
        /// membership that has an invoice and a customer.
        /// </summary>
        public void LoadData(bool pUseDate, DateTime pStartDate, DateTime pEndDate, string pCustomerCode, string pCustomerName, string pCustomerTel, string pCoachName)
        {
            string appendWhere = "";

            List<string> vConditionList = new List<string>();
            // The upper bound is exclusive and set one day past pEndDate, so memberships ending at
            // any time on the end day still match. For example, an end day of the 10th becomes "<
            // the 11th".
            if (pUseDate) vConditionList.Add(string.Format(" CustomerMembership.cme_enddate >= '{0}' and CustomerMembership.cme_enddate < '{1}' ", pStartDate.ToString("yyyy/MM/dd"), pEndDate.AddDays(1).ToString("yyyy/MM/dd")));

            // Empty text boxes add no condition. Non-empty text is passed through ReplaceSqlQuote
            // and wrapped in % signs, so it matches anywhere in the field.
            if (!string.IsNullOrEmpty(pCustomerCode)) vConditionList.Add(string.Format(" Customer.cus_code like '%{0}%' ", Common.ReplaceSqlQuote(pCustomerCode)));
            if (!string.IsNullOrEmpty(pCustomerName)) vConditionList.Add(string.Format(" Customer.cus_name like '%{0}%' ", Common.ReplaceSqlQuote(pCustomerName)));
            if (!string.IsNullOrEmpty(pCustomerTel)) vConditionList.Add(string.Format(" Customer.cus_tel like '%{0}%' ", Common.ReplaceSqlQuote(pCustomerTel)));

            if (vConditionList.Count > 0)
            {
                // Conditions start with " and " because the query's WHERE already opens with
                // "1=1".
                appendWhere += " and " + string.Join(" and ", vConditionList.ToArray());
            }
            // The inner joins keep only customers who have an invoice that has a membership, so
            // each row is one membership.
            string paymentSQLCmd = @"select Customer._auto_id, Customer.cus_code, Customer.cus_name, Customer.cus_tel
                                                , Invoice._auto_id as inv_auto_id, Invoice.inv_code, Invoice.inv_paydate
                                                , CustomerMembership.cme_remark, CustomerMembership.cme_price, CustomerMembership.cme_startdate, CustomerMembership.cme_enddate
                                                
                                                from Customer
                                                inner join Invoice on Invoice.inv_cus_auto_id = Customer._auto_id
                                                inner join CustomerMembership on CustomerMembership.cme_inv_auto_id = Invoice._auto_id
                                                
                                                where 1=1
                                                {0}
                                                order by CustomerMembership.cme_enddate desc
                                                ";
            paymentSQLCmd = string.Format(paymentSQLCmd, appendWhere);

            DataTable vDataTable = Common.DBController.Fill(paymentSQLCmd);

            MainDataView = new DataView(vDataTable);
            // The view sort repeats the query's order, so the grid opens sorted by expiry date,
            // newest first.
            MainDataView.Sort = "cme_enddate desc";
            GetGrid().DataSource = MainDataView;

        }

        public static void OnShowForm(string pCaption)
        {
            // "Today" comes from the database controller's system time, not the local clock.
            DateTime vTodayDate = Common.DBController.GetSystemDateTime().Date;

            MembershipGridReport _Grid = new MembershipGridReport();
            _Grid.GridViewCaption = pCaption;

            DateFilter _Search = new DateFilter();
            _Search.Init();
            // The coach filter is hidden, and the coach name passed on by the calls below is not
            // used by LoadData.
            _Search.HideCoach();

            _Search.SetCaption("到期日期:");
            _Search.StartDate = vTodayDate.AddMonths(-1);
            _Search.EndDate = vTodayDate.AddMonths(1);
            _Grid.LoadData(_Search.UseDate, _Search.StartDate, _Search.EndDate, _Search.CustomerCode, _Search.CustomerName, _Search.CustomerTel, _Search.CoachName);

            _Search.OnSearch += delegate(object sender, EventArgs e)
                {
                    _Grid.LoadData(_Search.UseDate, _Search.StartDate, _Search.EndDate, _Search.CustomerCode, _Search.CustomerName, _Search.CustomerTel, _Search.CoachName);
                    _Grid.FocusGrid();
                };

            GridReport.OnShowForm(pCaption, _Grid, _Search);
        }

        /// <summary>
        /// Left empty, so printing or previewing this report does nothing.
        /// </summary>
        public override void PrintPreview(bool pPreview)
        {
        }

        /// <summary>
        /// The pType argument does not change the result; this always exports DataAware.
        /// </summary>
        public override void ExportExcel(string pSheetName = "", DevExpress.Export.ExportType pType = DevExpress.Export.ExportType.Default)
        {
            base.ExportExcel(pSheetName, DevExpress.Export.ExportType.DataAware);
        }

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
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        }

    }

}
