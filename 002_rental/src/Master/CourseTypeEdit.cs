/*
 * Lets a user list, add, edit and delete CourseType records, each holding a name, a calculate type
 * and a remark. OnShowListing opens a list dialog around a grid whose rows come from the
 * CourseType table, and its Add, Edit and Delete buttons go to the static handlers. Add and Edit
 * call ShowEditForm, which places a new CourseTypeEdit control in an edit form. OnSaveData
 * validates that control, calls SaveData and sets DialogResult OK, and the caller reloads the grid
 * only when that happens. CurrentDataRow, set by LoadData or cleared by ClearData, decides whether
 * SaveData inserts or updates.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using memdb.controls;
using IxraFen;
using IxraFen.Database;

namespace rental.Master
{
    public class CourseTypeEdit : System.Windows.Forms.UserControl
    {
        private System.Windows.Forms.TextBox aRemark;
        private System.Windows.Forms.Label label29;
        /// <summary>
        /// Bound by LoadType to a two-row table whose ids 1 and 2 are stored in cot_calculate_type.
        /// </summary>
        private System.Windows.Forms.ComboBox aType;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TextBox aName;
        private System.Windows.Forms.Label label3;
        private System.ComponentModel.IContainer components = null;

        public CourseTypeEdit()
        {
            InitializeComponent();
            // Must run after InitializeComponent, which creates aType. ClearData and LoadData also
            // rely on it having filled at least one item before they set SelectedIndex to 0.
            LoadType();
        }

        /// <summary>
        /// Builds an in-memory table pairing id 1 with the Class text and id 2 with the Hour text,
        /// and binds it so SelectedValue yields the id.
        /// </summary>
        public void LoadType()
        {
            DataTable lTable = new DataTable();
            lTable.Columns.Add("_auto_id", typeof(long));
            lTable.Columns.Add("type_name", typeof(string));

            lTable.Rows.Add(new object[] { 1, Common.GetCourseCalculateType(CourseCalculateType.Class, false, true) });
            lTable.Rows.Add(new object[] { 2, Common.GetCourseCalculateType(CourseCalculateType.Hour, false, true) });

            DataView lView = new DataView(lTable);
            aType.DataSource = lView;
            aType.DisplayMember = "type_name";
            aType.ValueMember = "_auto_id";
            // A new record therefore starts with the first entry, Class, selected.
            aType.SelectedIndex = 0;
        }

        /// <summary>
        /// Null means the control holds a new record. SaveData reads its _auto_id to choose between
        /// UPDATE and INSERT.
        /// </summary>
        public DataRow CurrentDataRow = null;

        public void LoadData(DataRow pDataRow)
        {
            CurrentDataRow = pDataRow;

            if (pDataRow != null)
            {
                aName.Text = pDataRow["cot_name"].ToString();
                // The remark is read through GetValue with an empty-string default, while cot_name
                // is read directly from the row.
                aRemark.Text = memdb.main.GetValue(pDataRow, "cot_remark", "").ToString();
                if (!pDataRow.IsNull("cot_calculate_type")) aType.SelectedValue = Convert.ToInt32(pDataRow["cot_calculate_type"]);
                else aType.SelectedIndex = 0;
            }
            else
            {
                // A null row resets the form and clears CurrentDataRow, so the next save inserts.
                ClearData();
            }
        }

        public void ClearData()
        {
            CurrentDataRow = null;

            aName.Text = "";
            aRemark.Text = "";
            aType.SelectedIndex = 0;
        }

        /// <summary>
        /// Only the name is checked, and a name made only of spaces passes IsNullOrEmpty. The error
        /// message is shown here before false is returned.
        /// </summary>
        public bool IsValid()
        {
            bool lResult = true;

            if (string.IsNullOrEmpty(aName.Text))
            {
                Common.ShowMessage("請輸入名稱！", IxraFen.General.Message.MessageType.Error);
                lResult = false;
            }

            return lResult;
        }

        public bool SaveData(ref long pNewAutoID)
        {
            long autoID = -1;
            bool result = false;
            string lCmd = "";

            // With no current row, autoID stays -1, which selects the INSERT branch.
            if (CurrentDataRow != null) autoID = Convert.ToInt64(CurrentDataRow["_auto_id"]);

            if (autoID == -1)
            {
                lCmd = @"INSERT INTO [CourseType]
                               ([cot_name]
                               ,[cot_index]
                               ,[cot_calculate_type]
                               ,[cot_remark]
                               ,[cot_enabled])
                         VALUES
                               (@1
                               ,@2
                               ,@3
                               ,@4
                               ,@5)";
            }
            else
            {
                lCmd = @"UPDATE [CourseType]
                            SET [cot_name] = @1
                                ,[cot_index] = @2
                                ,[cot_calculate_type] = @3
                                ,[cot_remark] = @4
                            WHERE _auto_id = @0";
            }

            if (!string.IsNullOrEmpty(lCmd))
            {
                // The third argument is true only for the insert case.
                CommandInfo lCommand = new CommandInfo(lCmd, IxraFen.Database.CommandType.ExecuteNonQuery, autoID == -1);
                // @0 is added for both commands but is used only by the UPDATE's WHERE clause. @5
                // is used only by the INSERT, so cot_enabled is set to 1 on insert and left
                // unchanged on update.
                lCommand.AddParameter("@0", DbType.Int64, autoID);
                lCommand.AddParameter("@1", DbType.String, aName.Text);
                // cot_index is always written as 0 here, so the listing's order by cot_index,
                // cot_name sorts rows saved by this control by name.
                lCommand.AddParameter("@2", DbType.Int32, 0);
                // The second argument passed to GetComboID is the Class value cast to long.
                lCommand.AddParameter("@3", DbType.Int32, Common.GetComboID(aType, (long)CourseCalculateType.Class));
                lCommand.AddParameter("@4", DbType.String, aRemark.Text);
                lCommand.AddParameter("@5", DbType.Int32, 1);
                result = Common.DBController.Execute(lCommand);
            }

            return result;
        }

        #region static procedure

        /// <summary>
        /// sender is cast to memdb.controls.button to take the dialog title, so this handler
        /// expects a button as its sender.
        /// </summary>
        public static void OnShowListing(object sender, ButtonClickArgs e)
        {
            grid lGrid = new grid();
            // The delegate captures lGrid, and every ReloadData call runs it. It re-queries the
            // table and adds a typename column with the display text of each calculate type; rows
            // with a null type get an empty string.
            lGrid.ReloadDataRequest += delegate(object sender2, EventArgs e2)
            {
                string lCmd = @"select CourseType.*
                                    from CourseType
                                    order by cot_index, cot_name";
                DataTable lTable = Common.DBController.Fill(lCmd);
                lTable.Columns.Add("typename", typeof(string));
                foreach (DataRow lRow in lTable.Rows)
                {
                    if (!lRow.IsNull("cot_calculate_type"))
                    {
                        int type = Convert.ToInt32(lRow["cot_calculate_type"]);
                        lRow["typename"] = Common.GetCourseCalculateType((CourseCalculateType)type, false, true);
                    }
                    else
                    {
                        lRow["typename"] = "";
                    }
                }

                lGrid.SetDataTable(new DataView(lTable));
            };
            // Loads the data once before the columns are defined. Later reloads come from the
            // edit, add and delete paths.
            lGrid.ReloadData();

            lGrid.StartAddColumn();
            lGrid.AddColumn("名稱", "cot_name", 100, null, DataGridViewContentAlignment.MiddleLeft, "");
            lGrid.AddColumn("計算方法", "typename", 100, null, DataGridViewContentAlignment.MiddleLeft, "");
            lGrid.AddColumn("備註", "cot_remark", 300, null, DataGridViewContentAlignment.MiddleLeft, "");
            lGrid.EndAddColumn();

            // The edit key is checked on each row click, in addition to gating the Edit button
            // below.
            lGrid.DataRowClicked += delegate(object sender2, EventArgs e2)
            {
                if (!Common.CheckUserKey("course-type-edit")) return;
                if (lGrid.GetDataRow() != null)
                {
                    if (ShowEditForm(lGrid.GetDataRow()))
                    {
                        lGrid.ReloadData();
                    }
                }
            };

            using (editform lListForm = new editform())
            {
                lListForm.ButtonPanelDockStyle = DockStyle.Top;
                lListForm.Width = 960;
                lListForm.Height = 600;
                lListForm.Text = ((memdb.controls.button)sender).Caption;

                // The last boolean for each button comes from the user's key check. Print and Help
                // are passed no click handler.
                lListForm.AddButton("加入", "add", Keys.F2, true, new EventHandler<ButtonClickArgs>(OnAdd), null, Common.CheckUserKey("course-type-add"), "");
                lListForm.AddButton("更改", "edit", Keys.F3, true, new EventHandler<ButtonClickArgs>(OnEdit), null, Common.CheckUserKey("course-type-edit"), "");
                lListForm.AddButton("刪除", "delete", Keys.F4, true, new EventHandler<ButtonClickArgs>(OnDelete), null, Common.CheckUserKey("course-type-delete"), "");
                lListForm.AddButton("列印", "print", Keys.F11, true, null, null, true, "");
                lListForm.AddButton("說明", "help", Keys.F1, true, null, null, true, "");
                lListForm.AddButton("關閉", "cancel", Keys.F12, true, delegate(object sender2, ButtonClickArgs e2)
                {
                    lListForm.Close();
                }, null, true, "");

                lListForm.RefreshButton();
                lListForm.AddContent(lGrid, false);
                lListForm.ShowDialog();
            }
        }

        /// <summary>
        /// e.ContentControl is the grid placed in the list form by AddContent. The grid reloads
        /// only if the edit dialog returned OK.
        /// </summary>
        public static void OnEdit(object sender, ButtonClickArgs e)
        {
            grid lGrid = e.ContentControl as grid;
            if (lGrid != null)
            {
                DataRow lRow = lGrid.GetDataRow();
                if (lRow != null)
                {
                    bool ret = ShowEditForm(lRow);
                    if (ret) lGrid.ReloadData();
                }
            }
            return;
        }

        public static void OnAdd(object sender, ButtonClickArgs e)
        {
            grid lGrid = e.ContentControl as grid;
            if (lGrid != null)
            {
                bool ret = ShowEditForm(null);
                if (ret) lGrid.ReloadData();
            }
            return;
        }

        public static void OnDelete(object sender, ButtonClickArgs e)
        {
            grid lGrid = e.ContentControl as grid;
            if (lGrid != null)
            {
                DataRow lRow = lGrid.GetDataRow();

                if (lRow != null)
                {
                    long autoID = Convert.ToInt64(lRow["_auto_id"]);

                    // The count query looks for Course rows whose cou_cot_auto_id refers to this
                    // type. The long id is formatted straight into the SQL text, and the grid
                    // reloads only when DeleteRecord returns true.
                    if (Common.DeleteRecord("CourseType", autoID, new string[] 
                        { 
                            string.Format("select count(*) from Course where cou_cot_auto_id = {0}", autoID)
                        }
                        ))
                    {
                        lGrid.ReloadData();
                    }
                }
            }
        }

        /// <summary>
        /// Returns true only when the dialog closes with DialogResult OK, which OnSaveData sets
        /// after a successful save. With a null row, the control keeps the defaults set by its
        /// constructor and is saved as an insert.
        /// </summary>
        public static bool ShowEditForm(DataRow pDataRow)
        {
            bool result = false;
            CourseTypeEdit lDataEdit = new CourseTypeEdit();
            if (pDataRow != null) lDataEdit.LoadData(pDataRow);

            using (editform lEditForm = new editform())
            {
                lEditForm.ButtonPanelDockStyle = DockStyle.Bottom;

                lEditForm.Text = "課堂類別資料";
                lEditForm.AddButton("說明", "help", Keys.F1, true, null, null, true, "");
                // The Save button runs OnSaveData with the CourseTypeEdit control as
                // e.ContentControl.
                lEditForm.AddButton("儲存", "save", Keys.F4, false, new System.EventHandler<ButtonClickArgs>(OnSaveData), null, true, "");
                lEditForm.AddButton("關閉", "cancel", Keys.F12, false, delegate(object sender2, ButtonClickArgs e2)
                {
                    lEditForm.Close();
                }, null, true, "");

                lEditForm.RefreshButton();

                lEditForm.AddContent(lDataEdit, true);
                if (lEditForm.ShowDialog() == DialogResult.OK)
                {
                    result = true;
                }
            }
            return result;
        }

        /// <summary>
        /// Any failure in validation or saving leaves the dialog open. newAutoID is passed in but
        /// not read afterwards.
        /// </summary>
        public static void OnSaveData(object sender, ButtonClickArgs e)
        {
            CourseTypeEdit lDataEdit = e.ContentControl as CourseTypeEdit;
            if (lDataEdit != null)
            {
                if (lDataEdit.IsValid())
                {
                    long newAutoID = -1;
                    if (lDataEdit.SaveData(ref newAutoID))
                    {
                        e.MainForm.DialogResult = DialogResult.OK;
                    }
                }
            }
        }
        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The tab order runs name (0), type (1), then remark (2). aType is a DropDownList, so it
        /// only accepts the two bound entries.
        /// </summary>
        private void InitializeComponent()
        {
            this.aRemark = new System.Windows.Forms.TextBox();
            this.label29 = new System.Windows.Forms.Label();
            this.aType = new System.Windows.Forms.ComboBox();
            this.label5 = new System.Windows.Forms.Label();
            this.aName = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // aRemark
            // 
            this.aRemark.Location = new System.Drawing.Point(72, 53);
            this.aRemark.Multiline = true;
            this.aRemark.Name = "aRemark";
            this.aRemark.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.aRemark.Size = new System.Drawing.Size(373, 211);
            this.aRemark.TabIndex = 2;
            // 
            // label29
            // 
            this.label29.AutoSize = true;
            this.label29.Location = new System.Drawing.Point(21, 56);
            this.label29.Name = "label29";
            this.label29.Size = new System.Drawing.Size(45, 20);
            this.label29.TabIndex = 54;
            this.label29.Text = "備註:";
            // 
            // aType
            // 
            this.aType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.aType.FormattingEnabled = true;
            this.aType.Location = new System.Drawing.Point(340, 13);
            this.aType.Name = "aType";
            this.aType.Size = new System.Drawing.Size(105, 28);
            this.aType.TabIndex = 1;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(261, 16);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(77, 20);
            this.label5.TabIndex = 52;
            this.label5.Text = "計算方法:";
            // 
            // aName
            // 
            this.aName.Location = new System.Drawing.Point(72, 13);
            this.aName.Name = "aName";
            this.aName.Size = new System.Drawing.Size(183, 28);
            this.aName.TabIndex = 0;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(21, 16);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(45, 20);
            this.label3.TabIndex = 51;
            this.label3.Text = "名稱:";
            // 
            // CourseTypeEdit
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(10F, 20F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.aRemark);
            this.Controls.Add(this.label29);
            this.Controls.Add(this.aType);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.aName);
            this.Controls.Add(this.label3);
            this.Font = new System.Drawing.Font("Microsoft JhengHei UI", 12F);
            this.Margin = new System.Windows.Forms.Padding(5, 5, 5, 5);
            this.Name = "CourseTypeEdit";
            this.Size = new System.Drawing.Size(478, 283);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
