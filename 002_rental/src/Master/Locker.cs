/*
 * Edits one locker's number and remark in a user control, and holds the static handlers of the
 * locker listing. OnShowListing builds a grid whose reload handler queries lockers joined to their
 * open rentals, open log uses and customer, then works out a status for each row and filters on
 * it. Each search, and each action that reports success, reloads the grid. ShowEditForm hosts a
 * Locker control in an edit form, where OnSaveData runs IsValid and then SaveData and closes with
 * OK. Callers take that OK as the signal to reload.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using memdb.controls;
using rental.Master.DB;

namespace rental.Master
{
    /// <summary>
    /// Lockers (Locker): listing with who holds each locker, add/edit/delete, return (closes every
    /// open use of the locker) and enable/disable.
    /// </summary>
    public partial class Locker : UserControl
    {
        /// <summary>
        /// This is null for a new locker. LoadData sets it to the row being edited; its _auto_id
        /// chooses update over insert and exempts the row from the duplicate check.
        /// </summary>
        public DataRow CurrentDataRow = null;

        public Locker()
        {
            InitializeComponent();
        }

        public void LoadData(DataRow pDataRow)
        {
            CurrentDataRow = pDataRow;
            // Values are read with ToString, so a DBNull column shows as an empty box.
            aNo.Text = pDataRow["locker_no"].ToString();
            aRemark.Text = pDataRow["locker_remark"].ToString();
        }

        public bool IsValid()
        {
            if (string.IsNullOrEmpty(aNo.Text))
            {
                Common.ShowMessage("請輸入儲物櫃號碼！", IxraFen.General.Message.MessageType.Error);
                return false;
            }
            // A positive result is taken as the id of a locker that already has this number. It is
            // rejected unless it is the row being edited. For example, editing id 5 and keeping
            // its own number returns 5, which passes.
            long _AutoID = Helper.GetLockerAutoID(aNo.Text);
            if (_AutoID > 0 && (CurrentDataRow == null || Convert.ToInt64(CurrentDataRow["_auto_id"]) != _AutoID))
            {
                Common.ShowMessage("儲物櫃號碼已存在！", IxraFen.General.Message.MessageType.Warning);
                return false;
            }
            return true;
        }

        public bool SaveData(ref long pNewAutoID)
        {
            if (CurrentDataRow == null)
            {
                // On the insert path, success is judged by the returned id being positive.
                pNewAutoID = Helper.AddLocker(aNo.Text, aRemark.Text);
                return pNewAutoID > 0;
            }
            // On the update path, the existing id is also handed back through pNewAutoID, and
            // success is whatever Execute returns.
            pNewAutoID = Convert.ToInt64(CurrentDataRow["_auto_id"]);
            return ParamQuery.Execute("update [Locker] set locker_no = @0, locker_remark = @1 where _auto_id = @2", aNo.Text, aRemark.Text, pNewAutoID);
        }

        #region static procedure

        /// <summary>
        /// The caption comes from the clicked button; e is not read, the desk passes null. A locker
        /// with an open rental is 租用中, one with an open use in the entry log 借用中, else 閒置.
        /// </summary>
        public static void OnShowListing(object sender, ButtonClickArgs e)
        {
            CustomerSearchPanel _Search = new CustomerSearchPanel();
            _Search.ShowLocker();
            grid _Grid = new grid();
            // The where clause is rebuilt from the current search fields on every reload, so later
            // ReloadData calls from the action buttons reapply the same filters.
            _Grid.ReloadDataRequest += (sender2, e2) =>
            {
                List<string> _Where = new List<string>();
                List<object> _Values = new List<object>();
                // AddLike fills _Where and _Values together, and the two lists go to Fill as the
                // condition text and its parameter values.
                ParamQuery.AddLike(_Where, _Values, "locker_no", _Search.Locker);
                ParamQuery.AddLike(_Where, _Values, "cus_code", _Search.Code);
                ParamQuery.AddLike(_Where, _Values, "cus_name", _Search.CustomerName);
                ParamQuery.AddLike(_Where, _Values, "cus_tel", _Search.Tel);
                ParamQuery.AddLike(_Where, _Values, "cus_barcode", _Search.BarCode);
                string _WhereText = _Where.Count > 0 ? " where " + string.Join(" and ", _Where.ToArray()) : "";
                // The joins keep only open records: a rental with an out date but no in date, and
                // a log entry with a locker out time but no in time. The customer is taken from
                // the rental first and from the log otherwise. A locker with several open records
                // appears once per match.
                DataTable _Table = ParamQuery.Fill(@"select Locker.*, CustomerLocker._auto_id as clock_auto_id, CustomerLocker.clock_startdate, CustomerLocker.clock_enddate
                                                        , CustomerLog.clog_locker_outtime
                                                        , Customer.cus_code, Customer.cus_name, Customer.cus_tel
                                                        from [Locker]
                                                        left join [CustomerLocker] on CustomerLocker.clock_locker_auto_id = Locker._auto_id
                                                            and not CustomerLocker.clock_outdate is null and CustomerLocker.clock_indate is null
                                                        left join [CustomerLog] on CustomerLog.clog_locker_auto_id = Locker._auto_id
                                                            and not CustomerLog.clog_locker_outtime is null and CustomerLog.clog_locker_intime is null
                                                        left join [Customer] on Customer._auto_id = isnull(CustomerLocker.clock_cus_auto_id, CustomerLog.clog_cus_auto_id)
                                                        " + _WhereText + " order by locker_no", _Values.ToArray());
                _Table.Columns.Add("status", typeof(long));
                _Table.Columns.Add("status_name", typeof(string));
                // This is an expression column that the DataTable computes from locker_enabled, so
                // the loop below does not fill it.
                _Table.Columns.Add("enabled", typeof(bool), "locker_enabled = 1");
                foreach (DataRow _Row in _Table.Rows)
                {
                    // An open rental outranks an open use. For example, a row with both
                    // clock_auto_id and clog_locker_outtime set becomes Occupied.
                    LockerStatus _Status = !_Row.IsNull("clock_auto_id") ? LockerStatus.Occupied
                        : (!_Row.IsNull("clog_locker_outtime") ? LockerStatus.Lend : LockerStatus.Available);
                    _Row["status"] = (long)_Status;
                    _Row["status_name"] = Common.GetLockerStatusCaption(_Status);
                }
                DataView _View = new DataView(_Table);
                // Status exists only in this table, so it is filtered on the view after the query;
                // a LockStatus of 0 or less shows every row.
                if (_Search.LockStatus > 0) _View.RowFilter = "status = " + _Search.LockStatus;
                _Grid.SetDataTable(_View);
            };
            _Grid.ReloadData();
            // The grid is filled once here, and again on each search.
            _Search.OnSearch += (sender2, e2) => _Grid.ReloadData();

            _Grid.StartAddColumn();
            _Grid.AddColumn("儲物櫃號碼", "locker_no", 110);
            _Grid.AddColumn("狀態", "status_name", 80);
            _Grid.AddColumn("會員編號", "cus_code", 100);
            _Grid.AddColumn("會員名稱", "cus_name", 120);
            _Grid.AddColumn("電話", "cus_tel", 100);
            _Grid.AddColumn("開始日期", "clock_startdate", 100, typeof(DateTime), DataGridViewContentAlignment.MiddleLeft, Common.DateFormat);
            _Grid.AddColumn("結束日期", "clock_enddate", 100, typeof(DateTime), DataGridViewContentAlignment.MiddleLeft, Common.DateFormat);
            _Grid.AddColumn("可用", "enabled", 60, typeof(bool), DataGridViewContentAlignment.MiddleCenter, "");
            _Grid.AddColumn("備註", "locker_remark", -1);
            _Grid.EndAddColumn();
            _Grid.DataRowClicked += (sender2, e2) =>
            {
                // Clicking a row opens the editor only for users who hold the locker-edit key.
                if (!Common.CheckUserKey("locker-edit")) return;
                if (_Grid.GetDataRow() != null && ShowEditForm(_Grid.GetDataRow()))
                    _Grid.ReloadData();
            };

            using (General.EditForm _ListForm = new General.EditForm())
            {
                _ListForm.ButtonPanelDockStyle = DockStyle.Top;
                _ListForm.Width = 960;
                _ListForm.Height = 600;
                _ListForm.Text = ((memdb.controls.button)sender).Caption;
                // Each button's enabled state comes from the user's permission key. The handlers
                // look for the grid in e.ContentControl and do nothing when it is not one.
                _ListForm.AddButton("加入", "add", Keys.F2, true, OnAdd, null, Common.CheckUserKey("locker-add"), "");
                _ListForm.AddButton("更改", "edit", Keys.F3, true, OnEdit, null, Common.CheckUserKey("locker-edit"), "");
                _ListForm.AddButton("刪除", "delete", Keys.F4, true, OnDelete, null, Common.CheckUserKey("locker-delete"), "");
                _ListForm.AddButton("退還", "lock", Keys.F5, true, OnReturn, null, Common.CheckUserKey("locker-return"), "");
                _ListForm.AddButton("可用/停用", "lock", Keys.F6, true, OnEnabled, null, Common.CheckUserKey("locker-enabled"), "");
                _ListForm.AddButton("說明", "help", Keys.F1, true, null, null, true, "");
                _ListForm.AddButton("關閉", "cancel", Keys.F12, true, (sender2, e2) => _ListForm.Close(), null, true, "");
                _ListForm.RefreshButton();
                _ListForm.AddContent(_Grid, false);
                _ListForm.AddSearch(_Search);
                // ShowDialog blocks until the form closes, and the using block then disposes it.
                _ListForm.ShowDialog();
            }
        }

        public static void OnAdd(object sender, ButtonClickArgs e)
        {
            grid _Grid = e.ContentControl as grid;
            // ShowEditForm(null) opens a blank editor, and the grid reloads only when the editor
            // closes with OK.
            if (_Grid != null && ShowEditForm(null)) _Grid.ReloadData();
        }

        public static void OnEdit(object sender, ButtonClickArgs e)
        {
            grid _Grid = e.ContentControl as grid;
            if (_Grid != null && _Grid.GetDataRow() != null && ShowEditForm(_Grid.GetDataRow())) _Grid.ReloadData();
        }

        /// <summary>
        /// A locker that has ever been rented or used is not deleted.
        /// </summary>
        public static void OnDelete(object sender, ButtonClickArgs e)
        {
            grid _Grid = e.ContentControl as grid;
            if (_Grid == null || _Grid.GetDataRow() == null) return;
            long _AutoID = Convert.ToInt64(_Grid.GetDataRow()["_auto_id"]);
            // The locker id fills {0} in each count query passed to DeleteRecord, and the grid
            // reloads only when DeleteRecord returns true.
            if (Common.DeleteRecord("Locker", _AutoID,
                "select count(*) from CustomerLocker where clock_locker_auto_id = {0}",
                "select count(*) from CustomerLog where clog_locker_auto_id = {0}"))
            {
                _Grid.ReloadData();
            }
        }

        /// <summary>
        /// Takes the locker back now from whoever holds it.
        /// </summary>
        public static void OnReturn(object sender, ButtonClickArgs e)
        {
            grid _Grid = e.ContentControl as grid;
            if (_Grid == null || _Grid.GetDataRow() == null) return;
            DataRow _Row = _Grid.GetDataRow();
            // Nothing changes unless the confirmation returns OK.
            if (Common.ShowMessage(string.Format("是否確定退還儲物櫃 [{0}]？", _Row["locker_no"]), IxraFen.General.Message.MessageType.Question) == DialogResult.OK)
            {
                // The current time from Common.DBController is passed to CheckInAllLocker together
                // with the locker id.
                if (Helper.CheckInAllLocker(Convert.ToInt64(_Row["_auto_id"]), Common.DBController.GetSystemDateTime()))
                    _Grid.ReloadData();
            }
        }

        public static void OnEnabled(object sender, ButtonClickArgs e)
        {
            grid _Grid = e.ContentControl as grid;
            if (_Grid == null || _Grid.GetDataRow() == null) return;
            DataRow _Row = _Grid.GetDataRow();
            // This flips the flag, with 1 as the default given to GetValue: 1 becomes 0, and 0 or
            // any other stored value becomes 1.
            int _Enabled = Convert.ToInt32(memdb.main.GetValue(_Row, "locker_enabled", 1)) == 1 ? 0 : 1;
            if (Helper.UpdateLockerEnabled(Convert.ToInt64(_Row["_auto_id"]), _Enabled))
                _Grid.ReloadData();
        }

        public static bool ShowEditForm(DataRow pDataRow)
        {
            Locker _Edit = new Locker();
            // A new control is built for each call; LoadData runs only when editing, so
            // CurrentDataRow stays null for an add.
            if (pDataRow != null) _Edit.LoadData(pDataRow);
            using (editform _EditForm = new editform())
            {
                _EditForm.ButtonPanelDockStyle = DockStyle.Bottom;
                _EditForm.Text = "儲物櫃資料";
                _EditForm.AddButton("說明", "help", Keys.F1, true, null, null, true, "");
                // Save is the only button that sets DialogResult to OK. Closing with 關閉 on a modal
                // form yields Cancel, so ShowEditForm returns false and nothing reloads.
                _EditForm.AddButton("儲存", "save", Keys.F4, false, OnSaveData, null, true, "");
                _EditForm.AddButton("關閉", "cancel", Keys.F12, false, (sender2, e2) => _EditForm.Close(), null, true, "");
                _EditForm.RefreshButton();
                _EditForm.AddContent(_Edit, true);
                return _EditForm.ShowDialog() == DialogResult.OK;
            }
        }

        public static void OnSaveData(object sender, ButtonClickArgs e)
        {
            Locker _Edit = e.ContentControl as Locker;
            // IsValid shows its own messages. A failed check or a failed save leaves the form open
            // so the user can correct the input.
            if (_Edit != null && _Edit.IsValid())
            {
                long _NewAutoID = -1;
                // Setting DialogResult on the modal host form closes it, which makes ShowEditForm
                // return true.
                if (_Edit.SaveData(ref _NewAutoID)) e.MainForm.DialogResult = DialogResult.OK;
            }
        }
        #endregion
    }
}
