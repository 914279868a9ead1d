/*
 * Edits staff users and their rights. OnShowListing and OnShowSelectionListing both build their
 * list from GetListGrid. Add and edit open ShowEditForm, which hosts one UserEdit. Its save button
 * runs OnSaveData, which calls IsValid and then SaveData, and sets the dialog to OK only when both
 * succeed. The list reloads only when ShowEditForm returns true. Within an instance,
 * CurrentDataRow separates a new user (null, id -1) from an existing one, and that choice decides
 * between INSERT and UPDATE.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using memdb.controls;
using IxraFen.Database;

namespace rental.Master
{
    /// <summary>
    /// Staff: login name, name, password, enabled flag, and the user's rights ticked in the
    /// UserSecurity tree and saved as UserSecurity rows (read by Common.RefreshUserSecurity).
    /// </summary>
    public partial class UserEdit : UserControl
    {
        /// <summary>
        /// Starts in the same state as ClearData: an unticked rights tree and the user enabled.
        /// </summary>
        public UserEdit()
        {
            InitializeComponent();
            aSecurity.InitSecurity();
            aEnabled.Checked = true;
        }

        /// <summary>
        /// Null means the control holds a new user. IsValid and SaveData then use -1 in place of
        /// its _auto_id.
        /// </summary>
        public DataRow CurrentDataRow = null;

        public void LoadData(DataRow pDataRow)
        {
            // A null row resets the form to a blank new user instead of failing on the column
            // reads below.
            if (pDataRow == null)
            {
                ClearData();
                return;
            }
            CurrentDataRow = pDataRow;
            aLogin.Text = pDataRow["usr_login"].ToString();
            aName.Text = pDataRow["usr_name"].ToString();
            aPassword.Text = pDataRow["usr_password"].ToString();
            // The box is ticked only when the value converts to 1; 1 is the fallback handed to
            // memdb.main.GetValue.
            aEnabled.Checked = Convert.ToInt32(memdb.main.GetValue(pDataRow, "usr_enabled", 1)) == 1;
            // LoadList only ticks nodes, so the tree is rebuilt unticked first.
            aSecurity.InitSecurity();
            // Ticks the rights stored for this user's _auto_id.
            aSecurity.LoadList(Convert.ToInt64(pDataRow["_auto_id"]));
        }

        public void ClearData()
        {
            CurrentDataRow = null;
            aLogin.Text = "";
            aName.Text = "";
            aPassword.Text = "";
            aEnabled.Checked = true;
            aSecurity.InitSecurity();
        }

        public bool IsValid()
        {
            // The login is checked after trimming, and the same trimmed text is what the duplicate
            // check and SaveData use.
            if (string.IsNullOrEmpty(aLogin.Text.Trim()))
            {
                Common.ShowMessage("請輸入登入名稱！", IxraFen.General.Message.MessageType.Warning);
                return false;
            }
            if (string.IsNullOrEmpty(aName.Text))
            {
                Common.ShowMessage("請輸入名稱！", IxraFen.General.Message.MessageType.Warning);
                return false;
            }

            // The login form compares login names without regard to case, so two users may not
            // differ only in case.
            long _AutoID = (CurrentDataRow == null) ? -1 : Convert.ToInt64(CurrentDataRow["_auto_id"]);
            // The `_auto_id <> @0` clause keeps a user from clashing with its own row. For
            // example, when user 7 is renamed from "Amy" to "AMY", only the other users are
            // counted. A new user passes -1.
            CommandInfo _Cmd = new CommandInfo("select count(*) from [User] where lower(usr_login) = lower(@1) and _auto_id <> @0", IxraFen.Database.CommandType.ExecuteScalar);
            _Cmd.AddParameter("@0", DbType.Int64, _AutoID);
            _Cmd.AddParameter("@1", DbType.String, aLogin.Text.Trim());
            Common.DBController.Execute(_Cmd);
            // The scalar is checked for null and DBNull before converting, and any count above
            // zero refuses the login.
            if (_Cmd.ResultObject != null && _Cmd.ResultObject != DBNull.Value && Convert.ToInt32(_Cmd.ResultObject) > 0)
            {
                Common.ShowMessage("登入名稱已被使用！", IxraFen.General.Message.MessageType.Warning);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Writes the user, then replaces the user's UserSecurity rows with the ticked keys.
        /// </summary>
        public bool SaveData(ref long pNewAutoID)
        {
            // -1 stands for a new user. It chooses the INSERT below, and only then is the
            // generated id read back.
            long _AutoID = -1;
            if (CurrentDataRow != null) _AutoID = Convert.ToInt64(CurrentDataRow["_auto_id"]);

            string _Sql;
            if (_AutoID == -1)
            {
                // A new user starts with an empty usr_ip and usr_isin 0, which the list shows as
                // not logged in.
                _Sql = @"INSERT INTO [User]
                               ([usr_login]
                               ,[usr_password]
                               ,[usr_name]
                               ,[usr_enabled]
                               ,[usr_ip]
                               ,[usr_isin])
                         VALUES
                               (@1, @2, @3, @4, '', 0)";
            }
            else
            {
                _Sql = @"UPDATE [User]
                            SET [usr_login] = @1
                               ,[usr_password] = @2
                               ,[usr_name] = @3
                               ,[usr_enabled] = @4
                            WHERE _auto_id = @0";
            }

            // The third argument is true only for the insert, whose new id is then taken from
            // ResultAutoID.
            CommandInfo _Cmd = new CommandInfo(_Sql, IxraFen.Database.CommandType.ExecuteNonQuery, _AutoID == -1);
            // @0 is bound for both statements, although only the UPDATE refers to it.
            _Cmd.AddParameter("@0", DbType.Int64, _AutoID);
            _Cmd.AddParameter("@1", DbType.String, aLogin.Text.Trim());
            _Cmd.AddParameter("@2", DbType.String, aPassword.Text);
            _Cmd.AddParameter("@3", DbType.String, aName.Text);
            _Cmd.AddParameter("@4", DbType.Int32, aEnabled.Checked ? 1 : 0);
            // If writing the user fails, the method returns before any rights are touched and
            // pNewAutoID keeps its old value.
            if (!Common.DBController.Execute(_Cmd)) return false;
            if (_AutoID == -1) _AutoID = _Cmd.ResultAutoID;
            pNewAutoID = _AutoID;

            // Rights are replaced rather than merged: one delete of all the user's rows, then one
            // insert per ticked key, sent together as a single list. With nothing ticked, the user
            // ends up with no rights.
            List<CommandInfo> _List = new List<CommandInfo>();
            CommandInfo _Delete = new CommandInfo("delete from [UserSecurity] where uss_usr_auto_id = @0", IxraFen.Database.CommandType.ExecuteNonQuery);
            _Delete.AddParameter("@0", DbType.Int64, _AutoID);
            _List.Add(_Delete);
            foreach (string _Key in aSecurity.GetCheckedList())
            {
                CommandInfo _Insert = new CommandInfo("insert into [UserSecurity] ([uss_usr_auto_id], [uss_key]) values (@0, @1)", IxraFen.Database.CommandType.ExecuteNonQuery);
                _Insert.AddParameter("@0", DbType.Int64, _AutoID);
                _Insert.AddParameter("@1", DbType.String, _Key);
                _List.Add(_Insert);
            }
            return Common.DBController.Execute(_List);
        }

        private void aCheckAll_Click(object sender, EventArgs e)
        {
            aSecurity.CheckAll(true);
        }

        private void aUnCheckAll_Click(object sender, EventArgs e)
        {
            aSecurity.CheckAll(false);
        }

        #region static procedure

        /// <summary>
        /// Shared by the listing and the picker. The reload handler is attached before the first
        /// ReloadData so that every load, including the first, goes through the same query. Two
        /// computed columns use DataColumn expressions: a usr_enabled of 1 shows 可用 and any other
        /// value 停用, while a usr_isin of 1 shows 已登入 and anything else stays blank.
        /// </summary>
        private static grid GetListGrid()
        {
            grid _Grid = new grid();
            _Grid.ReloadDataRequest += delegate (object sender2, EventArgs e2)
            {
                DataTable _Table = Common.DBController.Fill("select [User].* from [User] order by usr_login");
                _Table.Columns.Add("status", typeof(string), "iif(usr_enabled = 1, '可用', '停用')");
                _Table.Columns.Add("login_status", typeof(string), "iif(usr_isin = 1, '已登入', '')");
                _Grid.SetDataTable(new DataView(_Table));
            };
            _Grid.ReloadData();

            _Grid.StartAddColumn();
            _Grid.AddColumn("登入名稱", "usr_login", 150, null, DataGridViewContentAlignment.MiddleLeft, "");
            _Grid.AddColumn("名稱", "usr_name", 200, null, DataGridViewContentAlignment.MiddleLeft, "");
            _Grid.AddColumn("狀態", "status", 80, typeof(string), DataGridViewContentAlignment.MiddleCenter, "");
            _Grid.AddColumn("登入", "login_status", 80, typeof(string), DataGridViewContentAlignment.MiddleCenter, "");
            _Grid.AddColumn("IP", "usr_ip", 150, null, DataGridViewContentAlignment.MiddleLeft, "");
            _Grid.EndAddColumn();
            return _Grid;
        }

        /// <summary>
        /// The sender must be a memdb.controls.button, because its Caption becomes the window
        /// title.
        /// </summary>
        public static void OnShowListing(object sender, ButtonClickArgs e)
        {
            grid _Grid = GetListGrid();
            // Clicking a row opens the same editor as the 更改 button and reloads the list after a
            // save.
            _Grid.DataRowClicked += delegate (object sender2, EventArgs e2)
            {
                // A row click needs the same permission as the edit button.
                if (!Common.CheckUserKey("user-edit")) return;
                if (_Grid.GetDataRow() != null && ShowEditForm(_Grid.GetDataRow())) _Grid.ReloadData();
            };

            using (editform _ListForm = new editform())
            {
                _ListForm.ButtonPanelDockStyle = DockStyle.Top;
                _ListForm.Width = 960;
                _ListForm.Height = 600;
                _ListForm.Text = ((memdb.controls.button)sender).Caption;

                // Each action button is handed the result of CheckUserKey for its own right key.
                _ListForm.AddButton("加入", "add", Keys.F2, true, OnAdd, null, Common.CheckUserKey("user-add"), "");
                _ListForm.AddButton("更改", "edit", Keys.F3, true, OnEdit, null, Common.CheckUserKey("user-edit"), "");
                _ListForm.AddButton("刪除", "delete", Keys.F4, true, OnDelete, null, Common.CheckUserKey("user-delete"), "");
                _ListForm.AddButton("關閉", "cancel", Keys.F12, true, delegate (object sender2, ButtonClickArgs e2)
                {
                    _ListForm.Close();
                }, null, true, "");

                _ListForm.RefreshButton();
                _ListForm.AddContent(_Grid, false);
                _ListForm.ShowDialog();
            }
        }

        /// <summary>
        /// Picks a staff member; returns the row (with _auto_id and usr_name) or null.
        /// </summary>
        public static DataRow OnShowSelectionListing(string pCaption)
        {
            // _Result is captured by both the row-click handler and the 選擇 button, which lets
            // either one set the picked row.
            DataRow _Result = null;
            grid _Grid = GetListGrid();
            _Grid.DataRowClicked += delegate (object sender2, EventArgs e2)
            {
                if (_Grid.GetDataRow() != null)
                {
                    _Result = _Grid.GetDataRow();
                    // The handler is created before _ListForm exists, so it reaches the dialog
                    // through FindForm. Setting DialogResult closes the modal dialog.
                    _Grid.FindForm().DialogResult = DialogResult.OK;
                }
            };

            using (editform _ListForm = new editform())
            {
                _ListForm.ButtonPanelDockStyle = DockStyle.Top;
                _ListForm.Width = 960;
                _ListForm.Height = 600;
                _ListForm.Text = pCaption;
                _ListForm.AddButton("選擇", "edit", Keys.F2, true, delegate (object sender2, ButtonClickArgs e2)
                {
                    _Result = _Grid.GetDataRow();
                    if (_Result != null) _ListForm.DialogResult = DialogResult.OK;
                }, null, true, "");
                _ListForm.AddButton("關閉", "cancel", Keys.F12, true, delegate (object sender2, ButtonClickArgs e2)
                {
                    _ListForm.Close();
                }, null, true, "");

                _ListForm.RefreshButton();
                _ListForm.AddContent(_Grid, false);
                // Closing in any other way discards a row that was picked, so callers receive
                // either a confirmed row or null.
                if (_ListForm.ShowDialog() != DialogResult.OK) _Result = null;
            }
            return _Result;
        }

        public static void OnAdd(object sender, ButtonClickArgs e)
        {
            // ContentControl is the grid added to the listing form by AddContent. The list reloads
            // only after a successful save.
            grid _Grid = e.ContentControl as grid;
            if (_Grid != null && ShowEditForm(null)) _Grid.ReloadData();
        }

        public static void OnEdit(object sender, ButtonClickArgs e)
        {
            grid _Grid = e.ContentControl as grid;
            // Nothing happens when no row is selected.
            if (_Grid != null && _Grid.GetDataRow() != null && ShowEditForm(_Grid.GetDataRow())) _Grid.ReloadData();
        }

        /// <summary>
        /// A user named on member events or invoices is not deleted; a deleted user's rights go
        /// with it.
        /// </summary>
        public static void OnDelete(object sender, ButtonClickArgs e)
        {
            // The two queries give DeleteRecord the CustomerEvent and Invoice usage counts, with
            // {0} standing for the user's id. UserSecurity rows are removed only after
            // DeleteRecord returns true.
            grid _Grid = e.ContentControl as grid;
            if (_Grid == null || _Grid.GetDataRow() == null) return;
            long _AutoID = Convert.ToInt64(_Grid.GetDataRow()["_auto_id"]);
            if (Common.DeleteRecord("User", _AutoID,
                "select count(*) from CustomerEvent where cev_usr_auto_id = {0}",
                "select count(*) from Invoice where inv_usr_auto_id = {0}"))
            {
                CommandInfo _Cmd = new CommandInfo("delete from [UserSecurity] where uss_usr_auto_id = @0", IxraFen.Database.CommandType.ExecuteNonQuery);
                _Cmd.AddParameter("@0", DbType.Int64, _AutoID);
                Common.DBController.Execute(_Cmd);
                _Grid.ReloadData();
            }
        }

        /// <summary>
        /// True only when the dialog closes with OK, which OnSaveData sets after a successful save.
        /// </summary>
        public static bool ShowEditForm(DataRow pDataRow)
        {
            // Each call builds a fresh editor. A null row leaves the new-user defaults from the
            // constructor in place.
            UserEdit _Edit = new UserEdit();
            if (pDataRow != null) _Edit.LoadData(pDataRow);

            using (editform _EditForm = new editform())
            {
                _EditForm.ButtonPanelDockStyle = DockStyle.Bottom;
                _EditForm.Text = "員工資料";
                _EditForm.AddButton("儲存", "save", Keys.F4, false, OnSaveData, null, true, "");
                _EditForm.AddButton("關閉", "cancel", Keys.F12, false, delegate (object sender2, ButtonClickArgs e2)
                {
                    _EditForm.Close();
                }, null, true, "");
                _EditForm.RefreshButton();
                _EditForm.AddContent(_Edit, true);
                // Closing with 關閉 leaves the result at something other than OK, so the caller does
                // not reload.
                return _EditForm.ShowDialog() == DialogResult.OK;
            }
        }

        public static void OnSaveData(object sender, ButtonClickArgs e)
        {
            // Validation runs before any write, and a failed check or save leaves the dialog open
            // for correction. The new id from SaveData is not used here.
            UserEdit _Edit = e.ContentControl as UserEdit;
            if (_Edit != null && _Edit.IsValid())
            {
                long _NewAutoID = -1;
                if (_Edit.SaveData(ref _NewAutoID)) e.MainForm.DialogResult = DialogResult.OK;
            }
        }

        #endregion
    }
}
