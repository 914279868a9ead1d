/*
 * Static data-access helpers for a rental and membership desk. Every call goes through
 * Common.DBController. Lookups return an _auto_id or -1, and inserts return the new identity,
 * which CommandInfo reports in ResultAutoID when it is built with pUseAutoID. Locker lending is
 * tracked in two tables: CustomerLog visits use clog_locker_outtime/clog_locker_intime, and
 * CustomerLocker rentals use clock_outdate/clock_indate. In both, a lend counts as open while the
 * out value is set and the in value is null. Course bookings attach to a CourseSchedule row for
 * each course and date, created on demand. Coupon and course balances are derived with DataTable
 * expression columns.
 */
using IxraFen.Database;
using static IxraFen.General.Message;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using CommandType = IxraFen.Database.CommandType;
namespace rental.Master.DB
{
    #region "Extension"
    /// <summary>
    /// Holds no state of its own. Each method builds its SQL, calls Common.DBController once or a
    /// few times, and returns a plain result: an ID, a bool, a DataRow or a DataTable. Failure
    /// usually comes back as -1, false or null rather than as an exception.
    /// </summary>
    public static class Helper
    {
        #region "Master"
        private static long GetAutoID(string pSql, params string[] pParameters)
        {
            long mResult = -1;
            // CommandType.DataTable makes the controller fill ResultDataTable instead of running a
            // non-query.
            CommandInfo _Cmd = new CommandInfo(pSql, CommandType.DataTable);
            if (pParameters != null)
            {
                // Numbering starts at 1 to match the SQL placeholders. With a single name
                // argument, that name binds to @1, which is what every caller's query uses.
                int _i = 1;
                foreach (string s in pParameters)
                {
                    _Cmd.AddParameter("@" + _i.ToString(), DbType.String, s);
                    _i++;
                }
            }
            // A failed Execute skips the row read, so the caller sees the same -1 as for "not
            // found".
            bool _Result = Common.DBController.Execute(_Cmd);
            if (_Result)
            {
                if (_Cmd.ResultDataTable != null && _Cmd.ResultDataTable.Rows.Count > 0)
                {
                    // Only the first row is read, so any ORDER BY in the caller's SQL decides
                    // which match wins when several rows qualify.
                    mResult = Convert.ToInt64(_Cmd.ResultDataTable.Rows[0]["_auto_id"]);
                }
            }
            return mResult;
        }
        #region "Reference"
        /// <summary>
        /// Returns the Area-type listing with the lowest lst_index. The ListingType value is
        /// formatted into the SQL as an integer. "select *" works here because the Listings row
        /// includes _auto_id.
        /// </summary>
        public static long GetDefaultAreaAutoID()
        {
            return GetAutoID(string.Format("select * from [Listings] where lst_type = {0} order by lst_index", (int)ListingType.Area));
        }
        public static long GetSalesAutoID(string pName)
        {
            return GetAutoID(string.Format("select * from [Listings] where lst_type = {0} and lst_name = @1 order by lst_index", (int)ListingType.SalesType), pName);
        }
        /// <summary>
        /// Exact name match on Building. The query has no ORDER BY, so when duplicate names exist
        /// the row returned is whichever the database yields first.
        /// </summary>
        public static long GetBuildingAutoID(string pName)
        {
            return GetAutoID("select _auto_id from Building where blg_name = @1", pName);
        }
        /// <summary>
        /// Exact match on flat_code. The query has no ORDER BY, so when codes repeat the first
        /// returned row is used.
        /// </summary>
        public static long GetFlatAutoIDByCode(string pCode)
        {
            return GetAutoID("select _auto_id from [Flat] where flat_code = @1", pCode);
        }
        /// <summary>
        /// Looks a flat up by its contract value instead of its code. It returns -1 when no flat
        /// carries that contract.
        /// </summary>
        public static long GetFlatAutoIDByContract(string pContract)
        {
            return GetAutoID("select _auto_id from [Flat] where flat_contract = @1", pContract);
        }
        /// <summary>
        /// Matches on account name alone, so an account with the same name in any group qualifies.
        /// The overload below narrows the match by group.
        /// </summary>
        public static long GetExpenseAutoIDByName(string pName)
        {
            return GetAutoID("select _auto_id from [Account] where acc_name = @1", pName);
        }
        public static long GetExpenseAutoIDByName(string pName, long pGroupAutoID)
        {
            return GetAutoID(string.Format("select _auto_id from [Account] where acc_name = @1 and acc_grp_auto_id = {0}", pGroupAutoID), pName);
        }
        /// <summary>
        /// Exact match on own_name. It returns -1 when the owner does not exist, and callers can
        /// use that to decide whether to call AddOwner.
        /// </summary>
        public static long GetOwnerAutoIDByName(string pName)
        {
            return GetAutoID("select _auto_id from [Owner] where own_name = @1", pName);
        }
        #endregion
        #region "Listing"
        public static long AddListing(string pName, string pOthername, int pIndex, int pType)
        {
            long mResult = -1;
            string _SQL = @"INSERT INTO [Listings]
                                           ([lst_name]
                                           ,[lst_othername]
                                           ,[lst_index]
                                           ,[lst_type]
                                           ,[lst_enabled])
                                     VALUES
                                           (@0
                                           ,@1
                                           ,@2
                                           ,@3
                                           ,1)";
            // pUseAutoID: true asks CommandInfo to capture the generated identity into
            // ResultAutoID after the non-query runs.
            CommandInfo _Cmd = new CommandInfo(_SQL, CommandType.ExecuteNonQuery, pUseAutoID: true);
            _Cmd.AddParameter("@0", DbType.String, pName);
            _Cmd.AddParameter("@1", DbType.String, pOthername);
            _Cmd.AddParameter("@2", DbType.Int32, pIndex);
            _Cmd.AddParameter("@3", DbType.Int32, pType);
            bool _Result = Common.DBController.Execute(_Cmd);
            if (_Result)
            {
                mResult = _Cmd.ResultAutoID;
            }
            return mResult;
        }
        #endregion

       
        #region "Building"
        /// <summary>
        /// Inserts an enabled building. blg_lst_auto_id links it to a Listings row, such as the
        /// area returned by GetDefaultAreaAutoID. The fee, prefix and next number are stored
        /// exactly as passed, with no computation here. It returns the new ID or -1.
        /// </summary>
        public static long AddBuilding(string pName, string pOthername
            , string pAddress, long pListAutoID, decimal pFee, string pPrefix, long pNextNumber)
        {
            long mResult = -1;
            bool _Result = false;
            string _SQL = "";
            _SQL = @"INSERT INTO [Building]
                        ([blg_name]
                        ,[blg_othername]
                        ,[blg_address]
                        ,[blg_lst_auto_id]
                        ,[blg_fee]
                        ,[blg_prefix]
                        ,[blg_nextnumber]
                        ,[blg_enabled])
                    VALUES
                        (@1
                        ,@2
                        ,@3
                        ,@4
                        ,@5
                        ,@6
                        ,@7
                        ,1)";
            CommandInfo _Cmd = new CommandInfo(_SQL, CommandType.ExecuteNonQuery, pUseAutoID: true);
            _Cmd.AddParameter("@1", DbType.String, pName);
            _Cmd.AddParameter("@2", DbType.String, pOthername);
            _Cmd.AddParameter("@3", DbType.String, pAddress);
            _Cmd.AddParameter("@4", DbType.Int64, pListAutoID);
            _Cmd.AddParameter("@5", DbType.Decimal,pFee);
            _Cmd.AddParameter("@6", DbType.String, pPrefix);
            _Cmd.AddParameter("@7", DbType.Int64, pNextNumber);
            
           
            _Result = Common.DBController.Execute(_Cmd);
            if (_Result)
            {
                mResult = _Cmd.ResultAutoID;
            }
            return mResult;
        }
        #endregion

        #region "Customer"
        /// <summary>
        /// Inserts a customer row and returns its identity or -1. The third argument, pOthername2,
        /// is written to the cus_main_contact column, and pOthername1 goes to cus_othername. No
        /// enabled flag is set by this insert.
        /// </summary>
        public static long AddCustomer(string pName, string pOthername1, string pOthername2, string pTel, string pEmail
            , string pAddress,  string pRemark
            )
        {
            long mResult = -1;
            string _SQL = "";
            _SQL = @"INSERT INTO [Customer]
                        ([cus_name]
                        ,[cus_othername]
                        ,[cus_main_contact]
                        ,[cus_tel]
                        ,[cus_email]
                        ,[cus_address]
                        ,[cus_remark])
                    VALUES
                        (@1
                        ,@2
                        ,@3
                        ,@4
                        ,@5
                        ,@6
                        ,@7)";
            CommandInfo _Cmd = new CommandInfo(_SQL, CommandType.ExecuteNonQuery,pUseAutoID: true);
            _Cmd.AddParameter("@1", DbType.String, pName);
            _Cmd.AddParameter("@2", DbType.String, pOthername1);
            _Cmd.AddParameter("@3", DbType.String, pOthername2);
            _Cmd.AddParameter("@4", DbType.String, pTel);
            _Cmd.AddParameter("@5", DbType.String, pEmail);
            _Cmd.AddParameter("@6", DbType.String, pAddress);
            _Cmd.AddParameter("@7", DbType.String, pRemark);
            // UseAutoID reflects the pUseAutoID: true passed to the constructor, so in practice
            // the result depends only on Execute succeeding.
            if (Common.DBController.Execute(_Cmd) && _Cmd.UseAutoID)
            {
                mResult = _Cmd.ResultAutoID;
            }
            return mResult;
        }
        #endregion

        #region "Owner"
        public static long AddOwner(string pName, string pContact, string pTel, string pFax, string pEmail
            , string pAddress,  string pRemark, string pAccount
            )
        {
            long mResult = -1;
            string _SQL = "";
            _SQL = @"INSERT INTO [Owner]
                               ([own_name]
                               ,[own_contact]
                               ,[own_tel]
                               ,[own_fax]
                               ,[own_email]
                               ,[own_address]
                               ,[own_remark]
                               ,[own_account]
                                ,[own_enabled])
                         VALUES
                               (@1
                               ,@2
                               ,@3
                               ,@4
                               ,@5
                               ,@6
                               ,@7
                               ,@8
                                ,@9)";
            CommandInfo _Cmd = new CommandInfo(_SQL, CommandType.ExecuteNonQuery, pUseAutoID: true);
            _Cmd.AddParameter("@1", DbType.String, pName);
            _Cmd.AddParameter("@2", DbType.String, pContact);
            _Cmd.AddParameter("@3", DbType.String, pTel);
            _Cmd.AddParameter("@4", DbType.String, pFax);
            _Cmd.AddParameter("@5", DbType.String, pEmail);
            _Cmd.AddParameter("@6", DbType.String, pAddress);
            _Cmd.AddParameter("@7", DbType.String, pRemark);
            _Cmd.AddParameter("@8", DbType.String, pAccount);
            _Cmd.AddParameter("@9", DbType.Int32, 1);
            if (Common.DBController.Execute(_Cmd) && _Cmd.UseAutoID)
            {
                mResult = _Cmd.ResultAutoID;
            }
            return mResult;
        }
        #endregion

        #region "CustomerLog"
        /// <summary>
        /// Fetches one CustomerLog visit for a customer, joined with its course booking times,
        /// course name and customer details. It returns null when nothing matches. With the default
        /// pCustomerLogAutoID of -1 it looks only at visits with no check-out time. With a real ID
        /// it fetches that exact visit, whether open or closed. Rows are ordered by check-in time,
        /// so the earliest match is returned.
        /// </summary>
        public static DataRow GetCheckInCustomerDataRow(long pCustomerAutoID, DateTime ? pDateTime, long pCustomerLogAutoID= -1)
        {
            DataRow mResult = null;
            string _DateTimeSQL = "";
            string _CustomerLogSQL = "";
            // The date filter covers one calendar day, from midnight of pDateTime up to midnight
            // of the next day. The time part is dropped by the "yyyy/MM/dd" format. For example,
            // 15:30 on day D filters check-ins from D 00:00 inclusive to D+1 00:00 exclusive.
            if (pDateTime.HasValue)
            {
                _DateTimeSQL = string.Format(" and (clog_in_datetime >= '{0}' and clog_in_datetime < '{1}') "
                    , pDateTime.Value.ToString("yyyy/MM/dd"), pDateTime.Value.AddDays(1).ToString("yyyy/MM/dd"));
            }
            // -1 is the "no specific visit" sentinel. It switches the filter to open visits,
            // meaning rows whose clog_out_datetime is still null.
            if (pCustomerLogAutoID == -1)
            {
                _CustomerLogSQL = " and CustomerLog.clog_out_datetime is null ";
            } else
            {
                _CustomerLogSQL = string.Format(" and CustomerLog._auto_id = {0} ", pCustomerLogAutoID);
            }
            // Both optional fragments begin with " and ", so either can be an empty string without
            // breaking the WHERE clause. {2} (the visit filter) is emitted before {1} (the date
            // filter). The left joins keep visits that have no course booking.
            string _SQL = string.Format(@"select CustomerLog.*
                                                , Course._auto_id as cou_auto_id, Course.cou_name
                                                , CourseScheduleBooking.csb_book_start, CourseScheduleBooking.csb_book_end
                                                , Customer.cus_name, Customer.cus_code, Customer.cus_tel
                                                from CustomerLog 
                                                left join CourseScheduleBooking on CourseScheduleBooking._auto_id = CustomerLog.clog_csb_auto_id
                                                left join Course on CourseScheduleBooking.csb_cou_auto_id = Course._auto_id
                                                left join Customer on Customer._auto_id = CustomerLog.clog_cus_auto_id
                                                where CustomerLog.clog_cus_auto_id = {0}
                                                {2}
                                                {1}
                                                order by CustomerLog.clog_in_datetime", pCustomerAutoID, _DateTimeSQL, _CustomerLogSQL);
            // Only the first row is returned even if the customer has several open visits. The
            // ORDER BY makes that the one with the earliest check-in.
            DataTable _tab = Common.DBController.Fill(_SQL);
            if (_tab.Rows.Count >0)
            {
                mResult = _tab.Rows[0];
            }
            return mResult;
        }
        /// <summary>
        /// Closes a visit by setting clog_out_datetime. When pReturnLocker is true, the same
        /// timestamp is also written to clog_locker_intime. That closes the locker lend too, so the
        /// visit no longer shows in GetLockerLogOutDataTable or in GetLockerOutData's CustomerLog
        /// check.
        /// </summary>
        public static bool UpdateCheckOut(long pCustomerLogAutoID, DateTime pCheckOutDateTime, bool pReturnLocker)
        {
            bool mResult = false;
            string _SQL = "";
            if (pReturnLocker)
            {
                _SQL = @"UPDATE [CustomerLog]
                                set [clog_out_datetime] = @1
                                , [clog_locker_intime] = @1
                                where _auto_id = @0";
            } else
            {
                _SQL = @"UPDATE [CustomerLog]
                                set [clog_out_datetime] = @1
                                where _auto_id = @0";
            }
           
            CommandInfo _Cmd = new CommandInfo(_SQL, CommandType.ExecuteNonQuery);
            _Cmd.AddParameter("@0", DbType.Int64, pCustomerLogAutoID);
            // @1 is bound once but used twice in the pReturnLocker version of the SQL, so the
            // check-out time and the locker return time are identical.
            _Cmd.AddParameter("@1", DbType.DateTime, pCheckOutDateTime);
            mResult = Common.DBController.Execute(_Cmd);
            return mResult;
        }


        /// <summary>
        /// Writes the locker return time on a visit. A visit whose locker out time is already set
        /// then stops counting as an open lend. ReturnLockerKey uses this when the key matches the
        /// day's visit.
        /// </summary>
        public static bool UpdateCheckInLocker(long pCustomerLogAutoID, DateTime pCheckInDateTime)
        {
            bool mResult = false;
            string _SQL = @"UPDATE [CustomerLog]
                                set [clog_locker_intime] = @1
                                where _auto_id = @0";
            CommandInfo _Cmd = new CommandInfo(_SQL, CommandType.ExecuteNonQuery);
            _Cmd.AddParameter("@0", DbType.Int64, pCustomerLogAutoID);
            _Cmd.AddParameter("@1", DbType.DateTime, pCheckInDateTime);
            mResult = Common.DBController.Execute(_Cmd);
            return mResult;
        }

        /// <summary>
        /// Stamps only clog_locker_outtime. On its own it marks the visit's locker as lent out from
        /// pCheckOutDateTime, and it leaves the return time untouched.
        /// </summary>
        public static bool UpdateCheckOutLocker(long pCustomerLogAutoID, DateTime pCheckOutDateTime)
        {
            bool mResult = false;
            string _SQL = @"UPDATE [CustomerLog]
                                set [clog_locker_outtime] = @1
                                where _auto_id = @0";
            CommandInfo _Cmd = new CommandInfo(_SQL, CommandType.ExecuteNonQuery);
            _Cmd.AddParameter("@0", DbType.Int64, pCustomerLogAutoID);
            _Cmd.AddParameter("@1", DbType.DateTime, pCheckOutDateTime);
            mResult = Common.DBController.Execute(_Cmd);
            return mResult;
        }
       
        /// <summary>
        /// Records a check-in as an open visit: the check-out time and locker return time are null.
        /// It returns the new CustomerLog ID or -1. The locker, schedule booking and remark are
        /// stored as given, so callers pass a locker ID of 0 or less when no locker is lent.
        /// </summary>
        public static long AddCheckIn(long pCustomerAutoID,   DateTime pCheckInDateTime
            , long pLockerAutoID, string pLockerNo
            , long pScheduleBookingAutoID
            , string pRemark
            )
        {
            long mResult = -1;
            string _SQL = "";
            
            _SQL = @"INSERT INTO [CustomerLog]
                               ([clog_cus_auto_id]
                               ,[clog_in_datetime]
                               ,[clog_out_datetime]
                               ,[clog_locker_auto_id]
                               ,[clog_locker_no]
                               ,[clog_locker_outtime]
                               ,[clog_locker_intime]
                               ,[clog_csb_auto_id]
                               ,[clog_remark])
                         VALUES
                               (@1
                               ,@2
                               ,@3
                               ,@4
                               ,@5
                               ,@6
                               ,@7
                               ,@8
                               ,@9)";

            CommandInfo _Cmd = new CommandInfo(_SQL, CommandType.ExecuteNonQuery, pUseAutoID: true);
            _Cmd.AddParameter("@1", DbType.Int64, pCustomerAutoID);
            _Cmd.AddParameter("@2", DbType.DateTime, pCheckInDateTime);
            // A null check-out time is what makes GetCheckInCustomerDataRow with its default
            // arguments find this visit as the customer's current one.
            _Cmd.AddParameter("@3", DbType.DateTime, DBNull.Value);
            _Cmd.AddParameter("@4", DbType.Int64, pLockerAutoID);
            _Cmd.AddParameter("@5", DbType.String, pLockerNo);
            // The locker out time is set only for a real locker. With locker ID 12 the lend starts
            // at the check-in time and counts as open at once. With -1 the out time stays null, so
            // the visit never appears as an open lend.
            if (pLockerAutoID > 0)
                _Cmd.AddParameter("@6", DbType.DateTime, pCheckInDateTime);
            else
                _Cmd.AddParameter("@6", DbType.DateTime, DBNull.Value);
            // The return time starts null. It is filled later by UpdateCheckInLocker,
            // UpdateCheckOut with pReturnLocker, or CheckInAllLocker.
            _Cmd.AddParameter("@7", DbType.DateTime, DBNull.Value);
            _Cmd.AddParameter("@8", DbType.Int64, pScheduleBookingAutoID);
            _Cmd.AddParameter("@9", DbType.String, pRemark);
            bool _Result = Common.DBController.Execute(_Cmd);
            if (_Result)
            {
                mResult = _Cmd.ResultAutoID;
            }
            return mResult;
        }

        /// <summary>
        /// Moves an existing visit onto another locker and starts a fresh lend time. The return
        /// time is not touched. The three values pass through Common.ReplaceSqlQuote and then fill
        /// {0} (visit ID), {1} (locker ID) and {2} (locker number, quoted) in that order.
        /// </summary>
        public static bool UpdateLockerKey(long pCustomerLogAutoID, long pNewLockerAutoID, string pNewLockerNo)
        {
            bool mResult = false;
            // The lent locker is marked out now, as AddCheckIn does for a locker lent at check-in,
            // so it counts as in use and can later be swapped or returned.
            string _SQL = string.Format("update CustomerLog set clog_locker_auto_id = {1}, clog_locker_no = '{2}', clog_locker_outtime = @1 where _auto_id = {0}"
                , Common.ReplaceSqlQuote(pCustomerLogAutoID, pNewLockerAutoID, pNewLockerNo));
            CommandInfo _Cmd = new CommandInfo(_SQL, CommandType.ExecuteNonQuery);
            // The out time comes from the database server's clock through GetSystemDateTime, not
            // the workstation clock, so it is comparable with other server-stamped times.
            _Cmd.AddParameter("@1", DbType.DateTime, Common.DBController.GetSystemDateTime());
            mResult = Common.DBController.Execute(_Cmd);
            return mResult;
        }
        /// <summary>
        /// Swaps the locker on the customer's currently open lend of pOldLockerAutoID. Unlike
        /// UpdateLockerKey, it keeps the original out time. It returns false without changing
        /// anything when no open lend of the old locker is found for that customer.
        /// </summary>
        public static bool ChangeLockerKey(long pOldLockerAutoID, long pNewLockerAutoID, string pNewLockerNo, long pCustomerAutoID)
        {
            bool mResult = false;

            // A pCustomerAutoID of zero or less drops the customer filter, so the newest open lend
            // of the old locker by anyone would be changed.
            DataTable _Tab = GetLockerLogOutDataTable(pOldLockerAutoID, pCustomerAutoID);
            if (_Tab.Rows.Count >0)
            {
                // Results are ordered by clog_locker_outtime descending, so row 0 is the most
                // recently lent visit.
                long _CustomerLogAutoID = Convert.ToInt64(_Tab.Rows[0]["_auto_id"]);
                string _SQL = string.Format("update CustomerLog set clog_locker_auto_id = {1}, clog_locker_no = '{2}' where _auto_id = {0}"
                , Common.ReplaceSqlQuote(_CustomerLogAutoID, pNewLockerAutoID, pNewLockerNo));
                mResult = Common.DBController.ExecuteQuery(_SQL);
            }
            return mResult;
        }
        /// <summary>
        /// Returns a locker by its number for one customer. It first looks for open paid rentals in
        /// CustomerLocker. Only if there are none does it look at the customer's open visit on
        /// pDate. It shows warning or confirmation dialogs through Common.ShowMessage, so it must
        /// run on the UI thread. It returns true only when the user confirmed and the final update
        /// succeeded.
        /// </summary>
        public static bool ReturnLockerKey(string pLockerKey, long pCustomerAutoID,DateTime pDate)
        {
            bool mResult = false;
            // One server timestamp is taken up front, so every row closed by this call gets the
            // same return time.
            DateTime _SysDateTime = Common.DBController.GetSystemDateTime();
            long _LockerAutoID = GetLockerAutoID(pLockerKey);
            // An unknown locker number ends the call with a warning before any table is touched.
            if (!(_LockerAutoID > 0))
            {
                Common.ShowMessage("找不到此儲物櫃！", MessageType.Warning);
                return false;
            }
            // These are open CustomerLocker rentals of this locker for this customer only, so
            // another customer's rental of the same locker is never closed here.
            DataTable _outtab = GetLockerOutDataTable(_LockerAutoID, pCustomerAutoID);
            if (_outtab.Rows.Count > 0)
            {
                // Only an OK answer proceeds. Any other answer leaves the rentals open and the
                // method returns false.
                if (Common.ShowMessage(string.Format("是否確定退還已租用儲物櫃 [{0}]？", pLockerKey), MessageType.Question) == DialogResult.OK)
                {
                    // Every matching open rental is closed. mResult holds the outcome of the last
                    // update, so with two rows, a failure on the first and success on the second
                    // still returns true.
                    foreach (DataRow _outrow in _outtab.Rows)
                    {
                        long _OutAutoID = Convert.ToInt64(_outrow["_auto_id"]);
                        mResult = UpdateCheckInCustomerLocker(_OutAutoID, _SysDateTime);
                    }
                }
            } else
            {
                // Falls back to the customer's open visit checked in on pDate's calendar day.
                DataRow _clogrow = GetCheckInCustomerDataRow(pCustomerAutoID, pDate.Date);
                if (_clogrow != null)
                {
                    // The typed key is compared with the visit's locker number ignoring case, so
                    // "a12" matches "A12".
                    if (string.Compare(pLockerKey, _clogrow["clog_locker_no"].ToString(), true) == 0)
                    {
                        if (Common.ShowMessage(string.Format("是否確定退還儲物櫃 [{0}]？", pLockerKey), MessageType.Question) == DialogResult.OK)
                        {
                            long _CustomLogAutoID = Convert.ToInt64(_clogrow["_auto_id"]);
                            mResult = UpdateCheckInLocker(_CustomLogAutoID, _SysDateTime);
                        }
                    } else
                    {
                        // A mismatch produces one of two warnings. The first is used when the
                        // visit holds some other locker. The second is used when the visit has no
                        // locker number at all, and it is the same warning shown when there is no
                        // open visit.
                        if (!string.IsNullOrEmpty(_clogrow["clog_locker_no"].ToString()))
                        {
                            Common.ShowMessage("不是借出的儲物櫃！", MessageType.Warning);
                        } else
                        {
                            Common.ShowMessage("沒有借出儲物櫃！", MessageType.Warning);
                        }
                    }
                } else
                {
                    Common.ShowMessage("沒有借出儲物櫃！", MessageType.Warning);
                }
                
            }

            return mResult;
        }
        /// <summary>
        /// Looks a locker up by its number with an exact string match and returns the first
        /// matching _auto_id, or -1 when none exists. The number is escaped with
        /// Common.ReplaceSqlQuote before being formatted into the SQL.
        /// </summary>
        public static long GetLockerAutoID(string pNo)
        {
            long mResult = -1;
            DataTable _Tab = Common.DBController.Fill(string.Format("select * from Locker where locker_no = '{0}'"
                , Common.ReplaceSqlQuote( pNo)));
            if (_Tab.Rows.Count > 0)
            {
                mResult = Convert.ToInt64(_Tab.Rows[0]["_auto_id"]);
            }
            return mResult;
        }
        /// <summary>
        /// Overwrites both start and end of a course booking in one statement. Nothing here checks
        /// that start is before end or that the course has room, so callers can run
        /// CheckScheduleBookingFull first with this booking excluded.
        /// </summary>
        public static bool UpdateScheduleBookingDateTime(long pScheduleBookingAutoID, DateTime pStartDate, DateTime pEndDate)
        {
            bool mResult = false;
            string _SQL = @"UPDATE [CourseScheduleBooking]
                                set csb_book_start = @1
                                , csb_book_end = @2
                                where _auto_id = @0";
            CommandInfo _Cmd = new CommandInfo(_SQL, CommandType.ExecuteNonQuery);
            _Cmd.AddParameter("@0", DbType.Int64, pScheduleBookingAutoID);
            _Cmd.AddParameter("@1", DbType.DateTime, pStartDate);
            _Cmd.AddParameter("@2", DbType.DateTime, pEndDate);
            mResult = Common.DBController.Execute(_Cmd);
            return mResult;
        }
        /// <summary>
        /// Closes one CustomerLocker rental by setting clock_indate. The rental then drops out of
        /// GetLockerOutDataTable and GetLockerOutData, which only count rows with an out date and
        /// no in date.
        /// </summary>
        public static bool UpdateCheckInCustomerLocker(long pCustomerLockerAutoID, DateTime pCheckInDateTime)
        {
            bool mResult = false;
            string _SQL = @"UPDATE [CustomerLocker]
                                set [clock_indate] = @1
                                where _auto_id = @0";
            CommandInfo _Cmd = new CommandInfo(_SQL, CommandType.ExecuteNonQuery);
            _Cmd.AddParameter("@0", DbType.Int64, pCustomerLockerAutoID);
            _Cmd.AddParameter("@1", DbType.DateTime, pCheckInDateTime);
            mResult = Common.DBController.Execute(_Cmd);
            return mResult;
        }
        /// <summary>
        /// Force-returns a locker for everyone. It first closes every open CustomerLocker rental of
        /// the locker. Only if that statement reports success does it close every open CustomerLog
        /// lend of the same locker with the same timestamp. The result is that of the last
        /// statement run.
        /// </summary>
        public static bool CheckInAllLocker(long pLockerAutoID, DateTime pCheckInDateTime)
        {
            bool mResult = false;
            string _SQL = @"UPDATE [CustomerLocker]
                                set [clock_indate] = @1
                                where clock_locker_auto_id = @0 
                                and (not clock_outdate is null and clock_indate is null)";
            CommandInfo _Cmd = new CommandInfo(_SQL, CommandType.ExecuteNonQuery);
            _Cmd.AddParameter("@0", DbType.Int64, pLockerAutoID);
            _Cmd.AddParameter("@1", DbType.DateTime, pCheckInDateTime);
            mResult = Common.DBController.Execute(_Cmd);

            // When the first update reports failure, the CustomerLog update is skipped, so the two
            // tables are never left with the visit lend closed while the rental is still open.
            if (mResult)
            {
                _SQL = @"UPDATE [CustomerLog]
                                    set [clog_locker_intime] = @1
                                    where clog_locker_auto_id = @0 
                                    and (not clog_locker_outtime is null and clog_locker_intime is null)";
                _Cmd = new CommandInfo(_SQL, CommandType.ExecuteNonQuery);
                _Cmd.AddParameter("@0", DbType.Int64, pLockerAutoID);
                _Cmd.AddParameter("@1", DbType.DateTime, pCheckInDateTime);
                mResult = Common.DBController.Execute(_Cmd);
            }
            return mResult;
        }
        /// <summary>
        /// Lists the open CustomerLog lends of a locker, newest out time first, with customer
        /// details joined. ChangeLockerKey uses row 0 as the lend to move. A customer filter is
        /// added only when pCustomerAutID is greater than 0.
        /// </summary>
        public static DataTable GetLockerLogOutDataTable(long pLockAutoID, long pCustomerAutID = -1)
        {
            string _CustomerSQL = "";
            if (pCustomerAutID > 0)
            {
                _CustomerSQL = string.Format(" and CustomerLog.clog_cus_auto_id = {0} ", pCustomerAutID);
            }
            // "not clog_locker_outtime is null and clog_locker_intime is null" is the open-lend
            // test used throughout this class: lent out and not yet returned.
            DataTable _Tab = Common.DBController.Fill(string.Format(@"select CustomerLog.*
                                                                                            , Customer.cus_barcode , Customer.cus_code, Customer.cus_name, Customer.cus_tel, Customer.cus_othername
                                                                                            from CustomerLog 
                                                                                            left join Customer on Customer._auto_id = CustomerLog.clog_cus_auto_id
                                                                                            where (not clog_locker_outtime is null and clog_locker_intime is null)
                                                                                            and clog_locker_auto_id = {0}
                                                                                            {1}
                                                                                            order by clog_locker_outtime desc", pLockAutoID, _CustomerSQL));
            return _Tab;
        }
        /// <summary>
        /// Same shape as GetLockerLogOutDataTable, but for paid CustomerLocker rentals. It also
        /// joins the invoice code, pay date and pay amount, and lists the newest out date first.
        /// </summary>
        public static DataTable GetLockerOutDataTable(long pLockAutoID, long pCustomerAutID = -1)
        {
            string _CustomerSQL = "";
            if (pCustomerAutID >0)
            {
                _CustomerSQL = string.Format(" and CustomerLocker.clock_cus_auto_id = {0} ", pCustomerAutID);
            }
            DataTable _Tab = Common.DBController.Fill(string.Format(@"select CustomerLocker.*
                                                                                            , Customer.cus_barcode , Customer.cus_code, Customer.cus_name, Customer.cus_tel, Customer.cus_othername
                                                                                            , Invoice.inv_code, Invoice.inv_paydate, Invoice.inv_payamount
                                                                                            from CustomerLocker 
                                                                                            left join Customer on Customer._auto_id = CustomerLocker.clock_cus_auto_id
                                                                                            left join Invoice on Invoice._auto_id = CustomerLocker.clock_inv_auto_id
                                                                                            where (not clock_outdate is null and clock_indate is null)
                                                                                            and clock_locker_auto_id = {0}
                                                                                            {1}
                                                                                            order by clock_outdate desc", pLockAutoID, _CustomerSQL));
            return _Tab;
        }


        /// <summary>
        /// Returns true only when the locker row exists and locker_enabled converts to exactly 1. A
        /// missing locker or any other value, including 2, gives false.
        /// </summary>
        public static bool GetLockerEnabled(long pLockAutoID)
        {
            bool mResult = false;
            DataTable _Tab = Common.DBController.Fill(string.Format("select * from Locker where _auto_id = {0}", pLockAutoID));
            if (_Tab.Rows.Count >0)
            {
                if (Convert.ToInt32(_Tab.Rows[0]["locker_enabled"]) == 1)
                {
                    mResult = true;
                }
            }
            return mResult;
        }
        /// <summary>
        /// Writes pEnabled as given. GetLockerEnabled treats only 1 as enabled, so any other number
        /// reads back as disabled.
        /// </summary>
        public static bool UpdateLockerEnabled(long pLockAutoID, int pEnabled)
        {
            bool mResult = false;
            mResult = Common.DBController.ExecuteQuery(string.Format("update Locker set locker_enabled={1} where _auto_id = {0}", pLockAutoID, pEnabled));
            return mResult;
        }
        /// <summary>
        /// Reports whether a locker is in use by anyone other than the excluded customer. Open
        /// CustomerLocker rentals are checked first. CustomerLog lends are checked only when there
        /// are none and pCheckCustomerLog is true. Example: locker rented only by customer 5,
        /// excluded 5, so no rentals match; with the flag set, an open visit lend by customer 8
        /// still returns true.
        /// </summary>
        public static bool GetLockerOutData(long pLockAutoID, long pExcludeCustomerAutID =-1, bool pCheckCustomerLog = false)
        {
            bool mResult = false;
            string _CustomerSQL = "";
            string _CustomerLogSQL = "";
            // The same exclusion is built for both tables, so the excluded customer's own rentals
            // and visit lends are both ignored.
            if (pExcludeCustomerAutID > 0)
            {
                _CustomerSQL = string.Format(" and CustomerLocker.clock_cus_auto_id <> {0} ", pExcludeCustomerAutID);
                _CustomerLogSQL = string.Format(" and CustomerLog.clog_cus_auto_id <> {0} ", pExcludeCustomerAutID);
            }
            DataTable _Tab = Common.DBController.Fill(string.Format(@"select CustomerLocker.*
                                                                                            , Customer.cus_barcode , Customer.cus_code, Customer.cus_name, Customer.cus_tel, Customer.cus_othername
                                                                                            , Invoice.inv_code, Invoice.inv_paydate, Invoice.inv_payamount
                                                                                            from CustomerLocker 
                                                                                            left join Customer on Customer._auto_id = CustomerLocker.clock_cus_auto_id
                                                                                            left join Invoice on Invoice._auto_id = CustomerLocker.clock_inv_auto_id
                                                                                            where (not clock_outdate is null and clock_indate is null)
                                                                                            and clock_locker_auto_id = {0}
                                                                                            {1}
                                                                                            order by clock_outdate desc", pLockAutoID, _CustomerSQL));
            if (_Tab.Rows.Count >0)
            {
                mResult = true;
            } else
            {
                if (pCheckCustomerLog)
                {
                    DataTable _Tab2 = Common.DBController.Fill(string.Format(@"select CustomerLog.*
                                                                                            from CustomerLog 
                                                                                            where (not clog_locker_outtime is null and clog_locker_intime is null)
                                                                                            and clog_locker_auto_id = {0}
                                                                                            {1}
                                                                                            order by clog_locker_outtime desc", pLockAutoID, _CustomerLogSQL));
                    if (_Tab2.Rows.Count > 0)
                    {
                        mResult = true;
                    }
                }
            }
            return mResult;
        }
        /// <summary>
        /// Get-or-create by locker number. If a locker with that number exists, its ID is returned
        /// and pRemark is ignored. Otherwise an enabled locker is inserted and its new ID returned,
        /// or -1 on failure.
        /// </summary>
        public static long AddLocker(string pLockerNo
            , string pRemark
            )
        {
            long mResult = -1;
            DataTable _Tab = Common.DBController.Fill(string.Format(@"select Locker.* from 
                                                                                    Locker 
                                                                                    where locker_no = '{0}'", Common.ReplaceSqlQuote( pLockerNo)));
            if (_Tab.Rows.Count>0)
            {
                mResult = Convert.ToInt64(_Tab.Rows[0]["_auto_id"]);
            } else
            {
                string _SQL = @"INSERT INTO [Locker]
                               ([locker_no]
                               ,[locker_remark]
                               ,[locker_enabled])
                         VALUES
                               (@1
                               ,@2
                               ,@3)";

                CommandInfo _Cmd = new CommandInfo(_SQL, CommandType.ExecuteNonQuery, pUseAutoID: true);
                _Cmd.AddParameter("@1", DbType.String, pLockerNo);
                _Cmd.AddParameter("@2", DbType.String, pRemark);
                _Cmd.AddParameter("@3", DbType.Int32, 1);
                bool _Result = Common.DBController.Execute(_Cmd);
                if (_Result)
                {
                    mResult = _Cmd.ResultAutoID;
                }
            }
            
            return mResult;
        }
        /// <summary>
        /// Returns the customer's membership active on pDate, or null. Start and end are both
        /// inclusive, compared against the date text at midnight. When memberships overlap, the one
        /// with the latest end date is chosen, and its membership name and description are joined
        /// in.
        /// </summary>
        public static DataRow GetLatestMembership(long pCustomerAutoID, DateTime pDate)
        {
            DataRow mResult = null;
            string _SQL = string.Format(@"select CustomerMembership.* 
                                            , Membership.mem_name, Membership.mem_description
                                            from CustomerMembership
                                            left join Membership on Membership._auto_id = CustomerMembership.cme_mem_auto_id
                                            where CustomerMembership.cme_cus_auto_id = {0}
                                            and '{1}' >= CustomerMembership.cme_startdate and '{1}' <= CustomerMembership.cme_enddate
                                            order by CustomerMembership.cme_enddate desc
                                            ", pCustomerAutoID, pDate.ToString("yyyy/MM/dd"));
            DataTable _Tab = Common.DBController.Fill(_SQL);
            if (_Tab.Rows.Count > 0)
            {
                mResult = _Tab.Rows[0];
            }
            return mResult;
        }
        #endregion

        #region "Course"
        /// <summary>
        /// Returns true while the course still has room, and false when it is full or the course
        /// does not exist. It counts bookings of the course starting on pDateTime's day and
        /// subtracts that from cou_size. For example, size 10 with 9 bookings leaves 1, so true;
        /// with 10 bookings it leaves 0, so false.
        /// </summary>
        public static bool CheckScheduleBookingFull(long pCourseAutoID, DateTime pDateTime,DateTime pStartDate, DateTime pEndDate, long pExcludeScheduleBookingAutoID = -1)
        {
            bool mResult = false;
            DataTable _tablimit = Common.DBController.Fill(string.Format("select * from Course where _auto_id = {0}", pCourseAutoID));
            if (_tablimit.Rows.Count > 0)
            {
                string _Weekday = _tablimit.Rows[0]["cou_weekday"].ToString();
                int _limit = Convert.ToInt32(_tablimit.Rows[0]["cou_size"]);
                string _sql = "";
                // Excluding a booking lets an edit of an existing booking check capacity without
                // counting itself.
                if (pExcludeScheduleBookingAutoID >0)
                {
                    _sql += string.Format(" and CourseScheduleBooking._auto_id <> {0} ", pExcludeScheduleBookingAutoID);
                }
                // When cou_weekday contains the letter returned by Common.GetWeekdayCustomLetter,
                // only bookings overlapping the requested slot are counted; otherwise the whole
                // day counts. The test requires new start < existing end and new end > existing
                // start, so 10:00–11:00 and 11:00–12:00 do not overlap.
                if (_Weekday.Contains(Common.GetWeekdayCustomLetter()))
                {
                    _sql += string.Format(@" and (
                                                ('{0}' < csb_book_end and '{1}' > csb_book_start)
                                                )
                                            ", pStartDate.ToString("yyyy/MM/dd HH:mm"), pEndDate.ToString("yyyy/MM/dd HH:mm"));


                }
               
                // count() always returns one row, even when no booking matches. That row count of
                // 1 lets the limit comparison run, with totalcount 0 for an empty day.
                string _schedulesql = string.Format(@"select isnull(count(CourseScheduleBooking._auto_id ),0) as totalcount from 
                                                                                CourseScheduleBooking 
                                                                                where csb_cou_auto_id = {0} 
                                                                                and csb_book_start >= '{1}' and csb_book_start < '{2}'
                                                                                {3}
                                                                                ", pCourseAutoID, pDateTime.ToString("yyyy/MM/dd"),
                                                                                pDateTime.AddDays(1).ToString("yyyy/MM/dd"), _sql);
                DataTable _tabschedule = Common.DBController.Fill(_schedulesql);
                if (_tabschedule.Rows.Count >0)
                {
                    // A negative result, from more bookings than cou_size, is treated the same as
                    // zero: not bookable.
                    int _qty = _limit - Convert.ToInt32(_tabschedule.Rows[0]["totalcount"]);
                    if (_qty > 0)
                    {
                        mResult = true;
                    }
                }
            }
            return mResult;
        }
        /// <summary>
        /// Deletes one course booking and, if its CourseSchedule has no bookings left, deletes that
        /// schedule as well. The bool returned is the booking delete's result; the schedule
        /// delete's result is not reported. A booking ID that does not exist returns false and
        /// deletes nothing.
        /// </summary>
        public static bool CancelCourseScheduleBooking(long pCustomerAutoID,long pCourseAutoID,DateTime pDate, long pScheduleBookingAutoID)
        {
            bool mResult = false;
            // The schedule ID is read before the delete because the booking row is the only link
            // to it.
            DataTable _Tab = Common.DBController.Fill(string.Format(@"select CourseScheduleBooking.csb_cos_auto_id from 
                                                                                    CourseScheduleBooking 
                                                                                    where _auto_id = {0} 
                                                                                    ", pScheduleBookingAutoID));
            if (_Tab.Rows.Count >0)
            {
                long _ScheduleAutoID = Convert.ToInt64(_Tab.Rows[0]["csb_cos_auto_id"]);
                string _SQL = string.Format(@"delete from CourseScheduleBooking where 
                                                        _auto_id = {0}
                                                        ", pScheduleBookingAutoID);
                mResult = Common.DBController.ExecuteQuery(_SQL);
                if (mResult)
                {
                    // Counted after the delete, so a total of 0 means the removed booking was the
                    // schedule's last one.
                    int _total = Common.DBController.ExecuteScalar<int>(string.Format("select count(*) as total from CourseScheduleBooking where csb_cos_auto_id = {0}", _ScheduleAutoID));
                    if (!(_total>0))
                    {
                        bool _tempresult = Common.DBController.ExecuteQuery(string.Format("delete from CourseSchedule where _auto_id = {0}", _ScheduleAutoID));
                    }
                }
            }
            return mResult;
        }

        /// <summary>
        /// Books a customer onto a course for pDate. Steps: load the course's default times and
        /// section count, build the slot, get or create the day's CourseSchedule, skip when the
        /// same booking already exists, then insert. It returns the new booking ID, or -1 when the
        /// course is missing, the schedule cannot be obtained, a duplicate is found, or the insert
        /// fails.
        /// </summary>
        public static long AddCourseScheduleBooking(long pCustomerAutoID, long pCourseAutoID, DateTime pDate, long pCourseRegisterAutoID, CourseBookMethod pMethod, DateTime? pStartTime = null, DateTime ? pEndTime = null
            , long pCoachAutoID = -1, bool pAllowDuplicateBooking = false)
        {
            long mResult = -1;
            DataTable _courseTab = Common.DBController.Fill(string.Format(@"select * from Course where _auto_id = {0}", pCourseAutoID));
            if (_courseTab.Rows.Count > 0)
            {
                DateTime _StartTime = Convert.ToDateTime(_courseTab.Rows[0]["cou_start_time"]);
                DateTime _EndTime = Convert.ToDateTime(_courseTab.Rows[0]["cou_end_time"]);
                decimal _CountSection = Convert.ToDecimal(_courseTab.Rows[0]["cou_count_section"]);
                DataTable _CourseRegisterTab = Common.DBController.Fill(string.Format("select * from CourseRegister where _auto_id = {0}", pCourseRegisterAutoID));
                if (_CourseRegisterTab.Rows.Count > 0)
                {
                    // A matching CourseRegister row overrides the course's section count. Example:
                    // course 1, registration 1.5, so the booking stores 1.5.
                    _CountSection = Convert.ToDecimal(_CourseRegisterTab.Rows[0]["cor_count_section"]);
                }
                ScheduleType _Type = ScheduleType.Normal;
                // The course defaults are used only when both times are null. If exactly one is
                // given, the else branch reads .Value of the null one and throws
                // InvalidOperationException, so pass both or neither.
                if (!pStartTime.HasValue && !pEndTime.HasValue)
                {
                    // Only the hour and minute are taken from the time source, and the date always
                    // comes from pDate. Seconds are zeroed, so a stored 09:30:45 becomes 09:30:00
                    // on pDate.
                    _StartTime = new DateTime(pDate.Year, pDate.Month, pDate.Day, _StartTime.Hour, _StartTime.Minute, 0);
                    _EndTime = new DateTime(pDate.Year, pDate.Month, pDate.Day, _EndTime.Hour, _EndTime.Minute, 0);
                } else
                {
                    _StartTime = new DateTime(pDate.Year, pDate.Month, pDate.Day, pStartTime.Value.Hour, pStartTime.Value.Minute, 0);
                    _EndTime = new DateTime(pDate.Year, pDate.Month, pDate.Day, pEndTime.Value.Hour, pEndTime.Value.Minute, 0);
                    // Custom times mark the schedule as ScheduleType.CustomDate, which
                    // AddCourseSchedule stores in cos_status when it creates the row.
                    _Type = ScheduleType.CustomDate;
                }
                // Handles slots that cross midnight. For example, 22:00 to 01:00 gives an end
                // earlier than the start, so the end moves to 01:00 the next day, making a
                // three-hour slot.
                if (_EndTime < _StartTime)
                {
                    _EndTime = _EndTime.AddDays(1);
                }
                // The same flag passes through, so allowing duplicates also makes
                // AddCourseSchedule create a new schedule instead of reusing the day's existing
                // one.
                long _CourseScheduleAutoID = AddCourseSchedule(pCourseAutoID, pDate, _StartTime, _EndTime, _Type, pAllowDuplicateBooking);
                if (_CourseScheduleAutoID > 0)
                {
                    DateTime _Datetime = Common.DBController.GetSystemDateTime();
                    // The booking time is the server clock truncated to the minute. It is used for
                    // both csb_book_datetime and csb_timestamp.
                    _Datetime = new DateTime(_Datetime.Year, _Datetime.Month, _Datetime.Day, _Datetime.Hour, _Datetime.Minute, 0);
                    // Despite its name, _DuplicateBooking true means "go ahead and insert". It
                    // turns false only when a matching booking is found.
                    bool _DuplicateBooking = true;
                    if (!pAllowDuplicateBooking)
                    {
                        // A duplicate is the same course, schedule, customer and registration.
                        // Booking the same customer under a different registration is still
                        // allowed.
                        string _ScheduleBookingSQL = string.Format(@"select CourseScheduleBooking.* from 
                                                    CourseScheduleBooking 
                                                    where csb_cou_auto_id = {0}
                                                    and csb_cos_auto_id = {1}
                                                    and csb_cus_auto_id = {2}
                                                    and csb_cor_auto_id = {3}
                                                    ", pCourseAutoID, _CourseScheduleAutoID, pCustomerAutoID, pCourseRegisterAutoID);
                        DataTable _Tab= Common.DBController.Fill(_ScheduleBookingSQL);
                        if (_Tab.Rows.Count > 0)
                        {
                            _DuplicateBooking = false;
                        }
                    }
                    if (_DuplicateBooking)
                    {
                        // Check-in, check-out and confirmation columns start as SQL null. The
                        // locker start and end also start null. The attended flag, locker fields,
                        // status, invoice and price are filled with fixed starting values by @7 to
                        // @15.
                        string _SQL = @"INSERT INTO [CourseScheduleBooking]
                                    ([csb_cou_auto_id]
                                    ,[csb_cos_auto_id]
                                    ,[csb_cus_auto_id]
                                    ,[csb_cor_auto_id]
                                    ,[csb_book_start]
                                    ,[csb_book_end]
                                    ,[csb_checkin]
                                    ,[csb_checkout]
                                    ,[csb_confirm_start]
                                    ,[csb_confrim_end]
                                    ,[csb_confirm_image]
                                    ,[csb_attended]
                                    ,[csb_locker_auto_id]
                                    ,[csb_locker_no]
                                    ,[csb_locker_start]
                                    ,[csb_locker_end]
                                    ,[csb_status]
                                    ,[csb_status_remark]
                                    ,[csb_book_datetime]
                                    ,[csb_book_method]
                                    ,[csb_inv_auto_id]
                                    ,[csb_price]
                                    ,[csb_timestamp]
                                    ,[csb_count_section]
                                    ,[csb_coh_auto_id])
                                VALUES
                                    (@1
                                    ,@2
                                    ,@3
                                    ,@4
                                    ,@5
                                    ,@6
                                    ,null
                                    ,null
                                    ,null
                                    ,null
                                    ,null
                                    ,@7
                                    ,@8
                                    ,@9
                                    ,null
                                    ,null
                                    ,@10
                                    ,@11
                                    ,@12
                                    ,@13
                                    ,@14
                                    ,@15
                                    ,@16
                                    ,@17
                                    ,@18)";
                        CommandInfo _Cmd = new CommandInfo(_SQL, CommandType.ExecuteNonQuery, pUseAutoID: true);
                        _Cmd.AddParameter("@1", DbType.Int64, pCourseAutoID);
                        _Cmd.AddParameter("@2", DbType.Int64, _CourseScheduleAutoID);
                        _Cmd.AddParameter("@3", DbType.Int64, pCustomerAutoID);
                        _Cmd.AddParameter("@4", DbType.Int64, pCourseRegisterAutoID);
                        _Cmd.AddParameter("@5", DbType.DateTime, _StartTime);
                        _Cmd.AddParameter("@6", DbType.DateTime, _EndTime);
                        _Cmd.AddParameter("@7", DbType.Int32, 0);
                        // The booking starts with locker ID -1 and an empty locker number (@9),
                        // the same values used for every new booking here.
                        _Cmd.AddParameter("@8", DbType.Int64, -1);
                        _Cmd.AddParameter("@9", DbType.String, "");
                        _Cmd.AddParameter("@10", DbType.Int32, 0);
                        _Cmd.AddParameter("@11", DbType.String, "");
                        _Cmd.AddParameter("@12", DbType.DateTime, _Datetime);
                        // The enum is stored as its integer value, so reordering CourseBookMethod
                        // would change how existing rows read back.
                        _Cmd.AddParameter("@13", DbType.Int32, (int)pMethod);
                        _Cmd.AddParameter("@14", DbType.Int64, 0);
                        _Cmd.AddParameter("@15", DbType.Decimal, 0);
                        _Cmd.AddParameter("@16", DbType.DateTime, _Datetime);
                        _Cmd.AddParameter("@17", DbType.Decimal, _CountSection);
                        // pCoachAutoID defaults to -1, the same value GetCourseDataTable and
                        // GetCoachByCourse use when no coach is assigned.
                        _Cmd.AddParameter("@18", DbType.Int64, pCoachAutoID);
                        
                        bool _Result = Common.DBController.Execute(_Cmd);
                        if (_Result)
                        {
                            mResult = _Cmd.ResultAutoID;
                        }
                    }
                }

            }
            return mResult;
        }
        /// <summary>
        /// Get-or-create the CourseSchedule for a course and date. Without pAllowDuplicateBooking,
        /// an existing schedule on that date is reused and its ID returned as-is, so its stored
        /// start and end times are not updated to pStartTime and pEndTime. With the flag, a new
        /// schedule is always inserted. It returns -1 on insert failure.
        /// </summary>
        public static long AddCourseSchedule(long pCourseAutoID, DateTime pDate, DateTime pStartTime, DateTime pEndTime, ScheduleType pType = ScheduleType.Normal, bool pAllowDuplicateBooking = false)
        {
            long mResult = -1;
            bool _Insert = true;
            if (!pAllowDuplicateBooking)
            {
                // The date is matched as "yyyy/MM/dd" text, and the insert below stores
                // pDate.Date, so rows written here always match at midnight.
                DataTable _Tab = Common.DBController.Fill(string.Format(@"select CourseSchedule._auto_id from 
                                                                                    CourseSchedule 
                                                                                    where cos_cou_auto_id = {0} 
                                                                                    and cos_date = '{1}' 
                                                                                    ", pCourseAutoID, pDate.ToString("yyyy/MM/dd")));
                if (_Tab.Rows.Count > 0)
                {
                    mResult = Convert.ToInt64(_Tab.Rows[0]["_auto_id"]);
                    _Insert = false;
                }
            }
            if (_Insert)
            {
                string _SQL = @"INSERT INTO [CourseSchedule]
                                       ([cos_cou_auto_id]
                                       ,[cos_date]
                                       ,[cos_start_time]
                                       ,[cos_end_time]
                                       ,[cos_remark]
                                       ,[cos_status]
                                       ,[cos_status_remark]
                                       ,[cos_enabled])
                                 VALUES
                                       (@1
                                       ,@2
                                       ,@3
                                       ,@4
                                       ,@5
                                       ,@6
                                       ,@7
                                       ,@8)";
                CommandInfo _Cmd = new CommandInfo(_SQL, CommandType.ExecuteNonQuery, pUseAutoID: true);
                _Cmd.AddParameter("@1", DbType.Int64, pCourseAutoID);
                _Cmd.AddParameter("@2", DbType.DateTime, pDate.Date);
                _Cmd.AddParameter("@3", DbType.DateTime, pStartTime);
                _Cmd.AddParameter("@4", DbType.DateTime, pEndTime);
                _Cmd.AddParameter("@5", DbType.String, "");
                // The schedule type enum is stored in cos_status as an integer, and every new
                // schedule is enabled.
                _Cmd.AddParameter("@6", DbType.Int32, (int)pType);
                _Cmd.AddParameter("@7", DbType.String, "");
                _Cmd.AddParameter("@8", DbType.Int32, 1);
                bool _Result = Common.DBController.Execute(_Cmd);
                if (_Result)
                {
                    mResult = _Cmd.ResultAutoID;
                }
            }

            return mResult;
        }
        #endregion

        #region "Customer Remark"
        /// <summary>
        /// Records a paid locker rental. clock_outdate is set to pStartDate and clock_indate is
        /// left null, so the rental counts as open at once in GetLockerOutDataTable,
        /// GetLockerOutData and ReturnLockerKey. It stays open until UpdateCheckInCustomerLocker or
        /// CheckInAllLocker stamps the in date. It returns the new ID or -1.
        /// </summary>
        public static long AddCustomerLocker(long pCustomerAutoID, long pLockerAutoID, string pLockerNo, string pDescription, string pRemark, decimal pPrice
            , DateTime pStartDate, DateTime pEndDate, long pInvoiceAutoID)
        {
            long mResult = -1;
            string _SQL = @"INSERT INTO [CustomerLocker]
                                   ([clock_locker_auto_id]
                                   ,[clock_cus_auto_id]
                                   ,[clock_no]
                                   ,[clock_description]
                                   ,[clock_remark]
                                   ,[clock_startdate]
                                   ,[clock_enddate]
                                   ,[clock_outdate]
                                   ,[clock_indate]
                                   ,[clock_price]
                                   ,[clock_inv_auto_id]
                                   ,[clock_enabled])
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
                                   ,@12)";
            CommandInfo _Cmd = new CommandInfo(_SQL, CommandType.ExecuteNonQuery, pUseAutoID: true);
            _Cmd.AddParameter("@1", DbType.Int64, pLockerAutoID);
            _Cmd.AddParameter("@2", DbType.Int64, pCustomerAutoID);
            _Cmd.AddParameter("@3", DbType.String, pLockerNo);
            _Cmd.AddParameter("@4", DbType.String, pDescription);
            _Cmd.AddParameter("@5", DbType.String, pRemark);
            _Cmd.AddParameter("@6", DbType.DateTime, pStartDate);
            _Cmd.AddParameter("@7", DbType.DateTime, pEndDate);
            _Cmd.AddParameter("@8", DbType.DateTime, pStartDate);
            _Cmd.AddParameter("@9", DbType.DateTime, DBNull.Value);
            _Cmd.AddParameter("@10", DbType.Decimal, pPrice);
            _Cmd.AddParameter("@11", DbType.Int64, pInvoiceAutoID);
            _Cmd.AddParameter("@12", DbType.Int32, 1);
            bool _Result = Common.DBController.Execute(_Cmd);
            if (_Result)
            {
                mResult = _Cmd.ResultAutoID;
            }
            return mResult;
        }

        /// <summary>
        /// Records a purchased membership. The membership's current mem_price_level is copied into
        /// the row at purchase time, and 0 is stored if the membership row is missing. Discount
        /// percent and amount always start at 0 and the row is enabled. It returns the new ID or
        /// -1.
        /// </summary>
        public static long AddCustomerMembership(long pCustomerAutoID, long pMembershipAutoID, string pDescription, string pRemark, decimal pPrice
            , DateTime pStartDate, DateTime pEndDate, long pInvoiceAutoID)
        {
            long mResult = -1;
            int _PriceLevel = 0;
            DataTable _memtab = Common.DBController.Fill(string.Format("select * from Membership where _auto_id = {0}", pMembershipAutoID));
            if (_memtab.Rows.Count >0)
            {
                _PriceLevel = Convert.ToInt32(_memtab.Rows[0]["mem_price_level"]);
            }
            string _SQL = @"INSERT INTO [CustomerMembership]
                                   ([cme_cus_auto_id]
                                   ,[cme_mem_auto_id]
                                   ,[cme_description]
                                   ,[cme_remark]
                                   ,[cme_price]
                                   ,[cme_price_level]
                                   ,[cme_dis_percent]
                                   ,[cme_dis_amount]
                                   ,[cme_startdate]
                                   ,[cme_enddate]
                                   ,[cme_inv_auto_id]
                                   ,[cme_enabled])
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
                                   ,@12)";
            CommandInfo _Cmd = new CommandInfo(_SQL, CommandType.ExecuteNonQuery, pUseAutoID: true);
            _Cmd.AddParameter("@1", DbType.Int64, pCustomerAutoID);
            _Cmd.AddParameter("@2", DbType.Int64, pMembershipAutoID);
            _Cmd.AddParameter("@3", DbType.String, pDescription);
            _Cmd.AddParameter("@4", DbType.String, pRemark);
            _Cmd.AddParameter("@5", DbType.Decimal, pPrice);
            _Cmd.AddParameter("@6", DbType.Int32, _PriceLevel);
            _Cmd.AddParameter("@7", DbType.Decimal, 0);
            _Cmd.AddParameter("@8", DbType.Decimal, 0);
            _Cmd.AddParameter("@9", DbType.DateTime, pStartDate);
            _Cmd.AddParameter("@10", DbType.DateTime, pEndDate);
            _Cmd.AddParameter("@11", DbType.Int64, pInvoiceAutoID);
            _Cmd.AddParameter("@12", DbType.Int32, 1);
            bool _Result = Common.DBController.Execute(_Cmd);
            if (_Result)
            {
                mResult = _Cmd.ResultAutoID;
            }
            return mResult;
        }

        /// <summary>
        /// Records a course registration. pStartDate becomes cor_register_date and the status
        /// starts at 0 with an empty remark. A null pExpiryDate is stored as DBNull, which
        /// GetRegisterCourse treats as never expiring. cor_count is what GetCourseDataTable and
        /// GetCourseAverageAmount sum.
        /// </summary>
        public static long AddCourseRegister(long pCustomerAutoID, long pCourseAutoID, string pDescription, string pRemark, decimal pQty, decimal pPrice
            , decimal pCount, decimal pCountSection, DateTime pStartDate
            , DateTime ? pExpiryDate , long pInvoiceAutoID)
        {
            long mResult = -1;
            string _SQL = @"INSERT INTO [CourseRegister]
                                   ([cor_cou_auto_id]
                                   ,[cor_cus_auto_id]
                                   ,[cor_register_date]
                                   ,[cor_qty]
                                   ,[cor_price]
                                   ,[cor_count]
                                   ,[cor_count_section]
                                   ,[cor_remark]
                                   ,[cor_description]
                                   ,[cor_status]
                                   ,[cor_status_remark]
                                   ,[cor_inv_auto_id]
                                    ,[cor_expiry_date])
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
                                    ,@13)";
            CommandInfo _Cmd = new CommandInfo(_SQL, CommandType.ExecuteNonQuery, pUseAutoID: true);
            _Cmd.AddParameter("@1", DbType.Int64, pCourseAutoID);
            _Cmd.AddParameter("@2", DbType.Int64, pCustomerAutoID);
            _Cmd.AddParameter("@3", DbType.DateTime, pStartDate);
            _Cmd.AddParameter("@4", DbType.Decimal, pQty);
            _Cmd.AddParameter("@5", DbType.Decimal, pPrice);
            _Cmd.AddParameter("@6", DbType.Decimal, pCount);
            _Cmd.AddParameter("@7", DbType.Decimal, pCountSection);
            _Cmd.AddParameter("@8", DbType.String, pRemark);
            _Cmd.AddParameter("@9", DbType.String, pDescription);
            _Cmd.AddParameter("@10", DbType.Int32, 0);
            _Cmd.AddParameter("@11", DbType.String, "");
            _Cmd.AddParameter("@12", DbType.Int64, pInvoiceAutoID);
            if (!pExpiryDate.HasValue)
            {
                _Cmd.AddParameter("@13", DbType.DateTime, DBNull.Value);
            } else
            {
                _Cmd.AddParameter("@13", DbType.DateTime, pExpiryDate.Value);
            }
            bool _Result = Common.DBController.Execute(_Cmd);
            if (_Result)
            {
                mResult = _Cmd.ResultAutoID;
            }
            return mResult;
        }
        /// <summary>
        /// Records a product purchase, which may carry coupons. GetCoupon later multiplies cpro_qty
        /// by cpro_coupon_count to get the coupons granted, and compares cpro_coupon_lastday with
        /// the date filter. The integer pQty is bound as a decimal. The row is always enabled.
        /// </summary>
        public static long AddCustomerProduct(long pCustomerAutoID, long pProductAutoID, string pProductName, string pDescription, string pRemark, int pQty, decimal pPrice, DateTime pDate
            , long pInvoiceAutoID, int pIsCoupon, DateTime ? pLastday, int pCouponCount)
        {
            long mResult = -1;
            string _SQL = @"INSERT INTO [CustomerProduct]
                                   ([cpro_cus_auto_id]
                                   ,[cpro_pro_auto_id]
                                   ,[cpro_name]
                                   ,[cpro_description]
                                   ,[cpro_remark]
                                   ,[cpro_qty]
                                   ,[cpro_price]
                                   ,[cpro_date]
                                   ,[cpro_inv_auto_id]
                                   ,[cpro_enabled]
                                   ,[cpro_iscoupon]
                                   ,[cpro_coupon_lastday]
                                   ,[cpro_coupon_count]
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
                                    )";
            CommandInfo _Cmd = new CommandInfo(_SQL, CommandType.ExecuteNonQuery, pUseAutoID: true);
            _Cmd.AddParameter("@1", DbType.Int64, pCustomerAutoID);
            _Cmd.AddParameter("@2", DbType.Int64, pProductAutoID);
            _Cmd.AddParameter("@3", DbType.String, pProductName);
            _Cmd.AddParameter("@4", DbType.String, pDescription);
            _Cmd.AddParameter("@5", DbType.String, pRemark);
            // pQty is an int but is bound with DbType.Decimal, so the column receives a decimal
            // value such as 3 rather than an int.
            _Cmd.AddParameter("@6", DbType.Decimal, pQty);
            _Cmd.AddParameter("@7", DbType.Decimal, pPrice);
            _Cmd.AddParameter("@8", DbType.DateTime, pDate);
            _Cmd.AddParameter("@9", DbType.Int64, pInvoiceAutoID);
            _Cmd.AddParameter("@10", DbType.Int32, 1);
            _Cmd.AddParameter("@11", DbType.Int32, pIsCoupon);
            if (!pLastday.HasValue)
                _Cmd.AddParameter("@12", DbType.DateTime, DBNull.Value);
            else
                _Cmd.AddParameter("@12", DbType.DateTime, pLastday.Value);
            _Cmd.AddParameter("@13", DbType.Int32, pCouponCount);
            bool _Result = Common.DBController.Execute(_Cmd);
            if (_Result)
            {
                mResult = _Cmd.ResultAutoID;
            }
            return mResult;
        }

        /// <summary>
        /// Picks the purchase to draw the next coupon from: among rows with coupons remaining, the
        /// earliest by cpro_date. It returns -1 when every purchase is used up or none exist.
        /// </summary>
        public static long GetCouponAutoID(long pCustomer, DateTime? pDateTime =null)
        {
            long mResult = -1;
            DataTable tab = GetCoupon(pCustomer, pDateTime);
            DataView _View = new DataView(tab);
            // The filter works on the expression column added in GetCoupon, so it sees the same
            // remain_count the user sees.
            _View.RowFilter = "remain_count > 0";
            _View.Sort = "cpro_date";
            if (_View.Count > 0)
            {
                mResult = Convert.ToInt64(_View[0]["_auto_id"]);
            }
            return mResult;
        }

        /// <summary>
        /// Adds up remain_count across every purchase the date filter lets through, with no
        /// remain_count &gt; 0 filter. It returns 0 when the customer has no purchases.
        /// </summary>
        public static int GetCouponCount(long pCustomer, DateTime? pDateTime = null)
        {
            int mResult = 0;
            DataTable tab = GetCoupon(pCustomer, pDateTime);
            DataView _View = new DataView(tab);
            if (_View.Count > 0)
            {
                foreach (DataRowView _ViewRow in _View)
                {
                    mResult += Convert.ToInt32(_ViewRow["remain_count"]); 
                }
            }
            return mResult;
        }
        /// <summary>
        /// Lists a customer's product purchases with product, invoice and usage data. With
        /// pDateTime, only rows whose coupon last day is on or after that date are kept. A null
        /// last day fails that comparison in SQL, so such rows drop out whenever a date is given.
        /// total_used counts CustomerSchedule rows that point at each purchase.
        /// </summary>
        public static DataTable GetCoupon(long pCustomer, DateTime ? pDateTime = null)
        {
            string _DateTimeSQL = "";
            if (pDateTime.HasValue)
            {
                _DateTimeSQL = string.Format(" and CustomerProduct.cpro_coupon_lastday >= '{0}' ", pDateTime.Value.ToString("yyyy/MM/dd"));
            }
            string _SQL = string.Format(@"select CustomerProduct.*
                                                , Product.pro_code, Product.pro_name
                                                , Invoice.inv_code, Invoice.inv_paydate
                                                , isnull((select count(_auto_id) from CustomerSchedule where CustomerSchedule.csh_cpro_auto_id = CustomerProduct._auto_id),0) as total_used
                                                from 
                                                CustomerProduct 
                                                left join Product on Product._auto_id = CustomerProduct.cpro_pro_auto_id
                                                left join Invoice on Invoice._auto_id = CustomerProduct.cpro_inv_auto_id
                                                where CustomerProduct.cpro_cus_auto_id = {0}
                                                {1}
                                                order by CustomerProduct.cpro_date
                                                ", pCustomer, _DateTimeSQL);
            DataTable mResult = Common.DBController.Fill(_SQL);
            // These are expression columns, so they recompute from the row values. For example,
            // qty 2 × coupon count 5 gives total_count 10; with 3 used, remain_count is 7.
            mResult.Columns.Add("total_count", typeof(int), "cpro_qty * cpro_coupon_count");
            mResult.Columns.Add("remain_count", typeof(int), "total_count - total_used");
            return mResult;
        }
        /// <summary>
        /// Builds one row per course and customer with the summed cor_count, then fills extra
        /// columns row by row. A customer ID of -99 turns the ID filter off. Any other value,
        /// including the default -1, is applied as an equality test. The text filters are substring
        /// matches and are added only when the string is non-empty.
        /// </summary>
        public static DataTable GetCourseDataTable(long pCustomerAutoID=-1, string pCustomerCode = "",  string pCustomerName = "", string pCustomerTel = "" , bool pUseDate = true, DateTime ? pStartDate = null, DateTime ? pEndDate = null)
        {
            List<string> q = new List<string>();
            if (pCustomerAutoID != -99)
                q.Add(string.Format(" CourseRegister.cor_cus_auto_id = {0} ", Common.ReplaceSqlQuote(pCustomerAutoID)));
            if (!string.IsNullOrEmpty( pCustomerCode))
                q.Add(string.Format(" Customer.cus_code like '%{0}%' ", Common.ReplaceSqlQuote(pCustomerCode) ));
            if (!string.IsNullOrEmpty(pCustomerName))
                q.Add(string.Format(" Customer.cus_name like '%{0}%' ", Common.ReplaceSqlQuote( pCustomerName )));
            if (!string.IsNullOrEmpty(pCustomerTel))
                q.Add(string.Format(" Customer.cus_tel like '%{0}%' ", Common.ReplaceSqlQuote( pCustomerTel )));
           
            string _WhereSql = "";
            string _WhereSelectSql = "";
            if (q.Count > 0)
            {
                // All active conditions must hold together. With no conditions, the query covers
                // every registration.
                _WhereSql =  " where " + string.Join(" and ", q.ToArray());
            }

            string _SQL = string.Format(@"select " + _WhereSelectSql + @" CourseRegister.cor_cou_auto_id as cou_auto_id
                                            , CourseRegister.cor_cus_auto_id as cus_auto_id
                                            , Customer.cus_code, Customer.cus_name, Customer.cus_tel
                                            , Course.cou_code , Course.cou_name
                                            , Course.cou_start_date, Course.cou_end_date
                                            , CourseType.cot_calculate_type
                                            , isnull(sum(cor_count),0) as total_count
                                            from CourseRegister
                                            inner join Course on Course._auto_id = CourseRegister.cor_cou_auto_id 
                                            inner join Customer on Customer._auto_id = CourseRegister.cor_cus_auto_id 
                                            inner join CourseType on CourseType._auto_id = Course.cou_cot_auto_id

                                            " + _WhereSql + @"

                                            group by 
                                            CourseRegister.cor_cou_auto_id
                                            , CourseRegister.cor_cus_auto_id
                                            , Customer.cus_code, Customer.cus_name, Customer.cus_tel
                                            , Course.cou_code , Course.cou_name
                                            , Course.cou_start_date, Course.cou_end_date
                                            , CourseType.cot_calculate_type

                                            order by 
                                            CourseRegister.cor_cou_auto_id
                                            , CourseRegister.cor_cus_auto_id
                                            , Customer.cus_code, Customer.cus_name, Customer.cus_tel
                                            , Course.cou_code , Course.cou_name
                                            , Course.cou_start_date, Course.cou_end_date
                                            , CourseType.cot_calculate_type
                                            
                                            ");
            DataTable mResult = Common.DBController.Fill(_SQL);
            // These columns are filled by the loop below. Only remain_count is an expression
            // (total_count − used_count), so it updates as soon as used_count is set, including
            // later by StartUpdateCourseDataTable.
            mResult.Columns.Add("coh_auto_id", typeof(long) );
            mResult.Columns.Add("coh_name", typeof(string));
            mResult.Columns.Add("used_count", typeof(decimal));
            mResult.Columns.Add("remain_count", typeof(decimal), "total_count - used_count");
            mResult.Columns.Add("register_date", typeof(DateTime));
            mResult.Columns.Add("expiry_date", typeof(DateTime));
            // The expression maps the Class and Hour calculate types to the labels from
            // Common.GetCourseCalculateType. Any other type shows an empty string.
            mResult.Columns.Add("cal_type", typeof(string), string.Format(" iif(cot_calculate_type={0},'{1}',iif(cot_calculate_type={2},'{3}','')) "
                , (int)CourseCalculateType.Class, Common.GetCourseCalculateType( CourseCalculateType.Class, false, true)
                , (int)CourseCalculateType.Hour, Common.GetCourseCalculateType(CourseCalculateType.Hour, false, true)));

            // Each row costs three more round trips: the date range, the coach, and the used
            // count. Large result sets therefore make this call slow.
            foreach (DataRow _Row in mResult.Rows)
            {
                long _CourseAutoID = Convert.ToInt64(_Row["cou_auto_id"]);
                long _CustomerAutoID = Convert.ToInt64(_Row["cus_auto_id"]);
                // cou_start_date and cou_end_date are overwritten with the customer's earliest
                // registration date and latest expiry for that course. MAX ignores null expiries,
                // so it is null only when every registration lacks one.
                DataTable _DTTab = Common.DBController.Fill(string.Format(@"select min(cor_register_date) as start_date, max(cor_expiry_date) as end_date from CourseRegister
                                                                                    where CourseRegister.cor_cou_auto_id = {0} and CourseRegister.cor_cus_auto_id = {1}
                                                                                    ", _CourseAutoID, _CustomerAutoID));

                if (mResult.Rows.Count >0)
                {
                    _Row["cou_start_date"] = _DTTab.Rows[0]["start_date"];
                    _Row["cou_end_date"] = _DTTab.Rows[0]["end_date"];
                }

                // Uses the first coach returned by GetCoachByCourse for the course. With no coach,
                // the row gets -1 and an empty name.
                DataTable _CoachT = GetCoachByCourse(_CourseAutoID);
                if (_CoachT.Rows.Count >0)
                {
                    _Row["coh_auto_id"] = _CoachT.Rows[0]["_auto_id"];
                    _Row["coh_name"] = _CoachT.Rows[0]["coh_name"];
                } else
                {
                    _Row["coh_auto_id"] = -1;
                    _Row["coh_name"] = "";
                }

                CourseBookingScheduleInfo _ScheduleInfo = new CourseBookingScheduleInfo();
                _ScheduleInfo.LoadData(_CourseAutoID, _CustomerAutoID);
                // The used count comes from CourseBookingScheduleInfo after loading this course
                // and customer's bookings.
                _Row["used_count"] = _ScheduleInfo.GetTotalUsedCount(true);
            }
            return mResult;
        }
        /// <summary>
        /// Runs the used_count refresh in the background. A thread-pool timer fires once, about 100
        /// ms later, and reloads each row's usage. Row writes are sent to pControl's thread when
        /// needed. The timer is returned so the caller can keep it referenced and dispose of it.
        /// </summary>
        public static System.Threading.Timer StartUpdateCourseDataTable(Control pControl, DataTable pDataTable)
        {
            // A period of -1 (Timeout.Infinite) means the callback runs once and does not repeat.
            System.Threading.Timer _Timer = new System.Threading.Timer((object pData) =>
            {
                // Any exception ends the pass and is discarded. Rows already updated keep their
                // new values and later rows keep their old ones.
                try
                {

                    foreach (DataRow _Row in pDataTable.Rows)
                    {
                        long _CourseAutoID = Convert.ToInt64(_Row["cou_auto_id"]);
                        long _CustomerAutoID = Convert.ToInt64(_Row["cus_auto_id"]);
                        CourseBookingScheduleInfo _ScheduleInfo = new CourseBookingScheduleInfo();
                        _ScheduleInfo.LoadData(_CourseAutoID, _CustomerAutoID);
                        // InvokeRequired is false when the callback already runs on the control's
                        // thread, which lets the same code work when called from the UI.
                        if (pControl.InvokeRequired)
                        {
                            // Invoke blocks until the UI thread runs the write. Rows are therefore
                            // updated one at a time, in table order, before the next row's data is
                            // loaded.
                            pControl.Invoke(new Action(() =>
                            {
                                _Row["used_count"] = _ScheduleInfo.GetTotalUsedCount(true);
                            }));
                        } else
                        {
                            _Row["used_count"] = _ScheduleInfo.GetTotalUsedCount(true);
                        }
                        
                    }
                }
                catch (Exception)
                {

                }

            }, null, 100, -1);
            return _Timer;
        }

        /// <summary>
        /// Returns the customer's registrations for a course that are valid on pDateTime's date:
        /// registered on or before it, and with no expiry or an expiry on or after it. Both
        /// comparisons use the date text at midnight, with course code, name and calculate type
        /// joined in.
        /// </summary>
        public static DataTable GetRegisterCourse(long pCourseAutoID, long pCustomerAutoID, DateTime pDateTime)
        {
            string _SQL = string.Format(@"select CourseRegister.*, CourseType.cot_calculate_type
                                            , Course.cou_code, Course.cou_name
                                            from CourseRegister 
                                            inner join Course on Course._auto_id = CourseRegister.cor_cou_auto_id
                                            inner join CourseType on CourseType._auto_id = Course.cou_cot_auto_id
                                            where CourseRegister.cor_cou_auto_id = {0}
                                            and CourseRegister.cor_cus_auto_id = {1} 
                                            and CourseRegister.cor_register_date <= '{2}' and (CourseRegister.cor_expiry_date is null or CourseRegister.cor_expiry_date >= '{2}') ", pCourseAutoID, pCustomerAutoID, pDateTime.ToString("yyyy/MM/dd"));
            DataTable mResult = Common.DBController.Fill(_SQL);
            return mResult;
        }
        /// <summary>
        /// Average price per unit across all the customer's registrations of a course: summed
        /// cor_price divided by summed cor_count. For example, 1200 over 10 gives 120. It returns 0
        /// when the count sum is 0, so no division by zero occurs.
        /// </summary>
        public static decimal GetCourseAverageAmount(long pCustomerAutoID, long pCourseAutoID)
        {
            decimal mResult = 0;
            DataTable _tab = Common.DBController.Fill(string.Format(@"select isnull(sum(CourseRegister.cor_count),0.00) as total_count, isnull(sum(CourseRegister.cor_price),0.00) as total_price
                                                                            from CourseRegister 
                                                                            left join Course on Course._auto_id = CourseRegister.cor_cou_auto_id
                                                                            where CourseRegister.cor_cus_auto_id = {0}
                                                                            and CourseRegister.cor_cou_auto_id = {1}
                                                                            ", pCustomerAutoID, pCourseAutoID));
            if (_tab.Rows.Count > 0)
            {
                decimal _Qty = Convert.ToDecimal(_tab.Rows[0]["total_count"]);
                decimal _Price = Convert.ToDecimal(_tab.Rows[0]["total_price"]);
                if (_Qty > 0)
                {
                    mResult = _Price / _Qty;
                }
            }
            return mResult;
        }
        /// <summary>
        /// Groups the customer's registrations by course, returning total count and total price per
        /// course. GetCourseAverageAmount computes the same sums for one course.
        /// </summary>
        public static DataTable GetCourseValueDataTable(long pCustomerAutoID)
        {
            DataTable _tab = Common.DBController.Fill(string.Format(@"select CourseRegister.cor_cou_auto_id, Course.cou_code, Course.cou_name
                                                                            , isnull(sum(CourseRegister.cor_count),0) as total_count, isnull(sum(CourseRegister.cor_price),0) as total_price
                                                                            from CourseRegister 
                                                                            left join Course on Course._auto_id = CourseRegister.cor_cou_auto_id
                                                                            where CourseRegister.cor_cus_auto_id = {0}
                                                                            group by CourseRegister.cor_cou_auto_id, Course.cou_code, Course.cou_name
                                                                            order by CourseRegister.cor_cou_auto_id, Course.cou_code, Course.cou_name
                                                                            ", pCustomerAutoID));
            return _tab;
        }

        /// <summary>
        /// Returns the coaches linked to the course through CourseScheduleCoach rows whose
        /// csc_cos_auto_id is -1. Callers use only the first row.
        /// </summary>
        public static DataTable GetCoachByCourse(long pCourseAutoID)
        {
            DataTable _Tab = Common.DBController.Fill(string.Format(@"select Coach.* from CourseScheduleCoach inner join Coach on Coach._auto_id = CourseScheduleCoach.csc_coh_auto_id where csc_cos_auto_id=-1 and csc_cou_auto_id = {0}", pCourseAutoID));

            return _Tab;
        }
        /// <summary>
        /// Adds four coach columns to the caller's table and fills each row from the first coach
        /// linked to that row's course. The table is changed in place and returned.
        /// DataColumnCollection.Add throws DuplicateNameException when a column already exists, so
        /// calling this twice on the same table fails.
        /// </summary>
        public static DataTable GetCoachByCourse(DataTable pCourseDataTable, string pCourseFieldName = "_auto_id")
        {
            pCourseDataTable.Columns.Add("coh_auto_id", typeof(long));
            pCourseDataTable.Columns.Add("coh_code", typeof(string));
            pCourseDataTable.Columns.Add("coh_name", typeof(string));
            pCourseDataTable.Columns.Add("coh_tel", typeof(string));
            foreach (DataRow _Row in pCourseDataTable.Rows)
            {
                long _CourseAutoID = Convert.ToInt64(_Row[pCourseFieldName]);
                // Same query as the single-course overload, run once for each row of the table.
                DataTable _Tab = Common.DBController.Fill(string.Format(@"select Coach.* from CourseScheduleCoach inner join Coach on Coach._auto_id = CourseScheduleCoach.csc_coh_auto_id where csc_cos_auto_id=-1 and csc_cou_auto_id = {0}", _CourseAutoID));
                if (_Tab.Rows.Count > 0)
                {
                    _Row["coh_auto_id"] = _Tab.Rows[0]["_auto_id"];
                    _Row["coh_code"] = _Tab.Rows[0]["coh_code"];
                    _Row["coh_name"] = _Tab.Rows[0]["coh_name"];
                    _Row["coh_tel"] = _Tab.Rows[0]["coh_tel"];
                }
                else
                {
                    _Row["coh_auto_id"] = -1;
                    _Row["coh_code"] = "";
                    _Row["coh_name"] = "";
                    _Row["coh_tel"] = "";
                }

            }

            return pCourseDataTable;
        }
        #endregion

        #region "Maintenance"
        /// <summary>
        /// The maintenance list is one setting holding IDs joined by commas. An empty or missing
        /// setting gives an empty list, and IDs are returned as strings.
        /// </summary>
        public static List<string> GetMaintenance()
        {
            List<string> mResult = new List<string>();
            string _Data = Common.GetSetting("maintenance", "");
            if (!string.IsNullOrEmpty(_Data))
            {
                mResult = _Data.Split(",".ToCharArray()).ToList();
            }
            return mResult;
        }
        /// <summary>
        /// Adds or removes one ID in the comma-separated maintenance setting and returns the result
        /// of saving it. For example, "3,7" with 5 checked becomes "3,7,5"; then unchecking 7 gives
        /// "3,5". Adding skips an ID already present, and List.Remove removes one occurrence.
        /// </summary>
        public static bool SaveMaintenance(long pAutoID, bool pChecked)
        {
            List<string> mList = new List<string>();
            string _Data = Common.GetSetting("maintenance", "");
            if (!string.IsNullOrEmpty(_Data))
            {
                mList = _Data.Split(",".ToCharArray()).ToList();
                if (pChecked)
                {
                    if (!mList.Contains(pAutoID.ToString())) mList.Add(pAutoID.ToString());
                } else
                {
                    if (mList.Contains(pAutoID.ToString())) mList.Remove(pAutoID.ToString());
                }
            } else
            {
                if (pChecked) mList.Add(pAutoID.ToString());
            }
            bool _Saved = Common.SetSetting("maintenance", string.Join(",", mList));
            return _Saved;
        }

        #endregion

        #region "Event"

        /// <summary>
        /// Remove Event by Remark -- delete following by Remark
        /// </summary>
        public static bool RemoveEventByRemark(long pFlatAutoID, EventType pType, DateTime pStart, string pRemark)
        {
            // Finds events matching flat ID, type, remark and the exact start value, then deletes
            // them all in one statement. AddEvent stores pStart.Date, so a pStart with a time part
            // matches none of its rows. It returns the query's success when nothing matches,
            // otherwise the delete's result.
            string _SQL = "select _auto_id from [Event] where eve_type_auto_id = @0 and eve_startdate = @1 and eve_type = @2 and eve_remark = @3";
            CommandInfo _Cmd = new CommandInfo(_SQL, CommandType.DataTable);
            _Cmd.AddParameter("@0", DbType.Int64, pFlatAutoID);
            _Cmd.AddParameter("@1", DbType.DateTime, pStart);
            _Cmd.AddParameter("@2", DbType.Int32, (int)pType);
            _Cmd.AddParameter("@3", DbType.String, pRemark);

            bool _Result = Common.DBController.Execute(_Cmd);
            if (_Result)
            {
                if (_Cmd.ResultDataTable != null)
                {
                    if (_Cmd.ResultDataTable.Rows.Count>0)
                    {
                        List<long> _Ints = new List<long>();
                        foreach (DataRow _Row in _Cmd.ResultDataTable.Rows){
                            _Ints.Add(Convert.ToInt64(_Row["_auto_id"]));
                        }
                        if (_Ints.Count>0)
                        {
                            // The IDs come from a long column, so the joined list holds only
                            // digits and commas, for example "4,9,15".
                            string _Ids = string.Join<long>(",", _Ints.ToArray());
                            _Result = Common.DBController.ExecuteQuery(@"delete from [Event] where _auto_id in (" + _Ids + ")");
                        }
                    }
                }
            }
            return _Result;
        }

        /// <summary>
        /// Duplicates one event row under a different eve_type_auto_id, copying every other listed
        /// column unchanged through INSERT ... SELECT TOP 1. It returns the new event ID, or -1
        /// when execution fails.
        /// </summary>
        public static long CopyEvent(long pAutoID, long pNewFlatAutoID)
        {
            long mResult = -1;
            string _SQL = @"INSERT INTO [Event]
                       ([eve_type_auto_id]
                       ,[eve_startdate]
                       ,[eve_enddate]
                       ,[eve_year]
                       ,[eve_month]
                       ,[eve_day]
                       ,[eve_remark]
                       ,[eve_parent_auto_id]
                       ,[eve_enabled]
                        ,[eve_forecolor]
                        ,[eve_backcolor]
                        ,[eve_type]
                        ,[eve_done])
                    select top 1
                        {1}
                        ,[eve_startdate]
                        ,[eve_enddate]
                        ,[eve_year]
                        ,[eve_month]
                        ,[eve_day]
                        ,[eve_remark]
                        ,[eve_parent_auto_id]
                        ,[eve_enabled]
                        ,[eve_forecolor]
                        ,[eve_backcolor]
                        ,[eve_type]
                        ,[eve_done]
                     from [Event] where [_auto_id] = {0}";
            // {0} is the source event ID and {1} the new eve_type_auto_id. Both are longs
            // formatted into the SQL.
            CommandInfo _Cmd = new CommandInfo(string.Format(_SQL, pAutoID, pNewFlatAutoID), CommandType.ExecuteNonQuery, pUseAutoID: true);
            bool _Result = Common.DBController.Execute(_Cmd);
            if (_Result)
            {
                mResult = _Cmd.ResultAutoID;
            }

            return mResult;
        }
        /// <summary>
        /// Adds a one-day event for a flat. When pRemoveOldEvent is set and pRemoveOldDate has a
        /// value, events with the same flat, type and remark on that old date are deleted first.
        /// The new event's start and end are both pStart.Date, and it returns the new ID or -1.
        /// </summary>
        public static long AddEvent(long pFlatAutoID, EventType pType, DateTime pStart, string pRemark, Color pForeColor, Color pBackColor, bool pRemoveOldEvent = false, DateTime ? pRemoveOldDate = null)
        {
            if (pRemoveOldEvent)
            {
                // The removal needs both the flag and a date. The flag with a null date deletes
                // nothing, and the insert still runs.
                if (pRemoveOldDate.HasValue) RemoveEventByRemark(pFlatAutoID, pType, pRemoveOldDate.Value, pRemark);
            }


            long mResult = -1;
            long _EventAutoID = -1;
            string _SQL = "";
            if (_EventAutoID == -1)
            {
                _SQL = @"INSERT INTO [Event]
                       ([eve_type_auto_id]
                       ,[eve_startdate]
                       ,[eve_enddate]
                       ,[eve_year]
                       ,[eve_month]
                       ,[eve_day]
                       ,[eve_remark]
                       ,[eve_parent_auto_id]
                       ,[eve_enabled]
                        ,[eve_forecolor]
                        ,[eve_backcolor]
                        ,[eve_type]
                        ,[eve_done])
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
                        ,@13)";
            }
            CommandInfo _Cmd = new CommandInfo(_SQL, CommandType.ExecuteNonQuery, pUseAutoID: (_EventAutoID == -1));
            _Cmd.AddParameter("@0", DbType.Int64, _EventAutoID);
            _Cmd.AddParameter("@1", DbType.Int64, pFlatAutoID);
            _Cmd.AddParameter("@2", DbType.DateTime, pStart.Date);
            _Cmd.AddParameter("@3", DbType.DateTime, pStart.Date);
            // eve_year, eve_month and eve_day are stored as 0 and eve_parent_auto_id as -1. Only
            // the start and end dates carry the day.
            _Cmd.AddParameter("@4", DbType.Int32, 0);
            _Cmd.AddParameter("@5", DbType.Int32, 0);
            _Cmd.AddParameter("@6", DbType.Int32, 0);
            _Cmd.AddParameter("@7", DbType.String, pRemark);
            _Cmd.AddParameter("@8", DbType.Int64, -1);
            _Cmd.AddParameter("@9", DbType.Int32, 1);
            // ToArgb packs alpha, red, green and blue into one int, and Color.FromArgb on the
            // stored value gives the same color back.
            _Cmd.AddParameter("@10", DbType.Int32, pForeColor.ToArgb());
            _Cmd.AddParameter("@11", DbType.Int32, pBackColor.ToArgb());
            _Cmd.AddParameter("@12", DbType.Int32, (int)pType);
            _Cmd.AddParameter("@13", DbType.Int32, 0);
            bool _Result = Common.DBController.Execute(_Cmd);
            if (_Result)
            {
                mResult = _Cmd.ResultAutoID;
            }
            return mResult;
        }
        #endregion

        #region "Images"
        /// <summary>
        /// A customer's photo is stored in ImageCollection under key "&lt;customer ID&gt;" in group
        /// "customer". It returns null when none is stored.
        /// </summary>
        public static Image GetCustomerImage(long pCustomerAutoID)
        {
            return GetImage(string.Format("{0}", pCustomerAutoID), "customer", "");
        }
        /// <summary>
        /// Returns the customer photo's stored bytes without decoding them.
        /// </summary>
        public static byte[] GetCustomerImageByte(long pCustomerAutoID)
        {
            return GetImageByte(string.Format("{0}", pCustomerAutoID), "customer");
        }
        /// <summary>
        /// A null pImage stores an empty photo for the customer but still writes pRemark.
        /// </summary>
        public static bool SaveCustomerImage(long pCustomerAutoID, string pRemark, Image pImage = null)
        {
            return SaveImage(string.Format("{0}", pCustomerAutoID), "customer", pRemark, pImage);
        }

        /// <summary>
        /// Visit photos use the same store as customer photos, in group "customerlog" keyed by the
        /// CustomerLog ID. Equal numeric IDs in the two groups do not collide.
        /// </summary>
        public static Image GetCustomerLogImage(long pCustomerLogAutoID)
        {
            return GetImage(string.Format("{0}", pCustomerLogAutoID), "customerlog", "");
        }
        /// <summary>
        /// Raw bytes of a visit photo, or null when none is stored.
        /// </summary>
        public static byte[] GetCustomerLogImageByte(long pCustomerLogAutoID)
        {
            return GetImageByte(string.Format("{0}", pCustomerLogAutoID), "customerlog");
        }
        /// <summary>
        /// Creates or replaces the visit photo. A null image writes DBNull to img_photo.
        /// </summary>
        public static bool SaveCustomerLogImage(long pCustomerLogAutoID, string pRemark, Image pImage = null)
        {
            return SaveImage(string.Format("{0}", pCustomerLogAutoID), "customerlog", pRemark, pImage);
        }
        /// <summary>
        /// Returns the stored image bytes for a key and group. It returns null when there is no row
        /// or img_photo is null. Key and group are escaped and must match exactly.
        /// </summary>
        public static byte[] GetImageByte(string pKey, string pGroup)
        {
            byte[] mResult = null;
            string _SQL = string.Format("select * from ImageCollection where img_key = '{0}' and img_group = '{1}'", Common.ReplaceSqlQuote(pKey, pGroup));
            DataTable _Tab = Common.DBController.Fill(_SQL);
            if (_Tab.Rows.Count > 0)
            {
                if (!_Tab.Rows[0].IsNull("img_photo"))
                {
                    mResult = _Tab.Rows[0]["img_photo"] as byte[];
                }
            }
            return mResult;
        }
        /// <summary>
        /// Loads and decodes the stored image for a key and group, or returns null when there is
        /// none. When pSaveToFile is non-empty, the stored bytes themselves (not a re-encoded
        /// bitmap) are also written to that path.
        /// </summary>
        public static Image GetImage(string pKey, string pGroup, string pSaveToFile = "")
        {
            Image mResult = null;
            string _SQL = string.Format("select * from ImageCollection where img_key = '{0}' and img_group = '{1}'", Common.ReplaceSqlQuote(pKey, pGroup));
            DataTable _Tab = Common.DBController.Fill(_SQL);
            if (_Tab.Rows.Count > 0)
            {
                if (!_Tab.Rows[0].IsNull("img_photo"))
                {
                    Byte[] data = _Tab.Rows[0]["img_photo"] as Byte[];
                    if (data != null)
                    {
                        // The image is copied into a new bitmap, so the stream can be disposed.
                        using (System.IO.MemoryStream _Stream = new System.IO.MemoryStream(data))
                        {
                            // Decoding starts from the first byte of the buffer.
                            _Stream.Position = 0;
                            using (Image _Loaded = Image.FromStream(_Stream))
                                mResult = new Bitmap(_Loaded);
                            if (!string.IsNullOrEmpty(pSaveToFile))
                            {
                                // Position is reset before the file write because Image.FromStream
                                // has already read through the stream.
                                _Stream.Position = 0;
                                using (System.IO.FileStream _Writer = new System.IO.FileStream(pSaveToFile, System.IO.FileMode.OpenOrCreate))
                                {
                                    _Stream.WriteTo(_Writer);
                                    _Writer.Flush();
                                    _Writer.Close();
                                }
                            }
                        }
                    }
                }
            }
            return mResult;
        }

        /// <summary>
        /// Creates or replaces the image for a key and group, and returns whether the statement
        /// succeeded, not the row ID. A non-null image is re-encoded as JPEG whatever its source
        /// format. A null image stores DBNull. An existing row keeps its key and group and gets a
        /// new photo and remark.
        /// </summary>
        public static bool SaveImage(string pKey, string pGroup, string pRemark, Image pImage = null)
        {
            bool mResult = false;
            long _AutoID = -1;
            Byte[] _Bytes = null;
            if (pImage != null)
            {
                using (System.IO.MemoryStream _Stream = new System.IO.MemoryStream(1024))
                {
                    // The image is always saved as JPEG, which is lossy, so saving and reloading
                    // repeatedly can lower the quality each time.
                    pImage.Save(_Stream, System.Drawing.Imaging.ImageFormat.Jpeg);
                    _Bytes = _Stream.ToArray();
                }
            }
            string _SQL = string.Format("select * from ImageCollection where img_key = '{0}' and img_group = '{1}'", Common.ReplaceSqlQuote(pKey, pGroup));
            DataTable _Tab = Common.DBController.Fill(_SQL);
            // An existing row switches the statement to UPDATE by _auto_id. Otherwise a new row is
            // inserted.
            if (_Tab.Rows.Count > 0)
            {
                _AutoID = Convert.ToInt64(_Tab.Rows[0]["_auto_id"]);
                _SQL = @"update ImageCollection 
                            set img_photo = @3 
                            , img_remark = @4
                            where _auto_id = @0";
            }
            else
            {
                _SQL = @"INSERT INTO [ImageCollection]
                               ([img_key]
                               ,[img_group]
                               ,[img_photo]
                               ,[img_remark])
                         VALUES
                               (@1
                               ,@2
                               ,@3
                               ,@4)";
            }
            // An identity is requested only for the insert path. Both statements receive all five
            // parameters even though each uses only some of them.
            CommandInfo _Cmd = new CommandInfo(_SQL, CommandType.ExecuteNonQuery, pUseAutoID: (_Tab.Rows.Count <= 0));
            _Cmd.AddParameter("@0", DbType.Int64, _AutoID);
            _Cmd.AddParameter("@1", DbType.String, pKey);
            _Cmd.AddParameter("@2", DbType.String, pGroup);
            if (_Bytes == null)
                _Cmd.AddParameter("@3", DbType.Binary, DBNull.Value);
            else
                _Cmd.AddParameter("@3", DbType.Binary, _Bytes);
            _Cmd.AddParameter("@4", DbType.String, pRemark);
            mResult = Common.DBController.Execute(_Cmd);
            return mResult;

        }

        #endregion
        #endregion
    }
    #endregion
}
