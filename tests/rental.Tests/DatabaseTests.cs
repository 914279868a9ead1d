/*
 * Exercises IxraFen's DBController on a database opened per test with TestDb.Open. Controller
 * covers the calls the program makes: Fill, parameterised ExecuteQuery, Execute returning new row
 * ids, and a batch with a failing command. Scalars covers the result types ExecuteScalar<T> must
 * cast to. TSql covers T-SQL forms the program writes: TOP, slash date literals, IDENTITY tables
 * and case-insensitive text. The shared Insert helper binds positional values and asserts the
 * command ran, returning the CommandInfo so ResultAutoID can be read.
 */
using System;
using System.Collections.Generic;
using System.Data;
using IxraFen.Database;
using Xunit;
using CommandType = IxraFen.Database.CommandType;

namespace rental.Tests
{
    /// <summary>
    /// IxraFen's DBController on a fresh database file made from memdbfee.sql: the calls the
    /// program makes, the value types it casts to, and the T-SQL it writes.
    /// </summary>
    public class DatabaseTests
    {
        private static CommandInfo Insert(DBController pDB, String pSql, params object[] pValues)
        {
            CommandInfo _Command = new CommandInfo(pSql, CommandType.ExecuteNonQuery, true);
            for (int i = 0; i < pValues.Length; i++)
                _Command.ParameterList.Add(pDB.GetParameter("@" + i, pValues[i] is DateTime ? DbType.DateTime : DbType.String, pValues[i]));
            Assert.True(pDB.Execute(_Command), _Command.ErrorMessage);
            return _Command;
        }

        public class Controller
        {
            [Fact]
            public void Fill_ReturnsSeededAdminUser()
            {
                DBController _DB = TestDb.Open();

                // The seeded database holds exactly one user with login admin, named
                // Administrator.
                DataTable _Table = _DB.Fill("select * from [User] where usr_login = 'admin'");

                Assert.Single(_Table.Rows);
                Assert.Equal("Administrator", _Table.Rows[0]["usr_name"]);
            }

            [Fact]
            public void ExecuteQuery_WithParameters_StoresValues()
            {
                DBController _DB = TestDb.Open();

                // The quote and the ampersand pass through parameters unchanged, so the value read
                // back must match exactly.
                bool _Result = _DB.ExecuteQuery("insert into [Settings] (SET_Key, SET_Value) values (@0, @1)",
                    _DB.GetParameter("@0", DbType.String, "company"),
                    _DB.GetParameter("@1", DbType.String, "O'Neil & Co"));

                Assert.True(_Result);
                Assert.Equal("O'Neil & Co", _DB.ExecuteScalar<string>("select top 1 SET_Value from [Settings] where SET_Key = 'company'"));
            }

            [Fact]
            public void Execute_UseAutoID_GivesNewRowId()
            {
                DBController _DB = TestDb.Open();

                CommandInfo _First = Insert(_DB, "insert into [Locker] (locker_no) values (@0)", "A1");
                CommandInfo _Second = Insert(_DB, "insert into [Locker] (locker_no) values (@0)", "A2");

                // Ids come from the table's identity, positive and consecutive, so the second
                // insert's id is the first's plus 1.
                Assert.True(_First.ResultAutoID > 0);
                Assert.Equal(_First.ResultAutoID + 1, _Second.ResultAutoID);
                Assert.Equal("A2", _DB.Fill("select locker_no from [Locker] where _auto_id = " + _Second.ResultAutoID).Rows[0][0]);
            }

            [Fact]
            public void Execute_FailingStatement_IsRecordedAndNextStillRuns()
            {
                DBController _DB = TestDb.Open();
                CommandInfo _Bad = new CommandInfo("insert into [NoSuchTable] (x) values (1)", CommandType.ExecuteNonQuery);
                CommandInfo _Good = new CommandInfo("insert into [Settings] (SET_Key, SET_Value) values ('k', 'v')", CommandType.ExecuteNonQuery);

                // The batch still runs the second command after the first fails. Execute returns
                // false overall, while each CommandInfo keeps its own IsError, ErrorMessage
                // (naming the missing table) and AffectedCount.
                bool _Result = _DB.Execute(new List<CommandInfo> { _Bad, _Good });

                Assert.False(_Result);
                Assert.True(_Bad.IsError);
                Assert.Contains("NoSuchTable", _Bad.ErrorMessage);
                Assert.False(_Good.IsError);
                Assert.Equal(1, _Good.AffectedCount);
                // The good insert is really stored, not only reported as done.
                Assert.Equal(1, _DB.ExecuteScalar<int>("select count(*) from [Settings] where SET_Key = 'k'"));
            }
        }

        /// <summary>
        /// ExecuteScalar casts the boxed result straight to T, so each needs VistaDB's type.
        /// </summary>
        public class Scalars
        {
            [Fact]
            public void ExecuteScalarInt_CountsRows()
            {
                DBController _DB = TestDb.Open();

                // count(*) must come back as a value that casts to int.
                Assert.Equal(1, _DB.ExecuteScalar<int>("select count(*) from [User] where usr_login = 'admin'"));
            }

            [Fact]
            public void GetSystemDateTime_IsNow()
            {
                DBController _DB = TestDb.Open();

                DateTime _Now = _DB.GetSystemDateTime();

                // The database clock is checked against the local clock within one minute either
                // way.
                Assert.InRange(_Now, DateTime.Now.AddMinutes(-1), DateTime.Now.AddMinutes(1));
            }

            [Fact]
            public void ExecuteScalarDecimal_SumsOrGivesZero()
            {
                DBController _DB = TestDb.Open();
                // Two expenses for flat 7, 100.25 and 50.5, sum to 150.75. Flat 8 has none, so sum
                // gives null and isnull turns it into 0.
                _DB.ExecuteQuery("insert into [FlatExpense] (exp_flat_auto_id, exp_amount) values (7, 100.25)");
                _DB.ExecuteQuery("insert into [FlatExpense] (exp_flat_auto_id, exp_amount) values (7, 50.5)");

                Assert.Equal(150.75m, _DB.ExecuteScalar<decimal>("select isnull(sum(exp_amount),0) as total from FlatExpense where exp_flat_auto_id = 7"));
                Assert.Equal(0m, _DB.ExecuteScalar<decimal>("select isnull(sum(exp_amount),0) as total from FlatExpense where exp_flat_auto_id = 8"));
            }
        }

        /// <summary>
        /// The T-SQL the program writes, run on the stand-in's SQLite file.
        /// </summary>
        public class TSql
        {
            [Fact]
            public void SelectTop1_TakesFirstInOrder()
            {
                DBController _DB = TestDb.Open();
                // Inserted as B, C, A so only the order by decides; descending with top 1 gives C,
                // not B, the first inserted.
                Insert(_DB, "insert into [Locker] (locker_no) values (@0)", "B");
                Insert(_DB, "insert into [Locker] (locker_no) values (@0)", "C");
                Insert(_DB, "insert into [Locker] (locker_no) values (@0)", "A");

                DataTable _Table = _DB.Fill("select top 1 locker_no from [Locker] order by locker_no desc");

                Assert.Single(_Table.Rows);
                Assert.Equal("C", _Table.Rows[0][0]);
            }

            [Fact]
            public void DateColumn_ComparedWithSlashLiteral()
            {
                DBController _DB = TestDb.Open();
                // Four times around a target day: 23:59 the day before, its midnight, its noon and
                // the next midnight.
                Insert(_DB, "insert into [Event] (eve_remark, eve_startdate) values (@0, @1)", "before", new DateTime(2024, 3, 4, 23, 59, 0));
                Insert(_DB, "insert into [Event] (eve_remark, eve_startdate) values (@0, @1)", "midnight", new DateTime(2024, 3, 5));
                Insert(_DB, "insert into [Event] (eve_remark, eve_startdate) values (@0, @1)", "noon", new DateTime(2024, 3, 5, 12, 0, 0));
                Insert(_DB, "insert into [Event] (eve_remark, eve_startdate) values (@0, @1)", "next", new DateTime(2024, 3, 6));

                // The half-open range keeps midnight and noon and drops both neighbours. Equality
                // with the bare date literal matches only the row at exactly midnight.
                DataTable _Day = _DB.Fill("select eve_remark, eve_startdate from [Event] where (eve_startdate >= '2024/03/05' and eve_startdate < '2024/03/06') order by eve_startdate");
                DataTable _Equal = _DB.Fill("select eve_remark from [Event] where eve_startdate = '2024/03/05'");

                Assert.Equal(2, _Day.Rows.Count);
                Assert.Equal("midnight", _Day.Rows[0][0]);
                // The noon row reads back as a DateTime with its time kept.
                Assert.Equal(new DateTime(2024, 3, 5, 12, 0, 0), _Day.Rows[1]["eve_startdate"]);
                Assert.Single(_Equal.Rows);
                Assert.Equal("midnight", _Equal.Rows[0][0]);
            }

            [Fact]
            public void CreateTable_InUpgradeForm_TakesInserts()
            {
                DBController _DB = TestDb.Open();

                // A CREATE TABLE in upgrade form, with bracketed type names, IDENTITY(1,1) and
                // nvarchar(max), must run and then accept inserts.
                Assert.True(_DB.ExecuteQuery(@"CREATE TABLE [CourseTime](
	                [_auto_id] [bigint] IDENTITY(1,1) NOT NULL PRIMARY KEY,
	                [ctime_cou_auto_id] [bigint] NOT NULL,
	                [ctime_weekday] [int] NOT NULL,
	                [ctime_start_time] [datetime] NOT NULL,
	                [ctime_end_time] [datetime] NOT NULL,
	                [ctime_remark] [nvarchar](max) NOT NULL
                    )"));
                CommandInfo _First = Insert(_DB, "insert into CourseTime (ctime_cou_auto_id, ctime_weekday, ctime_start_time, ctime_end_time, ctime_remark) values (3, 1, @0, @1, @2)",
                    new DateTime(2024, 3, 5, 9, 0, 0), new DateTime(2024, 3, 5, 10, 30, 0), "");
                CommandInfo _Second = Insert(_DB, "insert into CourseTime (ctime_cou_auto_id, ctime_weekday, ctime_start_time, ctime_end_time, ctime_remark) values (3, 2, @0, @1, @2)",
                    new DateTime(2024, 3, 6, 9, 0, 0), new DateTime(2024, 3, 6, 10, 0, 0), "long text");

                DataTable _Table = _DB.Fill("select * from CourseTime order by _auto_id");
                // A new table's identity starts at 1 and steps by 1, so the two inserts get ids 1
                // and 2.
                Assert.Equal(new long[] { 1, 2 }, new long[] { _First.ResultAutoID, _Second.ResultAutoID });
                // Assert.Equal compares the boxed cell with int 2, so the [int] column must read
                // back as int, not long; the datetime keeps its minutes and nvarchar(max) its
                // text.
                Assert.Equal(2, _Table.Rows[1]["ctime_weekday"]);
                Assert.Equal(new DateTime(2024, 3, 5, 10, 30, 0), _Table.Rows[0]["ctime_end_time"]);
                Assert.Equal("long text", _Table.Rows[1]["ctime_remark"]);
                // 'LONG TEXT' matches the stored 'long text', so comparisons ignore case.
                Assert.Equal(1, _DB.ExecuteScalar<int>("select count(*) from CourseTime where ctime_remark = 'LONG TEXT'"));
            }

            [Fact]
            public void TextKeys_CompareWithoutCase()
            {
                DBController _DB = TestDb.Open();

                // The same holds for the seeded login: 'ADMIN' finds 'admin'.
                Assert.Equal(1, _DB.ExecuteScalar<int>("select count(*) from [User] where usr_login = 'ADMIN'"));
            }
        }
    }
}
