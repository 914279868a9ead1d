/*
 * Edits bank and cash master entries. A user control maps its fields onto one Listings row plus
 * one ListingsBank row, and static handlers build the list and edit dialogs around it.
 * OnShowListing fills a grid with a query that joins Listings, ListingsBank and ChartOfAccount,
 * and wires the add, edit and delete buttons to OnAdd, OnEdit and OnDelete. Add and edit both go
 * through ShowEditForm, which hosts a new BankEdit in a modal editform. Its save button calls
 * OnSaveData, which runs IsValid and then SaveData and sets the dialog result to OK only on
 * success; only then does the caller reload the grid.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using memdb.controls;

namespace rental.Master
{
    /// <summary>
    /// Edits one bank or cash entry. Its state is the field values plus CurrentDataRow, which tells
    /// SaveData whether to insert or update.
    /// </summary>
    public class BankEdit : System.Windows.Forms.UserControl
    {
        private System.Windows.Forms.ComboBox aChartOfAccount;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TextBox aName;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox aAccount;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox aRemark;
        private System.Windows.Forms.Label label29;
        private System.Windows.Forms.Label label9;
        private memdb.controls.numberinput aBalance;
        private System.Windows.Forms.Label aStartDateRemark;
        /// <summary>
        /// Null means SaveData creates a new listing; otherwise this row's _auto_id column picks
        /// the listing to update. LoadData sets it and ClearData resets it.
        /// </summary>
        public DataRow CurrentDataRow = null;

        public BankEdit()
        {
            // The combo box is bound before ClearData runs because ClearData assigns
            // SelectedValue, and that value is matched against the bound ValueMember.
            this.InitializeComponent();

            LoadChartOfAccount();
            ClearData();

            // Puts the system start date, formatted as yyyy/MM/dd, into the red note beside the
            // opening balance field.
            aStartDateRemark.Text = string.Format("**「初始金額」是銀行/現金在 {0} 系統初始日期的金額。", Common.GetSystemStartDate().ToString("yyyy/MM/dd"));
        }

        #region [ Private Method ]
        private void LoadChartOfAccount() 
        {
            // Only asset-kind accounts are offered, ordered by code. The display column is a
            // DataColumn expression computed for each row, so a row with code 1001 and other name
            // Cash shows as "[1001] Cash". ValueMember is _auto_id, so SelectedValue is the
            // account id that SaveData stores in lst_coa_auto_id.
            DataTable dt = Common.DBController.Fill(string.Format("select * from ChartOfAccount where coa_kind = {0} order by coa_code", (int)ChartOfAccountKind.Asset));
            dt.Columns.Add("display", typeof(string));
            dt.Columns["display"].Expression = "'[' + coa_code + '] ' + coa_othername";
            aChartOfAccount.DataSource = dt;
            aChartOfAccount.DisplayMember = "display";
            aChartOfAccount.ValueMember = "_auto_id";
        }
        #endregion [ Private Method ]

        #region [ Public Method ]
        /// <summary>
        /// Expects a row shaped like the OnShowListing query: Listings columns plus the
        /// ListingsBank columns. The left join there leaves the bank columns null for a listing
        /// with no ListingsBank row, so those reads pass a fallback value ("" for text, "0" for the
        /// balance, -1 for the account).
        /// </summary>
        public void LoadData(DataRow pDataRow) 
        {
            CurrentDataRow = pDataRow;

            if (pDataRow != null)
            {
                aName.Text = pDataRow["lst_name"].ToString();
                aAccount.Text = memdb.main.GetValue(pDataRow, "lst_bank_account", "").ToString();
                aRemark.Text = memdb.main.GetValue(pDataRow, "lst_bank_remark", "").ToString();
                // The balance is shown in the "n2" number format, which has two decimals.
                aBalance.SetValue(memdb.main.GetValue(pDataRow, "lst_bank_balance", "0").ToString(), "n2");
                aChartOfAccount.SelectedValue = memdb.main.GetValue(pDataRow, "lst_coa_auto_id", -1);
            }
            else
            {
                // A null row resets the control to a blank new entry, the same state the
                // constructor leaves it in.
                ClearData();
            }
        }
        public void ClearData()
        {
            CurrentDataRow = null;
            aName.Text = "";
            aAccount.Text = "";
            aRemark.Text = "";
            aBalance.SetValue("0", "n2");
            // -1 stands for "no account" here, so nothing is meant to be selected until the user
            // picks one.
            aChartOfAccount.SelectedValue = -1;
        }
        /// <summary>
        /// Checks the fields in order and reports only the first problem: an empty name, then a
        /// missing account. A name of only spaces passes, since only null or empty text is
        /// rejected.
        /// </summary>
        public bool IsValid()
        {
            bool result = true;

            if (string.IsNullOrEmpty(aName.Text))
            {
                Common.ShowMessage("請輸入名稱！", IxraFen.General.Message.MessageType.Warning);
                result = false;
            }
            else if (aChartOfAccount.SelectedValue == null)
            {
                Common.ShowMessage("請選擇會計科目！", IxraFen.General.Message.MessageType.Warning);
                result = false;
            }

            return result;
        }
        /// <summary>
        /// Writes in two steps. First the Listings row is written: an insert through
        /// DB.Helper.AddListing for a new entry, or an UPDATE of name and other name for an
        /// existing one. Then the ListingsBank row is written by deleting any row for that listing
        /// id and inserting a fresh one. Each later step runs only if the earlier one succeeded,
        /// and the method returns the result of the last step that ran.
        /// </summary>
        public bool SaveData(ref long pNewAutoID)
        {
            long AutoID = -1;
            bool result = false;
            string strstmt = "";

            //  AutoID == -1 is a new record
            if (CurrentDataRow != null) AutoID = Convert.ToInt64(CurrentDataRow["_auto_id"]);

            #region [ Save Listings ]
            if (AutoID == -1)
            {
                // The name is passed as both the name and the other name, the same as the UPDATE
                // below, which sets both columns from @1. A return value above zero is taken as
                // the new listing id and then keys the ListingsBank insert.
                AutoID = DB.Helper.AddListing(aName.Text, aName.Text, 0, (int)ListingType.Bank );
                if (AutoID > 0) result = true;
            }
            else
            {
                // Only the update path sets strstmt, so the block below runs only for existing
                // entries.
                strstmt = @"UPDATE [Listings]
                               SET [lst_name] = @1
                                  ,[lst_othername] = @1
                            WHERE _auto_id = @0";
            }

            if (!string.IsNullOrEmpty(strstmt)) 
            {
                //update or edit
                IxraFen.Database.CommandInfo cmd = new IxraFen.Database.CommandInfo(strstmt,
                                                                                        IxraFen.Database.CommandType.ExecuteNonQuery
                                                                                        , AutoID == -1);
                cmd.AddParameter("@0", DbType.Int64, AutoID);
                // @1 appears twice in the UPDATE, and both places receive this one parameter
                // value.
                cmd.AddParameter("@1", DbType.String, aName.Text);
                result = Common.DBController.Execute(cmd);
            }
            #endregion

            #region [ Save ListingsBank ]
            // Deleting and then inserting, rather than updating, covers both a new listing and an
            // existing listing that has no ListingsBank row yet.
            if (result) 
            {
                //delete then insert
                result = Common.DBController.ExecuteQuery(string.Format("delete from ListingsBank where lst_auto_id = {0}", AutoID));
                if (result) 
                {
                    strstmt = @"INSERT INTO [ListingsBank]
                                   ([lst_auto_id]
                                   ,[lst_bank_account]
                                   ,[lst_coa_auto_id]
                                   ,[lst_bank_remark]
                                   ,[lst_bank_balance])
                             VALUES
                                   (@1
                                   ,@2
                                   ,@3
                                   ,@4
                                   ,@5)";

                    IxraFen.Database.CommandInfo cmd = new IxraFen.Database.CommandInfo(strstmt,
                                                                                            IxraFen.Database.CommandType.ExecuteNonQuery, true);
                    cmd.AddParameter("@1", DbType.Int64, AutoID);
                    cmd.AddParameter("@2", DbType.String, aAccount.Text);
                    cmd.AddParameter("@3", DbType.Int64,Common.GetComboID(aChartOfAccount,-1));
                    cmd.AddParameter("@4", DbType.String,aRemark.Text);
                    cmd.AddParameter("@5", DbType.Decimal,aBalance.GetValue());

                    result = Common.DBController.Execute(cmd);
                }
            }
            #endregion

            return result;
        }

        #endregion [ Public Method ]



        #region [ Static Method ] 

        /// <summary>
        /// Builds and shows the modal list of bank entries. The reload handler is attached before
        /// the first ReloadData call so the grid gets filled. Every later reload, after an add,
        /// edit or delete, runs this same handler again.
        /// </summary>
        public static void OnShowListing(object sender, ButtonClickArgs e)
        {
            grid _Grid = new grid();
            _Grid.ReloadDataRequest += new System.EventHandler(delegate(object sender2, EventArgs e2)
            {
                // The left joins keep listings that lack a bank row or an account; for those rows
                // the joined columns are null.
                string SQLStr = string.Format(@"select Listings.*
                                                , ListingsBank.lst_bank_account, ListingsBank.lst_bank_remark, ListingsBank.lst_coa_auto_id, ListingsBank.lst_bank_balance
                                                , ChartOfAccount.coa_name, ChartOfAccount.coa_othername, ChartOfAccount.coa_kind
                                                from Listings
                                                left join ListingsBank on ListingsBank.lst_auto_id = Listings._auto_id
                                                left join ChartOfAccount on ChartOfAccount._auto_id = ListingsBank.lst_coa_auto_id
                                                where lst_type = {0}
                                                order by lst_name", (int)ListingType.Bank);
                DataTable dt = Common.DBController.Fill(SQLStr);
                // kindname turns the stored coa_kind number into its ChartOfAccountKind name for
                // display. A row with no account gets an empty string instead of failing on the
                // null, and a number with no enum member shows as the number itself.
                dt.Columns.Add("kindname",typeof(string));
                foreach (DataRow row in dt.Rows)
                {
                    if (!row.IsNull("coa_kind")) 
                    {
                        int coa_kind = Convert.ToInt32(row["coa_kind"]);
                        row["kindname"] = ((ChartOfAccountKind)coa_kind).ToString();
                    }
                    else
                    {
                        row["kindname"] = "";
                    }
                }
                _Grid.SetDataTable(new DataView(dt));
            });

            _Grid.ReloadData();
            // Columns must be added between StartAddColumn and EndAddColumn; each call gives the
            // header text, bound column, width and alignment.
            _Grid.StartAddColumn();
            _Grid.AddColumn("名稱", "lst_name", 150, null, DataGridViewContentAlignment.MiddleLeft, "");
            _Grid.AddColumn("戶口號碼", "lst_bank_account", 150, null, DataGridViewContentAlignment.MiddleLeft, "");
            _Grid.AddColumn("會計科目", "coa_othername", 150, null, DataGridViewContentAlignment.MiddleLeft, "");
            _Grid.AddColumn("類別名稱", "kindname", 100, null, DataGridViewContentAlignment.MiddleLeft, "");
            _Grid.AddColumn("備註", "lst_bank_remark", 300, null, DataGridViewContentAlignment.MiddleLeft, "");
            _Grid.EndAddColumn();
            _Grid.DataRowClicked += new EventHandler(delegate(object sender2, EventArgs e2) 
            {
                // A row click opens the editor only for users holding the acc-bank-edit key. The
                // grid reloads only if the editor reports a save.
                if (!Common.CheckUserKey("acc-bank-edit")) return;
                if (_Grid.GetDataRow() != null)
                {
                    if (ShowEditForm(_Grid.GetDataRow()))
                    {
                        _Grid.ReloadData();
                    }
                }
            });

            using (editform _ListForm = new editform())
            {
                _ListForm.ButtonPanelDockStyle = DockStyle.Top;
                _ListForm.Width = 960 ;
                _ListForm.Height = 600;
                _ListForm.Text = ((button)sender).Caption;
                // The add, edit and delete buttons take the user's permission check as their last
                // argument. The print and help buttons get no handler here.
                _ListForm.AddButton("加入", "add", Keys.F2, true, OnAdd, null, Common.CheckUserKey("acc-bank-add"));
                _ListForm.AddButton("更改", "edit", Keys.F3, true, OnEdit, null, Common.CheckUserKey("acc-bank-edit"));
                _ListForm.AddButton("刪除", "delete", Keys.F4, true, OnDelete, null, Common.CheckUserKey("acc-bank-delete"));
                _ListForm.AddButton("列印", "print", Keys.F11);
                _ListForm.AddButton("說明", "help", Keys.F1);
                _ListForm.AddButton("關閉", "cancel", Keys.F12, true, delegate(object sender2, ButtonClickArgs e2)
                {
                    _ListForm.Close();
                });

                _ListForm.RefreshButton();

                // The grid becomes the form's content control, which is how OnAdd, OnEdit and
                // OnDelete find it through e.ContentControl.
                _ListForm.AddContent(_Grid, false);
                _ListForm.ShowDialog();
            }
        }

        /// <summary>
        /// Does nothing unless the content is a grid with a current row; the grid reloads only
        /// after a save.
        /// </summary>
        public static void OnEdit(object sender, ButtonClickArgs e)
        {
            grid _Grid = e.ContentControl as grid;
            if (_Grid != null)
            {
                DataRow dr = _Grid.GetDataRow();
                if (dr != null) 
                {
                    bool IsSave = ShowEditForm(dr);
                    if (IsSave) _Grid.ReloadData();
                }
            }
        }

        public static void OnAdd(object sender, ButtonClickArgs e)
        {
            grid _Grid = e.ContentControl as grid;
            if (_Grid != null)
            {
                //new data
                bool IsSave = ShowEditForm(null);
                if (IsSave) _Grid.ReloadData();
            }
        }

        public static void OnDelete(object sender, ButtonClickArgs e)
        {
            grid _Grid = e.ContentControl as grid;
            if (_Grid != null)
            {
                DataRow dr = _Grid.GetDataRow();
                if (dr != null)
                {
                    long AutoID = Convert.ToInt64(dr["_auto_id"]);

                    // Common.DeleteRecord receives the listing id and three count queries, over
                    // FlatPayment, PaymentLot and FlatMortgage, that find uses of this listing as
                    // a bank. The grid reloads only when DeleteRecord returns true.
                    if (Common.DeleteRecord("Listings", AutoID, new string[] { 
                        string.Format("select count(*) from FlatPayment where flp_bank_auto_id = {0}", AutoID), 
                        string.Format("select count(*) from PaymentLot where plot_bank_auto_id = {0}", AutoID),
                        string.Format("select count(*) from FlatMortgage where mor_bank_auto_id = {0}", AutoID)
                        }))
                    {
                        _Grid.ReloadData();
                    }
                }
            }
        }

        #endregion [ Static Method ] 

        #region "Editform"

        /// <summary>
        /// Returns true only when the dialog ends with OK, which only OnSaveData sets after a
        /// successful save. Closing with the cancel button returns false.
        /// </summary>
        public static bool ShowEditForm(DataRow pDataRow)
        {
            bool Output = false;

            BankEdit _BankEdit = new BankEdit();
            // For a null row nothing more is needed, since the constructor's ClearData already
            // left the control blank.
            if (pDataRow != null) _BankEdit.LoadData(pDataRow);

            using (editform _ListForm = new editform())
            {
                _ListForm.ButtonPanelDockStyle = DockStyle.Bottom;
                _ListForm.Text = "銀行/現金資料";
                _ListForm.AddButton("說明", "help", Keys.F1);
                // The save button gets no permission argument here; permissions are checked by the
                // callers before this dialog opens.
                _ListForm.AddButton("儲存", "save", Keys.F4, false, OnSaveData);
                _ListForm.AddButton("關閉", "cancel", Keys.F12, false, delegate(object sender2, ButtonClickArgs e2)
                {
                    _ListForm.Close();
                });

                _ListForm.RefreshButton();

                _ListForm.AddContent(_BankEdit, true);
                if (_ListForm.ShowDialog() == DialogResult.OK)
                {
                    Output = true;
                }
            }

            return Output;
        }
        /// <summary>
        /// If validation fails or SaveData returns false, DialogResult is left unchanged and the
        /// dialog stays open so the user can correct the input.
        /// </summary>
        public static void OnSaveData(object sender, ButtonClickArgs e)
        {
            BankEdit _Edit = e.ContentControl as BankEdit;
            if (_Edit != null)
            {
                if (_Edit.IsValid()) 
                {
                    long AutoID=-1;
                    if (_Edit.SaveData(ref AutoID)) 
                    {
                        e.MainForm.DialogResult = DialogResult.OK;
                    }
                }
            }
        }

        #endregion

        #region Win Form

        /// <summary> 
        /// 清除任何使用中的資源。
        /// </summary>
        /// <param name="disposing">如果應該處置 Managed 資源則為 true，否則為 false。</param>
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
        /// 此為設計工具支援所須的方法 - 請勿使用程式碼編輯器修改
        /// 這個方法的內容。
        /// </summary>

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Sets the layout. The tab order runs name, account number, account, remark, then opening
        /// balance. aBalance is reached through casts to Control and TextBox, and the TextBox cast
        /// succeeds at run time only if numberinput derives from TextBox.
        /// </summary>
        private void InitializeComponent()
        {
            this.aChartOfAccount = new System.Windows.Forms.ComboBox();
            this.label5 = new System.Windows.Forms.Label();
            this.aName = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.aAccount = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.aRemark = new System.Windows.Forms.TextBox();
            this.label29 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.aBalance = new memdb.controls.numberinput();
            this.aStartDateRemark = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // aChartOfAccount
            // 
            this.aChartOfAccount.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.aChartOfAccount.FormattingEnabled = true;
            this.aChartOfAccount.Location = new System.Drawing.Point(95, 113);
            this.aChartOfAccount.Name = "aChartOfAccount";
            this.aChartOfAccount.Size = new System.Drawing.Size(300, 28);
            this.aChartOfAccount.TabIndex = 2;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(12, 117);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(77, 20);
            this.label5.TabIndex = 19;
            this.label5.Text = "會計科目:";
            // 
            // aName
            // 
            this.aName.Location = new System.Drawing.Point(95, 23);
            this.aName.Name = "aName";
            this.aName.Size = new System.Drawing.Size(140, 28);
            this.aName.TabIndex = 0;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(44, 27);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(45, 20);
            this.label3.TabIndex = 18;
            this.label3.Text = "名稱:";
            // 
            // aAccount
            // 
            this.aAccount.Location = new System.Drawing.Point(95, 68);
            this.aAccount.Name = "aAccount";
            this.aAccount.Size = new System.Drawing.Size(300, 28);
            this.aAccount.TabIndex = 1;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 72);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(77, 20);
            this.label1.TabIndex = 21;
            this.label1.Text = "戶口號碼:";
            // 
            // aRemark
            // 
            this.aRemark.Location = new System.Drawing.Point(95, 158);
            this.aRemark.Multiline = true;
            this.aRemark.Name = "aRemark";
            this.aRemark.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.aRemark.Size = new System.Drawing.Size(300, 136);
            this.aRemark.TabIndex = 3;
            // 
            // label29
            // 
            this.label29.AutoSize = true;
            this.label29.Location = new System.Drawing.Point(42, 158);
            this.label29.Name = "label29";
            this.label29.Size = new System.Drawing.Size(45, 20);
            this.label29.TabIndex = 46;
            this.label29.Text = "備註:";
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(10, 315);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(77, 20);
            this.label9.TabIndex = 48;
            this.label9.Text = "初始金額:";
            // 
            // aBalance
            // 
            ((System.Windows.Forms.Control)(this.aBalance)).Location = new System.Drawing.Point(95, 311);
            ((System.Windows.Forms.Control)(this.aBalance)).Name = "aBalance";
            ((System.Windows.Forms.Control)(this.aBalance)).Size = new System.Drawing.Size(140, 28);
            ((System.Windows.Forms.Control)(this.aBalance)).TabIndex = 4;
            ((System.Windows.Forms.Control)(this.aBalance)).Text = "0";
            ((System.Windows.Forms.TextBox)(this.aBalance)).TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // aStartDateRemark
            // 
            this.aStartDateRemark.Font = new System.Drawing.Font("Microsoft JhengHei UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.aStartDateRemark.ForeColor = System.Drawing.Color.Red;
            this.aStartDateRemark.Location = new System.Drawing.Point(241, 315);
            this.aStartDateRemark.Name = "aStartDateRemark";
            this.aStartDateRemark.Size = new System.Drawing.Size(398, 42);
            this.aStartDateRemark.TabIndex = 49;
            this.aStartDateRemark.Text = "-";
            // 
            // BankEdit
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(10F, 20F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.aStartDateRemark);
            this.Controls.Add(this.label9);
            this.Controls.Add((System.Windows.Forms.Control)(this.aBalance));
            this.Controls.Add(this.aRemark);
            this.Controls.Add(this.label29);
            this.Controls.Add(this.aAccount);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.aChartOfAccount);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.aName);
            this.Controls.Add(this.label3);
            this.Font = new System.Drawing.Font("Microsoft JhengHei UI", 12F);
            this.Margin = new System.Windows.Forms.Padding(5);
            this.Name = "BankEdit";
            this.Size = new System.Drawing.Size(642, 386);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        #endregion
    }
}
