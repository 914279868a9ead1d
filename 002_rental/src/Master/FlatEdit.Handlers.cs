/*
 * Provides the toolbar actions for a listing of properties or car plates (stop or resume rent,
 * add, edit, delete, mortgage) and the event handlers of the FlatEdit editor control. The static
 * handlers take the selected DataRow from the grid passed in ButtonClickArgs.ContentControl,
 * change the Flat table and related tables through Common.DBController, and then reload the grid.
 * ShowEditForm hosts a FlatEdit in a modal editform, and its save button runs OnSaveData.
 * OnSaveData sets the dialog result to OK only after validation and a successful save, so a true
 * return tells the caller to reload. Stopping rent on a record that no other row uses as its base
 * calls CopyFlat. CopyFlat inserts a fresh copy, renames the old row with a numbered suffix from
 * GetLastCode, and links each copy to the first record through flat_base_auto_id.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using IxraFen;
using IxraFen.Database;
using memdb.controls;
using System.Data;

namespace rental.Master
{
    public partial class FlatEdit : UserControl
    {
        #region Common
        /// <summary>
        /// Works in one of three ways, based on the selected row's status text: "停租" asks to resume
        /// rent; anything other than "已租" is refused; "已租" either disables the row in place or
        /// splits it into a new copy through CopyFlat.
        /// </summary>
        public static void OnStopRent(object sender, ButtonClickArgs e)
        {
            // The wording defaults to a property whose mortgage data moves to the new record; car
            // rows switch to plate wording and say event data is copied, which matches CopyFlat
            // calling CopyRef only for cars.
            string temp1 = "物業";
            string temp2 = "按揭資料將轉移至新的記錄。";
            grid content = e.ContentControl as grid;
            if (content != null )
            {
                DataRow row = content.GetDataRow();
                if (row != null)
                {
                    if (Convert.ToInt32(row["flat_type"]) == (int)EventType.Car)
                    {
                        temp1 = "車牌";
                        temp2 = "事件資料將複製至新的記錄。";
                    }

                    // Resuming only sets flat_enabled back to 1 in the database and in the cached
                    // row, and the grid is not reloaded, so the row's status column keeps its
                    // current text until the next reload.
                    if (row["status"].ToString() == "停租")
                    {
                        if (Common.ShowMessage(string.Format("此"+ temp1 + "已停租，是否確定取消停租？", row["flat_code"]), IxraFen.General.Message.MessageType.Question) == DialogResult.OK)
                        {
                            string message = "";
                            bool r = Common.DBController.ExecuteQuery(string.Format("update [Flat] set flat_enabled=1 where _auto_id = {0}", row["_auto_id"]));
                            if ( r ) row["flat_enabled"] = 1;
                        }
                    }
                    else if ( row["status"].ToString() != "已租")
                    {
                        // The stop branches below are reached only for rows whose status is
                        // exactly "已租"; an empty or other status ends here with an error message.
                        Common.ShowMessage("只有" + temp1 + "狀態是「已租」才可停租！", IxraFen.General.Message.MessageType.Error);
                    }
                    else if (HasBaseAutoID(Convert.ToInt64(memdb.main.GetValue(row, "_auto_id", -1))))
                    {
                        //用作停租的紀錄
                        if (Common.ShowMessage(string.Format("是否確定停租？\r\n此" + temp1 + " {0} 將會停租。", row["flat_code"]), IxraFen.General.Message.MessageType.Question) == DialogResult.OK)
                        {
                            // A row that is already the base of some copy is only disabled, with
                            // no new copy made; memdb.main.GetValue supplies -1 when _auto_id is
                            // missing, and HasBaseAutoID then looks for rows whose base is -1.
                            bool r = Common.DBController.ExecuteQuery(string.Format("update Flat set flat_enabled=0 where _auto_id = {0}", Convert.ToInt64(row["_auto_id"])));
                            if (r)
                            {
                                Common.ShowMessage(string.Format(temp1 + "已停租 {0}。", row["flat_code"]), IxraFen.General.Message.MessageType.Success);
                                content.ReloadData();
                            }
                        }
                    }
                    else
                    {
                        // The prompt shows the current code twice, once as the code that will
                        // change and once as the prefix of the renamed code (for example A1
                        // becomes A1-xxx).
                        if (Common.ShowMessage(string.Format("是否確定停租？\r\n此" + temp1 + " {0} 將會停租，並複製至新的"+ temp1 + "，" + temp2 + "\r\n此" + temp1 + "編號將會改為: {0}-xxx 。", row["flat_code"]), IxraFen.General.Message.MessageType.Question) == DialogResult.OK)
                        {
                            string message = "";
                            // On success CopyFlat writes the renamed old code into message, and
                            // that code is shown to the user.
                            bool r = CopyFlat(row, ref message);
                            if (r)
                            {
                                Common.ShowMessage(string.Format("新" + temp1 + "已複製，舊"+ temp1 + "編號是 {0}。", message), IxraFen.General.Message.MessageType.Success);
                                content.ReloadData();
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Returns true when at least one Flat row has flat_base_auto_id equal to the given id,
        /// meaning a copy made by CopyFlat already points at this record as its base.
        /// </summary>
        static bool HasBaseAutoID(long pAutoID)
        {
            DataTable table = Common.DBController.Fill(string.Format("select _auto_id from [Flat] where flat_base_auto_id = {0}", pAutoID));
            return table.Rows.Count > 0;
        }

        /// <summary>
        /// Opens the editor for the selected row, and reloads the grid only when the dialog closed
        /// through a successful save; with no selected row nothing happens.
        /// </summary>
        public static void OnEdit(object sender, ButtonClickArgs e, EventType pType)
        {
            grid content = e.ContentControl as grid;
            if (content != null)
            {
                DataRow row = content.GetDataRow();
                if (row != null)
                {
                    bool result = ShowEditForm(row, pType);
                    if (result) content.ReloadData();
                }
            }
        }

        /// <summary>
        /// Passing a null row makes ShowEditForm start the editor blank for a new record of the
        /// given type.
        /// </summary>
        public static void OnAdd(object sender, ButtonClickArgs e, EventType pType)
        {
            grid content = e.ContentControl as grid;
            if (content != null)
            {
                bool result = ShowEditForm(null, pType);
                if (result) content.ReloadData();
            }
        }

        /// <summary>
        /// Deletes the selected flat and then its rules, references, payments, mortgage and expense
        /// rows, but only when Common.DeleteRecord returns true.
        /// </summary>
        public static void OnDelete(object sender, ButtonClickArgs e)
        {
            grid content = e.ContentControl as grid;
            if (content != null)
            {
                DataRow row = content.GetDataRow();
                if (row != null)
                {
                    long id = Convert.ToInt64(row["_auto_id"]);
                    // The three count queries cover invoices on this flat, Flat rows that use this
                    // flat as their base, and payments on this flat, and they go to
                    // Common.DeleteRecord along with the table name and id.
                    if (Common.DeleteRecord("Flat", id, new string[] { 
                        string.Format("select count(*) from Invoice where inv_flat_auto_id = {0}", id) ,
                        string.Format("select count(*) from Flat where flat_base_auto_id = {0}", id),
                        string.Format("select count(*) from FlatPayment where flp_flat_auto_id = {0}", id)}))
                    {
                        // The dependent rows are deleted one table at a time after the Flat row
                        // itself; each call reassigns r, and the grid is reloaded afterward.
                        bool r = Common.DBController.ExecuteQuery(string.Format("delete from FlatRules where flr_flat_auto_id = {0}", id));
                        r = Common.DBController.ExecuteQuery(string.Format("delete from FlatRef where ref_flat_auto_id = {0}", id));
                        r = Common.DBController.ExecuteQuery(string.Format("delete from FlatPayment where flp_flat_auto_id = {0}", id));
                        r = Common.DBController.ExecuteQuery(string.Format("delete from FlatMortgage where mor_flat_auto_id = {0}", id));
                        r = Common.DBController.ExecuteQuery(string.Format("delete from FlatExpense where exp_flat_auto_id = {0}", id));
                        content.ReloadData();
                    }
                }
            }
        }

        /// <summary>
        /// Builds the editor and its modal host form, then returns true only when the form closes
        /// with DialogResult.OK, which OnSaveData sets after a successful save; the close button
        /// and the window close leave result false.
        /// </summary>
        public static bool ShowEditForm(DataRow pDataRow, EventType pType)
        {
            bool result = false;
            // Stays -1 for a new record; the payment button lambdas capture it, so the listing
            // they open gets -1 unless an existing row was loaded.
            long _FlatAutoID = -1;
            FlatEdit Edit = new FlatEdit();
            // Type has to be set before ShowEventType, because that method decides which tabs to
            // remove by reading Type.
            Edit.Type = pType;
            Edit.LoadOwner(pType);
            Edit.ShowEventType();
            if (pDataRow != null)
            {
                Edit.LoadData(pDataRow);
                _FlatAutoID = Convert.ToInt64(pDataRow["_auto_id"]);
            }
            else
            {
                Edit.ClearData();
            }

            using (editform _ListForm = new editform())
            {
                _ListForm.ButtonPanelDockStyle = DockStyle.Bottom;
                _ListForm.Text = Common.GetEventCaption(pType) + "資料";

                #region Buttons
                _ListForm.AddButton("說明", "help", Keys.F1, true, null, null, true, "");
                //顯示付款記錄
                DataTable acTable = Common.DBController.Fill("select * from [AccountGroup] order by _auto_id");
                // Adds one payment-record button per account group, in _auto_id order, before the
                // save and close buttons.
                foreach (DataRow row in acTable.Rows)
                {
                    // Declared inside the loop body, so each button's lambda keeps the id of its
                    // own group and not the last one.
                    long _AutoID = Convert.ToInt64(row["_auto_id"]);
                    // The button caption is the group name with "項目" removed and "記錄" appended,
                    // for example "租金項目" becomes "租金記錄".
                    string caption = string.Format("{0}記錄", row["grp_name"].ToString().Replace("項目", ""));
                    // Permission key per group, e.g. group 3 of a flat checks "flat-group-3-pay".
                    string key = pType.ToString().ToLower() + "-group-" + _AutoID.ToString() + "-pay";
                    // Car records get a button only for account group 2, and every other group is
                    // skipped.
                    if (pType == EventType.Car && _AutoID != 2) continue;
                    // The button is enabled only when an existing row is being edited and the user
                    // holds the group's pay key, so new records never open a payment listing.
                    _ListForm.AddButton(caption, "money", Keys.None, true, (sender, e) =>
                    {
                        e.Args = new InvoiceEdit.InvoiceArgs("", _AutoID, _FlatAutoID, false, ExpenseType.Normal);
                        InvoiceEdit.OnShowListing(sender, e, pType);
                    }, null, pDataRow != null && Common.CheckUserKey(key), "");
                }
                _ListForm.AddButton("儲存", "save", Keys.F4, false, OnSaveData, null);
                // Closing through this button sets no dialog result, so ShowDialog returns
                // something other than OK and the caller does not reload.
                _ListForm.AddButton("關閉", "cancel", Keys.F12, false, (sender2, e2) =>
                {
                    _ListForm.Close();
                }, null);
                _ListForm.RefreshButton();
                #endregion
                _ListForm.AddContent(Edit);

                // The using block disposes the form after the dialog closes, and Edit lives inside
                // it as content.
                if (_ListForm.ShowDialog() == DialogResult.OK)
                {
                    result = true;
                }
            }


            return result;
        }

        /// <summary>
        /// Save handler for the editor form: it does nothing unless the content is a FlatEdit that
        /// passes IsValid, and it closes the dialog with OK only when SaveData reports success.
        /// </summary>
        public static void OnSaveData(object sender, ButtonClickArgs e)
        {
            FlatEdit content = e.ContentControl as FlatEdit;
            if (content != null)
            {
                if (content.IsValid())
                {
                    long pAutoID = -1;
                    // SaveData fills pAutoID with the saved record's id, and this handler acts
                    // only on the returned bool.
                    if (content.SaveData(ref pAutoID))
                    {
                        e.MainForm.DialogResult = DialogResult.OK;
                    }
                }
            }
        }

        #endregion

        /// <summary>
        /// Finds the next numeric suffix for codes of the form code-N by taking the largest
        /// matching flat_code in text order and adding one to the part after its last dash.
        /// </summary>
        static int GetLastCode(string pCode)
        {
            int result = 1;
            // The pattern needs a dash right after the code, so for base A1 it matches A1-001 and
            // A1-002 but not A10. Text ordering puts the highest number first only while all
            // suffixes have the same zero-padded width.
            DataTable table = Common.DBController.Fill(string.Format("select flat_code from [Flat] where flat_code like '{0}-%' order by flat_code desc", Common.ReplaceSqlQuote(pCode)));
            if (table.Rows.Count > 0)
            {
                string lastcode = table.Rows[0]["flat_code"].ToString();
                if (!string.IsNullOrEmpty(lastcode))
                {
                    if (lastcode.LastIndexOf("-") >= 0)
                    {
                        string lastcode2 = lastcode.Substring(lastcode.LastIndexOf("-") + 1);
                        // Example: the top code A1-002 gives the suffix "002", which parses to 2,
                        // so 3 is returned. If the suffix does not parse, TryParse sets result to
                        // 0, and 0 is returned.
                        if (int.TryParse(lastcode2, out result)) result++;
                    }
                }
            }
            // Returns the starting value 1 when no code matches or the top code is empty.
            return result;
        }

        /// <summary>
        /// Splits a record into a fresh enabled copy that keeps the original code, while the old
        /// row is renamed to code-NNN and disabled; pNewCode receives that renamed code.
        /// </summary>
        public static bool CopyFlat(DataRow pDataRow, ref string pNewCode)
        {
            string sqlCommand = @"INSERT INTO [Flat]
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
                            ,[flat_fulladdress])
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
                            ,@39)";

            CommandInfo cmd = new CommandInfo(sqlCommand, IxraFen.Database.CommandType.ExecuteNonQuery, true);
            // The suffix is computed before the insert, from the codes already stored for this
            // base code.
            int lastcode = GetLastCode(pDataRow["flat_code"].ToString());
            // Formats with at least three digits, so suffix 3 gives A1-003; values of 1000 or more
            // print in full.
            pNewCode = string.Format("{0}-{1}", pDataRow["flat_code"], lastcode.ToString("000"));
            cmd.AddParameter("@1", DbType.Int64, pDataRow["flat_blg_auto_id"]);
            cmd.AddParameter("@2", DbType.String, pDataRow["flat_code"]);
            // Building, code, floor, block, number, sizes, listing, owner, type and full address
            // come from the old row. Contract, customer (-1), company, dates, balances and all
            // prices are reset for the new tenancy.
            cmd.AddParameter("@3", DbType.String, "");
            cmd.AddParameter("@4", DbType.String, pDataRow["flat_floor"]);
            cmd.AddParameter("@5", DbType.String, pDataRow["flat_block"]);
            cmd.AddParameter("@6", DbType.String, pDataRow["flat_number"]);
            cmd.AddParameter("@7", DbType.Decimal, 0);
            cmd.AddParameter("@8", DbType.Decimal, pDataRow["flat_size1"]);
            cmd.AddParameter("@9", DbType.Decimal, pDataRow["flat_size2"]);
            cmd.AddParameter("@10", DbType.Decimal, pDataRow["flat_width"]);
            cmd.AddParameter("@11", DbType.Decimal, pDataRow["flat_lenght"]);
            cmd.AddParameter("@12", DbType.Int64, -1);
            cmd.AddParameter("@13", DbType.String, "");
            cmd.AddParameter("@14", DbType.Int64, pDataRow["flat_lst_auto_id"]);
            cmd.AddParameter("@15", DbType.DateTime, DBNull.Value);
            cmd.AddParameter("@16", DbType.DateTime, DBNull.Value);
            cmd.AddParameter("@17", DbType.Decimal, 0);
            cmd.AddParameter("@18", DbType.Int32, 0);
            cmd.AddParameter("@19", DbType.String, "");
            cmd.AddParameter("@20", DbType.Decimal, 0);
            cmd.AddParameter("@21", DbType.String, "");
            cmd.AddParameter("@22", DbType.Decimal, 0);
            cmd.AddParameter("@23", DbType.Decimal, 0);
            cmd.AddParameter("@24", DbType.Decimal, 0);
            cmd.AddParameter("@25", DbType.Decimal, 0);
            cmd.AddParameter("@26", DbType.Decimal, 0);
            cmd.AddParameter("@27", DbType.Decimal, 0);
            cmd.AddParameter("@28", DbType.Decimal, 0);
            cmd.AddParameter("@29", DbType.Decimal, 0);
            // The last-update time and the timestamp both take the database system time.
            cmd.AddParameter("@30", DbType.DateTime, Common.DBController.GetSystemDateTime());
            cmd.AddParameter("@31", DbType.Int64, -1);
            cmd.AddParameter("@32", DbType.DateTime, Common.DBController.GetSystemDateTime());
            cmd.AddParameter("@33", DbType.Decimal, 0);
            cmd.AddParameter("@34", DbType.Decimal, 0);
            // The copy is created enabled (1), and the old row is disabled in the update that
            // follows the insert.
            cmd.AddParameter("@35", DbType.Int32, 1);
            cmd.AddParameter("@36", DbType.Int64, pDataRow["flat_own_auto_id"]);
            // Every copy points to the first record of the chain. Copying row 10 with no base
            // gives base 10, and copying row 15 whose base is 10 also gives base 10.
            if (!pDataRow.IsNull("flat_base_auto_id") && Convert.ToInt64(pDataRow["flat_base_auto_id"]) > 0)
            {
                cmd.AddParameter("@37", DbType.Int64, Convert.ToInt64(pDataRow["flat_base_auto_id"]));
            }
            else
            {
                cmd.AddParameter("@37", DbType.Int64, Convert.ToInt64(pDataRow["_auto_id"]));
            }
            cmd.AddParameter("@38", DbType.Int32, Convert.ToInt32(pDataRow["flat_type"]));
            // flat_fulladdress is read through memdb.main.GetValue with an empty-string fallback,
            // while the other columns are read directly.
            cmd.AddParameter("@39", DbType.String, memdb.main.GetValue(pDataRow, "flat_fulladdress", "").ToString());

            // The rename, the mortgage copy and the car reference copy run only after this insert
            // succeeds, and they use cmd.ResultAutoID as the new row's id.
            bool result = Common.DBController.Execute(cmd);
            if (result)
            {
                // The old row takes pNewCode and flat_enabled = 0, which frees its original code
                // for the new copy inserted above.
                string query = string.Format("update [Flat] set flat_code = '{1}', flat_enabled = 0 where _auto_id = {0}", Common.ReplaceSqlQuote(pDataRow["_auto_id"], pNewCode));
                result = Common.DBController.ExecuteQuery(query);
                //copy Mortgage
                result = CopyMortgage(Convert.ToInt64(pDataRow["_auto_id"]), cmd.ResultAutoID);
                // Only car records get their FlatRef rows copied to the new record. When the
                // insert succeeds, the method returns the value from CopyMortgage.
                if (Convert.ToInt32(pDataRow["flat_type"]) == (int)EventType.Car)
                {
                    CopyRef(Convert.ToInt64(pDataRow["_auto_id"]), cmd.ResultAutoID);
                }

            }

            return result;
        }

        #region EventMethod


        /// <summary>
        /// Adds a contact to the in-memory contact table only when the contact dialog confirms; a
        /// cancelled row is never attached to the table.
        /// </summary>
        private void aContactAdd_Click(object sender, EventArgs e)
        {
            long result = -1;
            // NewRow gives a detached row that has the table's columns, so the dialog can fill it
            // before it is added.
            DataRow newRow = ((aContact.DataSource as DataView).Table.NewRow());
            if (ContactDetailEdit.ShowEditForm(newRow, "加入聯絡人列表", aCustomerName.Text, aCompany.Text, ref result))
            {
                (aContact.DataSource as DataView).Table.Rows.Add(newRow);
            }

        }

        /// <summary>
        /// Edits the selected contact row in place through the dialog, so any changes go straight
        /// into the bound table with nothing more to do here.
        /// </summary>
        private void aContactEdit_Click(object sender, EventArgs e)
        {
            long result = -1;
            DataRow newRow = aContact.GetDataRow();
            if (newRow != null)
            {
                if (ContactDetailEdit.ShowEditForm(newRow, "修改聯絡人", aCustomerName.Text, aCompany.Text, ref result))
                {
                }
            }
        }

        /// <summary>
        /// Removes the contact only from the DataView's underlying table after a confirmation, with
        /// no database call here.
        /// </summary>
        private void aContactDelete_Click(object sender, EventArgs e)
        {
            DataRow row = aContact.GetDataRow();
            if (row != null)
            {
                if (Common.ShowMessage("是否刪除此聯絡人？", IxraFen.General.Message.MessageType.Question) == DialogResult.OK)
                {
                    (aContact.DataSource as DataView).Table.Rows.Remove(row);
                }
            }
        }

        /// <summary>
        /// Reuses the edit button's click handler, and only when IsCursorCell returns true.
        /// </summary>
        private void aContact_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            if (aContact.IsCursorCell()) aContactEdit.PerformClick();
        }

        private void aStartDate_ValueChanged(object sender, EventArgs e)
        {
            if (_Loading)
            {
            }
        }

        private void aEndDate_ValueChanged(object sender, EventArgs e)
        {
            if (_Loading)
            {
            }
        }

        /// <summary>
        /// Counts whole months between the two dates, ignoring days, and shows years to one
        /// decimal. For example, March 2020 to September 2023 gives 24243 and 24285, a 42-month
        /// difference, shown as "3.5".
        /// </summary>
        private void RefreshYears()
        {
            long startNum = aStartDate.Value.Year * 12 + aStartDate.Value.Month;
            long endNum = aEndDate.Value.Year * 12 + aEndDate.Value.Month;
            aYears.Text = (Math.Round((double)(endNum - startNum) / 12, 1)).ToString("f1");
        }

        /// <summary>
        /// Recomputes total rent and management fee from the two size parts and shows their
        /// per-size averages.
        /// </summary>
        private void RefreshAverage()
        {
            decimal size = aSize1.GetValue() + aSize2.GetValue();
            decimal rentVal = aRentalSize1.GetValue() + aRentalSize2.GetValue();
            decimal manageVal = aManageSize1.GetValue() + aManageSize2.GetValue();
            // While data is loading, the stored totals are not overwritten; only the averages are
            // recomputed from the field values.
            if (!_Loading)
            {
                aRental.Text = Math.Round((double)rentVal, 0).ToString("f0");
                aManage.Text = Math.Round((double)manageVal, 0).ToString("f0");
            }

            // A total size of zero or less shows "0" averages instead of dividing. For example,
            // sizes 600 + 400 with rent 12000 + 8000 give "20000" and an average of "20.00".
            if (size > 0)
            {
                aAverageRent.Text = Math.Round((double)rentVal / (double)size, 2).ToString("f2");
                aAverageManage.Text = Math.Round((double)manageVal / (double)size, 2).ToString("f2");
            }
            else
            {
                aAverageRent.Text = "0";
                aAverageManage.Text = "0";
            }
        }

        private void OnRefreshTotal(object sender, EventArgs e)
        {
            RefreshAverage();
        }


        /// <summary>
        /// Shows a border on the status label only while it has text.
        /// </summary>
        private void aStatus_TextChanged(object sender, EventArgs e)
        {
            aStatus.BorderStyle = string.IsNullOrEmpty(aStatus.Text) ? BorderStyle.None : BorderStyle.FixedSingle;
        }

        #endregion

        /// <summary>
        /// Removes tabs that do not apply to the current Type; any other Type leaves all tabs in
        /// place.
        /// </summary>
        public void ShowEventType()
        {
            if (Type == EventType.Flat)
            {
                //隱藏車牌
                aMainTab.TabPages.Remove(aCarTabPage);
            }
            else if (Type == EventType.Car)
            {
                //隱藏其他
                tabControl1.TabPages.Remove(aContactTabPage);
                aMainTab.TabPages.Remove(aFlatTabPage);
                aMainTab.TabPages.Remove(aMortgageTabPage);
                aExtraTab.TabPages.Remove(aFullAddressTabPage);
                // Car records use the FlatRef remark columns ref_remark1 to ref_remark3 for their
                // remark fields.
                InitRemark(new string[] { "ref_remark1", "ref_remark2", "ref_remark3" });
            }

        }

        private void aMortgagePrice_TextChanged(object sender, EventArgs e)
        {
            RefreshMortgage();
        }

        private void aMortgagePeriod_TextChanged(object sender, EventArgs e)
        {
            RefreshMortgage();
        }

        private void aMortgageInterest_TextChanged(object sender, EventArgs e)
        {
            RefreshMortgage();
        }

        /// <summary>
        /// Fills the mortgage summary from GetMortgageSummary for the loaded record; for a new
        /// record with no CurrentDataRow, nothing changes.
        /// </summary>
        void RefreshMortgage()
        {
            decimal price = aMortgageLoan.GetValue();
            decimal interest = aMortgageInterest.GetValue();
            decimal period = aMortgagePeriod.GetValue();
            Mortgage mortgage = new Mortgage();

            // The summary comes from the stored record id, so it reflects saved mortgage data.
            if (this.CurrentDataRow != null)
            {
                long _AutoID = Convert.ToInt64(CurrentDataRow["_auto_id"]);
                DataTable table = mortgage.GetMortgageSummary(_AutoID);
                decimal R1 = 0;
                decimal D1 = 0;
                decimal R2 = 0;
                decimal D2 = 0;
                foreach (DataRow row in table.Rows)
                {
                    // Rows with sumtype 0 are summed as outstanding amount and count (D1, D2), and
                    // rows with sumtype 1 as paid amount and count (R1, R2); other sumtype values
                    // are ignored.
                    if (Convert.ToInt32(row["sumtype"]) == 0)
                    {
                        D1 += Convert.ToDecimal(row["total"]);
                        D2 += Convert.ToDecimal(row["totalcount"]);
                    }
                    else if (Convert.ToInt32(row["sumtype"]) == 1)
                    {
                        R1 += Convert.ToDecimal(row["total"]);
                        R2 += Convert.ToDecimal(row["totalcount"]);
                    }
                }
                aMortgageMonthPaid.SetValue(R1.ToString(), "n2");
                aMortgageMonthOutstanding.SetValue(D1.ToString(), "n2");
                aMortgageMonthTotal.SetValue((R1 + D1).ToString(), "n2");
                // The period reads outstanding over total. For example, 10 paid and 230
                // outstanding installments show "230 / 240".
                aMortgageMonthPeriod.Text = string.Format("{0} / {1}", D2, (R2 + D2));

            }

        }

        /// <summary>
        /// Opens the mortgage generation dialog for the selected property after checking, in order,
        /// the two chart-of-account settings, the stopped status, and existing mortgage and bank
        /// data.
        /// </summary>
        private static void OnMortgage(object sender, ButtonClickArgs e)
        {
            grid content = e.ContentControl as grid;
            if (content != null)
            {
                DataRow row = content.GetDataRow();
                if (row != null)
                {

                    // Both account settings default to -1 when missing, and any value of -1 or
                    // lower stops the action with an error.
                    long mortgage_aid = Common.GetSetting<long>("coa_mortgage", -1);
                    long intmortgage_aid = Common.GetSetting<long>("coa_mortgage_int", -1);
                    if (mortgage_aid <= -1 || intmortgage_aid <= -1)
                    {
                        Common.ShowMessage("沒有設定按揭相關會計科目！請在系統設定內輸入相關資料。", IxraFen.General.Message.MessageType.Error);
                        return;
                    }

                    // A stopped row is a renamed old copy, so the user is pointed to the code
                    // before its first dash. For example, A1-002 gives A1, the code the active
                    // copy carries.
                    if (row["status"].ToString() == "停租")
                    {
                        string code = row["flat_code"].ToString();
                        int t = code.IndexOf("-");
                        if (t >= 0) code = code.Substring(0, t);
                        Common.ShowMessage(string.Format("物業狀態已「停租」，請選擇相關物業: {0}！", code), IxraFen.General.Message.MessageType.Error);
                        return;
                    }


                    decimal mortgage_price = 0;
                    decimal mortgage_interest = 0;
                    decimal mortgage_period = 0;
                    long bank_auto_id = -1;
                    string bank_name = "";
                    DateTime mortgage_enddate = Common.DBController.GetSystemDateTime().Date;

                    long _AutoID = Convert.ToInt64(row["_auto_id"]);

                    // The left join keeps the mortgage row even when its bank id has no entry in
                    // Listings, in which case lst_name is empty.
                    DataTable existMortgage = Common.DBController.Fill(string.Format(
                    @"select FlatMortgage.*, Listings.lst_name from FlatMortgage 
                    left join Listings on Listings._auto_id = FlatMortgage.mor_bank_auto_id
                    where mor_flat_auto_id = {0}", _AutoID));
                    // Only the first mortgage row is used when several exist for the flat.
                    if (existMortgage.Rows.Count > 0)
                    {
                        mortgage_price = Convert.ToDecimal(existMortgage.Rows[0]["mor_price"]);
                        mortgage_interest = Convert.ToDecimal(existMortgage.Rows[0]["mor_interest"]);
                        mortgage_period = Convert.ToDecimal(existMortgage.Rows[0]["mor_period"]);
                        mortgage_enddate = Convert.ToDateTime(existMortgage.Rows[0]["mor_enddate"]);
                        bank_auto_id = Convert.ToInt64(existMortgage.Rows[0]["mor_bank_auto_id"]);
                        bank_name = existMortgage.Rows[0]["lst_name"].ToString();
                        // A mortgage without a bank (id -1 or lower) stops the action before the
                        // dialog opens.
                        if (bank_auto_id <= -1)
                        {
                            Common.ShowMessage("物業沒有按揭銀行資料！請輸入按揭銀行資料。", IxraFen.General.Message.MessageType.Error);
                            return;
                        }
                    }
                    else
                    {
                        Common.ShowMessage("物業沒有按揭資料！請輸入按揭資料。", IxraFen.General.Message.MessageType.Error);
                        return;
                    }

                    // The mortgage values are placed on the dialog, LoadData runs with the flat
                    // id, and the grid reloads only when the dialog returns OK.
                    using (MortgageGenerateForm mGenerate = new MortgageGenerateForm())
                    {
                        mGenerate.Caption = "物業號︰" + row["flat_code"].ToString();
                        if (!string.IsNullOrEmpty(bank_name)) mGenerate.Caption += " , 銀行︰" + bank_name;
                        mGenerate.LoadCOAAutoID();
                        mGenerate.BankAutoID = bank_auto_id;
                        mGenerate.Price = mortgage_price;
                        mGenerate.Period = mortgage_period;
                        mGenerate.Rate = mortgage_interest;
                        mGenerate.Date = mortgage_enddate;
                        mGenerate.LoadData(_AutoID);
                        if (mGenerate.ShowDialog() == DialogResult.OK)
                        {
                            content.ReloadData();
                        }
                    }

                }
            }
        }
        #region FlatCarContract

        /// <summary>
        /// Collects a new car contract in a modal form and appends it to the contract grid when the
        /// form is confirmed.
        /// </summary>
        private void aAddContract_Click(object sender, EventArgs e)
        {
            FlatCarContractEdit edit = new FlatCarContractEdit();
            edit.Clear();
            using (editform _Form = new editform())
            {
                _Form.Text = "新增租約";
                _Form.ButtonPanelDockStyle = DockStyle.Bottom;
                // These save and close buttons only set the dialog result, with no validation of
                // the contract fields here.
                _Form.AddButton("儲存", "save", Keys.F4, false, (sender2, e2) =>
                {
                    _Form.DialogResult = DialogResult.OK;
                }, null);
                _Form.AddButton("關閉", "cancel", Keys.F12, false, (sender2, e2) =>
                {
                    _Form.DialogResult = DialogResult.Cancel;
                }, null);
                _Form.RefreshButton();
                _Form.AddContent(edit);
                if (_Form.ShowDialog() == DialogResult.OK)
                {
                    // GetNewRow may return null, and in that case the confirmed input is dropped.
                    DataRow row = _FlatContractGrid.GetNewRow();
                    if (row != null)
                    {
                        row["cus_name"] = edit.RentName;
                        row["cus_tel"] = edit.Tel;
                        row["cus_fax"] = edit.Fax;
                        row["cus_email"] = edit.Email;
                        row["cus_address"] = edit.Address;
                        row["cus_remark"] = edit.Remark;
                        // Only the date part is stored, so any time of day from the picker is
                        // dropped.
                        row["fcc_startdate"] = edit.StartDate.Date;
                        row["fcc_enddate"] = edit.EndDate.Date;
                        row["fcc_driver"] = edit.Driver;
                        row["fcc_subdriver1"] = edit.SubDriver1;
                        row["fcc_subdriver2"] = edit.SubDriver2;
                        _FlatContractGrid.AddRow(row);
                    }
                }
            }
        }

        /// <summary>
        /// Loads the selected contract into the editor, and on OK writes the fields back into the
        /// same row and refreshes the grid.
        /// </summary>
        private void aEditContract_Click(object sender, EventArgs e)
        {
            DataRow row = _FlatContractGrid.GetRow();
            if (row != null)
            {
                FlatCarContractEdit edit = new FlatCarContractEdit();
                edit.RentName = row["cus_name"].ToString();
                edit.StartDate = Convert.ToDateTime(row["fcc_startdate"]).Date;
                edit.EndDate = Convert.ToDateTime(row["fcc_enddate"]).Date;
                edit.Driver = row["fcc_driver"].ToString();
                edit.SubDriver1 = row["fcc_subdriver1"].ToString();
                edit.SubDriver2 = row["fcc_subdriver2"].ToString();
                edit.Tel = row["cus_tel"].ToString();
                edit.Fax = row["cus_fax"].ToString();
                edit.Email = row["cus_email"].ToString();
                edit.Address = row["cus_address"].ToString();
                edit.Remark = row["cus_remark"].ToString();
                using (editform _Form = new editform())
                {
                    _Form.Text = "修改租約";
                    _Form.ButtonPanelDockStyle = DockStyle.Bottom;
                    _Form.AddButton("儲存", "save", Keys.F4, false, (sender2, e2) =>
                    {
                        _Form.DialogResult = DialogResult.OK;
                    }, null);
                    _Form.AddButton("關閉", "cancel", Keys.F12, false, (sender2, e2) =>
                    {
                        _Form.DialogResult = DialogResult.Cancel;
                    }, null);
                    _Form.RefreshButton();
                    _Form.AddContent(edit);
                    // A cancelled edit leaves the row unchanged, because the fields are copied
                    // back only on OK.
                    if (_Form.ShowDialog() == DialogResult.OK)
                    {
                        row["cus_name"] = edit.RentName;
                        row["cus_tel"] = edit.Tel;
                        row["cus_fax"] = edit.Fax;
                        row["cus_email"] = edit.Email;
                        row["cus_address"] = edit.Address;
                        row["cus_remark"] = edit.Remark;
                        row["fcc_startdate"] = edit.StartDate.Date;
                        row["fcc_enddate"] = edit.EndDate.Date;
                        row["fcc_driver"] = edit.Driver;
                        row["fcc_subdriver1"] = edit.SubDriver1;
                        row["fcc_subdriver2"] = edit.SubDriver2;
                        _FlatContractGrid.RefreshGrid();
                    }
                }
            }
        }

        /// <summary>
        /// Asks for confirmation and then calls the contract grid's DeleteRow.
        /// </summary>
        private void aDeleteContract_Click(object sender, EventArgs e)
        {
            DataRow row = _FlatContractGrid.GetRow();
            if (row != null)
            {
                if (Common.ShowMessage("是否確定刪除租約？", IxraFen.General.Message.MessageType.Question) == DialogResult.OK)
                {
                    _FlatContractGrid.DeleteRow();
                }
            }
        }
        #endregion

        /// <summary>
        /// Any change to the registration date calls RefreshDateFormat.
        /// </summary>
        private void aDateRegister_ValueChanged(object sender, EventArgs e)
        {
            RefreshDateFormat();
        }

    }
}
