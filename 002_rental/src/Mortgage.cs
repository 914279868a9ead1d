/*
 * Computes a fixed-instalment loan schedule and stores it as FlatPayment rows. Calculate fills
 * Amount (the instalment) and CapitalAmount (the principal for each period), and
 * GenerateMortgageDataTable turns those values into unsaved rows one month apart. The remaining
 * methods read or update the stored rows for a flat. Every query is filtered on COAAutoID, which
 * LoadCOAAutoID reads from settings and both constructors load first. Across all these methods, a
 * row whose flp_pay_auto_id is -1 or lower counts as outstanding, and one above -1 counts as paid.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace rental
{
    public class Mortgage
    {
        /// <summary>
        /// The fixed instalment for each period, rounded to 2 places by Calculate. It stays 0 until
        /// Calculate runs with a positive period.
        /// </summary>
        public double Amount { get; set; }
        /// <summary>
        /// The principal part of each instalment, one entry per period in period order.
        /// GenerateMortgageDataTable emits one row per entry.
        /// </summary>
        public List<double> CapitalAmount { get; set; }
        public long BankAutoID { get; set; }
        public long COAAutoID { get; set; }
        public long COAInterestAutoID { get; set; }

        /// <summary>
        /// The number of decimal places GenerateMortgageDataTable rounds to. Calculate itself
        /// always rounds to 2.
        /// </summary>
        public int Digit { get; set; }

        public Mortgage()
        {
            Digit = 2;
            BankAutoID = -1;
            COAAutoID = -1;
            COAInterestAutoID = -1;
            Amount = 0;
            CapitalAmount = new List<double>();

            // Loads the mortgage and interest account ids so later queries filter on them. Each id
            // falls back to -1 when its setting is absent.
            LoadCOAAutoID();
        }

        public Mortgage(double pYearRate, double pPeriod, double pAmount, int pDigit)
        {
            Digit = pDigit;
            COAAutoID = -1;
            COAInterestAutoID = -1;
            Amount = 0;
            CapitalAmount = new List<double>();

            LoadCOAAutoID();
            Calculate(pYearRate, pPeriod, pAmount);
        }

        public void LoadCOAAutoID()
        {
            COAAutoID = Common.GetSetting<long>("coa_mortgage", -1);
            COAInterestAutoID = Common.GetSetting<long>("coa_mortgage_int", -1);
        }

        /// <summary>
        /// Uses a monthly rate of pYearRate/12. For example, rate 0.12, 12 periods and amount 1200
        /// give a monthly rate of 0.01 and an instalment of 106.62. Period 1's principal is 94.62,
        /// with 12.00 interest. Pmt and PPmt return negative values for a positive loan amount, so
        /// both are negated.
        /// </summary>
        public void Calculate(double pYearRate, double pPeriod, double pAmount)
        {
            // When pPeriod is 0 or negative nothing is recalculated, and Amount and CapitalAmount
            // keep their earlier values.
            if (pPeriod > 0)
            {
                Amount = Math.Round( Microsoft.VisualBasic.Financial.Pmt(pYearRate / 12, pPeriod, pAmount, 0, Microsoft.VisualBasic.DueDate.EndOfPeriod) * -1, 2);
                CapitalAmount = new List<double>();
                for (int i = 0; i < pPeriod; i++)
                {
                    // Each principal value is rounded separately to 2 places, so the entries can
                    // sum to a few cents more or less than pAmount.
                    double _Capital = Math.Round(Microsoft.VisualBasic.Financial.PPmt(pYearRate / 12, i + 1, pPeriod, pAmount, 0, Microsoft.VisualBasic.DueDate.EndOfPeriod)
                    * -1, 2);
                    CapitalAmount.Add(_Capital);
                }
            }
        }

        public System.Data.DataTable GenerateMortgageDataTable(long pFlatAutoID, DateTime pStartDate)
        {
            // The always-false condition returns an empty table with FlatPayment's columns, so the
            // new rows match the stored schema.
            var _DataTable = Common.DBController.Fill("select top 1 * from FlatPayment where 1=0");
            DateTime _Date = pStartDate;

            int _Count = 1;
            CapitalAmount.ForEach(_Capital =>
                {
                    var _Row = _DataTable.NewRow();

                    // The -1 ids mark each row as not yet saved and, through flp_pay_auto_id, as
                    // outstanding.
                    _Row["_auto_id"] = -1;
                    _Row["flp_flat_auto_id"] = pFlatAutoID;
                    _Row["flp_coa_auto_id"] = COAAutoID;
                    _Row["flp_date"] = _Date;
                    _Row["flp_amount"] = Math.Round( _Capital, Digit);
                    // Interest is the rounded instalment minus the rounded principal, so
                    // flp_amount plus flp_interest always equals flp_total. For example, 106.62 -
                    // 94.62 gives 12.00.
                    _Row["flp_interest"] = Math.Round(Amount, Digit) - Math.Round( _Capital, Digit);
                    _Row["flp_total"] = Math.Round(Amount, Digit);
                    _Row["flp_pay_auto_id"] = -1;
                    _Row["flp_remark"] = "";

                    _Row["flp_eve_auto_id"] = -1; 

                    _DataTable.Rows.Add(_Row );

                    // Each date is computed from pStartDate rather than the previous row, so a Jan
                    // 31 start gives Feb 28 (or 29) and then Mar 31 instead of drifting to the
                    // 28th.
                    _Date = pStartDate.AddMonths(_Count++);
                });

            return _DataTable;
        }

        /// <summary>
        /// Counts outstanding rows for this account dated on or before pDate, across all flats, and
        /// sets their flp_pay_auto_id to 0, which the other methods treat as paid. It returns the
        /// count taken before the update.
        /// </summary>
        public int UpdateMortgage(DateTime pDate)
        {
            bool _Result = false;

            int _TotalCount = 0;

            string _Query;
            System.Data.DataTable _DataTable;

            // The bound is the start of the next day, so rows dated any time on pDate are
            // included.
            _Query = string.Format(@"select count(*) as total from [FlatPayment] 
                                    where flp_coa_auto_id = {0}
                                    and flp_date < '{1}'
                                    and flp_pay_auto_id <= -1", COAAutoID, pDate.Date.AddDays(1).ToString("yyyy/MM/dd"));
            _DataTable = Common.DBController.Fill(_Query);
            if (_DataTable.Rows.Count > 0)
            {
                if (!_DataTable.Rows[0].IsNull("total"))
                {
                    _TotalCount = Convert.ToInt32(_DataTable.Rows[0]["total"]);
                    if(_TotalCount > 0)
                    {
                        // The update runs only when the count found at least one matching row.
                        _Query = @"update [FlatPayment] set flp_pay_auto_id = 0 
                                    where flp_coa_auto_id = {0}
                                    and flp_date < '{1}'
                                    and flp_pay_auto_id <= -1";
                        _Query = string.Format(_Query, COAAutoID, pDate.Date.AddDays(1).ToString("yyyy/MM/dd") );
                        _Result = Common.DBController.ExecuteQuery(_Query);
                    }
                }
            }
            return _TotalCount;
        }

        /// <summary>
        /// Inserts one payment row through a parameterised command. pRate is stored in
        /// flp_interest, the remark is always empty and flp_eve_auto_id is always -1.
        /// </summary>
        public static bool InsertMortgage(long pFlatAutoID, long pCOAAutoID, long pBankAutoID, long pPayAutoID, DateTime pDate, decimal pAmount, decimal pRate, decimal pTotal)
        {
            bool _Result = false;
            var _Query = @"INSERT INTO [FlatPayment]
                           ([flp_flat_auto_id]
                           ,[flp_coa_auto_id]
                           ,[flp_date]
                           ,[flp_amount]
                           ,[flp_interest]
                           ,[flp_total]
                           ,[flp_pay_auto_id]
                           ,[flp_remark]
                           ,[flp_eve_auto_id]
                            ,[flp_bank_auto_id])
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

            var _CommandInfo = new IxraFen.Database.CommandInfo(_Query, IxraFen.Database.CommandType.ExecuteNonQuery, true);
            _CommandInfo.AddParameter("@1", System.Data.DbType.Int64, pFlatAutoID);
            _CommandInfo.AddParameter("@2", System.Data.DbType.Int64, pCOAAutoID);
            _CommandInfo.AddParameter("@3", System.Data.DbType.DateTime, pDate);
            _CommandInfo.AddParameter("@4", System.Data.DbType.Decimal, pAmount);
            _CommandInfo.AddParameter("@5", System.Data.DbType.Decimal, pRate);
            _CommandInfo.AddParameter("@6", System.Data.DbType.Decimal, pTotal);
            _CommandInfo.AddParameter("@7", System.Data.DbType.Int64, pPayAutoID);
            _CommandInfo.AddParameter("@8", System.Data.DbType.String, "");
            _CommandInfo.AddParameter("@9", System.Data.DbType.Int64, -1);
            _CommandInfo.AddParameter("@10", System.Data.DbType.Int64, pBankAutoID);
            _Result = Common.DBController.Execute(_CommandInfo);

            return _Result;
        }

        public enum MortgageDateType
        {
            FirstPaid,
            LastPaid,
            FirstOutstanding,
            LastOutstanding,
            FirstDate,
            LastDate
        }

        /// <summary>
        /// Returns the first row of the view chosen by pType, or null when no row matches. All rows
        /// for the flat and account are loaded, then sorted and filtered in memory.
        /// </summary>
        public System.Data.DataRow GetMortgageLastDate(long pFlatAutoID, MortgageDateType pType)
        {
            System.Data.DataRow _ReturnValue = null;

            DateTime _Date = DateTime.MinValue;
            string _Query = string.Format(@"select * from FlatPayment
                                            where flp_flat_auto_id = {0}
                                            and flp_coa_auto_id = {1}
                                            order by flp_date
                                            ", pFlatAutoID, COAAutoID);
            System.Data.DataTable _DataTable = Common.DBController.Fill(_Query);

            System.Data.DataView _DataView = new System.Data.DataView(_DataTable);

            switch (pType)
            {
                case MortgageDateType.FirstPaid:
                    _DataView.Sort = "flp_date";
                    _DataView.RowFilter = "flp_pay_auto_id > -1";
                    break;
                case MortgageDateType.LastPaid:
                    _DataView.Sort = "flp_date desc";
                    _DataView.RowFilter = "flp_pay_auto_id > -1";
                    break;
                case MortgageDateType.FirstOutstanding:
                    _DataView.Sort = "flp_date";
                    _DataView.RowFilter = "flp_pay_auto_id <= -1";
                    break;
                case MortgageDateType.LastOutstanding:
                    _DataView.Sort = "flp_date desc";
                    _DataView.RowFilter = "flp_pay_auto_id <= -1";
                    break;
                case MortgageDateType.FirstDate:
                    _DataView.Sort = "flp_date";
                    _DataView.RowFilter = "";
                    break;
                case MortgageDateType.LastDate:
                    _DataView.Sort = "flp_date desc";
                    _DataView.RowFilter = "";
                    break;
            }

            if (_DataView.Count > 0)
            {
                _Date = Convert.ToDateTime(_DataView[0]["flp_date"]);
                _ReturnValue = _DataView[0].Row;
            }
            return _ReturnValue;
        }

        /// <summary>
        /// Reloads the account ids, then returns two summary rows: sumtype 0 totals the outstanding
        /// rows and sumtype 1 totals the paid rows. When both dates are given, the range covers
        /// both end days in full.
        /// </summary>
        public System.Data.DataTable GetMortgageSummary(long pFlatAutoID, DateTime? pStartDate = null, DateTime? pEndDate = null)
        {
            LoadCOAAutoID();
            string _SubQuery = "";
            if (pStartDate.HasValue)
            {
                _SubQuery += string.Format(" and flp_date >= '{0}' ", pStartDate.Value.ToString("yyyy/MM/dd"));
            }
            if (pEndDate.HasValue)
            {
                _SubQuery += string.Format(" and flp_date < '{0}' ", pEndDate.Value.AddDays(1).ToString("yyyy/MM/dd"));
            }
            // isnull turns the sums into 0 when no rows match, so each query still returns one row
            // with numeric totals.
            string _Query = string.Format(@"select 0 as sumtype, count(*) as totalcount
                                        , isnull(sum(flp_total),0) as total
                                        , isnull(sum(flp_amount),0) as totalamount
                                        , isnull(sum(flp_interest),0) as totalinterest
                                        from FlatPayment 
                                        where flp_flat_auto_id = {0}
                                        and flp_coa_auto_id = {1}
                                        and flp_pay_auto_id <= -1
                                        " + _SubQuery, pFlatAutoID, COAAutoID);
            System.Data.DataTable _DataTable = Common.DBController.Fill(_Query);

            _Query = string.Format(@"select 1 as sumtype, count(*) as totalcount
                                        , isnull(sum(flp_total),0) as total
                                        , isnull(sum(flp_amount),0) as totalamount
                                        , isnull(sum(flp_interest),0) as totalinterest
                                        from FlatPayment 
                                        where flp_flat_auto_id = {0}
                                        and flp_coa_auto_id = {1}
                                        and flp_pay_auto_id > -1
                                        " + _SubQuery, pFlatAutoID, COAAutoID);
            System.Data.DataTable _DataTable2 = Common.DBController.Fill(_Query);


            // Neither table has a primary key, so Merge appends the paid row after the outstanding
            // row.
            _DataTable.Merge(_DataTable2);

            return _DataTable;
        }

    }
}
