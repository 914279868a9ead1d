/*
 * Provides a WinForms editor for one expense row (date, account, name, amount, and for some groups
 * a cost and remark) plus static handlers that list, add, edit and delete FlatExpense records.
 * OnShowListing builds a search panel and a grid, rebuilds a SQL filter from the search fields on
 * every reload, and hosts both in a dialog whose buttons route to OnAdd, OnEdit and OnDelete.
 * Editing goes through ShowEditForm, which loads a DataRow into a new ExpenseEdit. Its save button
 * runs OnSaveData, which validates, writes the controls back into that same row and closes the
 * dialog with OK. Callers then persist the changed row through InvoiceEdit and reload the grid,
 * while the _Loading flag stops automatic name regeneration during programmatic fills.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

using memdb.controls;

using Message = IxraFen.General.Message;


namespace rental.Master
{
    /// <summary>
    /// The control edits a DataRow in memory only: no method on an instance writes to the database,
    /// and SaveData just copies control values into CurrentDataRow.
    /// </summary>
    public class ExpenseEdit : UserControl
    {
        private ComboBox aAccount;
        private numberinput aAmount;
        private Label label2;
        private TextBox aName;
        private Label aExpenseCaption;
        private Label label3;
        private DateTimePicker aDate;
        private Label label10;
        private numberinput aCost;
        private Label label1;
        private TextBox aRemark;
        private Label label29;
        /// <summary>
        /// Holds the cost and remark inputs; it is hidden from the constructor on and shown by
        /// ShowCostPanel, and the control's height follows this panel's position.
        /// </summary>
        private Panel aCostPanel;
        /// <summary>
        /// Holds the amount input; HidePricePanel hides it and moves aCostPanel up into its place.
        /// </summary>
        private Panel aPricePanel;

        /// <summary>
        /// Set by ShowEditForm; in this file it is only stored, because the caption and panels are
        /// switched on the ExpenseType argument directly.
        /// </summary>
        public ExpenseType Type { get; set; }

        /// <summary>
        /// True while LoadData or LoadAccount set control values, so the change handlers do not
        /// overwrite aName with a generated name.
        /// </summary>
        bool _Loading = false;
        /// <summary>
        /// The row being edited; SaveData writes into it and does nothing while it is null, and
        /// ClearData resets it to null.
        /// </summary>
        public DataRow CurrentDataRow = null;
        /// <summary>
        /// Defaults to Flat; the static handlers take the event type as a parameter and do not read
        /// this field.
        /// </summary>
        public EventType EventType = EventType.Flat;

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Starts in the blank state: ClearData fills today's date and zero values, and
        /// HideCostPanel shrinks the control. RefreshName cannot fire usefully here because
        /// aAccount has no DataSource yet.
        /// </summary>
        public ExpenseEdit()
        {
            InitializeComponent();

            Type = ExpenseType.Normal;
            this.ClearData();
            this.HideCostPanel();
        }

        /// <summary>
        /// ShowEditForm replaces this label's text for Maintenance expenses.
        /// </summary>
        public string ExpenseCaption
        {
            get
            {
                return aExpenseCaption.Text;
            }
            set
            {
                aExpenseCaption.Text = value;
            }
        }

        /// <summary>
        /// With the designer layout the panel sits at y=173, so the control becomes 193 pixels tall
        /// and the cost area is cut off below.
        /// </summary>
        public void HideCostPanel()
        {
            aCostPanel.Visible = false;
            this.Height = aCostPanel.Top + 20;
        }
        /// <summary>
        /// With the panel at y=173 and 167 high, Bottom is 340 and the control becomes 360 tall; if
        /// HidePricePanel ran first the panel is at y=135 and the height is 322.
        /// </summary>
        public void ShowCostPanel()
        {
            aCostPanel.Visible = true;
            this.Height = aCostPanel.Bottom + 20;
        }
        /// <summary>
        /// Changes only the panel positions, not the control height; the height follows the new
        /// position only after ShowCostPanel or HideCostPanel runs again.
        /// </summary>
        public void HidePricePanel()
        {
            aPricePanel.Visible = false;
            aCostPanel.Top = aPricePanel.Top;
        }

        /// <summary>
        /// Binds all accounts when pGroupAutoID is -1, otherwise only that group's, ordered by
        /// acc_code, showing acc_name with _auto_id as value. _Loading is raised because assigning
        /// DataSource can change the selection and fire SelectedIndexChanged.
        /// </summary>
        void LoadAccount(long pGroupAutoID)
        {
            _Loading = true;
            if (pGroupAutoID == -1)
                aAccount.DataSource = Common.DBController.Fill("select * from Account order by acc_code");
            else
                aAccount.DataSource = Common.DBController.Fill(string.Format("select * from Account where acc_grp_auto_id = {0} order by acc_code", pGroupAutoID));
            aAccount.DisplayMember = "acc_name";
            aAccount.ValueMember = "_auto_id";
            _Loading = false;
        }        

        /// <summary>
        /// Copies a row into the controls, or clears the form for a null row. A null exp_date falls
        /// back to the date from GetSystemDateTime, and the account id defaults to -1 through
        /// memdb.main.GetValue. Because _Loading is set, aName keeps the stored exp_remark instead
        /// of being regenerated.
        /// </summary>
        public void LoadData(DataRow pDataRow)
        {
            _Loading = true;
            CurrentDataRow = pDataRow;
            if (pDataRow != null)
            {
                if (!pDataRow.IsNull("exp_date"))
                    aDate.Value = Convert.ToDateTime(pDataRow["exp_date"]);
                else
                    aDate.Value = Common.DBController.GetSystemDateTime().Date;

                aName.Text = pDataRow["exp_remark"].ToString();
                aAmount.SetValue(pDataRow["exp_amount"].ToString(), Common.PriceFormat);

                aAccount.SelectedValue = memdb.main.GetValue(pDataRow, "exp_acc_auto_id", -1);
                aCost.SetValue(pDataRow["exp_cost"].ToString(), Common.PriceFormat);
                aRemark.Text = pDataRow["exp_description"].ToString();                
            }
            else
            {
                this.ClearData();
            }
            _Loading = false;
        }

        /// <summary>
        /// Resets to a new-entry state: no current row, today's date, empty name and remark, zero
        /// amount and cost, and SelectedValue -1. It does not set _Loading itself.
        /// </summary>
        public void ClearData()
        {
            CurrentDataRow = null;
            aDate.Value = Common.DBController.GetSystemDateTime().Date;
            aName.Text = "";
            aAmount.Text = "0";

            aAccount.SelectedValue = -1;
            aCost.SetValue("0", Common.PriceFormat);
            aRemark.Text = "";

        }

        /// <summary>
        /// The account is checked before the name, and the else-if means only the first failure is
        /// reported; each failure shows a warning and returns false. The amount is not checked.
        /// </summary>
        public bool IsValid()
        {
            bool _Result = true;
            if (aAccount.SelectedValue == null)
            {
                Common.ShowMessage("請選擇類別！", Message.MessageType.Warning);
                _Result = false;
            }

            else if (String.IsNullOrEmpty(aName.Text))
            {
                Common.ShowMessage("請輸入名稱！", Message.MessageType.Warning);
                _Result = false;
            }
            return _Result;
        }

        /// <summary>
        /// Returns false only when there is no current row. exp_deduct is forced to 0 so balance
        /// equals the amount, in line with the listing's exp_amount - exp_deduct; e.g. amount 500
        /// gives deduct 0 and balance 500. acc_name and is_checked are display columns of listing
        /// rows, the account id falls back to -1 through Common.GetComboID, and pNewAutoID is left
        /// unchanged.
        /// </summary>
        public bool SaveData(ref long pNewAutoID)
        {
            bool _Result = false;
            if (CurrentDataRow != null)
            {
                CurrentDataRow["exp_date"] = aDate.Value;
                CurrentDataRow["exp_remark"] = aName.Text;
                CurrentDataRow["exp_amount"] = aAmount.GetValue();
                CurrentDataRow["exp_deduct"] = 0;
                CurrentDataRow["balance"] = aAmount.GetValue();
                CurrentDataRow["exp_acc_auto_id"] = Common.GetComboID(aAccount, -1);
                CurrentDataRow["acc_name"] = aAccount.Text;
                CurrentDataRow["exp_cost"] = aCost.GetValue();
                CurrentDataRow["exp_description"] = aRemark.Text;                
                CurrentDataRow["exp_enabled"] = 1;
                CurrentDataRow["is_checked"] = true;
                _Result = true;
            }
            return _Result;
        }

        /// <summary>
        /// Opens a modal listing of enabled FlatExpense rows for the group in the InvoiceArgs.
        /// Searching, adding, editing and deleting all just call ReloadData, whose handler rebuilds
        /// the query from the current search values. Permission keys come from the event type and
        /// group, e.g. EventType.Car with group 5 gives "car-group-5-exp", checked with the
        /// suffixes -add, -edit, -delete and -print.
        /// </summary>
        public static void OnShowListing(object sender, ButtonClickArgs e, EventType pType)
        {
            InvoiceEdit.InvoiceArgs _Args = e.Args as InvoiceEdit.InvoiceArgs;
            string _AuthKey = pType.ToString().ToLower();
            string _ParentKey = _AuthKey + "-group-" + _Args.GroupID.ToString() + "-exp";

            InvoiceSearchPanel _Search = new InvoiceSearchPanel();
            _Search.LoadOwner(pType);
            _Search.AddAllDate();

            if (pType == EventType.Car) 
                _Search.ShowCarGroup();

            grid _Grid = new grid();            

            // Searching only triggers a reload; the filter itself is built inside
            // ReloadDataRequest.
            _Search.OnSearch += (object sender2, EventArgs e2) =>
            {
                _Grid.ReloadData();
            };

            _Grid.ReloadDataRequest += (object sender2, EventArgs e2) =>
            {
                string _Filter = "";
                List<string> _Filters = new List<string>();
                // Every query is restricted to flats whose flat_type equals the event type's
                // integer value.
                _Filters.Add(string.Format(" Flat.flat_type = {0}", (int)pType));

                if (pType == EventType.Flat)
                {
                    // Flat searches filter on building, floor, block, number, code and contract;
                    // text values pass through Common.ReplaceSqlQuote before being placed between
                    // quotes, and code and contract use substring LIKE matches.
                    if (_Search.AreaAutoID != -1) _Filters.Add(string.Format(" FloorPlan.flr_blg_auto_id = '{0}' ", _Search.AreaAutoID));
                    if (!String.IsNullOrEmpty(_Search.Floor)) _Filters.Add(string.Format(" FloorPlan.flr_floor = '{0}' ", Common.ReplaceSqlQuote(_Search.Floor)));
                    if (!String.IsNullOrEmpty(_Search.Block)) _Filters.Add(string.Format(" Flat.flat_block = '{0}' ", Common.ReplaceSqlQuote(_Search.Block)));
                    if (!String.IsNullOrEmpty(_Search.Number)) _Filters.Add(string.Format(" FloorPlan.flr_block = '{0}' ", Common.ReplaceSqlQuote(_Search.Number)));
                    if (!String.IsNullOrEmpty(_Search.Code)) _Filters.Add(string.Format(" Flat.flat_code like '%{0}%' ", Common.ReplaceSqlQuote(_Search.Code)));
                    if (!String.IsNullOrEmpty(_Search.Contract)) _Filters.Add(string.Format(" Flat.flat_contract like '%{0}%' ", Common.ReplaceSqlQuote(_Search.Contract)));
                }
                else if (pType == EventType.Car)
                {
                    // Car searches use their own code and owner fields, Code3 and OwnerAutoID3.
                    if (!String.IsNullOrEmpty(_Search.Code3)) _Filters.Add(string.Format(" Flat.flat_code like '%{0}%' ", Common.ReplaceSqlQuote(_Search.Code3)));
                    if (_Search.OwnerAutoID3 != -1) _Filters.Add(string.Format(" FloorPlan.flr_own_auto_id = '{0}' ", _Search.OwnerAutoID3));
                }

                if (!String.IsNullOrEmpty(_Search.InvoiceCode)) _Filters.Add(string.Format(" inv_code like '%{0}%' ", Common.ReplaceSqlQuote(_Search.InvoiceCode)));

                // Year -1 means no period filter: the current year only keeps the variables
                // assigned, and _UseAllYear later skips the date clause, even when a date range is
                // set. Year Y with month -1 gives Y/01/01 up to (Y+1)/01/01; month M gives the
                // first of M up to the first of the next month.
                DateTime _StartDate, _EndDate;
                bool _UseAllYear = false;
                if (_Search.Year == -1) {
                    _UseAllYear = true;
                    _StartDate = new DateTime(DateTime.Today.Year, 1, 1);
                    _EndDate = new DateTime(DateTime.Today.Year, 12, 31);
                }
                else if (_Search.Month == -1) {
                    _StartDate = new DateTime(_Search.Year, 1, 1);
                    _EndDate = _StartDate.AddYears(1);
                }
                else {
                    _StartDate = new DateTime(_Search.Year, _Search.Month, 1);
                    _EndDate = _StartDate.AddMonths(1);
                }

                // An explicit range replaces the year/month window; one day is added to the end so
                // the inclusive end date survives the exclusive comparison, e.g. a range ending on
                // day D becomes < D+1.
                if (_Search.IsUseDateRange)
                {
                    _StartDate = _Search.DateRange.StartDate.Date;
                    _EndDate = _Search.DateRange.EndDate.Date.AddDays(1.0);
                }

                if (!_UseAllYear)
                {
                    // Dates are inlined as yyyy/MM/dd strings in a half-open test: start
                    // inclusive, end exclusive.
                    _Filters.Add(string.Format(" (exp_date >= '{0}' and exp_date < '{1}') ", _StartDate.ToString("yyyy/MM/dd"), _EndDate.ToString("yyyy/MM/dd")));
                }

                // Restricts rows to the expense type carried in the InvoiceArgs.
                _Filters.Add(string.Format(" exp_type={0} ", (int)_Args.Type));

                if (_Filters.Count > 0)
                {
                    // The filters follow the fixed where clause in the query, so the joined text
                    // needs its own leading " and ".
                    _Filter = " and " + String.Join(" and ", _Filters.ToArray());
                }

                // balance is exp_amount - exp_deduct, acc_name is an empty column that SaveData
                // later fills from the combo text, and is_checked mirrors exp_enabled. Inner joins
                // drop expenses without a matching flat, group or floor plan, while building,
                // owner, invoice and customer are optional. inv_code is turned into '' when null
                // so is_invoice can test for an empty string.
                string _Query = string.Format(@"select FlatExpense.*, (exp_amount - exp_deduct) as balance, '' as acc_name, exp_enabled as is_checked
                                                                , AccountGroup.grp_name
                                                                , Flat.flat_floor, Flat.flat_block, Flat.flat_number, Flat.flat_code, Flat.flat_contract
                                                                , isnull(Invoice.inv_code,'') as inv_code, Invoice.inv_date
                                                                , Customer.cus_name
                                                                , Building.blg_name
                                                                , [Owner].own_name
                                                                , FloorPlan.flr_caption, FloorPlan.flr_address, FloorPlan.flr_floor, FloorPlan.flr_block
                                                                from [FlatExpense]
                                                                inner join [Flat] on Flat._auto_id = FlatExpense.exp_flat_auto_id
                                                                inner join [AccountGroup] on AccountGroup._auto_id = FlatExpense.exp_grp_auto_id
                                                                inner join [FloorPlan] on FloorPlan._auto_id = Flat.flat_flr_auto_id
                                                                left join [Building] on Building._auto_id = FloorPlan.flr_blg_auto_id
                                                                left join [Owner] on [Owner]._auto_id = FloorPlan.flr_own_auto_id
                                                                left join [Invoice] on Invoice._auto_id = FlatExpense.exp_inv_auto_id
                                                                left join [Customer] on Customer._auto_id = Invoice.inv_cus_auto_id
                                                                where exp_enabled=1
                                                                and exp_grp_auto_id = {0}
                                                                {1}
                                                                order by exp_date desc", _Args.GroupID, _Filter);
                DataTable _Table = Common.DBController.Fill(_Query);
                // is_invoice is true when the expense has an invoice code, and edit and delete
                // refuse such rows. is_auto shows '*' when exp_flr_auto_id is above -1, and
                // overall is balance plus cost, e.g. balance 800 and cost 200 give 1000.
                _Table.Columns.Add("is_invoice", typeof(bool));
                _Table.Columns["is_invoice"].Expression = "inv_code <> ''";
                _Table.Columns.Add("is_auto", typeof(string));
                _Table.Columns["is_auto"].DefaultValue = "";
                _Table.Columns["is_auto"].Expression = "iif(exp_flr_auto_id > -1,'*','')";
                _Table.Columns.Add("overall", typeof(decimal));                
                _Table.Columns["overall"].DefaultValue = 0;
                _Table.Columns["overall"].Expression = "balance + exp_cost";
                
                
                DataView _View = new DataView(_Table);
                // Rows without an invoice sort first (false before true), then newest date first,
                // then by flat number, floor and block.
                _View.Sort = "is_invoice, exp_date desc, flat_number, flat_floor, flat_block";
                _Grid.SetDataTable(_View);                
            };
            _Grid.ReloadData();

            _Grid.StartAddColumn();
            _Grid.AddColumn(" ", "is_auto", 20, typeof(string), DataGridViewContentAlignment.MiddleCenter, "");
            _Grid.AddColumn("日期", "exp_date", 100, typeof(DateTime), DataGridViewContentAlignment.MiddleLeft, Common.DateFormat);
            _Grid.AddColumn("款項名稱", "exp_remark", 150, null, DataGridViewContentAlignment.MiddleLeft, "");            
            _Grid.AddColumn("金額", "balance", 80, typeof(decimal), DataGridViewContentAlignment.MiddleRight, "n0");
            // Only group 3 gets cost, overall and remark columns, matching ShowEditForm, which
            // shows the cost panel for the same group.
            if (_Args.GroupID == 3)
            {
                _Grid.AddColumn("成本", "exp_cost", 80, typeof(decimal), DataGridViewContentAlignment.MiddleRight, "n0");
                _Grid.AddColumn("總數", "overall", 80, typeof(decimal), DataGridViewContentAlignment.MiddleRight, "n0");
                _Grid.AddColumn("備註", "exp_description", 120, null, DataGridViewContentAlignment.MiddleLeft, "");
            }
            
            
            _Grid.AddColumn("收據編號", "inv_code", 120, null, DataGridViewContentAlignment.MiddleLeft, "");            

            // Flat and car listings show different location columns; for cars, flat_code appears
            // under its own heading next to the owner name.
            if (pType == EventType.Flat)
            {
                _Grid.AddColumn("迷你倉", "flr_caption", 100, null, DataGridViewContentAlignment.MiddleLeft, "");
                _Grid.AddColumn("大廈名稱", "blg_name", 120, null, DataGridViewContentAlignment.MiddleLeft, "");
                _Grid.AddColumn("編號", "flat_code", 150, null, DataGridViewContentAlignment.MiddleLeft, "");
                _Grid.AddColumn("租約號碼", "flat_contract", 100, null, DataGridViewContentAlignment.MiddleLeft, "");
                _Grid.AddColumn("地址", "flr_address", 200, null, DataGridViewContentAlignment.MiddleLeft, "");
                _Grid.AddColumn("樓層", "flr_floor", 65, null, DataGridViewContentAlignment.MiddleLeft, "");
                _Grid.AddColumn("單位", "flr_block", 65, null, DataGridViewContentAlignment.MiddleLeft, "");
                _Grid.AddColumn("名稱", "cus_name", 140, null, DataGridViewContentAlignment.MiddleLeft, "");
            }
            else if (pType == EventType.Car)
            {                
                _Grid.AddColumn("車牌", "flat_code", 100, null, DataGridViewContentAlignment.MiddleLeft, "");                
                _Grid.AddColumn("車主", "own_name", 140, null, DataGridViewContentAlignment.MiddleLeft, "");
            }
            

            _Grid.EndAddColumn();

            // A row click opens the edit dialog only for users holding the -edit key, and invoiced
            // rows are refused with a warning. This path passes no expense type, so the dialog
            // opens as ExpenseType.Normal, whereas OnEdit passes _Args.Type.
            _Grid.DataRowClicked += (object sender2, EventArgs e2) =>
            {
                if (!Common.CheckUserKey(_ParentKey + "-edit"))
                    return;

                DataRow _DataRow = _Grid.GetDataRow();
                if (_DataRow != null)
                {
                    if (Convert.ToBoolean(_DataRow["is_invoice"]))
                    {
                        Common.ShowMessage("款項已支付，不能修改記錄！", Message.MessageType.Warning);
                        return;
                    }

                    if (ExpenseEdit.ShowEditForm(_DataRow, _Args.GroupID))
                    {
                        // ShowEditForm changed only the in-memory row; InvoiceEdit.UpdateExpense
                        // persists it by _auto_id, and the grid reloads only when that call
                        // returns true.
                        if (InvoiceEdit.UpdateExpense(_DataRow, Convert.ToInt64(_DataRow["_auto_id"]))) _Grid.ReloadData();
                    }
                }
            };

            // The add and edit buttons copy the listing's InvoiceArgs into their own click args
            // because OnAdd and OnEdit read the group and type from e.Args.
            using (General.EditForm _ListForm = new General.EditForm())
            {
                _ListForm.ButtonPanelDockStyle = DockStyle.Top;
                _ListForm.Width = 1000;
                _ListForm.Height = 600;
                // Without a title in the args, the caption of the button that opened the listing
                // is used; sender is cast to button for this.
                if (String.IsNullOrEmpty(_Args.Title))
                    _ListForm.Text = ((button)sender).Caption;
                else
                    _ListForm.Text = _Args.Title;

                _ListForm.AddButton("加入", "add", Keys.F2, true, delegate(object sender2, ButtonClickArgs e2)
                {
                    e2.Args = e.Args;
                    OnAdd(sender2, e2, pType);
                }, null, Common.CheckUserKey(_ParentKey + "-add"));

                _ListForm.AddButton("更改", "edit", Keys.F3, true, delegate(object sender2, ButtonClickArgs e2)
                {
                    e2.Args = e.Args;
                    OnEdit(sender2, e2);
                }, null, Common.CheckUserKey(_ParentKey + "-edit"));

                _ListForm.AddButton("刪除", "delete", Keys.F4, true, OnDelete, null, Common.CheckUserKey(_ParentKey + "-delete"));
                // Print and help get no click handler here; the last argument is the user's
                // permission check, or true for help and close.
                _ListForm.AddButton("列印", "print", Keys.F11, true, null, null, Common.CheckUserKey(_ParentKey + "-print"));
                _ListForm.AddButton("說明", "help", Keys.F1, true, null, null, true);
                _ListForm.AddButton("關閉", "cancel", Keys.F12, true, delegate(object sender2, ButtonClickArgs e2)
                {
                    _ListForm.Close();
                }, null, true);

                _ListForm.AddLabel(_ListForm.Text, false);

                _ListForm.RefreshButton();
                _ListForm.AddContent(_Grid, false);
                _ListForm.AddSearch(_Search);

                _ListForm.ShowDialog();
            }
        }

        /// <summary>
        /// Opens the import form for the args' group, titled from the group caption with one word
        /// removed. The grid reloads whatever the dialog result is, so a cancelled import also
        /// refreshes the listing.
        /// </summary>
        public static void OnImport(object sender, ButtonClickArgs e)
        {
            using (ImportExpenseForm _Form = new ImportExpenseForm())
            {
                InvoiceEdit.InvoiceArgs _Args = e.Args as InvoiceEdit.InvoiceArgs;
                _Form.GroupAutoID = _Args.GroupID;
                _Form.Text = string.Format("匯入{0}應收", Common.GetGroupCaption(_Args.GroupID, EventType.Flat).Replace("項目", ""));
                if (_Form.ShowDialog() == DialogResult.OK)
                {                    
                }

                grid _Grid = e.ContentControl as grid;
                if (_Grid != null)
                {
                    _Grid.ReloadData();
                }
            }
        }

        /// <summary>
        /// Nothing happens when the content is not a grid or no row is selected. After an OK
        /// dialog, the row is persisted through InvoiceEdit.UpdateExpense and the grid reloads on
        /// success.
        /// </summary>
        public static void OnEdit(object sender, ButtonClickArgs e)
        {
            InvoiceEdit.InvoiceArgs _Args = e.Args as InvoiceEdit.InvoiceArgs;
            grid _Grid = e.ContentControl as grid;
            if (_Grid != null)
            {
                DataRow _DataRow = _Grid.GetDataRow();
                if (_DataRow != null)
                {
                    if (Convert.ToBoolean(_DataRow["is_invoice"]))
                    {
                        Common.ShowMessage("款項已支付，不能修改記錄！", Message.MessageType.Warning);
                        return;
                    }
                    bool _Result = ExpenseEdit.ShowEditForm(_DataRow, _Args.GroupID, _Args.Type);
                    if (_Result)
                    {
                        if (InvoiceEdit.UpdateExpense(_DataRow, Convert.ToInt64(_DataRow["_auto_id"]))) _Grid.ReloadData();
                    }
                }
            }
        }

        /// <summary>
        /// Passes a fresh grid row and pShowDialog false, so ShowAddNewRecord skips its
        /// confirmation summary; the grid reloads only when a record was added.
        /// </summary>
        public static void OnAdd(object sender, ButtonClickArgs e, EventType pType)
        {
            InvoiceEdit.InvoiceArgs _Args = e.Args as InvoiceEdit.InvoiceArgs;
            grid _Grid = e.ContentControl as grid;
            if (_Grid != null)
            {
                if (ExpenseEdit.ShowAddNewRecord(_Grid.GetNewRow(), _Args.GroupID, pType, false, _Args.Type))
                {
                    _Grid.ReloadData();
                }
            }
        }

        /// <summary>
        /// Refuses invoiced rows and asks for confirmation, then deletes the FlatExpense row by
        /// _auto_id directly in the database and reloads on success.
        /// </summary>
        public static void OnDelete(object sender, ButtonClickArgs e)
        {
            grid _Grid = e.ContentControl as grid;
            if (_Grid != null)
            {
                DataRow _DataRow = _Grid.GetDataRow();
                if (_DataRow != null)
                {
                    if (Convert.ToBoolean(_DataRow["is_invoice"]))
                    {
                        Common.ShowMessage("款項已支付，不能刪除記錄！", Message.MessageType.Warning);
                        return;
                    }
                    if (Common.ShowMessage("是否確定刪除記錄？", Message.MessageType.Question) == DialogResult.OK)
                    {
                        long _AutoID = Convert.ToInt64(_DataRow["_auto_id"]);
                        if (Common.DBController.ExecuteQuery(string.Format("delete from [FlatExpense] where _auto_id = {0}", _AutoID)))
                        {
                            _Grid.ReloadData();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Builds a fresh ExpenseEdit per call and returns true only when the dialog closes with
        /// OK, which only OnSaveData sets after validating and writing into the row. Closing any
        /// other way leaves the row's values as they were, since only SaveData writes to it.
        /// </summary>
        public static bool ShowEditForm(DataRow pDataRow, long pGroupAutoID = -1, ExpenseType pExpenseType = ExpenseType.Normal)
        {
            bool _Result = false;

            ExpenseEdit _Edit = new ExpenseEdit();
            _Edit.Type = pExpenseType;
            
            if (pDataRow != null)
                _Edit.LoadData(pDataRow);
            
            // Accounts are bound after LoadData, so the selection set there has no list to match
            // yet; the Shown handler below loads the row again to apply it.
            _Edit.LoadAccount(pGroupAutoID);

            // Maintenance relabels the item caption and hides the amount panel; group 3
            // additionally shows the cost panel.
            if (pExpenseType == ExpenseType.Maintenance)
            {
                _Edit.ExpenseCaption = "成本項目:";
                _Edit.HidePricePanel();
            }

            if (pGroupAutoID == 3) _Edit.ShowCostPanel();

            using (editform _ListForm = new editform())
            {
                _ListForm.ButtonPanelDockStyle = DockStyle.Bottom;

                if (pExpenseType == ExpenseType.Maintenance)
                    _ListForm.Text = "成本項目";
                else
                    _ListForm.Text = "支付項目";

                _ListForm.AddButton("說明", "help", Keys.F1, true, null, null, true);
                _ListForm.AddButton("儲存", "save", Keys.F4, false, ExpenseEdit.OnSaveData, null, true);
                _ListForm.AddButton("關閉", "cancel", Keys.F12, false, delegate(object sender2, ButtonClickArgs e2)
                {
                    _ListForm.Close();
                }, null, true);
                _ListForm.RefreshButton();
                _ListForm.AddContent(_Edit, true);
                if (pDataRow != null)
                {
                    // Once the dialog is visible, a row with an _auto_id is reloaded so its
                    // account lands in the now-bound list; a row without one gets a generated name
                    // from the selected account and the date.
                    _ListForm.Shown += (object sender, EventArgs e) =>
                    {
                        if (_Edit.CurrentDataRow != null && !_Edit.CurrentDataRow.IsNull("_auto_id"))
                        {
                            _Edit.LoadData(_Edit.CurrentDataRow);
                        }
                        else
                            _Edit.RefreshName();
                    };
                }
                if (_ListForm.ShowDialog() == DialogResult.OK)
                {
                    _Result = true;
                }
            }

            return _Result;
        }

        /// <summary>
        /// Invalid input keeps the dialog open. On success, setting the host form's DialogResult to
        /// OK closes the modal dialog and makes ShowEditForm return true.
        /// </summary>
        public static void OnSaveData(object sender, ButtonClickArgs e)
        {
            ExpenseEdit _Edit = e.ContentControl as ExpenseEdit;
            if (_Edit != null)
            {
                if (_Edit.IsValid())
                {
                    long _NewAutoID = -1;
                    if (_Edit.SaveData(ref _NewAutoID))
                    {
                        e.MainForm.DialogResult = DialogResult.OK;
                    }
                }
            }
        }

        /// <summary>
        /// Only user-driven account changes regenerate the name; changes made while loading are
        /// skipped.
        /// </summary>
        private void aAccount_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (_Loading) return;
            this.RefreshName();
        }

        /// <summary>
        /// Builds a default name from the date's month and the account text, e.g. month 3 and
        /// account "Rent" gives "3 月份Rent". A non-empty acc_format on the account row replaces it
        /// with Common.FormatDisplay of that format and the date. Without a bound list nothing
        /// changes, and with no selection the name is cleared.
        /// </summary>
        public void RefreshName()
        {
            if (aAccount.DataSource != null)
            {
                if (aAccount.SelectedValue != null)
                {
                    aName.Text = string.Format("{0} 月份{1}", aDate.Value.Month, aAccount.Text);
                    DataRowView _SelectedRow = aAccount.SelectedItem as DataRowView;
                    if (_SelectedRow != null)
                    {
                        string _DisplayFormat = _SelectedRow["acc_format"].ToString();
                        if (!String.IsNullOrEmpty(_DisplayFormat))
                        {
                            aName.Text = Common.FormatDisplay(_DisplayFormat, aDate.Value);
                        }
                    }
                }
                else
                    aName.Text = "";
            }
        }

        /// <summary>
        /// The date also drives the name, since both the month and acc_format use it.
        /// </summary>
        private void aDate_ValueChanged(object sender, EventArgs e)
        {
            if (_Loading) return;
            this.RefreshName();
        }

        /// <summary>
        /// First asks the user to pick a rental through FloorPlanContractEdit's search listing; a
        /// null result adds nothing. The new row's table gets an is_checked column if missing
        /// because SaveData writes it. The edit dialog opens as ExpenseType.Normal, and
        /// pExpenseType only reaches InvoiceEdit.AddExpense. Returns true only after the row is
        /// handed to AddExpense.
        /// </summary>
        public static bool ShowAddNewRecord(DataRow _NewRow, long pGroupAutoID, EventType pType, bool pShowDialog = true, ExpenseType pExpenseType = ExpenseType.Normal)
        {
            bool _Result = false;            
            DataRow _RentRow = FloorPlanContractEdit.OnShowSearchListing("", "", pType);

            if (_RentRow != null) //有選擇樓盤租約
            {
                long _FlatAutoID = Convert.ToInt64(_RentRow["_auto_id"]);
                if (_NewRow != null)
                {
                    if (!_NewRow.Table.Columns.Contains("is_checked"))
                        _NewRow.Table.Columns.Add("is_checked", typeof(bool));

                    bool _Confirm = ExpenseEdit.ShowEditForm(_NewRow, pGroupAutoID, ExpenseType.Normal);
                    if (_Confirm)
                    {
                        string _ConfirmMessage = "";
                        if (pType == EventType.Flat)
                        {
                            // The summary lists building, caption, code, floor and block, then the
                            // contract, item name and amount; n0 prints the amount with group
                            // separators and no decimals, e.g. 12345.6 as 12,346 under comma
                            // grouping.
                            _ConfirmMessage = string.Format(
                                @"請確定是否新增以下資料︰
迷你倉: {0} {1} {2} {4} {5}
租約編號: {3}
款項: {6}
金額: {7:n0}
                                                ",
                                 _RentRow["blg_name"], _RentRow["flr_caption"], _RentRow["flat_code"], _RentRow["flat_contract"],
                                 _RentRow["flr_floor"], _RentRow["flr_block"],
                                 _NewRow["exp_remark"], _NewRow["exp_amount"]);
                        }
                        else if (pType == EventType.Car)
                        {
                            // Car rows show only flat_code; the three empty arguments fill
                            // placeholders {1} to {3}.
                            _ConfirmMessage = string.Format(
                                @"請確定是否新增以下資料︰
車輛: {0} {1} {2} {3}
款項: {4}
金額: {5:n0}
                                                ",
                                 _RentRow["flat_code"], "", "", "",                                 
                                 _NewRow["exp_remark"], _NewRow["exp_amount"]);
                        }

                        // With pShowDialog false the condition short-circuits and no confirmation
                        // is asked.
                        if (!pShowDialog || Common.ShowMessage(_ConfirmMessage, Message.MessageType.Question) == DialogResult.OK)
                        {
                            // The flat, group and invoice links are set only after confirmation,
                            // so a declined summary leaves the new row without them.
                            _NewRow["exp_flat_auto_id"] = _FlatAutoID;
                            _NewRow["exp_grp_auto_id"] = pGroupAutoID;
                            _NewRow["exp_inv_auto_id"] = -1;

                            InvoiceEdit.AddExpense(_NewRow, -1, pExpenseType);
                            
                            Common.ShowMessage("應收費用已儲存。", Message.MessageType.Information);
                            _Result = true;
                        }
                    }
                }
            }
            return _Result;
        }

        /// <summary>
        /// Disposes the designer components container, then lets the base UserControl dispose its
        /// child controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout: aPricePanel at y=135 (37 high) holds the amount and aCostPanel at y=173
        /// (167 high) holds cost and remark, positions the show/hide methods depend on. aAccount is
        /// a drop-down list, so only bound accounts can be chosen, and aAccount and aDate are wired
        /// to the name-refresh handlers.
        /// </summary>
        private void InitializeComponent()
        {
            this.aAccount = new System.Windows.Forms.ComboBox();
            this.aAmount = new memdb.controls.numberinput();
            this.label2 = new System.Windows.Forms.Label();
            this.aName = new System.Windows.Forms.TextBox();
            this.aExpenseCaption = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.aDate = new System.Windows.Forms.DateTimePicker();
            this.label10 = new System.Windows.Forms.Label();
            this.aCost = new memdb.controls.numberinput();
            this.label1 = new System.Windows.Forms.Label();
            this.aRemark = new System.Windows.Forms.TextBox();
            this.label29 = new System.Windows.Forms.Label();
            this.aCostPanel = new System.Windows.Forms.Panel();
            this.aPricePanel = new System.Windows.Forms.Panel();
            this.aCostPanel.SuspendLayout();
            this.aPricePanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // aAccount
            // 
            this.aAccount.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.aAccount.FormattingEnabled = true;
            this.aAccount.Location = new System.Drawing.Point(102, 57);
            this.aAccount.Name = "aAccount";
            this.aAccount.Size = new System.Drawing.Size(158, 28);
            this.aAccount.TabIndex = 1;
            this.aAccount.SelectedIndexChanged += new System.EventHandler(this.aAccount_SelectedIndexChanged);
            // 
            // aAmount
            // 
            this.aAmount.Location = new System.Drawing.Point(56, 5);
            this.aAmount.Name = "aAmount";
            this.aAmount.Size = new System.Drawing.Size(116, 28);
            this.aAmount.TabIndex = 3;
            this.aAmount.Text = "0";
            this.aAmount.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(3, 8);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(45, 20);
            this.label2.TabIndex = 27;
            this.label2.Text = "金額:";
            // 
            // aName
            // 
            this.aName.Location = new System.Drawing.Point(102, 101);
            this.aName.Name = "aName";
            this.aName.Size = new System.Drawing.Size(383, 28);
            this.aName.TabIndex = 2;
            // 
            // aExpenseCaption
            // 
            this.aExpenseCaption.AutoSize = true;
            this.aExpenseCaption.Location = new System.Drawing.Point(17, 60);
            this.aExpenseCaption.Name = "aExpenseCaption";
            this.aExpenseCaption.Size = new System.Drawing.Size(77, 20);
            this.aExpenseCaption.TabIndex = 31;
            this.aExpenseCaption.Text = "支出項目:";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(49, 105);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(45, 20);
            this.label3.TabIndex = 32;
            this.label3.Text = "名稱:";
            // 
            // aDate
            // 
            this.aDate.CustomFormat = "yyyy/MM/dd";
            this.aDate.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.aDate.Location = new System.Drawing.Point(102, 14);
            this.aDate.Name = "aDate";
            this.aDate.Size = new System.Drawing.Size(158, 28);
            this.aDate.TabIndex = 0;
            this.aDate.ValueChanged += new System.EventHandler(this.aDate_ValueChanged);
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(49, 18);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(45, 20);
            this.label10.TabIndex = 34;
            this.label10.Text = "日期:";
            // 
            // aCost
            // 
            this.aCost.Location = new System.Drawing.Point(56, 9);
            this.aCost.Name = "aCost";
            this.aCost.Size = new System.Drawing.Size(116, 28);
            this.aCost.TabIndex = 4;
            this.aCost.Text = "0";
            this.aCost.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(3, 12);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(45, 20);
            this.label1.TabIndex = 36;
            this.label1.Text = "成本:";
            // 
            // aRemark
            // 
            this.aRemark.Location = new System.Drawing.Point(56, 50);
            this.aRemark.Multiline = true;
            this.aRemark.Name = "aRemark";
            this.aRemark.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.aRemark.Size = new System.Drawing.Size(383, 105);
            this.aRemark.TabIndex = 5;
            // 
            // label29
            // 
            this.label29.AutoSize = true;
            this.label29.Location = new System.Drawing.Point(3, 50);
            this.label29.Name = "label29";
            this.label29.Size = new System.Drawing.Size(45, 20);
            this.label29.TabIndex = 37;
            this.label29.Text = "備註:";
            // 
            // aCostPanel
            // 
            this.aCostPanel.Controls.Add(this.label1);
            this.aCostPanel.Controls.Add(this.aRemark);
            this.aCostPanel.Controls.Add(this.aCost);
            this.aCostPanel.Controls.Add(this.label29);
            this.aCostPanel.Location = new System.Drawing.Point(47, 173);
            this.aCostPanel.Name = "aCostPanel";
            this.aCostPanel.Size = new System.Drawing.Size(456, 167);
            this.aCostPanel.TabIndex = 4;
            // 
            // aPricePanel
            // 
            this.aPricePanel.Controls.Add(this.label2);
            this.aPricePanel.Controls.Add(this.aAmount);
            this.aPricePanel.Location = new System.Drawing.Point(47, 135);
            this.aPricePanel.Name = "aPricePanel";
            this.aPricePanel.Size = new System.Drawing.Size(456, 37);
            this.aPricePanel.TabIndex = 3;
            // 
            // ExpenseEdit
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(10F, 20F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.aPricePanel);
            this.Controls.Add(this.aCostPanel);
            this.Controls.Add(this.aDate);
            this.Controls.Add(this.label10);
            this.Controls.Add(this.aAccount);
            this.Controls.Add(this.aName);
            this.Controls.Add(this.aExpenseCaption);
            this.Controls.Add(this.label3);
            this.Font = new System.Drawing.Font("Microsoft JhengHei UI", 12F);
            this.Margin = new System.Windows.Forms.Padding(5);
            this.Name = "ExpenseEdit";
            this.Size = new System.Drawing.Size(516, 366);
            this.aCostPanel.ResumeLayout(false);
            this.aCostPanel.PerformLayout();
            this.aPricePanel.ResumeLayout(false);
            this.aPricePanel.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
