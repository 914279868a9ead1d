/*
 * Edits one row of the Membership table in a WinForms user control, and wraps that control in list
 * and edit dialogs through static handlers. OnShowListing builds a grid that reloads the table
 * ordered by name. The grid's add, edit and delete buttons, and row clicks, open ShowEditForm,
 * which hosts a fresh control in an editform. Its save button runs OnSaveData, which calls IsValid
 * and then SaveData, and sets the dialog result to OK only when the save succeeds. Callers reload
 * the grid only on that OK. CurrentDataRow, set by LoadData and cleared by ClearData, decides
 * whether SaveData inserts or updates.
 */
using System;
using System.Data;
using System.Windows.Forms;
using memdb.controls;
using IxraFen.Database;

namespace rental.Master
{
    /// <summary>
    /// Membership types: name, price, the price level copied to a member's membership at sale
    /// time, and the period (days, weeks, months and years add up) that sets its end date.
    /// </summary>
    public partial class MembershipEdit : UserControl
    {
        public MembershipEdit()
        {
            InitializeComponent();
            // This must follow InitializeComponent because it binds aPriceLevel, which that call
            // creates. ClearData's SelectedIndex = 0 also relies on the combo already having rows.
            LoadPriceLevel();
        }

        /// <summary>
        /// Levels 1 to 4 pick the pro_priceN / cou_priceN column when a member buys products and
        /// courses.
        /// </summary>
        private void LoadPriceLevel()
        {
            // Builds an in-memory list of four rows, (1, "價格 1") through (4, "價格 4"), so the
            // combo's value is the level number itself.
            DataTable _Table = new DataTable();
            _Table.Columns.Add("_auto_id", typeof(long));
            _Table.Columns.Add("level_name", typeof(string));
            for (int i = 1; i <= 4; i++) _Table.Rows.Add(i, "價格 " + i.ToString());
            aPriceLevel.DataSource = new DataView(_Table);
            aPriceLevel.DisplayMember = "level_name";
            aPriceLevel.ValueMember = "_auto_id";
            // New records start at level 1, matching the fallback LoadData uses for
            // mem_price_level.
            aPriceLevel.SelectedIndex = 0;
        }

        /// <summary>
        /// Null means the form holds a new record, so SaveData inserts; otherwise SaveData reads
        /// this row's _auto_id and updates it.
        /// </summary>
        public DataRow CurrentDataRow = null;

        public void LoadData(DataRow pDataRow)
        {
            // A null row resets the form, which also clears any earlier CurrentDataRow, so the
            // next save becomes an insert.
            if (pDataRow == null)
            {
                ClearData();
                return;
            }
            CurrentDataRow = pDataRow;
            aName.Text = pDataRow["mem_name"].ToString();
            aPrice.SetValue(memdb.main.GetValue(pDataRow, "mem_price", 0).ToString(), "n0");
            // Converted to Int64 to match the long-typed value column built in LoadPriceLevel.
            aPriceLevel.SelectedValue = Convert.ToInt64(memdb.main.GetValue(pDataRow, "mem_price_level", 1));
            aDays.SetValue(memdb.main.GetValue(pDataRow, "mem_days", 0).ToString(), "f0");
            aWeeks.SetValue(memdb.main.GetValue(pDataRow, "mem_weeks", 0).ToString(), "f0");
            aMonths.SetValue(memdb.main.GetValue(pDataRow, "mem_months", 0).ToString(), "f0");
            aYears.SetValue(memdb.main.GetValue(pDataRow, "mem_years", 0).ToString(), "f0");
            aDescription.Text = memdb.main.GetValue(pDataRow, "mem_description", "").ToString();
            aRemark.Text = memdb.main.GetValue(pDataRow, "mem_remark", "").ToString();
        }

        public void ClearData()
        {
            CurrentDataRow = null;
            aName.Text = "";
            aPrice.SetValue("0", "n0");
            aPriceLevel.SelectedIndex = 0;
            aDays.SetValue("0", "f0");
            aWeeks.SetValue("0", "f0");
            aMonths.SetValue("0", "f0");
            aYears.SetValue("0", "f0");
            aDescription.Text = "";
            aRemark.Text = "";
        }

        public bool IsValid()
        {
            // Only the name is checked, and a name of spaces alone passes because IsNullOrEmpty
            // does not trim.
            if (string.IsNullOrEmpty(aName.Text))
            {
                Common.ShowMessage("請輸入名稱！", IxraFen.General.Message.MessageType.Warning);
                return false;
            }
            return true;
        }

        public bool SaveData(ref long pNewAutoID)
        {
            // -1 marks an insert; any loaded row replaces it with its own key.
            long _AutoID = -1;
            if (CurrentDataRow != null) _AutoID = Convert.ToInt64(CurrentDataRow["_auto_id"]);

            string _Sql;
            if (_AutoID == -1)
            {
                _Sql = @"INSERT INTO [Membership]
                               ([mem_name]
                               ,[mem_description]
                               ,[mem_remark]
                               ,[mem_price]
                               ,[mem_price_level]
                               ,[mem_days]
                               ,[mem_weeks]
                               ,[mem_months]
                               ,[mem_years])
                         VALUES
                               (@1, @2, @3, @4, @5, @6, @7, @8, @9)";
            }
            else
            {
                _Sql = @"UPDATE [Membership]
                            SET [mem_name] = @1
                               ,[mem_description] = @2
                               ,[mem_remark] = @3
                               ,[mem_price] = @4
                               ,[mem_price_level] = @5
                               ,[mem_days] = @6
                               ,[mem_weeks] = @7
                               ,[mem_months] = @8
                               ,[mem_years] = @9
                            WHERE _auto_id = @0";
            }

            CommandInfo _Cmd = new CommandInfo(_Sql, IxraFen.Database.CommandType.ExecuteNonQuery, _AutoID == -1);
            _Cmd.AddParameter("@0", DbType.Int64, _AutoID);
            _Cmd.AddParameter("@1", DbType.String, aName.Text);
            _Cmd.AddParameter("@2", DbType.String, aDescription.Text);
            _Cmd.AddParameter("@3", DbType.String, aRemark.Text);
            // Price goes out as Decimal. The period fields were set with AllowDecimal false in the
            // designer, and the (int) casts cut off any fraction, so 2.9 would be stored as 2.
            _Cmd.AddParameter("@4", DbType.Decimal, aPrice.GetValue());
            _Cmd.AddParameter("@5", DbType.Int32, (int)Common.GetComboID(aPriceLevel, 1));
            _Cmd.AddParameter("@6", DbType.Int32, (int)aDays.GetValue());
            _Cmd.AddParameter("@7", DbType.Int32, (int)aWeeks.GetValue());
            _Cmd.AddParameter("@8", DbType.Int32, (int)aMonths.GetValue());
            _Cmd.AddParameter("@9", DbType.Int32, (int)aYears.GetValue());
            bool _Result = Common.DBController.Execute(_Cmd);
            // The key is written only on success, so on failure the caller keeps its own value. An
            // insert returning key 17 yields 17, while an update of row 5 yields 5.
            if (_Result) pNewAutoID = (_AutoID == -1) ? _Cmd.ResultAutoID : _AutoID;
            return _Result;
        }

        #region static procedure

        public static void OnShowListing(object sender, ButtonClickArgs e)
        {
            grid _Grid = new grid();
            // The reload handler is attached before the first ReloadData, so the initial fill and
            // every later refresh after add, edit or delete re-run the same query.
            _Grid.ReloadDataRequest += delegate (object sender2, EventArgs e2)
            {
                DataTable _Table = Common.DBController.Fill("select Membership.* from Membership order by mem_name");
                _Grid.SetDataTable(new DataView(_Table));
            };
            _Grid.ReloadData();

            // Columns are declared after the data is set, between StartAddColumn and EndAddColumn,
            // and each binds to a Membership column name.
            _Grid.StartAddColumn();
            _Grid.AddColumn("名稱", "mem_name", 150, null, DataGridViewContentAlignment.MiddleLeft, "");
            _Grid.AddColumn("價錢", "mem_price", 100, typeof(decimal), DataGridViewContentAlignment.MiddleRight, Common.PriceFormat);
            _Grid.AddColumn("價格等級", "mem_price_level", 80, typeof(int), DataGridViewContentAlignment.MiddleCenter, "");
            _Grid.AddColumn("日", "mem_days", 60, typeof(int), DataGridViewContentAlignment.MiddleRight, "");
            _Grid.AddColumn("週", "mem_weeks", 60, typeof(int), DataGridViewContentAlignment.MiddleRight, "");
            _Grid.AddColumn("月", "mem_months", 60, typeof(int), DataGridViewContentAlignment.MiddleRight, "");
            _Grid.AddColumn("年", "mem_years", 60, typeof(int), DataGridViewContentAlignment.MiddleRight, "");
            _Grid.AddColumn("描述", "mem_description", 200, null, DataGridViewContentAlignment.MiddleLeft, "");
            _Grid.AddColumn("備註", "mem_remark", 200, null, DataGridViewContentAlignment.MiddleLeft, "");
            _Grid.EndAddColumn();

            _Grid.DataRowClicked += delegate (object sender2, EventArgs e2)
            {
                // A row click needs the same permission as the edit button.
                if (!Common.CheckUserKey("membership-edit")) return;
                if (_Grid.GetDataRow() != null && ShowEditForm(_Grid.GetDataRow())) _Grid.ReloadData();
            };

            // The using block disposes the list form once the modal ShowDialog returns.
            using (editform _ListForm = new editform())
            {
                _ListForm.ButtonPanelDockStyle = DockStyle.Top;
                _ListForm.Width = 960;
                _ListForm.Height = 600;
                // The title comes from the clicked menu button, so sender must be a
                // memdb.controls.button or this cast throws.
                _ListForm.Text = ((memdb.controls.button)sender).Caption;

                // Add, edit and delete each pass their own permission key as an argument, while
                // the close button is given true.
                _ListForm.AddButton("加入", "add", Keys.F2, true, OnAdd, null, Common.CheckUserKey("membership-add"), "");
                _ListForm.AddButton("更改", "edit", Keys.F3, true, OnEdit, null, Common.CheckUserKey("membership-edit"), "");
                _ListForm.AddButton("刪除", "delete", Keys.F4, true, OnDelete, null, Common.CheckUserKey("membership-delete"), "");
                _ListForm.AddButton("關閉", "cancel", Keys.F12, true, delegate (object sender2, ButtonClickArgs e2)
                {
                    _ListForm.Close();
                }, null, true, "");

                _ListForm.RefreshButton();
                // The grid added here is what OnAdd, OnEdit and OnDelete read back as
                // e.ContentControl.
                _ListForm.AddContent(_Grid, false);
                _ListForm.ShowDialog();
            }
        }

        public static void OnAdd(object sender, ButtonClickArgs e)
        {
            // The as-cast yields null when the content is not a grid, and then nothing happens.
            grid _Grid = e.ContentControl as grid;
            if (_Grid != null && ShowEditForm(null)) _Grid.ReloadData();
        }

        public static void OnEdit(object sender, ButtonClickArgs e)
        {
            grid _Grid = e.ContentControl as grid;
            if (_Grid != null && _Grid.GetDataRow() != null && ShowEditForm(_Grid.GetDataRow())) _Grid.ReloadData();
        }

        /// <summary>
        /// A membership type that members hold is not deleted.
        /// </summary>
        public static void OnDelete(object sender, ButtonClickArgs e)
        {
            grid _Grid = e.ContentControl as grid;
            if (_Grid == null || _Grid.GetDataRow() == null) return;
            long _AutoID = Convert.ToInt64(_Grid.GetDataRow()["_auto_id"]);
            // The count query's {0} is filled with the row's key. The grid reloads only when
            // DeleteRecord reports success.
            if (Common.DeleteRecord("Membership", _AutoID, "select count(*) from CustomerMembership where cme_mem_auto_id = {0}"))
            {
                _Grid.ReloadData();
            }
        }

        /// <summary>
        /// True only when the dialog closes with OK, which OnSaveData sets after a successful save.
        /// </summary>
        public static bool ShowEditForm(DataRow pDataRow)
        {
            MembershipEdit _Edit = new MembershipEdit();
            // A null row skips LoadData, leaving the constructor's defaults and a null
            // CurrentDataRow, so saving inserts.
            if (pDataRow != null) _Edit.LoadData(pDataRow);

            using (editform _EditForm = new editform())
            {
                _EditForm.ButtonPanelDockStyle = DockStyle.Bottom;
                _EditForm.Text = "會籍資料";
                _EditForm.AddButton("儲存", "save", Keys.F4, false, OnSaveData, null, true, "");
                // Close shuts the form without setting OK, so ShowEditForm returns false and no
                // reload follows.
                _EditForm.AddButton("關閉", "cancel", Keys.F12, false, delegate (object sender2, ButtonClickArgs e2)
                {
                    _EditForm.Close();
                }, null, true, "");
                _EditForm.RefreshButton();
                // The edit control passed here is what OnSaveData reads back as e.ContentControl.
                _EditForm.AddContent(_Edit, true);
                return _EditForm.ShowDialog() == DialogResult.OK;
            }
        }

        public static void OnSaveData(object sender, ButtonClickArgs e)
        {
            MembershipEdit _Edit = e.ContentControl as MembershipEdit;
            if (_Edit != null && _Edit.IsValid())
            {
                long _NewAutoID = -1;
                // The new key is not used here. Setting OK on the host form is the signal
                // ShowEditForm's ShowDialog returns to its caller, and a failed save leaves the
                // dialog open for another try.
                if (_Edit.SaveData(ref _NewAutoID)) e.MainForm.DialogResult = DialogResult.OK;
            }
        }

        #endregion
    }
}
