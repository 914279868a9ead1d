/*
 * Builds a strip of buttons from the enabled Template rows with non-empty content, optionally
 * filtered by type. Pressing one raises TemplateClick with that button's caption and its data row.
 * A fixed management button on the right opens a modal grid of all templates of the same type,
 * where rows can be added, edited or deleted through a second modal form built around
 * TemplateEdit. When that listing closes, LoadTemplate runs again with the same size and type, so
 * the strip reflects any changes. KeyValueList supplies placeholder keys, which the edit form
 * shows as a help description.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace rental.Master
{
    public class TemplateListControl : UserControl
    {
        /// <summary>
        /// This starts as an empty delegate, so it can be raised without a null check even when no
        /// handler is attached.
        /// </summary>
        public event EventHandler<TemplateClickArgs> TemplateClick = delegate { };
        /// <summary>
        /// Holds the template buttons in load order, one per row. The management button is not
        /// added here, so positions in this list match what ExecuteTemplate expects.
        /// </summary>
        public List<memdb.controls.button> ButtonList = new List<memdb.controls.button>();
        /// <summary>
        /// Maps a placeholder key to its caption. The edit form lists each entry as its caption
        /// followed by the key in lower case inside braces.
        /// </summary>
        public Dictionary<string, string> KeyValueList = new Dictionary<string, string>();
        /// <summary>
        /// Type and PresetSize record the arguments of the last LoadTemplate call. A Type of -1
        /// means no type filter was applied.
        /// </summary>
        public int Type = -1;
        public Size PresetSize = Size.Empty;

        /// <summary> 
        /// 設計工具所需的變數。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        public TemplateListControl()
        {
            InitializeComponent();
        }

        public void AddKeyValue(string pKey, string pCaption)
        {
            // Indexer assignment means that adding an existing key replaces its caption instead of
            // throwing.
            KeyValueList[pKey] = pCaption;
        }

        public void ClearKeyValue()
        {
            KeyValueList.Clear();
        }

        /// <summary>
        /// Simulates a click on the button at a zero-based position, and out-of-range positions do
        /// nothing. For example, 0 triggers the button captioned "1. …".
        /// </summary>
        public void ExecuteTemplate(int pIndex)
        {
            if (pIndex >= 0 && pIndex < ButtonList.Count())
            {
                ButtonList[pIndex].PerformClick();
            }
        }

        /// <summary>
        /// Rebuilds the control from scratch. It removes existing buttons and child controls,
        /// queries the templates, and lays them out left to right, starting a new row after every
        /// fourth button. A pSize of Size.Empty lets each button take its preferred width.
        /// </summary>
        public void LoadTemplate(Size pSize, int pType = -1)
        {
            string _SQL = "";
            string _Type = "";
            Type = pType;
            PresetSize = pSize;

            ButtonList.Clear();
            Controls.Clear();
            // The type number is formatted straight into the SQL. With the default of -1, no type
            // clause is added and all enabled templates with content are loaded.
            if (pType > -1) _Type = string.Format(" and tmp_type = {0} ", pType);
            _SQL = @"select * from Template where tmp_enabled=1 and tmp_content <> '' " + _Type +
                @" order by tmp_index, tmp_name";
            var _DataTable = Common.DBController.Fill(_SQL);
            // The layout cursor starts 3 pixels in. _Index is 1-based and drives both the caption
            // numbering and the row wrapping.
            int _X = 3;
            int _Y = 3;
            int _Index = 1;

            foreach (DataRow _Row in _DataTable.Rows)
            {
                memdb.controls.button _Button = new memdb.controls.button();
                _Button.Caption = string.Format("{0}. {1}", _Index, _Row["tmp_name"].ToString());
                _Button.TextAlign = ContentAlignment.MiddleCenter;
                _Button.TabStop = false;
                Controls.Add(_Button);
                // Whatever height this branch sets is replaced a few lines below by half the
                // control height, so only the width chosen here lasts.
                if (pSize != Size.Empty)
                {
                    _Button.Size = pSize;
                }
                else
                {
                    _Button.Width = _Button.GetPreferredSize(_Button.Size).Width;
                    _Button.Height = this.Height - 20;
                }
                ButtonList.Add(_Button);

                _Button.Top = _Y;
                _Button.Left = _X;
                // Each button is half of the control height minus 10, so two rows fit. At the
                // designer height of 63 this gives (63 - 10) / 2 = 26 pixels.
                _Button.Height = (this.Height - 10) / 2;
                _X = _Button.Right + 2;
                // The lambda captures this iteration's _Button and _Row, since C# foreach
                // variables are per-iteration. Each button therefore reports its own row and its
                // own numbered caption.
                _Button.Click += (sender, e) => {
                    TemplateClick(this, new TemplateClickArgs() { Caption = _Button.Caption, Row = _Row });
                };

                // After the 4th, 8th and later buttons, Y moves down by one button height plus 2
                // and X resets to 3. For example, at _Index 4 with height 26, Y goes from 3 to 31.
                if (_Index % 4 == 0)
                {
                    _Y = _Y + _Button.Height + 2;
                    _X = 3;
                }

                _Index++;
            }

            // The management button is created after the loop and is not put in ButtonList, so
            // ExecuteTemplate can never reach it.
            memdb.controls.button _ButtonType = new memdb.controls.button();
            _ButtonType.Caption = "樣板管理";
            _ButtonType.TextAlign = ContentAlignment.MiddleCenter;
            _ButtonType.TabStop = false;
            Controls.Add(_ButtonType);
            if (pSize != Size.Empty)
            {
                _ButtonType.Size = pSize;
            }
            else
            {
                _ButtonType.Width = _ButtonType.GetPreferredSize(_ButtonType.Size).Width;
                _ButtonType.Height = this.Height - 20;
            }

            // The width is forced to 100 whatever the branch above chose. The button is centred
            // vertically and anchored top-right, so it stays at the right edge when the control is
            // resized.
            _ButtonType.Width = 100;
            _ButtonType.Top = (Height - _ButtonType.Height) / 2;
            _ButtonType.Left = Width - _ButtonType.Width - 5;
            _ButtonType.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            // Opens the modal listing and, once it returns, rebuilds the strip with the same size
            // and type.
            _ButtonType.Click += (sender, e) =>
            {
                OnShowListing(pType, KeyValueList);
                LoadTemplate(pSize, pType);
            };
        }

        /// <summary>
        /// The event payload. Caption includes the number prefix, for example "2. name", and Row is
        /// the source row of the button.
        /// </summary>
        public class TemplateClickArgs : EventArgs
        {
            public string Caption = "";
            public DataRow Row = null;
        }

        /// <summary>
        /// A static method, so it can run without a strip instance. It builds a grid, wraps it in a
        /// modal form with add, edit, delete and close buttons, and blocks until that form closes.
        /// </summary>
        public static void OnShowListing(int pType, Dictionary<string, string> pKeyValueList)
        {
            memdb.controls.grid _Grid = new memdb.controls.grid();
            // The handler is attached before the first ReloadData call, so the initial fill and
            // every later reload use the same query.
            _Grid.ReloadDataRequest += (sender2, e2) =>
            {
                // This query has no enabled or content filter, and pType is always applied. With
                // -1 it matches only rows whose type is stored as -1.
                string _SQL = string.Format(@"select Template.*
                                                from Template
                                                where tmp_type = {0}
                                                order by tmp_index, tmp_name", pType);
                var _DataTable = Common.DBController.Fill(_SQL);
                _Grid.SetDataTable(new DataView(_DataTable));
            };
            _Grid.ReloadData();

            _Grid.StartAddColumn();
            _Grid.AddColumn("次序", "tmp_index", 80, typeof(int), DataGridViewContentAlignment.MiddleCenter,
                format: "n0");
            _Grid.AddColumn("名稱", "tmp_name", 150);
            _Grid.AddColumn("內容", "tmp_content", 200);
            _Grid.AddColumn("備註", "tmp_remark", 300);
            _Grid.EndAddColumn();
            _Grid.DataRowClicked += (sender2, e2) =>
            {
                // A row click opens the editor only when the user holds the template-edit key. The
                // grid reloads only when the editor reports a successful save.
                if (Common.CheckUserKey("template-edit") == false) return;
                if (_Grid.GetDataRow() != null)
                {
                    if (ShowEditForm(_Grid.GetDataRow(), pType, pKeyValueList))
                    {
                        _Grid.ReloadData();
                    }
                }
            };

            using (var _ListForm = new memdb.controls.editform())
            {
                _ListForm.ButtonPanelDockStyle = DockStyle.Top;
                _ListForm.Width = 960;
                _ListForm.Height = 600;
                _ListForm.Text = "文字樣板";
                // The last argument of each data button is the result of the user key check for
                // that action: add, edit or delete.
                _ListForm.AddButton("加入", "add", Keys.F2, true, (sender2, e2) =>
                {
                    if (ShowEditForm(null, pType, pKeyValueList))
                    {
                        _Grid.ReloadData();
                    }
                }, null, Common.CheckUserKey("template-add"));
                _ListForm.AddButton("更改", "edit", Keys.F3, true, (sender2, e2) =>
                {
                    if (_Grid.GetDataRow() == null) return;
                    if (ShowEditForm(_Grid.GetDataRow(), pType, pKeyValueList))
                    {
                        _Grid.ReloadData();
                    }
                }, null, Common.CheckUserKey("template-edit"));
                // Delete asks for confirmation, removes the row by its _auto_id, and reloads only
                // if the statement reports success.
                _ListForm.AddButton("刪除", "delete", Keys.F4, true, (sender2, e2) =>
                {
                    var _DataRow = _Grid.GetDataRow();
                    if (_DataRow != null)
                    {
                        if (Common.ShowMessage("是否確定刪除？", IxraFen.General.Message.MessageType.Question) == DialogResult.OK)
                        {
                            long _AutoID = Convert.ToInt64(_DataRow["_auto_id"]);
                            bool _pass = Common.DBController.ExecuteQuery(
                                string.Format("delete from Template where _auto_id = {0}", _AutoID));
                            if (_pass)
                            {
                                _Grid.ReloadData();
                            }
                        }
                    }
                }, null, Common.CheckUserKey("template-delete"));
                _ListForm.AddButton("關閉", "cancel", Keys.F12, true, (sender2, e2) =>
                {
                    _ListForm.Close();
                });
                _ListForm.RefreshButton();
                _ListForm.AddContent(_Grid);

                _ListForm.ShowDialog();
            }
        }

        /// <summary>
        /// Shows a modal editor for one template. A null pDataRow means a new record: the fields
        /// keep their defaults and saving inserts. Otherwise the fields are prefilled and saving
        /// updates by _auto_id. Returns true only when a save set the dialog result to OK.
        /// </summary>
        public static bool ShowEditForm(DataRow pDataRow, int pType, Dictionary<string, string> pKeyValueList)
        {
            bool _DialogResult = false;
            var _Edit = new TemplateEdit();
            long _AutoID = -1;
            if (pDataRow != null)
            {
                _AutoID = Convert.ToInt64(pDataRow["_auto_id"]);
                _Edit.Caption = pDataRow["tmp_name"].ToString();
                _Edit.Content = pDataRow["tmp_content"].ToString();
                _Edit.Remark = pDataRow["tmp_remark"].ToString();
                _Edit.Index = Convert.ToDecimal(pDataRow["tmp_index"]);
            }

            // Builds one line per placeholder. For example, key "Name" with caption "Customer"
            // becomes "Customer - {name}".
            if (pKeyValueList.Count > 0)
            {
                string _Description = "";
                foreach (var key in pKeyValueList.Keys)
                {
                    _Description += string.Format("{0} - {1}\r\n", pKeyValueList[key], "{" + key.ToLower() + "}");
                }
                _Edit.SetDescription(_Description);
            }

            using (var _ListForm = new memdb.controls.editform())
            {
                _ListForm.ButtonPanelDockStyle = DockStyle.Bottom;
                    _ListForm.Text = "文字樣板資料";
                _ListForm.AddButton("說明", "help", Keys.F1, true, null);
                // Save requires a non-empty name. On either a missing name or a failed statement
                // the form stays open, and a failure shows the command's error message.
                _ListForm.AddButton("儲存", "save", Keys.F4, false, (sender2, e2) =>
                {
                    if (string.IsNullOrEmpty(_Edit.Caption))
                    {
                        Common.ShowMessage("請輸入名稱！", IxraFen.General.Message.MessageType.Error);
                        return;
                    }

                    string _SQL = "";
                    if (pDataRow != null)
                    {
                        _SQL = @"UPDATE [Template]
                                        SET [tmp_name] = @1
                                            ,[tmp_content] = @2
                                            ,[tmp_remark] = @3
                                            ,[tmp_index] = @4
                                            ,[tmp_type] = @5
                                        WHERE _auto_id = @0";
                    }
                    else
                    {
                        _SQL = @"INSERT INTO [Template]
                                           ([tmp_name]
                                           ,[tmp_content]
                                           ,[tmp_remark]
                                           ,[tmp_index]
                                           ,[tmp_type]
                                           ,[tmp_enabled])
                                     VALUES
                                           (@1
                                           ,@2
                                           ,@3
                                           ,@4
                                           ,@5
                                           ,1)";
                    }
                    // Both statements share one parameter set. @0 is -1 for inserts and is
                    // referenced only by the UPDATE. The third argument is true only when
                    // inserting.
                    IxraFen.Database.CommandInfo _Command = new IxraFen.Database.CommandInfo(
                        _SQL, IxraFen.Database.CommandType.ExecuteNonQuery, pDataRow == null);
                    _Command.AddParameter("@0", DbType.Int64, _AutoID);
                    _Command.AddParameter("@1", DbType.String, _Edit.Caption);
                    _Command.AddParameter("@2", DbType.String, _Edit.Content);
                    _Command.AddParameter("@3", DbType.String, _Edit.Remark);
                    // Index comes from the number input as a decimal but is sent as Int32. The
                    // type is written as passed in, so records saved from a listing keep that
                    // listing's type.
                    _Command.AddParameter("@4", DbType.Int32, _Edit.Index);
                    _Command.AddParameter("@5", DbType.Int32, pType);
                    if (Common.DBController.Execute(_Command))
                    {
                        // Setting DialogResult on a modally shown form closes it, which makes
                        // ShowDialog below return OK.
                        _ListForm.DialogResult = DialogResult.OK;
                    }
                    else
                    {
                        Common.ShowMessage("發生錯失！" + _Command.ErrorMessage, IxraFen.General.Message.MessageType.Error);
                    }
                });
                _ListForm.AddButton("關閉", "cancel", Keys.F12, false, (sender2, e2) =>
                {
                    _ListForm.Close();
                });
                _ListForm.RefreshButton();
                _ListForm.AddContent(_Edit, verticalfill: true);

                // Leaving through the close button gives a non-OK result, so the method returns
                // false and callers skip reloading.
                if (_ListForm.ShowDialog() == DialogResult.OK)
                {
                    _DialogResult = true;
                }
            }

            return _DialogResult;
        }

        /// <summary> 
        /// 清除任何使用中的資源。
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 元件設計工具產生的程式碼

        /// <summary> 
        /// 此為設計工具支援所需的方法 - 請勿使用程式碼編輯器
        /// 修改這個方法的內容。
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // TemplateListControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(10F, 20F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Font = new System.Drawing.Font("Microsoft JhengHei UI", 12F);
            this.Margin = new System.Windows.Forms.Padding(5, 5, 5, 5);
            this.Name = "TemplateListControl";
            this.Size = new System.Drawing.Size(254, 63);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
