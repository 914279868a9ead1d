/*
 * Builds a pivot of how much each customer paid, split into four categories: membership, course,
 * locker and product. LoadData first selects the customers who have at least one invoice matching
 * the filters. For each customer it then runs four scalar sums and adds four rows, one per
 * category, to a copy of the table. The pivot shows customer fields as rows and categories as
 * columns, with grand totals. OnShowForm wires a DateFilter with the coach box hidden, loads once,
 * and reloads on each search.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;

using rental.Master;
using Microsoft.VisualBasic;

namespace rental.Report.Membership
{
    public class CustomerGridReport : GridReport
    {
        private System.ComponentModel.IContainer components = null;

        public CustomerGridReport()
        {
            InitializeComponent();
            InitGrid();
        }

        public void InitGrid() // call by constructor
        {
            var Grid = GetGridView();

            // These field names match the three columns that LoadData adds, type_id, type_name and
            // type_amount, plus the customer columns from its query.
            GetPivodFooterGrid().AddColumn("type_name", "類別", 150, "-");
            GetPivodFooterGrid().AddRow("cus_code", "編號", 120);
            GetPivodFooterGrid().AddRow("cus_name", "會員", 120);
            GetPivodFooterGrid().AddRow("cus_tel", "電話", 120);
            GetPivodFooterGrid().AddCalculate("type_amount", "總數", 100);
            UsePivotGrid();
            GetPivodFooterGrid().GetPivotGrid().OptionsView.ShowColumnGrandTotalHeader = true;
            GetPivodFooterGrid().GetPivotGrid().OptionsView.ShowColumnGrandTotals = true;
            GetPivodFooterGrid().GetPivotGrid().Appearance.FieldValueGrandTotal.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;

            // Pairs type_name with type_id as its sort field. type_id is the 1 to 4 number that
            // LoadData gives each category.
            ClearCustomSortFieldList();
            SetCustomSortField("type_name", "type_id");
        }

        public void LoadData(bool pUseDate, DateTime pStartDate, DateTime pEndDate, string pCustomerCode, string pCustomerName, string pCustomerTel, string pCoachName)
        {
            string join = "";
            string where = "";
            List<string> _WhereList = new List<string>();

            // The end date is moved one day later and compared with a strict less-than, so
            // payments made at any time on the end day still count. For example, an end date of
            // the 31st becomes a check for "before the 1st".
            if (pUseDate) _WhereList.Add(String.Format(" Invoice.inv_paydate >= '{0}' and Invoice.inv_paydate < '{1}' ", pStartDate.ToString("yyyy/MM/dd"), pEndDate.AddDays(1).ToString("yyyy/MM/dd")));

            // Each non-empty box adds a match anywhere in the field, because of the % on both
            // sides. Empty boxes add no condition.
            if (!string.IsNullOrEmpty(pCustomerCode)) _WhereList.Add(string.Format(" Customer.cus_code like '%{0}%' ", Common.ReplaceSqlQuote(pCustomerCode)));
            if (!string.IsNullOrEmpty(pCustomerName)) _WhereList.Add(string.Format(" Customer.cus_name like '%{0}%' ", Common.ReplaceSqlQuote(pCustomerName)));
            if (!string.IsNullOrEmpty(pCustomerTel)) _WhereList.Add(string.Format(" Customer.cus_tel like '%{0}%' ", Common.ReplaceSqlQuote(pCustomerTel)));

            // Each condition is joined with " and " and placed after "where 1=1". With no filters
            // the query keeps only 1=1.
            if (_WhereList.Count > 0)
            {
                where = where + " and " + String.Join(" and ", _WhereList.ToArray());
            }

            // {0} holds extra select columns and {1} extra joins; both are passed empty. Because
            // of the inner join, customers with no invoice in range are left out. Distinct
            // collapses a customer with several invoices to one row.
            string _SQL = @"select distinct Customer._auto_id, Customer.cus_code, Customer.cus_name, Customer.cus_tel
                                                {0}

                                                from Customer
                                                inner join Invoice on Invoice.inv_cus_auto_id = Customer._auto_id
                                                {1}

                                                where 1=1
                                                {2}
                                                order by Customer._auto_id, Customer.cus_code, Customer.cus_name, Customer.cus_tel
                                                ";
            var _Sql = string.Format(_SQL, "", join, where);

            var aMainDataTable = Common.DBController.Fill(_Sql);
            aMainDataTable.Columns.Add("type_id", typeof(Int64));
            aMainDataTable.Columns.Add("type_name", typeof(String));
            aMainDataTable.Columns.Add("type_amount", typeof(decimal));

            // Clone copies the schema, including the three added columns, but no rows. It receives
            // four rows per customer.
            var _NewMainDataTable = aMainDataTable.Clone();

            // Each source row is used as a scratch row. Its category fields are overwritten, then
            // ItemArray copies its values into a new row of the new table. Three customers, for
            // example, give 12 rows and cost 1 + 12 queries.
            foreach (DataRow row in aMainDataTable.Rows)
            {
                Int64 _CustomerAutoID = Convert.ToInt64(memdb.main.GetValue(row, "_auto_id", -1));
                string _AmountDateWhere = "";
                // The same paydate window is applied to each sum, so amounts cover the same period
                // as the customer list. The customer text filters are not repeated here because
                // the customer id already fixes the customer.
                if (pUseDate)
                    _AmountDateWhere = string.Format(" and Invoice.inv_paydate >= '{0}' and Invoice.inv_paydate < '{1}' ", pStartDate.ToString("yyyy/MM/dd"), pEndDate.AddDays(1).ToString("yyyy/MM/dd"));

                // Sums the price field over the given table, joined to Invoice through the join
                // field, for this customer. With isnull, a customer with no matching rows gets
                // 0.00 instead of null. The price field can be an expression.
                Func<string, string, string, decimal> __CalculateAmountFunc = (pTableName, pPriceField, pJoinField) =>
                {
                    string _SQL1 = string.Format(@"select isnull(sum({1}),0.00) 
                                        from {0} 
                                        inner join Invoice on Invoice._auto_id = {2}
                                        where Invoice.inv_cus_auto_id = {3}
                                        {4} 
                                        ", pTableName, pPriceField, pJoinField, _CustomerAutoID, _AmountDateWhere);
                    decimal result = Common.DBController.ExecuteScalar<decimal>(_SQL1, 0.00m);
                    return result;
                };

                row["type_id"] = 1;
                row["type_name"] = "會藉";
                row["type_amount"] = __CalculateAmountFunc("CustomerMembership", "CustomerMembership.cme_price", "CustomerMembership.cme_inv_auto_id");
                _NewMainDataTable.Rows.Add(row.ItemArray);

                row["type_id"] = 2;
                row["type_name"] = "課程";
                row["type_amount"] = __CalculateAmountFunc("CourseRegister", "CourseRegister.cor_price", "CourseRegister.cor_inv_auto_id");
                _NewMainDataTable.Rows.Add(row.ItemArray);

                row["type_id"] = 3;
                row["type_name"] = "儲物櫃";
                row["type_amount"] = __CalculateAmountFunc("CustomerLocker", "CustomerLocker.clock_price", "CustomerLocker.clock_inv_auto_id");
                _NewMainDataTable.Rows.Add(row.ItemArray);

                row["type_id"] = 4;
                row["type_name"] = "貨品";
                // Product lines are priced as unit price times quantity before summing, so two
                // lines of 3 × 10 and 1 × 5 give 35.
                row["type_amount"] = __CalculateAmountFunc("CustomerProduct", "CustomerProduct.cpro_price * CustomerProduct.cpro_qty", "CustomerProduct.cpro_inv_auto_id");
                _NewMainDataTable.Rows.Add(row.ItemArray);
            }

            // The pivot replaces its earlier data with this view on each load.
            MainDataView = new System.Data.DataView(_NewMainDataTable);
            GetPivodFooterGrid().SetDataTable(MainDataView);
        }

        /// <summary>
        /// At startup the filter's date box is checked and Init sets the current month. The first
        /// load therefore covers this month's payments for all customers.
        /// </summary>
        public static void OnShowForm(string pCaption)
        {
            var _Grid = new CustomerGridReport();
            _Grid.GridViewCaption = pCaption;

            // 条件搜索控件
            var _Search = new DateFilter();
            _Search.Init();
            _Search.HideCoach();
            var _Now = Common.GetSystemStartDate().Date;

            _Grid.LoadData(_Search.UseDate, _Search.StartDate, _Search.EndDate, _Search.CustomerCode, _Search.CustomerName, _Search.CustomerTel, _Search.CoachName);

            _Search.OnSearch += new EventHandler((sender, e) =>
            {
                _Grid.LoadData(_Search.UseDate, _Search.StartDate, _Search.EndDate, _Search.CustomerCode, _Search.CustomerName, _Search.CustomerTel, _Search.CoachName);
                _Grid.FocusGrid();
            });

            OnShowForm(pCaption, _Grid, _Search);
        }

        public override void PrintPreview(bool pPreview)
        {
        }

        public override void ExportExcel(string pSheetName = "", DevExpress.Export.ExportType pType = DevExpress.Export.ExportType.Default)
        {
            // DataAware is passed regardless of the requested type.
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
