/*
 * Starts the desktop application. It registers library licenses, connects to the database server
 * (asking once for a new server address if the first attempt fails) and brings the schema up to
 * date. It then either runs a single task chosen by a command-line switch or goes through login,
 * daily fee generation, the licence check and the main menu. While the menu is open, a thread-pool
 * timer pings the logged-in user's row. On exit the collected security keys are written back and
 * the user is marked as logged out. Each schema change is probed with a query, and only a failed
 * probe runs its repair statements.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using System.Data;
using System.Diagnostics;
using System.Linq;
using System.Windows.Forms;
using IxraFen.Database;
using rental.Master;
using rental.General;

namespace rental
{
    public static class Program
    {
        /// <summary>
        /// 應用程式的主要進入點。
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            // Each of these three calls hands a key to a library, and all of them run before the
            // connection attempt below.
            memdb.main.Update("MEMDB-LICENSE-KEY");
            IxraFen.Main.Update("CORE-LICENSE-KEY");
            SeasonWorkshopDrawing.Main.Update("DRAWING-LICENSE-KEY");
            try
            {
                // The spreadsheet license is set inside try, so a failure only shows an error
                // message and startup continues.
                GemBox.Spreadsheet.SpreadsheetInfo.SetLicense("FREE-LIMITED-KEY");
                // When the free limit is reached, the handler switches the library to trial mode
                // instead of stopping. It then forwards the event to Program.FreeLimitReached so
                // other code can react.
                GemBox.Spreadsheet.SpreadsheetInfo.FreeLimitReached += (sender, e) =>
                {
                    e.FreeLimitReachedAction = GemBox.Spreadsheet.FreeLimitReachedAction.ContinueAsTrial;
                    FreeLimitReached(sender, e);
                };
            }
            catch (Exception _Exe)
            {
                Common.ShowMessage("Error: " + _Exe.Message, IxraFen.General.Message.MessageType.Error);
            }

            // If the first connection fails, memdb.updateip.GetInfo is asked for a server. An
            // empty answer ends startup. An answer starting with "err" carries an error text after
            // those three letters. Anything else is stored as the new server before one retry.
            if (!Common.InitConnection())
            {
                string _Server = memdb.updateip.GetInfo();
                if (!String.IsNullOrEmpty(_Server))
                {
                    // Example: for the answer "errtimeout", Substring(3) gives "timeout", which is
                    // shown together with Common.HDKey, and startup stops.
                    if (_Server.Length >= 3 && _Server.Substring(0, 3) == "err")
                    {
                        string _Err = _Server.Substring(3);
                        Common.ShowMessage(String.Format("沒法與伺服器連線!\r\n{0}\r\nHD:{1}", _Err, Common.HDKey), IxraFen.General.Message.MessageType.Error);
                        return;
                    }

                    // The server entry in the settings file is replaced before InitConnection is
                    // called again; a second failure ends startup.
                    memdb.main.INIFile["server"] = _Server;
                    if (!Common.InitConnection())
                    {
                        Common.ShowMessage("沒法與伺服器連線!\r\nHD:" + Common.HDKey, IxraFen.General.Message.MessageType.Error);
                        return;
                    }
                }
                else
                {
                    Common.ShowMessage("沒法與伺服器連線!\r\nHD:" + Common.HDKey, IxraFen.General.Message.MessageType.Error);
                    return;
                }
            }
            
            // Upgrade runs once a connection exists and before any form opens, so every mode below
            // sees the added tables and columns.
            Upgrade();

            try
            {
                // A failure to create the log folder is caught and ignored, so it does not stop
                // startup.
                string _LogPath = Common.GetAppPath("log");
                if (!Directory.Exists(_LogPath)) Directory.CreateDirectory(_LogPath);
            }
            catch (Exception)
            {
            }

            // Switches are checked in this order and only the first match runs. Each of these
            // modes returns without a login, so none of them starts the ping timer or calls
            // Logout.
            if (Common.CheckSystemParameter("/?") || Common.CheckSystemParameter("/help"))
            {
                Common.ShowMessage("Parameters:\r\n /gen: 顯示生成費用畫面\r\n/auto: 開始自動生成費用", IxraFen.General.Message.MessageType.Information);
                return;
            }
            else if (Common.CheckSystemParameter("/gen"))
            {
                Application.Run(new RulesGenerateForm());
                return;
            }
            else if (Common.CheckSystemParameter("/auto"))
            {
                // /auto generates fees for today's server date without a login: the form is
                // minimized, started for the single-day range and shown modally until it closes.
                using (RulesGenerateForm _RulesForm = new RulesGenerateForm())
                {
                    DateTime _Date = Common.DBController.GetSystemDateTime().Date;
                    _RulesForm.MinForm = true;
                    _RulesForm.Start(_Date, _Date, -1);
                    _RulesForm.ShowDialog();
                }

                return;
            }
            else if (Common.CheckSystemParameter("/event"))
            {
                // /event shows today's unfinished events. ShowEventFormToday returns null when
                // there are none, and then no message loop starts. The interactive branch below
                // starts this mode in a separate process.
                using (Form _Event = ShowEvent.ShowEventFormToday())
                {
                    if (_Event != null) Application.Run(_Event);
                }

                return;
            }
            else if (Common.CheckSystemParameter("/backup"))
            {
                SeasonWorkshop.backup.BackupDirect();
                return;
            }
            else if (Common.CheckSystemParameter("/cleanbackup"))
            {
                SeasonWorkshop.backup.RemoveBackup();
                return;
            }
            else
            {
                // GetStartDate is called for its side effect: on first run it saves today's server
                // date as the start date.
                DateTime _StartDate = GetStartDate();

                // IsRegistered is set before login from the saved serial. IsPasswordOk also
                // replaces Common.MaxUser with the user count read from that serial.
                Common.IsRegistered = IsPasswordOk();

                using (LoginForm _LogForm = new LoginForm())
                {
                    // Any result other than OK ends the program here, and the return skips the
                    // logout and timer cleanup at the end of this branch.
                    if (_LogForm.ShowDialog() != DialogResult.OK)
                    {
                        return;
                    }
                }

                // The rules form lives for the whole session. A generation run started by
                // AutoGenerate shows it without blocking, so it stays open alongside the main menu
                // and is disposed only when the session ends.
                using (RulesGenerateForm _RulesForm = new RulesGenerateForm())
                {
                    // Only administrators trigger the once-per-day fee generation.
                    if (Common.IsAdmin())
                    {
                        AutoGenerate(_RulesForm);
                    }
                    Common.RefreshUserSecurity();

                    // Starts the ping timer, with PingSeconds converted to milliseconds for both
                    // the first delay and the period. Example: 30 gives 30000 ms for each.
                    UserPingTimer.Change(Common.PingSeconds * 1000, Common.PingSeconds * 1000);

                    // The licence object is stored in a static property and disposed when this
                    // block ends. CheckShowForm decides between running the application and
                    // showing the registration form.
                    using (SeasonWorkshop.lic.Licence = new SeasonWorkshop.lic(true))
                    {
                        if (SeasonWorkshop.lic.Licence.CheckShowForm())
                        {
                            // Before the main menu opens, a backup is taken and a second copy of
                            // this executable is started with /event. Event alerts then appear in
                            // their own process while the menu runs in this one.
                            SeasonWorkshop.backup.Backup();
                            string _Path = Application.ExecutablePath;
                            Process.Start(_Path, "/event");
                            Application.Run(new MainMenu());
                        }
                        else
                        {
                            ShowRegister();
                        }
                    }
                }

                // After the main menu or the registration form closes, any new security keys are
                // written, then the user is marked as logged out.
                UpdateCheckedKey();

                Logout();

                if (UserPingTimer != null)
                {
                    // Passing -1 for both due time and period disables further ping callbacks.
                    UserPingTimer.Change(-1, -1);
                }
            }
        }

        /// <summary>
        /// Raised from the spreadsheet free-limit handler in Main. It starts with an empty handler,
        /// so it can be invoked without a null check even when nobody has subscribed.
        /// </summary>
        public static event EventHandler FreeLimitReached = (sender, e) => { };

        /// <summary>
        /// Created without a due time or period, so it does not fire until Main calls Change. The
        /// callback runs on a thread-pool thread and calls UserPing.
        /// </summary>
        public static System.Threading.Timer UserPingTimer = new System.Threading.Timer(data =>
        {
            UserPing();
        });

        /// <summary>
        /// Makes sure each key gathered in Common.CheckedKeyList has a row in SecurityList. Missing
        /// keys are added in sorted order with an empty name and parent -1.
        /// </summary>
        public static void UpdateCheckedKey()
        {
            List<string> _KeyList = Common.CheckedKeyList.Keys.ToList();
            _KeyList.Sort();

            foreach (string _Key in _KeyList)
            {
                string _Sql;
                int _Count;
                // Single quotes are doubled because the key is placed inside a quoted SQL literal.
                // Example: a key a'b becomes a''b, which the server reads back as a'b.
                string _SafeKey = _Key.Replace("'", "''");

                _Count = Common.DBController.ExecuteScalar<int>(String.Format("select count(_auto_id) from [SecurityList] where sec_key = '{0}'", _SafeKey));
                // A count of zero or less means the key is absent. Existing keys are left as they
                // are, so running this again adds nothing new.
                if (_Count <= 0)
                {
                    _Sql = @"INSERT INTO [SecurityList]
                                   ([sec_key]
                                   ,[sec_name]
                                   ,[sec_parent_auto_id])
                             VALUES
                                   ('{0}'
                                   ,''
                                   ,-1)";

                    Common.DBController.ExecuteQuery(String.Format(_Sql, _SafeKey));
                }
            }
        }

        /// <summary>
        /// Clears the stored IP and the signed-in flag for the current user. With no logged-in user
        /// it returns false without touching the database; otherwise it returns the result of the
        /// update.
        /// </summary>
        public static bool Logout()
        {
            bool _Result = false;
            if (Common.LoginUser != null)
            {
                _Result = Common.DBController.ExecuteQuery(String.Format("update [User] set usr_ip='', usr_isin=0 where _auto_id={0}", Common.LoginUser.ID));
            }

            return _Result;
        }

        /// <summary>
        /// Counts users whose usr_isin flag is 1, which Logout resets to 0.
        /// </summary>
        public static int GetLoginCount()
        {
            int _Count = 0;
            _Count = Common.DBController.ExecuteScalar<int>("select count(*) from [User] where usr_isin=1");

            return _Count;
        }

        /// <summary>
        /// A MaxUser of zero or less means no limit. Example: MaxUser 5 with 6 signed-in users
        /// returns true, but exactly 5 returns false, since only a count above the limit exceeds
        /// it.
        /// </summary>
        public static bool IsExceedMaxUser()
        {
            int _Count = GetLoginCount();
            if (Common.MaxUser > 0 && _Count > 0)
            {
                return _Count > Common.MaxUser;
            }

            return false;
        }

        /// <summary>
        /// Expiry is the start date plus 30 days, compared with today's server date. Example:
        /// started 29 days ago leaves 1 day and is not expired; started 30 days ago leaves 0 and is
        /// expired.
        /// </summary>
        public static bool IsDateExpired()
        {
            DateTime _ExpireDate = GetStartDate().AddDays(30);
            DateTime _Now = Common.DBController.GetSystemDateTime().Date;

            return (_ExpireDate.Subtract(_Now).Days <= 0);
        }

        /// <summary>
        /// Returns the saved start date. When the setting is missing or cannot be parsed, it saves
        /// today's server date in yyyy/MM/dd form and returns today, so the first call fixes the
        /// start date for all later ones.
        /// </summary>
        public static DateTime GetStartDate()
        {
            DateTime _Date = Common.DBController.GetSystemDateTime().Date;
            // _OldDate starts as today, so the empty-setting branch returns today. TryParse
            // overwrites it on failure as well, which is why the failure branch sets it back to
            // today.
            DateTime _OldDate = Common.DBController.GetSystemDateTime().Date;
            String _Text = Common.GetSetting("startdate", "");
            if (!String.IsNullOrEmpty(_Text))
            {
                if (DateTime.TryParse(_Text, out _OldDate))
                {
                }
                else
                {
                    Common.SetSetting("startdate", _Date.ToString("yyyy/MM/dd"));
                    _OldDate = _Date;
                }
            }
            else
            {
                Common.SetSetting("startdate", _Date.ToString("yyyy/MM/dd"));
            }

            return _OldDate;
        }

        /// <summary>
        /// Shows AboutForm modally and waits until it closes.
        /// </summary>
        public static void ShowRegister()
        {
            using (AboutForm _Form = new AboutForm())
            {
                if(_Form.ShowDialog() == DialogResult.OK)
                {
                }
            }
        }

        /// <summary>
        /// Checks the saved serial. Dashes are removed first, then the serial must pass
        /// memdb.main.IsValidKey and match the key built from the saved company name, the current
        /// MaxUser and 25.
        /// </summary>
        public static bool IsPasswordOk()
        {
            bool _Result = false;
            string _Serial = Common.GetSetting("serial", "");
            _Serial = _Serial.Replace("-", "");
            string _Company = Common.GetSetting("company", "");
            if (!String.IsNullOrEmpty(_Serial) && memdb.main.IsValidKey(_Serial))
            {
                string _Key = memdb.main.GetKey(_Company, Common.MaxUser, 25);
                _Result = memdb.main.CompareKey(_Serial, _Key);
                // MaxUser is overwritten only after GetKey has used it, so the comparison above
                // depends on the value MaxUser held before this call. An empty or invalid serial
                // leaves MaxUser unchanged and returns false.
                Common.MaxUser = memdb.main.GetUser(_Serial);
            }

            return _Result;
        }

        /// <summary>
        /// Writes the server's current time into the user's usr_ping column. Any exception,
        /// including one from a missing login user, is caught here so the timer callback does not
        /// throw.
        /// </summary>
        public static void UserPing()
        {
            try
            {
                DateTime _Now = Common.DBController.GetSystemDateTime();

                Boolean _Result;
                // The time is formatted as yyyy/MM/dd HH:mm:ss inside a quoted literal, and the
                // user ID fills {0}.
                _Result = Common.DBController.ExecuteQuery(String.Format("update [User] set usr_ping = '{1}' where _auto_id={0}", Common.LoginUser.ID, _Now.ToString("yyyy/MM/dd HH:mm:ss"))); ;
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Runs fee generation at most once per server date. The last run date is kept in the
        /// generate_date setting, and generation starts only when that setting is empty or today is
        /// later than it.
        /// </summary>
        public static void AutoGenerate(RulesGenerateForm _RulesForm)
        {
            DateTime _Now = Common.DBController.GetSystemDateTime().Date;
            bool _IsGen = false;
            String _Text = Common.GetSetting("generate_date", "");
            string _TestDate = _Now.ToString("yyyy/MM/dd");
            if (String.IsNullOrEmpty(_Text))
            {
                _IsGen = true;
            }
            else
            {
                // Dates in yyyy/MM/dd form compare correctly as text because every part has a
                // fixed width and the largest unit comes first. A value stored yesterday compares
                // lower; a value stored today compares equal, so generation is skipped.
                if (String.Compare(_TestDate, _Text, true) > 0) _IsGen = true;
            }

            if (_IsGen)
            {
                // The date is saved before generation starts, so a second admin login on the same
                // day skips generation even if this run does not finish.
                Common.SetSetting("generate_date", _TestDate);

                // The form is set to close itself when there is nothing to generate. It is
                // minimized, its buttons are disabled, and it is shown without blocking so login
                // continues to the main menu.
                _RulesForm.CloseIfNoRecord = true;
                _RulesForm.MinForm = true;
                _RulesForm.Start(_Now, _Now, -1);
                _RulesForm.DisableButton();
                _RulesForm.Show();
            }
        }

        /// <summary>
        /// This method will be add database as needed.
        /// </summary>
        static void Upgrade()
        {

            // Steps run in order, and later ones depend on earlier ones; for example, the
            // CustomerSchedule columns are added only after the step that creates that table. Each
            // probe selects with where 1=0, which returns no rows but fails when the column or
            // table is missing. Only that failure triggers the repair statements.
            UpgradeTryCatch("select cus_login from Customer where 1=0"
                , "alter table Customer Add cus_login nvarchar(50)"
                , "update Customer set cus_login='' where cus_login is null");

            UpgradeTryCatch("select cus_password from Customer where 1=0"
                , "alter table Customer Add cus_password nvarchar(50)"
                , "update Customer set cus_password='' where cus_password is null");

            UpgradeTryCatch("select cus_barcode from Customer where 1=0"
                , "alter table Customer Add cus_barcode nvarchar(255)"
                , "update Customer set cus_barcode='' where cus_barcode is null");

            // New date columns are filled with a fixed date for existing rows, while new text and
            // number columns get empty strings, 0 or -1.
            UpgradeTryCatch("select cus_adddate from Customer where 1=0"
                , "alter table Customer Add cus_adddate datetime"
                , "update Customer set cus_adddate='2017-11-01' where cus_adddate is null");

            UpgradeTryCatch("select cus_updatedate from Customer where 1=0"
                , "alter table Customer Add cus_updatedate datetime"
                , "update Customer set cus_updatedate='2017-11-01' where cus_updatedate is null");

            UpgradeTryCatch("select pro_type_auto_id from Product where 1=0"
                , "alter table Product Add pro_type_auto_id bigint"
                , "update Product set pro_type_auto_id=-1 where pro_type_auto_id is null");

            UpgradeTryCatch("select pro_barcode from Product where 1=0"
                , "alter table Product Add pro_barcode nvarchar(255)"
                , "update Product set pro_barcode='' where pro_barcode is null");

            UpgradeTryCatch("select pro_price1 from Product where 1=0"
                , "alter table Product Add pro_price1 decimal(18, 4)"
                , "update Product set pro_price1=0 where pro_price1 is null");

            UpgradeTryCatch("select pro_price2 from Product where 1=0"
                , "alter table Product Add pro_price2 decimal(18, 4)"
                , "update Product set pro_price2=0 where pro_price2 is null");

            UpgradeTryCatch("select pro_price3 from Product where 1=0"
                , "alter table Product Add pro_price3 decimal(18, 4)"
                , "update Product set pro_price3=0 where pro_price3 is null");

            UpgradeTryCatch("select pro_price4 from Product where 1=0"
                , "alter table Product Add pro_price4 decimal(18, 4)"
                , "update Product set pro_price4=0 where pro_price4 is null");

            // A new table needs no backfill, so only one repair statement is passed.
            UpgradeTryCatch("select * from CustomerSchedule where 1=0"
                , @"CREATE TABLE [CustomerSchedule](
	                [_auto_id] [bigint] IDENTITY(1,1) NOT NULL PRIMARY KEY,
	                [csh_cou_auto_id] [bigint] NOT NULL,
	                [csh_cus_auto_id] [bigint] NOT NULL,
	                [csh_coh_auto_id] [bigint] NOT NULL,
	                [csh_date] [datetime] NOT NULL,
	                [csh_time_from] [datetime] NOT NULL,
	                [csh_time_to] [datetime] NULL,
	                [csh_count_section] [decimal](18, 4) NOT NULL,
	                [csh_remark] [nvarchar](max) NOT NULL
                    )");

            // This step cannot be probed by a failing query, so it looks for the marker row
            // upgrade_image1 in Settings. The unique index is created and the marker written only
            // when that row is absent.
            UpgradeTryCatchCount("select * from [Settings] where SET_Key='upgrade_image1'"
                , "CREATE UNIQUE INDEX [IDX_img_key_group] ON [ImageCollection] (img_key ASC, img_group ASC)"
                , "insert into [Settings] (SET_Key,SET_Value) values ('upgrade_image1','1')");

            UpgradeTryCatch("select * from InvoicePayment where 1=0"
                , @"CREATE TABLE [InvoicePayment](
	                [_auto_id] [bigint] IDENTITY(1,1) NOT NULL PRIMARY KEY,
	                [inp_inv_auto_id] [bigint] NOT NULL,
	                [inp_method_auto_id] [bigint] NOT NULL,
	                [inp_index] [int] NOT NULL,
	                [inp_amount] [decimal](18, 4) NOT NULL,
	                [inp_remark] [nvarchar](max) NOT NULL
                    )");

            UpgradeTryCatch("select * from InvoiceCommission where 1=0"
                , @"CREATE TABLE [InvoiceCommission](
	                [_auto_id] [bigint] IDENTITY(1,1) NOT NULL PRIMARY KEY,
	                [inc_inv_auto_id] [bigint] NOT NULL,
	                [inc_coh_auto_id] [bigint] NOT NULL,
	                [inc_index] [int] NOT NULL,
	                [inc_amount] [decimal](18, 4) NOT NULL,
	                [inc_remark] [nvarchar](max) NOT NULL
                    )");

            UpgradeTryCatch("select csb_coh_auto_id from CourseScheduleBooking where 1=0"
                , "alter table CourseScheduleBooking Add csb_coh_auto_id bigint"
                , "update CourseScheduleBooking set csb_coh_auto_id=-1 where csb_coh_auto_id is null");

            UpgradeTryCatch("select csh_clog_auto_id from CustomerSchedule where 1=0"
                , "alter table CustomerSchedule Add csh_clog_auto_id bigint"
                , "update CustomerSchedule set csh_clog_auto_id=-1 where csh_clog_auto_id is null");

            UpgradeTryCatch("select cou_sign from Course where 1=0"
                , "alter table Course Add cou_sign int"
                , "update Course set cou_sign=0 where cou_sign is null");

            UpgradeTryCatch("select * from CourseTime where 1=0"
                , @"CREATE TABLE [CourseTime](
	                [_auto_id] [bigint] IDENTITY(1,1) NOT NULL PRIMARY KEY,
	                [ctime_cou_auto_id] [bigint] NOT NULL,
	                [ctime_weekday] [int] NOT NULL,
	                [ctime_start_time] [datetime] NOT NULL,
	                [ctime_end_time] [datetime] NOT NULL,
	                [ctime_remark] [nvarchar](max) NOT NULL
                    )");

            UpgradeTryCatch("select cus_gender from Customer where 1=0"
                , "alter table Customer Add cus_gender int"
                , "update Customer set cus_gender=0 where cus_gender is null");

            // No default is filled for cus_dob, so existing customers keep a null birth date.
            UpgradeTryCatch("select cus_dob from Customer where 1=0"
                , "alter table Customer Add cus_dob DateTime");

            UpgradeTryCatch("select cou_location_auto_id from Course where 1=0"
                , "alter table Course Add cou_location_auto_id bigint"
                , "update Course set cou_location_auto_id=-1 where cou_location_auto_id is null");

            UpgradeTryCatch("select pro_iscoupon from Product where 1=0"
                , "alter table Product Add pro_iscoupon int"
                , "update Product set pro_iscoupon=0 where pro_iscoupon is null");

            UpgradeTryCatch("select pro_coupon_days from Product where 1=0"
                , "alter table Product Add pro_coupon_days int"
                , "update Product set pro_coupon_days=0 where pro_coupon_days is null");

            UpgradeTryCatch("select pro_coupon_count from Product where 1=0"
                , "alter table Product Add pro_coupon_count int"
                , "update Product set pro_coupon_count=0 where pro_coupon_count is null");

            UpgradeTryCatch("select cpro_iscoupon from CustomerProduct where 1=0"
                , "alter table CustomerProduct Add cpro_iscoupon int"
                , "update CustomerProduct set cpro_iscoupon=0 where cpro_iscoupon is null");

            // cpro_coupon_lastday is likewise left null for existing rows.
            UpgradeTryCatch("select cpro_coupon_lastday from CustomerProduct where 1=0"
                , "alter table CustomerProduct Add cpro_coupon_lastday datetime");

            UpgradeTryCatch("select cpro_coupon_count from CustomerProduct where 1=0"
                , "alter table CustomerProduct Add cpro_coupon_count int"
                , "update CustomerProduct set cpro_coupon_count=0 where cpro_coupon_count is null");

            UpgradeTryCatch("select cou_allowcoupon from Course where 1=0"
                , "alter table Course Add cou_allowcoupon int"
                , "update Course set cou_allowcoupon=0 where cou_allowcoupon is null");

            UpgradeTryCatch("select csh_cpro_auto_id from CustomerSchedule where 1=0"
                , "alter table CustomerSchedule Add csh_cpro_auto_id bigint"
                , "update CustomerSchedule set csh_cpro_auto_id=-1 where csh_cpro_auto_id is null");

            UpgradeTryCatch("select csh_coupon_no from CustomerSchedule where 1=0"
                , "alter table CustomerSchedule Add csh_coupon_no nvarchar(255)"
                , "update CustomerSchedule set csh_coupon_no='' where csh_coupon_no is null");

            UpgradeTryCatch("select csh_coupon_remark from CustomerSchedule where 1=0"
                , "alter table CustomerSchedule Add csh_coupon_remark nvarchar(MAX)"
                , "update CustomerSchedule set csh_coupon_remark='' where csh_coupon_remark is null");

            UpgradeTryCatch("select * from CustomerEvent where 1=0"
                , @"CREATE TABLE [CustomerEvent](
	                [_auto_id] [bigint] IDENTITY(1,1) NOT NULL PRIMARY KEY,
	                [cev_clog_auto_id] [bigint] NOT NULL,
	                [cev_cus_auto_id] [bigint] NOT NULL,
	                [cev_type_auto_id] [bigint] NOT NULL,
	                [cev_usr_auto_id] [bigint] NOT NULL,
	                [cev_status_auto_id] [bigint] NOT NULL,
	                [cev_caption] [nvarchar](1024) NOT NULL,
	                [cev_datetime] [datetime] NOT NULL,
	                [cev_rn_ref] [nvarchar](255) NOT NULL,
	                [cev_amount] [decimal](18,4) NOT NULL,
	                [cev_content] [nvarchar](max) NOT NULL,
	                [cev_solution] [nvarchar](max) NOT NULL,
	                [cev_remark] [nvarchar](max) NOT NULL
                    )");

            UpgradeTryCatch("select cev_code from CustomerEvent where 1=0"
                , "alter table CustomerEvent Add cev_code nvarchar(50)"
                , "update CustomerEvent set cev_code='' where cev_code is null");

            UpgradeTryCatch("select * from [ImageList] where 1=0"
                , @"CREATE TABLE [ImageList] (
	                                [_auto_id] bigint NOT NULL IDENTITY(1,1) PRIMARY KEY, 
                                    [img_key] nvarchar(255) NOT NULL,
	                                [img_data] varbinary(MAX) NULL

                                )");
        }
        /// <summary>
        /// Runs the probe query; an exception or a null table means the schema item is missing, and
        /// then the repair statements run in turn. Their results are not checked, so the backfill
        /// runs even if the ALTER returned false. An exception stops the remaining statements and
        /// is swallowed, so the probe fails again on the next startup.
        /// </summary>
        static void UpgradeTryCatch(string pTestSql, params string[] pUpdateSqlList)
        {
            try
            {
                DataTable _Result = Common.DBController.Fill(pTestSql);
                if (_Result == null)
                {
                    throw new Exception();
                }
            }
            catch (Exception)
            {
                try
                {
                    foreach (string _Sql in pUpdateSqlList)
                    {
                        bool _Result = Common.DBController.ExecuteQuery(_Sql);
                    }
                }
                catch (Exception)
                {
                }
            }
        }

        /// <summary>
        /// Works like UpgradeTryCatch, but the probe must also return at least one row. The repair
        /// statements stop at the first one that returns false, so the marker insert runs only
        /// after the index creation succeeds.
        /// </summary>
        static void UpgradeTryCatchCount(string pTestSql, params string[] pUpdateSqlList)
        {
            try
            {
                DataTable _Result = Common.DBController.Fill(pTestSql);
                if (_Result == null)
                {
                    throw new Exception();
                }
                if (_Result.Rows.Count <= 0)
                {
                    throw new Exception();
                }
            }
            catch (Exception)
            {
                try
                {
                    foreach (string _Sql in pUpdateSqlList)
                    {
                        bool _Result = Common.DBController.ExecuteQuery(_Sql);
                        if (!_Result)
                        {
                            break;
                        }
                    }
                }
                catch (Exception)
                {
                }
            }
        }
    }
}
