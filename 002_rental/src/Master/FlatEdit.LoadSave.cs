/*
 * Moves one flat or car-space record between a DataRow and the edit controls, and writes it back
 * to the database. LoadData fills the controls from a grid row and then loads the related
 * mortgage, detail, rule, cost, file, payment and contract data by the row's _auto_id; ClearData
 * resets everything for a new entry. CurrentDataRow is the shared state: when it is null, IsValid
 * and SaveData treat the input as a new record, otherwise as an edit of that row's _auto_id.
 * SaveData does no checks of its own, so IsValid is the gate for required fields and duplicate
 * codes. SaveData saves the customer first, then inserts or updates the Flat row, then saves the
 * child data under the flat's id.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;

using IxraFen.Database;
using static IxraFen.General.Message;
using IxraFen.UserInterface;

namespace rental.Master
{
    public partial class FlatEdit : UserControl
    {
        /// <summary>
        /// 被grid把資料傳下來
        /// </summary>
        /// <param name="pDataRow"></param>
        public void LoadData(DataRow pDataRow)
        {
            // _Loading is set before any control is touched and cleared only after every control
            // and related grid below has been filled, so it brackets the whole programmatic fill.
            _Loading = true;

            // Set first because it decides two things later: IsValid excludes this record's own
            // _auto_id, and SaveData chooses UPDATE over INSERT. A null row is handled by
            // ClearData instead.
            CurrentDataRow = pDataRow;

            if (pDataRow != null)
            {
                // Building and sales type are read without a null check, so these columns must
                // hold a value; Convert.ToInt64 throws on a DBNull, unlike the owner below, which
                // is tested first.
                aArea.SelectedValue = Convert.ToInt64(pDataRow["flat_blg_auto_id"]);

                // The owner is optional. When it is null, the combo selection is cleared. The
                // start and end dates below keep whatever they showed before when null.
                if (!pDataRow.IsNull("flat_own_auto_id")) aOwner.SelectedValue = Convert.ToInt64(pDataRow["flat_own_auto_id"]); else aOwner.SelectedValue = -1;

                aCode.Text = pDataRow["flat_code"].ToString();
                aContract.Text = pDataRow["flat_contract"].ToString();
                aFloor.Text = pDataRow["flat_floor"].ToString();
                aBlock.Text = pDataRow["flat_block"].ToString();
                aNumber.Text = pDataRow["flat_number"].ToString();
                // Numeric fields go through SetValue with the shared Common.NumberFormat, and
                // SaveData reads them back with GetValue; a DBNull column gives an empty string
                // from ToString.
                aSize1.SetValue(pDataRow["flat_size1"].ToString(),Common.NumberFormat);
                aSize2.SetValue(pDataRow["flat_size2"].ToString(),Common.NumberFormat);
                aLenght.SetValue(pDataRow["flat_lenght"].ToString(),Common.NumberFormat);
                aWidth.SetValue(pDataRow["flat_width"].ToString(),Common.NumberFormat);
                if (!pDataRow.IsNull("flat_startdate")) aStartDate.Value = Convert.ToDateTime(pDataRow["flat_startdate"]);
                if (!pDataRow.IsNull("flat_enddate")) aEndDate.Value = Convert.ToDateTime(pDataRow["flat_enddate"]);
                aSalesType.SelectedValue = Convert.ToInt64(pDataRow["flat_lst_auto_id"]);

                // Customer fields come from the cus_ columns carried in the same row; SaveCustomer
                // writes them back to the Customer record whose id is flat_cus_auto_id.
                aCustomerName.Text = pDataRow["cus_name"].ToString();
                aCustomeOtherName.Text = pDataRow["cus_othername"].ToString();
                aCustomeOtherName2.Text = pDataRow["cus_main_contact"].ToString();
                aTelephone.Text = pDataRow["cus_tel"].ToString();
                aEmail.Text = pDataRow["cus_email"].ToString();
                aCompnayFax.Text = pDataRow["cus_fax"].ToString();

                // The stored address is one string that Address.LoadToAddress spreads over the
                // three address boxes; SaveCustomer rebuilds it from the same three boxes with
                // Address.GetAddress.
                String lAddress = pDataRow["cus_address"].ToString();
                Address.LoadToAddress(lAddress,aAddress1,aAddress2,aAddress3);

                aCompany.Text = pDataRow["flat_company"].ToString();

                // Register and audit dates keep only the day and month, because the year is forced
                // to 2000. For example, a stored 15 March 2023 shows as 15 March 2000. An
                // unchecked picker stands for no date, and SaveData writes DBNull for it.
                if (pDataRow.IsNull("flat_register_date"))
                {
                    aDateRegister.Value = new DateTime(2000, 1, 1);
                    aDateRegister.Checked = false;
                }
                else
                {
                    DateTime lDT = Convert.ToDateTime(pDataRow["flat_register_date"]);
                    aDateRegister.Value = new DateTime(2000, lDT.Month, lDT.Day);
                    aDateRegister.Checked = true;
                }

                // Same day-and-month handling as the register date: a null audit date leaves the
                // picker unchecked on 1 January 2000.
                if (pDataRow.IsNull("flat_audit_date"))
                {
                    aDateAudit.Value = new DateTime(2000, 1, 1);
                    aDateAudit.Checked = false;
                }
                else
                {
                    DateTime lDT = Convert.ToDateTime(pDataRow["flat_audit_date"]);
                    aDateAudit.Value = new DateTime(2000, lDT.Month, lDT.Day);
                    aDateAudit.Checked = true;
                }

                RefreshDateFormat();

                // Only a stored 1 ticks the box; null, 0 or any other number leaves it clear.
                // SaveData writes back 1 or 0 through @42.
                if (!pDataRow.IsNull("flat_mortgage_done"))
                {
                    if (Convert.ToInt32(pDataRow["flat_mortgage_done"]) == 1)
                    {
                        aMortgageDone.Checked = true;
                    }
                    else
                    {
                        aMortgageDone.Checked = false;
                    }
                }
                else
                {
                    aMortgageDone.Checked = false;
                }

                aRentalSize1.SetValue(pDataRow["flat_rental_size1"].ToString(),Common.NumberFormat);
                aRentalSize2.SetValue(pDataRow["flat_rental_size2"].ToString(),Common.NumberFormat);
                aManageSize1.SetValue(pDataRow["flat_manage_size1"].ToString(),Common.NumberFormat);
                aManageSize2.SetValue(pDataRow["flat_manage_size2"].ToString(),Common.NumberFormat);
                aRental.SetValue(pDataRow["flat_rental_price"].ToString(),Common.NumberFormat);
                aManage.SetValue(pDataRow["flat_manage_price"].ToString(),Common.NumberFormat);
                aElectric.SetValue(pDataRow["flat_electric_price"].ToString(),Common.NumberFormat);
                // Unlike flat_mortgage_done, flat_autopay is read without a null check, so a
                // DBNull here makes Convert.ToInt32 throw.
                aAutopay.Checked = Convert.ToInt32(pDataRow["flat_autopay"]) == 1;
                aAccount.Text = pDataRow["flat_account"].ToString();
                aMaxLimit.SetValue(pDataRow["flat_maxlimit"].ToString(),Common.NumberFormat);
                aRemark.Text = pDataRow["flat_remark"].ToString();
                // Years are shown with one decimal place and the increase with two, rather than
                // with the shared number format.
                aYears.SetValue(pDataRow["flat_years"].ToString(),"f1");
                aIncrease.SetValue(pDataRow["flat_increase"].ToString(),"f2");
                // The checkbox is the inverse of flat_enabled: a stored 0 ticks Stop Rent, while 1
                // (also the fallback passed in) leaves it clear. SaveData inverts it back through
                // @35.
                aStopRent.Checked = Convert.ToInt32(memdb.main.GetValue(pDataRow, "flat_enabled", 1)) == 0;
                // The full address is a flat column, separate from the customer address, and is
                // saved back through @39.
                aFullAddress.Text = memdb.main.GetValue(pDataRow, "flat_fulladdress", "").ToString();
                // Status is only displayed: ClearData blanks it, and SaveData does not write it.
                aStatus.Text = memdb.main.GetValue(pDataRow, "status", "").ToString();    

                // Each related loader receives the flat's _auto_id. ClearData calls the same
                // loaders with -1, the id SaveData also uses to mean no record.
                LoadDetail(Convert.ToInt64(pDataRow["_auto_id"]));
                LoadRules(Convert.ToInt64(pDataRow["_auto_id"]));
                LoadCost(Convert.ToInt64(pDataRow["_auto_id"]));
                LoadRefControlData(Convert.ToInt64(pDataRow["_auto_id"]));
                LoadMortgage(Convert.ToInt64(pDataRow["_auto_id"]));

                SetEditEnabled(false);

                aFileGrid.Enabled = true;
                aFileGrid.Clear();
                // Files are keyed by the prefix plus the id; for example, _auto_id 42 gives
                // "flat-42". The grid is enabled only here, and ClearData disables it because a
                // new record has no id yet.
                aFileGrid.LoadFile("flat-" + Convert.ToInt64(pDataRow["_auto_id"]).ToString());

                aPaymentGrid.LoadData(Convert.ToInt64(pDataRow["_auto_id"]));

                _FlatContractGrid.LoadData(Convert.ToInt64(pDataRow["_auto_id"]));

                // The second code box and owner combo mirror the first pair, because for a car
                // record IsValid and SaveData read aCode2 and aOwner2. Copying SelectedIndex
                // relies on both combos listing the same items in the same order.
                aCode2.Text = aCode.Text;
                aOwner2.SelectedIndex = aOwner.SelectedIndex;
            }
            else
            {
                // A null row means no selection, so the form drops into new-record mode.
                ClearData();
            }

            _Loading = false;
        }

        public void LoadMortgage(long pAutoID)
        {
            // Only the first mortgage row found for the flat is used, and any further rows are
            // ignored. Passing -1 takes the empty branch unless a row is stored with flat id -1.
            DataTable lDT = Common.DBController.Fill(String.Format("select * from FlatMortgage where mor_flat_auto_id = {0}",pAutoID));
            if (lDT.Rows.Count > 0)
            {
                DataRow lDR = lDT.Rows[0];

                aBank.SelectedValue = Convert.ToInt64(lDR["mor_bank_auto_id"]);
                aMortgageNo.Text = lDR["mor_load"].ToString();
                aMortgageAccount.Text = lDR["mor_account"].ToString();
                aMortgageLoan.SetValue(memdb.main.GetValue(lDR,"mor_price",0).ToString(),"n0");
                aMortgagePrice.SetValue(lDR["mor_loan"].ToString(),"n0");
                aMortgagePeriod.SetValue(lDR["mor_period"].ToString(),"f0");
                // The mortgage and insurance end dates are converted without a null check, so
                // those columns must hold a date; only the fire end date below tolerates null.
                aMortgageEndDate.Value = Convert.ToDateTime(lDR["mor_enddate"]);
                aMortgageInterest.SetValue(lDR["mor_interest"].ToString(),"f2");
                aMortgageRate.SetValue(lDR["mor_rate"].ToString(),"f2");
                aMortgageLand.SetValue(lDR["mor_land"].ToString(),"f2");
                aMortgageFee.SetValue(lDR["mor_fee"].ToString(),"f2");
                aMortgageInsPrice.SetValue(lDR["mor_insur_price"].ToString(),"f2");
                aMortgageInsNo.Text = lDR["mor_insur_no"].ToString();
                aMortgageInsPolicy.Text = lDR["mor_insur_policy"].ToString();
                aMortgageInsEndDate.Value = Convert.ToDateTime(lDR["mor_insur_enddate"]);

                aFirePrice.SetValue(memdb.main.GetValue(lDR, "mor_fire_price", 0).ToString(), "f2");
                aFireNo.Text = lDR["mor_fire_no"].ToString();
                aFirePolicy.Text = lDR["mor_fire_policy"].ToString();
                // A null fire end date leaves the picker showing whatever it held before.
                if (!lDR.IsNull("mor_fire_enddate")) aFireEndDate.Value = Convert.ToDateTime(lDR["mor_fire_enddate"]);
            }
            else
            {
                // Today's date is read once from the database controller's clock and used for both
                // the mortgage and the insurance end dates.
                DateTime lToday = Common.DBController.GetSystemDateTime().Date;

                aBank.SelectedValue = -1;
                aMortgageNo.Text = "";
                aMortgageAccount.Text = "";
                aMortgageLoan.SetValue("0","n0");
                aMortgagePrice.SetValue("0","n0");
                aMortgagePeriod.SetValue("0","f0");
                aMortgageEndDate.Value = lToday;
                aMortgageInterest.SetValue("0","f2");
                aMortgageRate.SetValue("0","f2");
                aMortgageLand.SetValue("0","f2");
                aMortgageFee.SetValue("0","f2");
                aMortgageInsPrice.SetValue("0","f2");
                aMortgageInsNo.Text = "";
                aMortgageInsPolicy.Text = "";
                aMortgageInsEndDate.Value = lToday;

                aFirePrice.SetValue("0", "f2");
                aFireNo.Text = "";
                aFirePolicy.Text = "";
                aFireEndDate.Value = DateTime.Now.Date;
            }
        }

        public void ClearData()
        {
            // Clearing CurrentDataRow puts the form into new-record mode. IsValid then checks
            // codes against every stored flat, and SaveData inserts a new Flat row together with a
            // new customer.
            CurrentDataRow = null;

            aStatus.Text = "";
            aArea.SelectedValue = -1;
            aOwner.SelectedValue = -1;
            aCode2.Text = "";
            aOwner2.SelectedValue = -1;
            aCode.Text = "";
            aContract.Text = "";
            aFloor.Text = "";
            aBlock.Text = "";
            aNumber.Text = "";
            // Numeric boxes are reset through Text with "0" rather than SetValue, so no number
            // format is applied here.
            aSize1.Text = "0";
            aSize2.Text = "0";
            aLenght.Text = "0";
            aWidth.Text = "0";
            aStartDate.Value = DateTime.Today;
            aEndDate.Value = DateTime.Today;
            aSalesType.SelectedValue = -1;
            aCustomerName.Text = "";
            aCustomeOtherName.Text = "";
            aCustomeOtherName2.Text = "";
            aTelephone.Text = "";
            aEmail.Text = "";
            aCompnayFax.Text = "";
            aAddress1.Text = "";
            aAddress2.Text = "";
            aAddress3.Text = "";
            aCompany.Text = "";
            aMortgageDone.Checked = false;
            aRentalSize1.Text = "0";
            aRentalSize2.Text = "0";
            aManageSize1.Text = "0";
            aManageSize2.Text = "0";
            aRental.Text = "0";
            aManage.Text = "0";
            aElectric.Text = "0";
            aAutopay.Checked = false;
            aAccount.Text = "";
            aMaxLimit.Text = "0";
            aRemark.Text = "";
            aYears.Text = "0";
            aIncrease.Text = "0";
            aStopRent.Checked = false;
            aFullAddress.Text = "";

            LoadDetail(-1);
            LoadRules(-1);
            LoadCost(-1);
            LoadRefData(-1);
            LoadMortgage(-1);

            SetEditEnabled(true);

            // With no record id there is no file key yet, so the file grid stays disabled until
            // LoadData runs for a saved row.
            aFileGrid.Enabled = false;
            aFileGrid.Clear();

            // These match the null branch of LoadData: 1 January 2000 and unchecked, which
            // SaveData stores as DBNull.
            aDateRegister.Value = new DateTime(2000, 1, 1);
            aDateRegister.Checked = false;
            aDateAudit.Value = new DateTime(2000, 1, 1);
            aDateAudit.Checked = false;

            aPaymentGrid.LoadData(-1);

            _FlatContractGrid.LoadData(-1);
        }

        public void SetEditEnabled(bool pEnabled)
        {
        }

        /// <summary>
        /// 檢查輸入資料
        /// </summary>
        /// <returns></returns>
        public bool IsValid()
        {
            // Checks run in order, and the first failure stops the rest. The else-if chain reports
            // one missing required field at a time, and the database lookups run only once all
            // required fields are present. Types other than Flat and Car return true with no
            // checks.
            Boolean lReturn = true;

            if (Type == EventType.Flat)
            {
                if (String.IsNullOrEmpty(aCode.Text))
                {
                    Common.ShowMessage("請輸入物業號！", MessageType.Warning);
                    lReturn = false;
                }
                else if (aArea.SelectedValue == null)
                {
                    Common.ShowMessage("請選擇大廈！", MessageType.Warning);
                    lReturn = false;
                }
                else if (aSalesType.SelectedValue == null)
                {
                    Common.ShowMessage("請選擇銷售類別！", MessageType.Warning);
                    lReturn = false;
                }

                if (lReturn)
                {
                    // A new record must not share its code with any stored flat. An existing one
                    // is compared with all flats except itself, using the _auto_id filter.
                    if (CurrentDataRow == null)
                    {
                        DataTable lDT = Common.DBController.Fill(String.Format(@"select _auto_id from [Flat] where [flat_code] = '{0}'", Common.ReplaceSqlQuote(aCode.Text)));
                        if (lDT.Rows.Count > 0)
                        {
                            Common.ShowMessage("物業號已存在！", MessageType.Warning);
                            lReturn = false;
                        }
                        else
                        {
                            // The contract number is a soft rule, checked only once the code is
                            // unique: a duplicate asks the user, and only an OK answer lets
                            // validation pass. An empty contract box matches every stored flat
                            // with an empty contract, so the question can appear then too.
                            lDT = Common.DBController.Fill(String.Format(@"select _auto_id from [Flat] where [flat_contract] = '{0}'", Common.ReplaceSqlQuote(aContract.Text)));
                            if (lDT.Rows.Count > 0)
                            {
                                if (Common.ShowMessage("租約號碼已存在！是否繼續？", MessageType.Question) != DialogResult.OK)
                                {
                                    lReturn = false;
                                }
                            }
                        }
                    }
                    else
                    {
                        Int64 lAutoID = Convert.ToInt64(CurrentDataRow["_auto_id"]);
                        DataTable lDT = Common.DBController.Fill(String.Format(@"select _auto_id from [Flat] where [flat_code] = '{0}' and _auto_id <> {1}", Common.ReplaceSqlQuote(aCode.Text, lAutoID)));
                        if (lDT.Rows.Count > 0)
                        {
                            Common.ShowMessage("物業號已存在！", MessageType.Warning);
                            lReturn = false;
                        }
                        else
                        {
                            lDT = Common.DBController.Fill(String.Format(@"select _auto_id from [Flat] where [flat_contract] = '{0}' and _auto_id <> {1}", Common.ReplaceSqlQuote(aContract.Text, lAutoID)));
                            if (lDT.Rows.Count > 0)
                            {
                                if (Common.ShowMessage("租約號碼已存在！是否繼續？", MessageType.Question) != DialogResult.OK)
                                {
                                    lReturn = false;
                                }
                            }
                        }
                    }
                }
            }
            else if (Type == EventType.Car)
            {
                // Car records keep their plate in the same flat_code column, so a plate must be
                // unique across flats and cars alike.
                if (String.IsNullOrEmpty(aCode2.Text))
                {
                    Common.ShowMessage("請輸入車牌！", MessageType.Warning);
                    lReturn = false;
                }

                if (lReturn)
                {
                    // As for flats, a new car is checked against every stored code, and an
                    // existing one excludes its own _auto_id.
                    if (CurrentDataRow == null)
                    {
                        DataTable lDT = Common.DBController.Fill(String.Format(@"select _auto_id from [Flat] where [flat_code] = '{0}'", Common.ReplaceSqlQuote(aCode2.Text)));
                        if (lDT.Rows.Count > 0)
                        {
                            Common.ShowMessage("車牌已存在！", MessageType.Warning);
                            lReturn = false;
                        }
                    }
                    else
                    {
                        Int64 lAutoID = Convert.ToInt64(CurrentDataRow["_auto_id"]);
                        DataTable lDT = Common.DBController.Fill(String.Format(@"select _auto_id from [Flat] where [flat_code] = '{0}' and _auto_id <> {1}", Common.ReplaceSqlQuote(aCode2.Text, lAutoID)));
                        if (lDT.Rows.Count > 0)
                        {
                            Common.ShowMessage("車牌已存在！", MessageType.Warning);
                            lReturn = false;
                        }
                    }
                }
            }
            


            return lReturn;
        }

        /// <summary>
        /// 把資料內容儲存到資料庫
        /// </summary>
        /// <returns></returns>
        public Boolean SaveData(ref Int64 pNewAutoID)
        {
            // -1 marks a new record for the flat and for its invoice and deposit links. With a
            // CurrentDataRow, all three ids are copied from it, so an existing flat keeps its
            // flat_inv_auto_id and flat_deposit_auto_id through @43 and @44.
            Int64 lAutoID = -1;
            Int64 lAutoIDInv = -1;
            Int64 lAutoIDDeposit = -1;
            Boolean lReturn = false;

            String lSQL = "";

            if (CurrentDataRow != null)
            {
                lAutoID = Convert.ToInt64(CurrentDataRow["_auto_id"]);
                lAutoIDInv = Convert.ToInt64(CurrentDataRow["flat_inv_auto_id"]);
                lAutoIDDeposit = Convert.ToInt64(CurrentDataRow["flat_deposit_auto_id"]);
            }

            if (lAutoID == -1)
            {
                // Parameters are numbered @1 to @44 in column order. @37 (base id, always -1) and
                // @38 (the EventType as an integer) appear only in this INSERT.
                lSQL = @"INSERT INTO [Flat]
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
                            ,[flat_inv_auto_id]
                            ,[flat_deposit_auto_id])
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
                            ,@44)";
            }
            else
            {
                // The UPDATE skips @37 and @38, so flat_base_auto_id and flat_type keep the values
                // set at insert, and a record's type is not changed by saving. @0 selects the row.
                lSQL = @"UPDATE [Flat]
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
                                ,[flat_inv_auto_id] = @43
                                ,[flat_deposit_auto_id] = @44
                            WHERE _auto_id = @0";
            }

            // The customer is written before the flat so its id can go into @12. A new flat always
            // gets a new Customer row, while an existing one updates the customer it already
            // points to. This write happens even if the flat command below fails.
            Int64 lCustomerID = -1;
            if (CurrentDataRow == null)
                lCustomerID = SaveCustomer(-1);
            else
                lCustomerID = SaveCustomer(Convert.ToInt64(CurrentDataRow["flat_cus_auto_id"]));

            // Flat records take the owner from aOwner and car records from aOwner2, with -1 passed
            // as the fallback. Any other type keeps -1.
            Int64 lOwnerID = -1;
            if (Type == EventType.Flat)
                lOwnerID = Common.GetComboID(aOwner, -1);
            else if (Type == EventType.Car)
                lOwnerID = Common.GetComboID(aOwner2, -1);

            // The third argument asks for the generated id only on INSERT, that is, when lAutoID
            // is -1.
            CommandInfo lCommand = new CommandInfo(lSQL, IxraFen.Database.CommandType.ExecuteNonQuery, lAutoID == -1);
            lCommand.AddParameter("@0", DbType.Int64, lAutoID);
            lCommand.AddParameter("@1", DbType.Int64, Common.GetComboID(aArea, -1));
            // The code source follows the type, like the owner above; for any other Type no @2
            // parameter is added.
            if (Type == EventType.Flat)
                lCommand.AddParameter("@2", DbType.String, aCode.Text);
            else if (Type == EventType.Car)
                lCommand.AddParameter("@2", DbType.String, aCode2.Text);            
            lCommand.AddParameter("@3", DbType.String, aContract.Text);
            lCommand.AddParameter("@4", DbType.String, aFloor.Text);
            lCommand.AddParameter("@5", DbType.String, aBlock.Text);
            lCommand.AddParameter("@6", DbType.String, aNumber.Text);
            // Copy, balance, water price and user id (@7, @17, @29, @31) are fixed values written
            // on every save, updates included. Any values stored in those columns are replaced by
            // 0 or -1.
            lCommand.AddParameter("@7", DbType.Decimal, 0);
            lCommand.AddParameter("@8", DbType.Decimal, aSize1.GetValue());
            lCommand.AddParameter("@9", DbType.Decimal, aSize2.GetValue());
            lCommand.AddParameter("@10", DbType.Decimal, aWidth.GetValue());
            lCommand.AddParameter("@11", DbType.Decimal, aLenght.GetValue());
            lCommand.AddParameter("@12", DbType.Int64, lCustomerID);
            lCommand.AddParameter("@13", DbType.String, aCompany.Text);
            lCommand.AddParameter("@14", DbType.Int64, Common.GetComboID(aSalesType, -1));
            lCommand.AddParameter("@15", DbType.DateTime, aStartDate.Value.Date);
            lCommand.AddParameter("@16", DbType.DateTime, aEndDate.Value.Date);
            lCommand.AddParameter("@17", DbType.Decimal, 0);
            lCommand.AddParameter("@18", DbType.Int32, (aAutopay.Checked ? 1 : 0));
            lCommand.AddParameter("@19", DbType.String, aAccount.Text);
            lCommand.AddParameter("@20", DbType.Decimal, aMaxLimit.GetValue());
            lCommand.AddParameter("@21", DbType.String, aRemark.Text);
            lCommand.AddParameter("@22", DbType.Decimal, aRentalSize1.GetValue());
            lCommand.AddParameter("@23", DbType.Decimal, aManageSize1.GetValue());
            lCommand.AddParameter("@24", DbType.Decimal, aRentalSize2.GetValue());
            lCommand.AddParameter("@25", DbType.Decimal, aManageSize2.GetValue());
            lCommand.AddParameter("@26", DbType.Decimal, aRental.GetValue());
            lCommand.AddParameter("@27", DbType.Decimal, aManage.GetValue());
            lCommand.AddParameter("@28", DbType.Decimal, aElectric.GetValue());
            lCommand.AddParameter("@29", DbType.Decimal, 0);
            // Last-update and timestamp each make their own call to the controller's clock, so the
            // two stored values can differ slightly.
            lCommand.AddParameter("@30", DbType.DateTime, Common.DBController.GetSystemDateTime());
            lCommand.AddParameter("@31", DbType.Int64, -1);
            lCommand.AddParameter("@32", DbType.DateTime, Common.DBController.GetSystemDateTime());
            lCommand.AddParameter("@33", DbType.Decimal, aYears.GetValue());
            lCommand.AddParameter("@34", DbType.Decimal, aIncrease.GetValue());
            // This is the inverse of the Stop Rent box, matching LoadData: a ticked box saves
            // flat_enabled as 0.
            lCommand.AddParameter("@35", DbType.Int32, (aStopRent.Checked ? 0 : 1));
            lCommand.AddParameter("@36", DbType.Int64, lOwnerID);
            lCommand.AddParameter("@37", DbType.Int64, -1);
            lCommand.AddParameter("@38", DbType.Int32, (Int32)Type);
            lCommand.AddParameter("@39", DbType.String, aFullAddress.Text);
            // Unchecked pickers save DBNull. Checked ones save the year-2000 date exactly as
            // shown, so only the day and month carry meaning.
            if (aDateRegister.Checked) lCommand.AddParameter("@40", DbType.DateTime, aDateRegister.Value); else lCommand.AddParameter("@40", DbType.DateTime, DBNull.Value);
            if (aDateAudit.Checked) lCommand.AddParameter("@41", DbType.DateTime, aDateAudit.Value); else lCommand.AddParameter("@41", DbType.DateTime, DBNull.Value);
            lCommand.AddParameter("@42", DbType.Int32, (aMortgageDone.Checked ? 1 : 0));
            lCommand.AddParameter("@43", DbType.Int64, lAutoIDInv);
            lCommand.AddParameter("@44", DbType.Int64, lAutoIDDeposit);
            // Execute's result decides whether any child data is saved; if the flat save fails,
            // all child saves are skipped.
            lReturn = Common.DBController.Execute(lCommand);

            if (lReturn)
            {
                // ResultAutoID is copied out on both paths, but only the INSERT path relies on it;
                // updates key the child saves by lAutoID.
                pNewAutoID = lCommand.ResultAutoID;

                if (lAutoID == -1)
                {
                    // Child tables are saved only after the Flat row exists, so they can use its
                    // id. Their results are not checked, so SaveData reports success from the Flat
                    // command alone.
                    SaveDetail(pNewAutoID);
                    SaveRules(pNewAutoID);
                    SaveCost(pNewAutoID);
                    SaveRefControl(pNewAutoID);
                    SaveMortgage(pNewAutoID);
                    SaveContract(pNewAutoID);
                }
                else
                {
                    SaveDetail(lAutoID);
                    SaveRules(lAutoID);
                    SaveCost(lAutoID);
                    SaveRefControl(lAutoID);
                    SaveMortgage(lAutoID);
                    SaveContract(lAutoID);
                }

				// The key-info file is named from aCode; for example, code A101 gives "A101.code".
				// It is skipped when the box is empty.
				if (!String.IsNullOrEmpty(aCode.Text))aFileGrid.SaveKeyInfoFile(aCode.Text + ".code");

            }

            return lReturn;
        }

        /// <summary>
        /// 更新客戶資料，新增客戶.
        /// 回傳客戶AutoID
        /// </summary>
        /// <returns></returns>
        private Int64 SaveCustomer(Int64 pCustomerID)
        {
            // Starts as the given id, so an update, or a failed insert, returns what was passed
            // in. That means -1 comes back when a new customer could not be inserted.
            Int64 lReturn = pCustomerID;

            String lSQL = "";
            if (pCustomerID == -1)
            {
                lSQL = @"INSERT INTO [Customer]
                           ([cus_name]
                           ,[cus_othername]
                           ,[cus_main_contact]
                           ,[cus_tel]
                           ,[cus_email]
                           ,[cus_address]
                           ,[cus_remark]
                            ,[cus_fax])
                     VALUES
                           (@1
                           ,@2
                           ,@3
                           ,@4
                           ,@5
                           ,@6
                           ,@7
                            ,@8)";
            }
            else
            {
                lSQL = @"UPDATE [Customer]
                        SET [cus_name] = @1
                            ,[cus_othername] = @2
                            ,[cus_main_contact] = @3
                            ,[cus_tel] = @4
                            ,[cus_email] = @5
                            ,[cus_address] = @6
                            ,[cus_remark] = @7
                             ,[cus_fax] = @8
                        WHERE _auto_id = @0";
            }

            // The generated id is requested only for the INSERT. It is read back from ResultAutoID
            // only then, and only if Execute succeeded.
            CommandInfo lCommand = new CommandInfo(lSQL, IxraFen.Database.CommandType.ExecuteNonQuery, pCustomerID == -1);
            lCommand.AddParameter("@0", DbType.Int64, pCustomerID);
            lCommand.AddParameter("@1", DbType.String, aCustomerName.Text);
            lCommand.AddParameter("@2", DbType.String, aCustomeOtherName.Text);
            lCommand.AddParameter("@3", DbType.String, aCustomeOtherName2.Text);
            lCommand.AddParameter("@4", DbType.String, aTelephone.Text);
            lCommand.AddParameter("@5", DbType.String, aEmail.Text);
            // Rebuilds the single address string from the three boxes that LoadData filled through
            // Address.LoadToAddress.
            lCommand.AddParameter("@6", DbType.String, Address.GetAddress(aAddress1, aAddress2, aAddress3));
            // The customer remark takes the same aRemark box that SaveData stores as flat_remark,
            // so both records get the same text.
            lCommand.AddParameter("@7", DbType.String, aRemark.Text);
            lCommand.AddParameter("@8", DbType.String, aCompnayFax.Text);
            
            if (Common.DBController.Execute(lCommand))
            {
                if (lCommand.UseAutoID)
                {
                    lReturn = lCommand.ResultAutoID;
                }
            }

            return lReturn;
        }
    }
}
