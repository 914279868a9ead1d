/*
 * Screen drives modal windows for these tests and for InvoiceTests, and MasterDataTests runs the
 * master-data listings the way the main menu opens them. Press finds a button by caption and runs
 * its click through Do. In Do a 50 ms timer watches Application.OpenForms for modal windows opened
 * by the call, records their texts into the shared Texts list, gives non-message-box windows to a
 * callback and then closes each one with a chosen DialogResult. Texts is static and is reset by
 * Open or by a test, so Saw checks everything shown since then. Each test calls Ui.Start, seeds
 * rows with Sql, works inside an Open callback and then asserts on Texts and on table counts.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using memdb.controls;
using rental.Master;
using Xunit;

namespace rental.Tests
{
    /// <summary>
    /// Presses the strip buttons of the program's list and edit windows. Each press answers the
    /// windows it opens itself, as Ui.Run does, because under Mono a timer does not tick again
    /// while its own tick (the outer dialog callback) runs; windows already open are left alone.
    /// </summary>
    internal static class Screen
    {
        /// <summary>
        /// Shared by every test: Open replaces its contents, Do adds one entry per modal window it
        /// answers, and tests clear it to narrow what Saw checks.
        /// </summary>
        public static List<String> Texts = new List<String>();

        public static void Open(Action pAction, Action<Form> pDialog)
        {
            Texts.Clear();
            // The texts Ui.Run returns for the windows it answered replace whatever an earlier
            // test left.
            Texts.AddRange(Ui.Run(pAction, DialogResult.OK, pDialog));
        }

        /// <summary>
        /// Presses the button captioned pCaption; a window it opens goes to pDialog, a message box
        /// is answered with pAnswer.
        /// </summary>
        public static void Press(Control pForm, String pCaption, Action<Form> pDialog = null, DialogResult pAnswer = DialogResult.OK)
        {
            // First throws when no button in pForm's control tree has this caption, so a wrong
            // caption fails the test at once.
            button _Button = All<button>(pForm).First(b => b.Caption == pCaption);
            Do(() => _Button.PerformClick(), pDialog, pAnswer);
        }

        /// <summary>
        /// Runs pAction (a handler that may open windows) the way Press runs a button.
        /// </summary>
        public static void Do(Action pAction, Action<Form> pDialog = null, DialogResult pAnswer = DialogResult.OK)
        {
            // Windows already open, including the one being pressed on, are marked as seen. Only
            // windows the action opens get answered; otherwise the timer would close the caller's
            // own window.
            HashSet<Form> _Seen = new HashSet<Form>(Application.OpenForms.Cast<Form>());
            // This is a WinForms timer, so it ticks on the UI thread while pAction's modal loop
            // runs. That lets windows opened inside pAction be answered before pAction returns.
            Timer _Timer = new Timer { Interval = 50 };
            _Timer.Tick += (s, e) =>
            {
                foreach (Form _Form in Application.OpenForms.Cast<Form>().ToList())
                {
                    // Skips windows that are not modal or are hidden. HashSet.Add returns false
                    // for a window already handled, so each window is recorded and answered only
                    // once, even if it is still closing on the next tick.
                    if (!_Form.Modal || !_Form.Visible || !_Seen.Add(_Form))
                        continue;
                    Texts.Add(_Form.Text + ": " + String.Join(" ", Ui.AllText(_Form)) + " " + MessageText(_Form));
                    // Message boxes are recognised by their type name and are never passed to
                    // pDialog; they get only pAnswer.
                    if (pDialog != null && !_Form.GetType().Name.StartsWith("MessageBox"))
                        pDialog(_Form);
                    // pDialog may already have closed the window, for example by pressing 選擇. Only
                    // a window that is still visible is closed with pAnswer, which also closes an
                    // edit form left open after a refused save.
                    if (_Form.Visible)
                        _Form.DialogResult = pAnswer;
                }
            };
            _Timer.Start();
            try
            {
                pAction();
            }
            finally
            {
                _Timer.Stop();
                _Timer.Dispose();
            }
        }

        /// <summary>
        /// The text of a message box, which Mono's message box draws itself instead of showing it
        /// in a child control.
        /// </summary>
        private static String MessageText(Form pForm)
        {
            System.Reflection.FieldInfo _Field = pForm.GetType().GetField("msgbox_text", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
            // GetField returns null for forms without this private field, and such forms give an
            // empty string.
            return _Field == null ? "" : Convert.ToString(_Field.GetValue(pForm));
        }

        public static void Saw(String pText)
        {
            // On failure the message lists every recorded text, separated by " | ".
            Assert.True(Texts.Any(t => t.Contains(pText)), pText + " not in: " + String.Join(" | ", Texts));
        }

        public static IEnumerable<T> All<T>(Control pControl) where T : Control
        {
            // Searches depth-first, parent before its children, so First() returns the earliest
            // match in control order.
            foreach (Control _Child in pControl.Controls)
            {
                if (_Child is T)
                    yield return (T)_Child;
                foreach (T _Found in All<T>(_Child))
                    yield return _Found;
            }
        }

        /// <summary>
        /// Focuses the row of the form's memdb grid whose pColumn reads pValue.
        /// </summary>
        public static void Focus(Control pForm, String pColumn, object pValue)
        {
            // Only the form's first memdb grid is searched. Both sides are compared as strings, so
            // a string code and a boxed number match by their text.
            DataGridView _View = All<grid>(pForm).First().GetDataGridView();
            foreach (DataGridViewRow _Row in _View.Rows)
            {
                DataRowView _Data = _Row.DataBoundItem as DataRowView;
                if (_Data != null && _Data[pColumn].ToString() == pValue.ToString())
                {
                    // Making the row's first visible cell current moves the grid's current row. A
                    // hidden cell cannot be made current, so hidden columns are skipped.
                    _View.CurrentCell = _Row.Cells.Cast<DataGridViewCell>().First(c => c.Visible);
                    return;
                }
            }
            // Reached only when no row matches, so a missing row fails loudly instead of leaving
            // another row focused.
            throw new InvalidOperationException(pColumn + " = " + pValue + " is not listed");
        }

        public static DataView Rows(Control pForm)
        {
            return All<grid>(pForm).First().GetDataView();
        }

        public static int Count(String pSql)
        {
            return Common.DBController.ExecuteScalar<int>(pSql);
        }

        public static void Sql(String pSql)
        {
            // Fails the test, showing the SQL, when ExecuteQuery returns false.
            Assert.True(Common.DBController.ExecuteQuery(pSql), pSql);
        }

        public static button Menu(String pCaption)
        {
            // A bare button with only a caption, passed as the sender the OnShowListing methods
            // receive.
            return new button { Caption = pCaption };
        }
    }

    /// <summary>
    /// Members, coaches, courses, lockers, products, the entry log and member events,
    /// opened as the main menu's buttons open them.
    /// </summary>
    public class MasterDataTests
    {
        /// <summary>
        /// Fills code, name and type into the first CustomerEdit and presses 儲存. A refused save
        /// leaves the form open, and Press then closes it with OK without storing anything.
        /// </summary>
        internal static void SaveMember(Form pForm, String pCode, String pName, long pType)
        {
            CustomerEdit _Edit = Screen.All<CustomerEdit>(pForm).First();
            Ui.Field<TextBox>(_Edit, "aCode").Text = pCode;
            Ui.Field<TextBox>(_Edit, "aCustomerName").Text = pName;
            Ui.Field<ListingCommand>(_Edit, "aCustomerType").SetValue(pType);
            Screen.Press(pForm, "儲存");
        }

        [Fact]
        public void Member_AddNeedsTypeAndNewCode_EditAndSearch()
        {
            Ui.Start();
            Screen.Open(() => CustomerEdit.OnShowListing(Screen.Menu("會員資料"), null), _List =>
            {
                Screen.Press(_List, "加入", _Edit =>
                {
                    // No web registration link is set: nothing to take over.
                    Screen.Press(_Edit, "網頁登記資料");
                    // Type -1 is refused with 請選擇會員類別！, so this member is not stored.
                    SaveMember(_Edit, "M001", "陳大文", -1);
                });
                // M001 is saved, a second M001 is refused with 會員編號已存在, and M002 is saved, leaving
                // two customers.
                Screen.Press(_List, "加入", _Edit => SaveMember(_Edit, "M001", "陳大文", 1));
                Screen.Press(_List, "加入", _Edit => SaveMember(_Edit, "M001", "李小明", 1));
                Screen.Press(_List, "加入", _Edit => SaveMember(_Edit, "M002", "李小明", 1));
                Screen.Focus(_List, "cus_code", "M001");
                // Saving the same code under a new name updates the row and is not refused as a
                // duplicate.
                Screen.Press(_List, "更改", _Edit => SaveMember(_Edit, "M001", "陳大民", 1));

                CustomerSearchPanel _Search = Screen.All<CustomerSearchPanel>(_List).First();
                _Search.CustomerName = "大民";
                // The panel itself is the sender.
                Ui.Call(_Search, "aSearch_Click", _Search, EventArgs.Empty);
                // After the search the grid holds only the member whose name contains 大民.
                Assert.Equal(new[] { "M001" }, Screen.Rows(_List).Cast<DataRowView>().Select(r => r["cus_code"].ToString()));
            });
            Screen.Saw("沒有網上會員登記資料！");
            Screen.Saw("請選擇會員類別！");
            Screen.Saw("會員編號已存在");
            Assert.Equal(2, Screen.Count("select count(*) from Customer"));
            Assert.Equal(1, Screen.Count("select count(*) from Customer where cus_code = 'M001' and cus_name = '陳大民' and cus_type = 1"));
        }

        [Fact]
        public void Member_DeleteBlockedWhileInvoiced()
        {
            Ui.Start();
            Screen.Sql("insert into Customer (cus_code, cus_name, cus_type) values ('M001', '陳大文', 1)");
            Screen.Sql("insert into Customer (cus_code, cus_name, cus_type) values ('M002', '李小明', 1)");
            // An enabled invoice for customer 1 (M001) makes that member in use.
            Screen.Sql("insert into Invoice (inv_code, inv_cus_auto_id, inv_enabled) values ('I1', 1, 1)");
            Screen.Open(() => CustomerEdit.OnShowListing(Screen.Menu("會員資料"), null), _List =>
            {
                Screen.Focus(_List, "cus_code", "M001");
                // Refused with 資料正在使用中，不能刪除！. The next press deletes M002, leaving one row.
                Screen.Press(_List, "刪除");
                Screen.Focus(_List, "cus_code", "M002");
                Screen.Press(_List, "刪除");
                Assert.Equal(1, Screen.Rows(_List).Count);
            });
            Screen.Saw("資料正在使用中，不能刪除！");
            Assert.Equal("M001", Common.DBController.ExecuteScalar<String>("select cus_code from Customer"));
        }

        [Fact]
        public void Member_PickerAddsAndReturnsNewMember()
        {
            Ui.Start();
            DataRow _Picked = null;
            // The call returns the picked row. Adding a member inside the picker returns that
            // member without pressing 選擇.
            Screen.Open(() => _Picked = CustomerEdit.OnShowSelectionListing("選擇會員"), _List =>
            {
                Screen.Press(_List, "加入", _Edit => SaveMember(_Edit, "M009", "張三", 1));
            });
            Assert.NotNull(_Picked);
            Assert.Equal("M009", _Picked["cus_code"]);
            // Type 1 comes back with its listing name joined in as lst_name.
            Assert.Equal("一般會員", _Picked["lst_name"]);
        }

        private static void SaveCoach(Form pForm, String pCode, String pName)
        {
            CoachEdit _Edit = Screen.All<CoachEdit>(pForm).First();
            Ui.Field<TextBox>(_Edit, "aCode").Text = pCode;
            Ui.Field<TextBox>(_Edit, "aName").Text = pName;
            Screen.Press(pForm, "儲存");
        }

        [Fact]
        public void Coach_AddNeedsNameAndNewCode_DeleteBlockedByCommission_Pick()
        {
            Ui.Start();
            Screen.Open(() => CoachEdit.OnShowListing(Screen.Menu("導師資料"), null), _List =>
            {
                // An empty name is refused with 請輸入名稱！, the second C01 is refused with 導師編號已存在！,
                // and C02 is saved.
                Screen.Press(_List, "加入", _Edit => SaveCoach(_Edit, "C01", ""));
                Screen.Press(_List, "加入", _Edit => SaveCoach(_Edit, "C01", "陳教練"));
                Screen.Press(_List, "加入", _Edit => SaveCoach(_Edit, "C01", "李教練"));
                Screen.Press(_List, "加入", _Edit => SaveCoach(_Edit, "C02", "李教練"));
                // A commission row naming coach 1 is enough to block deleting C01. C02 has none
                // and is deleted.
                Screen.Sql("insert into InvoiceCommission (inc_inv_auto_id, inc_coh_auto_id, inc_index, inc_amount, inc_remark) values (1, 1, 1, 100, '')");
                Screen.Focus(_List, "coh_code", "C01");
                Screen.Press(_List, "刪除");
                Screen.Focus(_List, "coh_code", "C02");
                Screen.Press(_List, "刪除");
            });
            Screen.Saw("請輸入名稱！");
            Screen.Saw("導師編號已存在！");
            Screen.Saw("資料正在使用中，不能刪除！");
            Assert.Equal("C01", Common.DBController.ExecuteScalar<String>("select coh_code from Coach"));

            DataRow _Picked = null;
            // The picker opens as a separate listing. Focusing C01 and pressing 選擇 returns that
            // row.
            Screen.Open(() => _Picked = CoachEdit.OnShowSelectionListing("選擇導師"), _List =>
            {
                Screen.Focus(_List, "coh_code", "C01");
                Screen.Press(_List, "選擇");
            });
            Assert.Equal("陳教練", _Picked["coh_name"]);
        }

        [Fact]
        public void Course_SavesWeekdayTimesAndCoaches_Schedule_DeleteBlockedWhenRegistered()
        {
            Ui.Start();
            Screen.Sql("insert into Coach (coh_code, coh_name) values ('C01', '陳教練')");
            Screen.Open(() => CourseEdit.OnShowListing(Screen.Menu("課程資料"), null), _List =>
            {
                Screen.Press(_List, "加入", _Form =>
                {
                    CourseEdit _Edit = Screen.All<CourseEdit>(_Form).First();
                    Ui.Field<TextBox>(_Edit, "aCode").Text = "Y01";
                    // The code is already filled in, so the name is the only missing field here.
                    Screen.Press(_Form, "儲存");   // no name: refused
                    Ui.Field<TextBox>(_Edit, "aName").Text = "瑜伽";
                    Ui.Field<CheckBox>(_Edit, "aWeekday1").Checked = true;
                    // The pickers are set to 19:00–20:30. The schedule check below shows that the
                    // 19:00 start is used on each Monday.
                    Ui.Field<DateTimePicker>(_Edit, "aWeekStart1").Value = new DateTime(2026, 1, 5, 19, 0, 0);
                    Ui.Field<DateTimePicker>(_Edit, "aWeekEnd1").Value = new DateTime(2026, 1, 5, 20, 30, 0);
                    // Item 0 of the coach list is the only coach, C01, seeded above.
                    Ui.Field<CheckedListBox>(_Edit, "aCoach").SetItemChecked(0, true);
                    Screen.Press(_Form, "儲存");
                });
                // The new course is listed with course type 一般 without one being chosen on the
                // form.
                Assert.Equal("一般", Screen.Rows(_List)[0]["cot_name"]);
            });
            Screen.Saw("請輸入名稱！");
            Assert.Equal(1, Screen.Count("select count(*) from Course where cou_code = 'Y01' and cou_weekday = '1'"));
            Assert.Equal(1, Screen.Count("select count(*) from CourseTime where ctime_cou_auto_id = 1 and ctime_weekday = 1"));
            Assert.Equal(1, Screen.Count("select count(*) from CourseScheduleCoach where csc_cou_auto_id = 1 and csc_coh_auto_id = 1 and csc_cos_auto_id = -1"));

            // Mondays of 2026-01-05..18, at the weekday's own time.
            List<CourseScheduleInfo> _Schedule = CourseEdit.GetCourseSchedule(new DateTime(2026, 1, 5), new DateTime(2026, 1, 18), "1", null);
            // 5 and 12 January 2026 are the Mondays in range. The 18th is a Sunday, so there is no
            // third start.
            Assert.Equal(new[] { new DateTime(2026, 1, 5, 19, 0, 0), new DateTime(2026, 1, 12, 19, 0, 0) }, _Schedule.Select(s => s.StartTime));

            // A registration for course 1 makes it in use, so the delete in the second listing is
            // refused.
            Screen.Sql("insert into CourseRegister (cor_cus_auto_id, cor_cou_auto_id) values (1, 1)");
            Screen.Open(() => CourseEdit.OnShowListing(Screen.Menu("課程資料"), null), _List =>
            {
                Screen.Focus(_List, "cou_code", "Y01");
                Screen.Press(_List, "刪除");
            });
            Screen.Saw("資料正在使用中，不能刪除！");
            Assert.Equal(1, Screen.Count("select count(*) from Course"));
        }

        [Fact]
        public void Locker_AddNeedsNewNumber_ReturnAndDisable_DeleteBlockedWhenUsed()
        {
            Ui.Start();
            Screen.Sql("insert into Customer (cus_code, cus_name, cus_type) values ('M001', '陳大文', 1)");
            Screen.Open(() => Locker.OnShowListing(Screen.Menu("儲物櫃資料"), null), _List =>
            {
                // An empty number is refused with 請輸入儲物櫃號碼！, L01 is saved, and the second L01 is
                // refused with 儲物櫃號碼已存在！.
                foreach (String _No in new[] { "", "L01", "L01" })
                    Screen.Press(_List, "加入", _Form =>
                    {
                        Ui.Field<TextBox>(Screen.All<Locker>(_Form).First(), "aNo").Text = _No;
                        Screen.Press(_Form, "儲存");
                    });
                // M001 has the locker out now.
                Screen.Sql("insert into CustomerLocker (clock_cus_auto_id, clock_locker_auto_id, clock_outdate) values (1, 1, '2026/01/05 10:00:00')");
                // ReloadData is called by reflection so that the grid shows the row inserted
                // directly into the database.
                Ui.Call(Screen.All<grid>(_List).First(), "ReloadData");
                Assert.Equal("M001", Screen.Rows(_List)[0]["cus_code"]);
                Assert.Equal(Common.GetLockerStatusCaption(LockerStatus.Occupied), Screen.Rows(_List)[0]["status_name"]);

                Screen.Focus(_List, "locker_no", "L01");
                // 退還 sets clock_indate on the open CustomerLocker row, which is checked after the
                // window closes, and the locker shows as available again.
                Screen.Press(_List, "退還");
                Assert.Equal(Common.GetLockerStatusCaption(LockerStatus.Available), Screen.Rows(_List)[0]["status_name"]);
                Screen.Focus(_List, "locker_no", "L01");
                // The toggle disables L01, giving locker_enabled = 0.
                Screen.Press(_List, "可用/停用");
                Screen.Focus(_List, "locker_no", "L01");
                // Refused even after the return, because the CustomerLocker row still references
                // the locker.
                Screen.Press(_List, "刪除");
            });
            Screen.Saw("請輸入儲物櫃號碼！");
            Screen.Saw("儲物櫃號碼已存在！");
            Screen.Saw("資料正在使用中，不能刪除！");
            Assert.Equal(1, Screen.Count("select count(*) from CustomerLocker where not clock_indate is null"));
            Assert.Equal(1, Screen.Count("select count(*) from Locker where locker_no = 'L01' and locker_enabled = 0"));
        }

        [Fact]
        public void Product_AddNeedsNameAndNewCode_DisabledProductNotPicked()
        {
            Ui.Start();
            Screen.Open(() => ProductEdit.OnShowListing(Screen.Menu("貨品資料"), null), _List =>
            {
                // An empty name is refused, P01 is saved, the second P01 is refused with 貨品編號已存在,
                // and P02 is saved.
                foreach (String[] _Item in new[] { new[] { "P01", "" }, new[] { "P01", "毛巾" }, new[] { "P01", "水" }, new[] { "P02", "水" } })
                    Screen.Press(_List, "加入", _Form =>
                    {
                        ProductEdit _Edit = Screen.All<ProductEdit>(_Form).First();
                        Ui.Field<TextBox>(_Edit, "aCode").Text = _Item[0];
                        Ui.Field<TextBox>(_Edit, "aName").Text = _Item[1];
                        Ui.Field<numberinput>(_Edit, "aPrice1").SetValue("30", "n0");
                        Screen.Press(_Form, "儲存");
                    });
                Screen.Focus(_List, "pro_code", "P02");
                // Disables P02, so the picker below does not offer it.
                Screen.Press(_List, "停用/可用");
            });
            Screen.Saw("請輸入名稱！");
            Screen.Saw("貨品編號已存在");
            Assert.Equal(1, Screen.Count("select count(*) from Product where pro_code = 'P01' and pro_name = '毛巾' and pro_price1 = 30 and pro_enabled = 1"));
            Assert.Equal(1, Screen.Count("select count(*) from Product where pro_code = 'P02' and pro_enabled = 0"));

            // A typed code that matches one enabled product is taken without the list.
            Assert.Equal("毛巾", ProductEdit.OnShowSelectionListing(1, DateTime.Today, "P01", "", "")["pro_name"]);
            DataRow _Picked = null;
            Screen.Open(() => _Picked = ProductEdit.OnShowSelectionListing(1, DateTime.Today, "P02", "", ""), _List =>
            {
                // The list opens on the typed code, among enabled products only.
                Assert.Empty(Screen.Rows(_List));
                // 關閉 closes the picker without a pick, so the call returns null.
                Screen.Press(_List, "關閉");
            });
            Assert.Null(_Picked);
        }

        [Fact]
        public void CustomerLog_ListsEntriesWithLockerAndCount()
        {
            Ui.Start();
            Screen.Sql("insert into Customer (cus_code, cus_name, cus_type) values ('M001', '陳大文', 1)");
            Screen.Sql("insert into Locker (locker_no) values ('L01')");
            // The list starts on the current month.
            DateTime _Day = DateTime.Today.AddDays(1 - DateTime.Today.Day);
            // One visit on day 1 with locker L01 and in/out times, one on day 2 without a locker,
            // and one a month earlier that falls outside the list's starting range.
            Screen.Sql(String.Format("insert into CustomerLog (clog_cus_auto_id, clog_in_datetime, clog_out_datetime, clog_locker_auto_id) values (1, '{0:yyyy/MM/dd} 09:00:00', '{0:yyyy/MM/dd} 11:00:00', 1)", _Day));
            Screen.Sql(String.Format("insert into CustomerLog (clog_cus_auto_id, clog_in_datetime) values (1, '{0:yyyy/MM/dd} 09:00:00')", _Day.AddDays(1)));
            Screen.Sql(String.Format("insert into CustomerLog (clog_cus_auto_id, clog_in_datetime) values (1, '{0:yyyy/MM/dd} 09:00:00')", _Day.AddMonths(-1)));
            Screen.Open(() => CustomerLogEdit.OnShowListing(Screen.Menu("會員出入記錄"), null), _List =>
            {
                CustomerSearchPanel _Search = Screen.All<CustomerSearchPanel>(_List).First();
                // Only the two visits of the current month are counted.
                Assert.Equal("2", _Search.TotalCount);
                DataView _Rows = Screen.Rows(_List);
                // The day-2 visit at 09:00 is first and the day-1 visit with the locker is second,
                // so the newest visit leads.
                Assert.Equal(_Day.AddDays(1).AddHours(9), Convert.ToDateTime(_Rows[0]["clog_in_datetime"]));
                Assert.Equal("L01", _Rows[1]["locker_no"]);
                Assert.Equal("陳大文", _Rows[1]["cus_name"]);
            });
        }

        private static void SaveEvent(Form pForm, String pCaption)
        {
            CustomerEventEdit _Edit = Screen.All<CustomerEventEdit>(pForm).First();
            Ui.Field<TextBox>(_Edit, "aCaption").Text = pCaption;
            Ui.Field<ListingCommand>(_Edit, "aType").SetValue(3);
            Ui.Field<ListingCommand>(_Edit, "aStatus").SetValue(4);
            Screen.Press(pForm, "儲存");
        }

        [Fact]
        public void CustomerEvent_AddNeedsCaption_NumbersFromNextCustEvent()
        {
            Ui.Start();
            Screen.Sql("insert into Listings (lst_name, lst_type, lst_index, lst_enabled) values ('投訴', 10, 0, 1)");
            Screen.Sql("insert into Listings (lst_name, lst_type, lst_index, lst_enabled) values ('處理中', 11, 0, 1)");
            Screen.Open(() => CustomerEventEdit.OnShowListing("會員事件記錄", -1, -1), _List =>
            {
                // The empty caption is refused with 請輸入標題！. The other two are saved.
                Screen.Press(_List, "加入", _Edit => SaveEvent(_Edit, ""));
                Screen.Press(_List, "加入", _Edit => SaveEvent(_Edit, "冷氣太凍"));
                Screen.Press(_List, "加入", _Edit => SaveEvent(_Edit, "失物"));
            });
            Screen.Saw("請輸入標題！");
            DataTable _Events = Common.DBController.Fill("select cev_code, cev_caption, cev_usr_auto_id from CustomerEvent order by _auto_id");
            // Two saves use counter values 10000001 and 10000002 after the EV prefix, and leave
            // 10000003 stored in NextCustEvent.
            Assert.Equal(new[] { "EV10000001", "EV10000002" }, _Events.Rows.Cast<DataRow>().Select(r => r["cev_code"].ToString()));
            // Each event is stamped with the logged-in user's ID.
            Assert.Equal(Common.LoginUser.ID, Convert.ToInt64(_Events.Rows[0]["cev_usr_auto_id"]));
            Assert.Equal("10000003", Common.DBController.ExecuteScalar<String>("select SET_Value from Settings where SET_Key = 'NextCustEvent'"));
        }
    }
}
