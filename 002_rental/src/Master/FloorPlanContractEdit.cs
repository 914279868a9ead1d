/*
 * Edits one rental contract, a row in the Flat table tied to a floor plan unit, and provides
 * static helpers that open this editor in a dialog, search and list contracts, stop or cancel a
 * contract and generate its expense rows. ShowEditForm creates the control, calls LoadData to fill
 * the unit, contract and customer fields, adds buttons according to its flags and then fills the
 * list of other contracts with LoadContractList. Its save button runs IsValid, then SaveData,
 * which saves the customer through SaveCustomer, inserts or updates the Flat row and rebuilds
 * deposit and rent rows through SaveFloorPlanExpense. The instance fields carry the loaded
 * contract's identity between these calls, and _Loading keeps programmatic combo changes from
 * recalculating prices.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using IxraFen.Database;
using memdb.controls;

namespace rental.Master
{
    public partial class FloorPlanContractEdit : UserControl
    {
        /// <summary>
        /// Floor plan id of the unit being edited, -1 after ClearData. IsValid uses it in the
        /// overlap query, and SaveData writes it as flat_flr_auto_id and passes it to
        /// SaveFloorPlanExpense as the expense rows' floor plan.
        /// </summary>
        long _FloorPlanAutoID = -1;
        /// <summary>
        /// Unit code that IsValid compares with flat_code in its overlap query and shows in its
        /// error message; SaveData takes the code it writes from its own parameter instead.
        /// </summary>
        String _Key = "";
        /// <summary>
        /// -1 means a new contract: SaveData then runs the INSERT and IsValid checks every
        /// overlapping row. Any other value makes SaveData update that Flat row and makes IsValid
        /// skip it when checking for overlaps. LoadData and a successful insert both replace it
        /// with the real id.
        /// </summary>
        long _FlatAutoID = -1;
        /// <summary>
        /// Section id read only by RefreshPaidTypePrice to look up FloorPlanSectionPrice rows; it
        /// stays -1 unless LoadData receives a section.
        /// </summary>
        long _SectionAutoID = -1;
        /// <summary>
        /// First row of the contract query in LoadData, or null when no contract was found or after
        /// ClearData. The stop and cancel buttons in ShowEditForm read flat_auto_id and
        /// flat_enddate from it, and SaveData reads flat_cus_auto_id from it when an existing
        /// contract is saved without a newly chosen customer.
        /// </summary>
        DataRow CurrentDataRow = null;
        /// <summary>
        /// Customer id picked with the search button, -1 otherwise. Once it is above -1, SaveData
        /// passes this id to SaveCustomer ahead of the other two cases.
        /// </summary>
        long _SelectedCustomerAutoID = -1;
        /// <summary>
        /// True while LoadData or the constructor fills controls, so aPaidType_SelectedIndexChanged
        /// ignores the selection changes those fills cause.
        /// </summary>
        bool _Loading = false;

        public FloorPlanContractEdit()
        {
            // Must run first because every method called below works on the controls it creates.
            InitializeComponent();
            // Binding aPaidType's DataSource can raise SelectedIndexChanged; the flag stops that
            // event from running a price lookup with _SectionAutoID still at -1 and overwriting
            // the rent and deposit.
            _Loading = true;
            LoadPaidType();
            LoadContactType();
            aCustomer.LoadCustomerType();
            aCustomer.SetReadOnly(false);
            LoadSource();
            _Loading = false;
        }

        /// <summary>
        /// Doubles each single quote so the value can sit inside a '...' SQL literal, and turns
        /// null into an empty string; for example, a code with one quote in it gets two quotes in
        /// that place.
        /// </summary>
        private static String EscapeSql(String pValue)
        {
            return (pValue ?? "").Replace("'", "''");
        }

        /// <summary>
        /// Sets the caption, listing type and CheckSql on the source picker before calling its
        /// LoadData. CheckSql is a query over Flat by flat_source_auto_id with a {0} slot, handed
        /// to the picker along with the other settings.
        /// </summary>
        public void LoadSource()
        {
            aSource.Caption = "租約來源";
            aSource.Type = ListingType.ContractSource;
            aSource.CheckSql = "select * from [Flat] where flat_source_auto_id = {0}";
            aSource.LoadData();
        }

        /// <summary>
        /// Fills the contract type combo with enabled ContractType rows sorted by name, then
        /// inserts a blank row with _auto_id -1 at position 0.
        /// </summary>
        public void LoadContactType()
        {
            DataTable _Data = Common.DBController.Fill("select * from ContractType where cot_enabled=1 order by cot_name");
            // The blank row gives -1 a matching item, so ClearData can select it with
            // SelectedValue = -1 and Common.GetComboID in SaveData can read -1 back from it.
            DataRow _NewRow = _Data.NewRow();
            _NewRow["_auto_id"] = -1;
            _NewRow["cot_name"] = " ";
            _Data.Rows.InsertAt(_NewRow, 0);
            // ValueMember and DisplayMember are set before DataSource, so the combo binds with the
            // right columns from the start.
            aContractType.ValueMember = "_auto_id";
            aContractType.DisplayMember = "cot_name";
            aContractType.DataSource = _Data;
        }

        /// <summary>
        /// Builds an in-memory table of three paid types keyed 1, 2 and 3, with the captions from
        /// Common.GetPaidTypeCaption for Daily, Monthly and Yearly.
        /// </summary>
        public void LoadPaidType()
        {
            DataTable _Data = new DataTable();
            // The key column is typed long, which is why LoadData converts flat_paidtype to Int64
            // before it assigns SelectedValue.
            _Data.Columns.Add("key", typeof(long));
            _Data.Columns.Add("value", typeof(String));
            _Data.Rows.Add(new Object[] { 1, Common.GetPaidTypeCaption(PaidType.Daily) });
            _Data.Rows.Add(new Object[] { 2, Common.GetPaidTypeCaption(PaidType.Monthly) });
            _Data.Rows.Add(new Object[] { 3, Common.GetPaidTypeCaption(PaidType.Yearly) });

            // SaveData converts the selected key to int and casts it straight to PaidType, so
            // these keys are what reaches SaveFloorPlanExpense as the paid type.
            aPaidType.ValueMember = "key";
            aPaidType.DisplayMember = "value";
            aPaidType.DataSource = _Data;
        }

        /// <summary>
        /// Deletes a contract and all its expense rows, but only when the contract exists, none of
        /// its FloorPlanExpense or FlatExpense rows has an invoice id above 0, and the user
        /// confirms. Each check sets _Abort after showing its own error, and later steps run only
        /// while _Abort is false. Returns true only when all three deletes ran and succeeded; a
        /// missing contract, a paid row, a declined prompt or a failed delete gives false.
        /// </summary>
        public static bool RemoveFlatContract(long pFlatAutoID)
        {
            bool _Result = false;
            bool _Abort = false;
            // The left join keeps a contract that has no customer; cus_name and cus_code are then
            // DBNull and print as empty text in the prompt.
            String _Sql = String.Format("select Flat.*, Customer.cus_name, Customer.cus_code  from Flat left join Customer on Flat.flat_cus_auto_id = Customer._auto_id where Flat._auto_id = {0}", pFlatAutoID);
            DataTable _Data = Common.DBController.Fill(_Sql);
            if (_Data.Rows.Count > 0)
            {
            }
            else
            {
                // No Flat row with this id: the user sees an error, and every later step is
                // skipped.
                Common.ShowMessage("沒有此租約！沒法取消。", IxraFen.General.Message.MessageType.Error);
                _Abort = true;
            }
            // Holds the result of whichever paid-row query ran last; only its row count is used.
            DataTable _DataExpense = null;
            if (!_Abort)
            {
                //paid
                _Sql = String.Format("select * from FloorPlanExpense where flx_flat_auto_id = {0} and flx_inv_auto_id > 0", pFlatAutoID);
                // A row counts as paid when flx_inv_auto_id is above 0, so a single invoiced rent
                // or deposit row blocks the cancel.
                _DataExpense = Common.DBController.Fill(_Sql);
                if (_DataExpense.Rows.Count > 0)
                {
                    Common.ShowMessage("此租約會員已付款！沒法取消。", IxraFen.General.Message.MessageType.Error);
                    _Abort = true;
                }
            }
            // The same paid check against FlatExpense, which uses exp_inv_auto_id; it runs only
            // when the FloorPlanExpense check passed.
            if (!_Abort)
            {
                _Sql = String.Format("select * from FlatExpense where exp_flat_auto_id = {0} and exp_inv_auto_id > 0", pFlatAutoID);
                _DataExpense = Common.DBController.Fill(_Sql);
                if (_DataExpense.Rows.Count > 0)
                {
                    Common.ShowMessage("此租約會員已付款！沒法取消。", IxraFen.General.Message.MessageType.Error);
                    _Abort = true;
                }
            }
            if (!_Abort)
            {
                // Shows customer, unit code, contract number and period from the first row.
                // Convert.ToDateTime needs flat_startdate and flat_enddate to hold values here.
                String _Message = String.Format("會員: {0} ({1})\r\n編號: {2}\r\n租約號碼: {3}\r\n租期: {4} - {5}\r\n\r\n所有此租約的租金及費用將會刪除，是否確定取消？\r\n",
                    _Data.Rows[0]["cus_name"], _Data.Rows[0]["cus_code"]
                    , _Data.Rows[0]["flat_code"], _Data.Rows[0]["flat_contract"]
                    , Convert.ToDateTime(_Data.Rows[0]["flat_startdate"]).ToString("yyyy/MM/dd")
                    , Convert.ToDateTime(_Data.Rows[0]["flat_enddate"]).ToString("yyyy/MM/dd"));
                // Only an OK answer leads to deletion; any other answer leaves _Result false.
                if (Common.ShowMessage(_Message, IxraFen.General.Message.MessageType.Question) == DialogResult.OK)
                {
                    //Delete
                    _Result = Common.DBController.ExecuteQuery(String.Format("delete from [Flat] where _auto_id = {0}", pFlatAutoID));
                    // The Flat row goes first, and each expense delete runs only when the step
                    // before it returned true, so a failure stops the chain and shows up in the
                    // return value.
                    if (_Result)
                    {
                        _Result = Common.DBController.ExecuteQuery(String.Format("delete from FloorPlanExpense where flx_flat_auto_id = {0} ", pFlatAutoID));
                        if (_Result)
                        {
                            _Result = Common.DBController.ExecuteQuery(String.Format("delete from FlatExpense where exp_flat_auto_id = {0} ", pFlatAutoID));
                        }
                    }
                }
            }
            return _Result;
        }

        /// <summary>
        /// Resets the editor and then shows either a given contract, or the contract for this unit
        /// code whose period contains pCurrentDate, together with its customer. With no match, it
        /// prepares a blank contract that starts and ends on pCurrentDate. The caption ends up as
        /// the current date, the unit code and an expiry status, for example "current date - A01
        /// [status]".
        /// </summary>
        public void LoadData(long pFloorPlanAutoID, String pKey, long pFlatAutoID, DateTime pCurrentDate, long pSectionAutoID)
        {
            // Prevents the paid type assignment further down from triggering RefreshPaidTypePrice
            // and replacing the stored rent and deposit with section prices.
            _Loading = true;
            String _FlatAutoIDFilter = "";
            // ClearData also resets the four ids, so it has to run before the parameters are
            // stored below.
            ClearData();
            _FlatAutoID = pFlatAutoID;
            _FloorPlanAutoID = pFloorPlanAutoID;
            _Key = pKey;
            _SectionAutoID = pSectionAutoID;
            // A flat id above -1 limits the contract query to that one Flat row.
            if (_FlatAutoID > -1)
            {
                _FlatAutoIDFilter = String.Format(" and Flat._auto_id = {0} ", _FlatAutoID);
            }
            // Unit details come from FloorPlan joined to Building; the inner join means a floor
            // plan with no matching building returns no row and the unit fields stay blank.
            String _Sql = String.Format(@"select FloorPlan.*, Building.blg_name
                                            from Building
                                            inner join FloorPlan on Building._auto_id = FloorPlan.flr_blg_auto_id
                                            where FloorPlan._auto_id = {0}
                                            ", pFloorPlanAutoID);
            DataTable _Data = Common.DBController.Fill(_Sql);
            if (_Data.Rows.Count > 0)
            {
                aName.Text = _Data.Rows[0]["flr_caption"].ToString();
                aBuilding.Text = _Data.Rows[0]["blg_name"].ToString();
                aFloor.Text = _Data.Rows[0]["flr_floor"].ToString();
                aBlock.Text = _Data.Rows[0]["flr_block"].ToString();
                aFlatAddress.Text = _Data.Rows[0]["flr_address"].ToString();
            }
            aCodeCaption.Text = pKey;
            // No flat id given: look for a contract on this floor plan and unit code whose start
            // and end dates enclose pCurrentDate. The date is passed as a 'yyyy/MM/dd' literal for
            // the database to compare.
            if (_FlatAutoID <= -1)
            {
                _Sql = String.Format(@"select FloorPlan.*
                                            , Flat.flat_code, Flat.flat_startdate, Flat.flat_enddate, Flat.flat_rental_size1, Flat.flat_paidtype, flat_remark
                                            , Flat._auto_id as flat_auto_id, Flat.flat_cus_auto_id, Flat.flat_contract
                                            , Flat.flat_manage_size1, flat_date, flat_ref, flat_cot_auto_id
                                            , Flat.flat_source_auto_id
                                            , Building.blg_name
                                            from Flat
                                            inner join FloorPlan on FloorPlan._auto_id = Flat.flat_flr_auto_id
                                            left join Building on Building._auto_id = FloorPlan.flr_blg_auto_id
                                            where flat_flr_auto_id = {0} and flat_code = '{1}'
                                            and ('{2}' >= flat_startdate and '{2}' <= flat_enddate)
                                            {3}
                                            order by Flat.flat_startdate, Flat.flat_enddate
                                            ", pFloorPlanAutoID, EscapeSql(pKey), pCurrentDate.ToString("yyyy/MM/dd"), _FlatAutoIDFilter);
            }
            else
            {
                // A flat id was given: load that Flat row by id only, without checking the unit
                // code or the date.
                _Sql = String.Format(@"select FloorPlan.*
                                            , Flat.flat_code, Flat.flat_startdate, Flat.flat_enddate, Flat.flat_rental_size1, Flat.flat_paidtype, flat_remark
                                            , Flat._auto_id as flat_auto_id, Flat.flat_cus_auto_id, Flat.flat_contract
                                            , Flat.flat_manage_size1, flat_date, flat_ref, flat_cot_auto_id
                                            , Flat.flat_source_auto_id
                                            , Building.blg_name
                                            from Flat
                                            inner join FloorPlan on FloorPlan._auto_id = Flat.flat_flr_auto_id
                                            left join Building on Building._auto_id = FloorPlan.flr_blg_auto_id
                                            where 1=1
                                            {0}
                                            order by Flat.flat_startdate, Flat.flat_enddate
                                            ", _FlatAutoIDFilter);
            }
            DataTable _ContractData = Common.DBController.Fill(_Sql);
            // Rows are ordered by start date and then end date, so when several contracts match,
            // the one with the earliest start is shown.
            if (_ContractData.Rows.Count > 0)
            {
                CurrentDataRow = _ContractData.Rows[0];
                // Switching _FlatAutoID to the found id means a later SaveData updates this
                // contract instead of inserting a new one.
                _FlatAutoID = Convert.ToInt64(_ContractData.Rows[0]["flat_auto_id"]);
                // n0 adds group separators and drops decimals, so a stored 1500 shows as 1,500
                // under a culture that uses commas.
                aRent.Text = Convert.ToDecimal(_ContractData.Rows[0]["flat_rental_size1"]).ToString("n0");
                aDeposit.Text = Convert.ToDecimal(_ContractData.Rows[0]["flat_manage_size1"]).ToString("n0");
                aStartDate.Value = Convert.ToDateTime(_ContractData.Rows[0]["flat_startdate"]);
                aEndDate.Value = Convert.ToDateTime(_ContractData.Rows[0]["flat_enddate"]);
                aRemark.Text = _ContractData.Rows[0]["flat_remark"].ToString();
                // Converted to Int64 so the value has the same type as the long key column bound
                // to aPaidType; the contract type below is handled the same way.
                long _PaidType = Convert.ToInt64(_ContractData.Rows[0]["flat_paidtype"]);
                aPaidType.SelectedValue = _PaidType;
                long _ContractTypeID = Convert.ToInt64(_ContractData.Rows[0]["flat_cot_auto_id"]);
                aContractType.SelectedValue = _ContractTypeID;
                aContract.Text = _ContractData.Rows[0]["flat_contract"].ToString();
                // A null source leaves the picker at the -1 that ClearData set.
                if (!_ContractData.Rows[0].IsNull("flat_source_auto_id")) aSource.SetValue(Convert.ToInt64(_ContractData.Rows[0]["flat_source_auto_id"]));
                aDate.Value = Convert.ToDateTime(_ContractData.Rows[0]["flat_date"]);
                aRef.Text = _ContractData.Rows[0]["flat_ref"].ToString();
                // FlatCanvas.CheckExpiryInfo compares the end date with pCurrentDate and returns
                // the status name and colours shown on the caption.
                rental.FloorPlan.FlatCanvas.ExpiryInfo info = rental.FloorPlan.FlatCanvas.CheckExpiryInfo(aEndDate.Value, pCurrentDate);
                aCodeCaption.Text = aCodeCaption.Text + " [" + info.Name + "]";
                aCodeCaption.ForeColor = info.ForeColor;
                aCodeCaption.BackColor = info.BackColor;
                LoadCustomer(Convert.ToInt64(_ContractData.Rows[0]["flat_cus_auto_id"]));
                // The paid type is locked for an existing contract, so the price refresh cannot
                // change its rent and deposit. SetReadonly does not touch this combo, so it stays
                // locked in edit mode too.
                aPaidType.Enabled = false;
            }
            else
            {
                // No contract found: the status comes from CheckExpiryInfo with no end date, both
                // dates default to pCurrentDate, and the customer tab is emptied.
                rental.FloorPlan.FlatCanvas.ExpiryInfo info = rental.FloorPlan.FlatCanvas.CheckExpiryInfo(null, pCurrentDate);
                aCodeCaption.Text = aCodeCaption.Text + " [" + info.Name + "]";
                aCodeCaption.ForeColor = info.ForeColor;
                aCodeCaption.BackColor = info.BackColor;
                aStartDate.Value = pCurrentDate;
                aEndDate.Value = pCurrentDate;
                ClearCustomer();
            }
            // Puts the current date in front of whatever the caption holds by now, code and status
            // included.
            aCodeCaption.Text = String.Format("{0} - {1}", pCurrentDate.ToString("yyyy/MM/dd"), aCodeCaption.Text);
            _Loading = false;
        }

        /// <summary>
        /// Forgets any chosen customer and leaves the customer fields empty and editable, with the
        /// edit button hidden.
        /// </summary>
        public void ClearCustomer()
        {
            _SelectedCustomerAutoID = -1;
            aCustomer.ClearData();
            aCustomer.SetReadOnly(false);
            aEditCustomer.Visible = false;
        }

        /// <summary>
        /// Hides the panel holding the download, edit, search and clear buttons, leaving only the
        /// customer fields on that tab.
        /// </summary>
        public void HideCustomerEdit()
        {
            aCustomerPanel.Visible = false;
        }

        /// <summary>
        /// Loads one customer row into the customer editor. A found row is shown read-only with the
        /// edit button visible; an id with no row, such as -1, empties the editor and makes it
        /// editable. _SelectedCustomerAutoID is not changed here.
        /// </summary>
        public void LoadCustomer(long pAutoID)
        {
            String _Sql = String.Format("select * from customer where _auto_id = {0}", pAutoID);
            DataTable _Data = Common.DBController.Fill(_Sql);
            if (_Data.Rows.Count > 0)
            {
                aCustomer.LoadData(_Data.Rows[0]);
                aCustomer.SetReadOnly(true);
                aEditCustomer.Visible = true;
            }
            else
            {
                aCustomer.ClearData();
                aCustomer.SetReadOnly(false);
                aEditCustomer.Visible = false;
            }
        }

        /// <summary>
        /// Switches the contract fields between view and edit. Text boxes and number inputs use
        /// ReadOnly, while combos, date pickers, the source picker and the customer button panel
        /// use Enabled. The unit fields are already disabled by the designer.
        /// </summary>
        public void SetReadonly(bool pReadonly)
        {
            aName.ReadOnly = pReadonly;
            aBuilding.ReadOnly = pReadonly;
            aFloor.ReadOnly = pReadonly;
            aBlock.ReadOnly = pReadonly;
            aContractType.Enabled = !pReadonly;
            aContract.ReadOnly = pReadonly;
            aRent.ReadOnly = pReadonly;
            aDeposit.ReadOnly = pReadonly;
            aStartDate.Enabled = !pReadonly;
            aEndDate.Enabled = !pReadonly;
            aRemark.ReadOnly = pReadonly;
            aSource.Enabled = !pReadonly;
            aDate.Enabled = !pReadonly;
            aRef.ReadOnly = pReadonly;
            aCustomerPanel.Enabled = !pReadonly;
            // The highlight step needs a hosting form. ShowEditForm calls this before AddContent,
            // so on that first call FindForm is null and the highlight is skipped; later calls
            // from the edit button run it.
            if (this.FindForm() != null)
            {
                memdb.main.AddHighlight(this.FindForm(), this.FindForm().Controls);
            }
        }

        /// <summary>
        /// Hides the bottom strip with the other-contracts combo and its view button.
        /// </summary>
        public void HideBottomPanel()
        {
            aBottomPanel.Visible = false;
        }

        /// <summary>
        /// Resets every id, CurrentDataRow and every field to a new-contract state. Dates are set
        /// to the date part of the database system time.
        /// </summary>
        public void ClearData()
        {
            DateTime _SystemDate = Common.DBController.GetSystemDateTime().Date;
            CurrentDataRow = null;
            _FlatAutoID = -1;
            _FloorPlanAutoID = -1;
            _Key = "";
            _SectionAutoID = -1;
            aName.Text = "";
            aBuilding.Text = "";
            aFloor.Text = "";
            aBlock.Text = "";
            aContract.Text = "";
            // Fills in a contract code from Common.GetContractCode(true, false) for display.
            // SaveData asks for a new code with GetContractCode(false, false) when it inserts, so
            // this value is replaced on a new contract.
            aContract.Text = Common.GetContractCode(true, false);
            aCodeCaption.Text = "";
            aRent.Text = "0";
            aDeposit.Text = "0";
            aStartDate.Value = _SystemDate;
            aEndDate.Value = _SystemDate;
            aRemark.Text = "";
            // -1 matches none of the paid type keys 1 to 3, while in the contract type combo it
            // selects the blank first row.
            aPaidType.SelectedValue = -1;
            aContractType.SelectedValue = -1;
            aSource.SetValue(-1);
            aDate.Value = Common.DBController.GetSystemDateTime().Date;
            aRef.Text = "";
        }

        /// <summary>
        /// Opens the editor in a modal dialog and returns true when the dialog closes with OK,
        /// which happens after a save, a stop or a cancel that succeeds. The buttons depend on the
        /// flags: edit, pay, stop and cancel need pFlatAutoID &gt; 0 and pShowEditButton; print
        /// needs pFlatAutoID &gt; -1; the payment history and save buttons need pHideSave to be
        /// false.
        /// </summary>
        public static bool ShowEditForm(long pFloorPlanAutoID, String pKey, long pFlatAutoID, DateTime pCurrentDate, long pSectionAutoID
            , bool pShowEditButton = false, bool pHideSave = false, bool pHideOtherContract = false)
        {
            bool _Result = false;
            FloorPlanContractEdit _Edit = new FloorPlanContractEdit();
            _Edit.LoadData(pFloorPlanAutoID, pKey, pFlatAutoID, pCurrentDate, pSectionAutoID);
            using (editform _ListForm = new editform())
            {
                _ListForm.ButtonPanelDockStyle = DockStyle.Bottom;
                _ListForm.Text = "迷你倉租約";
                // EventType.Flat.ToString().ToLower() gives "flat", so the permission keys built
                // from _ControlKeyName start with "flat-group-2".
                String _EventName = EventType.Flat.ToString().ToLower();
                String _ControlKeyName = _EventName + "-group-2";
                button _SaveButton = null;
                button _EditButton = null;
                button _InvoiceButton = null;
                button _PrintButton = null;
                button _InvoiceListingButton = null;
                button _StopRentButton = null;
                button _CancelRentButton = null;
                // The non-short-circuit & evaluates both operands; with two bool values the result
                // is the same as &&.
                if (pFlatAutoID > 0 & pShowEditButton)
                {
                    // An existing contract opened with edit buttons starts in view mode.
                    _Edit.SetReadonly(true);
                    // The delegate reads the captured button variables only when clicked, so it
                    // sees the buttons created further down. It disables them, enables save and
                    // unlocks the fields.
                    _EditButton = _ListForm.AddButton("修改", "edit", Keys.F1, true, delegate (object sender2, ButtonClickArgs e2)
                    {
                        _SaveButton.Enabled = true;
                        _EditButton.Enabled = false;
                        _InvoiceButton.Enabled = false;
                        _PrintButton.Enabled = false;
                        _InvoiceListingButton.Enabled = false;
                        _StopRentButton.Enabled = false;
                        _CancelRentButton.Enabled = false;
                        _Edit.SetReadonly(false);
                    }, null, Common.CheckUserKey("contract-edit"), "");
                    _InvoiceButton = _ListForm.AddButton("繳款", "money", Keys.F2, true, delegate (object sender, ButtonClickArgs e)
                    {
                        // Opens the payment editor for this flat; the returned answer does not
                        // change this dialog.
                        bool _Answer = InvoiceEdit.ShowEditForm(null, 2, pFlatAutoID, EventType.Flat);
                        if (_Answer)
                        {
                        }
                    }, null, Common.CheckUserKey(_ControlKeyName + "-pay-add-only"), "");
                }
                if (pFlatAutoID > -1)
                {
                    // Shows the contract report for the flat id passed in, so a new contract with
                    // id -1 gets no print button.
                    _PrintButton = _ListForm.AddButton("列印借用書", "print", Keys.F11, true, delegate (object sender2, ButtonClickArgs e2)
                    {
                        Report.FlatContractReport.ShowReport(pFlatAutoID, true);
                    }, null, Common.CheckUserKey("contract-print"), "");
                }
                if (!pHideSave)
                {
                    _InvoiceListingButton = _ListForm.AddButton("繳款記錄", "print", Keys.None, true, delegate (object sender2, ButtonClickArgs e2)
                    {
                        // Payment history: the delegate fills e2.Args with an InvoiceArgs before
                        // handing the event to InvoiceEdit.OnShowListingType with this floor plan
                        // and unit code.
                        e2.Args = new InvoiceEdit.InvoiceArgs("繳款記錄", 2, -1, true, ExpenseType.Normal) { ShowFlatFilter = false };
                        InvoiceEdit.OnShowListingType(sender2, e2, EventType.Flat, pFloorPlanAutoID, pKey);
                    }, null, Common.CheckUserKey(_ControlKeyName + "-pay"), "");
                }
                if (pFlatAutoID > 0 & pShowEditButton)
                {
                    _StopRentButton = _ListForm.AddButton("停租", "setup", Keys.None, true, delegate (object sender2, ButtonClickArgs e2)
                    {
                        // Works from the row LoadData loaded rather than from pFlatAutoID, and
                        // offers that contract's end date as the default stop date.
                        DataRow dr = _Edit.CurrentDataRow;
                        if (dr != null)
                        {
                            long pInvoiceAutoID = Convert.ToInt64(dr["flat_auto_id"]);
                            DateTime pCurDate = Convert.ToDateTime(dr["flat_enddate"]);
                            if (StopRent(pCurDate, pInvoiceAutoID))
                            {
                                // Setting DialogResult on the modal form closes it, so ShowDialog
                                // returns OK and ShowEditForm returns true.
                                _ListForm.DialogResult = DialogResult.OK;
                            }
                        }
                    }, null, Common.CheckUserKey("contract-stop"), "");
                    _CancelRentButton = _ListForm.AddButton("取消租約", "setup", Keys.None, true, delegate (object sender2, ButtonClickArgs e2)
                    {
                        DataRow dr = _Edit.CurrentDataRow;
                        if (dr != null)
                        {
                            long tFlatAutoID = Convert.ToInt64(dr["flat_auto_id"]);
                            if (FloorPlanContractEdit.RemoveFlatContract(tFlatAutoID))
                            {
                                _ListForm.DialogResult = DialogResult.OK;
                            }
                        }
                    }, null, Common.CheckUserKey("contract-cancel"), "");
                }
                // View-only mode: the other-contracts strip and the customer buttons are hidden
                // and all fields are locked.
                if (pHideSave)
                {
                    _Edit.HideBottomPanel();
                    _Edit.HideCustomerEdit();
                    _Edit.SetReadonly(true);
                }
                else
                {
                    // Save runs the checks, asks for confirmation and saves; on success it offers
                    // to print the report for the saved flat id and closes with OK. A failed check
                    // or a declined prompt leaves the dialog open.
                    _SaveButton = _ListForm.AddButton("儲存", "save", Keys.F4, false, delegate (object sender2, ButtonClickArgs e2)
                    {
                        if (_Edit.IsValid())
                        {
                            if (Common.ShowMessage("是否確定儲存？", IxraFen.General.Message.MessageType.Question) == DialogResult.OK)
                            {
                                long _ID = -1;
                                // SaveData writes the saved Flat id into _ID through the ref
                                // parameter, and that id is the one printed.
                                if (_Edit.SaveData(pKey, ref _ID))
                                {
                                    if (Common.ShowMessage("是否列印借用書？", IxraFen.General.Message.MessageType.Question) == DialogResult.OK)
                                    {
                                        Report.FlatContractReport.ShowReport(_ID, false);
                                    }
                                    _ListForm.DialogResult = DialogResult.OK;
                                }
                            }
                        }
                    }, null, true, "");
                }
                // Lets a caller hide the other-contracts strip even when saving is allowed.
                if (pHideOtherContract) _Edit.HideBottomPanel();
                if (pFlatAutoID > 0 & pShowEditButton)
                {
                    // In view mode save stays disabled until the edit button turns it on.
                    if (_SaveButton != null) _SaveButton.Enabled = false;
                }
                _ListForm.AddButton("關閉", "cancel", Keys.F12, false, delegate (object sender2, ButtonClickArgs e2)
                {
                    _ListForm.Close();
                }, null, true, "");
                // Runs after every AddButton call so the button panel reflects all of them.
                _ListForm.RefreshButton();
                _ListForm.AddContent(_Edit, true);
                // Runs after AddContent; passing pFlatAutoID keeps the contract being edited out
                // of the list.
                _Edit.LoadContractList(pKey, pFlatAutoID);
                if (_ListForm.ShowDialog() == DialogResult.OK)
                {
                    _Result = true;
                }
            }
            return _Result;
        }

        /// <summary>
        /// Returns false after showing an error when the customer editor rejects its input, no paid
        /// type is selected, or the contract number is empty; these are checked in order and only
        /// the first failure is reported. Then it checks for another contract on the same floor
        /// plan and unit code whose period overlaps the chosen dates.
        /// </summary>
        public bool IsValid()
        {
            bool _Result = true;
            if (!aCustomer.IsValid())
            {
                _Result = false;
            }
            else if (aPaidType.SelectedValue == null)
            {
                Common.ShowMessage("請輸入租約資料！", IxraFen.General.Message.MessageType.Error);
                _Result = false;
            }
            else if (String.IsNullOrEmpty(aContract.Text))
            {
                Common.ShowMessage("請輸入租約號碼！", IxraFen.General.Message.MessageType.Error);
                _Result = false;
            }
            if (_Result)
            {
                // Two periods overlap unless the new end is before the other start or the new
                // start is after the other end, with both ends counted. For example, against an
                // existing day 1 to day 10, a new day 10 to day 20 overlaps because the two share
                // day 10, while a new day 11 to day 20 does not.
                if (_FlatAutoID == -1)
                {
                    DataTable _Check = Common.DBController.Fill(String.Format("select * from Flat where flat_flr_auto_id = {0} and flat_code = '{1}' and not ('{3}' < flat_startdate or '{2}' > flat_enddate)", _FloorPlanAutoID, EscapeSql(_Key), aStartDate.Value.ToString("yyyy/MM/dd"), aEndDate.Value.ToString("yyyy/MM/dd")));
                    // Only the first overlapping row is named in the message, even when several
                    // match.
                    if (_Check.Rows.Count > 0)
                    {
                        String _Message = String.Format("{0} 在 {1} - {2} 期間已有租約！\r\n\r\n合約編號︰{3}\r\n\r\n租約期︰{4} - {5}"
                            , _Key, aStartDate.Value.ToString("yyyy/MM/dd"), aEndDate.Value.ToString("yyyy/MM/dd")
                            , _Check.Rows[0]["flat_contract"]
                            , Convert.ToDateTime(_Check.Rows[0]["flat_startdate"]).ToString("yyyy/MM/dd")
                            , Convert.ToDateTime(_Check.Rows[0]["flat_enddate"]).ToString("yyyy/MM/dd")
                            );
                        Common.ShowMessage(_Message, IxraFen.General.Message.MessageType.Error);
                        _Result = false;
                    }
                }
                else
                {
                    // The same overlap test for an existing contract, leaving out its own row with
                    // _auto_id != _FlatAutoID so its current period does not block itself.
                    DataTable _Check = Common.DBController.Fill(String.Format("select * from Flat where flat_flr_auto_id = {0} and flat_code = '{1}' and not ('{3}' < flat_startdate or '{2}' > flat_enddate) and _auto_id != {4}", _FloorPlanAutoID, EscapeSql(_Key), aStartDate.Value.ToString("yyyy/MM/dd"), aEndDate.Value.ToString("yyyy/MM/dd"), _FlatAutoID));
                    if (_Check.Rows.Count > 0)
                    {
                        String _Message = String.Format("{0} 在 {1} - {2} 期間已有租約！\r\n\r\n合約編號︰{3}\r\n\r\n租約期︰{4} - {5}"
                            , _Key, aStartDate.Value.ToString("yyyy/MM/dd"), aEndDate.Value.ToString("yyyy/MM/dd")
                            , _Check.Rows[0]["flat_contract"]
                            , Convert.ToDateTime(_Check.Rows[0]["flat_startdate"]).ToString("yyyy/MM/dd")
                            , Convert.ToDateTime(_Check.Rows[0]["flat_enddate"]).ToString("yyyy/MM/dd")
                            );
                        Common.ShowMessage(_Message, IxraFen.General.Message.MessageType.Error);
                        _Result = false;
                    }
                }
            }
            return _Result;
        }

        /// <summary>
        /// Rebuilds the expense rows of one type for a contract. It reads rows that are already
        /// tied to an invoice, deletes the rest, and then inserts one row per period from
        /// pStartDate onward. A period is skipped when an invoiced row starts on the same date. The
        /// result is that of the last insert, so it is false when the delete fails, when no row
        /// needs inserting, or when an insert fails.
        /// </summary>
        public static bool SaveFloorPlanExpense(long pFlatAutoID, long pFloorPlanAutoID, DateTime pStartDate, DateTime pEndDate, decimal pPrice, String pRemark, PaidType pType, int pInterval = 1, ContractExpenseType pContractExpenseType = ContractExpenseType.Rent)
        {
            bool result = false;
            // These rows have flx_inv_auto_id above -1 and survive the delete below; their start
            // dates mark the periods that need no new row.
            DataTable _Data = Common.DBController.Fill(String.Format("select * from FloorPlanExpense where flx_flat_auto_id = {0} and flx_flr_auto_id = {1} and flx_inv_auto_id > -1 and flx_type = {2}", pFlatAutoID, pFloorPlanAutoID, (int)pContractExpenseType));
            DataView _View = new DataView(_Data);
            // DataView.Find searches the Sort column, so this sort is what lets the loop look up
            // rows by flx_datetime.
            _View.Sort = "flx_datetime";
            // Only rows whose invoice id is -1 or lower for this flat, floor plan and type are
            // removed, so payments already recorded are not touched.
            String _Sql = String.Format("delete from FloorPlanExpense where flx_flat_auto_id = {0} and flx_flr_auto_id = {1} and flx_inv_auto_id <= -1 and flx_type = {2}", pFlatAutoID, pFloorPlanAutoID, (int)pContractExpenseType);
            if (Common.DBController.ExecuteQuery(_Sql))
            {
                String _SqlInsert = @"INSERT INTO [FloorPlanExpense]
                                               ([flx_flat_auto_id]
                                               ,[flx_flr_auto_id]
                                               ,[flx_datetime]
                                               ,[flx_enddatetime]
                                               ,[flx_price]
                                               ,[flx_inv_auto_id]
                                               ,[flx_type]
                                               ,[flx_remark])
                                         VALUES
                                               (@1
                                               ,@2
                                               ,@3
                                               ,@4
                                               ,@5
                                               ,@6
                                               ,@7
                                               ,@8)";
                DateTime _ENd;
                // Each period starts where the previous one ended, and a period is inserted as
                // long as its start is on or before pEndDate. The last period can therefore run
                // past pEndDate. Monthly from day 1 to day 15 two months later gives three
                // periods, the third ending on its month's last day. pInterval has to be at least
                // 1, or _Start never moves forward.
                for (DateTime _Start = pStartDate; _Start <= pEndDate; _Start = _ENd)
                {
                    // Looks for an invoiced row whose start equals this period's date, returning
                    // -1 when none exists.
                    int _Index = _View.Find(_Start.Date);
                    switch (pType)
                    {
                        case PaidType.Daily:
                            _ENd = _Start.AddDays(pInterval);
                            break;
                        // AddMonths clamps to shorter months: a start on the 31st moves to the
                        // 30th or 28th, and every later period keeps that earlier day.
                        case PaidType.Monthly:
                            _ENd = _Start.AddMonths(pInterval);
                            break;
                        case PaidType.Yearly:
                            _ENd = _Start.AddYears(pInterval);
                            break;
                        // Any other value, including the -1 SaveData passes when no paid type is
                        // set, is treated as daily.
                        default:
                            _ENd = _Start.AddDays(pInterval);
                            break;
                    }
                    if (_Index > -1)
                    {
                        //existed
                    }
                    else
                    {
                        CommandInfo _Command = new CommandInfo(_SqlInsert, IxraFen.Database.CommandType.ExecuteNonQuery, true);
                        _Command.AddParameter("@1", DbType.Int64, pFlatAutoID);
                        _Command.AddParameter("@2", DbType.Int64, pFloorPlanAutoID);
                        _Command.AddParameter("@3", DbType.DateTime, _Start.Date);
                        // The stored end is the day before the next period's start; monthly from
                        // the 1st gives the last day of that month.
                        _Command.AddParameter("@4", DbType.DateTime, _ENd.AddDays(-1));
                        _Command.AddParameter("@5", DbType.Decimal, pPrice);
                        // New rows get invoice id -1, which marks them as unpaid for this method,
                        // StopRent and RemoveFlatContract.
                        _Command.AddParameter("@6", DbType.Int64, -1);
                        _Command.AddParameter("@7", DbType.Int32, (int)pContractExpenseType);
                        _Command.AddParameter("@8", DbType.String, pRemark);
                        result = Common.DBController.Execute(_Command);
                        // Stops at the first failed insert and leaves the rows inserted before it
                        // in place.
                        if (!result) break;
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Saves the customer first, then inserts or updates the Flat row with 50 positional
        /// parameters, and then rebuilds the deposit and rent expense rows. Unit, size, price and
        /// ownership columns that the editor does not show are written as fixed empty values,
        /// zeros, -1 or 1. On success pFlatAutoID receives the flat id. The return value comes from
        /// the Flat command alone.
        /// </summary>
        public bool SaveData(String pKey, ref long pFlatAutoID)
        {
            String _Sql = "";
            long _CarAutoID = -1;
            long _OwnerAutoID = -1;

            // The insert lists all 50 columns. The update further down sets @1 to @36 and @39 to
            // @50, leaves out flat_base_auto_id and flat_type, and uses @0 as the row id.
            if (_FlatAutoID == -1)
            {
                _Sql = @"INSERT INTO [Flat]
                           ([flat_blg_auto_id]
                           ,[flat_code]
                           ,[flat_contract]
                           ,[flat_floor]
                           ,[flat_block]
                           ,[flat_number]
                           ,[flat_copy]
                           ,[flat_size1]
                           ,[flat_size2]
                           ,[flat_width]
                           ,[flat_lenght]
                           ,[flat_cus_auto_id]
                           ,[flat_company]
                           ,[flat_lst_auto_id]
                           ,[flat_startdate]
                           ,[flat_enddate]
                           ,[flat_balance]
                           ,[flat_autopay]
                           ,[flat_account]
                           ,[flat_maxlimit]
                           ,[flat_remark]
                           ,[flat_rental_size1]
                           ,[flat_manage_size1]
                           ,[flat_rental_size2]
                           ,[flat_manage_size2]
                           ,[flat_rental_price]
                           ,[flat_manage_price]
                           ,[flat_electric_price]
                           ,[flat_water_price]
                           ,[flat_lastupdate]
                           ,[flat_usr_auto_id]
                           ,[flat_timestamp]
                            ,[flat_years]
                            ,[flat_increase]
                            ,[flat_enabled]
                            ,[flat_own_auto_id]
                            ,[flat_base_auto_id]
                            ,[flat_type]
                            ,[flat_fulladdress]
                            ,[flat_register_date]
                            ,[flat_audit_date]
                            ,[flat_mortgage_done]
                            ,[flat_paidtype]
                            ,[flat_flr_auto_id]
                            ,[flat_inv_auto_id]
                            ,[flat_deposit_auto_id]
                            ,[flat_date]
                            ,[flat_ref]
                            ,[flat_cot_auto_id]
                            ,[flat_source_auto_id])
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
                           ,@13
                           ,@14
                           ,@15
                           ,@16
                           ,@17
                           ,@18
                           ,@19
                           ,@20
                           ,@21
                           ,@22
                           ,@23
                           ,@24
                           ,@25
                           ,@26
                           ,@27
                           ,@28
                           ,@29
                           ,@30
                           ,@31
                           ,@32
                            ,@33
                            ,@34
                            ,@35
                            ,@36
                            ,@37
                            ,@38
                            ,@39
                            ,@40
                            ,@41
                            ,@42
                            ,@43
                            ,@44
                            ,@45
                            ,@46
                            ,@47
                            ,@48
                            ,@49
                            ,@50)";

            }
            else
            {
                _Sql = @"UPDATE [Flat]
                           SET [flat_blg_auto_id] = @1
                              ,[flat_code] = @2
                              ,[flat_contract] = @3
                              ,[flat_floor] = @4
                              ,[flat_block] = @5
                              ,[flat_number] = @6
                              ,[flat_copy] = @7
                              ,[flat_size1] = @8
                              ,[flat_size2] = @9
                              ,[flat_width] = @10
                              ,[flat_lenght] = @11
                              ,[flat_cus_auto_id] = @12
                              ,[flat_company] = @13
                              ,[flat_lst_auto_id] = @14
                              ,[flat_startdate] = @15
                              ,[flat_enddate] = @16
                              ,[flat_balance] = @17
                              ,[flat_autopay] = @18
                              ,[flat_account] = @19
                              ,[flat_maxlimit] = @20
                              ,[flat_remark] = @21
                              ,[flat_rental_size1] = @22
                              ,[flat_manage_size1] = @23
                              ,[flat_rental_size2] = @24
                              ,[flat_manage_size2] = @25
                              ,[flat_rental_price] = @26
                              ,[flat_manage_price] = @27
                              ,[flat_electric_price] = @28
                              ,[flat_water_price] = @29
                              ,[flat_lastupdate] = @30
                              ,[flat_usr_auto_id] = @31
                              ,[flat_timestamp] = @32
                                ,[flat_years] = @33
                                ,[flat_increase] = @34
                                ,[flat_enabled] = @35
                                ,[flat_own_auto_id] = @36
                                ,[flat_fulladdress] = @39
                                ,[flat_register_date] = @40
                                ,[flat_audit_date] = @41
                                ,[flat_mortgage_done] = @42
                                ,[flat_paidtype] = @43
                                ,[flat_flr_auto_id] = @44
                                ,[flat_inv_auto_id] = @45
                                ,[flat_deposit_auto_id] = @46
                                ,[flat_date] = @47
                                ,[flat_ref] = @48
                                ,[flat_cot_auto_id] = @49
                                ,[flat_source_auto_id] = @50
                            WHERE _auto_id = @0";
            }
            // The three branches choose the id handed to SaveCustomer: a customer picked with
            // search comes first, then -1 for a new contract, then the customer stored on the
            // loaded contract row.
            long _CustomerAuto = -1;
            if (_SelectedCustomerAutoID > -1)
            {
                _CustomerAuto = SaveCustomer(_SelectedCustomerAutoID);
            }
            else if (_FlatAutoID == -1)
            {
                _CustomerAuto = SaveCustomer(-1);
            }
            else
            {
                _CustomerAuto = SaveCustomer(Convert.ToInt64(CurrentDataRow["flat_cus_auto_id"]));
            }
            // -1 means the customer was not saved, so nothing is written to Flat and no expense
            // rows change.
            if (_CustomerAuto == -1)
            {
                Common.ShowMessage("請選擇會員資料！", IxraFen.General.Message.MessageType.Error);
                return false;
            }
            // A new contract gets its final number from Common.GetContractCode(false, false) only
            // after the customer is saved, replacing the code ClearData displayed.
            if (_FlatAutoID == -1) aContract.Text = Common.GetContractCode(false, false);
            // IsValid rejects a null selection, so through the save button _PaidType normally
            // holds 1, 2 or 3; -1 remains only when SaveData is called without it.
            int _PaidType = -1;
            if (aPaidType.SelectedValue != null)
            {
                _PaidType = Convert.ToInt32(aPaidType.SelectedValue);
            }
            // The third argument is true only for the insert, which is the only case where
            // ResultAutoID is read afterwards.
            CommandInfo _Command = new CommandInfo(_Sql, IxraFen.Database.CommandType.ExecuteNonQuery, _FlatAutoID == -1);
            // @0 appears only in the UPDATE's WHERE clause; the insert text does not refer to it.
            _Command.AddParameter("@0", DbType.Int64, _FlatAutoID);
            _Command.AddParameter("@1", DbType.Int64, -1);
            _Command.AddParameter("@2", DbType.String, pKey);
            _Command.AddParameter("@3", DbType.String, aContract.Text);
            _Command.AddParameter("@4", DbType.String, "");
            _Command.AddParameter("@5", DbType.String, "");
            _Command.AddParameter("@6", DbType.String, "");
            _Command.AddParameter("@7", DbType.Decimal, 0);
            _Command.AddParameter("@8", DbType.Decimal, 0);
            _Command.AddParameter("@9", DbType.Decimal, 0);
            _Command.AddParameter("@10", DbType.Decimal, 0);
            _Command.AddParameter("@11", DbType.Decimal, 0);

            _Command.AddParameter("@12", DbType.Int64, _CustomerAuto);
            _Command.AddParameter("@13", DbType.String, "");
            _Command.AddParameter("@14", DbType.Int64, -1);
            _Command.AddParameter("@15", DbType.DateTime, aStartDate.Value.Date);
            _Command.AddParameter("@16", DbType.DateTime, aEndDate.Value.Date);
            _Command.AddParameter("@17", DbType.Decimal, 0);
            _Command.AddParameter("@18", DbType.Int32, 0);
            _Command.AddParameter("@19", DbType.String, "");
            _Command.AddParameter("@20", DbType.Decimal, 0);
            _Command.AddParameter("@21", DbType.String, aRemark.Text);

            // Rent and deposit come from the number inputs' GetValue, not from the formatted
            // display text.
            _Command.AddParameter("@22", DbType.Decimal, aRent.GetValue());
            _Command.AddParameter("@23", DbType.Decimal, aDeposit.GetValue());
            _Command.AddParameter("@24", DbType.Decimal, 0);
            _Command.AddParameter("@25", DbType.Decimal, 0);
            _Command.AddParameter("@26", DbType.Decimal, 0);
            _Command.AddParameter("@27", DbType.Decimal, 0);
            _Command.AddParameter("@28", DbType.Decimal, 0);
            _Command.AddParameter("@29", DbType.Decimal, 0);
            _Command.AddParameter("@30", DbType.DateTime, Common.DBController.GetSystemDateTime());
            _Command.AddParameter("@31", DbType.Int64, Common.LoginUser.ID);
            _Command.AddParameter("@32", DbType.DateTime, Common.DBController.GetSystemDateTime());
            _Command.AddParameter("@33", DbType.Decimal, 1);
            _Command.AddParameter("@34", DbType.Decimal, 1);
            _Command.AddParameter("@35", DbType.Int32, 1);
            _Command.AddParameter("@36", DbType.Int64, _OwnerAutoID);
            _Command.AddParameter("@37", DbType.Int64, _CarAutoID);
            _Command.AddParameter("@38", DbType.Int32, 1);
            _Command.AddParameter("@39", DbType.String, "");
            _Command.AddParameter("@40", DbType.DateTime, DBNull.Value);
            _Command.AddParameter("@41", DbType.DateTime, DBNull.Value);
            _Command.AddParameter("@42", DbType.Int32, 0);
            _Command.AddParameter("@43", DbType.Int32, _PaidType);
            _Command.AddParameter("@44", DbType.Int64, _FloorPlanAutoID);
            _Command.AddParameter("@45", DbType.Int64, _CarAutoID);
            _Command.AddParameter("@46", DbType.Int64, _OwnerAutoID);
            _Command.AddParameter("@47", DbType.DateTime, aDate.Value.Date);
            _Command.AddParameter("@48", DbType.String, aRef.Text);
            // Reads the selected contract type id, or -1 when nothing is selected; the blank row
            // at the top also carries -1.
            long _ContractTypeID = Common.GetComboID(aContractType, -1);
            _Command.AddParameter("@49", DbType.Int64, _ContractTypeID);
            _Command.AddParameter("@50", DbType.Int64, aSource.GetValue(-1));
            bool _Result = Common.DBController.Execute(_Command);
            if (_Result)
            {
                // A new contract takes its generated id here, so the expense rows and the caller
                // both receive the real id.
                if (_FlatAutoID == -1) _FlatAutoID = _Command.ResultAutoID;
                // save deposit record
                SaveFloorPlanExpense(_FlatAutoID, _FloorPlanAutoID, aStartDate.Value.Date, aStartDate.Value.Date, aDeposit.GetValue(), aRemark.Text, (PaidType)_PaidType, 1, ContractExpenseType.Deposit);
                // save rent record
                SaveFloorPlanExpense(_FlatAutoID, _FloorPlanAutoID, aStartDate.Value.Date, aEndDate.Value.Date, aRent.GetValue(), aRemark.Text, (PaidType)_PaidType, 1, ContractExpenseType.Rent);
                // pFlatAutoID is written only on success, so a failed save leaves the caller's
                // value as it was.
                pFlatAutoID = _FlatAutoID;
            }
            return _Result;
        }

        /// <summary>
        /// Saves the customer editor's contents and returns the resulting customer id, or -1 when
        /// the editor's SaveData fails. After a successful save it links a downloaded web
        /// registration to that customer when WebCustomerAutoID is above 0. WebCustomerAutoID is
        /// reset to -1 every time, so a later save does not link it again.
        /// </summary>
        private long SaveCustomer(long pCustomerID)
        {
            long _Result = -1;
            if (aCustomer.SaveData(ref _Result))
            {
                if (aCustomer.WebCustomerAutoID > 0)
                {
                    WebCustomer.SaveCustomer(aCustomer.WebCustomerAutoID, _Result);
                }
            }
            aCustomer.WebCustomerAutoID = -1;
            return _Result;
        }

        /// <summary>
        /// Picks a customer from the selection listing and shows it read-only; the stored id makes
        /// SaveData save under that customer. Cancelling the listing returns null and changes
        /// nothing.
        /// </summary>
        private void aSearch_Click(object sender, EventArgs e)
        {
            DataRow dr = CustomerEdit.OnShowSelectionListing("選擇會員");
            if (dr != null)
            {
                _SelectedCustomerAutoID = Convert.ToInt64(dr["_auto_id"]);
                LoadCustomer(_SelectedCustomerAutoID);
            }
        }

        private void aClearCustomer_Click(object sender, EventArgs e)
        {
            _SelectedCustomerAutoID = -1;
            ClearCustomer();
        }

        /// <summary>
        /// Opens a contract search dialog and returns the row the user picks, or null when the
        /// dialog closes without one. pType chooses between the flat and car search panels, their
        /// filters and their grid columns. Every search rebuilds the WHERE clause from the active
        /// panel and reloads the grid; clicking a row closes the dialog with OK.
        /// </summary>
        public static DataRow OnShowSearchListing(String pCode, String pContract, EventType pType)
        {
            DataRow _Result = null;
            FlatSearchPanel _Search = new FlatSearchPanel();
            _Search.LoadOwner(pType);
            FlatCarSearchPanel _SearchCar = new FlatCarSearchPanel();
            _SearchCar.LoadOwner(pType);
            _Search.Status = "1";
            _Search.Code = pCode;
            _Search.Contract = pContract;
            _SearchCar.Code = pCode;
            _Search.ShowCustomerPanel();
            grid _Grid = new grid();
            _Search.OnSearch += delegate (object sender2, EventArgs e2)
            {
                _Grid.ReloadData();
            };
            _SearchCar.OnSearch += delegate (object sender2, EventArgs e2)
            {
                _Grid.ReloadData();
            };
            _Grid.ReloadDataRequest += delegate (object sender2, EventArgs e2)
            {
                String _Where = "";
                List<String> _QB = new List<string>();
                // The flat_type condition is always added, so _QB is never empty and the query
                // always gets a WHERE clause.
                _QB.Add(String.Format(" Flat.flat_type = {0}", (int)pType));
                if (pType == EventType.Flat)
                {
                    if (_Search.AreaAutoID != -1) _QB.Add(String.Format(" FloorPlan.flr_blg_auto_id = '{0}' ", _Search.AreaAutoID));
                    if (!String.IsNullOrEmpty(_Search.Floor)) _QB.Add(String.Format(" FloorPlan.flr_floor = '{0}' ", Common.ReplaceSqlQuote(_Search.Floor)));
                    if (!String.IsNullOrEmpty(_Search.Block)) _QB.Add(String.Format(" Flat.flat_block = '{0}' ", Common.ReplaceSqlQuote(_Search.Block)));
                    if (!String.IsNullOrEmpty(_Search.Number)) _QB.Add(String.Format(" FloorPlan.flr_block = '{0}' ", Common.ReplaceSqlQuote(_Search.Number)));
                    // Code and contract number match as prefixes: "A1" finds "A1" and "A10" but
                    // not "BA1". The customer name, phone and email filters match anywhere in the
                    // text.
                    if (!String.IsNullOrEmpty(_Search.Code)) _QB.Add(String.Format(" Flat.flat_code like '{0}%' ", Common.ReplaceSqlQuote(_Search.Code)));
                    if (!String.IsNullOrEmpty(_Search.Contract)) _QB.Add(String.Format(" Flat.flat_contract like '{0}%' ", Common.ReplaceSqlQuote(_Search.Contract)));
                    if (_Search.OwnerAutoID != -1) _QB.Add(String.Format(" FloorPlan.flr_own_auto_id = '{0}' ", _Search.OwnerAutoID));
                    if (!String.IsNullOrEmpty(_Search.CustomerName)) _QB.Add(String.Format(" cus_name like '%{0}%' ", Common.ReplaceSqlQuote(_Search.CustomerName)));
                    if (!String.IsNullOrEmpty(_Search.CustomerTel)) _QB.Add(String.Format(" cus_tel like '%{0}%' ", Common.ReplaceSqlQuote(_Search.CustomerTel)));
                    if (!String.IsNullOrEmpty(_Search.CustomerEmail)) _QB.Add(String.Format(" cus_email like '%{0}%' ", Common.ReplaceSqlQuote(_Search.CustomerEmail)));
                }
                else if (pType == EventType.Car)
                {
                    if (!String.IsNullOrEmpty(_SearchCar.Code)) _QB.Add(String.Format(" Flat.flat_code like '{0}%' ", Common.ReplaceSqlQuote(_SearchCar.Code)));
                    if (_SearchCar.OwnerAutoID != -1) _QB.Add(String.Format(" Flat.flat_own_auto_id = '{0}' ", _SearchCar.OwnerAutoID));
                }
                if (_QB.Count > 0)
                {
                    _Where = " where " + String.Join(" and ", _QB.ToArray());
                }
                String _Sql = String.Format(@"select Flat.*, Building.blg_name, Building.blg_address, Listings.lst_name
                                                                , Customer.cus_name, Customer.cus_othername, Customer.cus_main_contact
                                                                , Customer.cus_tel, Customer.cus_email, Customer.cus_address, Customer.cus_remark
                                                                , Owner.own_name, Owner.own_contact, Owner.own_tel
                                                                , FloorPlan.flr_caption, FloorPlan.flr_address, FloorPlan.flr_floor, FloorPlan.flr_block
                                                                from [Flat]
                                                                inner join FloorPlan on FloorPlan._auto_id = Flat.flat_flr_auto_id
                                                                left join Customer on Flat.flat_cus_auto_id = Customer._auto_id
                                                                left join Listings on Flat.flat_lst_auto_id = Listings._auto_id
                                                                left join Building on FloorPlan.flr_blg_auto_id = Building._auto_id
                                                                left join Owner on FloorPlan.flr_own_auto_id = Owner._auto_id
                                                                {0}
                                                                order by flat_code desc", _Where);
                DataTable _Data = Common.DBController.Fill(_Sql);
                DataView _View = new DataView(_Data);
                _Grid.SetDataTable(_View);
            };
            // Loads the data before the columns are defined between StartAddColumn and
            // EndAddColumn.
            _Grid.ReloadData();
            _Grid.StartAddColumn();
            if (pType == EventType.Flat)
            {
                _Grid.AddColumn("編號", "flat_code", 80, null, DataGridViewContentAlignment.MiddleLeft);
                _Grid.AddColumn("租約號碼", "flat_contract", 100, null, DataGridViewContentAlignment.MiddleLeft);
                _Grid.AddColumn("日期", "flat_date", 100, typeof(DateTime), DataGridViewContentAlignment.MiddleCenter, "yyyy/MM/dd");
                _Grid.AddColumn("租約開始", "flat_startdate", 100, typeof(DateTime), DataGridViewContentAlignment.MiddleCenter, "yyyy/MM/dd");
                _Grid.AddColumn("租約結束", "flat_enddate", 100, typeof(DateTime), DataGridViewContentAlignment.MiddleCenter, "yyyy/MM/dd");
                _Grid.AddColumn("租金", "flat_rental_size1", 100, typeof(decimal), DataGridViewContentAlignment.MiddleRight, "n0");
                _Grid.AddColumn("會員名稱", "cus_name", 100, null, DataGridViewContentAlignment.MiddleLeft);
                _Grid.AddColumn("會員電話", "cus_tel", 100, null, DataGridViewContentAlignment.MiddleLeft);
                _Grid.AddColumn("會員電郵", "cus_email", 100, null, DataGridViewContentAlignment.MiddleLeft);
                _Grid.AddColumn("迷你倉", "flr_caption", 100, null, DataGridViewContentAlignment.MiddleLeft);
                _Grid.AddColumn("大廈", "blg_name", 120, null, DataGridViewContentAlignment.MiddleLeft);
                _Grid.AddColumn("地址", "flr_address", 200, null, DataGridViewContentAlignment.MiddleLeft);
                _Grid.AddColumn("樓層", "flr_floor", 65, null, DataGridViewContentAlignment.MiddleLeft);
                _Grid.AddColumn("單位", "flr_block", 65, null, DataGridViewContentAlignment.MiddleLeft);
                _Grid.AddColumn("業主", "own_name", 120, null, DataGridViewContentAlignment.MiddleLeft);
            }
            else if (pType == EventType.Car)
            {
                _Grid.AddColumn("車牌", "flat_code", 100, null, DataGridViewContentAlignment.MiddleLeft);
                _Grid.AddColumn("車主", "own_name", 120, null, DataGridViewContentAlignment.MiddleLeft);
                _Grid.AddColumn("聯絡人", "own_contact", 120, null, DataGridViewContentAlignment.MiddleLeft);
                _Grid.AddColumn("電話", "own_tel", 120, null, DataGridViewContentAlignment.MiddleLeft);
            }
            _Grid.EndAddColumn();
            _Grid.DataRowClicked += delegate (object sender2, EventArgs e2)
            {
                // Clicking a row closes the hosting dialog with OK, and the row is then read with
                // GetDataRow once ShowDialog returns.
                if (_Grid.GetDataRow() != null)
                {
                    ((Form)_Grid.FindForm()).DialogResult = DialogResult.OK;
                }
            };

            // Runs after the first ReloadData, so the first query has already used pCode and
            // pContract.
            _Search.ClearData();
            _SearchCar.ClearData();
            using (editform _ListForm = new editform())
            {
                _ListForm.ButtonPanelDockStyle = DockStyle.Top;
                _ListForm.Width = 1000;
                _ListForm.Height = 600;
                _ListForm.Text = "租約列表";
                _ListForm.HideButtonPanel();
                _ListForm.AddButton("說明", "help", Keys.F1, true, null, null, true, "");
                _ListForm.AddButton("關閉", "cancel", Keys.F12, true, delegate (object sender2, ButtonClickArgs e2)
                {
                    _ListForm.Close();
                }, null, true, "");
                _ListForm.RefreshButton();
                _ListForm.AddContent(_Grid, false);
                // Only the panel that matches pType is shown, and that same panel supplies the
                // filters when the grid reloads.
                if (pType == EventType.Flat) _ListForm.AddSearch(_Search);
                else if (pType == EventType.Car) _ListForm.AddSearch(_SearchCar);
                if (_ListForm.ShowDialog() == DialogResult.OK)
                {
                    _Result = _Grid.GetDataRow();
                }
            }
            return _Result;
        }

        /// <summary>
        /// Fills the bottom combo with the other contracts that share unit code pCode, showing how
        /// many of each contract's FloorPlanExpense rows are paid out of the total. Two grouped
        /// queries count all rows and the rows with an invoice id above 0. Both use an inner join,
        /// so a contract with no expense rows at all is not counted or listed.
        /// </summary>
        public void LoadContractList(String pCode, long pAutoID = -1)
        {
            DataTable _DataTotal = Common.DBController.Fill(String.Format(@"select Flat._auto_id, Flat.flat_code, Flat.flat_startdate, Flat.flat_enddate, flat_contract, isnull(count(FloorPlanExpense._auto_id),0) as total
                                                                                from Flat
                                                                                inner join FloorPlanExpense on FloorPlanExpense.flx_flat_auto_id = Flat._auto_id
	                                                                            where Flat.flat_code = '{0}'
                                                                                group by Flat._auto_id, Flat.flat_code, Flat.flat_startdate, Flat.flat_enddate, flat_contract
                                                                                order by Flat._auto_id, Flat.flat_code, Flat.flat_startdate desc, Flat.flat_enddate, flat_contract
	                                                                            ", Common.ReplaceSqlQuote(pCode)));
            // DefaultValue 0 is set on both count columns before the tables are combined.
            _DataTotal.Columns["total"].DefaultValue = 0;
            DataTable _DataPaid = Common.DBController.Fill(String.Format(@"select Flat._auto_id, Flat.flat_code, Flat.flat_startdate, Flat.flat_enddate, flat_contract, isnull(count(FloorPlanExpense._auto_id),0) as paid
                                                                                from Flat
                                                                                inner join FloorPlanExpense on FloorPlanExpense.flx_flat_auto_id = Flat._auto_id
	                                                                            where Flat.flat_code = '{0}' and flx_inv_auto_id > 0
                                                                                group by Flat._auto_id, Flat.flat_code, Flat.flat_startdate, Flat.flat_enddate, flat_contract
                                                                                order by Flat._auto_id, Flat.flat_code, Flat.flat_startdate desc, Flat.flat_enddate, flat_contract
	                                                                            ", Common.ReplaceSqlQuote(pCode)));
            _DataPaid.Columns["paid"].DefaultValue = 0;
            // The primary key on _auto_id lets Merge match each paid row to its total row by flat
            // id and add the paid column to _DataTotal.
            _DataTotal.Constraints.Add("_auto_id", _DataTotal.Columns["_auto_id"], true);
            _DataTotal.Merge(_DataPaid);
            _DataTotal.Columns.Add("display", typeof(String));
            foreach (DataRow dr in _DataTotal.Rows)
            {
                // Each item reads "code - contract - start - end (paid/total)"; a contract with 2
                // of 12 rows invoiced ends in "(2/12)".
                dr["display"] = String.Format("{0} - {1} - {2} - {3} ({4:n0}/{5:n0})", dr["flat_code"].ToString(), dr["flat_contract"].ToString(), Convert.ToDateTime(dr["flat_startdate"]).ToString("yyyy/MM/dd"), Convert.ToDateTime(dr["flat_enddate"]).ToString("yyyy/MM/dd"), dr["paid"], dr["total"]);
            }
            DataView _View = new DataView(_DataTotal);
            // Newest start date first.
            _View.Sort = "flat_startdate desc";
            if (pAutoID > 0)
            {
                // Leaves out the contract currently being edited; the filter applies only to ids
                // above 0.
                _View.RowFilter = "_auto_id <> " + pAutoID.ToString();
            }
            aContactList.DataSource = _View;
            aContactList.DisplayMember = "display";
            aContactList.ValueMember = "_auto_id";
            // When nothing is left to show, a placeholder row with id -1 is added to the table
            // behind the view and the view button is hidden. aLoadContract_Click would also ignore
            // the -1 id because it needs an id above 0.
            if (_View.Count <= 0)
            {
                _DataTotal.Rows.Add(-1, "", DateTime.Today, DateTime.Today, "", 0, 0, "[沒有其他租約]");
                aLoadContract.Visible = false;
            }
        }

        /// <summary>
        /// Opens the contract management list: a search panel with date, unit and customer filters,
        /// a grid of Flat rows with customer, type and source names, and buttons to edit, pay,
        /// print, stop or cancel the selected contract. Editing opens ShowEditForm with the
        /// database date captured when the list opened, and reloads the grid when that form returns
        /// true.
        /// </summary>
        public static void OnShowListing(object sender, ButtonClickArgs e, EventType pType)
        {
            InvoiceSearchPanel _Search = new InvoiceSearchPanel();
            DateTime _CurrentDate = Common.DBController.GetSystemDateTime().Date;
            _Search.LoadOwner(pType);
            _Search.AddAllDate();
            if (pType == EventType.Car) _Search.ShowCarGroup();
            _Search.HideReceiptCode();
            _Search.ShowCustomerGroup(true);
            grid _Grid = new grid();
            _Search.OnSearch += delegate (object sender2, EventArgs e2)
            {
                _Grid.ReloadData();
            };
            _Grid.ReloadDataRequest += delegate (object sender2, EventArgs e2)
            {
                String _Where = "";
                List<String> _QB = new List<string>();
                _QB.Add(String.Format(" Flat.flat_type = {0}", (int)pType));
                if (pType == EventType.Flat)
                {
                    if (_Search.AreaAutoID != -1) _QB.Add(String.Format(" FloorPlan.flr_blg_auto_id = '{0}' ", _Search.AreaAutoID));
                    if (!String.IsNullOrEmpty(_Search.Floor)) _QB.Add(String.Format(" FloorPlan.flr_floor = '{0}' ", Common.ReplaceSqlQuote(_Search.Floor)));
                    if (!String.IsNullOrEmpty(_Search.Block)) _QB.Add(String.Format(" Flat.flat_block = '{0}' ", Common.ReplaceSqlQuote(_Search.Block)));
                    if (!String.IsNullOrEmpty(_Search.Number)) _QB.Add(String.Format(" FloorPlan.flr_block = '{0}' ", Common.ReplaceSqlQuote(_Search.Number)));
                    // Here code, contract number and smart card reference match anywhere in the
                    // text, unlike the prefix match in OnShowSearchListing.
                    if (!String.IsNullOrEmpty(_Search.Code)) _QB.Add(String.Format(" Flat.flat_code like '%{0}%' ", Common.ReplaceSqlQuote(_Search.Code)));
                    if (!String.IsNullOrEmpty(_Search.Contract)) _QB.Add(String.Format(" Flat.flat_contract like '%{0}%' ", Common.ReplaceSqlQuote(_Search.Contract)));
                    if (!String.IsNullOrEmpty(_Search.RefNo)) _QB.Add(String.Format(" Flat.flat_ref like '%{0}%' ", Common.ReplaceSqlQuote(_Search.RefNo)));
                    if (_Search.SourceAutoID > -1) _QB.Add(String.Format(" Flat.flat_source_auto_id = {0} ", _Search.SourceAutoID));
                    if (!String.IsNullOrEmpty(_Search.CustomerCode)) _QB.Add(String.Format(" cus_code like '%{0}%' ", Common.ReplaceSqlQuote(_Search.CustomerCode)));
                    if (!String.IsNullOrEmpty(_Search.CustomerName)) _QB.Add(String.Format(" cus_name like '%{0}%' ", Common.ReplaceSqlQuote(_Search.CustomerName)));
                    if (!String.IsNullOrEmpty(_Search.CustomerTel)) _QB.Add(String.Format(" cus_tel like '%{0}%' ", Common.ReplaceSqlQuote(_Search.CustomerTel)));
                    if (!String.IsNullOrEmpty(_Search.CustomerEmail)) _QB.Add(String.Format(" cus_email like '%{0}%' ", Common.ReplaceSqlQuote(_Search.CustomerEmail)));
                }
                else if (pType == EventType.Car)
                {
                    if (!String.IsNullOrEmpty(_Search.Code3)) _QB.Add(String.Format(" Flat.flat_code like '{0}%' ", Common.ReplaceSqlQuote(_Search.Code3)));
                    if (_Search.OwnerAutoID3 != -1) _QB.Add(String.Format(" Flat.flat_own_auto_id = '{0}' ", _Search.OwnerAutoID3));
                }
                DateTime _Start;
                DateTime _End;
                bool _AllDate = false;
                // Year -1 sets _AllDate, and then no flat_date condition is added, so the custom
                // date range below applies only when a year is chosen.
                if (_Search.Year == -1)
                {
                    _AllDate = true;
                    _Start = new DateTime(DateTime.Today.Year, 1, 1);
                    _End = new DateTime(DateTime.Today.Year, 12, 31);
                }
                else if (_Search.Month == -1)
                {
                    // A year with month -1 covers the whole year, from the 1st of January up to,
                    // but not including, the 1st of January after it.
                    _Start = new DateTime(_Search.Year, 1, 1);
                    _End = _Start.AddYears(1);
                }
                else
                {
                    // With a year and month 3, the range starts on the 1st of March and ends
                    // before the 1st of April.
                    _Start = new DateTime(_Search.Year, _Search.Month, 1);
                    _End = _Start.AddMonths(1);
                }
                if (_Search.IsUseDateRange)
                {
                    _Start = _Search.DateRange.StartDate.Date;
                    // One day is added to the end because the condition uses <, so the chosen end
                    // date is still included.
                    _End = _Search.DateRange.EndDate.Date.AddDays(1);
                }
                if (!_AllDate)
                {
                    _QB.Add(String.Format(" flat_date >= '{0}' and flat_date < '{1}'", _Start.ToString("yyyy/MM/dd"), _End.ToString("yyyy/MM/dd")));
                }
                if (_QB.Count > 0)
                {
                    // The query already has where 1=1, so the conditions are joined with a leading
                    // and.
                    _Where = " and " + String.Join(" and ", _QB.ToArray());
                }
                String _Sql = String.Format(@"select Flat.*, Customer.cus_name, Customer.cus_tel, Customer.cus_email, Customer.cus_remark
                                                                , Building.blg_name, Building.blg_address
                                                                , Owner.own_name, Owner.own_contact, Owner.own_tel
                                                                , FloorPlan.flr_caption, FloorPlan.flr_address, FloorPlan.flr_floor, FloorPlan.flr_block
                                                                , ContractType.cot_name
                                                                , Source.lst_name as source_name
                                                                from Flat
                                                                inner join [FloorPlan] on FloorPlan._auto_id = Flat.flat_flr_auto_id
                                                                left join [Building] on Building._auto_id = FloorPlan.flr_blg_auto_id
                                                                left join [Owner] on [Owner]._auto_id = FloorPlan.flr_own_auto_id
                                                                left join Customer on Customer._auto_id = Flat.flat_cus_auto_id
                                                                left join [ContractType] on ContractType._auto_id = Flat.flat_cot_auto_id
                                                                left join Listings Source on Source._auto_id = Flat.flat_source_auto_id
                                                                where 1=1
                                                                {0}
                                                                order by blg_name, flr_caption, flat_code desc, flat_contract", _Where);
                DataTable _Data = Common.DBController.Fill(_Sql);
                DataView _View = new DataView(_Data);
                _Grid.SetDataTable(_View);
            };
            _Grid.ReloadData();
            _Grid.StartAddColumn();
            if (pType == EventType.Flat)
            {
                _Grid.AddColumn("編號", "flat_code", 80, null, DataGridViewContentAlignment.MiddleLeft);
                _Grid.AddColumn("租約號碼", "flat_contract", 100, null, DataGridViewContentAlignment.MiddleLeft);
                _Grid.AddColumn("日期", "flat_date", 100, typeof(DateTime), DataGridViewContentAlignment.MiddleCenter, "yyyy/MM/dd");
                _Grid.AddColumn("租約開始", "flat_startdate", 100, typeof(DateTime), DataGridViewContentAlignment.MiddleCenter, "yyyy/MM/dd");
                _Grid.AddColumn("租約結束", "flat_enddate", 100, typeof(DateTime), DataGridViewContentAlignment.MiddleCenter, "yyyy/MM/dd");
                _Grid.AddColumn("租金", "flat_rental_size1", 100, typeof(decimal), DataGridViewContentAlignment.MiddleRight, "n0");
                _Grid.AddColumn("類別", "cot_name", 100, null, DataGridViewContentAlignment.MiddleLeft);
                _Grid.AddColumn("智能卡", "flat_ref", 150, null, DataGridViewContentAlignment.MiddleLeft);
                _Grid.AddColumn("租約來源", "source_name", 100, null, DataGridViewContentAlignment.MiddleLeft);
                _Grid.AddColumn("會員名稱", "cus_name", 100, null, DataGridViewContentAlignment.MiddleLeft);
                _Grid.AddColumn("會員電話", "cus_tel", 100, null, DataGridViewContentAlignment.MiddleLeft);
                _Grid.AddColumn("會員電郵", "cus_email", 100, null, DataGridViewContentAlignment.MiddleLeft);
                _Grid.AddColumn("會員備註", "cus_remark", 200, null, DataGridViewContentAlignment.MiddleLeft);
                _Grid.AddColumn("租約備註", "flat_remark", 200, null, DataGridViewContentAlignment.MiddleLeft);
            }
            else if (pType == EventType.Car)
            {
                _Grid.AddColumn("車牌", "flat_code", 100, null, DataGridViewContentAlignment.MiddleLeft);
                _Grid.AddColumn("車主", "own_name", 120, null, DataGridViewContentAlignment.MiddleLeft);
                _Grid.AddColumn("聯絡人", "own_contact", 120, null, DataGridViewContentAlignment.MiddleLeft);
                _Grid.AddColumn("電話", "own_tel", 120, null, DataGridViewContentAlignment.MiddleLeft);
            }
            _Grid.EndAddColumn();
            _Grid.DataRowClicked += delegate (object sender2, EventArgs e2)
            {
                // Without the contract-edit permission, clicking a row does nothing.
                if (!Common.CheckUserKey("contract-edit")) return;
                if (_Grid.GetDataRow() != null)
                {
                    DataRow dr = _Grid.GetDataRow();
                    if (dr != null)
                    {
                        long _GetFlatAutoID = Convert.ToInt64(dr["_auto_id"]);
                        long _GetFloorPlanAutoID = Convert.ToInt64(dr["flat_flr_auto_id"]);
                        String _Key = dr["flat_code"].ToString();
                        if (ShowEditForm(_GetFloorPlanAutoID, _Key, _GetFlatAutoID, _CurrentDate, -1))
                        {
                            _Grid.ReloadData();
                        }
                    }
                }
            };
            // This list uses rental.General.EditForm and adds a caption label, whereas the other
            // dialogs use editform.
            using (rental.General.EditForm _ListForm = new rental.General.EditForm())
            {
                _ListForm.ButtonPanelDockStyle = DockStyle.Top;
                _ListForm.Width = 1000;
                _ListForm.Height = 600;
                _ListForm.Text = "合約管理";
                _ListForm.AddButton("更改", "edit", Keys.F3, true, delegate (object sender2, ButtonClickArgs e2)
                {
                    DataRow dr = _Grid.GetDataRow();
                    if (dr != null)
                    {
                        long _GetFlatAutoID = Convert.ToInt64(dr["_auto_id"]);
                        long _GetFloorPlanAutoID = Convert.ToInt64(dr["flat_flr_auto_id"]);
                        String _Key = dr["flat_code"].ToString();
                        if (ShowEditForm(_GetFloorPlanAutoID, _Key, _GetFlatAutoID, _CurrentDate, -1))
                        {
                            _Grid.ReloadData();
                        }
                    }
                }, null, Common.CheckUserKey("contract-edit"), "");
                String _EventName = EventType.Flat.ToString().ToLower();
                String _ControlKeyName = _EventName + "-group-2";
                _ListForm.AddButton("繳款", "money", Keys.F4, true, delegate (object sender2, ButtonClickArgs e2)
                {
                    DataRow dr = _Grid.GetDataRow();
                    if (dr != null)
                    {
                        long _GetFlatAutoID = Convert.ToInt64(dr["_auto_id"]);
                        bool _Answer = InvoiceEdit.ShowEditForm(null, 2, _GetFlatAutoID, EventType.Flat);
                        if (_Answer)
                        {
                        }
                    }
                }, null, Common.CheckUserKey(_ControlKeyName + "-pay-add-only"), "");
                _ListForm.AddButton("列印借用書", "print", Keys.F11, true, delegate (object sender2, ButtonClickArgs e2)
                {
                    DataRow dr = _Grid.GetDataRow();
                    if (dr != null)
                    {
                        long _GetFlatAutoID = Convert.ToInt64(dr["_auto_id"]);
                        Report.FlatContractReport.ShowReport(_GetFlatAutoID, true);
                    }
                }, null, Common.CheckUserKey("contract-print"), "");
                // Stopping or cancelling from here calls the static helpers with the selected
                // row's id; the grid is reloaded only through the search or the edit path.
                _ListForm.AddButton("停租", "setup", Keys.None, true, delegate (object sender2, ButtonClickArgs e2)
                {
                    DataRow dr = _Grid.GetDataRow();
                    if (dr != null)
                    {
                        long pInvoiceAutoID = Convert.ToInt64(dr["_auto_id"]);
                        DateTime pCurDate = Convert.ToDateTime(dr["flat_enddate"]);
                        StopRent(pCurDate, pInvoiceAutoID);
                    }
                }, null, Common.CheckUserKey("contract-stop"), "");
                _ListForm.AddButton("取消租約", "setup", Keys.None, true, delegate (object sender2, ButtonClickArgs e2)
                {
                    DataRow dr = _Grid.GetDataRow();
                    if (dr != null)
                    {
                        long tFlatAutoID = Convert.ToInt64(dr["_auto_id"]);
                        RemoveFlatContract(tFlatAutoID);
                    }
                }, null, Common.CheckUserKey("contract-cancel"), "");
                _ListForm.AddButton("說明", "help", Keys.F1, true, null, null, true, "");
                _ListForm.AddButton("關閉", "cancel", Keys.F12, true, delegate (object sender2, ButtonClickArgs e2)
                {
                    _ListForm.Close();
                }, null, true, "");
                _ListForm.AddLabel(_ListForm.Text, false);
                _ListForm.RefreshButton();
                _ListForm.AddContent(_Grid, false);
                _ListForm.AddSearch(_Search);
                _ListForm.ShowDialog();
            }
        }

        /// <summary>
        /// Ends a contract early. It asks for a last date, defaulting to pDate, and shows the
        /// contract details for confirmation. It then sets flat_enddate to that date and deletes
        /// the unpaid FloorPlanExpense and FlatExpense rows that start after it. Each step runs
        /// only if the one before succeeded. Returns true only when all three statements succeed; a
        /// missing contract, a cancelled dialog or a declined prompt gives false.
        /// </summary>
        public static bool StopRent(DateTime pDate, long pFlatAutoID)
        {
            bool _Result = false;
            bool _Abort = false;
            String _Sql = String.Format("select Flat.*, Customer.cus_name, Customer.cus_code  from Flat left join Customer on Flat.flat_cus_auto_id = Customer._auto_id where Flat._auto_id = {0}", pFlatAutoID);
            DataTable _Data = Common.DBController.Fill(_Sql);
            if (_Data.Rows.Count > 0)
            {
            }
            else
            {
                Common.ShowMessage("沒有此租約！", IxraFen.General.Message.MessageType.Error);
                _Abort = true;
            }
            if (!_Abort)
            {
                using (DateRangeForm dlg = new DateRangeForm())
                {
                    // Only one date is needed, so the range dialog hides its end date and uses
                    // StartDate as the new last day.
                    dlg.HideEndDate();
                    dlg.Caption = "租約最後日期:";
                    dlg.StartDate = pDate;
                    dlg.RefreshCaption();
                    if (dlg.ShowDialog() == DialogResult.OK)
                    {
                        // {0} is the chosen last date and appears twice in the text; {1} to {6}
                        // describe the customer, unit, contract and old period.
                        String _Message = String.Format("會員: {1} ({2})\r\n編號: {3}\r\n租約號碼: {4}\r\n租期: {5} - {6}\r\n\r\n停租日期後所有未付款的租金及費用將會刪除，租約最後日期會改為 {0} ，是否確定停租？\r\n\r\n租約最後日期: {0}", dlg.StartDate.ToString("yyyy/MM/dd")
                        , _Data.Rows[0]["cus_name"], _Data.Rows[0]["cus_code"]
                        , _Data.Rows[0]["flat_code"], _Data.Rows[0]["flat_contract"]
                        , Convert.ToDateTime(_Data.Rows[0]["flat_startdate"]).ToString("yyyy/MM/dd")
                        , Convert.ToDateTime(_Data.Rows[0]["flat_enddate"]).ToString("yyyy/MM/dd"));
                        if (Common.ShowMessage(_Message, IxraFen.General.Message.MessageType.Question) == DialogResult.OK)
                        {
                            _Result = Common.DBController.ExecuteQuery(String.Format("update [Flat] set flat_enddate = '{0}' where _auto_id = {1}", dlg.StartDate.ToString("yyyy/MM/dd"), pFlatAutoID));
                            if (_Result)
                            {
                                // Rows starting on or before the last date stay: with monthly
                                // periods from the 1st and a stop on the 15th, that month's row
                                // remains with its month-end end date and only later unpaid rows
                                // go.
                                _Result = Common.DBController.ExecuteQuery(String.Format("delete from FloorPlanExpense where flx_flat_auto_id = {0} and flx_inv_auto_id <= -1 and flx_datetime > '{1}'", pFlatAutoID, dlg.StartDate.ToString("yyyy/MM/dd")));
                                if (_Result)
                                {
                                    _Result = Common.DBController.ExecuteQuery(String.Format("delete from FlatExpense where exp_flat_auto_id = {0} and exp_inv_auto_id <= -1 and exp_date > '{1}'", pFlatAutoID, dlg.StartDate.ToString("yyyy/MM/dd")));
                                }
                            }
                        }
                    }
                }
            }
            return _Result;
        }

        /// <summary>
        /// Unlocks the loaded customer for editing without changing _SelectedCustomerAutoID, so the
        /// save still follows the same customer branch as before.
        /// </summary>
        private void aEditCustomer_Click(object sender, EventArgs e)
        {
            aCustomer.SetReadOnly(false);
            aEditCustomer.Visible = false;
        }

        /// <summary>
        /// Downloads a web registration into the customer editor, with a wait cursor on the hosting
        /// form; nothing happens when the control is not hosted.
        /// </summary>
        private void aLoadWeb_Click(object sender, EventArgs e)
        {
            if (this.FindForm() != null)
            {
                this.FindForm().Cursor = Cursors.WaitCursor;
                bool _Result = aCustomer.GetWebCustomer();
                if (!_Result)
                {
                    Common.ShowMessage("沒有新的會員登記！", IxraFen.General.Message.MessageType.Error);
                }
                else
                {
                    // A downloaded customer clears the picked id, so SaveData falls back to the
                    // new-contract or loaded-customer branch, and SaveCustomer links the
                    // registration through WebCustomerAutoID.
                    _SelectedCustomerAutoID = -1;
                    aCustomer.SetReadOnly(false);
                    aEditCustomer.Visible = false;
                }
                this.FindForm().Cursor = Cursors.Default;
            }
        }

        private void aPaidType_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Skips changes made by the constructor or LoadData, so only a user's choice reprices
            // the contract.
            if (_Loading) return;
            RefreshPaidTypePrice();
        }

        /// <summary>
        /// Replaces rent and deposit with the section price for the chosen paid type, or with 0
        /// when no price row exists. A section id of -1, as OnShowListing and aLoadContract_Click
        /// pass, matches only rows stored with section id -1.
        /// </summary>
        private void RefreshPaidTypePrice()
        {
            long _PaidType = Common.GetComboID(aPaidType, -1);
            String _Sql = String.Format("select * from FloorPlanSectionPrice where flp_fls_auto_id = {0} and flp_paid_type = {1}", _SectionAutoID, _PaidType);
            DataTable _Data = Common.DBController.Fill(_Sql);
            if (_Data.Rows.Count > 0)
            {
                // f0 formats with no decimals and no group separators.
                aRent.SetValue(_Data.Rows[0]["flp_price"].ToString(), "f0");
                aDeposit.SetValue(_Data.Rows[0]["flp_deposit"].ToString(), "f0");
            }
            else
            {
                aRent.SetValue("0", "f0");
                aDeposit.SetValue("0", "f0");
            }
        }

        /// <summary>
        /// Opens the contract chosen in the bottom combo in a nested editor, with edit buttons on
        /// and its own other-contracts strip hidden.
        /// </summary>
        private void aLoadContract_Click(object sender, EventArgs e)
        {
            DateTime _CurrentDate = Common.DBController.GetSystemDateTime().Date;
            long _AutoID = Common.GetComboID(aContactList, -1);
            // Only ids above 0 are loaded; this excludes the -1 placeholder row.
            if (_AutoID > 0)
            {
                String _Sql = String.Format(@"select Flat.*, Customer.cus_name
                                                                , Building.blg_name, Building.blg_address
                                                                , Owner.own_name, Owner.own_contact, Owner.own_tel
                                                                , FloorPlan.flr_caption, FloorPlan.flr_address, FloorPlan.flr_floor, FloorPlan.flr_block
                                                                from Flat
                                                                inner join [FloorPlan] on FloorPlan._auto_id = Flat.flat_flr_auto_id
                                                                left join [Building] on Building._auto_id = FloorPlan.flr_blg_auto_id
                                                                left join [Owner] on [Owner]._auto_id = FloorPlan.flr_own_auto_id
                                                                left join Customer on Customer._auto_id = Flat.flat_cus_auto_id
                                                                where Flat._auto_id = {0}
                                                                order by blg_name, flr_caption, flat_code desc, flat_contract", _AutoID);
                // The inner join to FloorPlan means a contract without a floor plan row is not
                // opened.
                DataTable _Data = Common.DBController.Fill(_Sql);
                if (_Data.Rows.Count > 0)
                {
                    long _GetFlatAutoID = Convert.ToInt64(_Data.Rows[0]["_auto_id"]);
                    long _GetFloorPlanAutoID = Convert.ToInt64(_Data.Rows[0]["flat_flr_auto_id"]);
                    String _Key = _Data.Rows[0]["flat_code"].ToString();
                    ShowEditForm(_GetFloorPlanAutoID, _Key, _GetFlatAutoID, _CurrentDate, -1, true, false, true);
                }
            }
        }
    }
}
