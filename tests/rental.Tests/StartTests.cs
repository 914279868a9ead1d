/*
 * Exercises program startup and the logged-in session: the switch handlers, fee generation,
 * events, backups, the licence, login, rights, the ping timer, the main menu and the exit path.
 * RunMain executes rental.exe's Main once in this domain on a fresh database copied beside the
 * exe, and EnsureEntryAssembly makes later tests reuse that run. Insert, AddUser and AddRule seed
 * rows through Common.DBController with positional @0, @1… parameters. Today takes its date from
 * the database clock. Tests call Program's static members and the forms directly, answer their
 * message boxes through Ui.Run and check the returned captions and the stored settings.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using IxraFen.Database;
using Xunit;

namespace rental.Tests
{
    /// <summary>
    /// Program.Main up to the login, the switch handlers (/gen, /auto, /event, /backup,
    /// /cleanbackup), the start date and serial, login, rights, ping, the licence check, the main
    /// menu and what runs after it closes. Mono draws a message box's text itself, so Ui.Run
    /// gives back only its caption (警告, 確認, 訊息...).
    /// </summary>
    public class StartTests
    {
        /// <summary>
        /// Runs rental.exe's Main in this test domain as the exe starts without a switch, on a new
        /// memdbfee.vdb3 beside it, and answers the login with Cancel. From then on the domain's
        /// entry assembly is rental.exe, which Common.GetAppPath and GetVersion read.
        /// </summary>
        internal static List<String> RunMain()
        {
            // The assembly holding Program is rental.exe. The new database from TestDb.Create
            // overwrites any memdbfee.vdb3 already beside it, so each run starts on fresh data.
            String _Exe = typeof(Program).Assembly.Location;
            File.Copy(TestDb.Create(), Path.Combine(Path.GetDirectoryName(_Exe), "memdbfee.vdb3"), true);
            // ExecuteAssembly runs Main on this thread inside Ui.Run, which answers its windows
            // with Cancel and returns their captions.
            return Ui.Run(() => AppDomain.CurrentDomain.ExecuteAssembly(_Exe), DialogResult.Cancel);
        }

        internal static void EnsureEntryAssembly()
        {
            // After the first run GetEntryAssembly is non-null, so Main is executed at most once
            // per test domain however many tests ask.
            if (Assembly.GetEntryAssembly() == null) RunMain();
        }

        internal static memdb.controls.button Button(Control pForm, String pCaption)
        {
            // Search is depth-first in Controls order, so with duplicate captions the one reached
            // first wins.
            foreach (Control _Child in pForm.Controls)
            {
                memdb.controls.button _Button = _Child as memdb.controls.button;
                if (_Button != null && _Button.Caption == pCaption) return _Button;
                _Button = Button(_Child, pCaption);
                if (_Button != null) return _Button;
            }
            return null;
        }

        internal static long Insert(String pSql, params object[] pValues)
        {
            CommandInfo _Cmd = new CommandInfo(pSql, IxraFen.Database.CommandType.ExecuteNonQuery, true);
            // The parameter type follows the value's runtime type: DateTime maps to
            // DbType.DateTime, String to DbType.String and anything else to Int64. Callers
            // therefore pass whole numbers as long, such as 0L or (long)pDay. Insert(sql, Today,
            // "x", 0L) binds @0 as DateTime, @1 as String and @2 as Int64.
            for (int i = 0; i < pValues.Length; i++)
                _Cmd.AddParameter("@" + i, pValues[i] is DateTime ? DbType.DateTime : pValues[i] is String ? DbType.String : DbType.Int64, pValues[i]);
            // The statement must succeed, and ResultAutoID is returned as the new row's id for
            // chaining, as AddUser and AddRule do.
            Assert.True(Common.DBController.Execute(_Cmd));
            return _Cmd.ResultAutoID;
        }

        internal static long AddUser(String pLogin, String pPassword, bool pEnabled, params String[] pKeys)
        {
            // @0 is used twice, so usr_name equals the login. The user starts with usr_isin 0, and
            // each key in pKeys becomes one UserSecurity row for the new id.
            long _ID = Insert("insert into [User] (usr_login, usr_password, usr_name, usr_enabled, usr_ip, usr_isin) values (@0, @1, @0, @2, '', 0)", pLogin, pPassword, pEnabled ? 1L : 0L);
            foreach (String _Key in pKeys)
                Insert("insert into [UserSecurity] (uss_usr_auto_id, uss_key) values (@0, @1)", _ID, _Key);
            return _ID;
        }

        private static DateTime Today
        {
            // The date comes from the database's system time, so date assertions follow the same
            // clock the program stores.
            get { return Common.DBController.GetSystemDateTime().Date; }
        }

        /// <summary>
        /// A flat starting on pStart with one enabled rent rule due on pDay of the month.
        /// </summary>
        private static void AddRule(int pDay, DateTime pStart)
        {
            // The account's group is 1, which the generated expenses later carry as
            // exp_grp_auto_id. The rule charges 5000 every month, and its display name holds
            // {y}/{m}, which generation expands, for example to 租金 2026/02.
            long _Account = Insert("insert into [Account] (acc_code, acc_name, acc_grp_auto_id) values ('RENT', '租金', 1)");
            long _Flat = Insert("insert into [Flat] (flat_code, flat_enabled, flat_startdate) values ('A101', 1, @0)", pStart);
            Insert("insert into [FlatRules] (flr_flat_auto_id, flr_acc_auto_id, flr_index, flr_name, flr_displayname, flr_amount, flr_day, flr_interval, flr_repeat, flr_enabled) values (@0, @1, 1, 'rent', '租金 {y}/{m}', 5000, @2, 1, 0, 1)", _Flat, _Account, (long)pDay);
        }

        private static int Count(String pSql)
        {
            // Returns the first column of the first row as an int, which suits the count(*)
            // queries here.
            return Common.DBController.ExecuteScalar<int>(pSql);
        }

        [Fact]
        public void Main_NewDatabase_UpgradesAndWaitsAtTheLogin()
        {
            // Main on a fresh copy runs its upgrade, records the start date and stops at the
            // login, which RunMain cancels.
            List<String> _Texts = RunMain();

            // A new copy is an unregistered trial from today, and the login was the only window.
            Assert.Contains("未註冊 (試用版)", _Texts.Single());
            Assert.False(Common.IsRegistered);
            Assert.Equal(Today.ToString("yyyy/MM/dd"), Common.GetSetting("startdate", ""));
            // The upgrade ran on the file beside the exe and the log folder is there.
            Assert.Equal("1", Common.GetSetting("upgrade_image1", ""));
            Assert.Equal(0, Count("select count(*) from CustomerEvent"));
            Assert.True(Directory.Exists(Common.GetAppPath("log")));
        }

        [Fact]
        public void Gen_GeneratesEachDueFeeOfTheRangeOnce()
        {
            Ui.Start();
            // A day-31 rule starts on 2026-01-15 and the range runs from 2025-12-01 to 2026-03-31.
            // December is skipped, and January 31, February 28 and March 31 are due, giving three
            // rows in date order.
            AddRule(31, new DateTime(2026, 1, 15));
            using (RulesGenerateForm _Form = new RulesGenerateForm())
            {
                Ui.Field<DateTimePicker>(_Form, "aFrom").Value = new DateTime(2025, 12, 1);
                Ui.Field<DateTimePicker>(_Form, "aTo").Value = new DateTime(2026, 3, 31);
                Ui.Call(_Form, "aStart_Click", _Form, EventArgs.Empty);
                // Nothing before the flat's start; day 31 is the last day of February.
                DataTable _Table = Common.DBController.Fill("select exp_date, exp_amount, exp_remark, exp_grp_auto_id from FlatExpense order by exp_date");
                Assert.Equal(new[] { new DateTime(2026, 1, 31), new DateTime(2026, 2, 28), new DateTime(2026, 3, 31) },
                    _Table.Rows.Cast<DataRow>().Select(r => Convert.ToDateTime(r["exp_date"])));
                Assert.Equal("租金 2026/02", _Table.Rows[1]["exp_remark"]);
                Assert.Equal(5000m, Convert.ToDecimal(_Table.Rows[1]["exp_amount"]));
                Assert.Equal(1L, Convert.ToInt64(_Table.Rows[1]["exp_grp_auto_id"]));
                Assert.Equal(3, Ui.Field<ListView>(_Form, "aResult").Items.Count);

                // A second run of the same range adds nothing.
                Ui.Call(_Form, "aStart_Click", _Form, EventArgs.Empty);
                Assert.Equal(3, Count("select count(*) from FlatExpense"));
                Assert.Contains("已生成 0 項費用", Ui.Field<Label>(_Form, "aStatus").Text);
            }
        }

        [Fact]
        public void Auto_GeneratesTodaysFeesWhenShownMinimised()
        {
            Ui.Start();
            // The rule is due on today's day of the month and starts today, so exactly one fee is
            // due.
            AddRule(Today.Day, Today);
            using (RulesGenerateForm _Form = new RulesGenerateForm())
            {
                // As Program.Main does for /auto.
                _Form.MinForm = true;
                // With MinForm set, Start only minimises the form, and no fee is written until the
                // form is shown.
                _Form.Start(Today, Today, -1);
                Assert.Equal(FormWindowState.Minimized, _Form.WindowState);
                Assert.Equal(0, Count("select count(*) from FlatExpense"));
                String _Status = null;
                // DoEvents inside the callback lets the shown form finish generating before its
                // status label is read.
                Ui.Run(() => _Form.ShowDialog(), DialogResult.OK, f => { Application.DoEvents(); _Status = Ui.Field<Label>(f, "aStatus").Text; });
                Assert.Contains("已生成 1 項費用", _Status);
            }
            Assert.Equal(Today, Convert.ToDateTime(Common.DBController.Fill("select exp_date from FlatExpense").Rows.Cast<DataRow>().Single()["exp_date"]));
        }

        [Fact]
        public void AutoGenerate_AtAdminLoginOnceADay_ClosesWhenNothingIsDue()
        {
            Ui.Start();
            using (RulesGenerateForm _Form = new RulesGenerateForm())
            {
                // AutoGenerate stamps generate_date with today and disables aStart. With nothing
                // due the form disposes itself, and the loop polls for about one second (50 × 20
                // ms).
                Program.AutoGenerate(_Form);
                Assert.Equal(Today.ToString("yyyy/MM/dd"), Common.GetSetting("generate_date", ""));
                Assert.False(Ui.Field<Button>(_Form, "aStart").Enabled);
                for (int i = 0; i < 50 && !_Form.IsDisposed; i++)
                {
                    Application.DoEvents();
                    Thread.Sleep(20);
                }
                Assert.True(_Form.IsDisposed);
            }
            // The same day a second admin login does not show the form again.
            using (RulesGenerateForm _Form = new RulesGenerateForm())
            {
                // generate_date already holds today, so this second call leaves the form hidden.
                Program.AutoGenerate(_Form);
                Assert.False(_Form.Visible);
            }
        }

        [Fact]
        public void Event_AlertsTodaysOpenEventsWithText()
        {
            Ui.Start();
            // With no events the call yields no form. Of the four inserted events only the 09:00
            // one is counted; the one without a remark, the done one and yesterday's are excluded,
            // so the title reports 1.
            Assert.Null(ShowEvent.ShowEventFormToday());
            String _Sql = "insert into [Event] (eve_type_auto_id, eve_type, eve_startdate, eve_remark, eve_forecolor, eve_backcolor, eve_done) values (-1, 1, @0, @1, -1, -1, @2)";
            Insert(_Sql, Today.AddHours(9), "收租提示", 0L);
            Insert(_Sql, Today.AddHours(10), "", 0L);
            Insert(_Sql, Today.AddHours(11), "已完成", 1L);
            Insert(_Sql, Today.AddDays(-1), "昨天", 0L);
            using (Form _Form = ShowEvent.ShowEventFormToday())
            {
                Assert.NotNull(_Form);
                Assert.Equal(Today.ToString("yyyy/MM/dd") + "，共有 1 個事件。", _Form.Text);
            }
        }

        [Fact]
        public void Backup_CopiesTheDatabaseOnceADayAndCleanKeepsTheNewestSeven()
        {
            EnsureEntryAssembly();
            Ui.Start();
            String _Folder = Common.GetAppPath("backup");
            // Deleting the folder first makes the single file after Backup the one just written.
            if (Directory.Exists(_Folder)) Directory.Delete(_Folder, true);

            // Before the menu, once a day.
            SeasonWorkshop.backup.Backup();
            Assert.Equal(Today.ToString("yyyy/MM/dd"), Common.GetSetting("backup_date", ""));
            String _Newest = Directory.GetFiles(_Folder).Single();
            // GetDatabaseInfo().Server is compared as a file path, so the copy must match the live
            // database's size.
            Assert.Equal(new FileInfo(Common.GetDatabaseInfo().Server).Length, new FileInfo(_Newest).Length);
            // Eight empty files with older date-stamped names are added. A second Backup on the
            // same day adds nothing, leaving 9 files.
            for (int i = 1; i <= 8; i++) File.WriteAllText(Path.Combine(_Folder, String.Format("2020010{0}_000000_memdbfee.vdb3", i)), "");
            SeasonWorkshop.backup.Backup();
            Assert.Equal(9, Directory.GetFiles(_Folder).Length);

            // /cleanbackup keeps the newest seven.
            SeasonWorkshop.backup.RemoveBackup();
            // Of the 9 files, RemoveBackup drops the two oldest names (20200101 and 20200102).
            // Sorting the remaining seven by name puts 20200103 first, and today's copy is kept.
            String[] _Left = Directory.GetFiles(_Folder).Select(Path.GetFileName).OrderBy(f => f).ToArray();
            Assert.Equal(7, _Left.Length);
            Assert.Equal("20200103_000000_memdbfee.vdb3", _Left[0]);
            Assert.Contains(Path.GetFileName(_Newest), _Left);
            // /backup.
            Assert.True(SeasonWorkshop.backup.BackupDirect());
        }

        [Fact]
        public void StartDateAndSerial_UnreadableDateIsToday_WrongSerialIsUnregistered()
        {
            Ui.Start();
            Common.SetSetting("startdate", "not a date");
            // An unparsable startdate is replaced by today and written back, so the trial has not
            // expired.
            Assert.Equal(Today, Program.GetStartDate());
            Assert.Equal(Today.ToString("yyyy/MM/dd"), Common.GetSetting("startdate", ""));
            Assert.False(Program.IsDateExpired());

            int _MaxUser = Common.MaxUser;
            Common.SetSetting("company", "Club One");
            Common.SetSetting("serial", "ABCDE-12345-FGHJK-LMNPQ-RSTUV");
            // A serial that fails the check leaves the copy unregistered and Common.MaxUser
            // unchanged.
            Assert.False(Program.IsPasswordOk());
            Assert.Equal(_MaxUser, Common.MaxUser);
        }

        [Fact]
        public void LoginRefusesWrongPasswordAndLetsAdminIn()
        {
            Ui.Start();
            // LoginUser is cleared so that the refused attempt can be shown to leave no user
            // logged in.
            Common.LoginUser = null;
            using (LoginForm _Form = new LoginForm())
            {
                // The wrong password raises exactly one message box. The login then succeeds as
                // ADMIN with an empty password, so the name matches regardless of case, and
                // usr_isin marks one user as in.
                var _Texts = Ui.Run(() => Assert.False(_Form.Login("admin", "x")));
                Assert.Single(_Texts);
                Assert.Null(Common.LoginUser);
                Assert.True(_Form.Login("ADMIN", ""));
            }
            Assert.True(Common.IsAdmin());
            Assert.Equal(1, Common.DBController.ExecuteScalar<int>("select count(*) from [User] where usr_isin=1"));
        }

        [Fact]
        public void Login_RefusesDisabledUserAndOneOverTheUserLimit()
        {
            Ui.Start();
            AddUser("amy", "1", true);
            AddUser("bob", "2", false);
            int _MaxUser = Common.MaxUser;
            try
            {
                using (LoginForm _Form = new LoginForm())
                {
                    Ui.Field<TextBox>(_Form, "aLogin").Text = "bob";
                    Ui.Field<TextBox>(_Form, "aPassword").Text = "2";
                    // Going through aOk_Click shows that disabled bob gets 警告 and the form's
                    // DialogResult is not set to OK.
                    Assert.StartsWith("警告", Ui.Run(() => Ui.Call(_Form, "aOk_Click", _Form, EventArgs.Empty)).Single());
                    Assert.NotEqual(DialogResult.OK, _Form.DialogResult);

                    // The admin is in; with a limit of one user amy is refused and stays out.
                    Common.MaxUser = 1;
                    Assert.StartsWith("警告", Ui.Run(() => Assert.False(_Form.Login("amy", "1"))).Single());
                    // The refused login must leave amy's usr_isin at 0, so a failed attempt does
                    // not use up a user slot.
                    Assert.Equal(0, Count("select usr_isin from [User] where usr_login = 'amy'"));
                    Common.MaxUser = 2;
                    Assert.True(_Form.Login("amy", "1"));
                    Assert.Equal("amy", Common.LoginUser.Login);
                }
            }
            finally
            {
                // MaxUser is static and shared with other tests, so it is restored even if an
                // assertion fails.
                Common.MaxUser = _MaxUser;
            }
        }

        [Fact]
        public void Rights_StaffHasOnlyTheirKeys_AdminAll()
        {
            Ui.Start();
            AddUser("amy", "1", true, "report");
            // The admin session is still active here, so the setup key passes before amy logs in.
            Assert.True(Common.CheckUserKey("setup"));
            using (LoginForm _Form = new LoginForm())
                Assert.True(_Form.Login("amy", "1"));
            Common.RefreshUserSecurity();
            Assert.True(Common.CheckUserKey("report"));
            Assert.False(Common.CheckUserKey("setup"));
            // CheckedKeyList records each key asked for, even when the check is refused.
            Assert.True(Common.CheckedKeyList.ContainsKey("setup"));
        }

        [Fact]
        public void Ping_TimerWritesTheTimeOfTheLoggedInUser()
        {
            Ui.Start();
            Common.DBController.ExecuteQuery("update [User] set usr_ping = null");
            // Change(0, Infinite) fires the timer once at once. The loop then polls up to 30 × 100
            // ms for the ping to appear, and the ping must lie within a minute of the database
            // clock.
            Program.UserPingTimer.Change(0, Timeout.Infinite);
            bool _Done = false;
            for (int i = 0; i < 30 && !_Done; i++)
            {
                Thread.Sleep(100);
                _Done = !Common.DBController.Fill("select usr_ping from [User] where usr_login = 'admin'").Rows[0].IsNull("usr_ping");
            }
            Assert.True(_Done);
            DateTime _Ping = Convert.ToDateTime(Common.DBController.Fill("select usr_ping from [User] where usr_login = 'admin'").Rows[0]["usr_ping"]);
            Assert.True(Math.Abs((Common.DBController.GetSystemDateTime() - _Ping).TotalMinutes) < 1);
        }

        [Fact]
        public void Licence_ExpiredTrialShowsTheRegistrationThatSavesCompanyAndSerial()
        {
            Ui.Start();
            Common.IsRegistered = false;
            // A trial started 29 days ago still passes CheckShowForm, while one started 30 days
            // ago does not.
            Common.SetSetting("startdate", Today.AddDays(-29).ToString("yyyy/MM/dd"));
            Assert.True(new SeasonWorkshop.lic(true).CheckShowForm());
            Common.SetSetting("startdate", Today.AddDays(-30).ToString("yyyy/MM/dd"));
            Assert.False(new SeasonWorkshop.lic(true).CheckShowForm());

            List<String> _Saved = null;
            List<String> _Texts = Ui.Run(Program.ShowRegister, DialogResult.OK, f =>
            {
                // The company is typed with surrounding spaces and saved trimmed. The short serial
                // is stored but still fails IsPasswordOk.
                Ui.Field<TextBox>(f, "aCompany").Text = " Club One ";
                Ui.Field<TextBox>(f, "aSerial").Text = "ABCDE-12345";
                _Saved = Ui.Run(() => Ui.Call(f, "aSave_Click", f, EventArgs.Empty));
            });
            Assert.Contains("未註冊", _Texts[0]);
            Assert.Contains(_Saved, t => t.StartsWith("訊息"));
            Assert.Equal("Club One", Common.GetSetting("company", ""));
            Assert.Equal("Club One", new SeasonWorkshop.lic(true).Company);
            Assert.False(Program.IsPasswordOk());
        }

        [Fact]
        public void MainMenu_ButtonsFollowTheUsersRights()
        {
            EnsureEntryAssembly();
            Ui.Start();
            AddUser("amy", "1", true, "report");
            using (MainMenu _Menu = new MainMenu())
            {
                // The admin is logged in here, so the title shows the admin's name and 系統設定 is
                // enabled.
                Assert.Contains(" - " + Common.LoginUser.Name + " - Database - v", _Menu.Text);
                Assert.True(Button(_Menu, "系統設定").Enabled);
            }
            using (LoginForm _Form = new LoginForm())
                Assert.True(_Form.Login("amy", "1"));
            Common.RefreshUserSecurity();
            // After amy's login only her report key applies, so 系統設定 and 報到管理 are disabled while
            // 報表 and 退出 stay enabled.
            using (MainMenu _Menu = new MainMenu())
            {
                Assert.True(Button(_Menu, "報表").Enabled);
                Assert.False(Button(_Menu, "系統設定").Enabled);
                Assert.False(Button(_Menu, "報到管理").Enabled);
                Assert.True(Button(_Menu, "退出").Enabled);
            }
        }

        [Fact]
        public void Exit_AsksFirst_ThenCheckedKeysAreRecordedAndTheUserLoggedOut()
        {
            EnsureEntryAssembly();
            Ui.Start();
            MainMenu _Menu = new MainMenu();
            _Menu.Show();
            // The exit click asks first; Cancel keeps the menu visible, and OK hides it.
            Assert.StartsWith("確認", Ui.Run(() => Button(_Menu, "退出").PerformClick(), DialogResult.Cancel).Single());
            Assert.True(_Menu.Visible);
            Ui.Run(() => Button(_Menu, "退出").PerformClick(), DialogResult.OK);
            Assert.False(_Menu.Visible);

            // What Program.Main runs after the menu.
            Program.UpdateCheckedKey();
            // A second UpdateCheckedKey must not add a duplicate: exactly one row for
            // setup-checkinout under parent -1 remains.
            Program.UpdateCheckedKey();
            Assert.Equal(1, Count("select count(*) from SecurityList where sec_key = 'setup-checkinout' and sec_parent_auto_id = -1"));
            // Logout returns true and clears usr_isin, so no user is left marked as in.
            Assert.True(Program.Logout());
            Assert.Equal(0, Count("select count(*) from [User] where usr_isin = 1"));
        }
    }
}
