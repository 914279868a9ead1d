/*
 * Edits one event record that is tied to a flat or car row through eve_type_auto_id and eve_type,
 * and supplies the static dialogs built around that editor. OnShowListingFlat opens a modal list
 * whose grid rebuilds a filtered SQL query on every reload. Its add and edit paths go through
 * ShowEditForm, which hosts a fresh EventEdit with a save button wired to OnSaveData. OnSaveData
 * validates, calls SaveData to insert or update, then may loop SaveNewData to create repeated
 * events whose eve_parent_auto_id points back at the saved row. A successful save sets the dialog
 * result to OK, so ShowEditForm returns true and the caller reloads its grid.
 */
using memdb.controls;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using rental.Master;
using System.Drawing;

namespace rental.Master
{
    public partial class EventEdit : UserControl
    {
        /// <summary>
        /// Sets the same defaults ClearData uses: flat type, and white text on a royal-blue
        /// background. It then fills the repeat-type combo with every EventGenerateType value, with
        /// display text taken from Common.GetGenerateString.
        /// </summary>
        public EventEdit()
        {
            InitializeComponent();
            this.Type = EventType.Flat;
            aForeColor.Color = Color.White;
            aBackColor.Color = Color.RoyalBlue;
            aGenerateType.ClearValue(true);
            aGenerateType.AddEnum<EventGenerateType>((EventGenerateType _Value) =>
            {
                return Common.GetGenerateString(_Value);
            });
            aGenerateType.RefreshDataSource();
        }
        /// <summary>
        /// Key of the linked Flat row, stored as eve_type_auto_id. It stays 0 on a new control, and
        /// IsValid rejects any value &lt;= 0, so a new event cannot be saved until aSearch_Click or
        /// LoadData sets it.
        /// </summary>
        public long FlatAutoID { get; set; }
        /// <summary>
        /// Flat or car; saved as the integer eve_type. It picks the code caption, the search
        /// listing and the permission-key prefix.
        /// </summary>
        public EventType Type { get; set; }
        /// <summary>
        /// Reads and writes the disabled code box, which LoadData and aSearch_Click fill from
        /// flat_contract.
        /// </summary>
        public string FlatCode
        {
            get
            {
                return aCode.Text;
            }
            set
            {
                aCode.Text = value;
            }
        }
        bool _Loading = false;
        /// <summary>
        /// The row being edited, or null for a new record. SaveData inserts when it is null and
        /// updates by its _auto_id otherwise, and OnSaveData uses that _auto_id as the parent key
        /// of repeated events.
        /// </summary>
        public DataRow CurrentDataRow = null;
        /// <summary>
        /// Copies a listing row into the controls. A null row falls through to ClearData instead.
        /// </summary>
        public void LoadData(DataRow pDataRow)
        {
            _Loading = true;
            CurrentDataRow = pDataRow;

            if (pDataRow != null)
            {
                // Keeps the existing link, so saving without a new search writes the same
                // eve_type_auto_id back.
                this.FlatAutoID = Convert.ToInt64(pDataRow["eve_type_auto_id"]);
                aCode.Text = pDataRow["flat_contract"].ToString();
                // A null start date falls back to the database's system time, cut to midnight.
                if (!pDataRow.IsNull("eve_startdate")) aDate.Value = Convert.ToDateTime(pDataRow["eve_startdate"]);
                else aDate.Value = Common.DBController.GetSystemDateTime().Date;
                aRemark.Text = pDataRow["eve_remark"].ToString();
                // Colours are stored as 32-bit ARGB integers written by ToArgb in SaveData, and
                // FromArgb reverses that. For example, -1 becomes opaque white.
                aForeColor.Color = Color.FromArgb(Convert.ToInt32(pDataRow["eve_forecolor"]));
                aBackColor.Color = Color.FromArgb(Convert.ToInt32(pDataRow["eve_backcolor"]));
                // A missing or null eve_done reads as 0, so only a stored 1 shows the done text;
                // anything else shows not done.
                if (Convert.ToInt32(memdb.main.GetValue(pDataRow, "eve_done", (object)0)) == 1) aStatus.Text = "已完成";
                else aStatus.Text = "未完成";
            }
            else
            {
                ClearData();
            }

            _Loading = false;
        }
        /// <summary>
        /// Resets the fields for a new record. FlatAutoID and the code box are left as they are, so
        /// a link already chosen survives a clear.
        /// </summary>
        public void ClearData()
        {
            this.CurrentDataRow = null;
            aStatus.Text = "-";
            aDate.Value = Common.DBController.GetSystemDateTime().Date;
            aRemark.Text = "";
            aForeColor.Color = Color.White;
            aBackColor.Color = Color.RoyalBlue;
        }

        /// <summary>
        /// Call after Type is set, as ShowEditForm does. Flat shows the contract-number caption,
        /// and every other type shows the car-plate caption.
        /// </summary>
        public void RefreshTypeCaption()
        {
            if (this.Type == EventType.Flat)
            {
                aCodeCaption.Text = "租約編號:";
            }
            else
            {
                aCodeCaption.Text = "車牌:";
            }
        }
        /// <summary>
        /// Checks the link first and the remark second, showing only the first warning that
        /// applies. If FlatAutoID &lt;= 0 and the type is neither Flat nor Car, it returns false
        /// without any message.
        /// </summary>
        public bool IsValid()
        {
            bool ret = true;
            if (this.FlatAutoID <= 0)
            {
                if (this.Type == EventType.Flat) Common.ShowMessage("請選擇租約編號！", IxraFen.General.Message.MessageType.Warning);
                else if (this.Type == EventType.Car) Common.ShowMessage("請選擇車牌！", IxraFen.General.Message.MessageType.Warning);
                ret = false;
            }
            else if (string.IsNullOrEmpty(aRemark.Text))
            {
                Common.ShowMessage("請輸入備註！", IxraFen.General.Message.MessageType.Warning);
                ret = false;
            }

            return ret;
        }
        /// <summary>
        /// Inserts one repeated copy of the current remark, colours, link and type, with start and
        /// end both set to pDate and the parent set to pParentAutoID. The new row is enabled and
        /// not done. Returns the new key, or -1 when Execute reports failure.
        /// </summary>
        public long SaveNewData(long pParentAutoID, DateTime pDate)
        {
            long new_auto_id = -1;
            string _SQL = @"INSERT INTO [Event]
                       ([eve_type_auto_id]
                       ,[eve_startdate]
                       ,[eve_enddate]
                       ,[eve_year]
                       ,[eve_month]
                       ,[eve_day]
                       ,[eve_remark]
                       ,[eve_parent_auto_id]
                       ,[eve_enabled]
                        ,[eve_forecolor]
                        ,[eve_backcolor]
                        ,[eve_type]
                        ,[eve_done])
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
                        ,@10
                        ,@11
                        ,@12
                        ,@13)";


            // The true flag is the same one SaveData passes only for inserts, and the result key
            // is read from ResultAutoID after a successful run.
            var _Command = new IxraFen.Database.CommandInfo(_SQL, IxraFen.Database.CommandType.ExecuteNonQuery, true);
            // Parameters bind by name, @1 to @13, in the INSERT column order; year, month and day
            // are always 0.
            _Command.AddParameter("@1", System.Data.DbType.Int64, this.FlatAutoID);
            _Command.AddParameter("@2", System.Data.DbType.DateTime, pDate);
            _Command.AddParameter("@3", System.Data.DbType.DateTime, pDate);
            _Command.AddParameter("@4", System.Data.DbType.Int32, 0);
            _Command.AddParameter("@5", System.Data.DbType.Int32, 0);
            _Command.AddParameter("@6", System.Data.DbType.Int32, 0);
            _Command.AddParameter("@7", System.Data.DbType.String, aRemark.Text);
            _Command.AddParameter("@8", System.Data.DbType.Int64, pParentAutoID);
            _Command.AddParameter("@9", System.Data.DbType.Int32, 1);
            _Command.AddParameter("@10", System.Data.DbType.Int32, aForeColor.Color.ToArgb());
            _Command.AddParameter("@11", System.Data.DbType.Int32, aBackColor.Color.ToArgb());
            _Command.AddParameter("@12", System.Data.DbType.Int32, (int)this.Type);
            _Command.AddParameter("@13", System.Data.DbType.Int32, 0);
            bool ret = Common.DBController.Execute(_Command);
            if (ret)
                new_auto_id = _Command.ResultAutoID;
            return new_auto_id;
        }
        /// <summary>
        /// Writes the control to Event: an INSERT when there is no CurrentDataRow, otherwise an
        /// UPDATE of that row's _auto_id. It returns Execute's success, and on success it copies
        /// ResultAutoID into pNewAutoID.
        /// </summary>
        public bool SaveData(ref long pNewAutoID)
        {
            long _autoID = -1;
            bool _ret = false;
            string _SQL = "";
            // -1 stays the marker for a new record unless a loaded row supplies its key.
            if (this.CurrentDataRow != null) _autoID = Convert.ToInt64(this.CurrentDataRow["_auto_id"]);
            if (_autoID == -1)
            {
                _SQL = @"INSERT INTO [Event]
                       ([eve_type_auto_id]
                       ,[eve_startdate]
                       ,[eve_enddate]
                       ,[eve_year]
                       ,[eve_month]
                       ,[eve_day]
                       ,[eve_remark]
                       ,[eve_parent_auto_id]
                       ,[eve_enabled]
                        ,[eve_forecolor]
                        ,[eve_backcolor]
                        ,[eve_type]
                        ,[eve_done])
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
                        ,@10
                        ,@11
                        ,@12
                        ,@13)";
            }
            else
            {
                _SQL = @"UPDATE [Event]
                           SET [eve_type_auto_id] = @1
                              ,[eve_startdate] = @2
                              ,[eve_enddate] = @3
                              ,[eve_year] = @4
                              ,[eve_month] = @5
                              ,[eve_day] = @6
                              ,[eve_remark] = @7
                              ,[eve_parent_auto_id] = @8
                              ,[eve_enabled] = @9
                                ,[eve_forecolor] = @10
                                ,[eve_backcolor] = @11
                                ,[eve_type] = @12
                                ,[eve_done] = @13
                         WHERE _auto_id = @0";
            }
            // Passes true only for the insert case, matching how ResultAutoID is read below.
            var _Command = new IxraFen.Database.CommandInfo(_SQL, IxraFen.Database.CommandType.ExecuteNonQuery, _autoID == -1);
            // @0 is bound in both cases, but only the UPDATE text refers to it.
            _Command.AddParameter("@0", DbType.Int64, _autoID);
            _Command.AddParameter("@1", System.Data.DbType.Int64, this.FlatAutoID);
            // Only the date part is saved, and start and end get the same day.
            _Command.AddParameter("@2", System.Data.DbType.DateTime, aDate.Value.Date);
            _Command.AddParameter("@3", System.Data.DbType.DateTime, aDate.Value.Date);
            _Command.AddParameter("@4", System.Data.DbType.Int32, 0);
            _Command.AddParameter("@5", System.Data.DbType.Int32, 0);
            _Command.AddParameter("@6", System.Data.DbType.Int32, 0);
            _Command.AddParameter("@7", System.Data.DbType.String, aRemark.Text);
            // Both insert and update write -1 as the parent, and @13 writes 0, so saving an edit
            // also marks the event not done.
            _Command.AddParameter("@8", System.Data.DbType.Int64, -1);
            _Command.AddParameter("@9", System.Data.DbType.Int32, 1);
            _Command.AddParameter("@10", System.Data.DbType.Int32, aForeColor.Color.ToArgb());
            _Command.AddParameter("@11", System.Data.DbType.Int32, aBackColor.Color.ToArgb());
            _Command.AddParameter("@12", System.Data.DbType.Int32, (int)this.Type);
            _Command.AddParameter("@13", System.Data.DbType.Int32, 0);
            _ret = Common.DBController.Execute(_Command);
            if (_ret)
            {
                pNewAutoID = _Command.ResultAutoID;
            }
            return _ret;
        }
        /// <summary>
        /// Builds and shows the modal listing for pType. Both search panels are created, but only
        /// the one matching pType is attached. The date range starts on the server's current date.
        /// </summary>
        public static void OnShowListingFlat(object sender, ButtonClickArgs e, EventType pType)
        {
            // The lower-cased enum name, for example "flat", prefixes every permission key such as
            // "flat-event-edit".
            string _OwnerKey = pType.ToString().ToLower();
            FlatSearchPanel _FlatSearch = new FlatSearchPanel();
            _FlatSearch.LoadOwner(pType);
            FlatCarSearchPanel _FlatCarSearch = new FlatCarSearchPanel();
            _FlatCarSearch.LoadOwner(pType);
            _FlatSearch.RangeStartDate = Common.DBController.GetSystemDateTime().Date;
            // The range end is one month after the start, and the query below adds a day so the
            // end date is inclusive.
            _FlatSearch.RangeEndDate = _FlatSearch.RangeStartDate.AddMonths(1).Date;
            _FlatSearch.ShowDateRangePanel();

            _FlatCarSearch.RangeStartDate = _FlatSearch.RangeStartDate;
            _FlatCarSearch.RangeEndDate = _FlatSearch.RangeEndDate;
            _FlatCarSearch.ShowDateRangePanel();

            grid _Grid = new grid();
            // A search on either panel triggers ReloadDataRequest, which rebuilds the whole SQL
            // from the panel's current values.
            _FlatSearch.OnSearch += (object sender2, EventArgs e2) =>
                {
                    _Grid.ReloadData();
                };
            _FlatCarSearch.OnSearch += (object sender2, EventArgs e2) =>
                {
                    _Grid.ReloadData();
                };
            _Grid.ReloadDataRequest += (object sender2, EventArgs e2) =>
            {
                string _SQL = "";
                string _ExSQL = "";
                List<string> _ExSqlList = new List<string>();
                // The type condition is always present, so the list is never empty and a where
                // clause is always produced.
                _ExSqlList.Add($" eve_type = {(int)pType} ");
                if (pType == EventType.Flat)
                {
                    DateTime _rangeS = _FlatSearch.RangeStartDate;
                    DateTime _rangeE = _FlatSearch.RangeEndDate;
                    // Half-open range: eve_startdate >= start and < end plus one day, so events at
                    // any time on the end date are included. For example, an end date of the 31st
                    // gives < the 1st of the next month.
                    _ExSqlList.Add($" (eve_startdate >= '{_rangeS.ToString("yyyy/MM/dd")}' and eve_startdate < '{_rangeE.AddDays(1).ToString("yyyy/MM/dd")}')");
                    // -1 or an empty string from the panel means no filter on that field.
                    if (_FlatSearch.AreaAutoID != -1)
                        _ExSqlList.Add($" FloorPlan.flr_blg_auto_id = '{_FlatSearch.AreaAutoID}' ");
                    if (!string.IsNullOrEmpty(_FlatSearch.Floor))
                        _ExSqlList.Add($" FloorPlan.flr_floor = '{Common.ReplaceSqlQuote(_FlatSearch.Floor)}' ");
                    if (!string.IsNullOrEmpty(_FlatSearch.Block))
                        _ExSqlList.Add($" Flat.flat_block = '{Common.ReplaceSqlQuote(_FlatSearch.Block)}' ");
                    if (!string.IsNullOrEmpty(_FlatSearch.Number))
                        _ExSqlList.Add($" FloorPlan.flr_block = '{Common.ReplaceSqlQuote(_FlatSearch.Number)}' ");
                    if (!string.IsNullOrEmpty(_FlatSearch.Code))
                        _ExSqlList.Add($" Flat.flat_code like '%{Common.ReplaceSqlQuote(_FlatSearch.Code)}%' ");
                    if (!string.IsNullOrEmpty(_FlatSearch.Contract))
                        _ExSqlList.Add($" Flat.flat_contract like '%{Common.ReplaceSqlQuote(_FlatSearch.Contract)}%' ");
                    if (_FlatSearch.OwnerAutoID != -1)
                        _ExSqlList.Add($" FloorPlan.flr_own_auto_id = '{_FlatSearch.OwnerAutoID}' ");
                    if (_FlatSearch.DoneStatus != -1)
                        _ExSqlList.Add($" Event.eve_done = {_FlatSearch.DoneStatus} ");

                    if (_ExSqlList.Count > 0)
                    {
                        _ExSQL = " where " + string.Join(" and ", _ExSqlList.ToArray());
                    }
                    // The inner join on FloorPlan keeps only events whose flat has a floor-plan
                    // row. The car query uses only left joins.
                    _SQL = $@"select Event.*
                                                , Flat.flat_code, flat_contract, flat_number, flat_floor, flat_block, flat_enabled, flat_contract
                                                , Owner.own_name, Owner.own_contact, Owner.own_tel
                                                , Building.blg_name
                                                , FloorPlan.flr_caption, FloorPlan.flr_address, FloorPlan.flr_floor, FloorPlan.flr_block
                                                from [Event]
                                                left join [Flat] on Flat._auto_id = Event.eve_type_auto_id
                                                inner join [FloorPlan] on FloorPlan._auto_id = Flat.flat_flr_auto_id
                                                left join [Owner] on Owner._auto_id = FloorPlan.flr_own_auto_id
                                                left join [Building] on Building._auto_id = FloorPlan.flr_blg_auto_id
                                                {_ExSQL}
                                                order by eve_startdate desc, Flat.flat_code";
                }
                else if (pType == EventType.Car)
                {
                    DateTime _rangeS = _FlatCarSearch.RangeStartDate;
                    DateTime _rangeE = _FlatCarSearch.RangeEndDate;
                    // Same inclusive date range as the flat branch, taken from the car panel.
                    _ExSqlList.Add($" (eve_startdate >= '{_rangeS.ToString("yyyy/MM/dd")}' and eve_startdate < '{_rangeE.AddDays(1).ToString("yyyy/MM/dd")}')");
                    if (!string.IsNullOrEmpty(_FlatCarSearch.Code))
                        _ExSqlList.Add($" Flat.flat_code like '{Common.ReplaceSqlQuote(_FlatCarSearch.Code)}%' ");
                    if (_FlatCarSearch.OwnerAutoID != -1)
                        _ExSqlList.Add($" Flat.flat_own_auto_id = '{_FlatCarSearch.OwnerAutoID}' ");
                    if (_FlatCarSearch.DoneStatus != -1)
                        _ExSqlList.Add($" Event.eve_done = {_FlatCarSearch.DoneStatus} ");

                    if (_ExSqlList.Count > 0)
                    {
                        _ExSQL = " where " + string.Join(" and ", _ExSqlList.ToArray());
                    }
                    // Car events join Owner and Building directly from Flat rather than through
                    // FloorPlan.
                    _SQL = $@"select Event.*
                                                , Flat.flat_code, flat_contract, flat_number, flat_floor, flat_block, flat_enabled, flat_contract
                                                , Owner.own_name, Owner.own_contact, Owner.own_tel
                                                , Building.blg_name
                                                from [Event]
                                                left join [Flat] on Flat._auto_id = Event.eve_type_auto_id
                                                left join [Owner] on Owner._auto_id = Flat.flat_own_auto_id
                                                left join [Building] on Building._auto_id = Flat.flat_blg_auto_id
                                                {_ExSQL}
                                                order by eve_startdate desc, Flat.flat_code, eve_remark";
                }
                // The view wraps the table so the status filter below can run in memory after the
                // query.
                DataTable _Datatable = Common.DBController.Fill(_SQL);
                DataView _DataView = new DataView(_Datatable);
                // Computed boolean column behind the checkbox column. It re-evaluates when
                // eve_done changes in a row.
                _Datatable.Columns.Add("isdone", typeof(bool));
                _Datatable.Columns["isdone"].Expression = "eve_done = 1";
                if (pType == EventType.Flat)
                {
                    // Status rules: stopped when flat_enabled <> 1, else rented when flat_contract
                    // is non-empty, else not rented.
                    _Datatable.Columns.Add("stop_rent", typeof(bool));
                    _Datatable.Columns["stop_rent"].Expression = "flat_enabled<>1";
                    _Datatable.Columns.Add("status", typeof(string));
                    _Datatable.Columns["status"].Expression = "iif(stop_rent,'停租', iif(flat_contract<>'','已租','未租') )";
                    // An empty status or the "all" choice leaves the view unfiltered.
                    if (string.IsNullOrEmpty(_FlatSearch.Status) || _FlatSearch.Status == "所有")
                    { }
                    else
                    {
                        _DataView.RowFilter = $"status = '{_FlatSearch.Status}'";
                    }
                }
                _Grid.SetDataTable(_DataView);
            };

            // The first load runs before the columns are defined. The columns bind by name to
            // query fields and to the computed isdone column.
            _Grid.ReloadData();

            _Grid.StartAddColumn();
            _Grid.AddColumn(" ", "isdone", 30, typeof(bool), DataGridViewContentAlignment.MiddleCenter, "");
            _Grid.AddColumn("日期", "eve_startdate", 100, typeof(DateTime), DataGridViewContentAlignment.MiddleLeft, Common.DateFormat);
            _Grid.AddColumn("事件", "eve_remark", 200, null, DataGridViewContentAlignment.MiddleLeft, "");
            if (pType == EventType.Flat)
            {
                _Grid.AddColumn("迷你倉", "flr_caption", 100, null, DataGridViewContentAlignment.MiddleLeft, "");
                _Grid.AddColumn("大廈", "blg_name", 120, null, DataGridViewContentAlignment.MiddleLeft, "");
                _Grid.AddColumn("編號", "flat_code", 150, null, DataGridViewContentAlignment.MiddleLeft, "");
                _Grid.AddColumn("租約號碼", "flat_contract", 100, null, DataGridViewContentAlignment.MiddleLeft, "");
                _Grid.AddColumn("地址", "flr_address", 200, null, DataGridViewContentAlignment.MiddleLeft, "");
                _Grid.AddColumn("樓層", "flr_floor", 65, null, DataGridViewContentAlignment.MiddleLeft, "");
                _Grid.AddColumn("單位", "flr_block", 65, null, DataGridViewContentAlignment.MiddleLeft, "");
                _Grid.AddColumn("聯絡人", "own_contact", 120, null, DataGridViewContentAlignment.MiddleLeft, "");
                _Grid.AddColumn("電話", "own_tel", 120, null, DataGridViewContentAlignment.MiddleLeft, "");
            }
            else if (pType == EventType.Car)
            {
                _Grid.AddColumn("車牌", "flat_code", 100, null, DataGridViewContentAlignment.MiddleLeft, "");
                _Grid.AddColumn("車主", "own_name", 180, null, DataGridViewContentAlignment.MiddleLeft, "");
                _Grid.AddColumn("聯絡人", "own_contact", 120, null, DataGridViewContentAlignment.MiddleLeft, "");
                _Grid.AddColumn("電話", "own_tel", 120, null, DataGridViewContentAlignment.MiddleLeft, "");
            }
            _Grid.EndAddColumn();

            // A row click opens the editor only when the user holds the edit permission, and the
            // grid reloads only when that dialog returns OK.
            _Grid.DataRowClicked += (object sender2, EventArgs e2) =>
            {
                if (!Common.CheckUserKey(_OwnerKey + "-event-edit")) return;

                DataRow _r = _Grid.GetDataRow();
                if (_r != null)
                {
                    if (EventEdit.ShowEditForm(_r, pType))
                        _Grid.ReloadData();
                }
            };

            // The list form is disposed once its modal dialog closes.
            using (var _ListForm = new editform())
            {
                _ListForm.ButtonPanelDockStyle = System.Windows.Forms.DockStyle.Top;
                _ListForm.Width = 1000;
                _ListForm.Height = 600;
                _ListForm.Text = Common.GetEventCaption(pType) + " - 事件資料";
                // The final argument of each button is the result of that action's permission
                // check, made once when the form is built.
                _ListForm.AddButton("加入", "add", Keys.F2, true, (object sender2, memdb.controls.ButtonClickArgs e2) =>
                 {
                     EventEdit.OnAdd(sender2, e2, pType);
                 }, null, Common.CheckUserKey(_OwnerKey + "-event-add"));
                _ListForm.AddButton("更改", "edit", Keys.F3, true, (object sender2, memdb.controls.ButtonClickArgs e2) =>
                 {
                     EventEdit.OnEdit(sender2, e2, pType);
                 }, null, Common.CheckUserKey(_OwnerKey + "-event-edit"));
                _ListForm.AddButton("刪除", "delete", Keys.F4, true, (object sender2, memdb.controls.ButtonClickArgs e2) =>
                {
                    EventEdit.OnDelete(sender2, e2);
                }, null, Common.CheckUserKey(_OwnerKey + "-event-delete"));
                // Toggles the done flag. eve_done 0 asks to complete and 1 asks to reopen, and any
                // other value does nothing. After a successful update, the row is changed in place
                // instead of reloaded, so isdone recomputes without a new query.
                _ListForm.AddButton("完成/未完成", "edit", Keys.F5, true, (object sender2, memdb.controls.ButtonClickArgs e2) =>
                {
                    DataRow _r = _Grid.GetDataRow();
                    if (_r != null)
                    {
                        int _done = Convert.ToInt32(memdb.main.GetValue(_r, "eve_done", (object)0));
                        long _autoID = Convert.ToInt64(_r["_auto_id"]);
                        if (_done == 0)
                        {
                            if (Common.ShowMessage("是否完成事件？", IxraFen.General.Message.MessageType.Question) == System.Windows.Forms.DialogResult.OK)
                            {
                                bool _ret = Common.DBController.ExecuteQuery($"update Event set eve_done=1 where _auto_id = {_autoID}");
                                if (_ret) _r["eve_done"] = 1;
                            }
                        }
                        else if (_done == 1)
                        {
                            if (Common.ShowMessage("是否設定為未完成事件？", IxraFen.General.Message.MessageType.Question) == System.Windows.Forms.DialogResult.OK)
                            {
                                bool _ret = Common.DBController.ExecuteQuery($"update Event set eve_done=0 where _auto_id = {_autoID}");
                                if (_ret) _r["eve_done"] = 0;
                            }
                        }
                    }
                }, null, Common.CheckUserKey(_OwnerKey + "-event-done"));
                _ListForm.AddButton("說明", "help", Keys.F1, true);
                _ListForm.AddButton("關閉", "cancel", Keys.F12, true, (object sender2, memdb.controls.ButtonClickArgs e2) =>
                {
                    _ListForm.Close();
                });

                _ListForm.AddLabel(_ListForm.Text, false);
                _ListForm.RefreshButton();
                _ListForm.AddContent(_Grid, false);

                // Only the panel matching the type is shown, so only its filters reach the query.
                if (pType == EventType.Flat)
                    _ListForm.AddSearch(_FlatSearch);
                else if (pType == EventType.Car)
                    _ListForm.AddSearch(_FlatCarSearch);
                _ListForm.ShowDialog();
            }


        }
        /// <summary>
        /// The grid comes from the button's content control. The selected row is edited, and the
        /// grid reloads only when the editor returns OK.
        /// </summary>
        public static void OnEdit(object sender, ButtonClickArgs e, EventType pType)
        {
            memdb.controls.grid _Grid = e.ContentControl as grid;
            if (_Grid != null)
            {
                DataRow _r = _Grid.GetDataRow();
                if (_r != null)
                {
                    bool _ret = EventEdit.ShowEditForm(_r, pType);
                    if (_ret)
                        _Grid.ReloadData();
                }
            }
        }
        /// <summary>
        /// A null row opens the editor in new-record mode.
        /// </summary>
        public static void OnAdd(object sender, memdb.controls.ButtonClickArgs e, EventType pType)
        {
            memdb.controls.grid _Grid = e.ContentControl as grid;
            if (_Grid != null)
            {
                bool _ret = EventEdit.ShowEditForm(null, pType);
                if (_ret)
                    _Grid.ReloadData();
            }
        }
        /// <summary>
        /// Deletes the selected row by _auto_id after confirmation, and reloads only when the
        /// delete reports success.
        /// </summary>
        public static void OnDelete(object sender, memdb.controls.ButtonClickArgs e)
        {
            memdb.controls.grid _Grid = e.ContentControl as grid;
            if (_Grid != null)
            {
                DataRow _r = _Grid.GetDataRow();
                if (_r != null)
                {
                    if (Common.ShowMessage("是否確定刪除記錄？", IxraFen.General.Message.MessageType.Question) == DialogResult.OK)
                    {
                        long _autoID = Convert.ToInt64(_r["_auto_id"]);
                        if (Common.DBController.ExecuteQuery($"delete from [Event] where _auto_id = {_autoID}"))
                        {
                            _Grid.ReloadData();
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Uses a fresh control each time. Type is set before RefreshTypeCaption and LoadData so
        /// the caption matches. Returns true only when OnSaveData set the dialog result to OK;
        /// closing via the close button leaves it false.
        /// </summary>
        public static bool ShowEditForm(DataRow pDataRow, EventType pType)
        {
            bool ret = false;
            EventEdit _FormContent = new EventEdit();
            _FormContent.Type = pType;
            _FormContent.RefreshTypeCaption();
            if (pDataRow != null)
                _FormContent.LoadData(pDataRow);
            using (memdb.controls.editform _ListForm = new memdb.controls.editform())
            {
                _ListForm.ButtonPanelDockStyle = System.Windows.Forms.DockStyle.Bottom;
                if (pDataRow != null)
                    _ListForm.Text = "修改事件項目";
                else
                    _ListForm.Text = "新增事件項目";
                _ListForm.AddButton("說明", "help", Keys.F1, true);
                // OnSaveData receives this editor through the button's ContentControl.
                _ListForm.AddButton("儲存", "save", Keys.F4, false, EventEdit.OnSaveData);
                _ListForm.AddButton("關閉", "cancel", Keys.F12, false, (object sender2, memdb.controls.ButtonClickArgs e2) =>
                {
                    _ListForm.Close();
                });
                _ListForm.RefreshButton();
                _ListForm.AddContent(_FormContent, true);
                if (_ListForm.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    ret = true;
                }
            }
            return ret;
        }
        /// <summary>
        /// Saves first, and only after a successful save offers to generate repeats. A failed
        /// validation or save leaves the dialog open.
        /// </summary>
        public static void OnSaveData(object sender, ButtonClickArgs e)
        {
            EventEdit _UC = e.ContentControl as EventEdit;
            if (_UC != null)
            {
                if (_UC.IsValid())
                {
                    long _new_auto_id = -1;
                    if (_UC.SaveData(ref _new_auto_id))
                    {
                        // Repeats are offered only when a repeat type other than None is selected,
                        // and created only if the user confirms.
                        if (_UC.GetGenerateType() != EventGenerateType.None)
                        {
                            if (Common.ShowMessage("是否同時生產重覆事件？", IxraFen.General.Message.MessageType.Question) == System.Windows.Forms.DialogResult.OK)
                            {
                                // Creates count rows starting at the start date, each one period
                                // later. For Monthly with the default 6, the rows fall at start,
                                // +1, +2, +3, +4 and +5 months. A count <= 0 creates none, but the
                                // message still shows.
                                int count = _UC.GetGenerateCount();
                                DateTime _Date = _UC.GetStartDate();
                                while (count > 0)
                                {
                                    // The parent is the edited row's key when editing, or the key
                                    // just returned by SaveData when inserting.
                                    if (_UC.CurrentDataRow != null) _UC.SaveNewData(Convert.ToInt64(_UC.CurrentDataRow["_auto_id"]), _Date);
                                    else _UC.SaveNewData(_new_auto_id, _Date);
                                    switch (_UC.GetGenerateType())
                                    {
                                        case EventGenerateType.None:
                                            break;
                                        case EventGenerateType.Daily:
                                            _Date = _Date.AddDays(1);
                                            break;
                                        case EventGenerateType.Monthly:
                                            _Date = _Date.AddMonths(1);
                                            break;
                                        case EventGenerateType.Yearly:
                                            _Date = _Date.AddYears(1);
                                            break;
                                        case EventGenerateType.Weekly:
                                            _Date = _Date.AddDays(7);
                                            break;
                                    }

                                    count--;
                                }
                                Common.ShowMessage("已生產相關事件。", IxraFen.General.Message.MessageType.Information);
                            }
                        }
                        // Closes the dialog as successful whether or not repeats were made.
                        e.MainForm.DialogResult = DialogResult.OK;
                    }
                }
            }
        }
        public static bool ShowAddNewRecord(DataRow _NewRow, EventType pType, bool pShowDialog = true)
        {
            bool ret = false;
            DataRow _FlatObj = FloorPlanContractEdit.OnShowSearchListing("", "", pType);
            if (_FlatObj != null)
            {
                long flat_auto_id = Convert.ToInt64(_FlatObj["_auto_id"]);
                if (_NewRow != null)
                {
                    if (!_NewRow.Table.Columns.Contains("is_checked")) _NewRow.Table.Columns.Add("is_checked", typeof(bool));
                    bool _ret = EventEdit.ShowEditForm(_NewRow, pType);
                    if (_ret)
                    {
                        string _title = string.Format(@"請確定是否新增以下資料︰
物業: {0} {1} {2} {3}
款項: {4}
金額: {5:n0}
                                                ", _FlatObj["blg_name"], _FlatObj["flat_number"], _FlatObj["flat_floor"], _FlatObj["flat_block"], _NewRow["exp_remark"], _NewRow["exp_amount"]);
                        if (!pShowDialog || Common.ShowMessage(_title, IxraFen.General.Message.MessageType.Question) == DialogResult.OK)
                        {

                        }
                    }
                }
            }
            return ret;
        }
        /// <summary>
        /// Opens the search listing for the current type. A chosen row sets the link key and shows
        /// its contract, and a cancel leaves both unchanged.
        /// </summary>
        private void aSearch_Click(object sender, EventArgs e)
        {
            DataRow _FlatObj = null;

            _FlatObj = FloorPlanContractEdit.OnShowSearchListing("", "", this.Type);
            if (_FlatObj != null)
            {
                FlatAutoID = Convert.ToInt64(_FlatObj["_auto_id"]);
                aCode.Text = _FlatObj["flat_contract"].ToString();
            }
        }

        /// <summary>
        /// A date change recomputes the repeat defaults, replacing any start date and count the
        /// user typed.
        /// </summary>
        private void aDate_ValueChanged(object sender, EventArgs e)
        {
            RefreshGenerate();
        }

        /// <summary>
        /// A repeat-type change also resets the start date and count to that type's defaults.
        /// </summary>
        private void aGenerateType_SelectedIndexChanged(object sender, EventArgs e)
        {
            RefreshGenerate();
        }
        public EventGenerateType GetGenerateType()
        {
            // GetSelectedValue(-1) yields -1 when nothing is selected, and that value is cast
            // straight to the enum.
            EventGenerateType _Type = (EventGenerateType)aGenerateType.GetSelectedValue(-1);
            return _Type;
        }
        public DateTime GetStartDate()
        {
            return aStartDate.Value.Date;
        }
        public int GetGenerateCount()
        {
            // Rounds to a whole count using Math.Round's default to-even rule, so 2.5 becomes 2
            // and 3.5 becomes 4.
            return Convert.ToInt32(Math.Round(aGenerateNumber.GetValue(), 0));
        }
        /// <summary>
        /// Enables the start-date and count fields only for a real repeat type. It sets the start
        /// to one period after the event date and a default count for that period. For example,
        /// Weekly sets date + 7 days with count 4, so repeats fall 7, 14, 21 and 28 days after the
        /// event.
        /// </summary>
        private void RefreshGenerate()
        {
            EventGenerateType _Type = (EventGenerateType)aGenerateType.GetSelectedValue(-1);

            if (_Type == EventGenerateType.None)
            {
                aStartDate.Enabled = false;
                aGenerateNumber.Enabled = false;
            }
            else
            {
                aStartDate.Enabled = true;
                aGenerateNumber.Enabled = true;
            }

            // The start is reset from the event date before the offset, so repeated calls do not
            // keep shifting it forward.
            aStartDate.Value = aDate.Value;

            switch (_Type)
            {
                case EventGenerateType.None:
                    aGenerateNumber.SetValue("0", "n0");
                    break;
                case EventGenerateType.Daily:
                    aStartDate.Value = aStartDate.Value.AddDays(1);
                    aGenerateNumber.SetValue("7", "n0");
                    break;
                case EventGenerateType.Monthly:
                    aStartDate.Value = aStartDate.Value.AddMonths(1);
                    aGenerateNumber.SetValue("6", "n0");
                    break;
                case EventGenerateType.Yearly:
                    aStartDate.Value = aStartDate.Value.AddYears(1);
                    aGenerateNumber.SetValue("3", "n0");
                    break;
                case EventGenerateType.Weekly:
                    aStartDate.Value = aStartDate.Value.AddDays(7);
                    aGenerateNumber.SetValue("4", "n0");
                    break;
            }
        }

        /// <summary>
        /// A preset sets the text and background colours together.
        /// </summary>
        private void aPresetColorControl_ColorClicked(object sender, General.PresetColorControl.ColorClickedArgs e)
        {
            aForeColor.Color = e.ForeColor;
            aBackColor.Color = e.BackColor;
        }
    }
}
