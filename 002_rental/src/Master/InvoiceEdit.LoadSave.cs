/*
 * Loads an invoice into the editing control and saves it back against an invoice id. The
 * constructor binds the method and bank lists and the payment and commission slots. LoadData fills
 * the fields from a stored Invoice row and then pulls in its charges, payments and commissions.
 * SaveExpense, SavePayment and SaveCommission write the grid and the slots to the invoice whose id
 * they are given. CustomerAutoID, FlatAutoID and GroupAutoID are shared state: SetCustomer,
 * LoadData and the customer search set them, and charge loading and saving read them. The static
 * AddExpense and UpdateExpense both get their FlatExpense values from ExpenseValues.
 */
using System;
using System.Data;
using System.Windows.Forms;
using rental.Master.DB;

namespace rental.Master
{
    public partial class InvoiceEdit : UserControl
    {
        /// <summary>
        /// The loaded Invoice row; null for a new invoice.
        /// </summary>
        public DataRow CurrentDataRow = null;
        /// <summary>
        /// -1 means no member is chosen. IsValid rejects any value of 0 or below, and SaveExpense
        /// files new lines under this id.
        /// </summary>
        public long CustomerAutoID = -1;
        /// <summary>
        /// RefreshFlat shows the flat field only when this is above 0. The value is also passed to
        /// aExpense.LoadData, so it must be set before charges are loaded.
        /// </summary>
        public long FlatAutoID = -1;
        /// <summary>
        /// Passed to Common.GetInvoiceCode and aExpense.LoadData. LoadData replaces it with the
        /// invoice's stored group.
        /// </summary>
        public long GroupAutoID = -1;
        /// <summary>
        /// LoadData sets this to true while it fills the fields and clears it before its final
        /// RefreshTotal.
        /// </summary>
        private bool _Loading = false;

        public InvoiceEdit()
        {
            InitializeComponent();

            // Every list starts with an empty row of id -1, which stands for "no choice" in the
            // payment slots and is stored as -1 for the invoice's method and bank.
            DataTable _Method = GetListing(ListingType.PayMethod);
            // Each control gets its own DataView over the shared table. Binding two controls to
            // the same view would give them one CurrencyManager, and picking in one would move the
            // other.
            aMethod.DataSource = new DataView(_Method);
            aMethod.DisplayMember = "lst_name";
            aMethod.ValueMember = "_auto_id";
            aBank.DataSource = new DataView(GetListing(ListingType.Bank));
            aBank.DisplayMember = "lst_name";
            aBank.ValueMember = "_auto_id";
            foreach (General.PaymentItemControl _Item in new General.PaymentItemControl[] { aPayment1, aPayment2, aPayment3, aPayment4, aPayment5, aPayment6 })
            {
                _Item.SearchVisible = false;
                // A fresh view for every slot lets all six slots hold different methods while
                // reading the same rows.
                _Item.InitList(new DataView(_Method), "lst_name", "_auto_id");
            }
            // The first slot takes the item total (aExpense_ItemChanged), so it starts on the first
            // payment method.
            if (_Method.Rows.Count > 1) aPayment1.ListAutoID = Convert.ToInt64(_Method.Rows[1]["_auto_id"]);
            // Commission slots name a coach picked through the search button, not from a list.
            foreach (General.PaymentItemControl _Item in new General.PaymentItemControl[] { aCommission1, aCommission2, aCommission3, aCommission4, aCommission5 })
            {
                _Item.ListEnabled = false;
            }
            // The default pay date is the date part of the database system time. LoadData
            // overrides it when the invoice has a stored pay date.
            aPaidDate.Value = Common.DBController.GetSystemDateTime().Date;
        }

        /// <summary>
        /// Reads one listing type, ordered by lst_index and then lst_name, and puts a blank row
        /// with id -1 at index 0. With three stored methods the table has four rows, and Rows[1] is
        /// the first real entry.
        /// </summary>
        private static DataTable GetListing(ListingType pType)
        {
            DataTable _Table = ParamQuery.Fill("select _auto_id, lst_name from [Listings] where lst_type = @0 order by lst_index, lst_name", (int)pType);
            DataRow _Row = _Table.NewRow();
            _Row["_auto_id"] = -1L;
            _Row["lst_name"] = "";
            _Table.Rows.InsertAt(_Row, 0);
            return _Table;
        }

        /// <summary>
        /// The preview depends on GroupAutoID, so the group has to be set before this is called.
        /// </summary>
        public void RefreshNewInvoiceCode()
        {
            // Only a preview: the code is taken for real when the invoice is inserted.
            aCode.Text = Common.GetInvoiceCode(GroupAutoID, true);
        }

        /// <summary>
        /// Shows the result of GetLastBalance in the price format. aFindCustomer_Click calls this
        /// before loading charges.
        /// </summary>
        public void RefreshOpenBalance()
        {
            aOpenBalance.SetValue(GetLastBalance().ToString(), Common.PriceFormat);
        }

        public void RefreshFlat()
        {
            // The text is cleared first, so an id with no Flat row leaves the field blank instead
            // of showing the previous code.
            aFlat.Text = "";
            if (FlatAutoID > 0)
            {
                DataTable _Table = ParamQuery.Fill("select flat_code from [Flat] where _auto_id = @0", FlatAutoID);
                if (_Table.Rows.Count > 0) aFlat.Text = _Table.Rows[0]["flat_code"].ToString();
            }
            // With no flat (id -1), both the field and its caption are hidden.
            aFlat.Visible = FlatAutoID > 0;
            aFlatCaption.Visible = aFlat.Visible;
        }

        public void DisableFlat()
        {
            aFlat.Enabled = false;
        }

        public void ShowCarPanel()
        {
            // Only the caption text changes; visibility still comes from RefreshFlat.
            aFlatCaption.Text = "車位:";
        }

        public void HideCostColumn()
        {
            aExpense.HideCostColumn();
        }

        public void RefreshTotal()
        {
            // A grid that has no data source yet leaves the total due unchanged. The payment and
            // commission captions are still refreshed on every call.
            if (aExpense.GetDataSource() != null)
                aTotalDue.SetValue(aExpense.GetTotalAmount().ToString(), Common.PriceFormat);
            RefreshTotalPayment();
            RefreshCommissionCaption();
        }

        public void SetCustomer(long pCustomerAutoID)
        {
            // The id is stored even if no Customer row matches. In that case both text fields stay
            // blank, and IsValid still passes any id above 0.
            CustomerAutoID = pCustomerAutoID;
            aCustomerCode.Text = "";
            aCustomerName.Text = "";
            DataTable _Table = ParamQuery.Fill("select cus_code, cus_name from [Customer] where _auto_id = @0", pCustomerAutoID);
            if (_Table.Rows.Count > 0)
            {
                aCustomerCode.Text = _Table.Rows[0]["cus_code"].ToString();
                aCustomerName.Text = _Table.Rows[0]["cus_name"].ToString();
            }
        }

        private void aFindCustomer_Click(object sender, EventArgs e)
        {
            // The selection dialog opens prefilled with the current code and name. A null row
            // means nothing was picked, and the member, balance and charges stay as they were.
            DataRow _Row = CustomerEdit.OnShowSelectionListing("選擇會員", aCustomerCode.Text, aCustomerName.Text, "", "", true);
            if (_Row != null)
            {
                SetCustomer(Convert.ToInt64(_Row["_auto_id"]));
                // The open balance comes first, because loading the charges prefills the first
                // payment with the total plus that balance. A new invoice lists the member's open
                // charges, an existing one also its own lines.
                RefreshOpenBalance();
                if (CurrentDataRow == null) LoadExpense();
                else aExpense.LoadData(CustomerAutoID, Convert.ToInt64(CurrentDataRow["_auto_id"]), FlatAutoID, GroupAutoID);
            }
        }

        /// <summary>
        /// Order matters here. The flat, group and customer ids are set before aExpense.LoadData
        /// because it receives all three. The open balance is refreshed after the charges.
        /// RefreshTotal runs only once _Loading is false again.
        /// </summary>
        public void LoadData(DataRow pDataRow)
        {
            _Loading = true;
            CurrentDataRow = pDataRow;
            long _AutoID = Convert.ToInt64(pDataRow["_auto_id"]);
            aCode.Text = pDataRow["inv_code"].ToString();
            aBarCode.Text = pDataRow["inv_barcode"].ToString();
            // A null pay date keeps whatever date the picker already shows.
            if (!pDataRow.IsNull("inv_paydate")) aPaidDate.Value = Convert.ToDateTime(pDataRow["inv_paydate"]);
            // A missing method or bank falls back to -1, which selects the blank first row of the
            // list.
            aMethod.SelectedValue = Convert.ToInt64(memdb.main.GetValue(pDataRow, "inv_method_auto_id", -1L));
            aBank.SelectedValue = Convert.ToInt64(memdb.main.GetValue(pDataRow, "inv_bank_auto_id", -1L));
            aCheque.Text = pDataRow["inv_ref"].ToString();
            aBankPrefix.Text = pDataRow["inv_bankcode"].ToString();
            aBankCode.Text = pDataRow["inv_backnumber"].ToString();
            aRemark.Text = pDataRow["inv_remark"].ToString();
            // A saved invoice keeps its own flat and group, whichever list it is opened from.
            FlatAutoID = Convert.ToInt64(memdb.main.GetValue(pDataRow, "inv_flat_auto_id", -1L));
            GroupAutoID = Convert.ToInt64(memdb.main.GetValue(pDataRow, "inv_grp_auto_id", -1L));
            SetCustomer(Convert.ToInt64(memdb.main.GetValue(pDataRow, "inv_cus_auto_id", -1L)));
            aExpense.LoadData(CustomerAutoID, _AutoID, FlatAutoID, GroupAutoID);
            LoadPayment(_AutoID);
            LoadCommission(_AutoID);
            RefreshOpenBalance();
            _Loading = false;
            RefreshTotal();
        }

        /// <summary>
        /// Only the member is checked; an invoice with no ticked lines or payments still passes.
        /// </summary>
        public bool IsValid()
        {
            if (CustomerAutoID <= 0)
            {
                Common.ShowMessage("請先選擇會員！", IxraFen.General.Message.MessageType.Warning);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Ticked lines belong to the invoice: new ones are written through the Helper.Add*
        /// methods, existing ones are linked to it. Unticked existing lines are released to no
        /// invoice (-1), unticked new lines are not saved, and removed lines are deleted; a
        /// removed charge of the flat is released, not deleted.
        /// </summary>
        public void SaveExpense(long pInvoiceAutoID)
        {
            DataTable _Table = aExpense.GetDataSource();
            // If the grid was never loaded, the method returns before anything is written,
            // including the removed-line deletes below.
            if (_Table == null) return;
            foreach (DataRow _Row in _Table.Rows)
            {
                // An id of -1 marks a line that exists only in the grid and has no stored row yet.
                long _AutoID = Convert.ToInt64(_Row["_auto_id"]);
                bool _Checked = Convert.ToBoolean(_Row["is_checked"]);
                long _RefAutoID = Convert.ToInt64(_Row["ref_auto_id"]);
                string _Description = _Row["exp_description"].ToString();
                string _Remark = _Row["exp_remark"].ToString();
                // A missing amount is saved as 0.
                decimal _Price = Convert.ToDecimal(memdb.main.GetValue(_Row, "exp_amount", 0));
                DateTime _Date = Convert.ToDateTime(_Row["exp_date"]);
                DateTime? _EndDate = _Row.IsNull("enddate") ? (DateTime?)null : Convert.ToDateTime(_Row["enddate"]);
                DateTime? _ExpiryDate = _Row.IsNull("expiry_date") ? (DateTime?)null : Convert.ToDateTime(_Row["expiry_date"]);
                // The new-line switch below has no Flat or FloorPlan case, so a ticked new line of
                // either type is not written by this method.
                ExpenseGridControl.ExpenseType _Type = (ExpenseGridControl.ExpenseType)Convert.ToInt32(_Row["expense_type"]);
                if (_AutoID == -1)
                {
                    if (!_Checked) continue;
                    switch (_Type)
                    {
                        case ExpenseGridControl.ExpenseType.Membership:
                            // An empty end date falls back to the start date, giving a membership
                            // that starts and ends on the same day.
                            Helper.AddCustomerMembership(CustomerAutoID, _RefAutoID, _Description, _Remark, _Price, _Date, _EndDate ?? _Date, pInvoiceAutoID);
                            break;
                        case ExpenseGridControl.ExpenseType.Course:
                            // Quantity defaults to 1 and both counts default to 0 when the grid
                            // leaves them empty.
                            Helper.AddCourseRegister(CustomerAutoID, _RefAutoID, _Description, _Remark
                                , Convert.ToDecimal(memdb.main.GetValue(_Row, "item_qty", 1)), _Price
                                , Convert.ToDecimal(memdb.main.GetValue(_Row, "item_count", 0)), Convert.ToDecimal(memdb.main.GetValue(_Row, "item_count_section", 0))
                                , _Date, _ExpiryDate, pInvoiceAutoID);
                            break;
                        case ExpenseGridControl.ExpenseType.Locker:
                            Helper.AddCustomerLocker(CustomerAutoID, _RefAutoID, _Row["ref_no"].ToString(), _Description, _Remark, _Price, _Date, _EndDate ?? _Date, pInvoiceAutoID);
                            break;
                        case ExpenseGridControl.ExpenseType.Product:
                            // The product name is copied from the Product table. If no product
                            // matches, an empty name is saved.
                            DataTable _Product = ParamQuery.Fill("select pro_name from [Product] where _auto_id = @0", _RefAutoID);
                            string _Name = _Product.Rows.Count > 0 ? _Product.Rows[0]["pro_name"].ToString() : "";
                            Helper.AddCustomerProduct(CustomerAutoID, _RefAutoID, _Name, _Description, _Remark
                                , Convert.ToInt32(memdb.main.GetValue(_Row, "item_qty", 1)), _Price, _Date, pInvoiceAutoID
                                , Convert.ToInt32(memdb.main.GetValue(_Row, "iscoupon", 0))
                                , _Row.IsNull("coupon_lastday") ? (DateTime?)null : Convert.ToDateTime(_Row["coupon_lastday"])
                                , Convert.ToInt32(memdb.main.GetValue(_Row, "coupon_count", 0)));
                            break;
                    }
                }
                else
                {
                    // A ticked existing line is linked to this invoice. An unticked one gets -1,
                    // so a line that was unticked after an earlier save is released from the
                    // invoice.
                    long _InvoiceAutoID = _Checked ? pInvoiceAutoID : -1;
                    switch (_Type)
                    {
                        case ExpenseGridControl.ExpenseType.Membership:
                            ParamQuery.Execute("update [CustomerMembership] set cme_inv_auto_id = @1 where _auto_id = @0", _AutoID, _InvoiceAutoID);
                            break;
                        case ExpenseGridControl.ExpenseType.Course:
                            ParamQuery.Execute("update [CourseRegister] set cor_inv_auto_id = @1 where _auto_id = @0", _AutoID, _InvoiceAutoID);
                            // A course extended with 延長課程 carries its new expiry date.
                            if (Convert.ToBoolean(memdb.main.GetValue(_Row, "update_enddate", false)))
                                ParamQuery.Execute("update [CourseRegister] set cor_expiry_date = @1 where _auto_id = @0", _AutoID, _ExpiryDate);
                            break;
                        case ExpenseGridControl.ExpenseType.Locker:
                            ParamQuery.Execute("update [CustomerLocker] set clock_inv_auto_id = @1 where _auto_id = @0", _AutoID, _InvoiceAutoID);
                            break;
                        case ExpenseGridControl.ExpenseType.Product:
                            ParamQuery.Execute("update [CustomerProduct] set cpro_inv_auto_id = @1 where _auto_id = @0", _AutoID, _InvoiceAutoID);
                            break;
                        case ExpenseGridControl.ExpenseType.Flat:
                            ParamQuery.Execute("update [FlatExpense] set exp_inv_auto_id = @1 where _auto_id = @0", _AutoID, _InvoiceAutoID);
                            break;
                        case ExpenseGridControl.ExpenseType.FloorPlan:
                            ParamQuery.Execute("update [FloorPlanExpense] set flx_inv_auto_id = @1 where _auto_id = @0", _AutoID, _InvoiceAutoID);
                            break;
                    }
                }
            }

            // Removed lines are deleted as OnDelete deletes an invoice's lines, bookings and coupon
            // uses released first.
            foreach (DataRow _Row in aExpense.RemovedDataTable.Rows)
            {
                long _AutoID = Convert.ToInt64(_Row["_auto_id"]);
                // Removed rows with an id of 0 or below were never stored, so there is nothing to
                // delete.
                if (_AutoID <= 0) continue;
                // The removed table stores the kind of line in a column named "type", not
                // "expense_type" as in the grid table.
                switch ((ExpenseGridControl.ExpenseType)Convert.ToInt32(_Row["type"]))
                {
                    case ExpenseGridControl.ExpenseType.Membership:
                        ParamQuery.Execute("delete from [CustomerMembership] where _auto_id = @0", _AutoID);
                        break;
                    case ExpenseGridControl.ExpenseType.Course:
                        CourseBookingScheduleInfo.RemoveRegisterBooking(_AutoID);
                        ParamQuery.Execute("delete from [CourseRegister] where _auto_id = @0", _AutoID);
                        break;
                    case ExpenseGridControl.ExpenseType.Locker:
                        ParamQuery.Execute("delete from [CustomerLocker] where _auto_id = @0", _AutoID);
                        break;
                    case ExpenseGridControl.ExpenseType.Product:
                        CourseBookingScheduleInfo.RemoveCustomerScheduleCoupon(_AutoID);
                        ParamQuery.Execute("delete from [CustomerProduct] where _auto_id = @0", _AutoID);
                        break;
                    case ExpenseGridControl.ExpenseType.Flat:
                        ParamQuery.Execute("update [FlatExpense] set exp_inv_auto_id = -1 where _auto_id = @0", _AutoID);
                        break;
                    // A removed floor plan charge is released to no invoice in the same way as a
                    // flat charge, not deleted.
                    case ExpenseGridControl.ExpenseType.FloorPlan:
                        ParamQuery.Execute("update [FloorPlanExpense] set flx_inv_auto_id = -1 where _auto_id = @0", _AutoID);
                        break;
                }
            }
        }

        /// <summary>
        /// The mirror of LoadPayment: one InvoicePayment row per slot that has a method, inp_index
        /// being the slot number 1 to 6.
        /// </summary>
        public void SavePayment(long pInvoiceAutoID)
        {
            // All of the invoice's payment rows are deleted and then rebuilt from the slots.
            // Saving twice therefore does not double them, and a slot that was cleared loses its
            // row.
            ParamQuery.Execute("delete from [InvoicePayment] where inp_inv_auto_id = @0", pInvoiceAutoID);
            General.PaymentItemControl[] _List = { aPayment1, aPayment2, aPayment3, aPayment4, aPayment5, aPayment6 };
            for (int i = 0; i < _List.Length; i++)
            {
                // The blank list row has id -1, so a slot left on it is skipped. Slot 4 alone
                // filled produces a single row with inp_index 4.
                if (_List[i].ListAutoID > 0)
                {
                    ParamQuery.Execute(@"insert into [InvoicePayment] (inp_inv_auto_id, inp_method_auto_id, inp_index, inp_amount, inp_remark)
                                            values (@0, @1, @2, @3, @4)", pInvoiceAutoID, Convert.ToInt64(_List[i].ListAutoID), i + 1, _List[i].Amount, _List[i].Remark);
                }
            }
        }

        /// <summary>
        /// The mirror of LoadCommission: one InvoiceCommission row per slot that has a coach,
        /// inc_index being the slot number 1 to 5.
        /// </summary>
        public void SaveCommission(long pInvoiceAutoID)
        {
            ParamQuery.Execute("delete from [InvoiceCommission] where inc_inv_auto_id = @0", pInvoiceAutoID);
            General.PaymentItemControl[] _List = { aCommission1, aCommission2, aCommission3, aCommission4, aCommission5 };
            for (int i = 0; i < _List.Length; i++)
            {
                // A slot with no coach returns the default -1 and is skipped, like a payment slot
                // without a method.
                long _CoachAutoID = _List[i].GetCustomListAutoID(-1);
                if (_CoachAutoID > 0)
                {
                    ParamQuery.Execute(@"insert into [InvoiceCommission] (inc_inv_auto_id, inc_coh_auto_id, inc_index, inc_amount, inc_remark)
                                            values (@0, @1, @2, @3, @4)", pInvoiceAutoID, _CoachAutoID, i + 1, _List[i].Amount, _List[i].Remark);
                }
            }
        }

        /// <summary>
        /// Writes a FlatExpense row from pExpenseRow for the invoice pInvoiceAutoID (-1 = unpaid).
        /// </summary>
        public static long AddExpense(DataRow pExpenseRow, long pInvoiceAutoID, ExpenseType pType)
        {
            // ExpenseValues supplies the fourteen values in placeholder order, @0 to @13, with the
            // invoice id at @3 and the type at @10.
            return ParamQuery.Insert(@"insert into [FlatExpense] (exp_flat_auto_id, exp_acc_auto_id, exp_grp_auto_id, exp_inv_auto_id, exp_flr_auto_id, exp_pro_auto_id
                                            , exp_date, exp_amount, exp_deduct, exp_cost, exp_type, exp_enabled, exp_description, exp_remark)
                                        values (@0, @1, @2, @3, @4, @5, @6, @7, @8, @9, @10, @11, @12, @13)"
                , ExpenseValues(pExpenseRow, pInvoiceAutoID, (int)pType));
        }

        /// <summary>
        /// Writes pExpenseRow back to its FlatExpense row; the invoice link and type stay as stored.
        /// </summary>
        public static bool UpdateExpense(DataRow pExpenseRow, long pExpenseAutoID)
        {
            // The invoice and type passed here are placeholders. Slot 3 is then overwritten with
            // the row id, and the update uses @3 only in its where clause and never sets @10. For
            // id 57, the row with _auto_id 57 is updated, and its exp_inv_auto_id and exp_type are
            // left untouched.
            object[] _Values = ExpenseValues(pExpenseRow, -1, 0);
            _Values[3] = pExpenseAutoID;
            return ParamQuery.Execute(@"update [FlatExpense] set exp_flat_auto_id = @0, exp_acc_auto_id = @1, exp_grp_auto_id = @2
                                            , exp_flr_auto_id = @4, exp_pro_auto_id = @5, exp_date = @6, exp_amount = @7, exp_deduct = @8, exp_cost = @9
                                            , exp_enabled = @11, exp_description = @12, exp_remark = @13
                                        where _auto_id = @3", _Values);
        }

        /// <summary>
        /// The array order must match the placeholders in AddExpense and UpdateExpense. Missing
        /// columns become -1 for ids, today for the date, 0 for money, 1 for enabled and an empty
        /// string for the texts.
        /// </summary>
        private static object[] ExpenseValues(DataRow pRow, long pInvoiceAutoID, int pType)
        {
            return new object[]
            {
                Convert.ToInt64(memdb.main.GetValue(pRow, "exp_flat_auto_id", -1L)),
                Convert.ToInt64(memdb.main.GetValue(pRow, "exp_acc_auto_id", -1L)),
                Convert.ToInt64(memdb.main.GetValue(pRow, "exp_grp_auto_id", -1L)),
                pInvoiceAutoID,
                Convert.ToInt64(memdb.main.GetValue(pRow, "exp_flr_auto_id", -1L)),
                Convert.ToInt64(memdb.main.GetValue(pRow, "exp_pro_auto_id", -1L)),
                Convert.ToDateTime(memdb.main.GetValue(pRow, "exp_date", DateTime.Today)),
                Convert.ToDecimal(memdb.main.GetValue(pRow, "exp_amount", 0)),
                Convert.ToDecimal(memdb.main.GetValue(pRow, "exp_deduct", 0)),
                Convert.ToDecimal(memdb.main.GetValue(pRow, "exp_cost", 0)),
                pType,
                Convert.ToInt32(memdb.main.GetValue(pRow, "exp_enabled", 1)),
                memdb.main.GetValue(pRow, "exp_description", "").ToString(),
                memdb.main.GetValue(pRow, "exp_remark", "").ToString()
            };
        }
    }
}
