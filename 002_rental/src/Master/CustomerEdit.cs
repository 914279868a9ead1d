/*
 * Edits one customer record and also hosts the static entry points that list, pick, add, change
 * and delete customers. ShowEditForm builds a CustomerEdit, loads its type list, then fills it
 * with LoadData or ClearData and shows it in a modal editform. The save button calls OnSaveData,
 * which runs IsValid and then SaveData, and sets the dialog result to OK only after a successful
 * save. CurrentDataRow decides between INSERT and UPDATE. The static NewSavedAutoID carries the
 * key of the last saved record back to the selection listing.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using static IxraFen.General.Message;
using System.Drawing.Drawing2D;
using IxraFen.Database;


namespace rental.Master
{
    public partial class CustomerEdit : UserControl
    {
        /// <summary>
        /// Static, so it is shared by every instance. ShowEditForm resets it to -1 before showing
        /// its dialog, and OnSaveData sets it to the saved key. OnShowSelectionListing reads it
        /// after an add to fetch the new row.
        /// </summary>
        public static long NewSavedAutoID = -1;

        /// <summary>
        /// Null means a new record. IsValid and SaveData read its "_auto_id" both for the
        /// duplicate-code check and to choose between UPDATE and INSERT.
        /// </summary>
        public DataRow CurrentDataRow = null;
        /// <summary>
        /// Turns notice channels 1, 2 and 3 into the tokens "[1]", "[2]" and "[3]", which are
        /// stored comma-joined in cus_notice. The brackets keep "[1]" from matching inside "[12]".
        /// </summary>
        string _NoticeFormat = "[{0}]";
        /// <summary>
        /// Set only by GetWebCustomer from the web registration's "_auto_id". When it is above 0
        /// after a save, OnSaveData links that registration to the new customer key.
        /// </summary>
        public long WebCustomerAutoID = -1;
        /// <summary>
        /// Holds the image loaded for the current record, or null after ClearData.
        /// </summary>
        public Image CustomerImage = null;
        /// <summary>
        /// Builds the designer controls first so that the later calls have the tab control, details
        /// grid and image editor to work on.
        /// </summary>
        public CustomerEdit()
        {
            InitializeComponent();
            
            Common.SetApperance(aInfoTab, Font);
            InitGrid();

            // Reads the "img_cust_size_limit" setting, with 1 as the default, and passes it
            // unchanged to the image editor's file size limit.
            int lLimit = Common.GetSetting("img_cust_size_limit", 1);
            aImage.SetFileSizeLimit(lLimit);
        }

        

        /// <summary>
        /// Sets up the columns of the membership details grid. The constructor calls it once.
        /// </summary>
        public void InitGrid()
        {
            aCustomerDetails.InitGrid();
        }

        /// <summary>
        /// Loads the details grid for one customer key. ClearData passes -1 for a record that does
        /// not exist yet.
        /// </summary>
        public void LoadMembership( long pCustomerAutoID)
        {
            aCustomerDetails.LoadData(pCustomerAutoID);
        }

        /// <summary>
        /// Turns the designer's type picker into a customer type list and loads its items.
        /// ShowEditForm calls this before LoadData or ClearData, so that SetValue selects from a
        /// loaded list.
        /// </summary>
        public void LoadCustomerType()
        {
            aCustomerType.Caption = "會員類別";
            aCustomerType.Type = ListingType.CustomerType;
            // The {0} placeholder in this check query is filled by the listing control with an id;
            // the query counts Flat rows that use it.
            aCustomerType.CheckSql = "select * from [Flat] where flat_cus_auto_id = {0}";
            aCustomerType.LoadData();
        }

        /// <summary>
        /// Fills every control from a Customer row, or clears the form when the row is null. It
        /// also resets WebCustomerAutoID, so a record that was loaded never triggers the web link
        /// on save.
        /// </summary>
        public void LoadData(DataRow pDataRow)
        {
            WebCustomerAutoID = -1;
            CurrentDataRow = pDataRow;
            if (pDataRow != null)
            {
                long lCustomerAutoID = Convert.ToInt64(pDataRow["_auto_id"]);
                // Setting aCode fires aCode_TextChanged, which copies the code into aBarcode. The
                // stored barcode is assigned further down, after this copy, so the value from the
                // database wins.
                aCode.Text = pDataRow["cus_code"].ToString();
                aCustomerName.Text = pDataRow["cus_name"].ToString();
                aCustomeOtherName.Text = pDataRow["cus_othername"].ToString();
                aCustomeMainContact.Text = pDataRow["cus_main_contact"].ToString();
                aEmail.Text = pDataRow["cus_email"].ToString();
                aFax.Text = pDataRow["cus_fax"].ToString();
                aTel1.Text = pDataRow["cus_tel"].ToString();
                aTel2.Text = pDataRow["cus_tel2"].ToString();
                aOthers.Text = pDataRow["cus_others"].ToString();
                aAddress.Text = pDataRow["cus_address"].ToString();
                // A null date of birth shows today's date, because the picker cannot be blank.
                if (!pDataRow.IsNull("cus_dob"))
                {
                    aDOB.Value = Convert.ToDateTime(pDataRow["cus_dob"]);
                }
                else aDOB.Value = DateTime.Now.Date;
                
                // A gender of 0 selects male and any other non-null value selects female; null
                // falls back to male. SaveData writes 0 for male and 1 for female, so the mapping
                // survives a round trip.
                if (!pDataRow.IsNull("cus_gender"))
                {
                    int lGender = Convert.ToInt32( pDataRow["cus_gender"]);
                    if (lGender == 0) aGenderMale.Checked = true;
                    else aGenderFemale.Checked = true;
                }
                else aGenderMale.Checked = true;

                aBarcode.Text = pDataRow["cus_barcode"].ToString();
                aLogin.Text = pDataRow["cus_login"].ToString();

                aHKID.Text = pDataRow["cus_hkid"].ToString();
                aRemark.Text = pDataRow["cus_remark"].ToString();
                // Each channel is checked when its token appears anywhere in the text. For
                // example, "[1],[3]" ticks telephone and WhatsApp and leaves SMS unchecked.
                string lNoticeValue = pDataRow["cus_notice"].ToString();
                aNoticeTel.Checked = lNoticeValue.IndexOf(string.Format(_NoticeFormat, 1)) >= 0;
                aNoticeSMS.Checked = lNoticeValue.IndexOf(string.Format(_NoticeFormat, 2)) >= 0;
                aNoticeWhatsapp.Checked = lNoticeValue.IndexOf(string.Format(_NoticeFormat, 3)) >= 0;
                aMarketing.Checked = Convert.ToInt32(pDataRow["cus_marketing"]) == 1;
                int lCustType = -1;
                // cus_type is parsed as text and then selected in the type list; IsValid rejects a
                // save while the list returns -1.
                int.TryParse(pDataRow["cus_type"].ToString(), out lCustType);
                aCustomerType.SetValue(lCustType);

                // The picture is kept in a separate table and fetched by the customer key, not
                // read from the row itself.
                CustomerImage = DB.Helper.GetCustomerImage(lCustomerAutoID);
                aImage.Photo = CustomerImage;
                // A clone of the image is handed over as the original, so the editor keeps its own
                // copy apart from the image on display. The call is skipped when the customer has
                // no picture.
                if (aImage.Photo != null)
                    aImage.SetOrignalImage(aImage.Photo.Clone() as Image);
                // The membership details are loaded last, using the same key as the image.
                LoadMembership(lCustomerAutoID); 
                
            }
            else
            {
                // A null row goes through ClearData, which also sets CurrentDataRow back to null.
                ClearData();
            }
        }

        /// <summary>
        /// Locks or unlocks every input together. The change button in ShowEditForm calls it with
        /// false to turn a read-only view into an edit.
        /// </summary>
        public void SetReadOnly(bool pReadOnly)
        {
            aCode.ReadOnly = pReadOnly;
            aCustomerName.ReadOnly = pReadOnly;
            aCustomeOtherName.ReadOnly = pReadOnly;
            aCustomeMainContact.ReadOnly = pReadOnly;
            aEmail.ReadOnly = pReadOnly;
            aFax.ReadOnly = pReadOnly;
            aTel1.ReadOnly = pReadOnly;
            aTel2.ReadOnly = pReadOnly;
            aOthers.ReadOnly = pReadOnly;
            aAddress.ReadOnly = pReadOnly;
            // A DateTimePicker, radio buttons, check boxes and the type picker have no ReadOnly
            // property like a TextBox, so they are disabled instead.
            aDOB.Enabled=!pReadOnly;
            aGenderMale.Enabled = !pReadOnly;
            aGenderFemale.Enabled = !pReadOnly;
            aBarcode.ReadOnly = pReadOnly;
            aLogin.ReadOnly = pReadOnly;
            aPassword.ReadOnly = pReadOnly;
            aHKID.ReadOnly = pReadOnly;
            aRemark.ReadOnly = pReadOnly;
            aNoticeTel.Enabled = !pReadOnly;
            aNoticeSMS.Enabled = !pReadOnly;
            aNoticeWhatsapp.Enabled = !pReadOnly;
            aMarketing.Enabled = !pReadOnly;
            aCustomerType.Enabled = !pReadOnly;
            aImage.SetReadonly(pReadOnly);

            // FindForm is null while the control has no parent. In ShowEditForm the first
            // read-only call runs before AddContent, so only later calls, such as the one from the
            // change button, reach the highlight step.
            if (FindForm() != null)
            {
                global::memdb.main.AddHighlight(FindForm(), this.Controls);
            }
        }
        /// <summary>
        /// Resets the form for a new customer. It drops both CurrentDataRow and WebCustomerAutoID,
        /// so the next save inserts a new row and links no web registration.
        /// </summary>
        public void ClearData()
        {
            WebCustomerAutoID = -1;
            CurrentDataRow = null;
            aCode.Text = "";
            aCustomerName.Text = "";
            aCustomeOtherName.Text = "";
            aCustomeMainContact.Text = "";
            aEmail.Text = "";
            aFax.Text = "";
            aTel1.Text = "";
            aTel2.Text = "";
            aOthers.Text = "";
            aAddress.Text = "";
            // The date of birth defaults to today and the gender to male, the same fallbacks
            // LoadData uses for null values.
            aDOB.Value = DateTime.Now.Date;
            aGenderMale.Checked = true;
            aBarcode.Text = "";
            aLogin.Text = "";
            aPassword.Text = "";
            aHKID.Text = "";
            aRemark.Text = "";
            aNoticeTel.Checked = false;
            aNoticeSMS.Checked = false;
            aNoticeWhatsapp.Checked = false;
            aMarketing.Checked = false;
            aCustomerType.SetValue(-1);

            CustomerImage = null;
            aImage.Photo = null;
            // Clears the stored original image as well, so that an image from an earlier record
            // does not stay behind in the editor.
            aImage.SetOrignalImage(null);
            LoadMembership(-1);
        }

        /// <summary>
        /// Fills the form from a pending web registration and returns true; it returns false and
        /// changes no field when GetData returns an empty dictionary. Code, barcode, login, date of
        /// birth, gender and image are left as they are, so the code must still be typed before
        /// IsValid passes.
        /// </summary>
        public bool GetWebCustomer()
        {
            bool lResult = false;

            WebCustomerAutoID = -1;
            // Missing keys are read through GetValue with a default, so an absent field becomes an
            // empty text instead of an error.
            Dictionary<string, string> lData = WebCustomer.GetData();
            if (lData.Count > 0)
            {

                // A registration without "_auto_id" yields -1, which OnSaveData treats as "no
                // link" because it only links keys above 0.
                WebCustomerAutoID = Convert.ToInt64( memdb.main.GetValue(lData, "_auto_id", "-1"));
                
                aCustomerName.Text = memdb.main.GetValue(lData, "cus_name", "");
                aCustomeOtherName.Text = memdb.main.GetValue(lData, "cus_othername", "");
                aCustomeMainContact.Text = memdb.main.GetValue(lData, "cus_main_contact", "");
                aEmail.Text = memdb.main.GetValue(lData, "cus_email", "");
                aFax.Text = memdb.main.GetValue(lData, "cus_fax", "");
                aTel1.Text = memdb.main.GetValue(lData, "cus_tel", "");
                aTel2.Text = memdb.main.GetValue(lData, "cus_tel2", "");
                aOthers.Text = memdb.main.GetValue(lData, "cus_others", "");
                aAddress.Text = memdb.main.GetValue(lData, "cus_address", "");
                aHKID.Text = memdb.main.GetValue(lData, "cus_hkid", "");
                aRemark.Text = memdb.main.GetValue(lData, "cus_remark", "");
                // This uses the same token test as LoadData, so the web data must use the "[n]"
                // format to tick any box.
                string lNoticeValue = memdb.main.GetValue(lData, "cus_notice", "");
                aNoticeTel.Checked = lNoticeValue.IndexOf(string.Format(_NoticeFormat, 1)) >= 0;
                aNoticeSMS.Checked = lNoticeValue.IndexOf(string.Format(_NoticeFormat, 2)) >= 0;
                aNoticeWhatsapp.Checked = lNoticeValue.IndexOf(string.Format(_NoticeFormat, 3)) >= 0;
                // Only the exact string "1" ticks marketing. An absent key gives "" and leaves it
                // unchecked.
                aMarketing.Checked = memdb.main.GetValue(lData, "cus_marketing", "") == "1";

                int lCustType = -1;
                int.TryParse(memdb.main.GetValue(lData, "cus_type", "-1"), out lCustType);
                aCustomerType.SetValue(lCustType);
                
                lResult = true;
            }
            return lResult;
        }

        /// <summary>
        /// Checks the rules in a fixed order and stops at the first one that fails, so the user
        /// sees only one warning. The order is code present, name present, a type chosen, and then
        /// the duplicate-code check.
        /// </summary>
        public bool IsValid()
        {
            bool lResult = true;
            // IsNullOrEmpty does not trim, so a code made only of spaces passes this check.
            if (string.IsNullOrEmpty(aCode.Text))
            {
                Common.ShowMessage("請輸入會員編號！", MessageType.Warning);
                lResult = false;
            }
            else if (string.IsNullOrEmpty(aCustomerName.Text))
            {
                Common.ShowMessage("請輸入會員名稱！", MessageType.Warning);
                lResult = false;
            }
            else if (aCustomerType.GetValue(-1) == -1)
            {
                Common.ShowMessage("請選擇會員類別！", MessageType.Warning);
                lResult = false;
            }
            else
            {
                // A new record sends -1 as its key to the duplicate check; an existing record
                // sends its own "_auto_id" along with the code.
                long lAutoID = -1;
                if (CurrentDataRow != null)
                {
                    lAutoID = Convert.ToInt64(CurrentDataRow["_auto_id"]);
                }

                // The check's true result means a duplicate was found, so validation fails. No
                // message is shown here; the third argument is passed as true.
                if (Common.CheckCustomerCodeDuplicate(aCode.Text, lAutoID, true))
                {
                    lResult = false;
                }
            }
            return lResult;
        }

        /// <summary>
        /// Writes the form to the Customer table and returns true on success, with the record's key
        /// in pNewAutoID. After the main statement succeeds, it saves a changed image and a
        /// non-empty password with separate commands.
        /// </summary>
        public bool SaveData(ref long pNewAutoID)
        {
            long lAutoID = -1;

            bool lSaved = false;
            string lCmdText = "";

            // With no loaded row, the key stays -1, and that value alone selects the INSERT
            // branch.
            if (CurrentDataRow != null)
                lAutoID = Convert.ToInt64(CurrentDataRow["_auto_id"]);

            if (lAutoID == -1)
            {
                // The INSERT uses placeholders @1 to @26, so the password, the add date and the
                // update date are all written when the record is created.
                lCmdText = @"INSERT INTO [Customer]
                           ([cus_name]
                           ,[cus_othername]
                           ,[cus_main_contact]
                           ,[cus_tel]
                           ,[cus_email]
                           ,[cus_address]
                           ,[cus_remark]
                           ,[cus_hkid]
                           ,[cus_register]
                           ,[cus_fax]
                           ,[cus_tel2]
                           ,[cus_others]
                           ,[cus_contact_name]
                           ,[cus_contact_tel]
                           ,[cus_notice]
                           ,[cus_marketing]
                           ,[cus_datetime]
                           ,[cus_type]
                            ,[cus_code]
                            ,[cus_login]
                            ,[cus_password]
                            ,[cus_barcode]
                            ,[cus_adddate]
                            ,[cus_updatedate]
                            ,[cus_dob]
                            ,[cus_gender])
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
                            ,@26)";
            }
            else
            {
                // The UPDATE has no cus_password, @21, cus_adddate or @23. It therefore keeps the
                // stored password and the original add date, and it finds the row through @0.
                lCmdText = @"UPDATE [Customer]
                        SET [cus_name] = @1
                           ,[cus_othername] = @2
                           ,[cus_main_contact] = @3
                           ,[cus_tel] = @4
                           ,[cus_email] = @5
                           ,[cus_address] = @6
                           ,[cus_remark] = @7
                           ,[cus_hkid] = @8
                           ,[cus_register] = @9
                           ,[cus_fax] = @10
                           ,[cus_tel2] = @11
                           ,[cus_others] = @12
                           ,[cus_contact_name] = @13
                           ,[cus_contact_tel] = @14
                           ,[cus_notice] = @15
                           ,[cus_marketing] = @16
                           ,[cus_datetime] = @17
                           ,[cus_type] = @18
                            ,[cus_code] = @19
                            ,[cus_login] = @20
                            ,[cus_barcode] = @22
                            ,[cus_updatedate] = @24
                            ,[cus_dob] = @25
                            ,[cus_gender] = @26
                        WHERE _auto_id = @0";
            }
            // One timestamp from the database server is used for all date fields in this save, so
            // the add and update dates of a new row are equal.
            DateTime lCurrDateTime = Common.DBController.GetSystemDateTime();
            // The third argument is true only for an INSERT, which is the only case where
            // ResultAutoID is read afterwards.
            CommandInfo lCmdInfo = new CommandInfo(lCmdText, IxraFen.Database.CommandType.ExecuteNonQuery, lAutoID == -1);
            lCmdInfo.AddParameter("@0", DbType.Int64, lAutoID);
            lCmdInfo.AddParameter("@1", DbType.String, aCustomerName.Text);
            lCmdInfo.AddParameter("@2", DbType.String, aCustomeOtherName.Text);
            lCmdInfo.AddParameter("@3", DbType.String, aCustomeMainContact.Text);
            lCmdInfo.AddParameter("@4", DbType.String, aTel1.Text);
            lCmdInfo.AddParameter("@5", DbType.String, aEmail.Text);
            lCmdInfo.AddParameter("@6", DbType.String, aAddress.Text);
            lCmdInfo.AddParameter("@7", DbType.String, aRemark.Text);
            lCmdInfo.AddParameter("@8", DbType.String, aHKID.Text);
            lCmdInfo.AddParameter("@9", DbType.String, "");
            lCmdInfo.AddParameter("@10", DbType.String, aFax.Text);
            lCmdInfo.AddParameter("@11", DbType.String, aTel2.Text);
            lCmdInfo.AddParameter("@12", DbType.String, aOthers.Text);
            lCmdInfo.AddParameter("@13", DbType.String, "");
            lCmdInfo.AddParameter("@14", DbType.String, "");
            // The ticked channels are joined in order 1, 2, 3. Telephone plus WhatsApp becomes
            // "[1],[3]", and no ticks give "".
            List<string> lNoticeValue = new List<string>();
            if (aNoticeTel.Checked) lNoticeValue.Add(string.Format(_NoticeFormat, 1));
            if (aNoticeSMS.Checked) lNoticeValue.Add(string.Format(_NoticeFormat, 2));
            if (aNoticeWhatsapp.Checked) lNoticeValue.Add(string.Format(_NoticeFormat, 3));
            lCmdInfo.AddParameter("@15", DbType.String, string.Join(",", lNoticeValue.ToArray()));
            lCmdInfo.AddParameter("@16", DbType.Int32, aMarketing.Checked ? 1 : 0);
            // cus_datetime gets only the date part and is overwritten on every save. cus_adddate
            // and cus_updatedate (@23, @24) keep the full time.
            lCmdInfo.AddParameter("@17", DbType.DateTime, lCurrDateTime.Date);
            // An unselected type would write -1, but IsValid stops the save before that.
            lCmdInfo.AddParameter("@18", DbType.Int32, aCustomerType.GetValue(-1));

            lCmdInfo.AddParameter("@19", DbType.String, aCode.Text);
            lCmdInfo.AddParameter("@20", DbType.String, aLogin.Text);
            lCmdInfo.AddParameter("@21", DbType.String, aPassword.Text);
            lCmdInfo.AddParameter("@22", DbType.String, aBarcode.Text);
            lCmdInfo.AddParameter("@23", DbType.DateTime, lCurrDateTime);
            lCmdInfo.AddParameter("@24", DbType.DateTime, lCurrDateTime);

            lCmdInfo.AddParameter("@25", DbType.DateTime, aDOB.Value.Date);
            // Male is stored as 0 and female as 1, matching the iif expression in the listings and
            // the test in LoadData.
            lCmdInfo.AddParameter("@26", DbType.Int32, aGenderMale.Checked ? 0 : 1);

            lSaved = Common.DBController.Execute(lCmdInfo);

            if (lSaved)
            {
                // An insert takes its key from the command, and an update keeps the existing one.
                // The image and password steps below both need this key.
                if (lAutoID == -1) pNewAutoID = lCmdInfo.ResultAutoID;
                else pNewAutoID = lAutoID;

                // Only an edited image is written. Its caption combines the name and the code, for
                // example "Chan Tai Man [C001]".
                if (aImage.Changed)
                {
                    DB.Helper.SaveCustomerImage(pNewAutoID, string.Format("{0} [{1}]", aCustomerName.Text, aCode.Text), aImage.Photo);
                }
                // An empty password box leaves the stored password as it is, as the hint label
                // under the box says. Any text overwrites the password, and that includes text
                // typed for a new record.
                if (!string.IsNullOrEmpty(aPassword.Text))
                {
                    CommandInfo lPasswordCmdInfo = new CommandInfo("update Customer set cus_password = @1 where _auto_id = @0", IxraFen.Database.CommandType.ExecuteNonQuery, false);
                    lPasswordCmdInfo.AddParameter("@0", DbType.Int64, pNewAutoID);
                    lPasswordCmdInfo.AddParameter("@1", DbType.String, aPassword.Text);
                    Common.DBController.Execute(lPasswordCmdInfo);
                }
            }
            return lSaved;

        }
        /// <summary>
        /// Opens the customer maintenance list as a modal dialog. A grid is backed by a search
        /// panel, and the add, change and delete buttons are each enabled by the user's permission
        /// keys.
        /// </summary>
        public static void OnShowListing(object sender, memdb.controls.ButtonClickArgs e)
        {
            CustomerSearchPanel _Search = new CustomerSearchPanel();
            memdb.controls.grid _Grid = new memdb.controls.grid();
            // Runs on every reload and rebuilds the query from the current search fields, so each
            // search reads fresh data from the database.
            _Grid.ReloadDataRequest += (sender2, e2) =>
            {
                List<string> lWhereList = new List<string>();
                // Each non-empty field adds a contains match, with its quotes escaped, and the
                // filters are combined with AND. For example, code "A1" and telephone "9" give "
                // where cus_code like '%A1%' and (cus_tel like '%9%' or cus_tel2 like '%9%')".
                if (!string.IsNullOrEmpty(_Search.Code)) lWhereList.Add(string.Format(" cus_code like '%{0}%' ", Common.ReplaceSqlQuote(_Search.Code)));
                if (!string.IsNullOrEmpty(_Search.CustomerName)) lWhereList.Add(string.Format(" (cus_name like '%{0}%' or cus_othername like '%{0}%') ", Common.ReplaceSqlQuote(_Search.CustomerName)));
                if (!string.IsNullOrEmpty(_Search.BarCode)) lWhereList.Add(string.Format(" cus_barcode like '%{0}%' ", Common.ReplaceSqlQuote(_Search.BarCode)));
                if (!string.IsNullOrEmpty(_Search.Tel)) lWhereList.Add(string.Format(" (cus_tel like '%{0}%' or cus_tel2 like '%{0}%') ", Common.ReplaceSqlQuote(_Search.Tel)));

                string lWhereStr = "";
                if (lWhereList.Count > 0)
                {
                    lWhereStr = " where " + string.Join(" and ", lWhereList.ToArray());
                }

                // This fills the {1} slot right after "select"; because it is empty, the query has
                // no prefix before the column list.
                string lFilterStr1 = "";

                DataTable lData = Common.DBController.Fill(string.Format(@"select {1} Customer.*, lst_name 
                                                                            from [Customer] 
                                                                            left join [Listings] on Listings._auto_id = Customer.cus_type 
                                                                            {0}
                                                                            order by cus_code desc, cus_name", lWhereStr, lFilterStr1));

                // A computed column turns cus_gender into text: 0 shows '男' (male) and any other
                // value shows '女' (female). The grid binds its gender column to this name.
                lData.Columns.Add("gender", typeof(System.String), "iif(cus_gender=0,'男','女')");
                _Grid.SetDataTable(new DataView(lData));
                
            };
            // The first load runs before the columns are defined, with empty search fields, so the
            // dialog opens showing every customer, newest codes first.
            _Grid.ReloadData();
            _Search.OnSearch += (sender2, e2) =>
            {
                _Grid.ReloadData();          
            };

            _Grid.StartAddColumn();

            _Grid.AddColumn("編號", "cus_code", 100);
            _Grid.AddColumn("中文名稱", "cus_name", 120);
            _Grid.AddColumn("英文名稱", "cus_othername", 120);
            _Grid.AddColumn("條碼", "cus_barcode", 150);
            _Grid.AddColumn("性別", "gender", 80, typeof(string), DataGridViewContentAlignment.MiddleCenter, "");
            _Grid.AddColumn("電話 1", "cus_tel", 100, null, DataGridViewContentAlignment.MiddleLeft, "");
            _Grid.AddColumn("電話 2", "cus_tel2", 100, null, DataGridViewContentAlignment.MiddleLeft, "");
            _Grid.AddColumn("傳真", "cus_fax", 100, null, DataGridViewContentAlignment.MiddleLeft, "");
            _Grid.AddColumn("其他", "cus_others", 100, null, DataGridViewContentAlignment.MiddleLeft, "");
            _Grid.AddColumn("電郵", "cus_email", 100, null, DataGridViewContentAlignment.MiddleLeft, "");
            _Grid.AddColumn("會員類別", "lst_name", 100, null, DataGridViewContentAlignment.MiddleLeft, "");
            _Grid.AddColumn("地址", "cus_address", 200, null, DataGridViewContentAlignment.MiddleLeft, "");
            _Grid.AddColumn("備註", "cus_remark", -1, null, DataGridViewContentAlignment.MiddleLeft, "");


            _Grid.EndAddColumn();

            _Grid.DataRowClicked += (sender2, e2) =>
            {
                // A click on a row opens the editor only for users with the customer-edit key. It
                // opens in edit mode, not read-only, and the list reloads only after a successful
                // save.
                if (!Common.CheckUserKey("customer-edit")) return;

                if (_Grid.GetDataRow() != null)
                {
                    if (ShowEditForm(_Grid.GetDataRow(), false))
                    {
                        _Grid.ReloadData();
                    }
                }
            };

            // The using block disposes the dialog once ShowDialog returns. The print and help
            // buttons have no handler.
            using (rental.General.EditForm _ListForm = new rental.General.EditForm())
            {
                _ListForm.ButtonPanelDockStyle = DockStyle.Top;
                _ListForm.Width = 960;
                _ListForm.Height = 600;
                _ListForm.Text = ((memdb.controls.button)sender).Caption;
                // OnAdd, OnEdit and OnDelete receive the grid through the ButtonClickArgs
                // ContentControl, because the grid is added to this form with AddContent.
                _ListForm.AddButton("加入", "add", Keys.F2, true, OnAdd, null, Common.CheckUserKey("customer-add"), "");
                _ListForm.AddButton("更改", "edit", Keys.F3, true, OnEdit, null, Common.CheckUserKey("customer-edit"), "");
                _ListForm.AddButton("刪除", "delete", Keys.F4, true, OnDelete, null, Common.CheckUserKey("customer-delete"), "");
                _ListForm.AddButton("列印", "print", Keys.F11, true, null, null, true, "");
                _ListForm.AddButton("說明", "help", Keys.F1, true, null, null, true, "");
                _ListForm.AddButton("關閉", "cancel", Keys.F12, true, (object sender2, memdb.controls.ButtonClickArgs e2) =>
                {
                    _ListForm.Close();
                }, null, true, "");

                _ListForm.RefreshButton();
                _ListForm.AddContent(_Grid, false);
                _ListForm.AddSearch(_Search);
                _ListForm.ShowDialog();
            }

        }

        /// <summary>
        /// A shortcut that opens the picker with no filters and always shows the dialog.
        /// </summary>
        public static DataRow OnShowSelectionListing(string pCaption)
        {
            return OnShowSelectionListing(pCaption, "", "", "");
        }

        /// <summary>
        /// Lets the user pick one customer and returns that row, or null if the dialog is closed
        /// without a choice. The passed filters are used for the first load. With pReturnIfOnlyOne
        /// set, a single match is returned at once and no dialog is shown.
        /// </summary>
        public static DataRow OnShowSelectionListing(string pCaption, string pCode, string pName, string pBarCode, string pTel="", bool pReturnIfOnlyOne = false)
        {
            DataRow lResult = null;
            DataTable lFilteredData = null;

            CustomerSearchPanel _Search = new CustomerSearchPanel();
            _Search.Code = pCode;
            _Search.BarCode = pBarCode;
            _Search.CustomerName = pName;
            _Search.Tel = pTel;
            memdb.controls.grid _Grid = new memdb.controls.grid();
            // The handler fills lFilteredData, which the method itself reads for the single-match
            // shortcut. Rows are sorted by code in ascending order here, unlike the maintenance
            // list.
            _Grid.ReloadDataRequest += (sender2, e2) =>
            {
                List<string> lWhereList = new List<string>();
                if (!string.IsNullOrEmpty(_Search.Code)) lWhereList.Add(string.Format(" cus_code like '%{0}%' ", Common.ReplaceSqlQuote(_Search.Code)));
                if (!string.IsNullOrEmpty(_Search.CustomerName)) lWhereList.Add(string.Format(" (cus_name like '%{0}%' or cus_othername like '%{0}%') ", Common.ReplaceSqlQuote(_Search.CustomerName)));
                if (!string.IsNullOrEmpty(_Search.BarCode)) lWhereList.Add(string.Format(" cus_barcode like '%{0}%' ", Common.ReplaceSqlQuote(_Search.BarCode)));
                if (!string.IsNullOrEmpty(_Search.Tel)) lWhereList.Add(string.Format(" (cus_tel like '%{0}%' or cus_tel2 like '%{0}%') ", Common.ReplaceSqlQuote(_Search.Tel)));
                
                string lWhereStr = "";
                if (lWhereList.Count > 0)
                {
                    lWhereStr = " where " + string.Join(" and ", lWhereList.ToArray());
                }
                lFilteredData = Common.DBController.Fill(string.Format(@"select Customer.*, lst_name 
                                                                            from [Customer] 
                                                                            left join [Listings] on Listings._auto_id = Customer.cus_type 
                                                                            {0}
                                                                            order by cus_code, cus_name", lWhereStr));
                lFilteredData.Columns.Add("gender", typeof(System.String), "iif(cus_gender=0,'男','女')");
                _Grid.SetDataTable(new DataView( lFilteredData));
            };
            // This first load runs right away with the filters taken from the parameters.
            _Grid.ReloadData();

            // Example: with pReturnIfOnlyOne set, a barcode that matches exactly one customer
            // returns that row at once; zero or two or more matches go on to the dialog.
            if (pReturnIfOnlyOne)
            {
                if (lFilteredData != null && lFilteredData.Rows.Count == 1)
                {
                    return lFilteredData.Rows[0];
                }
            }
            

            _Search.OnSearch += (sender, e) =>
            {
                _Grid.ReloadData();
            };

            // Clear is called only after the first load, so that load has already used the passed
            // filters.
            _Search.Clear();

            _Grid.StartAddColumn();

            _Grid.AddColumn("編號", "cus_code", 100);
            _Grid.AddColumn("中文名稱", "cus_name", 120);
            _Grid.AddColumn("英文名稱", "cus_othername", 120);
            _Grid.AddColumn("條碼", "cus_barcode", 150);
            _Grid.AddColumn("性別", "gender", 80, typeof(string), DataGridViewContentAlignment.MiddleCenter, "");
            _Grid.AddColumn("電話 1", "cus_tel", 100, null, DataGridViewContentAlignment.MiddleLeft, "");
            _Grid.AddColumn("電話 2", "cus_tel2", 100, null, DataGridViewContentAlignment.MiddleLeft, "");
            _Grid.AddColumn("傳真", "cus_fax", 100, null, DataGridViewContentAlignment.MiddleLeft, "");
            _Grid.AddColumn("其他", "cus_others", 100, null, DataGridViewContentAlignment.MiddleLeft, "");
            _Grid.AddColumn("電郵", "cus_email", 100, null, DataGridViewContentAlignment.MiddleLeft, "");
            _Grid.AddColumn("會員類別", "lst_name", 100, null, DataGridViewContentAlignment.MiddleLeft, "");
            _Grid.AddColumn("地址", "cus_address", 200, null, DataGridViewContentAlignment.MiddleLeft, "");
            _Grid.AddColumn("備註", "cus_remark", -1, null, DataGridViewContentAlignment.MiddleLeft, "");


            _Grid.EndAddColumn();
            // A click on a row picks it and sets the host form's DialogResult to OK, which closes
            // the modal dialog.
            _Grid.DataRowClicked += (sender2, e2) =>
            {
                if (_Grid.GetDataRow() != null)
                {
                    lResult = _Grid.GetDataRow();
                    _Grid.FindForm().DialogResult = DialogResult.OK;
                }
            };

            using (memdb.controls.editform _ListForm = new memdb.controls.editform())
            {
                _ListForm.ButtonPanelDockStyle = DockStyle.Top;
                _ListForm.Width = 960;
                _ListForm.Height = 600;
                _ListForm.Text = pCaption;
                // Takes the grid's current row. It can be null when the grid is empty, and then
                // the method returns null.
                _ListForm.AddButton("選擇", "edit", Keys.F2, true, (object sender2, memdb.controls.ButtonClickArgs e2) =>
                {
                    lResult = _Grid.GetDataRow();
                    _ListForm.DialogResult = DialogResult.OK;
                }, null, true, "");
                // Adds a customer and returns it right away. NewSavedAutoID, which OnSaveData sets
                // during ShowEditForm, is used to read the new row back with its type name. The
                // button is enabled only for users with the customer-add key.
                _ListForm.AddButton("加入", "add", Keys.F3, true, (object sender2, memdb.controls.ButtonClickArgs e2) =>
                {
                    bool lSaved = ShowEditForm(null);
                    if (lSaved)
                    {
                        // The query is joined with Listings so that the returned row has the same
                        // columns as a row picked from the grid.
                        DataTable lData = Common.DBController.Fill(string.Format(@"select Customer.* , lst_name 
                                                                                                from Customer 
                                                                                                left join [Listings] on Listings._auto_id = Customer.cus_type 
                                                                                                where Customer._auto_id = {0}", NewSavedAutoID));
                        if (lData.Rows.Count > 0)
                        {
                            lResult = lData.Rows[0];
                            _ListForm.DialogResult = DialogResult.OK;
                        }
                    }
                }, null, Common.CheckUserKey("customer-add"), "");
                _ListForm.AddButton("關閉", "cancel", Keys.F12, true, (object sender2, memdb.controls.ButtonClickArgs e2) =>
                {
                    _ListForm.Close();
                }, null, true, "");

                _ListForm.RefreshButton();
                _ListForm.AddContent(_Grid, false);
                _ListForm.AddSearch(_Search);
                _ListForm.ShowDialog();
            }
            // The value stays null when the dialog is closed with the close button or the window
            // control.
            return lResult;
        }
        /// <summary>
        /// Opens the selected grid row in the editor and reloads the grid after a save. It does
        /// nothing when the content is not a grid or when no row is selected.
        /// </summary>
        public static void OnEdit(object sender, memdb.controls.ButtonClickArgs e)
        {
            memdb.controls.grid lGrid = e.ContentControl as memdb.controls.grid;
            if (lGrid != null)
            {
                DataRow lDataRow = lGrid.GetDataRow();
                if (lDataRow != null)
                {
                    bool lSaved = ShowEditForm(lDataRow);
                    if (lSaved) lGrid.ReloadData();
                }
            }
        }

        /// <summary>
        /// Opens an empty editor and reloads the grid only when ShowEditForm reports a save.
        /// </summary>
        public static void OnAdd(object sender, memdb.controls.ButtonClickArgs e)
        {
            memdb.controls.grid lGrid = e.ContentControl as memdb.controls.grid;
            if (lGrid != null)
            {
                bool lSaved = ShowEditForm(null);
                if (lSaved) lGrid.ReloadData();
            }
        }

        /// <summary>
        /// Passes the selected customer to Common.DeleteRecord and reloads the grid only when that
        /// call returns true.
        /// </summary>
        public static void OnDelete(object sender, memdb.controls.ButtonClickArgs e)
        {
            memdb.controls.grid lGrid = e.ContentControl as memdb.controls.grid;
            if (lGrid != null)
            {
                DataRow lDataRow = lGrid.GetDataRow();
                if (lDataRow != null)
                {
                long lAutoID = Convert.ToInt64( lDataRow["_auto_id"]);
                    // The six count queries cover course registrations, bookings, lockers, logs,
                    // memberships and invoices that point to this customer key. They are handed to
                    // DeleteRecord together with the table name and the key.
                    if (Common.DeleteRecord("Customer", lAutoID,
                        string.Format( "select count(*) from CourseRegister where cor_cus_auto_id = {0}", lAutoID),
                        string.Format( "select count(*) from CourseScheduleBooking where csb_cus_auto_id = {0}", lAutoID),
                        string.Format( "select count(*) from CustomerLocker where clock_cus_auto_id = {0}", lAutoID),
                        string.Format( "select count(*) from CustomerLog where clog_cus_auto_id = {0}", lAutoID),
                        string.Format( "select count(*) from CustomerMembership where cme_cus_auto_id = {0}", lAutoID),
                        string.Format( "select count(*) from Invoice where inv_cus_auto_id = {0}", lAutoID)
                    ))
                    {
                        lGrid.ReloadData();
                    }
                }
            }
        }

        /// <summary>
        /// Shows one customer in a modal editor and returns true only when OnSaveData has saved the
        /// record and set the dialog result to OK. A null row opens a new record. pReadonly opens a
        /// locked view on the photo tab, with a change button that unlocks it.
        /// </summary>
        public static bool ShowEditForm(DataRow pDataRow, bool pReadonly = false)
        {
            bool lResult = false;

            // Reset before the dialog opens, so that a caller reading it after a cancelled edit
            // gets -1 and not the key from an earlier save.
            NewSavedAutoID = -1;
            CustomerEdit _Edit = new CustomerEdit();
            // The type list must be loaded before LoadData or ClearData calls SetValue on it.
            _Edit.LoadCustomerType();

            if (pDataRow != null) _Edit.LoadData(pDataRow);
            else _Edit.ClearData();

            // The read-only view also switches to the photo tab.
            if (pReadonly)
            {
                _Edit.SetReadOnly(true);
                _Edit.ShowPhoto();
            }

            using (memdb.controls.editform _ListForm = new memdb.controls.editform())
            {
                _ListForm.ButtonPanelDockStyle = DockStyle.Bottom;
                _ListForm.Text = "會員資料";

                memdb.controls.button _SaveButton = null;
                memdb.controls.button _ChangeButton = null;

                // The button that imports a web registration is offered only for new records, so
                // an existing customer is never overwritten from web data.
                if (pDataRow == null)
                {
                    _ListForm.AddButton("網頁登記資料", "edit", Keys.None, true, (object sender, memdb.controls.ButtonClickArgs e) =>
                    {
                        bool lFound = _Edit.GetWebCustomer();
                        if (!lFound)
                        {
                            Common.ShowMessage("沒有網上會員登記資料！", MessageType.Warning);
                        }
                    }, null, true, "");
                }

                // The save button is kept so that the change handler and the read-only branch
                // below can toggle it.
                _SaveButton = _ListForm.AddButton("儲存", "save", Keys.F4, false, OnSaveData, null, true, "");

                if (pReadonly)
                {
                    // Unlocking disables this button and enables save. It is enabled only for
                    // users with the customer-edit key.
                    _ChangeButton = _ListForm.AddButton("更改", "edit", Keys.F2, true, (object sender, memdb.controls.ButtonClickArgs e) =>
                    {
                        _ChangeButton.Enabled = false;
                        _SaveButton.Enabled = true;
                        _Edit.SetReadOnly(false);
                    }, null, Common.CheckUserKey("customer-edit"), "");
                }

                _ListForm.AddButton("關閉", "cancel", Keys.F12, false, (object sender2, memdb.controls.ButtonClickArgs e2) =>
                {
                    _ListForm.Close();
                }, null, true, "");

                _ListForm.RefreshButton();
                // Save is disabled after RefreshButton, so this read-only setting is the one that
                // stays in effect.
                if (pReadonly)
                {
                    _SaveButton.Enabled = false;
                }

                // From here on the editor has a parent form, so FindForm inside SetReadOnly finds
                // it.
                _ListForm.AddContent(_Edit, true);

                // The close button does not set OK, so closing without saving returns false.
                if (_ListForm.ShowDialog() == DialogResult.OK)
                {
                    lResult = true;
                }
            }

            return lResult;
        }


        /// <summary>
        /// The save handler for ShowEditForm. It validates and saves the editor in
        /// e.ContentControl; after a success it closes the dialog with OK, links any web
        /// registration and publishes the new key.
        /// </summary>
        public static void OnSaveData(object sender, memdb.controls.ButtonClickArgs e)
        {
            CustomerEdit lForm = e.ContentControl as CustomerEdit;
            if (lForm != null)
            {
                if (lForm.IsValid())
                {
                    long lNewAutoID = -1;
                    // A failed validation or a failed save leaves the dialog open with its values,
                    // so the user can correct them and try again.
                    if (lForm.SaveData(ref lNewAutoID))
                    {
                        // Setting DialogResult on the modal host closes it, and ShowEditForm then
                        // returns true.
                        e.MainForm.DialogResult = DialogResult.OK;
                        // The link to the web registration is made only after the customer row
                        // exists, because it needs the new key.
                        if (lForm.WebCustomerAutoID > 0)
                        {
                            WebCustomer.SaveCustomer(lForm.WebCustomerAutoID, lNewAutoID);
                        }
                        // Set last, after the save and the link, so that it holds the key of this
                        // save for OnShowSelectionListing.
                        NewSavedAutoID = lNewAutoID;
                    }
                }
            }
        }

        /// <summary>
        /// Selecting all the text when the box gets focus makes new input replace the whole barcode
        /// instead of being inserted into it.
        /// </summary>
        private void aBarcode_Enter(object sender, EventArgs e)
        {
            aBarcode.SelectAll();
        }

        /// <summary>
        /// Returns the membership that covers the given day, joined with its name, or null. When
        /// several memberships cover the day, the one with the earliest start date is returned.
        /// </summary>
        public static DataRow GetCurrentMembship( long pCustomerAutoID, DateTime pDate)
        {
            DataRow lResult = null;
            // The day is inserted as 'yyyy/MM/dd' text, and the same value fills both slots, so
            // the row must start on or before that day and end on or after it.
            string lSQL = string.Format(@"select CustomerMembership.*, Membership.mem_name from CustomerMembership 
                                        left join Membership on Membership._auto_id = CustomerMembership.cme_mem_auto_id
                                        where CustomerMembership.cme_cus_auto_id = {0} 
                                        and '{1}' >= CustomerMembership.cme_startdate and '{2}' <= CustomerMembership.cme_enddate
                                        order by CustomerMembership.cme_startdate", pCustomerAutoID, pDate.ToString("yyyy/MM/dd"), pDate.ToString("yyyy/MM/dd"));

            DataTable lData = Common.DBController.Fill(lSQL);
            if (lData.Rows.Count > 0)
            {
                lResult = lData.Rows[0];
            }
            return lResult;
        }

        /// <summary>
        /// Returns the locker rental that covers the given day, or null. An optional locker number
        /// narrows the search to that locker, and when several rentals match, the one with the
        /// earliest start date is returned.
        /// </summary>
        public static DataRow GetCurrentLocker(long pCustomerAutoID, DateTime pDate, string pLockerNo="")
        {
            DataRow lResult = null;

            string lWhereStr = "";
            // The locker number is turned into a locker key through DB.Helper, and only that key
            // is added to the query; an empty number adds no filter.
            if ( !string.IsNullOrEmpty( pLockerNo))
                lWhereStr = string.Format( " and CustomerLocker.clock_locker_auto_id = {0}" , DB.Helper.GetLockerAutoID(pLockerNo) );
            string lSQL = string.Format(@"select CustomerLocker.*
                                        , Locker.locker_remark, Locker.locker_enabled
                                        from CustomerLocker 
                                        left join Locker on Locker._auto_id = CustomerLocker.clock_locker_auto_id
                                        where CustomerLocker.clock_cus_auto_id = {0} 
                                        and '{1}' >= CustomerLocker.clock_startdate and '{2}' <= CustomerLocker.clock_enddate
                                        {3}
                                        order by CustomerLocker.clock_startdate", pCustomerAutoID, pDate.ToString("yyyy/MM/dd"), pDate.ToString("yyyy/MM/dd"), lWhereStr);

            DataTable lData = Common.DBController.Fill(lSQL);
            if (lData.Rows.Count > 0)
            {
                lResult = lData.Rows[0];
            }
            return lResult;
        }

        /// <summary>
        /// Brings the photo tab to the front; ShowEditForm uses it for the read-only view.
        /// </summary>
        public void ShowPhoto()
        {
            aInfoTab.SelectedTabPage = aPhotoTabPage;
        }

        /// <summary>
        /// Every change to the code, whether typed or set in code, overwrites the barcode. The
        /// designer sets the code box to upper case, so the barcode follows that text as well.
        /// </summary>
        private void aCode_TextChanged(object sender, EventArgs e)
        {
            this.aBarcode.Text = this.aCode.Text;
        }


    }

}
