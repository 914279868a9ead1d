/*
 * Builds and shows a grid report with one row per flat and customer, drawn from plan expense rows
 * whose invoice id is at or below -1, with counts, sums, other expenses, the latest invoice and
 * the earliest such plan entry. OnShowForm creates the grid and the button toolbar, loads data,
 * registers each grid column as a template placeholder, and wires the toolbar events so the pay,
 * record and contract actions reload the grid afterwards. Template clicks fill the chosen
 * template's text from the focused row and copy it to the clipboard.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.Data;
using System.Drawing;

using memdb.controls;
using rental;
using rental.Master;

using static IxraFen.General.Message;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.Export;
using DevExpress.Utils;
using DevExpress.XtraGrid.Columns;

namespace rental.Report
{
    public partial class FlatOutstandingGridReport : GridReport
    {
        public FlatOutstandingGridReport()
        {
            this.InitializeComponent();
            this.InitGrid();
        }

        /// <summary>
        /// Field names here must match the DataTable columns that LoadData builds, and OnShowForm
        /// turns each FieldName into a template key, so renaming a field also changes the
        /// placeholders templates can use.
        /// </summary>
        public void InitGrid()
        {
            GridView _Grid = this.GetGridView();

            Common.AddNewColumn(_Grid, "編號", "code", 80, FormatType.None, "", HorzAlignment.Near);
            Common.AddNewColumn(_Grid, "租約編號", "contract_no", 120, FormatType.None, "", HorzAlignment.Near);
            Common.AddNewColumn(_Grid, "會員名稱", "cus_name", 100, FormatType.None, "", HorzAlignment.Near);
            Common.AddNewColumn(_Grid, "會員電話", "cus_tel", 150, FormatType.None, "", HorzAlignment.Near);
            Common.AddNewColumn(_Grid, "會員電郵", "cus_email", 180, FormatType.None, "", HorzAlignment.Near);
            Common.AddNewColumn(_Grid, "欠款次數", "total_count", 90, FormatType.Numeric, "n0", HorzAlignment.Far);
            Common.AddNewColumn(_Grid, "總欠款", "total_amount", 90, FormatType.Numeric, "n0", HorzAlignment.Far);
            Common.AddNewColumn(_Grid, "其他款項", "other_expense", 90, FormatType.Numeric, "n0", HorzAlignment.Far);
            // The returned column is kept so the grand total can be shaded light gray, setting it
            // apart from the other amounts.
            GridColumn _GridColumnGrandTotal = Common.AddNewColumn(_Grid, "所有總款項", "grand_total", 100, FormatType.Numeric, "n0", HorzAlignment.Far);
            _GridColumnGrandTotal.AppearanceCell.BackColor = Color.LightGray;
            _GridColumnGrandTotal.AppearanceCell.Options.UseBackColor = true;

            Common.AddNewColumn(_Grid, "最近租金金額", "pay_amount", 120, FormatType.Numeric, "n0", HorzAlignment.Far);
            Common.AddNewColumn(_Grid, "最近租金日期", "pay_date", 120, FormatType.DateTime, "yyyy/MM/dd", HorzAlignment.Center);

            Common.AddNewColumn(_Grid, "上次繳款編號", "last_code", 120, FormatType.None, "", HorzAlignment.Near);
            Common.AddNewColumn(_Grid, "上次繳款日期", "last_date", 120, FormatType.DateTime, "yyyy/MM/dd", HorzAlignment.Center);
            Common.AddNewColumn(_Grid, "上次繳款金額", "last_amount", 120, FormatType.Numeric, "n0", HorzAlignment.Far, true);
            Common.AddNewColumn(_Grid, "上次繳款方式", "last_type", 120, FormatType.None, "", HorzAlignment.Near);

        }

        /// <summary>
        /// Rebuilds the whole table from the database and rebinds it; every toolbar handler in
        /// OnShowForm calls it again with the same caption to refresh the grid.
        /// </summary>
        public void LoadData(string pCaption)
        {
            // Line breaks are flattened first and {r} is expanded afterwards, so "A\r\nB{r}C"
            // becomes "A B" then a new line then "C"; in the reverse order the inserted breaks
            // would be flattened too.
            this.GridViewCaption = string.Format("{0}", pCaption.Replace("\r\n", " ").Replace("{r}", "\r\n"));

            // Groups plan expense rows with invoice id at or below -1 by flat and customer
            // details; the inner joins drop flats lacking a customer or such rows, and the having
            // clause drops groups whose prices are all null, since count skips nulls.
            string _S = @"select FloorPlanExpense.flx_flat_auto_id
                            , Flat.flat_contract as contract_no, Flat.flat_code as code, Flat.flat_cus_auto_id
                            , Flat.flat_ref as ref_no
                            , Customer.cus_name, Customer.cus_tel, Customer.cus_email 
                            , isnull(count(FloorPlanExpense.flx_price),0) as total_count 
                            , isnull(sum(FloorPlanExpense.flx_price),0) as total_amount
                            from Customer
                            inner join Flat on Customer._auto_id = Flat.flat_cus_auto_id
                            inner join FloorPlanExpense on Flat._auto_id = FloorPlanExpense.flx_flat_auto_id

                            where FloorPlanExpense.flx_inv_auto_id <= -1 
                            group by FloorPlanExpense.flx_flat_auto_id, Flat.flat_contract, Flat.flat_code, Flat.flat_cus_auto_id, Flat.flat_ref, Customer.cus_name, Customer.cus_tel, Customer.cus_email
                            having count(FloorPlanExpense.flx_price) > 0
                            order by FloorPlanExpense.flx_flat_auto_id, Flat.flat_contract, Flat.flat_code, Flat.flat_cus_auto_id, Flat.flat_ref, Customer.cus_name, Customer.cus_tel, Customer.cus_email";

            DataTable _Data = Common.DBController.Fill(_S);

            // These columns are not returned by the query; they are added so the loop below can
            // fill them and the grid can bind to them.
            _Data.Columns.Add("other_expense", typeof(decimal));
            _Data.Columns.Add("last_code", typeof(string));
            _Data.Columns.Add("last_date", typeof(DateTime));
            _Data.Columns.Add("last_type", typeof(string));
            _Data.Columns.Add("last_amount", typeof(decimal));
            _Data.Columns.Add("pay_amount", typeof(decimal));
            _Data.Columns.Add("pay_date", typeof(DateTime));
            _Data.Columns.Add("grand_total", typeof(decimal));
            // The DataTable computes this itself, so it follows each assignment to other_expense;
            // for example total_amount 3000 and other_expense 500 show 3500.
            _Data.Columns["grand_total"].Expression = "total_amount + other_expense";

            // Each flat row costs three more queries: its latest invoice, its other expenses with
            // invoice id at or below -1, and its earliest matching plan entry.
            foreach (DataRow _Row in _Data.Rows)
            {
                long _CusId = Convert.ToInt64(_Row["flat_cus_auto_id"]);
                long _FlatId = Convert.ToInt64(_Row["flx_flat_auto_id"]);

                // Picks the newest invoice for this customer and flat by pay date, with the
                // timestamp breaking ties between invoices on the same day.
                DataTable _PaidData = Common.DBController.Fill(string.Format(@"select top 1 Invoice.*, Listings.lst_name from Invoice
                                                                                        left join Listings on Listings._auto_id = Invoice.inv_method_auto_id
                                                                                        where Invoice.inv_cus_auto_id = {0} and Invoice.inv_flat_auto_id = {1}
                                                                                        order by inv_paydate desc, inv_timestamp desc", _CusId, _FlatId));

                // Set to 0 before the expense lookup so grand_total is not left evaluating against
                // a null other_expense.
                _Row["other_expense"] = 0;
                if (_PaidData.Rows.Count > 0)
                {
                    _Row["last_code"] = _PaidData.Rows[0]["inv_code"];
                    _Row["last_date"] = _PaidData.Rows[0]["inv_paydate"];
                    _Row["last_type"] = _PaidData.Rows[0]["lst_name"];
                    _Row["last_amount"] = _PaidData.Rows[0]["inv_payamount"];
                }
                else
                {
                    // With no invoice the text and amount columns get neutral values, while
                    // last_date stays DBNull and shows blank.
                    _Row["last_code"] = "";
                    _Row["last_type"] = "";
                    _Row["last_amount"] = 0;
                }

                // isnull turns an empty sum into 0, so this query returns one row with a number
                // even when the flat has no matching expenses.
                DataTable _Expense = Common.DBController.Fill(string.Format(@"select isnull(sum(FlatExpense.exp_amount),0) as total_amount from FlatExpense
                                                                                        where FlatExpense.exp_flat_auto_id = {0}
                                                                                        and FlatExpense.exp_inv_auto_id <= -1
                                                                                        ", _FlatId));
                if (_Expense.Rows.Count > 0)
                {
                    _Row["other_expense"] = _Expense.Rows[0]["total_amount"];
                }

                // Earliest matching plan entry by date, then type, supplies the pay amount and
                // date; without one pay_amount is 0 and pay_date stays DBNull.
                DataTable _Plan = Common.DBController.Fill(string.Format(@"select top 1 * from FloorPlanExpense where flx_flat_auto_id = {0} and flx_inv_auto_id <= -1 order by flx_datetime, flx_type", _FlatId));
                if (_Plan.Rows.Count > 0)
                {
                    _Row["pay_amount"] = _Plan.Rows[0]["flx_price"];
                    _Row["pay_date"] = _Plan.Rows[0]["flx_datetime"];
                }
                else
                {
                    _Row["pay_amount"] = 0;
                }
            }

            // The view's sort by customer name, code and contract number replaces the SQL order in
            // what the grid shows.
            this.MainDataView = new DataView(_Data);
            this.MainDataView.Sort = "cus_name, code, contract_no";
            this.GetGrid().DataSource = MainDataView;
        }

        /// <summary>
        /// The grid and toolbar created here are captured by every handler below, so all actions
        /// work on the same grid for the life of the form.
        /// </summary>
        public static void OnShowForm(string pCaption)
        {
            FlatOutstandingGridReport _Grid = new FlatOutstandingGridReport();
            FlatOutstandingButtonSearch _Search = new FlatOutstandingButtonSearch();

            _Grid.LoadData(pCaption);

            GridView _GridView = _Grid.GetGridView();
            _Search.ClearKeyValue();
            // Each grid column becomes a template key named by its field with its caption as
            // label; today and now are added as two extra keys filled in at copy time.
            foreach (GridColumn _Col in _GridView.Columns)
            {
                _Search.AddKeyValue(_Col.FieldName, _Col.Caption);
            }
            _Search.AddKeyValue("today", "今日日期");
            _Search.AddKeyValue("now", "現在時間");

            _Search.InvoiceClicked += (sender, e) =>
            {
                // Opens the invoice listing with the payment-record arguments and the flat filter
                // shown, then reloads the grid once that call returns.
                ButtonClickArgs _Args = new ButtonClickArgs(null, null, null, null, null, null, null);
                _Args.Args = new InvoiceEdit.InvoiceArgs("繳款記錄", 2, -1, true, ExpenseType.Normal);
                _Args.Args.ShowFlatFilter = true;
                InvoiceEdit.OnShowListingType(sender, _Args, EventType.Flat, -1, "");

                _Grid.LoadData(pCaption);
            };

            _Search.InvoiceEditClicked += (sender, e) =>
            {
                // GetDataRow gives null when no data row is focused, so nothing happens on an
                // empty grid; otherwise the focused flat's id opens the edit form, and the grid
                // reloads only when the form reports a save.
                DataRow _Row = _Grid.GetGridView().GetDataRow(_Grid.GetGridView().FocusedRowHandle);
                if (_Row != null)
                {
                    long _Id = Convert.ToInt64(_Row["flx_flat_auto_id"]);
                    bool _Save = InvoiceEdit.ShowEditForm(null, 2, _Id, EventType.Flat);
                    if (_Save)
                    {
                        _Grid.LoadData(pCaption);
                    }
                }
            };

            _Search.ContractClicked += (sender, e) =>
            {
                // The contract listing runs first, then the grid is reloaded to pick up any
                // changes made there.
                FloorPlanContractEdit.OnShowListing(sender, null, EventType.Flat);
                _Grid.LoadData(pCaption);
            };

            _Search.TemplateClicked += (sender, e) =>
            {
                // The time comes from the database rather than the local clock and feeds the today
                // and now placeholders below.
                DateTime _Now = Common.DBController.GetSystemDateTime();
                DataRow _Row = _Grid.GetGridView().GetDataRow(_Grid.GetGridView().FocusedRowHandle);
                if (_Row != null)
                {
                    // e.Row carries the clicked template, and its tmp_content text is what gets
                    // filled in and copied.
                    string _CopyContent = e.Row["tmp_content"].ToString();

                    // Walks every DataTable column, including ones not shown in the grid such as
                    // flat_cus_auto_id and ref_no, so their placeholders resolve as well.
                    foreach (DataColumn _Col in _Row.Table.Columns)
                    {
                        // Replace is case-sensitive, so a template must write the key in lower
                        // case, such as {cus_name}, for it to match.
                        string _Key = "{" + _Col.ColumnName.ToLower() + "}";
                        string _Value = "";

                        // A null value leaves _Value empty, so the placeholder is removed rather
                        // than left in the text; dates print as yyyy/MM/dd, decimals with two
                        // places (1234.5 gives 1,234.50), and int or long values with none.
                        if (!_Row.IsNull(_Col.ColumnName))
                        {
                            if (_Col.DataType == typeof(DateTime))
                            {
                                _Value = Convert.ToDateTime(_Row[_Col.ColumnName]).ToString("yyyy/MM/dd");
                            }
                            else if (_Col.DataType == typeof(decimal))
                            {
                                _Value = Convert.ToDecimal(_Row[_Col.ColumnName]).ToString("n2");
                            }
                            else if (_Col.DataType == typeof(int) || _Col.DataType == typeof(long))
                            {
                                _Value = Convert.ToDecimal(_Row[_Col.ColumnName]).ToString("n0");
                            }
                            else
                                _Value = _Row[_Col.ColumnName].ToString();
                        }

                        _CopyContent = _CopyContent.Replace(_Key, _Value);
                    }

                    // Column keys are replaced first; the two time keys then use the database time
                    // read at the start of the handler.
                    _CopyContent = _CopyContent.Replace("{today}", _Now.ToString("yyyy/MM/dd"));
                    _CopyContent = _CopyContent.Replace("{now}", _Now.ToString("HH:mm"));
                    // Copies the filled text as Unicode, then a success message names the
                    // template's caption.
                    Clipboard.SetText(_CopyContent, TextDataFormat.UnicodeText);

                    Common.ShowMessage(string.Format("{0} 已複製到剪貼薄。", e.Caption), MessageType.Success);
                }
            };

            // The last callback receives key events; with Alt held, digits 1 to 9 run templates 0
            // to 8, so Alt+3 runs the third template.
            GridReport.OnShowForm(pCaption, _Grid, _Search, false, false, false
                , (pEvent) =>
                {
                    if (pEvent.Alt)
                    {
                        if (pEvent.KeyCode == Keys.D1)
                            _Search.ExecuteTemplate(0);
                        else if (pEvent.KeyCode == Keys.D2)
                            _Search.ExecuteTemplate(1);
                        else if (pEvent.KeyCode == Keys.D3)
                            _Search.ExecuteTemplate(2);
                        else if (pEvent.KeyCode == Keys.D4)
                            _Search.ExecuteTemplate(3);
                        else if (pEvent.KeyCode == Keys.D5)
                            _Search.ExecuteTemplate(4);
                        else if (pEvent.KeyCode == Keys.D6)
                            _Search.ExecuteTemplate(5);
                        else if (pEvent.KeyCode == Keys.D7)
                            _Search.ExecuteTemplate(6);
                        else if (pEvent.KeyCode == Keys.D8)
                            _Search.ExecuteTemplate(7);
                        else if (pEvent.KeyCode == Keys.D9)
                            _Search.ExecuteTemplate(8);
                    }
                });
        }

        public override void PrintPreview(bool pPreview)
        {
        }

        /// <summary>
        /// The pType passed in is not used; the export is always data-aware, and only the sheet
        /// name is passed through.
        /// </summary>
        public override void ExportExcel(string pSheetName = "", ExportType pType = ExportType.Default)
        {
            base.ExportExcel(pSheetName, ExportType.DataAware);

        }
    }
}
