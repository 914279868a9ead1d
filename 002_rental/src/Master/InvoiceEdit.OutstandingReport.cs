/*
 * Builds an outstanding-balance report for flats, and supplies the column setup and data load for
 * a per-flat expense detail grid. When the report opens, a search panel, a pivot-style footer
 * control and a dialog are wired together. Each search reloads the grid, whose reload handler
 * builds SQL filters from the panel, runs several queries, merges their rows into one table and
 * gives a single view to the pivot. Months form the pivot columns, and three extra synthetic
 * months hold arrears before the window, the overall outstanding total and the invoice balance;
 * custom draw and cell-value handlers relabel and recompute those columns.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Data;
using System.Windows.Forms;



using memdb.controls;


using System.Linq;

namespace rental.Master
{
    public partial class InvoiceEdit : UserControl //master
    {
        public EventType Type;

        #region OutstandingDetailGrid

        /// <summary>
        /// Loads every enabled expense of one flat into pGrid, with its invoice, account, building,
        /// owner and payment method details. Invoice and the lookup tables are left joined, so
        /// uninvoiced expenses still appear with empty invoice fields. Account, AccountGroup and
        /// Flat are inner joined, so an expense lacking any of those rows is dropped.
        /// </summary>
        private static void ReloadOutstandingDetailGrid(grid pGrid, DataRow pDataRow)
        {
            long _AutoID = -1;
            // With no row given, the id stays -1 and is still placed into the where clause as the
            // flat id.
            if (pDataRow!=null)
                _AutoID = Convert.ToInt64(pDataRow["_auto_id"]);

            string _SqlFormat = String.Format( @"select FlatExpense.*
                                                , Flat.flat_code, Flat.flat_contract, Flat.flat_floor, Flat.flat_block, Flat.flat_number
                                                , Building.blg_name, Building.blg_address
                                                , [User].usr_name, [Listings].lst_name as pay_method
                                                , Invoice.inv_code, Invoice.inv_date, Invoice.inv_paydate, Invoice.inv_payamount, Invoice.inv_grp_auto_id, Invoice.inv_flat_auto_id
                                                , Account.acc_name
                                                , AccountGroup.grp_name, AccountGroup.grp_code, AccountGroup.grp_accname
                                                , [Owner].own_name
                                                , '' as row_group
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
                                                and [Flat]._auto_id = {0}
                                                order by  flat_code, exp_date, acc_name, exp_amount ", _AutoID);

            DataTable _Table = Common.DBController.Fill(_SqlFormat);

            _Table.Columns.Add("payment_balance", typeof(decimal));
            // DataColumn expression computed for each row: an expense with no receipt code counts
            // as 0 paid, otherwise its full amount counts as paid. For example, an expense of 500
            // with a receipt code shows 500, and without one shows 0.
            _Table.Columns["payment_balance"].Expression = "iif(ISNULL(inv_code,'')='',0,exp_amount)";

            pGrid.SetDataTable(new DataView(_Table));
        }

        /// <summary>
        /// Declares the detail columns by field name, so every name here must exist in the table
        /// built by ReloadOutstandingDetailGrid. payment_balance exists only because that method
        /// adds it as a computed column.
        /// </summary>
        private static void SetupOutstandingDetailGrid(grid pGrid)
        {

            // Column definitions go between StartAddColumn and EndAddColumn.
            pGrid.StartAddColumn();
            pGrid.AddColumn("物業號", "flat_code", 100, null, DataGridViewContentAlignment.MiddleLeft, "");
            pGrid.AddColumn("建立日期", "exp_date", 90, typeof(DateTime), DataGridViewContentAlignment.MiddleLeft, Common.DateFormat);
            pGrid.AddColumn("支出項目", "acc_name", 100, null, DataGridViewContentAlignment.MiddleLeft, "");
            pGrid.AddColumn("項目名稱", "exp_remark", 120, null, DataGridViewContentAlignment.MiddleLeft, "");
            pGrid.AddColumn("應收金額", "exp_amount", 90, typeof(decimal), DataGridViewContentAlignment.MiddleRight, Common.PriceFormat);
            pGrid.AddColumn("成本金額", "exp_cost", 90, typeof(decimal), DataGridViewContentAlignment.MiddleRight, Common.PriceFormat);
            pGrid.AddColumn("繳款日期", "inv_paydate", 90, typeof(DateTime), DataGridViewContentAlignment.MiddleLeft, Common.DateFormat);
            pGrid.AddColumn("繳款金額", "payment_balance", 90, typeof(decimal), DataGridViewContentAlignment.MiddleRight, Common.PriceFormat);
            pGrid.AddColumn("繳款方式", "pay_method", 90, null, DataGridViewContentAlignment.MiddleLeft, "");
            pGrid.AddColumn("收據編號", "inv_code", 110, null, DataGridViewContentAlignment.MiddleLeft, "");
            pGrid.EndAddColumn();
        }

        #endregion

        #region OnShowOutstandingGridReport

        /// <summary>
        /// Runs one of the report's SQL templates with extra where-clause conditions. Placeholder
        /// {0} receives the conditions and {1} the system start date; a template without {1} simply
        /// ignores that argument.
        /// </summary>
        private static DataView GetDataViewWithFilter( string pSqlFormat, List<string> pOriginalList, params string[] pFilterList)
        {
            // Copied so the caller's shared base filter list is not extended by the per-query
            // filters.
            List<string> _FilterList = new List<string>(pOriginalList);
            string _QSql = "";
            _FilterList.AddRange(pFilterList);

            if (_FilterList.Count > 0)
            {
                // The leading " and " is needed because each template already has its own where
                // clause before {0}. With no conditions the placeholder becomes empty.
                _QSql = " and " + String.Join(" and ", _FilterList.ToArray());
            }

            string _Sql = String.Format(pSqlFormat, _QSql, Common.SystemStartDate.ToString("yyyy/MM/dd"));
            DataTable _Table = Common.DBController.Fill(_Sql);

            DataView _View = new DataView(_Table);
            return _View;
        }


        /// <summary>
        /// Paints a right-aligned custom caption over a pivot column header in place of the default
        /// field value.
        /// </summary>
        private static void DrawCaption(string pCaption, DevExpress.XtraPivotGrid.PivotCustomDrawFieldValueEventArgs e2)
        {
            StringFormat _ViewFormat = new StringFormat();
            _ViewFormat.Alignment = StringAlignment.Far;
            Rectangle _ViewBounds = e2.Bounds;
            // Grows the bounds one pixel on each side, then trims width and height by one. The
            // border thus starts one pixel left of and above the cell, while its right and bottom
            // edges stay on the cell's own edges.
            _ViewBounds.Inflate(1, 1);
            _ViewBounds.Width -= 1;
            _ViewBounds.Height -= 1;
            Brush _ViewBrush = new SolidBrush(Color.FromArgb(202, 203, 211));
            Brush _BackBrush = new SolidBrush(Color.FromArgb(244, 244, 246));
            e2.GraphicsCache.FillRectangle(_BackBrush, e2.Bounds);
            e2.GraphicsCache.Paint.DrawRectangle(e2.Graphics, _ViewBrush, _ViewBounds);
            // The text area is inset three pixels inside the border and moved down one pixel.
            _ViewBounds.Inflate(-3, -3);
            _ViewBounds.Y += 1;
            e2.GraphicsCache.DrawString(pCaption, e2.Appearance.Font,
            new SolidBrush(e2.Appearance.ForeColor), _ViewBounds, _ViewFormat);
            // Marks the event handled so the pivot skips its own drawing of this header.
            e2.Handled = true;
        }

        /// <summary>
        /// Returns a template that totals a flat's unpaid expenses into one row. The row's
        /// final_date is the first day of pDate's month, so the pivot places the whole sum in that
        /// single month column; the caller fills {0} with filters such as a date cut-off. An
        /// expense counts as unpaid when its invoice id is null or not positive. Because the inner
        /// query uses distinct, two expenses of the same flat with the same month and amount are
        /// summed once.
        /// </summary>
        private static string GetFixDateSql(DateTime pDate)
        {
            string _Sql = @"select flat_code, flat_remark, cast( '" + new DateTime(pDate.Year, pDate.Month, 1).ToString("yyyy/MM/dd") + @"' as datetime)  as final_date
                                                , sum(exp_amount) as total_expense
                                                , cast(0 as decimal) as total_paid
                                                , cast(0 as decimal) as total_payment
                                                 from (
                                                select distinct Flat.flat_code, Flat.flat_remark

                                                , cast (cast (year(fe.exp_date) as nvarchar) + '/' + cast (month(fe.exp_date) as nvarchar) + '/01' as datetime) as final_date
                                                , exp_amount

                                                from [Flat]
                                                left join [FlatExpense] fe on fe.exp_flat_auto_id = Flat._auto_id
                                                left join Building on Building._auto_id = Flat.flat_blg_auto_id
                                                left join Customer on Customer._auto_id = Flat.flat_cus_auto_id
                                                left join [Owner] on [Owner]._auto_id = Flat.flat_own_auto_id
                                                where ((isnull(fe.exp_inv_auto_id,-99)=-99) or fe.exp_inv_auto_id <= 0)
                                                {0}
                                                ) flatinfo

                                                group by flat_code, flat_remark
                                                order by flat_code, flat_remark";

            return _Sql;
        }

        #endregion

        /// <summary>
        /// Opens the outstanding report dialog. sender must be a button, because its caption
        /// becomes the dialog title; the cast throws otherwise.
        /// </summary>
        public static void OnShowOutstandingGridReport(object sender, ButtonClickArgs e)
        {
            int _YearsLast = 5;
            int _YearsForecast = 3;

            string _StrYearsLast = Common.GetSetting("passyears", "5");
            string _StrYearsForecast = Common.GetSetting("forecastyears", "3");

            // TryParse writes 0 when a setting is not a number. The 5 and 3 above are therefore
            // overwritten, and the defaults in effect are the GetSetting fallback strings.
            int.TryParse(_StrYearsLast, out _YearsLast);
            int.TryParse(_StrYearsForecast, out _YearsForecast);

            DateTime _CurDateTime = Common.DBController.GetSystemDateTime().Date;
            DateTime _LoopStartDate = _CurDateTime.Date;
            _LoopStartDate = new DateTime(_LoopStartDate.Year, _LoopStartDate.Month, 1); // 整理為月份的第一天
            // The setting counts go to AddMonths, so they are month offsets from the first of the
            // current month. With 5 and 3, the window runs from five months back to three months
            // ahead: nine monthly columns in all.
            DateTime _LoopEndDate = _LoopStartDate.AddMonths(_YearsForecast);
            _LoopStartDate = _LoopStartDate.AddMonths(_YearsLast * -1);
            // This is the month just before the window; its column collects all unpaid expenses
            // older than the window start.
            DateTime _BeforeDateTime = _LoopStartDate.AddMonths(-1);



            // Far-future sentinel months serve as pivot column keys for the overall total and the
            // balance. With final_date sorted descending, they sit left of every real month, total
            // first and balance second.
            DateTime _OrderDate1 = new DateTime(3100, 12, 1);
            DateTime _OrderDate2 = new DateTime(3100, 11, 1);

            InvoiceSearchPanel _Search = new InvoiceSearchPanel();
            General.GridFooterControl _FooterControl = new General.GridFooterControl();

            _Search.ShowReportGroup();
            _Search.ShowReportYearMonthGroup();
            _Search.ShowOwner2Only();

            grid _Grid = new grid();
            // Shows the hosting form's wait cursor while reloading. FindForm returns null until
            // the footer control sits on a form, hence the checks.
            _Search.OnSearch += delegate(object sender2, EventArgs e2)
            {
                if(_FooterControl.FindForm() != null)
                    _FooterControl.FindForm().Cursor = Cursors.WaitCursor;
                _Grid.ReloadData();
                if (_FooterControl.FindForm() != null)
                    _FooterControl.FindForm().Cursor = Cursors.Default;      
            };

            // Sums unpaid expenses per flat and per month within the filters. A flat with no
            // matching expense comes back with a null month, which isnull turns into the system
            // start date, the same value later passed to AddRemoveColumnValue.
            string _SqlFormat = @"select flat_code, flat_remark, isnull(final_date,'{1}') as final_date
                                                , sum(exp_amount) as total_expense
                                                , cast(0 as decimal) as total_paid
                                                , cast(0 as decimal) as total_payment
                                                 from (
                                                select distinct Flat.flat_code, Flat.flat_remark

                                                , cast (cast (year(fe.exp_date) as nvarchar) + '/' + cast (month(fe.exp_date) as nvarchar) + '/01' as datetime) as final_date
                                                , exp_amount

                                                from [Flat]
                                                left join [FlatExpense] fe on fe.exp_flat_auto_id = Flat._auto_id
                                                left join Building on Building._auto_id = Flat.flat_blg_auto_id
                                                left join Customer on Customer._auto_id = Flat.flat_cus_auto_id
                                                left join [Owner] on [Owner]._auto_id = Flat.flat_own_auto_id
                                                where ((isnull(fe.exp_inv_auto_id,-99)=-99) or fe.exp_inv_auto_id <= 0)
                                                {0}
                                                ) flatinfo

                                                group by flat_code, flat_remark, final_date
                                                order by flat_code, flat_remark, final_date";


            // Rebuilds the whole report table on every reload: the main monthly query, then three
            // summary queries merged in, then one padding row per month.
            _Grid.ReloadDataRequest += delegate(object sender2, EventArgs e2)
            {
        
                string _QSql = "";
                List<string> _FilterList = new List<string>();
                List<string> _BaseFilterList = new List<string>();


                // Text values are quote-escaped before being embedded; ids are written as quoted
                // literals.
                if (_Search.AreaAutoID != -1) _FilterList.Add(String.Format(" Flat.flat_blg_auto_id = '{0}' ", _Search.AreaAutoID));
                if (!String.IsNullOrEmpty(_Search.Floor)) _FilterList.Add(String.Format(" Flat.flat_floor = '{0}' ", Common.ReplaceSqlQuote(_Search.Floor)));
                if (!String.IsNullOrEmpty(_Search.Block)) _FilterList.Add(String.Format(" Flat.flat_block = '{0}' ", Common.ReplaceSqlQuote(_Search.Block)));
                if (!String.IsNullOrEmpty(_Search.Number)) _FilterList.Add(String.Format(" Flat.flat_number = '{0}' ", Common.ReplaceSqlQuote(_Search.Number)));
                if (!String.IsNullOrEmpty(_Search.Code)) _FilterList.Add(String.Format(" Flat.flat_code like '{0}%' ", Common.ReplaceSqlQuote(_Search.Code)));
                if (!String.IsNullOrEmpty(_Search.Contract)) _FilterList.Add(String.Format(" Flat.flat_contract like '{0}%' ", Common.ReplaceSqlQuote(_Search.Contract)));
                if (_Search.OwnerAutoID2 != -1) _FilterList.Add(String.Format(" Flat.flat_own_auto_id = '{0}' ", _Search.OwnerAutoID2));


                // Snapshot of the search filters taken before the window date condition is added,
                // so the summary queries can apply their own date bounds instead.
                _BaseFilterList.AddRange(_FilterList);

                // Keeps expenses from the window start up to, but not including, the first day of
                // the month after the last window month, so the last month is included whole.
                // Flats with no expense pass through exp_date is null.
                _FilterList.Add(String.Format(" (exp_date is null or (exp_date >= '{0}' and exp_date < '{1}') )", _LoopStartDate.ToString("yyyy/MM/dd"), _LoopEndDate.AddMonths(1).ToString("yyyy/MM/dd")));


                if (_FilterList.Count > 0){
                    _QSql = " and " + String.Join(" and ", _FilterList.ToArray());
                }

                string _Sql = String.Format(_SqlFormat, _QSql, Common.SystemStartDate.ToString("yyyy/MM/dd"));


                DataTable _Table = Common.DBController.Fill(_Sql);

                // Computed per row, merged rows included: expense minus paid. For month rows
                // total_paid is 0, so this is just the unpaid expense sum.
                _Table.Columns.Add("total_outstanding", typeof(decimal));
                _Table.Columns["total_outstanding"].Expression = "total_expense - total_paid";

                _Table.Columns.Add("total_perpaid", typeof(decimal));
                _Table.Columns["total_perpaid"].Expression = "total_payment - total_expense";



                DataView _View = new DataView(_Table);
                // Hides rows with a null or empty flat code. The view stays live, so rows merged
                // or added to _Table later are filtered the same way.
                _View.RowFilter = " isnull(flat_code,'') > '' ";




                string _Sql1 = GetFixDateSql(_BeforeDateTime);
                // Arrears column: unpaid expenses dated before the month after _BeforeDateTime.
                // That boundary equals _LoopStartDate, so the column covers exactly the time
                // before the window, stamped with _BeforeDateTime.
                DataView _View2 = GetDataViewWithFilter(_Sql1, _BaseFilterList, String.Format(" (exp_date is null or exp_date < '{0}')", _BeforeDateTime.AddMonths(1).ToString("yyyy/MM/dd")) );
                _View2.RowFilter = " isnull(flat_code,'') > '' ";



                // The tables have no primary key, so Merge appends these rows instead of combining
                // them with existing ones.
                _Table.Merge(_View2.ToTable());
                

                // Overall total column: all unpaid expenses up to the end of the last window
                // month, including those already counted in the arrears column.
                string _Sql2 = GetFixDateSql(_OrderDate1);
                DataView _View3 = GetDataViewWithFilter(_Sql2, _BaseFilterList, String.Format(" (exp_date is null or exp_date < '{0}')", _LoopEndDate.AddMonths(1).ToString("yyyy/MM/dd")));
                _View3.RowFilter = " isnull(flat_code,'') > '' ";

                _Table.Merge(_View3.ToTable());

                // Balance column: for each flat, sums the expenses attached to each of its
                // invoices and each invoice's paid amount, stamped with _OrderDate2. An invoice
                // with no expenses adds 0 expense through isnull. Here total_outstanding becomes
                // invoiced minus paid, and the cell-value handler below turns that into an
                // overpayment figure.
                string _Sql3 = @"select flat.flat_code, flat.flat_remark, cast( '" + new DateTime(_OrderDate2.Year, _OrderDate2.Month, 1).ToString("yyyy/MM/dd") + @"' as datetime)  as final_date
                                                , sum(invoiceinfo.exp_amount) as total_expense
                                                , sum(invoiceinfo.inv_payamount) as total_paid
                                                , cast(0 as decimal) as total_payment
                                                from
                                                (
                                                select Invoice.inv_flat_auto_id, Invoice.inv_code, Invoice.inv_payamount 
                                                , isnull(sum(FlatExpense.exp_amount),0) as exp_amount
                                                from Invoice
                                                left join FlatExpense on Invoice._auto_id = FlatExpense.exp_inv_auto_id
                                                group by Invoice.inv_flat_auto_id, Invoice.inv_code, Invoice.inv_payamount 

                                                ) invoiceinfo

                                                inner join Flat on invoiceinfo.inv_flat_auto_id = flat._auto_id
                                                left join Building on Building._auto_id = Flat.flat_blg_auto_id
                                                left join Customer on Customer._auto_id = Flat.flat_cus_auto_id
                                                left join [Owner] on [Owner]._auto_id = Flat.flat_own_auto_id

                                                where 1=1
                                                {0}

                                                group by flat.flat_code, flat.flat_remark
                                                ";
                // No date condition is added, so every invoice of the filtered flats counts,
                // whatever its date.
                DataView _View4 = GetDataViewWithFilter(_Sql3, _BaseFilterList);
                _View4.RowFilter = " isnull(flat_code,'') > '' ";

                _Table.Merge(_View4.ToTable());


                string _Code = "";
                string _Remark = "";
                // The padding rows borrow the first visible flat. If no row is visible the code
                // stays empty, the row filter hides the padding rows too, and no month columns
                // appear.
                if (_View.Count > 0)
                {
                    _Code = _View[0]["flat_code"].ToString();
                    _Remark = _View[0]["flat_remark"].ToString();
                }

            
                // Adds one row per month, both ends included, with null amounts, so every window
                // month gets a pivot column even when no flat has an expense in it. Values follow
                // the query's column order.
                for(DateTime i = _LoopStartDate; i <= _LoopEndDate; i = i.AddMonths(1))
                {
                    _Table.Rows.Add(
                        _Code, _Remark, new DateTime( i.Year, i.Month, 1 ), DBNull.Value, DBNull.Value, DBNull.Value);
                }

                // The grid and the pivot share this view.
                _Grid.SetDataTable(_View);

                _FooterControl.BeginUpdate();
                _FooterControl.SetDataTable(_View);
                _FooterControl.EndUpdate();

            };



            // Pivot layout: flat code and remark as rows, month as column, total_outstanding as
            // the single value, with zeros hidden.
            _FooterControl.BeginUpdate();
            _FooterControl.AddRow("flat_code", "物業號", 120, "", null);
            _FooterControl.AddRow("flat_remark", "備註", 150, "", null);
            _FooterControl.AddColumn("final_date", "日期", 100, "MM/yyyy", typeof(DateTime));
            _FooterControl.AddCalculate("total_outstanding", "支付金額", -1);
            _FooterControl.HideZero("total_outstanding");
            // Sorting by value, descending, puts the sentinel months before the real months and
            // the arrears month last.
            _FooterControl.GetField("final_date").SortMode = DevExpress.XtraPivotGrid.PivotSortMode.Value;
            _FooterControl.GetField("final_date").SortOrder = DevExpress.XtraPivotGrid.PivotSortOrder.Descending;
            _FooterControl.AddRemoveColumnValue(Common.SystemStartDate);

            // Highlights cells in the current month's column; comparing yyyy/MM strings ignores
            // the day.
            _FooterControl.AddCustomDrawCellEvent("total_outstanding", delegate(DevExpress.XtraPivotGrid.PivotCustomDrawCellEventArgs e2)
            {
                object _FieldValue = e2.GetFieldValue(e2.ColumnField);

                if (_FieldValue is DateTime)
                {
                    string _MonthString = Convert.ToDateTime(_FieldValue).ToString("yyyy/MM");
                    if (_MonthString == _CurDateTime.ToString("yyyy/MM"))
                    {
                        e2.Appearance.BackColor = Common.GridHighlight;
                    }
                }
            });


            // Captions replace the header of each synthetic column, keyed by the same dates
            // stamped on its rows.
            _FooterControl.AddCustomFieldEvent( _BeforeDateTime, delegate(DevExpress.XtraPivotGrid.PivotCustomDrawFieldValueEventArgs e2){
                DrawCaption("之前欠款", e2);
            } );
            _FooterControl.AddCustomFieldEvent( _OrderDate1, delegate(DevExpress.XtraPivotGrid.PivotCustomDrawFieldValueEventArgs e2)
            {
                DrawCaption("總結欠", e2);
            } );
            _FooterControl.AddCustomFieldEvent( _OrderDate2, delegate(DevExpress.XtraPivotGrid.PivotCustomDrawFieldValueEventArgs e2)
            {
                DrawCaption("餘額", e2);
            } );

            // Recomputes only the balance column; every other cell keeps the summed
            // total_outstanding.
            _FooterControl.AddCustomCellValueEvent("total_outstanding", delegate(DevExpress.XtraPivotGrid.PivotCellValueEventArgs e2)
            {
                // A cell without a column field has no month to test, so it is left unchanged.
                if (e2.ColumnField == null)
                    return;

                object _FieldValue = e2.GetFieldValue(e2.ColumnField);

                if (_FieldValue != null && _FieldValue.Equals(_OrderDate2))
                {
                    // 如果是值, 則為 支付金額 - total_expense - total_paid
                    if (e2.RowValueType == DevExpress.XtraPivotGrid.PivotGridValueType.Value)
                    {
                        if (e2.Value is decimal)
                        {
                            // Negated so that overpayment shows as positive. Invoiced 1000 and
                            // paid 1200 gives -200, shown as 200. Paid 800 gives 200, negated to
                            // -200, shown as 0.
                            decimal _MinusValue = Convert.ToDecimal(e2.Value) * -1;
                            if (_MinusValue < 0)
                            {
                                e2.Value = 0;
                            }
                            else
                            {
                                e2.Value = _MinusValue;
                            }
                        }
                    }
                    // 如果是 總數, 則為所有間數的加總
                    else if (e2.RowValueType == DevExpress.XtraPivotGrid.PivotGridValueType.GrandTotal)
                    {
                        // The grand total is summed afresh from each flat's negated value,
                        // counting only positive ones, so flats that still owe do not reduce the
                        // overpayment total.
                        decimal _Total = 0;
                        DevExpress.XtraPivotGrid.PivotSummaryDataSource _Source = e2.CreateSummaryDataSource();
                        foreach( DevExpress.XtraPivotGrid.PivotSummaryDataRow _DataRow in _Source )
                        {
                            if( _DataRow[ e2.DataField ] is decimal ){
                                decimal _LastDecimal = Convert.ToDecimal(_DataRow[e2.DataField]) * -1;
                                if (_LastDecimal > 0)
                                {
                                    _Total += _LastDecimal;
                                }
                            }
                        }
                        e2.Value = _Total;
                    }
                }
            } );

            _FooterControl.EndUpdate();

            // Makes the same reload call the search handler makes, before the dialog opens, so the
            // report starts filled for the panel's initial values.
            _Grid.ReloadData();
            _Grid.StartAddColumn();
            _Grid.AddColumn("物業號", "flat_code", 100);
            _Grid.AddColumn("備註", "flat_remark", 150);
            _Grid.AddColumn("日期", "final_date", 90, typeof(DateTime), DataGridViewContentAlignment.MiddleLeft, Common.DateFormat);
            _Grid.AddColumn("支付金額", "total_expense", 90, typeof(decimal), DataGridViewContentAlignment.MiddleRight, Common.PriceFormat);
            _Grid.AddColumn("支付金額", "total_paid", 90, typeof(decimal), DataGridViewContentAlignment.MiddleRight, Common.PriceFormat);
            _Grid.AddColumn("支付金額", "total_payment", 90, typeof(decimal), DataGridViewContentAlignment.MiddleRight, Common.PriceFormat);
            _Grid.EndAddColumn();



            // The using block disposes the dialog after ShowDialog returns.
            using (editform _ListForm = new editform())
            {
                _ListForm.ButtonPanelDockStyle = DockStyle.Top;
                _ListForm.Width = 1000;
                _ListForm.Height = 600;
                _ListForm.Text = ((button)sender).Caption;
                _ListForm.AddButton("預覽", "print", Keys.F2, true, null, null, true);
                _ListForm.AddButton("列印", "print", Keys.F3, true, null, null, true);
                _ListForm.AddButton("說明", "help", Keys.F1, true);
                _ListForm.AddButton("關閉", "cancel", Keys.F12, true, delegate(object sender2, ButtonClickArgs e2)
                {
                    _ListForm.Close();
                });
                _ListForm.AddLabel(_ListForm.Text, false);
                _ListForm.RefreshButton();
                _ListForm.AddContent(_FooterControl, false);
                _ListForm.AddSearch(_Search);
                _ListForm.ShowDialog();
            }
        }
    }
}
