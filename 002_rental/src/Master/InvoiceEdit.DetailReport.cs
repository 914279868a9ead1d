/*
 * Builds and shows a modal report window for invoice data, in one of four layouts chosen by the
 * ReportTypeArgs passed with the button click. The static handler wires a search panel, a main
 * grid and a footer into an editform. The footer is a totals GridFooterControl, or for the
 * outstanding report a second grid of details for the selected flat. Every search or reload runs
 * the ReloadDataRequest lambda, which turns the search fields into SQL conditions, picks a query
 * by report type, fills a DataTable and adds computed columns or rows before binding it. Columns,
 * footer totals and buttons are registered after that handler is attached, and ShowDialog keeps
 * the method running until the window closes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using rental.General;


using rental.Report;

namespace rental.Master
{
    public partial class InvoiceEdit
        : UserControl
    {
        /// <summary>
        /// Entry point for the report button; e.Args must carry a ReportTypeArgs whose Type selects
        /// InvoiceGL, InvoiceTotalGrouping, InvoiceBalanceDetails or InvoiceOutstanding. The search
        /// panel, both grids and the footer control are captured by the lambdas below, so they
        /// share state for the life of the dialog. A Type outside these four gets only the common
        /// expense query and the shared columns.
        /// </summary>
        public static void OnShowInvoiceDetailReport(object sender, memdb.controls.ButtonClickArgs e)
        {
            var _Search = new Master.InvoiceSearchPanel();
            var _FooterControl = new General.GridFooterControl();
            var _FooterGirdControl = new memdb.controls.grid();
            // This height matters only for the outstanding report, where this grid becomes the
            // dialog footer instead of the totals control.
            _FooterGirdControl.Height = 180;
            // The as cast gives null for any other Args type, and every later Type check reads
            // from it, so callers must pass a ReportTypeArgs.
            var _ReportTypeArgs = e.Args as ReportTypeArgs;

            _Search.ShowReportYearMonthGroup();

            // Only the GL report filters on a start-to-end month range; the other reports hide the
            // end year, and their query branches recompute the end from the start month.
            if (_ReportTypeArgs.Type != rental.Report.ReportType.InvoiceGL)
                _Search.HideReportEndYear();

            var _Grid = new memdb.controls.grid();

            // The outstanding report lists flats rather than expense lines, so the expense group
            // filter is hidden, the date caption changes and an extra list is set up on the search
            // panel.
            if (_ReportTypeArgs.Type == rental.Report.ReportType.InvoiceOutstanding)
            {
                _Search.HideExpenseGroup();
                _Search.SetDateCaption("催繳日期:");
                _Search.SetUpOtherList("催繳單款式:", null, "", "");

                // Each change of selected row refreshes the footer grid through
                // ReloadOutstandingDetailGrid, using the data row now under the cursor.
                _Grid.SelectedRowChanged += (sender2, e2) =>
                {
                    ReloadOutstandingDetailGrid(_FooterGirdControl, _Grid.GetDataRow());
                };
            }
            
            // Searching only triggers the grid's reload request, so all query building lives in
            // the ReloadDataRequest handler below.
            _Search.OnSearch += (sender2, e2) =>
            {
                _Grid.ReloadData();
            };

            // Rebuilds the whole result on every reload: filter conditions first, then the
            // report's query, then in-memory columns and rows, then binding to the grid and
            // footer.
            _Grid.ReloadDataRequest += (sender2, e2) =>
            {
                var where = "";
                // tmp collects conditions that are joined with and; when no filter is set it stays
                // empty and no extra condition is added.
                var tmp = new List<string>();

                // For the id pickers (area, owner, group), -1 means nothing is selected and no
                // condition is added.
                if (_Search.AreaAutoID != -1)
                    tmp.Add(string.Format(" Flat.flat_blg_auto_id = '{0}' ", _Search.AreaAutoID));

                // Text filters pass through Common.ReplaceSqlQuote before being placed in the SQL.
                // Floor, block and number must match exactly, while code, contract, invoice code
                // and cheque match by prefix with like.
                if (!string.IsNullOrEmpty(_Search.Floor))
                    tmp.Add(string.Format(" Flat.flat_floor = '{0}' ", Common.ReplaceSqlQuote(_Search.Floor)));

                if (!string.IsNullOrEmpty(_Search.Block))
                    tmp.Add(string.Format(" Flat.flat_block = '{0}' ", Common.ReplaceSqlQuote(_Search.Block)));

                if (!string.IsNullOrEmpty(_Search.Number))
                    tmp.Add(string.Format(" Flat.flat_number = '{0}' ", Common.ReplaceSqlQuote(_Search.Number)));

                if (!string.IsNullOrEmpty(_Search.Code))
                    tmp.Add(string.Format(" Flat.flat_code like '{0}%' ", Common.ReplaceSqlQuote(_Search.Code)));

                if (!string.IsNullOrEmpty(_Search.Contract))
                    tmp.Add(string.Format(" Flat.flat_contract like '{0}%' ", Common.ReplaceSqlQuote(_Search.Contract)));

                if (!string.IsNullOrEmpty(_Search.InvoiceCode2))
                    tmp.Add(string.Format(" inv_code like '{0}%' ", Common.ReplaceSqlQuote(_Search.InvoiceCode2)));

                if (!string.IsNullOrEmpty(_Search.Cheque))
                    tmp.Add(string.Format(" inv_ref like '{0}%' ", Common.ReplaceSqlQuote(_Search.Cheque)));

                if (_Search.OwnerAutoID2 != -1)
                    tmp.Add(string.Format(" Flat.flat_own_auto_id = '{0}' ", _Search.OwnerAutoID2));

                if (_Search.GroupAutoID != -1)
                    tmp.Add(string.Format(" exp_grp_auto_id = '{0}' ", _Search.GroupAutoID));

                var start = _Search.StartYearMonth.Date;
                // end is the end month plus one month and is used as an exclusive upper bound, so
                // the whole end month is covered: with May as the end month, dates must fall
                // before the same day of June.
                var end = _Search.EndYearMonth.AddMonths(1).Date;
                var orderby = "";
                var additionCols = "";

                if (_ReportTypeArgs.Type == rental.Report.ReportType.InvoiceGL)
                {
                    // GL filters on the expense date over the full chosen range.
                    tmp.Add(string.Format(" exp_date >= '{0}' and exp_date < '{1}'",
                                              start.ToString("yyyy/MM/dd"),
                                              end.ToString("yyyy/MM/dd")));

                    // Ordering by flat_code first keeps each flat's expense lines together in the
                    // grid.
                    orderby = " order by  flat_code, exp_date, acc_name, exp_amount";
                }
                else if (_ReportTypeArgs.Type == rental.Report.ReportType.InvoiceTotalGrouping)
                {
                    // TotalGrouping covers a single month: end is reset to the start month plus
                    // one, and EndYearMonth is ignored.
                    end = _Search.StartYearMonth.AddMonths(1).Date;
                    tmp.Add(string.Format(" exp_date >= '{0}' and exp_date < '{1}'",
                                              start.ToString("yyyy/MM/dd"),
                                              end.ToString("yyyy/MM/dd")));

                    // The grouping pass below relies on this order, since it flips the band colour
                    // whenever flat_code changes from one row to the next.
                    orderby = " order by  flat_code, acc_name, exp_date";
                }
                else if (_ReportTypeArgs.Type == rental.Report.ReportType.InvoiceBalanceDetails)
                {
                    end = _Search.StartYearMonth.AddMonths(1).Date;
                    // BalanceDetails also covers one month but filters on the invoice pay date
                    // rather than the expense date.
                    tmp.Add(string.Format(" inv_paydate >= '{0}' and inv_paydate < '{1}'",
                                              start.ToString("yyyy/MM/dd"),
                                              end.ToString("yyyy/MM/dd")));

                    // Sorting by flat_code then inv_code keeps each invoice's lines together,
                    // which the balance loop needs to number invoice groups and toggle colours.
                    orderby = " order by  flat_code, inv_code, acc_name, exp_date";

                    // expense is the invoice's net total, exp_amount minus exp_deduct summed over
                    // its FlatExpense rows, or 0 when it has none; finalbalance and the balance
                    // row check both read it.
                    additionCols = ", isnull((select sum(exp_amount - exp_deduct) as expense from FlatExpense where FlatExpense.exp_inv_auto_id=Invoice._auto_id),0) as expense";

                    // Keeps only rows whose invoice code compares greater than the empty string,
                    // i.e. rows that have a non-empty code.
                    tmp.Add(string.Format(" inv_code > '' ", _Search.GroupAutoID));
                }
                else if (_ReportTypeArgs.Type == rental.Report.ReportType.InvoiceOutstanding)
                {
                    // The outstanding report adds no date condition here; its current month window
                    // is taken from the database clock further down.
                    orderby = " order by  flat_code";
                }

                // where starts with and because each query already has its own where clause
                // (exp_enabled = 1, inv_enabled = 1 or 1=1).
                if (tmp.Count > 0)
                {
                    where = " and " + string.Join(" and ", tmp.ToArray());
                }

                // Default query: one row per enabled FlatExpense. Inner joins drop expenses with
                // no account, account group or flat, while the left join to Invoice keeps
                // uninvoiced expenses with null invoice fields. row_group is a placeholder later
                // filled for colour bands, and {2} adds the extra expense column only for
                // BalanceDetails.
                var cmd = string.Format(@"select FlatExpense.*
                                                , Flat.flat_code, Flat.flat_contract, Flat.flat_floor, Flat.flat_block, Flat.flat_number
                                                , Building.blg_name, Building.blg_address
                                                , [User].usr_name, [Listings].lst_name as pay_method
                                                , Invoice.inv_code, Invoice.inv_date, Invoice.inv_paydate, Invoice.inv_payamount, Invoice.inv_grp_auto_id, Invoice.inv_flat_auto_id
                                                , Account.acc_name
                                                , AccountGroup.grp_name, AccountGroup.grp_code, AccountGroup.grp_accname
                                                , [Owner].own_name
                                                , '' as row_group
                                                {2}
                                                from [FlatExpense]
                                                left join Invoice on [FlatExpense].exp_inv_auto_id = Invoice._auto_id
                                                inner join [Account] on [Account]._auto_id = [FlatExpense].exp_acc_auto_id
                                                inner join [AccountGroup] on [AccountGroup]._auto_id = [Account].acc_grp_auto_id
                                                inner join Flat on Flat._auto_id = FlatExpense.exp_flat_auto_id
                                                left join Building on Building._auto_id = Flat.flat_blg_auto_id
                                                left join Customer on Customer._auto_id = Flat.flat_cus_auto_id
                                                left join [Owner] on [Owner]._auto_id = Flat.flat_own_auto_id
                                                left join [User] on [User]._auto_id = Invoice.inv_usr_auto_id
                                                left join [Listings] on [Listings]._auto_id = Invoice.inv_method_auto_id
                                                where exp_enabled = 1
                                                {0}
                                                {1} ", where, orderby, additionCols);

                if (_ReportTypeArgs.Type == rental.Report.ReportType.InvoiceBalanceDetails)
                {
                    // BalanceDetails starts from Invoice instead, so each enabled invoice of a
                    // flat appears even without expense lines; those rows then have null expense,
                    // account and group fields.
                    cmd = string.Format(@"select FlatExpense.*
                                                , Flat.flat_code, Flat.flat_contract, Flat.flat_floor, Flat.flat_block, Flat.flat_number
                                                , Building.blg_name, Building.blg_address
                                                , [User].usr_name, [Listings].lst_name as pay_method
                                                , Invoice.inv_code, Invoice.inv_date, Invoice.inv_paydate, Invoice.inv_payamount, Invoice.inv_grp_auto_id, Invoice.inv_flat_auto_id
                                                , Account.acc_name
                                                , AccountGroup.grp_name, AccountGroup.grp_code, AccountGroup.grp_accname
                                                , [Owner].own_name
                                                , '' as row_group
                                                {2}
                                                from [Invoice]
                                                left join [FlatExpense] on [FlatExpense].exp_inv_auto_id = Invoice._auto_id
                                                left join [Account] on [Account]._auto_id = [FlatExpense].exp_acc_auto_id
                                                left join [AccountGroup] on [AccountGroup]._auto_id = [Account].acc_grp_auto_id
                                                inner join Flat on Flat._auto_id = Invoice.inv_flat_auto_id
                                                left join Building on Building._auto_id = Flat.flat_blg_auto_id
                                                left join Customer on Customer._auto_id = Flat.flat_cus_auto_id
                                                left join [Owner] on [Owner]._auto_id = Flat.flat_own_auto_id
                                                left join [User] on [User]._auto_id = Invoice.inv_usr_auto_id
                                                left join [Listings] on [Listings]._auto_id = Invoice.inv_method_auto_id
                                                where inv_enabled = 1
                                                {0}
                                                {1} ", where, orderby, additionCols);
                }
                else if (_ReportTypeArgs.Type == rental.Report.ReportType.InvoiceOutstanding)
                {
                    // Today and the current month come from the database server's time, not the
                    // local clock.
                    var now = Common.DBController.GetSystemDateTime();
                    var d = now.Date;
                    var current_month = new DateTime(d.Year, d.Month, 1);
                    // current_month to next_month is a half-open range covering the calendar month
                    // that contains today.
                    var next_month = current_month.AddMonths(1);

                    // One row per flat. total_expense sums all its expenses, total_paid only those
                    // linked to an invoice (exp_inv_auto_id > 0) and total_payment the invoice pay
                    // amounts; the two _current sums repeat the expense and paid sums for this
                    // month. last_days counts days from the latest pay date to today (null with no
                    // invoice), and last_paid is that invoice's amount.
                    cmd = string.Format(@"select Flat.*
                                                , Building.blg_name, Building.blg_address
                                                , [Owner].own_name
                                                , [Customer].cus_name, [Customer].cus_tel

	                                            , isnull((select sum(exp_amount) from [FlatExpense] where [FlatExpense].exp_flat_auto_id = [Flat]._auto_id),0) as total_expense
	                                            , isnull((select sum(exp_amount) from [FlatExpense] where [FlatExpense].exp_flat_auto_id = [Flat]._auto_id and exp_inv_auto_id > 0),0) as total_paid
	                                            , isnull((select sum(inv_payamount) from [Invoice] where [Invoice].inv_flat_auto_id = [Flat]._auto_id),0) as total_payment

	                                            , isnull((select sum(exp_amount) from [FlatExpense] where [FlatExpense].exp_flat_auto_id = [Flat]._auto_id and (exp_date >= '{3}' and exp_date < '{4}') ),0) as total_expense_current
	                                            , isnull((select sum(exp_amount) from [FlatExpense] where [FlatExpense].exp_flat_auto_id = [Flat]._auto_id and (exp_date >= '{3}' and exp_date < '{4}') and exp_inv_auto_id > 0),0) as total_paid_current

	                                            , DATEDIFF(day, (select top 1 inv_paydate from [Invoice] where [Invoice].inv_flat_auto_id = [Flat]._auto_id order by inv_paydate desc), '{2}') as last_days
	                                            , isnull((select top 1 inv_payamount from [Invoice] where [Invoice].inv_flat_auto_id = [Flat]._auto_id order by inv_paydate desc ),0) as last_paid

                                                from [Flat]
                                                left join Building on Building._auto_id = Flat.flat_blg_auto_id
                                                left join Customer on Customer._auto_id = Flat.flat_cus_auto_id
                                                left join [Owner] on [Owner]._auto_id = Flat.flat_own_auto_id
                                                where 1=1
                                                {0}
                                                {1} ", where, orderby, 
                                                d.ToString("yyyy/MM/dd"),
                                                current_month.ToString("yyyy/MM/dd"),
                                                next_month.ToString("yyyy/MM/dd"));                                                   
                }

                // Every column added below exists only in the in-memory DataTable, computed after
                // the fill.
                var data = Common.DBController.Fill(cmd);
                // Only BalanceDetails sets a DataView here, because it needs its own sort over
                // rows it builds.
                DataView newDataView = null;

                //calculate
                if (_ReportTypeArgs.Type == rental.Report.ReportType.InvoiceGL)
                {
                    data.Columns.Add("payment_balance", typeof(decimal));
                    // GL payment_balance is the expense amount when the line belongs to an invoice
                    // and 0 otherwise, computed by the DataColumn expression.
                    data.Columns["payment_balance"].Expression = "iif(ISNULL(inv_code,'')='',0,exp_amount)";
                }
                else if (_ReportTypeArgs.Type == rental.Report.ReportType.InvoiceTotalGrouping)
                {
                    data.Columns.Add("payment_balance", typeof(decimal));
                    data.Columns.Add("payment_cost", typeof(decimal));

                    // Maps flat_code to a two-item array: [0] sums invoiced exp_amount and [1]
                    // sums invoiced exp_cost for that flat.
                    var flatAmount = new Dictionary<string, decimal[]>();

                    foreach (DataRow row in data.Rows)
                    {
                        var code = row["flat_code"].ToString();

                        if (!flatAmount.ContainsKey(code))
                            flatAmount[code] = new decimal[2];

                        // Only invoiced lines count; through the left join an uninvoiced expense
                        // has a DBNull inv_code.
                        if (!row.IsNull("inv_code"))
                        {
                            flatAmount[code][0] += Convert.ToDecimal(row["exp_amount"]);
                            flatAmount[code][1] += Convert.ToDecimal(row["exp_cost"]);
                        }
                    }
                    
                    var lastFlat = "";
                    var isShowColor = false;

                    foreach (DataRow row in data.Rows)
                    {
                        var code = row["flat_code"].ToString();

                        if (flatAmount.ContainsKey(code))
                        {
                            row["payment_balance"] = flatAmount[code][0];
                            row["payment_cost"] = flatAmount[code][1];
                            flatAmount.Remove(code);
                        }

                        // isShowColor flips each time flat_code changes, giving alternating bands;
                        // the first row never flips because lastFlat is still empty.
                        if (!string.IsNullOrEmpty(lastFlat) && code != lastFlat)
                        {
                            isShowColor = !isShowColor;
                        }

                        row["row_group"] = isShowColor;

                        lastFlat = code;
                    }

                }
                else if (_ReportTypeArgs.Type == rental.Report.ReportType.InvoiceBalanceDetails)
                {
                    // Working columns for BalanceDetails: row_order puts a balance row after its
                    // invoice lines, and showbalance marks such a row.
                    data.Columns.Add("row_order", typeof(int));
                    data.Columns["row_order"].DefaultValue = 0;

                    data.Columns.Add("showbalance", typeof(bool));
                    data.Columns["showbalance"].DefaultValue = false;

                    data.Columns.Add("actual_invoice", typeof(string));
                    data.Columns["actual_invoice"].DefaultValue = 0;

                    data.Columns.Add("payment_balance", typeof(decimal));
                    // payment_balance is 0 for rows without an invoice code and for balance rows,
                    // and exp_amount otherwise, so summing it does not count a balance row's
                    // copied amount.
                    data.Columns["payment_balance"].Expression = "iif(ISNULL(inv_code,'')='',0, iif(showbalance,0,exp_amount) )";

                    data.Columns.Add("lastbalance", typeof(decimal));
                    data.Columns["lastbalance"].DefaultValue = 0;

                    data.Columns.Add("finalbalance", typeof(decimal));
                    data.Columns["finalbalance"].DefaultValue = 0;
                    // finalbalance is filled only on balance rows, as the negated expense +
                    // lastbalance - inv_payamount; every other row is null. Example: expense 1000,
                    // lastbalance 200, paid 1500 gives -300, shown as 300.
                    data.Columns["finalbalance"].Expression = "iif(showbalance, (expense + lastbalance - inv_payamount) * -1, null)";

                    // Clone copies the schema, expression columns included, but no rows; the loop
                    // fills data2 with copies and added balance rows.
                    var data2 = data.Clone();

                    // Opening balances keyed by invoice code; each key is used once, then removed
                    // in the loop.
                    var invoiceBalances = ReturnInvoiceOpenBalance(data);

                    var lastInv = "";
                    
                    var isShowColor = false;

                    // Settings with defaults supply the group code and name shown on added balance
                    // rows.
                    var balance_code = Common.GetSetting("group_balance_code", "BAL");
                    var balance_name = Common.GetSetting("group_balance_name", "餘額");

                    var dataArray = new DataRow[data.Rows.Count];
                    // The loop walks this array of the table's rows while adding the copies and
                    // new balance rows to data2.
                    data.Rows.CopyTo(dataArray, 0);

                    // Counts distinct flat and invoice pairs from 1; the count replaces _auto_id
                    // in the copies, so sorting by _auto_id keeps the query's invoice order.
                    var invoiceOrderBy = 1;

                    foreach (DataRow row in dataArray)
                    {
                        var code = row["flat_code"].ToString();
                        var inv = row["inv_code"].ToString();

                        // The key joins flat_code and inv_code; moving from F1.A to F1.B raises
                        // the counter and flips the colour, while more lines of F1.A keep both.
                        if (!string.IsNullOrEmpty(lastInv)
                            && code + "." + inv != lastInv)
                        {
                            invoiceOrderBy++;
                            isShowColor = !isShowColor;
                        }                       

                        row["lastbalance"] = 0;
                        row["row_order"] = 0;
                        row["row_group"] = isShowColor;

                        lastInv = code + "." + inv;

                        var newRow = data2.Rows.Add(row.ItemArray);
                        // _auto_id is overwritten only on the copy in data2, which is the table
                        // that is displayed.
                        newRow["_auto_id"] = invoiceOrderBy;

                        //assign payment balance
                        if (invoiceBalances.ContainsKey(inv))
                        {
                            var remainBalance = invoiceBalances[inv];
                            newRow["lastbalance"] = remainBalance;
                            newRow["actual_invoice"] = newRow["inv_code"].ToString();

                            // total is the invoice's net expense plus its opening balance minus
                            // the amount paid; a balance row is added only when it is not zero.
                            var total = Convert.ToDecimal(newRow["expense"])
                                            + Convert.ToDecimal(newRow["lastbalance"])
                                            - Convert.ToDecimal(newRow["inv_payamount"]);

                            if (total != 0)
                            {
                                // The balance row copies the invoice line, so it shares its
                                // _auto_id; row_order 1 sorts it after the lines with 0, and the
                                // account fields are cleared so it shows only the balance group
                                // code and name.
                                var balanceRow = data2.Rows.Add(newRow.ItemArray);

                                balanceRow["showbalance"] = true;
                                balanceRow["actual_invoice"] = "";
                                balanceRow["grp_code"] = balance_code;
                                balanceRow["grp_accname"] = balance_name;
                                balanceRow["acc_name"] = "";
                                balanceRow["exp_remark"] = "";
                                balanceRow["row_order"] = 1;
                                
                            }

                            invoiceBalances.Remove(inv);
                        }

                    }

                    // From here on data is the expanded table, so the grid and footer both see the
                    // balance rows.
                    data = data2;

                    newDataView = new DataView(data);
                    // Sorts by invoice group, then places each group's balance row last.
                    newDataView.Sort = "_auto_id, row_order";
                }
                else if (_ReportTypeArgs.Type == rental.Report.ReportType.InvoiceOutstanding)
                {
                    data.Columns.Add("total_outstanding", typeof(decimal));
                    // total_outstanding is payments minus expenses; the _final column clamps it to
                    // 0. Example: expense 800 and payments 500 give -300, shown as 0; expense 500
                    // and payments 800 give 300.
                    data.Columns["total_outstanding"].Expression = "(total_expense - total_payment) * -1";

                    data.Columns.Add("total_outstanding_final", typeof(decimal));
                    data.Columns["total_outstanding_final"].Expression = "iif(total_outstanding < 0,0,total_outstanding)";

                    data.Columns.Add("total_exp_outstanding", typeof(decimal));
                    // Expenses not yet linked to an invoice, overall and for the current month.
                    data.Columns["total_exp_outstanding"].Expression = "total_expense - total_paid";

                    data.Columns.Add("total_exp_outstanding_current", typeof(decimal));
                    data.Columns["total_exp_outstanding_current"].Expression = "total_expense_current - total_paid_current";
                }

                //set grid data table
                if (newDataView != null)
                {
                    _Grid.SetDataTable(newDataView);

                    //for footer
                    if (_ReportTypeArgs.Type != rental.Report.ReportType.InvoiceOutstanding)
                    {
                        // The footer gets a separate view of the same table with the same sort,
                        // limited to rows with a non-empty grp_code; balance rows carry the
                        // balance code and stay in.
                        var bycode = new System.Data.DataView(newDataView.Table);
                        bycode.Sort = newDataView.Sort;
                        bycode.RowFilter = "grp_code > ''";
                        _FooterControl.SetDataTable(bycode);
                    }                    
                }
                else
                {
                    // Other reports bind an unsorted view; the outstanding footer is the detail
                    // grid, filled on row change instead.
                    _Grid.SetDataTable(new System.Data.DataView(data));
                    
                    if (_ReportTypeArgs.Type != rental.Report.ReportType.InvoiceOutstanding)
                        _FooterControl.SetDataTable(new System.Data.DataView(data));
                }

                
            };

            //footer
            if (_ReportTypeArgs.Type == rental.Report.ReportType.InvoiceGL)
            {
                // Footer totals are declared per report type, grouped by account name or group
                // code with summed columns, before the first ReloadData below feeds data to the
                // footer.
                _FooterControl.AddRow("acc_name", "支出項目", -1, "", null);
                _FooterControl.AddCalculate("exp_amount", "應收金額", -1);
                _FooterControl.AddCalculate("exp_cost", "成本金額", -1);
                _FooterControl.AddCalculate("payment_balance", "繳款金額", -1);
            }
            else if (_ReportTypeArgs.Type == rental.Report.ReportType.InvoiceTotalGrouping)
            {
                _FooterControl.AddRow("acc_name", "支出項目", -1, "", null);
                _FooterControl.AddCalculate("exp_amount", "應收金額", -1);
                _FooterControl.AddCalculate("exp_cost", "成本金額", -1);
                _FooterControl.AddCalculate("payment_balance", "總應收額", -1);
                _FooterControl.AddCalculate("payment_cost", "總成本", -1);
            }
            else if (_ReportTypeArgs.Type == rental.Report.ReportType.InvoiceBalanceDetails)
            {
                _FooterControl.AddRow("grp_code", "會計項目", -1, "", null);
                _FooterControl.AddCalculate("payment_balance", "收款", -1);
                _FooterControl.AddCalculate("finalbalance", "餘額", -1);
            }

            // The first load runs the reload handler with the search panel's initial values.
            _Grid.ReloadData();

            // Column definitions sit between StartAddColumn and EndAddColumn: flat columns shared
            // by all reports come first, then the report's own columns.
            _Grid.StartAddColumn();
            _Grid.AddColumn("物業號", "flat_code", 100, null, DataGridViewContentAlignment.MiddleLeft, "");
            _Grid.AddColumn("業主", "own_name", 120, null, DataGridViewContentAlignment.MiddleLeft, "");
            _Grid.AddColumn("大廈", "blg_name", 120, null, DataGridViewContentAlignment.MiddleLeft, "");
            _Grid.AddColumn("幢", "flat_number", 65, null, DataGridViewContentAlignment.MiddleLeft, "");
            _Grid.AddColumn("樓", "flat_floor", 65, null, DataGridViewContentAlignment.MiddleLeft, "");
            _Grid.AddColumn("物業", "flat_block", 65, null, DataGridViewContentAlignment.MiddleLeft, "");

            if (_ReportTypeArgs.Type == rental.Report.ReportType.InvoiceBalanceDetails)
            {
                _Grid.AddColumn("收款日期", "inv_paydate", 90, typeof(DateTime), DataGridViewContentAlignment.MiddleLeft, Common.DateFormat);
                _Grid.AddColumn("支出項目", "acc_name", 100, null, DataGridViewContentAlignment.MiddleLeft, "");
                _Grid.AddColumn("項目名稱", "exp_remark", 120, null, DataGridViewContentAlignment.MiddleLeft, "");
            }
            else if (_ReportTypeArgs.Type == rental.Report.ReportType.InvoiceOutstanding)
            {
                _Grid.AddColumn("租客名稱", "cus_name", 100, null, DataGridViewContentAlignment.MiddleLeft, "");
                _Grid.AddColumn("租客電話", "cus_tel", 100, null, DataGridViewContentAlignment.MiddleLeft, "");
            }
            else
            {
                _Grid.AddColumn("建立日期", "exp_date", 90, typeof(DateTime), DataGridViewContentAlignment.MiddleLeft, Common.DateFormat);
                _Grid.AddColumn("支出項目", "acc_name", 100, null, DataGridViewContentAlignment.MiddleLeft, "");
                _Grid.AddColumn("項目名稱", "exp_remark", 120, null, DataGridViewContentAlignment.MiddleLeft, "");
                _Grid.AddColumn("應收金額", "exp_amount", 90, typeof(decimal), DataGridViewContentAlignment.MiddleRight, Common.PriceFormat);
                _Grid.AddColumn("成本金額", "exp_cost", 90, typeof(decimal), DataGridViewContentAlignment.MiddleRight, Common.PriceFormat);
            }

            if (_ReportTypeArgs.Type == rental.Report.ReportType.InvoiceGL)
            {
                _Grid.AddColumn("繳款日期", "inv_paydate", 90, typeof(DateTime), DataGridViewContentAlignment.MiddleLeft, Common.DateFormat);
                _Grid.AddColumn("繳款金額", "payment_balance", 90, typeof(decimal), DataGridViewContentAlignment.MiddleRight, Common.PriceFormat);
                _Grid.AddColumn("繳款方式", "pay_method", 90, null, DataGridViewContentAlignment.MiddleLeft, "");
                _Grid.AddColumn("收據編號", "inv_code", 110, null, DataGridViewContentAlignment.MiddleLeft, "");
            }
            else if (_ReportTypeArgs.Type == rental.Report.ReportType.InvoiceTotalGrouping)
            {
                // With ShowGroupingColor on, the hidden row_group column carries the band flag set
                // in the reload handler.
                _Grid.ShowGroupingColor = true;
                _Grid.AddColumn("總應收額", "payment_balance", 90, typeof(decimal), DataGridViewContentAlignment.MiddleRight, Common.PriceFormat);
                _Grid.AddColumn("總成本", "payment_cost", 90, typeof(decimal), DataGridViewContentAlignment.MiddleRight, Common.PriceFormat);
                _Grid.AddColumn("收據編號", "inv_code", 110, null, DataGridViewContentAlignment.MiddleLeft, "");
                _Grid.AddColumn("row_group", "row_group", 0, null, DataGridViewContentAlignment.MiddleLeft, "").Visible = false;
            }
            else if (_ReportTypeArgs.Type == rental.Report.ReportType.InvoiceBalanceDetails)
            {
                _Grid.ShowGroupingColor = true;
                _Grid.AddColumn("會計項目", "grp_code", 100, null, DataGridViewContentAlignment.MiddleLeft, "");
                _Grid.AddColumn("會計名稱", "grp_accname", 120, null, DataGridViewContentAlignment.MiddleLeft, "");
                _Grid.AddColumn("收款", "payment_balance", 90, typeof(decimal), DataGridViewContentAlignment.MiddleRight, Common.PriceFormat);
                _Grid.AddColumn("餘額", "finalbalance", 90, typeof(decimal), DataGridViewContentAlignment.MiddleRight, Common.PriceFormat);
                _Grid.AddColumn("相關收據", "actual_invoice", 110, null, DataGridViewContentAlignment.MiddleLeft, "");
                _Grid.AddColumn("row_group", "row_group", 0, null, DataGridViewContentAlignment.MiddleLeft, "").Visible = false;
            }
            else if (_ReportTypeArgs.Type == rental.Report.ReportType.InvoiceOutstanding)
            {
                _Grid.AddColumn("總欠款", "total_exp_outstanding", 90, typeof(decimal), DataGridViewContentAlignment.MiddleRight, Common.PriceFormat);
                _Grid.AddColumn("本月新增欠款總數", "total_exp_outstanding_current", 150, typeof(decimal), DataGridViewContentAlignment.MiddleRight, Common.PriceFormat);
                _Grid.AddColumn("上次付款日數", "last_days", 120, typeof(int), DataGridViewContentAlignment.MiddleRight, "n0");
                _Grid.AddColumn("上次付款金額", "last_paid", 120, typeof(decimal), DataGridViewContentAlignment.MiddleRight, Common.PriceFormat);
                _Grid.AddColumn("餘額", "total_outstanding_final", 90, typeof(decimal), DataGridViewContentAlignment.MiddleRight, Common.PriceFormat);

                // Defines the columns of the footer detail grid that ReloadOutstandingDetailGrid
                // fills.
                SetupOutstandingDetailGrid(_FooterGirdControl);
            }

            _Grid.EndAddColumn();

            if (_ReportTypeArgs.Type == rental.Report.ReportType.InvoiceTotalGrouping
                || _ReportTypeArgs.Type == rental.Report.ReportType.InvoiceBalanceDetails)
            {
                // Click-sorting is turned off here because row order carries the grouping, colour
                // bands and balance-row placement that these two reports build.
                _Grid.EnabledSortColumn(false);
            }

            // using disposes the form once ShowDialog returns.
            using (var _ListForm = new memdb.controls.editform())
            {
                _ListForm.ButtonPanelDockStyle = DockStyle.Top;
                _ListForm.Width = 1000;
                _ListForm.Height = 600;
                // sender is cast to memdb.controls.button, and its caption becomes the window
                // title.
                _ListForm.Text = ((memdb.controls.button)sender).Caption;

                if (_ReportTypeArgs.Type == rental.Report.ReportType.InvoiceOutstanding)
                {
                    // The reminder preview and print buttons get no click handler here; they carry
                    // _ReportTypeArgs as their argument.
                    _ListForm.AddButton("預覽催繳單", "print", Keys.F2, true, null, _ReportTypeArgs, true, "");
                    _ListForm.AddButton("列印催繳單", "print", Keys.F3, true, null, _ReportTypeArgs, true, "");
                }
                else
                {
                    // Preview and print attach the totals footer to the event args before calling
                    // OnPrintInvoiceDetail, so the output includes the same totals as the screen.
                    _ListForm.AddButton("預覽", "print", Keys.F2, true, (sender2, e2) =>
                    {
                        //add footer
                        e2.GridFooter = _FooterControl;
                        OnPrintInvoiceDetail(sender2, e2);
                    }, _ReportTypeArgs, true, "");
                    
                    _ListForm.AddButton("列印", "print", Keys.F3, true, (sender2, e2) =>
                    {
                        //add footer
                        e2.GridFooter = _FooterControl;
                        OnPrintInvoiceDetail(sender2, e2);
                    }, _ReportTypeArgs, true, "");
                }

                _ListForm.AddButton("說明", "help", Keys.F1, true, null, null, true, "");
                _ListForm.AddButton("關閉", "cancel", Keys.F12, true, (sender2, e2) =>
                {
                    _ListForm.Close();
                }, null, true, "");
                _ListForm.AddLabel(_ListForm.Text, false);

                _ListForm.RefreshButton();
                // The grid is the main content, with the search panel added beside it.
                _ListForm.AddContent(_Grid, false);
                _ListForm.AddSearch(_Search);
                
                // The outstanding report shows the per-flat detail grid as its footer; the others
                // show the totals control.
                if (_ReportTypeArgs.Type == rental.Report.ReportType.InvoiceOutstanding)
                    _ListForm.AddFooter(_FooterGirdControl);
                else
                    _ListForm.AddFooter(_FooterControl);

                // Modal: reloads, row changes and buttons all run inside this call until the form
                // is closed.
                _ListForm.ShowDialog();
            }
        }
    }
}
