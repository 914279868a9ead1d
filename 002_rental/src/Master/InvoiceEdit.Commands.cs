/*
 * Provides the static command handlers behind the invoice screens, plus a few instance helpers
 * that fill the InvoiceEdit form. OnShowPaymentReport opens a dialog listing paid invoices, with
 * one amount column for each payment-method listing. Its preview and print buttons go through
 * OnPrintPayment to PrintPaymentReport, which copies the grid's rows into the report's own
 * dataset. OnAdd and OnEdit open ShowEditForm, which hosts an InvoiceEdit in a modal form, and its
 * save button (OnSaveData) closes that form with OK only after a successful save. OnDelete removes
 * an invoice and then its dependent rows, and LoadPayment and LoadCommission fill the form's fixed
 * payment and commission slots by their stored index.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;


namespace rental.Master
{
    public partial class InvoiceEdit : UserControl
    {
        /// <summary>
        /// Builds the search panel, footer and grid as locals and wires them together through
        /// closures, so they live only as long as the modal form shown at the end. The sender must
        /// be a memdb button, because its Caption becomes the form title. Searching only triggers a
        /// grid reload, and the reload handler then runs the query using whatever values the panel
        /// holds at that moment.
        /// </summary>
        public static void OnShowPaymentReport(object sender, memdb.controls.ButtonClickArgs e)
        {
            InvoiceSearchPanel _Search = new InvoiceSearchPanel();
            General.GridFooterControl _FooterControl = new General.GridFooterControl();

            _Search.ShowReportGroup();

            memdb.controls.grid _Grid = new memdb.controls.grid();
            _Search.OnSearch += new EventHandler(delegate(object sender2, EventArgs e2)
            {
                _Grid.ReloadData();
            });

            // Payment-method listings (lst_type 4) are read once, when the dialog opens. The extra
            // SQL columns and the extra grid columns are both built from this same table in
            // lst_index order, so their names always match. A method added while the dialog is
            // open will not appear until the dialog is reopened.
            DataTable _Listings = Common.DBController.Fill(string.Format("select * from [Listings] where lst_type = {0} order by lst_index", 4));
            string _MethodSelectSql = "";
            foreach (DataRow row in _Listings.Rows)
            {
                // Listings with _auto_id 7 and 9 give ", (CASE WHEN inv_method_auto_id=7 THEN
                // inv_payamount ELSE 0 END) as pay_7" plus the matching pay_9 term. Each invoice's
                // amount therefore shows under its own method's column and as 0 under every other
                // one. With no listings the string stays empty and the query is still valid.
                _MethodSelectSql += string.Format(", (CASE WHEN inv_method_auto_id={0} THEN inv_payamount ELSE 0 END) as pay_{0}", row["_auto_id"]);
            }

            _Grid.ReloadDataRequest += new EventHandler(delegate(object sender2, EventArgs e2)
            {
                string _Filter = "";
                List<string> _FilterLst = new List<string>();

                // A value of -1 for the area or owner means nothing is chosen, and an empty text
                // field is skipped. Code, contract, invoice code and cheque filters use a prefix
                // match (like 'x%'), while floor, block and number must match exactly.
                if (_Search.AreaAutoID != -1) _FilterLst.Add(string.Format(" Flat.flat_blg_auto_id = '{0}' ", _Search.AreaAutoID));
                if (!string.IsNullOrEmpty(_Search.Floor)) _FilterLst.Add(string.Format(" Flat.flat_floor = '{0}' ", Common.ReplaceSqlQuote(_Search.Floor)));
                if (!string.IsNullOrEmpty(_Search.Block)) _FilterLst.Add(string.Format(" Flat.flat_block = '{0}' ", Common.ReplaceSqlQuote(_Search.Block)));
                if (!string.IsNullOrEmpty(_Search.Number)) _FilterLst.Add(string.Format(" Flat.flat_number = '{0}' ", Common.ReplaceSqlQuote(_Search.Number)));
                if (!string.IsNullOrEmpty(_Search.Code)) _FilterLst.Add(string.Format(" Flat.flat_code like '{0}%' ", Common.ReplaceSqlQuote(_Search.Code)));
                if (!string.IsNullOrEmpty(_Search.Contract)) _FilterLst.Add(string.Format(" Flat.flat_contract like '{0}%' ", Common.ReplaceSqlQuote(_Search.Contract)));
                if (!string.IsNullOrEmpty(_Search.InvoiceCode2)) _FilterLst.Add(string.Format(" inv_code like '{0}%' ", Common.ReplaceSqlQuote(_Search.InvoiceCode2)));
                if (!string.IsNullOrEmpty(_Search.Cheque)) _FilterLst.Add(string.Format(" inv_ref like '{0}%' ", Common.ReplaceSqlQuote(_Search.Cheque)));
                if (_Search.OwnerAutoID != -1) _FilterLst.Add(string.Format(" Flat.flat_own_auto_id = '{0}' ", _Search.OwnerAutoID));

                // Adding one day to the end date and comparing with a strict < makes the whole end
                // day inclusive. If start and end are both day D, the filter is D <= inv_paydate <
                // D+1, which keeps payments with any time of day on D.
                var _StartDate = _Search.StartDate.Date;
                var _EndDate = _Search.EndDate.AddDays(1).Date;

                _FilterLst.Add(string.Format(" inv_paydate >= '{0}' and inv_paydate < '{1}'", _StartDate.ToString("yyyy/MM/dd"), _EndDate.ToString("yyyy/MM/dd")));

                // The date condition is added unconditionally, so this branch always runs. The
                // leading " and " is needed because the filter is appended after "inv_enabled = 1"
                // in the WHERE clause.
                if (_FilterLst.Count > 0)
                {
                    _Filter = " and " + string.Join(" and ", _FilterLst.ToArray());
                }

                // Only enabled invoices are listed. The left joins keep an invoice even when its
                // flat, building, customer, user or method row is missing; those columns are then
                // null. pay_method takes the name of the listing that matches the invoice's
                // method, and the newest pay date comes first.
                string _StrSQL = string.Format(@"select Invoice.*
                                                , Flat.flat_code, Flat.flat_contract, Flat.flat_floor, Flat.flat_block, Flat.flat_number
                                                , Building.blg_name, Building.blg_address
                                                , [User].usr_name, [Listings].lst_name as pay_method

                                                " + _MethodSelectSql + @"

                                                from Invoice
                                                left join Flat on Flat._auto_id = Invoice.inv_flat_auto_id
                                                left join Building on Building._auto_id = Flat.flat_blg_auto_id
                                                left join Customer on Customer._auto_id = Invoice.inv_cus_auto_id
                                                left join [User] on [User]._auto_id = Invoice.inv_usr_auto_id
                                                left join [Listings] on [Listings]._auto_id = Invoice.inv_method_auto_id
                                                where inv_enabled = 1
                                                {0}
                                                order by inv_paydate desc, inv_code desc, flat_code desc, flat_contract", _Filter);


                // The grid and the footer receive the same DataView, so the footer's figures are
                // computed over exactly the rows the grid shows.
                var _DataTable = Common.DBController.Fill(_StrSQL);
                var _DataView = new DataView(_DataTable);
                _Grid.SetDataTable(_DataView);
                _FooterControl.SetDataTable(_DataView);
            });

            // The footer gets a row keyed on usr_name and a calculated total of inv_payamount. The
            // first ReloadData then runs the query with the panel's initial values before the
            // columns are defined.
            _FooterControl.AddRow("usr_name", "員工", -1);
            _FooterControl.AddCalculate("inv_payamount", "支付金額", -1);
            _Grid.ReloadData();

            // Columns are declared between StartAddColumn and EndAddColumn, and each field name
            // must be a column of the query result. The per-method pay_{id} columns line up with
            // _MethodSelectSql because both loops walk the same _Listings rows.
            _Grid.StartAddColumn();

            _Grid.AddColumn("繳款日期", "inv_paydate", 90, typeof(DateTime), DataGridViewContentAlignment.MiddleLeft, Common.DateFormat);
            _Grid.AddColumn("收據編號", "inv_code", 110, null, DataGridViewContentAlignment.MiddleLeft, "");
            _Grid.AddColumn("物業號", "flat_code", 100, null, DataGridViewContentAlignment.MiddleLeft, "");
            _Grid.AddColumn("員工", "usr_name", 80, null, DataGridViewContentAlignment.MiddleLeft, "");

            _Grid.AddColumn("支付金額", "inv_payamount", 90, typeof(decimal), DataGridViewContentAlignment.MiddleRight, Common.PriceFormat);
            foreach (DataRow row in _Listings.Rows)
            {
                _Grid.AddColumn(row["lst_name"].ToString(), string.Format("pay_{0}", row["_auto_id"]), 90, typeof(decimal), DataGridViewContentAlignment.MiddleRight, Common.PriceFormat);
            }

            _Grid.AddColumn("支票號碼", "inv_ref", 120, null, DataGridViewContentAlignment.MiddleLeft, "");

            _Grid.EndAddColumn();

            // The form is disposed once ShowDialog returns, after the grid, search panel and
            // footer have been placed in it.
            using (memdb.controls.editform _ListForm = new memdb.controls.editform())
            {
                _ListForm.ButtonPanelDockStyle = DockStyle.Top;
                _ListForm.Width = 1000;
                _ListForm.Height = 600;
                _ListForm.Text = ((memdb.controls.button)sender).Caption;

                // Preview and print share one handler, and OnPrintPayment tells them apart by the
                // clicked button's caption. The footer is placed on the click args so its layout
                // reaches the report.
                _ListForm.AddButton("預覽", "print", Keys.F2, true, delegate(object sender2, memdb.controls.ButtonClickArgs e2)
                {
                    e2.GridFooter = _FooterControl;
                    OnPrintPayment(sender2, e2);
                });

                _ListForm.AddButton("列印", "print", Keys.F3, true, delegate(object sender2, memdb.controls.ButtonClickArgs e2)
                {
                    e2.GridFooter = _FooterControl;
                    OnPrintPayment(sender2, e2);
                });
                // The receipt of the chosen payment row.
                _ListForm.AddButton("列印收據", "print", Keys.F5, true, OnPrintReceipt, null, Common.CheckUserKey("invoice-print"), "");


                // The help button is registered without a click handler.
                _ListForm.AddButton("說明", "help", Keys.F1, true);
                _ListForm.AddButton("關閉", "cancel", Keys.F12, true, delegate(object sender2, memdb.controls.ButtonClickArgs e2) { _ListForm.Close(); });

                
                // The label reuses the form text, so Text must be assigned before this call.
                _ListForm.AddLabel(_ListForm.Text, false);

                _ListForm.RefreshButton();
                _ListForm.AddContent(_Grid, false);
                _ListForm.AddSearch(_Search);
                _ListForm.AddFooter(_FooterControl);

                _ListForm.ShowDialog();
            }
        }

        /// <summary>
        /// Does nothing unless the content is a memdb grid that has a data view. The filter text
        /// comes from the search panel only when that panel is an InvoiceSearchPanel; otherwise it
        /// is empty. Preview mode is chosen when the clicked caption equals the preview button's
        /// caption registered in OnShowPaymentReport, and any other caption prints directly.
        /// </summary>
        public static void OnPrintPayment(object sender, memdb.controls.ButtonClickArgs e)
        {
            var _Grid = e.ContentControl as memdb.controls.grid;
            if (_Grid != null)
            {
                var _DataView = _Grid.GetDataView();
                if (_DataView != null)
                {
                    var _FilterString = "";
                    if (e.SearchControl is InvoiceSearchPanel)
                    {
                        _FilterString = (e.SearchControl as InvoiceSearchPanel).GetFilterString();
                    }

                    PrintPaymentReport(e.MainForm.Text, _DataView, e.ClickButton.Caption == "預覽", _FilterString, e.GridFooter as General.GridFooterControl);
                }
            }
        }

        /// <summary>
        /// e.Args must carry a ReportTypeArgs. Its Type selects one of three report classes (GL,
        /// total grouping or balance details), and any other type produces no report. Every branch
        /// passes the same view, preview flag, filter text and footer to PrintStandardReport.
        /// </summary>
        public static void OnPrintInvoiceDetail(object sender, memdb.controls.ButtonClickArgs e)
        {
            Report.ReportTypeArgs _ReportTypeArgs = e.Args as Report.ReportTypeArgs;
            var _Grid = e.ContentControl as memdb.controls.grid;
            if (_Grid != null)
            {
                var _DataView = _Grid.GetDataView();
                if (_DataView != null)
                {
                    var _FilterString = "";
                    var _Search = e.SearchControl as InvoiceSearchPanel;
                    var _FooterControl = e.GridFooter as General.GridFooterControl;
                    if (_Search != null)
                    {
                        _FilterString = _Search.GetFilterString();
                    }

                    if (_ReportTypeArgs.Type == Report.ReportType.InvoiceGL)
                    {
                        Report.ReportViewer.PrintStandardReport(new Report.GLReport(), e.MainForm.Text, _DataView, e.ClickButton.Caption == "預覽", _ReportTypeArgs, _FilterString, _FooterControl);
                    }
                    else if (_ReportTypeArgs.Type == Report.ReportType.InvoiceTotalGrouping)
                    {
                        Report.ReportViewer.PrintStandardReport(new Report.TotalGroupingReport(), e.MainForm.Text, _DataView, e.ClickButton.Caption == "預覽", _ReportTypeArgs, _FilterString, _FooterControl);
                    }
                    else if (_ReportTypeArgs.Type == Report.ReportType.InvoiceBalanceDetails)
                    {
                        Report.ReportViewer.PrintStandardReport(new Report.BalanceDetailsReport(), e.MainForm.Text, _DataView, e.ClickButton.Caption == "預覽", _ReportTypeArgs, _FilterString, _FooterControl);
                    }
                }


            }
        }

        /// <summary>
        /// OpenReport returns the report template and fills _PageSetupFile through the ref
        /// parameter. The printer name comes from the "Printer"/"reportprinter" setting, which
        /// defaults to empty. The report binds to its own aMainDataSet rather than to pDataView,
        /// which is why the rows are copied into the dataset's first table before the report is
        /// shown or printed.
        /// </summary>
        private static void PrintPaymentReport(string pTitle, DataView pDataView, bool pPreview, string pFilterMessage, General.GridFooterControl pGridFooter)
        {
            string _PageSetupFile = "";
            Report.PaymentReport _PrintingSystem = Report.ReportViewer.OpenReport(new Report.PaymentReport(), ref _PageSetupFile) as Report.PaymentReport;
            if (_PrintingSystem != null)
            {
                _PrintingSystem.SetFilter(pFilterMessage);
                // The footer's layout bytes are wrapped in a MemoryStream, so the report can
                // reproduce the footer grid's arrangement.
                _PrintingSystem.SetFooterGridLayout(pGridFooter, new System.IO.MemoryStream(pGridFooter.GetLayout()));
            }


            _PrintingSystem.PrinterName = Common.GetRegisterValue("Printer", "reportprinter", "");

            _PrintingSystem.Title = pTitle;
            _PrintingSystem.Name = pTitle;
            _PrintingSystem.DataSource = _PrintingSystem.aMainDataSet;
            _PrintingSystem.DataMember = _PrintingSystem.aMainDataSet.Tables[0].TableName;


            DataTable _ReportTable = _PrintingSystem.aMainDataSet.Tables[0];

            // Listings are read again here, in the same lst_type and order as the grid query.
            // Every pay_{id} column read from pRow below must therefore exist in the view, as it
            // does when the view came from OnShowPaymentReport.
            DataTable _Listings = Common.DBController.Fill(string.Format("select * from [Listings] where lst_type = {0} order by lst_index", 4));
            int i = 1;
            foreach (DataRow row in _Listings.Rows)
            {
                // i runs 1, 2, 3 and so on, giving each amount field its position in lst_index
                // order.
                _PrintingSystem.AddAmountField(row["lst_name"].ToString(), string.Format("pay_{0}", row["_auto_id"]), i++);
            }


            // Rows are copied in the order of the DataView, so the grid's current sort and filter
            // carry into the report. Only the listed fields and the per-method pay_ columns are
            // copied.
            foreach (DataRowView pRow in pDataView)
            {
                DataRow _NewRow = _ReportTable.NewRow();
                _NewRow["inv_date"] = pRow["inv_date"];
                _NewRow["inv_code"] = pRow["inv_code"];
                _NewRow["usr_name"] = pRow["usr_name"];
                _NewRow["inv_ref"] = pRow["inv_ref"];
                _NewRow["inv_payamount"] = pRow["inv_payamount"];
                foreach (DataRow row in _Listings.Rows)
                {
                    string pColName = string.Format("pay_{0}", row["_auto_id"]);
                    _NewRow[pColName] = pRow[pColName];
                }

                _ReportTable.Rows.Add(_NewRow);
            }

            // Preview opens a modal ReportViewer with the page setup file. Otherwise the report
            // goes straight to the printer through the report print tool, without a dialog.
            if (pPreview)
            {
                using (Report.ReportViewer _Criteria = new Report.ReportViewer())
                {
                    _Criteria.Text = pTitle;
                    _Criteria.ShowReport(_PrintingSystem, _PageSetupFile);
                    _Criteria.ShowDialog();
                }
            }
            else
            {
                using (DevExpress.XtraReports.UI.ReportPrintTool pt = new DevExpress.XtraReports.UI.ReportPrintTool(_PrintingSystem))
                {
                    pt.Print();
                }
            }
        }
        
        /// <summary>
        /// Edits the row focused in the grid's main view, and does nothing if no row is focused.
        /// e.Args must be an InvoiceArgs, which supplies the group and flat IDs passed to
        /// ShowEditForm.
        /// </summary>
        public static void OnEdit(object sender, memdb.controls.ButtonClickArgs e, EventType pType)
        {
            InvoiceArgs _EmployeeArgs = e.Args as InvoiceArgs;
            DevExpress.XtraGrid.GridControl _Grid = e.ContentControl as DevExpress.XtraGrid.GridControl;
            if (_Grid != null)
            {
                DataRow _CurRow = (_Grid.MainView as DevExpress.XtraGrid.Views.Grid.GridView).GetFocusedDataRow();
                if (_CurRow != null)
                {
                    bool _Refresh = ShowEditForm(_CurRow, _EmployeeArgs.GroupID, _EmployeeArgs.FlatID, pType);
                }
            }
        }

        /// <summary>
        /// Passing a null row makes ShowEditForm start a new invoice. The grid is only checked for
        /// presence; no row from it is used.
        /// </summary>
        public static void OnAdd(object sender, memdb.controls.ButtonClickArgs e, EventType pType)
        {
            InvoiceArgs _EmployeeArgs = e.Args as InvoiceArgs;
            DevExpress.XtraGrid.GridControl _Grid = e.ContentControl as DevExpress.XtraGrid.GridControl;
            if (_Grid != null)
            {
                bool _Refresh = ShowEditForm(null, _EmployeeArgs.GroupID, _EmployeeArgs.FlatID, pType);
            }
        }

        /// <summary>
        /// Asks for confirmation, checks whether any coupon of the invoice is in use and asks a
        /// second time if so, then deletes the invoice. Dependent rows are cleaned up only when
        /// that delete reports success. The CourseRegister and CustomerProduct rows are read first,
        /// so their bookings and coupons can be removed before the rows themselves are deleted;
        /// reversing that order would leave nothing to loop over.
        /// </summary>
        public static void OnDelete(object sender, memdb.controls.ButtonClickArgs e)
        {
            DevExpress.XtraGrid.GridControl _Grid = e.ContentControl as DevExpress.XtraGrid.GridControl;
            if (_Grid != null)
            {
                DataRow _CurRow = (_Grid.MainView as DevExpress.XtraGrid.Views.Grid.GridView).GetFocusedDataRow();
                if (_CurRow != null)
                {
                    // Only DialogResult.OK proceeds; any other answer leaves everything unchanged.
                    if (Common.ShowMessage("是否確定刪除記錄？", IxraFen.General.Message.MessageType.QuestionYesNoCancel) == DialogResult.OK)
                    {
                        long _InvoiceAutoID = Convert.ToInt64(_CurRow["_auto_id"]);

                        // The coupon check runs before anything is deleted, so declining the
                        // second prompt returns with no data removed.
                        bool _CouponUsed = CourseBookingScheduleInfo.IsCouponUsed(_InvoiceAutoID);
                        if (_CouponUsed)
                        {
                            if (Common.ShowMessage("有 Coupon 已經使用，刪除將會連同相關的 Coupon 資料一併刪除。\r\n\r\n是否繼續？", IxraFen.General.Message.MessageType.QuestionYesNoCancel) != DialogResult.OK)
                            {
                                return;
                            }
                        }

                        if (Common.DBController.ExecuteQuery(string.Format("delete from [Invoice] where _auto_id = {0}", _InvoiceAutoID)))
                        {
                            // Each course registration's booking is removed through
                            // CourseBookingScheduleInfo while its CourseRegister row still exists.
                            // That row is deleted further down.
                            DataTable _CourseRegister = Common.DBController.Fill(string.Format("select * from CourseRegister where cor_inv_auto_id = {0}", _InvoiceAutoID));
                            foreach (DataRow row in _CourseRegister.Rows)
                            {
                                long _CourseRegisterAutoID = Convert.ToInt64(row["_auto_id"]);
                                bool _Res = CourseBookingScheduleInfo.RemoveRegisterBooking(_CourseRegisterAutoID);
                            }

                            // Schedule coupons are removed per customer product in the same way,
                            // before the CustomerProduct rows are deleted.
                            DataTable _CustomerProduct = Common.DBController.Fill(string.Format("select * from CustomerProduct where cpro_inv_auto_id = {0}", _InvoiceAutoID));
                            foreach (DataRow row in _CustomerProduct.Rows)
                            {
                                long _CustomerProductAutoID = Convert.ToInt64(row["_auto_id"]);
                                CourseBookingScheduleInfo.RemoveCustomerScheduleCoupon(_CustomerProductAutoID);
                            }

                            


                            // The remaining tables keyed by the invoice ID are cleared with plain
                            // deletes.
                            Common.DBController.ExecuteQuery(string.Format("delete from [CourseRegister] where cor_inv_auto_id = {0}", _InvoiceAutoID));

                            Common.DBController.ExecuteQuery(string.Format("delete from [CustomerLocker] where clock_inv_auto_id = {0}", _InvoiceAutoID));
                            Common.DBController.ExecuteQuery(string.Format("delete from [CustomerMembership] where cme_inv_auto_id = {0}", _InvoiceAutoID));
                            Common.DBController.ExecuteQuery(string.Format("delete from [CustomerProduct] where cpro_inv_auto_id = {0}", _InvoiceAutoID));
                            Common.DBController.ExecuteQuery(string.Format("delete from [InvoiceCommission] where inc_inv_auto_id = {0}", _InvoiceAutoID));
                            Common.DBController.ExecuteQuery(string.Format("delete from [InvoicePayment] where inp_inv_auto_id = {0}", _InvoiceAutoID));
                            // The flat's charges it paid are not deleted but become unpaid again.
                            DB.ParamQuery.Execute("update [FlatExpense] set exp_inv_auto_id = -1 where exp_inv_auto_id = @0", _InvoiceAutoID);
                            // Floor plan charges are released in the same way as flat charges. -1
                            // is the same no-record marker this file uses for IDs elsewhere, such
                            // as _AutoID in ShowEditForm.
                            DB.ParamQuery.Execute("update [FloorPlanExpense] set flx_inv_auto_id = -1 where flx_inv_auto_id = @0", _InvoiceAutoID);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Returns only the date part of the paid-date picker, dropping the time. The course and
        /// product buttons in ShowEditForm use it.
        /// </summary>
        public DateTime GetPayDate()
        {
            return aPaidDate.Value.Date;
        }

        /// <summary>
        /// Passes the call to the expense grid. The extend-course button calls it after changing a
        /// row's expiry date so the grid shows the new value.
        /// </summary>
        public void RefreshDataRow()
        {
            aExpense.RefreshDataRow();
        }

        /// <summary>
        /// Builds an InvoiceEdit for the given type, group and flat, loads either the existing row
        /// or a fresh invoice, and hosts it in a modal form. Returns true only when the form closes
        /// with OK, which only OnSaveData sets, after a successful save. Closing by any other means
        /// returns false.
        /// </summary>
        public static bool ShowEditForm(DataRow pDataRow, long pGroupAutoID, long pFlatAutoID, EventType pType)
        {
            bool _Refresh = false;
            long _AutoID = -1;

            InvoiceEdit _Edit = new InvoiceEdit();
            _Edit.Type = pType;
            // The car panel is shown only for the Car event type.
            if (pType == EventType.Car) _Edit.ShowCarPanel();
            _Edit.GroupAutoID = pGroupAutoID;
            _Edit.FlatAutoID = pFlatAutoID;

            // Only group ID 3 keeps the cost column visible.
            if (pGroupAutoID != 3)
                _Edit.HideCostColumn();

            if (pDataRow != null)
            {
                _AutoID = Convert.ToInt64(pDataRow["_auto_id"]);

                _Edit.LoadData(pDataRow);
            }
            else
            {
                // For a new invoice, the code, the expenses and then the opening balance are
                // prepared in this order.
                _Edit.RefreshNewInvoiceCode();
                _Edit.LoadExpense();
                _Edit.RefreshOpenBalance();
            }
            _Edit.RefreshFlat();
            // When a flat is already given (not -1), the flat selection is locked to it.
            if (_Edit.FlatAutoID != -1) _Edit.DisableFlat();


            using (memdb.controls.editform _ListForm = new memdb.controls.editform())
            {
                _ListForm.ButtonPanelDockStyle = DockStyle.Bottom;
                // The title prefix depends on whether an existing row was loaded (_AutoID set from
                // it) or a new invoice is being added. It is joined with the group caption after a
                // substring has been removed from that caption.
                _ListForm.Text = string.Format("{1}{0}繳款", Common.GetGroupCaption(pGroupAutoID, EventType.Flat).Replace("項目", ""), _AutoID == -1 ? "加入" : "更改");

                _ListForm.AddButton("說明", "help", Keys.F1, true);

                // Like every add button below, this one needs a customer chosen first
                // (CustomerAutoID > 0); otherwise it warns and returns. Math.Round(decimal, 0)
                // rounds halves to even, so a price of 150.5 becomes 150 and 151.5 becomes 152.
                _ListForm.AddButton("加會籍", "money", Keys.F6, true, delegate(object sender, memdb.controls.ButtonClickArgs e)
                {
                    if (_Edit.CustomerAutoID <= 0)
                    {
                        Common.ShowMessage("請先選擇會員！", IxraFen.General.Message.MessageType.Warning);
                        return;
                    }

                    MembershipSelectEdit _SelectEdit = new MembershipSelectEdit();
                    if (MembershipSelectEdit.ShowEditForm(null, _SelectEdit))
                    {
                        _Edit.AddMembership(_SelectEdit.MembershipAutoID, _SelectEdit.StartDate, _SelectEdit.EndDate, Math.Round(_SelectEdit.Price, 0), _SelectEdit.Remark, true);
                    }
                });

                _ListForm.AddButton("加課程", "money", Keys.F7, true, delegate(object sender, memdb.controls.ButtonClickArgs e)
                {
                    if (_Edit.CustomerAutoID <= 0)
                    {
                        Common.ShowMessage("請先選擇會員！", IxraFen.General.Message.MessageType.Warning);
                        return;
                    }

                    // The server date is assigned first but is replaced by the form's pay date, so
                    // the course selection works from the invoice's pay date.
                    DateTime _PayDate = Common.DBController.GetSystemDateTime().Date;
                    _PayDate = _Edit.GetPayDate();
                    CourseSelectEdit _SelectEdit = new CourseSelectEdit();
                    if (CourseSelectEdit.ShowEditForm(null, _SelectEdit, _Edit.CustomerAutoID, _PayDate))
                    {
                        decimal _Times = _SelectEdit.Times;
                        decimal _CountSection = _SelectEdit.CountSection;
                        _Edit.AddCourse(_SelectEdit.CourseAutoID, _SelectEdit.RegisterDate.Date, Math.Round(_SelectEdit.Price, 0), _Times, _CountSection, _SelectEdit.Remark, _SelectEdit.GetCouseType(), _SelectEdit.ExpiryDate, true);
                    }
                });

                _ListForm.AddButton("加儲物櫃", "money", Keys.F8, true, delegate(object sender, memdb.controls.ButtonClickArgs e)
                {
                    if (_Edit.CustomerAutoID <= 0)
                    {
                        Common.ShowMessage("請先選擇會員！", IxraFen.General.Message.MessageType.Warning);
                        return;
                    }

                    LockerSelectEdit _SelectEdit = new LockerSelectEdit();
                    if (LockerSelectEdit.ShowEditForm(null, _SelectEdit))
                    {
                        // The selection gives a key number, which is converted to the locker ID
                        // before the locker is added.
                        _Edit.AddLocker(rental.Master.DB.Helper.GetLockerAutoID(_SelectEdit.KeyNo), _SelectEdit.StartDate, _SelectEdit.EndDate, Math.Round(_SelectEdit.Price, 0), _SelectEdit.Remark, true);
                    }
                });

                _ListForm.AddButton("加貨品", "money", Keys.F9, true, delegate(object sender, memdb.controls.ButtonClickArgs e)
                {
                    if (_Edit.CustomerAutoID <= 0)
                    {
                        Common.ShowMessage("請先選擇會員！", IxraFen.General.Message.MessageType.Warning);
                        return;
                    }

                    // ShowEditForm returns null when nothing is chosen, and the product must also
                    // have a positive ID. The line date is the server date, not the pay date.
                    // Convert.ToInt32 rounds the quantity and coupon count halves to even, so 2.5
                    // becomes 2.
                    ProductSelectionEditByBarCode _SelectEdit = ProductSelectionEditByBarCode.ShowEditForm(_Edit.CustomerAutoID, _Edit.GetPayDate());
                    if (_SelectEdit != null)
                    {
                        if (_SelectEdit.ProductAutoID > 0)
                        {
                            _Edit.AddProduct(_SelectEdit.ProductAutoID, Common.DBController.GetSystemDateTime().Date, Math.Round(_SelectEdit.Price, 0), Convert.ToInt32(_SelectEdit.Qty), _SelectEdit.Remark, true, _SelectEdit.IsCoupon, _SelectEdit.CouponLastday, Convert.ToInt32(_SelectEdit.CouponCount));
                        }
                    }
                });

                // Works only on the currently selected expense row, and only when its type is
                // Course; any other type gets a warning. The date dialog is prefilled with the
                // row's date and expiry, or with today when either is null. Only the chosen end
                // date is written back.
                _ListForm.AddButton("延長課程", "money", Keys.None, true, delegate(object sender, memdb.controls.ButtonClickArgs e)
                {
                    if (_Edit.CustomerAutoID <= 0)
                    {
                        Common.ShowMessage("請先選擇會員！", IxraFen.General.Message.MessageType.Warning);
                        return;
                    }

                    DataRow _CurrentRow = _Edit.GetDataRow();
                    if (_CurrentRow != null)
                    {
                        ExpenseGridControl.ExpenseType _ExpenseType = (ExpenseGridControl.ExpenseType)_CurrentRow["expense_type"];
                        if (_ExpenseType == ExpenseGridControl.ExpenseType.Course)
                        {
                            DateTime? _StartDate = null, _EndDate = null;
                            var _ExRemark = _CurrentRow["exp_remark"].ToString();
                            if (!_CurrentRow.IsNull("exp_date")) _StartDate = Convert.ToDateTime(_CurrentRow["exp_date"]);
                            if (!_CurrentRow.IsNull("expiry_date")) _EndDate = Convert.ToDateTime(_CurrentRow["expiry_date"]);

                            using (DateFromToForm _Criteria = new DateFromToForm())
                            {
                                _Criteria.Caption = _ExRemark;
                                if (_StartDate.HasValue) _Criteria.StartDate = _StartDate.Value; else _Criteria.StartDate = DateTime.Now.Date;
                                if (_EndDate.HasValue) _Criteria.EndDate = _EndDate.Value; else _Criteria.EndDate = DateTime.Now.Date;

                                if (_Criteria.ShowDialog() == DialogResult.OK)
                                {
                                    // The update_enddate flag is set alongside the new expiry
                                    // date, and RefreshDataRow then redraws the row in the expense
                                    // grid.
                                    _CurrentRow["update_enddate"] = true;
                                    _CurrentRow["expiry_date"] = _Criteria.EndDate.Date;
                                    _Edit.RefreshDataRow();
                                }
                            }
                        }
                        else
                        {
                            Common.ShowMessage("只可延長課程日期！", IxraFen.General.Message.MessageType.Warning);
                        }
                    }//if (_CurrentRow != null)
                });

                // The PT contract button is offered only for an existing invoice and only to users
                // holding the invoice-print key. It prints using the _AutoID captured from the
                // loaded row.
                if (pDataRow != null)
                {
                    if (Common.CheckUserKey("invoice-print"))
                    {
                        _ListForm.AddButton("PT 合約", "print", Keys.None, true, delegate(object sender, memdb.controls.ButtonClickArgs e)
                        {
                            Report.Membership.ContactPT.ShowReport(_AutoID);
                        });
                    }
                }


                // Save is the only path to DialogResult.OK; Close just closes the form.
                _ListForm.AddButton("儲存", "save", Keys.F4, false, OnSaveData);
                _ListForm.AddButton("關閉", "cancel", Keys.F12, false, delegate(object sender, memdb.controls.ButtonClickArgs e) { _ListForm.Close(); });

                _ListForm.RefreshButton();
                _ListForm.AddContent(_Edit, true);

                if (_ListForm.ShowDialog() == DialogResult.OK)
                {
                    _Refresh = true;
                }
            }

            return _Refresh;
        }

        /// <summary>
        /// If validation or saving fails, the form stays open. On success, SaveData returns the
        /// invoice's ID through the ref parameter, the membership invoice report is shown for that
        /// ID, and setting DialogResult to OK closes the modal form so ShowEditForm returns true.
        /// </summary>
        public static void OnSaveData(object sender, memdb.controls.ButtonClickArgs e)
        {
            InvoiceEdit _Edit = (e.ContentControl as InvoiceEdit);
            if (_Edit != null)
            {
                if (_Edit.IsValid())
                {
                    long _NewAutoID = -1;
                    if (_Edit.SaveData(ref _NewAutoID))
                    {
                        rental.Report.Membership.InvoiceReport.ShowReportMembershipInvoice(_NewAutoID);
                        e.MainForm.DialogResult = DialogResult.OK;
                    }
                }
            }
        }

        /// <summary>
        /// Payment rows are mapped by inp_index onto six fixed slots, 1 to 6; an index outside that
        /// range is ignored. When the invoice has no payment rows, all six slots are cleared. When
        /// rows exist, slots without a row are left as they were.
        /// </summary>
        public void LoadPayment(long pInvoiceAutoID)
        {
            DataTable _DataTable = Common.DBController.Fill(string.Format("select * from InvoicePayment where inp_inv_auto_id = {0} order by inp_index", pInvoiceAutoID));
            if (_DataTable.Rows.Count > 0)
            {
                foreach (DataRow row in _DataTable.Rows)
                {
                    int _Index = Convert.ToInt32(row["inp_index"]);

                    long _AutoID = Convert.ToInt32(row["inp_method_auto_id"]);
                    decimal _Amount = Convert.ToDecimal(row["inp_amount"]);
                    string _Remark = row["inp_remark"].ToString();

                    General.PaymentItemControl _PaymentItemControl = null;
                    if (_Index == 1) _PaymentItemControl = aPayment1;
                    if (_Index == 2) _PaymentItemControl = aPayment2;
                    if (_Index == 3) _PaymentItemControl = aPayment3;
                    if (_Index == 4) _PaymentItemControl = aPayment4;
                    if (_Index == 5) _PaymentItemControl = aPayment5;
                    if (_Index == 6) _PaymentItemControl = aPayment6;

                    if (_PaymentItemControl != null)
                    {
                        _PaymentItemControl.Loading = true;
                        _PaymentItemControl.ListAutoID = _AutoID;
                        _PaymentItemControl.Amount = _Amount;
                        _PaymentItemControl.Remark = _Remark;
                        _PaymentItemControl.Loading = false;
                    }
                }
            }
            else
            {
                aPayment1.Clear(false);
                aPayment2.Clear(false);
                aPayment3.Clear(false);
                aPayment4.Clear(false);
                aPayment5.Clear(false);
                aPayment6.Clear(false);
            }
        }

        /// <summary>
        /// Works like LoadPayment but with five commission slots. The coach's name is joined in so
        /// SetCustomListInfo receives both ID and name; a missing coach gives a null name, which
        /// ToString turns into an empty string. All five slots are cleared only when there are no
        /// commission rows.
        /// </summary>
        public void LoadCommission(long pInvoiceAutoID)
        {
            DataTable _DataTable = Common.DBController.Fill(string.Format(@"select InvoiceCommission.*, Coach.coh_name 
                                                                            from InvoiceCommission 
                                                                            left join Coach on Coach._auto_id = InvoiceCommission.inc_coh_auto_id
                                                                            where InvoiceCommission.inc_inv_auto_id = {0} order by InvoiceCommission.inc_index", pInvoiceAutoID));
            if (_DataTable.Rows.Count > 0)
            {
                foreach (DataRow row in _DataTable.Rows)
                {
                    int _Index = Convert.ToInt32(row["inc_index"]);

                    long _AutoID = Convert.ToInt32(row["inc_coh_auto_id"]);
                    string _Name = row["coh_name"].ToString();
                    decimal _Amount = Convert.ToDecimal(row["inc_amount"]);
                    string _Remark = row["inc_remark"].ToString();

                    General.PaymentItemControl _PaymentItemControl = null;
                    if (_Index == 1) _PaymentItemControl = aCommission1;
                    if (_Index == 2) _PaymentItemControl = aCommission2;
                    if (_Index == 3) _PaymentItemControl = aCommission3;
                    if (_Index == 4) _PaymentItemControl = aCommission4;
                    if (_Index == 5) _PaymentItemControl = aCommission5;

                    if (_PaymentItemControl != null)
                    {
                        _PaymentItemControl.Loading = true;
                        _PaymentItemControl.SetCustomListInfo(_AutoID, _Name);
                        _PaymentItemControl.Amount = _Amount;
                        _PaymentItemControl.Remark = _Remark;
                        _PaymentItemControl.Loading = false;
                    }
                }
            }
            else
            {
                aCommission1.Clear(false);
                aCommission2.Clear(false);
                aCommission3.Clear(false);
                aCommission4.Clear(false);
                aCommission5.Clear(false);
            }
        }
    }
}
