/*
 * Writes the flat editor's related records to the database, and copies one flat's reference, event
 * and mortgage data to another flat id. Each Save method takes the flat's auto id and does one of
 * two things. Contacts, reference fields and the mortgage are cleared for that flat and inserted
 * fresh. Costs and car contracts get per-row deletes, inserts and updates, driven by a grid's
 * DeletedList and each row's _auto_id. SaveContract saves each row's customer through
 * SaveCustomerByField first, so the contract is bound to a saved customer id. Results are checked
 * only where a later step depends on them: the new customer id, adding events, copying events and
 * moving payments.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using IxraFen.Database;
using rental.General;
using memdb;

using rental.Master.DB;
namespace rental.Master
{
    public partial class FlatEdit : UserControl
    {
        long SaveCustomerByField(long pCustomerID, string pName, string pOtherName1, string pOtherName2, string pTel, string pFax, string pEmail, string pAddress, string pRemark)
        {
            long _Return = pCustomerID;
            string _SQL = "";
            if (pCustomerID == -1)
                _SQL = @"INSERT INTO [Customer]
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
            else
                _SQL = @"UPDATE [Customer]
                        SET [cus_name] = @1
                            ,[cus_othername] = @2
                            ,[cus_main_contact] = @3
                            ,[cus_tel] = @4
                            ,[cus_email] = @5
                            ,[cus_address] = @6
                            ,[cus_remark] = @7
                             ,[cus_fax] = @8
                        WHERE _auto_id = @0";

            CommandInfo _CommandInfo = new CommandInfo(_SQL, IxraFen.Database.CommandType.ExecuteNonQuery, pCustomerID == -1);
            // @0 is bound in both cases, but only the UPDATE text refers to it.
            _CommandInfo.AddParameter("@0", DbType.Int64, pCustomerID);
            _CommandInfo.AddParameter("@1", DbType.String, pName);
            _CommandInfo.AddParameter("@2", DbType.String, pOtherName1);
            _CommandInfo.AddParameter("@3", DbType.String, pOtherName2);
            _CommandInfo.AddParameter("@4", DbType.String, pTel);
            _CommandInfo.AddParameter("@5", DbType.String, pEmail);
            _CommandInfo.AddParameter("@6", DbType.String, pAddress);
            _CommandInfo.AddParameter("@7", DbType.String, pRemark);
            _CommandInfo.AddParameter("@8", DbType.String, pFax);

            if (Common.DBController.Execute(_CommandInfo))
            {
                if (_CommandInfo.UseAutoID)
                    _Return = _CommandInfo.ResultAutoID;
            }

            return _Return;
        }

        /// <summary>
        /// Replaces all FlatContact rows of the flat with the rows now in the aContact grid's
        /// table. The old rows are deleted by flat id first, so a contact removed from the grid is
        /// gone after the save, and the remaining ones are inserted again rather than updated.
        /// flc_index records each row's position in Rows order: three grid rows get indexes 0, 1
        /// and 2. flc_remark is always written as an empty string.
        /// </summary>
        void SaveDetail(long pAutoID)
        {
            // The grid is bound through a DataView, and DataView.Table is the whole underlying
            // table, so rows hidden by the view's filter are saved too.
            DataTable _DataTable = (aContact.DataSource as DataView).Table;
            if (_DataTable != null)
            {
                // The delete runs before the loop, so a save with an empty table leaves the flat
                // with no contacts.
                Common.DBController.ExecuteQuery(string.Format("delete from FlatContact where flc_flat_auto_id = {0}", pAutoID));

                string _SQL = @"INSERT INTO [FlatContact]
                                       ([flc_flat_auto_id]
                                       ,[flc_index]
                                       ,[flc_contact]
                                       ,[flc_depart_auto_id]
                                       ,[flc_tel1]
                                       ,[flc_tel2]
                                       ,[flc_email]
                                       ,[flc_fax]
                                       ,[flc_address]
                                       ,[flc_remark])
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
                                       ,@10)";

                int _Index = 0;

                foreach (DataRow _DataRow in _DataTable.Rows)
                {
                    CommandInfo _CommandInfo = new CommandInfo(_SQL, IxraFen.Database.CommandType.ExecuteNonQuery, true);
                    _CommandInfo.AddParameter("@1", DbType.Int64, pAutoID);
                    // The post-increment binds the current value before raising it, so the first
                    // row gets 0.
                    _CommandInfo.AddParameter("@2", DbType.Int32, _Index++);
                    _CommandInfo.AddParameter("@3", DbType.String, _DataRow["flc_contact"]);
                    _CommandInfo.AddParameter("@4", DbType.Int64, _DataRow["flc_depart_auto_id"]);
                    _CommandInfo.AddParameter("@5", DbType.String, _DataRow["flc_tel1"]);
                    _CommandInfo.AddParameter("@6", DbType.String, _DataRow["flc_tel2"]);
                    _CommandInfo.AddParameter("@7", DbType.String, _DataRow["flc_email"]);
                    _CommandInfo.AddParameter("@8", DbType.String, _DataRow["flc_fax"]);
                    _CommandInfo.AddParameter("@9", DbType.String, _DataRow["flc_address"]);
                    _CommandInfo.AddParameter("@10", DbType.String, "");
                    // The result is stored but not checked, so a failed insert does not stop the
                    // remaining rows.
                    bool _b = Common.DBController.Execute(_CommandInfo);
                }
            }
        }

        /// <summary>
        /// Writes the aCost grid back to FlatExpense for this flat. Ids the grid recorded in
        /// DeletedList are deleted one by one. Every remaining row is then stamped with the flat
        /// id, ExpenseGroup.Unknown and -1 for exp_flr_auto_id. Rows with no _auto_id go through
        /// InvoiceEdit.AddExpense as ExpenseType.Maintenance, with -1 as the second argument. Rows
        /// that have an id go through InvoiceEdit.UpdateExpense with that id.
        /// </summary>
        void SaveCost(long pAutoID)
        {
            DataTable _DataTable = aCost.GetDataSource().Table;
            if (_DataTable != null)
            {
                // Deletes run by _auto_id before any insert or update. The whole block sits inside
                // the null check, so when the table is null the DeletedList entries are not
                // deleted either.
                aCost.DeletedList.ForEach(_CostAutoID =>
                {
                    Common.DBController.ExecuteQuery(string.Format("delete from FlatExpense where _auto_id = {0}", _CostAutoID));
                });

                foreach (DataRow _DataRow in _DataTable.Rows)
                {
                    // The stamped values are written into the grid's own DataRow, so the bound
                    // table keeps them after the save.
                    _DataRow["exp_flat_auto_id"] = pAutoID;
                    _DataRow["exp_grp_auto_id"] = (int)ExpenseGroup.Unknown;
                    _DataRow["exp_flr_auto_id"] = -1; //非房屋

                    // Only rows whose is_history value converts to 0 are written. A row with
                    // is_history = 1 is still stamped in the grid but neither inserted nor updated
                    // in the database.
                    if (Convert.ToInt64(main.GetValue(_DataRow, "is_history", 0)) == 0)
                    {
                        if (_DataRow.IsNull("_auto_id"))
                            InvoiceEdit.AddExpense(_DataRow, -1, ExpenseType.Maintenance);
                        else
                            InvoiceEdit.UpdateExpense(_DataRow, Convert.ToInt64(_DataRow["_auto_id"]));
                    }
                }
            }
        }

        /// <summary>
        /// Writes the car-contract grid to FlatCarContract for this flat. Ids in the grid's
        /// DeletedList are deleted first. Each row then saves its customer through
        /// SaveCustomerByField. A row without a positive _auto_id is inserted, and any other row is
        /// updated by that id. fcc_flat_auto_id is set to pAutoID on both insert and update, so an
        /// update also ties the contract to this flat.
        /// </summary>
        void SaveContract(long pAutoID)
        {
            string _SQL_Insert = @"INSERT INTO [FlatCarContract]
                           ([fcc_flat_auto_id]
                           ,[fcc_cus_auto_id]
                           ,[fcc_date]
                           ,[fcc_startdate]
                           ,[fcc_enddate]
                           ,[fcc_driver]
                           ,[fcc_subdriver1]
                           ,[fcc_subdriver2])
                     VALUES
                           (@1
                           ,@2
                           ,@3
                           ,@4
                           ,@5
                           ,@6
                           ,@7
                           ,@8)";
            string _SQL_Update = @"UPDATE [FlatCarContract]
                                   SET [fcc_flat_auto_id] = @1
                                      ,[fcc_cus_auto_id] = @2
                                      ,[fcc_date] = @3
                                      ,[fcc_startdate] = @4
                                      ,[fcc_enddate] = @5
                                      ,[fcc_driver] = @6
                                      ,[fcc_subdriver1] = @7
                                      ,[fcc_subdriver2] = @8
                                 WHERE _auto_id = @0";

            // These deletes run before the table is read and outside the null check, so unlike
            // SaveCost they happen even when GetDataSource returns null.
            _FlatContractGrid.DeletedList.ForEach(_ID =>
            {
                Common.DBController.ExecuteQuery(string.Format("delete from [FlatCarContract] where _auto_id = {0}", _ID));
            });

            DataTable _DataTable = _FlatContractGrid.GetDataSource();
            if (_DataTable != null)
            {
                foreach (DataRow _DataRow in _DataTable.Rows)
                {
                    long _ID = -1;
                    long _CustomerID = -1;

                    // A null _auto_id or fcc_cus_auto_id stays -1. That marks the contract as new
                    // and makes SaveCustomerByField insert a new customer instead of updating one.
                    if (!_DataRow.IsNull("_auto_id"))
                        _ID = Convert.ToInt64(_DataRow["_auto_id"]);

                    if (!_DataRow.IsNull("fcc_cus_auto_id"))
                        _CustomerID = Convert.ToInt64(_DataRow["fcc_cus_auto_id"]);

                    string _SQL = "";
                    // The customer is saved before the contract so that its id, new or existing,
                    // can be bound to fcc_cus_auto_id. An existing customer row is rewritten on
                    // every save. DBNull customer fields become empty strings through ToString.
                    _CustomerID = SaveCustomerByField(_CustomerID, _DataRow["cus_name"].ToString(), _DataRow["cus_othername"].ToString(), _DataRow["cus_main_contact"].ToString(), _DataRow["cus_tel"].ToString(), _DataRow["cus_fax"].ToString(), _DataRow["cus_email"].ToString(), _DataRow["cus_address"].ToString(), _DataRow["cus_remark"].ToString());

                    // For example, a row with _auto_id 7 takes the UPDATE, and a new row left at
                    // -1 takes the INSERT.
                    if (_ID > 0)
                        _SQL = _SQL_Update;
                    else
                        _SQL = _SQL_Insert;

                    // Convert.ToDateTime throws on DBNull, so each row must carry both a start
                    // date and an end date before it is saved.
                    DateTime _DateTime = Convert.ToDateTime(_DataRow["fcc_startdate"]);

                    DateTime EndDate = Convert.ToDateTime(_DataRow["fcc_enddate"]);
                    string driver = _DataRow["fcc_driver"].ToString();
                    string subdriver1 = _DataRow["fcc_subdriver1"].ToString();
                    string subdriver2 = _DataRow["fcc_subdriver2"].ToString();

                    CommandInfo _CommandInfo = new CommandInfo(_SQL, IxraFen.Database.CommandType.ExecuteNonQuery, _ID > 0);
                    // fcc_date (@3) and fcc_startdate (@4) are both bound to the row's start date,
                    // and @0 is referred to only by the UPDATE text.
                    _CommandInfo.AddParameter("@0", DbType.Int64, _ID);
                    _CommandInfo.AddParameter("@1", DbType.Int64, pAutoID);
                    _CommandInfo.AddParameter("@2", DbType.Int64, _CustomerID);
                    _CommandInfo.AddParameter("@3", DbType.DateTime, _DateTime);
                    _CommandInfo.AddParameter("@4", DbType.DateTime, _DateTime);
                    _CommandInfo.AddParameter("@5", DbType.DateTime, EndDate);
                    _CommandInfo.AddParameter("@6", DbType.String, driver);
                    _CommandInfo.AddParameter("@7", DbType.String, subdriver1);
                    _CommandInfo.AddParameter("@8", DbType.String, subdriver2);


                    if (Common.DBController.Execute(_CommandInfo))
                    {
                    }
                }
            }
        }

        /// <summary>
        /// Replaces the flat's FlatRef row with the text of reference text boxes "1" to "20" in
        /// aMainCaptionEdit. It deletes by flat id and then inserts one row, so ref_21 to ref_40
        /// and the remark columns are not given values by this method. If the insert fails after
        /// the delete, the flat has no FlatRef row.
        /// </summary>
        void SaveRef(long pAutoID)
        {
            string _SQL = "";

            Common.DBController.ExecuteQuery(string.Format("delete from FlatRef where ref_flat_auto_id = {0}", pAutoID));

            _SQL = @"INSERT INTO [FlatRef]
                                ([ref_flat_auto_id]
                                ,[ref_1]
                                ,[ref_2]
                                ,[ref_3]
                                ,[ref_4]
                                ,[ref_5]
                                ,[ref_6]
                                ,[ref_7]
                                ,[ref_8]
                                ,[ref_9]
                                ,[ref_10]
                                ,[ref_11]
                                ,[ref_12]
                                ,[ref_13]
                                ,[ref_14]
                                ,[ref_15]
                                ,[ref_16]
                                ,[ref_17]
                                ,[ref_18]
                                ,[ref_19]
                                ,[ref_20])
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
                                ,@21)";

            CommandInfo _CommandInfo = new CommandInfo(_SQL, IxraFen.Database.CommandType.ExecuteNonQuery, true);
            _CommandInfo.AddParameter("@1", DbType.Int64, pAutoID);

            // Key i maps to parameter @(i+1) because @1 holds the flat id: key "1" fills @2
            // (ref_1) and key "20" fills @21 (ref_20). A missing key writes an empty string, so
            // every placeholder in the statement is bound.
            for (int i = 1; i <= 20; i++)
            {
                if (aMainCaptionEdit.TextBoxList.ContainsKey(i.ToString()))
                    _CommandInfo.AddParameter("@" + (i + 1).ToString(), DbType.String, aMainCaptionEdit.TextBoxList[i.ToString()].Text);
                else
                    _CommandInfo.AddParameter("@" + (i + 1).ToString(), DbType.String, "");
            }

            bool _b = Common.DBController.Execute(_CommandInfo);

           
        }

        /// <summary>
        /// Replaces the flat's FlatRef row with values from the caption-edit controls: 40 reference
        /// columns plus five remarks. Once that insert succeeds, it adds an event for every
        /// DateTime-typed control whose value parses as a date. Like SaveRef, it deletes by flat id
        /// before inserting, so either method overwrites the row the other one wrote.
        /// </summary>
        void SaveRefControl(long pAutoID)
        {
            string _SQL = "";

            Common.DBController.ExecuteQuery(string.Format("delete from FlatRef where ref_flat_auto_id = {0}", pAutoID));

            _SQL = @"INSERT INTO [FlatRef]
                                ([ref_flat_auto_id]
                                ,[ref_1]
                                ,[ref_2]
                                ,[ref_3]
                                ,[ref_4]
                                ,[ref_5]
                                ,[ref_6]
                                ,[ref_7]
                                ,[ref_8]
                                ,[ref_9]
                                ,[ref_10]
                                ,[ref_11]
                                ,[ref_12]
                                ,[ref_13]
                                ,[ref_14]
                                ,[ref_15]
                                ,[ref_16]
                                ,[ref_17]
                                ,[ref_18]
                                ,[ref_19]
                                ,[ref_20]
                                ,[ref_21]
                                ,[ref_22]
                                ,[ref_23]
                                ,[ref_24]
                                ,[ref_25]
                                ,[ref_26]
                                ,[ref_27]
                                ,[ref_28]
                                ,[ref_29]
                                ,[ref_30]
                                ,[ref_31]
                                ,[ref_32]
                                ,[ref_33]
                                ,[ref_34]
                                ,[ref_35]
                                ,[ref_36]
                                ,[ref_37]
                                ,[ref_38]
                                ,[ref_39]
                                ,[ref_40]

                                ,[ref_remark1]
                                ,[ref_remark2]
                                ,[ref_remark3]
                                ,[ref_remark4]
                                ,[ref_remark5]
                                )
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
                                )";

            CommandInfo _CommandInfo = new CommandInfo(_SQL, IxraFen.Database.CommandType.ExecuteNonQuery, true);
            _CommandInfo.AddParameter("@1", DbType.Int64, pAutoID);

            // Each key is looked up in aMainCaptionEdit.ControlInfoList first, then in
            // _CarRentalEdit.ControlInfoList, then through _CarRentalEdit.GetChildControl. The
            // first match wins, so a key present in both editors takes the main editor's value.
            // For example, i = 40 binds @41, which is ref_40, and with no match anywhere an empty
            // string is written.
            for (int i = 1; i <= 40; i++)
            {
                if (aMainCaptionEdit.ControlInfoList.ContainsKey(i.ToString()))
                    _CommandInfo.AddParameter("@" + (i + 1).ToString(), DbType.String, aMainCaptionEdit.ControlInfoList[i.ToString()].GetValue(false));
                else if (_CarRentalEdit.ControlInfoList.ContainsKey(i.ToString()))
                    _CommandInfo.AddParameter("@" + (i + 1).ToString(), DbType.String, _CarRentalEdit.ControlInfoList[i.ToString()].GetValue(false));
                else
                {
                    CaptionEdit.ControlInfo _ControlInfo = _CarRentalEdit.GetChildControl(i.ToString());
                    if (_ControlInfo != null)
                        _CommandInfo.AddParameter("@" + (i + 1).ToString(), DbType.String, _ControlInfo.GetValue(false));
                    else
                        _CommandInfo.AddParameter("@" + (i + 1).ToString(), DbType.String, "");
                }
            }

            // @42 to @46 follow the forty reference values and fill ref_remark1 to ref_remark5 in
            // order.
            _CommandInfo.AddParameter("@42", DbType.String, GetRemarkValue("ref_remark1"));
            _CommandInfo.AddParameter("@43", DbType.String, GetRemarkValue("ref_remark2"));
            _CommandInfo.AddParameter("@44", DbType.String, GetRemarkValue("ref_remark3"));
            _CommandInfo.AddParameter("@45", DbType.String, GetRemarkValue("ref_remark4"));
            _CommandInfo.AddParameter("@46", DbType.String, GetRemarkValue("ref_remark5"));
            bool _b = Common.DBController.Execute(_CommandInfo);

            // Events are added only after the FlatRef insert reported success. The DateTime-typed
            // controls of both editors are gathered into one list, main editor first.
            if (_b)
            {
                List<CaptionEdit.ControlInfo> _ResultControl = new List<CaptionEdit.ControlInfo>();
                _ResultControl.AddRange(aMainCaptionEdit.GetControlByType(typeof(DateTime)));
                _ResultControl.AddRange(_CarRentalEdit.GetControlByType(typeof(DateTime)));
                _ResultControl.ForEach(_ControlInfo =>
                {
                    DateTime _Value = DateTime.MinValue;
                    DateTime _Value2 = DateTime.MinValue;
                    // A control whose GetValue(false) does not parse as a DateTime, for example an
                    // empty string, adds no event.
                    if (DateTime.TryParse(_ControlInfo.GetValue(false), out _Value))
                    {
                        // Both the ASCII colon and the full-width colon are removed from the
                        // caption to form the event topic; a caption of "Start Date:" gives "Start
                        // Date".
                        string _Topic = _ControlInfo.Caption.Replace(":", "").Replace("︰", "");
                        // GetValue(true) is parsed separately. Whether that parse succeeded is
                        // passed to AddEvent as a flag, together with the second date, which stays
                        // DateTime.MinValue when the parse fails.
                        Boolean _Value2_1 = DateTime.TryParse(_ControlInfo.GetValue(true), out _Value2);

                        // Each event gets the flat id and this control's member Type, the parsed
                        // date and the topic, with fixed Color.White and Color.RoyalBlue
                        // arguments.
                        rental.Master.DB.Helper.AddEvent(pAutoID, Type, _Value, _Topic, Color.White, Color.RoyalBlue, _Value2_1, _Value2);
                    }
                });
            }
        }

        /// <summary>
        /// Duplicates the FlatRef row of flat pAutoID as a row for pNewFlatAutoID, then copies that
        /// flat's events. string.Format puts the old id into the WHERE clause ({0}) and the new id
        /// as the first selected value ({1}), so the other 45 columns carry over unchanged. With
        /// old 12 and new 30, the statement inserts 30 plus the columns of the row where
        /// ref_flat_auto_id = 12. top 1 limits the copy to a single row.
        /// </summary>
        public static bool CopyRef(long pAutoID, long pNewFlatAutoID)
        {
            string _SQL = @"INSERT INTO [FlatRef]
                            ([ref_flat_auto_id]
                            ,[ref_1]
                            ,[ref_2]
                            ,[ref_3]
                            ,[ref_4]
                            ,[ref_5]
                            ,[ref_6]
                            ,[ref_7]
                            ,[ref_8]
                            ,[ref_9]
                            ,[ref_10]
                            ,[ref_11]
                            ,[ref_12]
                            ,[ref_13]
                            ,[ref_14]
                            ,[ref_15]
                            ,[ref_16]
                            ,[ref_17]
                            ,[ref_18]
                            ,[ref_19]
                            ,[ref_20]
                            ,[ref_21]
                            ,[ref_22]
                            ,[ref_23]
                            ,[ref_24]
                            ,[ref_25]
                            ,[ref_26]
                            ,[ref_27]
                            ,[ref_28]
                            ,[ref_29]
                            ,[ref_30]
                            ,[ref_31]
                            ,[ref_32]
                            ,[ref_33]
                            ,[ref_34]
                            ,[ref_35]
                            ,[ref_36]
                            ,[ref_37]
                            ,[ref_38]
                            ,[ref_39]
                            ,[ref_40]

                            ,[ref_remark1]
                            ,[ref_remark2]
                            ,[ref_remark3]
                            ,[ref_remark4]
                            ,[ref_remark5]
                            )
                 select top 1
    						{1}
                            ,[ref_1]
                            ,[ref_2]
                            ,[ref_3]
                            ,[ref_4]
                            ,[ref_5]
                            ,[ref_6]
                            ,[ref_7]
                            ,[ref_8]
                            ,[ref_9]
                            ,[ref_10]
                            ,[ref_11]
                            ,[ref_12]
                            ,[ref_13]
                            ,[ref_14]
                            ,[ref_15]
                            ,[ref_16]
                            ,[ref_17]
                            ,[ref_18]
                            ,[ref_19]
                            ,[ref_20]
                            ,[ref_21]
                            ,[ref_22]
                            ,[ref_23]
                            ,[ref_24]
                            ,[ref_25]
                            ,[ref_26]
                            ,[ref_27]
                            ,[ref_28]
                            ,[ref_29]
                            ,[ref_30]
                            ,[ref_31]
                            ,[ref_32]
                            ,[ref_33]
                            ,[ref_34]
                            ,[ref_35]
                            ,[ref_36]
                            ,[ref_37]
                            ,[ref_38]
                            ,[ref_39]
                            ,[ref_40]

                            ,[ref_remark1]
                            ,[ref_remark2]
                            ,[ref_remark3]
                            ,[ref_remark4]
                            ,[ref_remark5]
                     from [FlatRef] where [ref_flat_auto_id] = {0}";

            bool _b = Common.DBController.ExecuteQuery(string.Format(_SQL, pAutoID, pNewFlatAutoID));

            // Events are copied only when the FlatRef copy reports success. The return value
            // reflects only the FlatRef statement, not the event copy.
            if (_b)
                CopyEvent(pAutoID, pNewFlatAutoID);

            return _b;
        }

        /// <summary>
        /// Fills a table once with every Event row whose eve_type_auto_id equals the old flat id.
        /// It then passes each row's _auto_id, with the new flat id, to
        /// rental.Master.DB.Helper.CopyEvent. Because the table is a snapshot taken before the
        /// loop, events created while copying are not read again.
        /// </summary>
        public static void CopyEvent(long pOldFlatAutoID, long pNewFlatAutoID)
        {
            DataTable _DataTable = Common.DBController.Fill(string.Format("select * from [Event] where eve_type_auto_id = {0}", pOldFlatAutoID));

            foreach (DataRow _DataRow in _DataTable.Rows)
            {
                rental.Master.DB.Helper.CopyEvent(Convert.ToInt64(_DataRow["_auto_id"]), pNewFlatAutoID);
            }

        }

        /// <summary>
        /// Copies one FlatMortgage row of flat pAutoID to pNewFlatAutoID with the same INSERT …
        /// SELECT top 1 pattern as CopyRef, where {0} is the old flat id and {1} the new one. When
        /// the copy succeeds, it re-points rather than copies the old flat's FlatPayment rows whose
        /// flp_coa_auto_id equals the coa_mortgage setting. Those payments then belong to the new
        /// flat only. The result is false if the copy failed, and otherwise the result of that
        /// update.
        /// </summary>
        public static bool CopyMortgage(long pAutoID, long pNewFlatAutoID)
        {
            string _SQL = @"INSERT INTO [FlatMortgage]
                       ([mor_flat_auto_id]
                       ,[mor_bank_auto_id]
                       ,[mor_load]
                       ,[mor_account]
                       ,[mor_price]
                       ,[mor_period]
                       ,[mor_enddate]
                       ,[mor_interest]
                       ,[mor_rate]
                       ,[mor_land]
                       ,[mor_fee]
                       ,[mor_insur_price]
                       ,[mor_insur_no]
                       ,[mor_insur_policy]
                       ,[mor_insur_enddate]
                       ,[mor_remark]
                        ,[mor_loan]
                        ,[mor_insur_fire]
                        ,[mor_fire_price]
                        ,[mor_fire_no]
                        ,[mor_fire_policy]
                        ,[mor_fire_enddate]
                        )
                 select top 1
						{1}
                       ,[mor_bank_auto_id]
                       ,[mor_load]
                       ,[mor_account]
                       ,[mor_price]
                       ,[mor_period]
                       ,[mor_enddate]
                       ,[mor_interest]
                       ,[mor_rate]
                       ,[mor_land]
                       ,[mor_fee]
                       ,[mor_insur_price]
                       ,[mor_insur_no]
                       ,[mor_insur_policy]
                       ,[mor_insur_enddate]
                       ,[mor_remark]
                        ,[mor_loan]
                        ,[mor_insur_fire]
                        ,[mor_fire_price]
                        ,[mor_fire_no]
                        ,[mor_fire_policy]
                        ,[mor_fire_enddate]
                     from [FlatMortgage] where [mor_flat_auto_id] = {0}";

            bool _b = Common.DBController.ExecuteQuery(string.Format(_SQL, pAutoID, pNewFlatAutoID));

            if (_b)
            {
                // -1 is passed to GetSetting as the fallback value. If -1 is what comes back, the
                // update below matches only payments whose flp_coa_auto_id is -1.
                long _COA_ID = Common.GetSetting<long>("coa_mortgage", -1);//月供(原本放息)
                long _COA_ID2 = Common.GetSetting<long>("coa_mortgage_int", -1);//月供
                //所有月供改成用楼盘ID
                string _SQL2 = string.Format(@"update FlatPayment
                                        set flp_flat_auto_id = {2}
                                        where flp_flat_auto_id = {0}
                                        and flp_coa_auto_id = {1}
                                        ", pAutoID, _COA_ID, pNewFlatAutoID);
                // {0} is the old flat id, {1} the coa id and {2} the new flat id. With old 12, coa
                // 5 and new 30, rows having flp_flat_auto_id 12 and flp_coa_auto_id 5 are moved to
                // flat 30.
                _b = Common.DBController.ExecuteQuery(_SQL2);
            }

            return _b;
        }

        /// <summary>
        /// Replaces the flat's FlatMortgage row with one built from the mortgage, insurance and
        /// fire fields on the form. The delete by flat id runs first, so a successful save leaves
        /// one row holding the current form values, and a failed insert leaves the flat with none.
        /// The insert result is stored but not checked.
        /// </summary>
        void SaveMortgage(long pAutoID)
        {
            string _SQL = "";

            Common.DBController.ExecuteQuery(string.Format("delete from FlatMortgage where mor_flat_auto_id = {0}", pAutoID));

            _SQL = @"INSERT INTO [FlatMortgage]
                       ([mor_flat_auto_id]
                       ,[mor_bank_auto_id]
                       ,[mor_load]
                       ,[mor_account]
                       ,[mor_price]
                       ,[mor_period]
                       ,[mor_enddate]
                       ,[mor_interest]
                       ,[mor_rate]
                       ,[mor_land]
                       ,[mor_fee]
                       ,[mor_insur_price]
                       ,[mor_insur_no]
                       ,[mor_insur_policy]
                       ,[mor_insur_enddate]
                       ,[mor_remark]
                        ,[mor_loan]
                        ,[mor_insur_fire]
                        ,[mor_fire_price]
                        ,[mor_fire_no]
                        ,[mor_fire_policy]
                        ,[mor_fire_enddate]
                        )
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
                        )";

            CommandInfo _CommandInfo = new CommandInfo(_SQL, IxraFen.Database.CommandType.ExecuteNonQuery, true);
            _CommandInfo.AddParameter("@1", DbType.Int64, pAutoID);
            // The bank id comes from the aBank combo through Common.GetComboID, with -1 as its
            // fallback argument.
            _CommandInfo.AddParameter("@2", DbType.Int64, Common.GetComboID(aBank, -1));
            _CommandInfo.AddParameter("@3", DbType.String, aMortgageNo.Text);
            _CommandInfo.AddParameter("@4", DbType.String, aMortgageAccount.Text);
            // The column list fixes the mapping. aMortgageNo fills mor_load (@3), aMortgageLoan
            // fills mor_price (@5) and aMortgagePrice fills mor_loan (@17). Adding or moving a
            // column means shifting the matching @ parameter in this list as well.
            _CommandInfo.AddParameter("@5", DbType.Decimal, aMortgageLoan.GetValue());
            _CommandInfo.AddParameter("@6", DbType.Decimal, aMortgagePeriod.GetValue());
            _CommandInfo.AddParameter("@7", DbType.DateTime, aMortgageEndDate.Value);
            _CommandInfo.AddParameter("@8", DbType.Decimal, aMortgageInterest.GetValue());
            _CommandInfo.AddParameter("@9", DbType.Decimal, aMortgageRate.GetValue());
            _CommandInfo.AddParameter("@10", DbType.Decimal, aMortgageLand.GetValue());
            _CommandInfo.AddParameter("@11", DbType.Decimal, aMortgageFee.GetValue());
            _CommandInfo.AddParameter("@12", DbType.Decimal, aMortgageInsPrice.GetValue());
            _CommandInfo.AddParameter("@13", DbType.String, aMortgageInsNo.Text);
            _CommandInfo.AddParameter("@14", DbType.String, aMortgageInsPolicy.Text);
            _CommandInfo.AddParameter("@15", DbType.DateTime, aMortgageInsEndDate.Value);
            // mor_remark (@16) is always written empty and mor_insur_fire (@18) is always 0. The
            // fire price, number, policy and end date follow in @19 to @22.
            _CommandInfo.AddParameter("@16", DbType.String, "");
            _CommandInfo.AddParameter("@17", DbType.Decimal, aMortgagePrice.GetValue());
            _CommandInfo.AddParameter("@18", DbType.Decimal, 0);
            _CommandInfo.AddParameter("@19", DbType.Decimal, aFirePrice.GetValue());
            _CommandInfo.AddParameter("@20", DbType.String, aFireNo.Text);
            _CommandInfo.AddParameter("@21", DbType.String, aFirePolicy.Text);
            _CommandInfo.AddParameter("@22", DbType.DateTime, aFireEndDate.Value);
            bool _b = Common.DBController.Execute(_CommandInfo);

        }

    }
}
