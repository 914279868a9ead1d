/*
 * Builds a DevExpress grid of flat invoice payments within a date range, with one grid row per
 * expense item and the invoice's own columns repeated on each row. The constructor fixes the
 * columns once through InitGrid. LoadData then queries the matching invoices, fetches each
 * invoice's FloorPlanExpense and FlatExpense rows, and merges them into one table that is bound
 * through MainDataView. OnShowForm pairs the grid with a FlatPaymentGridSearch panel, loads once
 * with the panel's default filters, and reloads each time the panel raises OnSearch.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;
using DevExpress.XtraGrid.Views.Grid;
using System.Data;
using DevExpress.Export;

namespace rental.Report
{
    public class FlatPaymentGridReport : GridReport
    {
        private System.ComponentModel.IContainer components = null;

        public FlatPaymentGridReport()
        {
            InitializeComponent();

            InitGrid();
        }

        /// <summary>
        /// Field names here must match the columns LoadData produces: the invoice query supplies
        /// the first eight, and LoadData adds the four item_ columns itself.
        /// </summary>
        public void InitGrid()
        {
            GridView aView = GetGridView();
                        
            Common.AddNewColumn(aView, "繳款日期", "inv_paydate", 120, DevExpress.Utils.FormatType.DateTime, "yyyy/MM/dd", DevExpress.Utils.HorzAlignment.Center);
            Common.AddNewColumn(aView, "收據編號", "inv_code", 120);
            Common.AddNewColumn(aView, "編號", "flat_code", 80);
            Common.AddNewColumn(aView, "租約號碼", "flat_contract", 120);
            Common.AddNewColumn(aView, "會員名稱", "cus_name", 120);
            Common.AddNewColumn(aView, "繳款方式", "method_name", 80);
            Common.AddNewColumn(aView, "支票編號", "inv_ref", 120);
            Common.AddNewColumn(aView, "備註", "inv_remark", 120);
            Common.AddNewColumn(aView, "日期", "item_date", 120, DevExpress.Utils.FormatType.DateTime, "yyyy/MM/dd", DevExpress.Utils.HorzAlignment.Center);
            Common.AddNewColumn(aView, "款項名稱", "item_name", 120);
            Common.AddNewColumn(aView, "款項類別", "item_type", 120);
            // Amounts show as whole numbers with thousands separators (n0), so 12345 displays as
            // 12,345.
            Common.AddNewColumn(aView, "費用", "item_amount", 100, DevExpress.Utils.FormatType.Numeric, "n0", DevExpress.Utils.HorzAlignment.Far);
        }

        /// <summary>
        /// Each call rebuilds the whole table from the database and replaces MainDataView, so
        /// repeated searches never pile up rows. Empty text filters are left out, but the
        /// payment-date range is always applied.
        /// </summary>
        public void LoadData(string pCaption, string pCode, string pContractNo, string pCustomerName, string pInvoiceCode, DateTime pStartDate, DateTime pEndDate)
        {
            // Line breaks in the caption become spaces, and a literal {r} marker becomes a line
            // break, so "A{r}B" shows on two lines.
            GridViewCaption = string.Format("{0}", pCaption.Replace("\r\n", " ").Replace("{r}", "\r\n"));

            List<string> aWhereList = new List<string>();
            // Text filters are substring matches (like '%value%'), and each value goes through
            // Common.ReplaceSqlQuote before it is placed in the statement.
            if (!string.IsNullOrEmpty(pCode))
                aWhereList.Add(string.Format(" flat_code like '%{0}%' ", Common.ReplaceSqlQuote(pCode)));
            if (!string.IsNullOrEmpty(pCustomerName))
                aWhereList.Add(string.Format(" cus_name like '%{0}%' ", Common.ReplaceSqlQuote(pCustomerName)));
            if (!string.IsNullOrEmpty(pContractNo))
                aWhereList.Add(string.Format(" flat_contract like '%{0}%' ", Common.ReplaceSqlQuote(pContractNo)));
            if (!string.IsNullOrEmpty(pInvoiceCode))
                aWhereList.Add(string.Format(" inv_code like '%{0}%' ", Common.ReplaceSqlQuote(pInvoiceCode)));
            // The upper bound is exclusive and one day past pEndDate, so an end date D gives
            // inv_paydate < D + 1 day, and payments at any time on D are included. Only the date
            // part of each picker value is used.
            aWhereList.Add(string.Format(" (inv_paydate >= '{0}' and inv_paydate < '{1}') ", pStartDate.ToString("yyyy/MM/dd"), pEndDate.AddDays(1).ToString("yyyy/MM/dd")));

            string aWhereOP = "";
            // The list always holds the date clause, so in practice the where part is never empty.
            if (aWhereList.Count > 0)
            {
                aWhereOP = " where " + string.Join(" and ", aWhereList.ToArray());
            }

            // An invoice must have a flat (inner join) to appear. A missing payment method or
            // customer only leaves method_name or cus_name null and does not drop the invoice.
            string aSQL = string.Format(@"select Invoice.*
                                            , Flat.flat_code, Flat.flat_contract, flat_paidtype
                                            , Listings.lst_name as method_name
                                            , Customer.cus_name
                                            from Invoice
                                            inner join Flat on Flat._auto_id = Invoice.inv_flat_auto_id
                                            left join Listings on Listings._auto_id = Invoice.inv_method_auto_id 
                                            left join Customer on Customer._auto_id = Flat.flat_cus_auto_id
                                            " + aWhereOP + @"
                                            order by inv_code");

            DataTable aTempTable = Common.DBController.Fill(aSQL);
            // The item columns are added after the fill so that Clone below gives the grid table
            // both the invoice columns and the item columns.
            aTempTable.Columns.Add("item_date", typeof(DateTime));
            aTempTable.Columns.Add("item_name", typeof(string));
            aTempTable.Columns.Add("item_type", typeof(string));
            aTempTable.Columns.Add("item_amount", typeof(decimal));

            // Clone copies only the schema. Rows are added solely for expense items, so an invoice
            // with no FloorPlanExpense or FlatExpense rows does not appear in the grid at all.
            DataTable aGridTable = aTempTable.Clone();
            foreach (DataRow aRow in aTempTable.Rows)
            {
                long aInvoiceAutoID = Convert.ToInt64(aRow["_auto_id"]);
                int aPaidType = Convert.ToInt32(aRow["flat_paidtype"]);
                string aPaidTypeCaption = Common.GetPaidTypeCaption((PaidType)aPaidType);

                DataTable aExpenseTable = Common.DBController.Fill(string.Format("select FloorPlanExpense.* from FloorPlanExpense where flx_inv_auto_id = {0}", aInvoiceAutoID));
                foreach (DataRow aExpenseRow in aExpenseTable.Rows)
                {
                    DataRow aGridRow = aGridTable.NewRow();
                    // Each item row starts as a copy of its invoice row, which is why the invoice
                    // fields repeat on every item line.
                    aGridRow.ItemArray = aRow.ItemArray;
                    aGridRow["item_date"] = Convert.ToDateTime(aExpenseRow["flx_datetime"]);
                    int aType = Convert.ToInt32(aExpenseRow["flx_type"]);
                    // flx_type 1 is named with the caption of the flat's paid type and 2 with a
                    // fixed label; any other value leaves item_name empty.
                    if (aType == 1)
                    {
                        aGridRow["item_name"] = aPaidTypeCaption;
                    }
                    else if (aType == 2)
                    {
                        aGridRow["item_name"] = "按金";
                    }
                    // All FloorPlanExpense rows share this one bracketed type label.
                    aGridRow["item_type"] = "[租金]";
                    aGridRow["item_amount"] = Convert.ToDecimal(aExpenseRow["flx_price"]);

                    aGridTable.Rows.Add(aGridRow);
                }

                // A left join brings in each FlatExpense row's account name, so rows whose account
                // does not exist are still kept.
                DataTable aGridExpenseTable = Common.DBController.Fill(string.Format(@"select FlatExpense.*, Account.acc_name from FlatExpense left join Account on Account._auto_id = FlatExpense.exp_acc_auto_id where exp_inv_auto_id = {0}", aInvoiceAutoID));
                foreach (DataRow aExpenseRow in aGridExpenseTable.Rows)
                {
                    DataRow aGridRow = aGridTable.NewRow();
                    aGridRow.ItemArray = aRow.ItemArray;
                    aGridRow["item_date"] = Convert.ToDateTime(aExpenseRow["exp_date"]);
                    aGridRow["item_name"] = aExpenseRow["exp_remark"];
                    // An account id above -1 shows the joined acc_name; -1 or lower shows a fixed
                    // bracketed label instead.
                    if (Convert.ToInt32(aExpenseRow["exp_acc_auto_id"]) > -1)
                    {
                        aGridRow["item_type"] = aExpenseRow["acc_name"];
                    }
                    else
                    {
                        aGridRow["item_type"] = "[優惠及收費]";
                    }
                    aGridRow["item_amount"] = Convert.ToDecimal(aExpenseRow["exp_amount"]);

                    aGridTable.Rows.Add(aGridRow);
                }
            }

            MainDataView = new DataView(aGridTable);
            // Sorting by item_date within inv_code interleaves the two expense sources by date
            // under each invoice, whereas the SQL order only groups rows by invoice.
            MainDataView.Sort = "inv_code, item_date";
            GetGrid().DataSource = MainDataView;
        }

        /// <summary>
        /// The first LoadData uses the panel's defaults: empty text filters and the month ending on
        /// the database's current date.
        /// </summary>
        public static void OnShowForm(string pCaption)
        {
            FlatPaymentGridReport aGrid = new FlatPaymentGridReport();
            FlatPaymentGridSearch aSearch = new FlatPaymentGridSearch();

            DateTime systemDate = Common.GetSystemStartDate().Date;
            aGrid.LoadData(pCaption, aSearch.Code, aSearch.ContractNo, aSearch.CustomerName, aSearch.InvoiceCode, aSearch.StartDate, aSearch.EndDate);

            aSearch.OnSearch += delegate
            {
                // This runs inside the panel's click handler before it clears its text boxes, so
                // it reads the values the user typed.
                aGrid.LoadData(pCaption, aSearch.Code, aSearch.ContractNo, aSearch.CustomerName, aSearch.InvoiceCode, aSearch.StartDate, aSearch.EndDate);
                aGrid.FocusGrid();
            };

            GridReport.OnShowForm(pCaption, aGrid, aSearch, false, false, false);
        }

        #region Print & Export

        public override void PrintPreview(bool pPreview)
        {
        }

        public override void ExportExcel(string pSheetName = "", ExportType pType = ExportType.Default)
        {
            // The pType argument is ignored, so exports always use DataAware.
            base.ExportExcel(pSheetName, ExportType.DataAware);
        }

        #endregion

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
