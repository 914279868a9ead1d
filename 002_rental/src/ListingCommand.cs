/*
 * Keeps aList's items in the same order as the rows of _Table, so a combo index doubles as a row
 * index for reading _auto_id and lst_name. LoadData fills both from the Listings rows of Type and
 * restores the previous selection by id. The add, edit and delete handlers change the database and
 * then call LoadData to refresh. SelectedValue, GetValue and SetValue expose the selection as an
 * id, with null or a default standing for no selection.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using IxraFen.Database;
using Microsoft.VisualBasic;
using CommandType = IxraFen.Database.CommandType;
using MessageType = IxraFen.General.Message.MessageType;

namespace rental
{
    /// <summary>
    /// A combo box over the Listings entries of one ListingType, with buttons that add, rename and
    /// delete entries of that list. Caption titles the prompts. A delete is refused while any of
    /// the CheckSql / CheckSqlList queries (the entry id in {0}) still returns rows.
    /// </summary>
    public class ListingCommand : UserControl
    {
        private ComboBox aList;
        private memdb.controls.button aAdd;
        private memdb.controls.button aEdit;
        private memdb.controls.button aDelete;

        private System.ComponentModel.IContainer components = null;
        private List<string> _CheckSqlList = new List<string>();
        /// <summary>
        /// Null until the first LoadData; the SelectedValue setter returns early in that case.
        /// </summary>
        private DataTable _Table = null;

        public string Caption { get; set; } = "";
        public ListingType Type { get; set; } = ListingType.Area;
        public string CheckSql { get; set; } = "";
        public bool ShowAmount { get; set; } = false;

        public List<string> CheckSqlList
        {
            get { return _CheckSqlList; }
            // A null assignment becomes an empty list, so aDelete_Click can copy it without a null
            // check.
            set { _CheckSqlList = value ?? new List<string>(); }
        }

        public ListingCommand()
        {
            InitializeComponent();
        }

        public void LoadData()
        {
            // The old id is read before _Table is replaced, because the getter indexes the current
            // table by the combo's selected index.
            object tOldValue = SelectedValue;
            _Table = Common.DBController.Fill(string.Format("select * from [Listings] where lst_type = {0} order by lst_index, lst_name", (int)Type));
            aList.Items.Clear();
            foreach (DataRow tRow in _Table.Rows)
            {
                // Items are added in row order, keeping the index match with _Table. With
                // ShowAmount, an entry named A with lst_amount 12.5 shows as "A (12.50)".
                aList.Items.Add(ShowAmount ? string.Format("{0} ({1:n2})", tRow["lst_name"], memdb.main.GetValue(tRow, "lst_amount", 0m)) : tRow["lst_name"].ToString());
            }
            SelectedValue = tOldValue;
        }

        /// <summary>
        /// The entry's _auto_id, or null when nothing is selected. Setting a value that matches no
        /// entry (e.g. -1) clears the selection.
        /// </summary>
        public object SelectedValue
        {
            // Null for no selection lets GetValue tell "nothing chosen" apart from a real id.
            get { return aList.SelectedIndex < 0 ? null : _Table.Rows[aList.SelectedIndex]["_auto_id"]; }
            set
            {
                aList.SelectedIndex = -1;
                if (value == null || _Table == null) return;
                for (int i = 0; i < _Table.Rows.Count; i++)
                {
                    // Both sides go through Convert.ToInt64, so an int, long or decimal id matches
                    // the stored _auto_id by value.
                    if (Convert.ToInt64(_Table.Rows[i]["_auto_id"]) == Convert.ToInt64(value))
                    {
                        aList.SelectedIndex = i;
                        break;
                    }
                }
            }
        }

        public long GetValue(int pDefault)
        {
            object tValue = SelectedValue;
            // The handlers call GetValue(-1), so no selection yields -1 and fails their tID <= 0
            // check.
            return tValue == null ? pDefault : Convert.ToInt64(tValue);
        }

        public void SetValue(long pValue)
        {
            SelectedValue = pValue;
        }

        public void SetCommandVisible(bool pVisible)
        {
            aAdd.Visible = pVisible;
            aEdit.Visible = pVisible;
            aDelete.Visible = pVisible;
            // With the designer layout, visible buttons leave 193 - 3 - 0 = 190 px for the list;
            // hidden ones give it the whole control width, 299 px.
            aList.Width = (pVisible ? aAdd.Left - 3 : this.Width) - aList.Left;
        }

        private void aAdd_Click(object sender, EventArgs e)
        {
            string tName = Interaction.InputBox("名稱:", Caption, "").Trim();
            if (tName == "") return;
            // The new entry's index is the current count plus one, e.g. 3 existing entries give
            // index 4.
            int tIndex = Common.DBController.ExecuteScalar<int>(string.Format("select count(*) from [Listings] where lst_type = {0}", (int)Type));
            long tNewID = rental.Master.DB.Helper.AddListing(tName, "", tIndex + 1, (int)Type);
            // A non-positive id counts as failure. On success the list is reloaded and the new
            // entry selected.
            if (tNewID > 0)
            {
                LoadData();
                SetValue(tNewID);
            }
            else
            {
                Common.ShowMessage("發生錯誤！", MessageType.Error);
            }
        }

        private void aEdit_Click(object sender, EventArgs e)
        {
            long tID = GetValue(-1);
            if (tID <= 0) return;
            // SelectedIndex is valid here because a positive id from GetValue requires a
            // selection.
            string tName = Interaction.InputBox("名稱:", Caption, _Table.Rows[aList.SelectedIndex]["lst_name"].ToString()).Trim();
            if (tName == "") return;
            CommandInfo tCmd = new CommandInfo("update [Listings] set lst_name = @0 where _auto_id = @1", CommandType.ExecuteNonQuery);
            tCmd.AddParameter("@0", DbType.String, tName);
            tCmd.AddParameter("@1", DbType.Int64, tID);
            if (Common.DBController.Execute(tCmd))
            {
                LoadData();
            }
            else
            {
                Common.ShowMessage("發生錯誤！", MessageType.Error);
            }
        }

        private void aDelete_Click(object sender, EventArgs e)
        {
            long tID = GetValue(-1);
            if (tID <= 0) return;
            // Copied so that appending CheckSql leaves the host's CheckSqlList unchanged.
            List<string> tChecks = new List<string>(_CheckSqlList);
            if (!string.IsNullOrEmpty(CheckSql)) tChecks.Add(CheckSql);
            foreach (string tCheck in tChecks)
            {
                // Each check gets the id in {0}. The first query that returns any row stops the
                // delete with a warning, and later checks are not run.
                if (Common.DBController.Fill(string.Format(tCheck, tID)).Rows.Count > 0)
                {
                    Common.ShowMessage("資料正在使用中，不能刪除！", MessageType.Warning);
                    return;
                }
            }
            // LoadData runs only when DeleteRecord reports success. The deleted id then matches no
            // row, so the selection is cleared.
            if (Common.DeleteRecord("Listings", tID))
            {
                LoadData();
            }
        }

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
            this.aList = new System.Windows.Forms.ComboBox();
            this.aAdd = new memdb.controls.button();
            this.aEdit = new memdb.controls.button();
            this.aDelete = new memdb.controls.button();
            this.SuspendLayout();
            // 
            // aList
            // 
            this.aList.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.aList.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.aList.Location = new System.Drawing.Point(0, 4);
            this.aList.Name = "aList";
            this.aList.Size = new System.Drawing.Size(190, 28);
            this.aList.TabIndex = 0;
            // 
            // aAdd
            // 
            this.aAdd.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.aAdd.Caption = "+";
            this.aAdd.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.aAdd.Key = null;
            this.aAdd.Location = new System.Drawing.Point(193, 3);
            this.aAdd.Name = "aAdd";
            this.aAdd.ShortcutKey = System.Windows.Forms.Keys.None;
            this.aAdd.Size = new System.Drawing.Size(32, 30);
            this.aAdd.TabIndex = 1;
            this.aAdd.TabStop = false;
            this.aAdd.Text = "+";
            this.aAdd.WidthCount = 1;
            this.aAdd.Click += new System.EventHandler(this.aAdd_Click);
            // 
            // aEdit
            // 
            this.aEdit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.aEdit.Caption = "改";
            this.aEdit.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.aEdit.Key = null;
            this.aEdit.Location = new System.Drawing.Point(228, 3);
            this.aEdit.Name = "aEdit";
            this.aEdit.ShortcutKey = System.Windows.Forms.Keys.None;
            this.aEdit.Size = new System.Drawing.Size(32, 30);
            this.aEdit.TabIndex = 2;
            this.aEdit.TabStop = false;
            this.aEdit.Text = "改";
            this.aEdit.WidthCount = 1;
            this.aEdit.Click += new System.EventHandler(this.aEdit_Click);
            // 
            // aDelete
            // 
            this.aDelete.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.aDelete.Caption = "-";
            this.aDelete.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.aDelete.Key = null;
            this.aDelete.Location = new System.Drawing.Point(263, 3);
            this.aDelete.Name = "aDelete";
            this.aDelete.ShortcutKey = System.Windows.Forms.Keys.None;
            this.aDelete.Size = new System.Drawing.Size(32, 30);
            this.aDelete.TabIndex = 3;
            this.aDelete.TabStop = false;
            this.aDelete.Text = "-";
            this.aDelete.WidthCount = 1;
            this.aDelete.Click += new System.EventHandler(this.aDelete_Click);
            // 
            // ListingCommand
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(10F, 20F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.aDelete);
            this.Controls.Add(this.aEdit);
            this.Controls.Add(this.aAdd);
            this.Controls.Add(this.aList);
            this.Font = new System.Drawing.Font("Microsoft JhengHei UI", 12F);
            this.Margin = new System.Windows.Forms.Padding(5, 4, 5, 4);
            this.Name = "ListingCommand";
            this.Size = new System.Drawing.Size(299, 38);
            this.ResumeLayout(false);
        }
    }
}
