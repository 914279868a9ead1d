/*
 * Runs the flat and car listing dialog and the lease-expiry report dialog, with their print,
 * design and import button handlers, and saves a flat's rule rows. Each dialog method creates a
 * search panel and a grid, wires the panel's OnSearch to the grid's ReloadData, and puts the query
 * building in the grid's ReloadDataRequest handler. Every reload therefore rebuilds SQL from the
 * panel's current values, fills a DataTable through Common.DBController, adds computed status
 * columns and hands a DataView to the grid. Button handlers find that grid again through
 * ButtonClickArgs.ContentControl. SaveRules first deletes the removed rule IDs, then inserts or
 * updates each remaining row with a running index.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using IxraFen.Database;
using memdb;
using memdb.controls;
using static IxraFen.General.Message;
using DevExpress.XtraReports.UI;

namespace rental.Master
{
    public partial class FlatEdit : UserControl
    {
        /// <summary>
        /// pAutoID is the owning flat's key and is written into flr_flat_auto_id of every saved
        /// row. Nothing is written if the rules control has no table behind its data source, and
        /// that includes the pending deletions.
        /// </summary>
        private void SaveRules(long pAutoID)
        {
            var vRulesData = this.aRules.GetDataSource().Table;
            if (vRulesData != null)
            {
                // Deletions run before the insert and update pass, one statement per auto id in
                // DeletedList. This method does not clear the list.
                this.aRules.DeletedList.ForEach(_RulesAutoID =>
                {
                    Common.DBController.ExecuteQuery(string.Format("delete from FlatRules where _auto_id = {0}", _RulesAutoID));
                });

                #region Query
                // Parameters @1 to @10 map in order to the ten columns in both statements, so the
                // single parameter set built in the loop serves either query.
                string INSERT_QUERY = @"INSERT INTO [FlatRules]
                                       ([flr_flat_auto_id]
                                       ,[flr_acc_auto_id]
                                       ,[flr_index]
                                       ,[flr_name]
                                       ,[flr_displayname]
                                       ,[flr_amount]
                                       ,[flr_day]
                                       ,[flr_interval]
                                       ,[flr_repeat]
                                       ,[flr_enabled])
                                 VALUES
                                       (@1
                                       ,@2
                                       ,@3
                                       ,@4
                                       ,@5
                                       ,@6
                                       ,@7
                                       ,@8
                                       ,@9
                                       ,@10)";

                string UPDATE_QUERY = @"UPDATE [FlatRules]
                                       SET [flr_flat_auto_id] = @1
                                          ,[flr_acc_auto_id] = @2
                                          ,[flr_index] = @3
                                          ,[flr_name] = @4
                                          ,[flr_displayname] = @5
                                          ,[flr_amount] = @6
                                          ,[flr_day] = @7
                                          ,[flr_interval] = @8
                                          ,[flr_repeat] = @9
                                          ,[flr_enabled] = @10
                                     WHERE _auto_id = @0";
                #endregion


                // vIndex counts rows in the table's row order and is stored as flr_index, so the
                // grid order becomes the stored order. For example, the third row is saved with
                // index 2, whether it is inserted or updated.
                int vIndex = 0;
                foreach (DataRow vRulesRow in vRulesData.Rows)
                {
                    string vSqlString = "";
                    // A row whose _auto_id yields -1 through GetValue is treated as new and
                    // inserted. Any other value updates the existing record through WHERE _auto_id
                    // = @0.
                    long vRulesAutoID = Convert.ToInt64(vRulesRow.GetValue("_auto_id", -1L));
                    if (vRulesAutoID == -1)
                        vSqlString = INSERT_QUERY;
                    else
                        vSqlString = UPDATE_QUERY;

                    CommandInfo vCommand = new CommandInfo(vSqlString, IxraFen.Database.CommandType.ExecuteNonQuery);
                    vCommand.AddParameter("@0", System.Data.DbType.Int64, vRulesAutoID);
                    vCommand.AddParameter("@1", System.Data.DbType.Int64, pAutoID);
                    vCommand.AddParameter("@2", System.Data.DbType.Int64, vRulesRow["flr_acc_auto_id"]);
                    vCommand.AddParameter("@3", System.Data.DbType.Int32, vIndex++);
                    vCommand.AddParameter("@4", System.Data.DbType.String, vRulesRow["flr_name"]);
                    vCommand.AddParameter("@5", System.Data.DbType.String, vRulesRow["flr_name"]);
                    vCommand.AddParameter("@6", System.Data.DbType.Decimal, vRulesRow["flr_amount"]);
                    vCommand.AddParameter("@7", System.Data.DbType.Int32, vRulesRow["flr_day"]);
                    vCommand.AddParameter("@8", System.Data.DbType.Int32, vRulesRow["flr_interval"]);
                    vCommand.AddParameter("@9", System.Data.DbType.Int32, vRulesRow["flr_repeat"]);
                    vCommand.AddParameter("@10", System.Data.DbType.Int32, vRulesRow["flr_enabled"]);
                    bool vResult = Common.DBController.Execute(vCommand);
                }
            }
        }

        #region Static components

        /// <summary>
        /// pType chooses between Flat and Car. It sets the flat_type filter, which search panel is
        /// shown, the grid columns, the extra buttons and the permission key prefix. The call
        /// blocks until the modal dialog closes.
        /// </summary>
        public static void OnShowListing(object sender, ButtonClickArgs e, EventType pType)
        {
           

            // Both panels are created and both have OnSearch wired, whatever pType is, but only
            // the one that matches pType is added to the form.
            FlatSearchPanel _Search = new FlatSearchPanel();
            _Search.LoadOwner(pType);

            FlatCarSearchPanel _SearchCar = new FlatCarSearchPanel();
            _SearchCar.LoadOwner(pType);

            memdb.controls.grid _Grid = new memdb.controls.grid();

            // These two strings are captured by the reload closure and reset at the start of every
            // reload. Outside car mode they stay empty, so the query's {1} and {2} slots add
            // nothing.
            string _JoinSql = "";
            string _SelectSql = "";
            
            Dictionary<string, string> _ColumnList = new Dictionary<string, string>();
            // The entries of GetCarControlList(true) marked ShowInList become the extra FlatRef
            // columns. _SelectList is a deferred LINQ query, so it is evaluated again each time it
            // is enumerated: once here and once on every car-mode reload.
            var _SelectList = GetCarControlList(true).Where(_Item => _Item.Value.ShowInList).Select(_Item => _Item.Value);
            foreach (rental.General.CaptionEdit.ControlInfo _Item in _SelectList)
            {
                string vSelectName = string.Format("ref_{0}", _Item.Key); //// 把carInfo 所需要和那個租約有關的資料加上"ref_"再結收租約資料
                // The caption becomes the grid header with both the ASCII colon and the full-width
                // colon removed; the key is the ref_-prefixed column name that the car query
                // selects.
                _ColumnList[vSelectName] = _Item.Caption.Replace(":", "").Replace("︰", "");
            }

            _Search.OnSearch += delegate(object sender2 , EventArgs e2) 
            {
                 _Grid.ReloadData();
            };
            _SearchCar.OnSearch += delegate(object sender2, EventArgs e2) 
            {
                _Grid.ReloadData();
            };

            // This runs on every ReloadData call: the first load, each search, and each edit that
            // ShowEditForm reports as changed.
            _Grid.ReloadDataRequest += delegate(object sender2, EventArgs e2)
            {
                _JoinSql = "";
                _SelectSql = "";
                string _SearchSql = "";
                List<string> vConditionList = new List<string>();

                // The type condition is always added, so the listing query always gets a where
                // clause and never returns rows of the other type.
                vConditionList.Add(String.Format(" {0}.flat_type = {1}", "Flat", (int)pType));         // 篩選flat_type = pType
                if (pType == EventType.Flat)
                {
                    // -1 means no building or owner is selected. Text fields pass through
                    // Common.ReplaceSqlQuote before they are embedded in quotes. Code and contract
                    // are prefix matches, so entering A1 becomes like 'A1%'.
                    if (_Search.AreaAutoID != -1) vConditionList.Add(String.Format(" Flat.flat_blg_auto_id = '{0}' ", _Search.AreaAutoID));
                    if (!String.IsNullOrEmpty(_Search.Floor)) vConditionList.Add(String.Format(" Flat.flat_floor = '{0}' ", Common.ReplaceSqlQuote(_Search.Floor)));
                    if (!String.IsNullOrEmpty(_Search.Block)) vConditionList.Add(String.Format(" Flat.flat_block = '{0}' ", Common.ReplaceSqlQuote(_Search.Block)));
                    if (!String.IsNullOrEmpty(_Search.Number)) vConditionList.Add(String.Format(" Flat.flat_number = '{0}' ", Common.ReplaceSqlQuote(_Search.Number)));
                    if (!String.IsNullOrEmpty(_Search.Code)) vConditionList.Add(String.Format(" Flat.flat_code like '{0}%' ", Common.ReplaceSqlQuote(_Search.Code)));
                    if (!String.IsNullOrEmpty(_Search.Contract)) vConditionList.Add(String.Format(" Flat.flat_contract like '{0}%' ", Common.ReplaceSqlQuote(_Search.Contract)));
                    if (_Search.OwnerAutoID != -1) vConditionList.Add(String.Format(" Flat.flat_own_auto_id = '{0}' ", _Search.OwnerAutoID));
                }
                else if(pType == EventType.Car)
                {
                    if (!String.IsNullOrEmpty(_SearchCar.Code)) vConditionList.Add(String.Format(" Flat.flat_code like '{0}%' ", Common.ReplaceSqlQuote(_SearchCar.Code)));
                    if (_SearchCar.OwnerAutoID != -1) vConditionList.Add(String.Format(" Flat.flat_own_auto_id = '{0}' ", _SearchCar.OwnerAutoID));

                    // In car mode FlatRef is left-joined and each ref_ column is appended to the
                    // select list. A flat with several FlatRef rows appears once per matching row,
                    // and a flat with none gets nulls in those columns.
                    _JoinSql = " left join FlatRef on FlatRef.ref_flat_auto_id = Flat._auto_id ";
                    foreach (var _Item in _SelectList)
                    {
                        string vSelectName = string.Format("ref_{0}", _Item.Key);
                        _SelectSql += (" , " + vSelectName); 
                    }
                }

                if (vConditionList.Count > 0)
                {
                    _SearchSql = " where " + String.Join(" and ", vConditionList.ToArray());
                }

                // The format slots are filled in this order: {0} the where clause, {1} the extra
                // join, {2} the extra select columns. Rows are sorted by flat_code on the server.
                DataTable vTable = Common.DBController.Fill(String.Format(@"select Flat.*, Building.blg_name, Listings.lst_name
                                                                , Customer.cus_name, Customer.cus_othername, Customer.cus_main_contact
                                                                , Customer.cus_tel, Customer.cus_email, Customer.cus_address, Customer.cus_remark, Customer.cus_fax
                                                                , Owner.own_name, Owner.own_contact, Owner.own_tel
                                                                {2}
                                                                from [Flat]
                                                                left join Customer on Flat.flat_cus_auto_id = Customer._auto_id
                                                                left join Building on Flat.flat_blg_auto_id = Building._auto_id
                                                                left join Listings on Flat.flat_lst_auto_id = Listings._auto_id
                                                                left join Owner on Flat.flat_own_auto_id = Owner._auto_id
                                                                {1}
                                                                {0}
                                                                order by flat_code"
                                                                , _SearchSql, _JoinSql, _SelectSql));
                // The view is created before the computed columns are added. Because it sits over
                // the same table, it still sees them and can filter on status.
                DataView vDataView = new DataView(vTable);

                // stop_rent is the base of the other computed columns. Any flat_enabled value
                // other than 1 marks the row as stopped.
                vTable.Columns.Add("stop_rent", typeof(bool));
                vTable.Columns["stop_rent"].Expression = "flat_enabled<>1";
                vTable.Columns.Add("status_car", typeof(string));
                vTable.Columns["status_car"].Expression = "iif(stop_rent,'停租','已租')";

                if (pType == EventType.Flat)
                {
                    vTable.Columns.Add("status", typeof(string));
                    // For flats the status is the stopped label first, then rented if
                    // flat_contract is not empty, otherwise unrented. Cars only have stopped or
                    // rented.
                    vTable.Columns["status"].Expression = "iif(stop_rent,'停租', iif(flat_contract<>'','已租','未租') )";
                }
                else
                {
                    vTable.Columns.Add("status", typeof(string));
                    vTable.Columns["status"].Expression = "iif(stop_rent,'停租','已租')";
                }

                vTable.Columns.Add("status_start", typeof(DateTime));
                vTable.Columns.Add("status_end", typeof(DateTime));

                // The start and end dates are exposed only for rows whose status is '已租'; every
                // other row shows null in the date columns.
                vTable.Columns["status_start"].Expression = "iif(status='已租',flat_startdate,null)";
                vTable.Columns["status_end"].Expression = "iif(status='已租',flat_enddate,null)";

                if (pType == EventType.Flat)
                {
                    // The status filter applies only in flat mode and runs client-side on the
                    // DataView, so the full query still runs. An empty status or '所有' leaves the
                    // view unfiltered.
                    if (String.IsNullOrEmpty(_Search.Status) || _Search.Status == "所有")
                    { }
                    else
                    {
                        vDataView.RowFilter = String.Format("status = '{0}'", _Search.Status);
                    }
                }

                _Grid.SetDataTable(vDataView);
            };
            // The first load runs before the columns are defined. Fields are then bound by name in
            // AddColumn, whose arguments are caption, field, width, then optional type, alignment
            // and format string.
            _Grid.ReloadData();
            _Grid.StartAddColumn();

            if (pType == EventType.Flat)
            {
                _Grid.AddColumn("物業號", "flat_code", 100);
                _Grid.AddColumn("租約號碼", "flat_contract", 100);
                _Grid.AddColumn("大廈名稱", "blg_name", 120);
                _Grid.AddColumn("幢", "flat_number", 65);
                _Grid.AddColumn("樓", "flat_floor", 65);
                _Grid.AddColumn("物業", "flat_block", 65);
                _Grid.AddColumn("名稱(中文)", "cus_name", 120);
                _Grid.AddColumn("名稱(英文)", "cus_othername", 120);
                _Grid.AddColumn("業主", "own_name", 120);
                _Grid.AddColumn("狀態", "status", 80, typeof(string), DataGridViewContentAlignment.MiddleCenter);
                _Grid.AddColumn("租約開始", "status_start", 100, typeof(string), DataGridViewContentAlignment.MiddleCenter, Common.DateFormat);
                _Grid.AddColumn("租約結束", "status_end", 100, typeof(string), DataGridViewContentAlignment.MiddleCenter, Common.DateFormat);
            }
            else if (pType == EventType.Car)
            {
                _Grid.AddColumn("車牌", "flat_code", 100);
                _Grid.AddColumn("車主", "own_name", 120);
                _Grid.AddColumn("聯絡人", "own_contact", 120);
                _Grid.AddColumn("電話", "own_tel", 120);
                // The car-specific ref_ columns come from _ColumnList at width 150, in dictionary
                // enumeration order, between the owner columns and the status column.
                foreach (KeyValuePair<string,string> vItem in _ColumnList )
                {
                    _Grid.AddColumn(vItem.Value,vItem.Key,150);
                }
                _Grid.AddColumn("狀態", "status_car", 80, typeof(string), DataGridViewContentAlignment.MiddleCenter);
            }
            _Grid.EndAddColumn();

            // Clicking a row opens ShowEditForm for that row, and the grid is reloaded only when
            // it returns true.
            _Grid.DataRowClicked += (s2, arg2) =>
            {
                if (_Grid.GetDataRow() != null)
                {
                    if (ShowEditForm(_Grid.GetDataRow(), pType)) //// ShowEditForm RETURN FALSE/TRUE 有修改過的話，重 reload grid
                    {
                        _Grid.ReloadData();
                    }
                }
            };

            #region Layout
            // The form is disposed after ShowDialog returns; the grid and search panels live on
            // only through the captured closures.
            using (editform _ListForm = new editform())
            {
                _ListForm.ButtonPanelDockStyle = DockStyle.Top;

                _ListForm.Width = 1000;
                _ListForm.Height = 600;
                // The title comes from the clicked button's caption, so sender must be a memdb
                // button or this cast throws.
                _ListForm.Text = ((button)sender).Caption;

                string vKey = "";
                // vKey builds permission keys such as flat-add or car-delete, and each
                // Common.CheckUserKey result is passed as the last AddButton argument.
                if (pType == EventType.Flat) vKey = "flat"; else if (pType == EventType.Car) vKey = "car";
                _ListForm.AddButton("加入", "add", Keys.F2, true, (s, arg) => { OnAdd(s, arg, pType); }, null, Common.CheckUserKey(vKey + "-add"));
                _ListForm.AddButton("更改", "edit", Keys.F3, true, (s, arg) => { OnEdit(s, arg, pType); }, null, Common.CheckUserKey(vKey + "-edit"));
                _ListForm.AddButton("刪除", "delete", Keys.F4, true, OnDelete, null, Common.CheckUserKey(vKey + "-delete"));
                if (pType == EventType.Flat)
                {
                    // Receipt, debit note and mortgage buttons exist only for flats; each handler
                    // reads the selected grid row through ContentControl.
                    _ListForm.AddButton("列印收據", "print", Keys.F5, true, OnPrintReceipt, null, Common.CheckUserKey(vKey + "-print-re"));
                    _ListForm.AddButton("列印 Debit Note", "print", Keys.None, true, OnPrintDebitNote, null, Common.CheckUserKey(vKey + "-print-dn"));
                    _ListForm.AddButton("按揭資料", "edit", Keys.F6, true, OnMortgage, null, Common.CheckUserKey(vKey + "-mortgage"));
                }
                _ListForm.AddButton("停租", "lock", Keys.None, true, OnStopRent, null, Common.CheckUserKey(vKey + "-stop"));
                _ListForm.AddButton("關閉", "cancel", Keys.F12, true, (s, arg) => { _ListForm.Close(); });
                // RefreshButton is called only after every AddButton, so the button panel reflects
                // the complete set.
                _ListForm.RefreshButton();

                _ListForm.AddContent(_Grid , false);
                if (pType == EventType.Flat) _ListForm.AddSearch(_Search);
                else if (pType == EventType.Car) _ListForm.AddSearch(_SearchCar);

                _ListForm.ShowDialog();
            }
            #endregion
        }

        /// <summary>
        /// Lists rented flats whose lease ends within a day or month window counted from the
        /// panel's date, using the same computed status columns as the flat listing.
        /// </summary>
        public static void OnShowExpiryReport(object sender, ButtonClickArgs e)
        {
            FlatSearchPanel _Search = new FlatSearchPanel();
            _Search.HideBottomPanel();
            _Search.ShowDatePanel();
            _Search.ShowOwnerPanel();
            // The default date is the database server's current date with the time part removed,
            // not the local clock.
            _Search.Date = Common.DBController.GetSystemDateTime().Date;

            memdb.controls.grid _Grid = new memdb.controls.grid();

            _Search.OnSearch += delegate(object sender2, EventArgs e2) { _Grid.ReloadData(); };

            _Grid.ReloadDataRequest += delegate(object sender2, EventArgs e2)
            {
                string _SearchSql = "";
                List<string> vConditionList = new List<string>();
                // Unlike the listing, no flat_type condition is added, so with empty search fields
                // there is no where clause and all types are queried.
                if (_Search.AreaAutoID != -1) vConditionList.Add(String.Format(" Flat.flat_blg_auto_id = '{0}' ", _Search.AreaAutoID));
                if (!String.IsNullOrEmpty(_Search.Floor)) vConditionList.Add(String.Format(" Flat.flat_floor = '{0}' ", Common.ReplaceSqlQuote(_Search.Floor)));
                if (!String.IsNullOrEmpty(_Search.Block)) vConditionList.Add(String.Format(" Flat.flat_block = '{0}' ", Common.ReplaceSqlQuote(_Search.Block)));
                if (!String.IsNullOrEmpty(_Search.Number)) vConditionList.Add(String.Format(" Flat.flat_number = '{0}' ", Common.ReplaceSqlQuote(_Search.Number)));
                if (!String.IsNullOrEmpty(_Search.Code)) vConditionList.Add(String.Format(" Flat.flat_code like '{0}%' ", Common.ReplaceSqlQuote(_Search.Code)));
                if (!String.IsNullOrEmpty(_Search.Contract)) vConditionList.Add(String.Format(" Flat.flat_contract like '{0}%' ", Common.ReplaceSqlQuote(_Search.Contract)));
                // Here the owner id goes through ReplaceSqlQuote and is embedded without quotes,
                // unlike the quoted comparison in OnShowListing.
                if (_Search.OwnerAutoID != -1) vConditionList.Add(String.Format(" Flat.flat_own_auto_id = {0} ", Common.ReplaceSqlQuote(_Search.OwnerAutoID)));

                if (vConditionList.Count > 0)
                {
                    _SearchSql = " where " + String.Join(" and ", vConditionList.ToArray());
                }

                // DATEDIFF measures from the search date, written as a yyyy/MM/dd literal, to
                // flat_enddate. The month difference counts month boundaries crossed, so the last
                // day of one month to the first of the next gives 1.
                DataTable vTable = Common.DBController.Fill(String.Format(@"select Flat.*, Building.blg_name, Listings.lst_name
                                                                , Customer.cus_name, Customer.cus_othername, Customer.cus_main_contact
                                                                , Customer.cus_tel, Customer.cus_email, Customer.cus_address, Customer.cus_remark
                                                                , DATEDIFF(day, '{0}', Flat.flat_enddate) as days_diff
                                                                , DATEDIFF(month, '{0}', Flat.flat_enddate) as months_diff
                                                                , Owner.own_name
                                                                from [Flat]
                                                                left join Customer on Flat.flat_cus_auto_id = Customer._auto_id
                                                                left join Building on Flat.flat_blg_auto_id = Building._auto_id
                                                                left join Listings on Flat.flat_lst_auto_id = Listings._auto_id
                                                                left join Owner on Flat.flat_own_auto_id = Owner._auto_id
                                                                {1}
                                                                order by flat_code", _Search.Date.ToString("yyyy/MM/dd") , _SearchSql));
                vTable.Columns.Add("stop_rent", typeof(bool));
                vTable.Columns["stop_rent"].Expression = "flat_enabled<>1";
                vTable.Columns.Add("status", typeof(string));
                vTable.Columns["status"].Expression = "iif(stop_rent,'停租', iif(flat_contract<>'','已租','未租') )";
                vTable.Columns.Add("status_start", typeof(DateTime));
                vTable.Columns.Add("status_end", typeof(DateTime));
                vTable.Columns["status_start"].Expression = "iif(status='已租',flat_startdate,null)";
                vTable.Columns["status_end"].Expression = "iif(status='已租',flat_enddate,null)";
                
                

                string vConditionString = "";
                // A positive Days value sets a day window; zero or negative switches to months
                // with the sign flipped. Days 10 keeps days_diff up to 10, Days -3 keeps
                // months_diff up to 3, and Days 0 keeps leases ending in the same calendar month.
                if (_Search.Days > 0)
                {
                    vConditionString = string.Format(" and days_diff <= {0}", _Search.Days);
                }
                else
                {
                    vConditionString = string.Format(" and months_diff <= {0}", _Search.Days * -1);
                }

                DataView vDataView = new DataView(vTable);
                // Only rented rows with an end date on or after the search date remain, sorted so
                // the soonest expiry comes first.
                vDataView.RowFilter = String.Format("status = '已租' and days_diff >= 0 {0}", vConditionString);
                vDataView.Sort = "days_diff";
                _Grid.SetDataTable(vDataView);

            };
            _Grid.ReloadData();
            _Grid.StartAddColumn();
            _Grid.AddColumn("物業號", "flat_code", 100);
            _Grid.AddColumn("租約號碼", "flat_contract", 100);
            _Grid.AddColumn("大廈名稱", "blg_name", 120);
            _Grid.AddColumn("幢", "flat_number", 65);
            _Grid.AddColumn("樓", "flat_floor", 65);
            _Grid.AddColumn("物業", "flat_block", 65);
            _Grid.AddColumn("業主", "own_name", 120);
            _Grid.AddColumn("租約開始", "status_start", 100, typeof(string), DataGridViewContentAlignment.MiddleCenter, Common.DateFormat);
            _Grid.AddColumn("租約結束", "status_end", 100, typeof(string), DataGridViewContentAlignment.MiddleCenter, Common.DateFormat);
            // The f0 format shows the day count with no decimal places.
            _Grid.AddColumn("日到期", "days_diff", 65, typeof(int), DataGridViewContentAlignment.MiddleCenter, "f0");
            _Grid.EndAddColumn();

            #region Layout
            using (editform _ListForm = new editform())
            {
                _ListForm.ButtonPanelDockStyle = DockStyle.Top;

                _ListForm.Width = 1000;
                _ListForm.Height = 600;
                _ListForm.Text = ((button)sender).Caption;
                _ListForm.AddLabel(_ListForm.Text, false);
                // Both buttons call OnPrintExpiry, which tells them apart by the caption '預覽'.
                // Renaming that caption turns preview into direct printing.
                _ListForm.AddButton("預覽", "print",Keys.F2,true,OnPrintExpiry);
                _ListForm.AddButton("列印", "print", Keys.F3, true, OnPrintExpiry);
                // The design button appears only when Common.IsDesigner() returns true.
                if (Common.IsDesigner()) _ListForm.AddButton("設計", "design", Keys.None, true, OnDesign);
                _ListForm.AddButton("關閉", "cancel", Keys.F12, true, (s, arg) => { _ListForm.Close(); });
                _ListForm.RefreshButton();
                _ListForm.AddContent(_Grid,false);
                _ListForm.AddSearch(_Search);

                _ListForm.ShowDialog();
            }
            #endregion
        }

        /// <summary>
        /// Opens the layout designer on a fresh FlatExpiryReport, named and titled with the calling
        /// form's text.
        /// </summary>
        public static void OnDesign(object sender, ButtonClickArgs e)
        {
            Report.FlatExpiryReport vReport = new rental.Report.FlatExpiryReport();
            vReport.Title = e.MainForm.Text;
            vReport.Name = e.MainForm.Text;
            rental.Report.ReportViewer.DesignReport(vReport);
        }

        /// <summary>
        /// Needs the grid as the form content and a selected row. A no answer to the confirmation
        /// or a cancelled date range prints nothing; otherwise the selected flat's debit note is
        /// printed for the chosen period.
        /// </summary>
        public static void OnPrintDebitNote(object sender, ButtonClickArgs e)
        {
            memdb.controls.grid _Grid = e.ContentControl as memdb.controls.grid;

            if (_Grid != null)
            {
                DataRow vDataRow = _Grid.GetDataRow();
                if (vDataRow != null)
                {
                    long vFlatID = Convert.ToInt64(vDataRow["_auto_id"]);
                    if (Common.ShowMessage("是否列印 Debit Note？", MessageType.Question) == DialogResult.OK)
                    {
                        using (DateRangeForm _Form = new DateRangeForm())
                        {
                            if (_Form.ShowDialog() == DialogResult.OK)
                            {
                                Report.DebitNote.PrintReportByFlat(vFlatID, _Form.StartDate, _Form.EndDate, "Debit Note");
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Same flow as the debit note, but prints the selected flat's receipts for the chosen date
        /// range.
        /// </summary>
        public static void OnPrintReceipt(object sender, ButtonClickArgs e)
        {
            memdb.controls.grid _Grid = e.ContentControl as memdb.controls.grid;

            if (_Grid != null)
            {
                DataRow vDataRow = _Grid.GetDataRow();
                if (vDataRow != null)
                {
                    long vFlatID = Convert.ToInt64(vDataRow["_auto_id"]);
                    if (Common.ShowMessage("是否列印收據？", MessageType.Question) == DialogResult.OK)
                    {
                        using (DateRangeForm _Form = new DateRangeForm())
                        {
                            if (_Form.ShowDialog() == DialogResult.OK)
                            {
                                Report.Receipt.PrintReportByFlat(vFlatID, _Form.StartDate, _Form.EndDate, "收據");
                            }
                        }
                    }
                }
            }
        }
        
        /// <summary>
        /// Uses the grid's current DataView, with its RowFilter and Sort already applied, so the
        /// report holds the same rows in the same order as the screen.
        /// </summary>
        public static void OnPrintExpiry(object sender, ButtonClickArgs e)
        {
            memdb.controls.grid _Grid = e.ContentControl as memdb.controls.grid;

            if (_Grid != null)
            {
                DataView vDataView = _Grid.GetDataView();
                if (vDataView != null)
                {
                    PrintExpiryReport(e.MainForm.Text , vDataView, e.ClickButton.Caption == "預覽");
                }
            }
        }

        /// <summary>
        /// OpenReport receives a fresh FlatExpiryReport, returns the report to use and fills
        /// vPrintingSystemXmlString by ref; that string is later handed to the viewer when
        /// previewing.
        /// </summary>
        private static void PrintExpiryReport(string pTitle , DataView pDataView , bool pPreview)
        {
            Report.FlatExpiryReport vReport;
            string vPrintingSystemXmlString = "";
            vReport = Report.ReportViewer.OpenReport(new rental.Report.FlatExpiryReport() , ref vPrintingSystemXmlString) as Report.FlatExpiryReport;
            // The printer name comes from the Printer/reportprinter registry value, with an empty
            // string as the default.
            vReport.PrinterName = Common.GetRegisterValue("Printer", "reportprinter", "");

            vReport.Title = pTitle;
            vReport.Name = pTitle;
            // The report is bound to the first table of its own aMainDataSet, and the loop below
            // copies the view's rows into that table.
            vReport.DataSource = vReport.aMainDataSet;
            vReport.DataMember = vReport.aMainDataSet.Tables[0].TableName;

            DataTable vDetailTable = vReport.aMainDataSet.Tables[0];

            // Columns are renamed on copy: status_start becomes start_date, status_end becomes
            // end_date and days_diff becomes days. Rows are appended after whatever the table
            // already holds.
            foreach (DataRowView vData in pDataView)
            {
                DataRow vDetailRow = vDetailTable.NewRow();
                vDetailRow["blg_name"] = vData["blg_name"];
                vDetailRow["flat_code"] = vData["flat_code"];
                vDetailRow["flat_contract"] = vData["flat_contract"];
                vDetailRow["flat_number"] = vData["flat_number"];
                vDetailRow["flat_floor"] = vData["flat_floor"];
                vDetailRow["flat_block"] = vData["flat_block"];
                vDetailRow["start_date"] = vData["status_start"];
                vDetailRow["end_date"] = vData["status_end"];
                vDetailRow["days"] = vData["days_diff"];
                vDetailRow["own_name"] = vData["own_name"];
                vDetailTable.Rows.Add(vDetailRow);
            }

            // Preview shows the report in a modal ReportViewer; otherwise ReportPrintTool prints
            // it at once.
            if (pPreview)
            {
                using (Report.ReportViewer _Form = new rental.Report.ReportViewer())
                {
                    _Form.Text = pTitle;
                    _Form.ShowReport(vReport, vPrintingSystemXmlString);

                    _Form.ShowDialog();
                }
            }
            else
            {
                using (DevExpress.XtraReports.UI.ReportPrintTool printTool = new ReportPrintTool((DevExpress.XtraReports.IReport)vReport))
                {
                    
                    printTool.Print();
                }
            }
        }

        /// <summary>
        /// After the import dialog closes, the calling grid is reloaded whatever the dialog result,
        /// if the content control is a grid.
        /// </summary>
        public static void OnImport(object sender, ButtonClickArgs e)
        {
            using (ImportForm _Form = new ImportForm())
            {
                if (_Form.ShowDialog() == DialogResult.OK)
                {

                }

                memdb.controls.grid vGrid = e.ContentControl as memdb.controls.grid;
                if (vGrid != null)
                {
                    vGrid.ReloadData();
                }
            }
        }

        /// <summary>
        /// Same flow as OnImport, using ImportAutoGenForm, and the grid is reloaded after the
        /// dialog closes.
        /// </summary>
        public static void OnImportAutoGen(object sender, ButtonClickArgs e)
        {
            using (ImportAutoGenForm _Form = new ImportAutoGenForm())
            {
                if (_Form.ShowDialog() == DialogResult.OK)
                {

                }

                memdb.controls.grid vGrid = e.ContentControl as memdb.controls.grid;
                if (vGrid != null)
                {
                    vGrid.ReloadData();
                }
            }
        }

        #endregion
    }
}
