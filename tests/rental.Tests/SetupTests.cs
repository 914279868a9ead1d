/*
 * Drives the setup and report menus through their real windows and checks what the windows show
 * and what they write to the database. Each test starts the UI harness, opens SystemSetupForm or
 * MainMenu, and clicks a memdb button by its caption inside Ui.Run. That run answers the window
 * the click opens, and a callback acts on the window first. A message box raised inside a callback
 * gets a nested Ui.Run, and the captions each run returns are asserted on. Rows are seeded through
 * StartTests.Insert and read back through Common.DBController.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using memdb.controls;
using rental.Master;
using rental.Menu;
using Xunit;

namespace rental.Tests
{
    /// <summary>
    /// The report and setup menus and the setup items (membership types, course
    /// types, other settings, choice lists, staff and rights, manual backup, about).
    /// A window opened from inside a dialog callback is answered by a Ui.Run of its own, since
    /// the running one waits for the callback. Mono draws a message box's text itself, so only
    /// its caption (警告, 確認, 完成...) comes back.
    /// </summary>
    public class SetupTests
    {
        /// <summary>
        /// Delegates to StartTests.Button, a depth-first search of child controls for the first
        /// memdb button whose Caption matches; it gives null when no button matches.
        /// </summary>
        private static button Button(Control pForm, String pCaption)
        {
            return StartTests.Button(pForm, pCaption);
        }

        /// <summary>
        /// Clicks a button of the setup menu as the logged-in user sees it; pDialog acts on the
        /// window the button opens.
        /// </summary>
        private static List<String> Setup(String pCaption, Action<Form> pDialog, DialogResult pAnswer = DialogResult.OK)
        {
            // The setup form stays open until Ui.Run returns, so pDialog still sees it; disposal
            // at the end of the using block closes it. The captions Ui.Run collects are returned,
            // and pDialog may be null when only pAnswer matters.
            using (SystemSetupForm _Setup = new SystemSetupForm())
            {
                _Setup.Show();
                return Ui.Run(() => Button(_Setup, pCaption).PerformClick(), pAnswer, pDialog);
            }
        }

        /// <summary>
        /// Setting CurrentCell moves the grid's current row, which GetDataRow and the form's delete
        /// button then act on; pRow must be an existing row index.
        /// </summary>
        private static void Select(grid pGrid, int pRow)
        {
            DataGridView _View = pGrid.GetDataGridView();
            _View.CurrentCell = _View.Rows[pRow].Cells[0];
        }

        [Fact]
        public void ReportMenu_OpensFromTheMainMenu()
        {
            StartTests.EnsureEntryAssembly();
            Ui.Start();
            List<String> _Texts = null;
            MainMenu _Menu = new MainMenu();
            _Menu.Show();
            // The report menu's texts are gathered in the callback before OK answers it; the main
            // menu is then closed through Ui.Run so any window raised while closing gets answered.
            Ui.Run(() => Button(_Menu, "報表").PerformClick(), DialogResult.OK, f => _Texts = Ui.AllText(f).ToList());
            Ui.Run(() => _Menu.Close());
            Assert.Contains("報表", _Texts);
            Assert.Contains("每日收款結算報表 F2", _Texts);
            Assert.Contains("會員會藉到期報表 F6", _Texts);
        }

        [Fact]
        public void SetupMenu_OpensFromTheMainMenuWithTheUsersRights()
        {
            StartTests.EnsureEntryAssembly();
            Ui.Start();
            // amy holds only the setup and setup-membership keys, so among the rights-checked
            // buttons only 會籍資料 should be enabled, while backup, about and exit stay enabled per
            // the assertions.
            StartTests.AddUser("amy", "1", true, "setup", "setup-membership");
            using (LoginForm _Login = new LoginForm())
                Assert.True(_Login.Login("amy", "1"));
            // Rights are reloaded after the login and before MainMenu is built, because the setup
            // menu's button states are read from the logged-in user's keys.
            Common.RefreshUserSecurity();
            Dictionary<String, bool> _Enabled = null;
            MainMenu _Menu = new MainMenu();
            _Menu.Show();
            Ui.Run(() => Button(_Menu, "系統設定").PerformClick(), DialogResult.OK, f =>
                _Enabled = new[] { "會籍資料", "課堂類別資料", "其他設定", "員工管理", "人手備份", "關於我們", "退出" }.ToDictionary(c => c, c => Button(f, c).Enabled));
            Ui.Run(() => _Menu.Close());
            Assert.True(_Enabled["會籍資料"]);
            Assert.False(_Enabled["課堂類別資料"] || _Enabled["其他設定"] || _Enabled["員工管理"]);
            Assert.True(_Enabled["人手備份"] && _Enabled["關於我們"] && _Enabled["退出"]);
        }

        [Fact]
        public void Membership_AddRefusesAnEmptyName_DeleteBlockedWhileHeld()
        {
            Ui.Start();
            List<String> _Refused = null, _Blocked = null;
            int _Rows = -1;
            Setup("會籍資料", f =>
            {
                // The callback can be handed a window that holds no MembershipEdit; it returns
                // early there and only fills in the editor window.
                Ui.Run(() => Button(f, "加入").PerformClick(), DialogResult.OK, e =>
                {
                    MembershipEdit _Edit = Ui.Find<MembershipEdit>(e);
                    if (_Edit == null) return;
                    // The first save has no name and is refused with a warning box, answered by
                    // its own Ui.Run. Name, price (format n0) and months (f0) are then filled, and
                    // the second save goes through.
                    _Refused = Ui.Run(() => Button(e, "儲存").PerformClick());
                    Ui.Field<TextBox>(_Edit, "aName").Text = "月費會籍";
                    Ui.Field<numberinput>(_Edit, "aPrice").SetValue("800", "n0");
                    Ui.Field<numberinput>(_Edit, "aMonths").SetValue("1", "f0");
                    Button(e, "儲存").PerformClick();
                });
                grid _Grid = Ui.Find<grid>(f);
                _Rows = _Grid.GetDataView().Count;
                Select(_Grid, 0);
                // A CustomerMembership row pointing at the new type's _auto_id puts it in use, so
                // the following delete is expected to be refused with 警告.
                StartTests.Insert("insert into [CustomerMembership] (cme_cus_auto_id, cme_mem_auto_id) values (1, @0)", Convert.ToInt64(_Grid.GetDataRow()["_auto_id"]));
                _Blocked = Ui.Run(() => Button(f, "刪除").PerformClick());
            });
            Assert.StartsWith("警告", _Refused.Last());
            Assert.Equal(1, _Rows);
            Assert.StartsWith("警告", _Blocked.Last());
            DataRow _Row = Common.DBController.Fill("select * from Membership").Rows.Cast<DataRow>().Single();
            Assert.Equal("月費會籍", _Row["mem_name"]);
            Assert.Equal(800m, Convert.ToDecimal(_Row["mem_price"]));
            Assert.Equal(1, Convert.ToInt32(_Row["mem_months"]));
            // mem_price_level is not set by the test, so the value 1 comes from the editor's save.
            Assert.Equal(1, Convert.ToInt32(_Row["mem_price_level"]));
        }

        [Fact]
        public void CourseType_AddThenDeleteOnlyWhenNoCourseUsesIt()
        {
            Ui.Start();
            // The seeded course points at CourseType 1, the seed's 一般, so that type cannot be
            // deleted.
            StartTests.Insert("insert into [Course] (cou_code, cou_name, cou_cot_auto_id) values ('C1', 'Swim', 1)");
            List<String> _Blocked = null, _Deleted = null;
            Setup("課堂類別資料", f =>
            {
                Ui.Run(() => Button(f, "加入").PerformClick(), DialogResult.OK, e =>
                {
                    CourseTypeEdit _Edit = Ui.Find<CourseTypeEdit>(e);
                    if (_Edit == null) return;
                    Ui.Field<TextBox>(_Edit, "aName").Text = "Yoga";
                    Ui.Field<ComboBox>(_Edit, "aType").SelectedIndex = 1;
                    Button(e, "儲存").PerformClick();
                });
                grid _Grid = Ui.Find<grid>(f);
                // Yoga sorts before the seed's 一般, which the course uses.
                Select(_Grid, 1);
                _Blocked = Ui.Run(() => Button(f, "刪除").PerformClick());
                Select(_Grid, 0);
                // Deleting the unused Yoga first asks for confirmation; answering OK removes it,
                // and only 一般 is left in CourseType.
                _Deleted = Ui.Run(() => Button(f, "刪除").PerformClick(), DialogResult.OK);
            });
            Assert.StartsWith("警告", _Blocked.Last());
            Assert.StartsWith("確認", _Deleted.Last());
            Assert.Equal("一般", Common.DBController.ExecuteScalar<String>("select cot_name from CourseType"));
            Assert.Equal(0, Common.DBController.ExecuteScalar<int>("select count(*) from CourseType where cot_name = 'Yoga'"));
        }

        [Fact]
        public void OtherSettings_SaveAndLoadBack()
        {
            Ui.Start();
            String _Loaded = null;
            Setup("其他設定", f =>
            {
                // The properties set here feed the form's fields, and clicking aOk writes them to
                // the settings table; the photo limit of 7 is deliberately out of range.
                SettingsForm _Form = (SettingsForm)f;
                _Loaded = _Form.CompanyFullName;
                _Form.CompanyFullName = "Club One";
                _Form.CustomerPhotoLimit = 7;
                Ui.Field<TextBox>(_Form, "aCustomerNextNumber").Text = "10000050";
                Ui.Field<Button>(_Form, "aOk").PerformClick();
            });
            Assert.Equal("DEMO Company", _Loaded);
            Assert.Equal("Club One", Common.GetSetting("comp_name", ""));
            // The photo limit is kept between 1 and 5; the numbering changed, so it is written.
            Assert.Equal("5", Common.GetSetting("img_cust_size_limit", ""));
            Assert.Equal("10000050", Common.GetSetting("NextCustomer", ""));
            // The form is reopened and cancelled only to read what it loads back, so the save
            // above must have reached the database.
            Setup("其他設定", f => _Loaded = ((SettingsForm)f).CompanyFullName, DialogResult.Cancel);
            Assert.Equal("Club One", _Loaded);
        }

        [Fact]
        public void ChoiceLists_AddAMemberType_DeleteBlockedWhileUsed()
        {
            Ui.Start();
            List<String> _Blocked = null;
            bool _ListingOnly = false;
            Setup("選擇設定", f =>
            {
                // The window opened by this button must carry the title 選擇設定, have exactly one tab
                // page and hide aOk.
                _ListingOnly = f.Text == "選擇設定" && Ui.Field<TabControl>(f, "aTab").TabPages.Count == 1 && !Ui.Field<Button>(f, "aOk").Visible;
                // Single throws unless exactly one ListingCommand has the CustomerType list.
                // Ui.Call runs its add handler by name, and the callback skips the listing window
                // itself, which still contains the ListingCommand. In the input window it types
                // VIP and clicks OK.
                ListingCommand _Types = AllControls(f).OfType<ListingCommand>().Single(l => l.Type == ListingType.CustomerType);
                Ui.Run(() => Ui.Call(_Types, "aAdd_Click", _Types, EventArgs.Empty), DialogResult.OK, i =>
                {
                    if (Ui.Find<ListingCommand>(i) != null) return;
                    Ui.Find<TextBox>(i).Text = "VIP";
                    AllControls(i).OfType<Button>().First(b => b.Text == "OK").PerformClick();
                });
                // The customer stores the listing's GetValue(-1) as cus_type; the refused delete
                // shows that this value makes the new type count as in use.
                StartTests.Insert("insert into [Customer] (cus_code, cus_name, cus_type) values ('M1', 'Amy', @0)", _Types.GetValue(-1));
                _Blocked = Ui.Run(() => Ui.Call(_Types, "aDelete_Click", _Types, EventArgs.Empty));
            }, DialogResult.Cancel);
            Assert.True(_ListingOnly);
            Assert.StartsWith("警告", _Blocked.Last());
            Assert.Equal(1, Common.DBController.ExecuteScalar<int>(String.Format("select count(*) from Listings where lst_name = 'VIP' and lst_type = {0}", (int)ListingType.CustomerType)));
        }

        /// <summary>
        /// Lazily yields each control before its descendants, depth-first, so recursion goes as
        /// deep as the nesting. Unlike StartTests.Button, it does not stop at the first match.
        /// </summary>
        private static IEnumerable<Control> AllControls(Control pControl)
        {
            foreach (Control _Child in pControl.Controls)
            {
                yield return _Child;
                foreach (Control _Grand in AllControls(_Child)) yield return _Grand;
            }
        }

        [Fact]
        public void Staff_RefusesEmptyAndDuplicateLogin_SavesRightsTheNewUserGets()
        {
            Ui.Start();
            List<String> _Refused = new List<String>();
            // Two saves are refused: one with no login, and one with ADMIN, which clashes with the
            // existing admin regardless of case, as the lower() count shows. aCheckAll_Click then
            // ticks every right before the final save.
            Setup("員工管理", f => Ui.Run(() => Button(f, "加入").PerformClick(), DialogResult.OK, e =>
            {
                UserEdit _Edit = Ui.Find<UserEdit>(e);
                if (_Edit == null) return;
                Ui.Field<TextBox>(_Edit, "aName").Text = "Mary Chan";
                _Refused.Add(Ui.Run(() => Button(e, "儲存").PerformClick()).Last());
                Ui.Field<TextBox>(_Edit, "aLogin").Text = "ADMIN";
                _Refused.Add(Ui.Run(() => Button(e, "儲存").PerformClick()).Last());
                Ui.Field<TextBox>(_Edit, "aLogin").Text = "mary";
                Ui.Field<TextBox>(_Edit, "aPassword").Text = "pw1";
                Ui.Call(_Edit, "aCheckAll_Click", _Edit, EventArgs.Empty);
                Button(e, "儲存").PerformClick();
            }));
            Assert.Equal(2, _Refused.Count(t => t.StartsWith("警告")));
            Assert.Equal(1, Common.DBController.ExecuteScalar<int>("select count(*) from [User] where lower(usr_login) = 'admin'"));

            // Logging in as mary and refreshing security proves the ticked rights were saved under
            // her new user row.
            using (LoginForm _Login = new LoginForm())
                Assert.True(_Login.Login("mary", "pw1"));
            Common.RefreshUserSecurity();
            Assert.True(Common.CheckUserKey("setup-user"));
            Assert.True(Common.CheckUserKey("report-payment"));
        }

        /// <summary>
        /// Every key the menus and screens check has a node in 員工管理's tree, so it can be granted.
        /// </summary>
        [Fact]
        public void StaffRights_EveryKeyTheScreensCheckIsInTheTree()
        {
            // CheckedKeyList is cleared so that it holds only keys recorded by the screens opened
            // below. The flats list, opened with 更改 on a seeded contract, records the per-group
            // key flat-group-1-pay.
            RentalSideTests.Start();
            RentalSideTests.SeedContract();
            Common.CheckedKeyList.Clear();
            RentalSideTests.OpenFlats(_List => Screen.Press(_List, "更改"));
            MainMenu _Menu = new MainMenu();
            _Menu.Show();
            foreach (String _Caption in new[] { "合約管理", "支付項目", "事件資料", "總賬日記賬", "銀行/現金資料", "報表" })
                Ui.Run(() => Button(_Menu, _Caption).PerformClick(), DialogResult.Cancel);
            Ui.Run(() => _Menu.Close());
            foreach (String _Caption in new[] { "會籍資料", "課堂類別資料", "員工管理" })
                Setup(_Caption, null, DialogResult.Cancel);
            // A listing window is opened and cancelled only so that its rights checks record their
            // keys too.
            Ui.Run(() => TemplateListControl.OnShowListing(1, new Dictionary<String, String>()), DialogResult.Cancel);
            // InitSecurity builds the rights tree, and its private _NodeList, read through
            // Ui.Field, must contain every recorded key; Except leaves any key that has no node.
            UserSecurity _Security = new UserSecurity();
            _Security.InitSecurity();
            Assert.Contains("flat-group-1-pay", Common.CheckedKeyList.Keys);
            Assert.Empty(Common.CheckedKeyList.Keys.Except(Ui.Field<Dictionary<String, TreeNode>>(_Security, "_NodeList").Keys));
        }

        [Fact]
        public void ManualBackup_OnlyAfterConfirming()
        {
            StartTests.EnsureEntryAssembly();
            Ui.Start();
            // The backup folder is removed first, so an existing folder afterwards can only come
            // from this test's backup.
            String _Folder = Common.GetAppPath("backup");
            if (Directory.Exists(_Folder)) Directory.Delete(_Folder, true);
            // Cancelling the confirmation must be the only window and must create no folder; OK
            // then yields 完成 and exactly one backup file.
            Assert.StartsWith("確認", Setup("人手備份", null, DialogResult.Cancel).Single());
            Assert.False(Directory.Exists(_Folder));
            List<String> _Texts = Setup("人手備份", null, DialogResult.OK);
            Assert.StartsWith("完成", _Texts.Last());
            Assert.Single(Directory.GetFiles(_Folder));
        }

        [Fact]
        public void About_ShowsTheRegistrationState()
        {
            Ui.Start();
            // Registration is switched off and the company is stored under the company setting,
            // which the about window shows in aCompany beside the 未註冊 label.
            Common.IsRegistered = false;
            Common.SetSetting("company", "Club One");
            String _Register = null, _Company = null;
            Setup("關於我們", f =>
            {
                _Register = Ui.Field<Label>(f, "aRegister").Text;
                _Company = Ui.Field<TextBox>(f, "aCompany").Text;
            }, DialogResult.Cancel);
            Assert.Equal("未註冊", _Register);
            Assert.Equal("Club One", _Company);
        }
    }
}
