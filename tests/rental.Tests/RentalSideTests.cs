/*
 * Drives the property-rental screens end to end against a fresh database. Start sets the entry
 * assembly, starts the database and inserts the reference rows; SeedContract adds a rented unit
 * where a test needs one. Each test opens a listing or form, fills its controls and presses its
 * buttons. It then checks the messages that appeared and the rows that were written, using SQL
 * counts. Ids used in later SQL and in control values follow the insertion order in that fresh
 * database, so the seed inserts must keep their order. NoPrint answers the boxes a save opens, so
 * nothing goes to a printer.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using memdb.controls;
using rental.Master;
using Xunit;

namespace rental.Tests
{
    /// <summary>
    /// The property-rental side as the main menu opens it: 物業資料, 合約管理, 支付項目, 事件資料,
    /// 總賬日記賬, 銀行/現金資料 and 租約平面圖.
    /// </summary>
    public class RentalSideTests
    {
        /// <summary>
        /// What the choice lists and system setup hold before a flat can be saved: a building, a
        /// sales type, a bank (Listings 4) with its account, an owner, four accounts (bank, rent
        /// income, mortgage, interest), the items 租金 (group 一般) and 雜費 (group 保證金), the
        /// mortgage account settings and a floor plan 一樓.
        /// </summary>
        internal static void Seed()
        {
            // The building gets id 1, which the floor plan row below, FillFlat's area box and
            // later updates refer to.
            Screen.Sql("insert into Building (blg_name, blg_enabled) values ('海景大廈', 1)");
            Screen.Sql("insert into Listings (lst_name, lst_type, lst_enabled) values ('出租', 2, 1)");
            // With the rows already in Listings, this is row 4, the id that ListingsBank,
            // FillFlat's bank box and the mortgage counts use. The sales type just above is row 3.
            Screen.Sql("insert into Listings (lst_name, lst_type, lst_enabled) values ('匯豐', 5, 1)");
            Screen.Sql("insert into Owner (own_name) values ('李業主')");
            // Chart-of-account ids follow insertion order: 1 bank, 2 rent income, 3 mortgage, 4
            // interest. The Settings rows, the journal tests and the bank form rely on these
            // numbers.
            Screen.Sql("insert into ChartOfAccount (coa_code, coa_name, coa_kind) values ('1000', '銀行', 1)");
            Screen.Sql("insert into ChartOfAccount (coa_code, coa_name, coa_kind) values ('4000', '租金收入', 4)");
            Screen.Sql("insert into ChartOfAccount (coa_code, coa_name, coa_kind) values ('2000', '按揭', 2)");
            Screen.Sql("insert into ChartOfAccount (coa_code, coa_name, coa_kind) values ('5000', '按揭利息', 5)");
            // Links bank listing 4 to its account number and to chart account 1.
            Screen.Sql("insert into ListingsBank (lst_auto_id, lst_bank_account, lst_coa_auto_id) values (4, '123-456', 1)");
            // Account 1 is in group 1 and account 2 in group 2, and both post to chart account 2.
            // Group 2 is the one the expense and invoice tests work in.
            Screen.Sql("insert into Account (acc_code, acc_name, acc_grp_auto_id, acc_coa_auto_id) values ('R', '租金', 1, 2)");
            Screen.Sql("insert into Account (acc_code, acc_name, acc_grp_auto_id, acc_coa_auto_id) values ('M', '雜費', 2, 2)");
            // The two mortgage settings name chart accounts 3 and 4 as text. The mortgage test
            // expects its payments to be booked on account 3.
            Screen.Sql("insert into Settings (SET_Key, SET_Value) values ('coa_mortgage', '3')");
            Screen.Sql("insert into Settings (SET_Key, SET_Value) values ('coa_mortgage_int', '4')");
            // Floor plan 1 ties building 1 to owner 1. SeedContract's unit and every floor-plan
            // contract call below use it.
            Screen.Sql("insert into FloorPlan (flr_caption, flr_blg_auto_id, flr_own_auto_id, flr_enabled) values ('一樓', 1, 1, 1)");
        }

        /// <summary>
        /// The entry assembly (rental.exe, for Common.GetAppPath), a fresh database and the seed.
        /// </summary>
        internal static void Start()
        {
            StartTests.EnsureEntryAssembly();
            Ui.Start();
            Seed();
        }

        /// <summary>
        /// A rented unit A1 of the floor plan, as a saved contract leaves it.
        /// </summary>
        internal static void SeedContract()
        {
            Screen.Sql("insert into Customer (cus_code, cus_name, cus_type) values ('T01', '張租客', 1)");
            // The flat gets id 1, on floor plan 1 and rented to customer 1 (T01), with contract
            // C0001 running through 2027. Later SQL such as exp_flat_auto_id = 1 refers to this
            // row.
            Screen.Sql("insert into Flat (flat_code, flat_contract, flat_flr_auto_id, flat_cus_auto_id, flat_type, flat_enabled, flat_startdate, flat_enddate) values ('A1', 'C0001', 1, 1, 1, 1, '2027-01-01', '2027-12-31')");
        }

        /// <summary>
        /// Runs pAction; a message box whose text holds 列印 (a print that would reach the
        /// printer) is answered No, every other window OK.
        /// </summary>
        private static void NoPrint(Action pAction)
        {
            // The forms already open before pAction runs go into the set first, so only windows
            // that the action opens are answered.
            System.Collections.Generic.HashSet<Form> _Seen = new System.Collections.Generic.HashSet<Form>(Application.OpenForms.Cast<Form>());
            // A Windows Forms timer ticks on the UI thread, so it still fires while a modal box
            // opened by pAction is pumping messages.
            Timer _Timer = new Timer { Interval = 50 };
            _Timer.Tick += (s, e) =>
            {
                foreach (Form _Form in Application.OpenForms.Cast<Form>().ToList())
                {
                    // Only visible modal windows are answered. Add returns false for a form
                    // already handled, so each box is answered once even if it stays open over
                    // several ticks.
                    if (!_Form.Modal || !_Form.Visible || !_Seen.Add(_Form))
                        continue;
                    // The box text is read by reflection from a private msgbox_text field. A
                    // window without that field yields null, which Convert.ToString turns into an
                    // empty string, so that window gets OK.
                    object _Text = _Form.GetType().GetField("msgbox_text", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)?.GetValue(_Form);
                    // Caption and text are recorded so the test can check the messages afterwards.
                    Screen.Texts.Add(_Form.Text + ": " + _Text);
                    _Form.DialogResult = Convert.ToString(_Text).Contains("列印") ? DialogResult.No : DialogResult.OK;
                }
            };
            _Timer.Start();
            // The timer is stopped and disposed even when pAction throws, so it cannot answer the
            // boxes of a later test.
            try { pAction(); }
            finally { _Timer.Stop(); _Timer.Dispose(); }
        }

        private static ButtonClickArgs Args(object pArgs = null)
        {
            // Click arguments with pArgs in the sixth slot and null in every other slot. Tests use
            // them to open listings and forms without a menu form behind them.
            return new ButtonClickArgs(null, null, null, null, null, pArgs, null);
        }

        internal static void OpenFlats(Action<Form> pDialog)
        {
            // Opens the flats listing in its Flat kind; pDialog then works on the listing window.
            Screen.Open(() => FlatEdit.OnShowListing(Screen.Menu("物業資料"), Args(), EventType.Flat), pDialog);
        }

        /// <summary>
        /// Fills the flat form: code, tenant, building, sales type, owner, a monthly rent rule and
        /// a mortgage with the bank.
        /// </summary>
        internal static void FillFlat(Form pForm, String pCode)
        {
            // The first FlatEdit inside the dialog owns the private fields set below.
            FlatEdit _Edit = Screen.All<FlatEdit>(pForm).First();
            Ui.Field<TextBox>(_Edit, "aCode").Text = pCode;
            Ui.Field<TextBox>(_Edit, "aCustomerName").Text = "張租客";
            // The ids here and below (area 1, sales type 3, owner 1, bank 4) are rows that Seed
            // created.
            Ui.Field<ComboBox>(_Edit, "aArea").SelectedValue = 1L;
            Ui.Field<ListingCommand>(_Edit, "aSalesType").SetValue(3);
            Ui.Field<ComboBox>(_Edit, "aOwner").SelectedValue = 1L;
            // Rules and costs go straight into the tables behind their grids. The rule is 8000 on
            // account 1 with day 1 and interval 1; the cost is 200 on account 2, dated today.
            DataTable _Rules = Ui.Field<RulesGridControl>(_Edit, "aRules").GetDataSource().Table;
            DataRow _Rule = _Rules.NewRow();
            _Rule["flr_acc_auto_id"] = 1; _Rule["flr_name"] = "月租"; _Rule["flr_amount"] = 8000;
            _Rule["flr_day"] = 1; _Rule["flr_interval"] = 1; _Rule["flr_repeat"] = 0; _Rule["flr_enabled"] = 1;
            _Rules.Rows.Add(_Rule);
            DataTable _Costs = Ui.Field<CostGridControl>(_Edit, "aCost").GetDataSource().Table;
            DataRow _Cost = _Costs.NewRow();
            _Cost["exp_acc_auto_id"] = 2; _Cost["exp_date"] = DateTime.Today; _Cost["exp_cost"] = 200m; _Cost["exp_remark"] = "維修";
            _Costs.Rows.Add(_Cost);
            Ui.Field<ListingCommand>(_Edit, "aBank").SetValue(4);
            // A loan of 12000 over 12 periods at 6: the inputs the mortgage test checks against
            // its instalments.
            Ui.Field<numberinput>(_Edit, "aMortgageLoan").SetValue("12000", "f2");
            Ui.Field<numberinput>(_Edit, "aMortgagePeriod").SetValue("12", "f0");
            Ui.Field<numberinput>(_Edit, "aMortgageInterest").SetValue("6", "f2");
        }

        [Fact]
        public void Flat_AddNeedsCodeAndNewCode_SavesRulesAndMortgage_EditDelete()
        {
            Start();
            OpenFlats(_List =>
            {
                Screen.Press(_List, "加入", _Form =>
                {
                    // Saving with no code brings up 請輸入物業號！ and keeps the form open for the fill
                    // and the real save.
                    Screen.Press(_Form, "儲存");                   // no code yet
                    FillFlat(_Form, "A101");
                    Screen.Press(_Form, "儲存");
                });
                // A second flat with the same code is refused with 物業號已存在！, so 關閉 closes that form
                // unsaved and the listing keeps one row.
                Screen.Press(_List, "加入", _Form => { FillFlat(_Form, "A101"); Screen.Press(_Form, "儲存"); Screen.Press(_Form, "關閉"); });
                Assert.Equal(1, Screen.Rows(_List).Count);
                // Focus selects the listing row whose flat_code is A101, so the 更改 and 刪除 presses
                // act on it.
                Screen.Focus(_List, "flat_code", "A101");
                Screen.Press(_List, "更改", _Form =>
                {
                    // Once a contract number is entered and saved, the listing shows the flat as
                    // 已租.
                    Ui.Field<TextBox>(Screen.All<FlatEdit>(_Form).First(), "aContract").Text = "C-01";
                    Screen.Press(_Form, "儲存");
                });
                Assert.Equal("已租", Screen.Rows(_List)[0]["status"]);
                // The second save updates the cost it wrote the first time.
                Assert.Equal(1, Screen.Count("select count(*) from FlatExpense where exp_type = 2 and exp_cost = 200 and exp_flat_auto_id = 1"));
                // Deleting the flat must also remove its rules and costs, as the three zero counts
                // after the listing closes confirm.
                Screen.Press(_List, "刪除");
            });
            Screen.Saw("請輸入物業號！");
            Screen.Saw("物業號已存在！");
            Assert.Equal(0, Screen.Count("select count(*) from Flat"));
            Assert.Equal(0, Screen.Count("select count(*) from FlatRules"));
            Assert.Equal(0, Screen.Count("select count(*) from FlatExpense"));
        }

        /// <summary>
        /// A cost added with the 維修費用 tab's 加入 button (account 雜費, the only one listed in the
        /// "maintenance" setting and so the only one its box offers, with none picked on the new row)
        /// shows again when the flat is reopened; 刪除 and save remove it.
        /// </summary>
        [Fact]
        public void Flat_CostAddedWithTheButton_ShowsAgain_DeletedWithTheButton()
        {
            Start();
            SeedContract();
            // Gives the seeded flat the building and sales type rows from Seed.
            Screen.Sql("update Flat set flat_blg_auto_id = 1, flat_lst_auto_id = 3");
            // The maintenance setting holds account id 2 (雜費), the one account the cost box is
            // then expected to list.
            Screen.Sql("insert into Settings (SET_Key, SET_Value) values ('maintenance', '2')");
            Func<Form, CostGridControl> _Costs = f => Ui.Field<CostGridControl>(Screen.All<FlatEdit>(f).First(), "aCost");
            OpenFlats(_List =>
            {
                Screen.Press(_List, "更改", _Form =>
                {
                    // The private click handler is called directly to add an empty row to the cost
                    // grid.
                    Ui.Call(_Costs(_Form), "aAdd_Click", null, EventArgs.Empty);
                    DataGridView _Grid = Ui.Field<DataGridView>(_Costs(_Form), "aGrid");
                    ComboBox _Box = Ui.Field<ComboBox>(_Costs(_Form), "aAccountBox");
                    // With the fourth cell of the new row current, the account box lists only 雜費
                    // and has nothing selected (index -1).
                    _Grid.CurrentCell = _Grid.Rows[0].Cells[3];
                    Assert.Equal(new[] { "雜費" }, ((DataTable)_Box.DataSource).Rows.Cast<DataRow>().Select(r => (string)r["acc_name"]));
                    Assert.Equal(-1, _Box.SelectedIndex);
                    DataRowView _Cost = _Costs(_Form).GetDataSource()[0];
                    // Account 2, an amount of 350 and a description are set on the row's view
                    // before the save.
                    _Cost["exp_acc_auto_id"] = 2L; _Cost["exp_amount"] = 350m; _Cost["exp_description"] = "換水喉";
                    Screen.Press(_Form, "儲存");
                });
                Screen.Press(_List, "更改", _Form =>
                {
                    // Reopening the flat shows exactly one cost, with the description that was
                    // saved.
                    Assert.Equal("換水喉", _Costs(_Form).GetDataSource().Cast<DataRowView>().Single()["exp_description"]);
                    DataGridView _Grid = Ui.Field<DataGridView>(_Costs(_Form), "aGrid");
                    // With a cell of the row current, the delete handler removes it from the grid;
                    // the save then deletes it from FlatExpense.
                    _Grid.CurrentCell = _Grid.Rows[0].Cells[1];
                    Ui.Call(_Costs(_Form), "aDelete_Click", null, EventArgs.Empty);
                    Screen.Press(_Form, "儲存");
                });
            });
            Assert.Equal(0, Screen.Count("select count(*) from FlatExpense"));
        }

        /// <summary>
        /// The car-space kind of the same screen (no menu button opens it; the caption is only
        /// the window title).
        /// </summary>
        [Fact]
        public void CarSpace_ContractAddedInTheGrid_SavedWithItsRenter()
        {
            Start();
            // The Car kind opens the same listing; 車位資料 only gives the window its title.
            Screen.Open(() => FlatEdit.OnShowListing(Screen.Menu("車位資料"), Args(), EventType.Car), _List =>
                Screen.Press(_List, "加入", _Form =>
                {
                    FlatEdit _Edit = Screen.All<FlatEdit>(_Form).First();
                    Screen.Press(_Form, "儲存");                   // no plate yet
                    // The plate goes in aCode2; before this, the first save brought up 請輸入車牌！.
                    Ui.Field<TextBox>(_Edit, "aCode2").Text = "AB1234";
                    // Adding a contract opens a dialog in which the renter, driver and dates are
                    // set and saved before the car space itself is saved.
                    Screen.Do(() => Ui.Call(_Edit, "aAddContract_Click", null, EventArgs.Empty), _Dialog =>
                    {
                        FlatCarContractEdit _Contract = Screen.All<FlatCarContractEdit>(_Dialog).First();
                        _Contract.RentName = "陳司機";
                        _Contract.Driver = "陳大文";
                        _Contract.StartDate = new DateTime(2027, 1, 1);
                        _Contract.EndDate = new DateTime(2027, 12, 31);
                        Screen.Press(_Dialog, "儲存");
                    });
                    Screen.Press(_Form, "儲存");
                }));
            Screen.Saw("請輸入車牌！");
            // Expects exactly one contract joined to the plate's flat of type 2 and to a customer
            // named as the renter, with the driver stored and the end date compared as full
            // date-time text.
            Assert.Equal(1, Screen.Count("select count(*) from FlatCarContract inner join Flat on Flat._auto_id = fcc_flat_auto_id inner join Customer on Customer._auto_id = fcc_cus_auto_id where flat_code = 'AB1234' and flat_type = 2 and cus_name = '陳司機' and fcc_driver = '陳大文' and fcc_enddate = '2027-12-31 00:00:00'"));
        }

        [Fact]
        public void Mortgage_GeneratesMonthlyInstalmentsThatRepayTheLoan()
        {
            Start();
            OpenFlats(_List =>
            {
                Screen.Press(_List, "加入", _Form => { FillFlat(_Form, "A101"); Screen.Press(_Form, "儲存"); });
                Screen.Focus(_List, "flat_code", "A101");
                // The generate handler is called on the mortgage window opened for the focused
                // flat.
                Screen.Press(_List, "按揭資料", _Form => Screen.Do(() => Ui.Call(_Form, "aGenerate_Click", null, EventArgs.Empty)));
                // The flat's 付款記錄 tab lists the instalments, none paid.
                Screen.Press(_List, "更改", _Form =>
                {
                    // The payment grid inside the flat's form is read through its DataView; twelve
                    // rows, none paid.
                    DataView _Payments = (DataView)Screen.All<DataGridView>(Ui.Field<PaymentGridControl>(Screen.All<FlatEdit>(_Form).First(), "aPaymentGrid")).First().DataSource;
                    Assert.Equal(12, _Payments.Count);
                    Assert.All(_Payments.Cast<DataRowView>(), r => Assert.False((bool)r["paid"]));
                });
            });
            // 12000 at 6% over 12 months: 12 instalments of 1032.80 whose principal parts repay the loan.
            Assert.Equal(1, Screen.Count("select count(*) from FlatMortgage where mor_bank_auto_id = 4 and mor_price = 12000"));
            // Each of the 12 payments is booked on chart account 3 and bank 4, the ids given by
            // the mortgage setting and the bank seed.
            Assert.Equal(12, Screen.Count("select count(*) from FlatPayment where flp_coa_auto_id = 3 and flp_bank_auto_id = 4"));
            // The principal parts add up to the loan only after rounding, so the sum is rounded to
            // a whole number before the comparison.
            Assert.Equal(12000m, Math.Round(Common.DBController.ExecuteScalar<decimal>("select sum(flp_amount) from FlatPayment"), 0));
            // flp_total holds each whole instalment: 12 × 1032.80 = 12393.60.
            Assert.Equal(12 * 1032.80m, Common.DBController.ExecuteScalar<decimal>("select sum(flp_total) from FlatPayment"));
            // 1032.80 matches the level payment 12000 × 0.005 / (1 − 1.005^−12) ≈ 1032.797 at 0.5%
            // a month, rounded to cents. Amount of a Mortgage built from the same rate, term and
            // loan must equal it.
            Mortgage _Mortgage = new Mortgage(0.06, 12, 12000, 2);
            Assert.Equal(1032.80, _Mortgage.Amount);
        }

        [Fact]
        public void Contract_SavedFromFloorPlan_GeneratesMonthlyRent_StopRentDropsLaterMonths()
        {
            Start();
            // The contract starts on 1 January of next year, so all its months lie after today.
            DateTime _Start = new DateTime(DateTime.Today.Year + 1, 1, 1);
            Screen.Open(() => FloorPlanContractEdit.ShowEditForm(1, "A1", -1, _Start, -1), _Form =>
            {
                FloorPlanContractEdit _Edit = Screen.All<FloorPlanContractEdit>(_Form).First();
                CustomerEdit _Customer = Ui.Field<CustomerEdit>(_Edit, "aCustomer");
                Ui.Field<TextBox>(_Customer, "aCode").Text = "T01";
                Ui.Field<TextBox>(_Customer, "aCustomerName").Text = "張租客";
                Ui.Field<ListingCommand>(_Customer, "aCustomerType").SetValue(1);
                // Paid type 2 is checked again in the Flat row after the second save.
                Ui.Field<ComboBox>(_Edit, "aPaidType").SelectedValue = 2L;
                Ui.Field<DateTimePicker>(_Edit, "aStartDate").Value = _Start;
                // The end date is the day before a year later, 31 December, which gives twelve
                // monthly rents.
                Ui.Field<DateTimePicker>(_Edit, "aEndDate").Value = _Start.AddYears(1).AddDays(-1);
                Ui.Field<numberinput>(_Edit, "aRent").SetValue("1000", "n0");
                Ui.Field<numberinput>(_Edit, "aDeposit").SetValue("2000", "n0");
                // Saving may ask whether to print; NoPrint answers that box No, so nothing reaches
                // a printer.
                NoPrint(() => Screen.All<button>(_Form).First(b => b.Caption == "儲存").PerformClick());
            });
            // Twelve rent rows of 1000 for flat 1, and 13 rows in all, so exactly one row is of
            // another kind.
            Assert.Equal(12, Screen.Count("select count(*) from FloorPlanExpense where flx_flat_auto_id = 1 and flx_type = 1 and flx_price = 1000"));
            Assert.Equal(13, Screen.Count("select count(*) from FloorPlanExpense"));
            // The contract creates unit A1 as a Flat row on floor plan 1.
            Assert.Equal(1, Screen.Count("select count(*) from Flat where flat_code = 'A1' and flat_flr_auto_id = 1"));
            // The saved contract opens again with its paid type and saves.
            Screen.Open(() => FloorPlanContractEdit.ShowEditForm(1, "A1", -1, _Start, -1), _Form =>
            {
                Ui.Field<TextBox>(Screen.All<FloorPlanContractEdit>(_Form).First(), "aRemark").Text = "續租";
                NoPrint(() => Screen.All<button>(_Form).First(b => b.Caption == "儲存").PerformClick());
            });
            Assert.Equal(1, Screen.Count("select count(*) from Flat where flat_remark = '續租' and flat_paidtype = 2"));
            // Stopping the rent from 31 March (the start plus three months, less a day) leaves
            // only the January, February and March rent rows. The date is also entered in the
            // dialog that the call opens.
            Screen.Do(() => FloorPlanContractEdit.StopRent(_Start.AddMonths(3).AddDays(-1), 1), _Form => ((DateRangeForm)_Form).StartDate = _Start.AddMonths(3).AddDays(-1));
            Assert.Equal(3, Screen.Count("select count(*) from FloorPlanExpense where flx_type = 1"));
        }

        [Fact]
        public void Expense_AddedToAContract_EditedAndDeleted()
        {
            Start();
            SeedContract();
            // The 2 passed here matches exp_grp_auto_id = 2 in the check after the edit.
            InvoiceEdit.InvoiceArgs _Args = new InvoiceEdit.InvoiceArgs("", 2, -1, true, ExpenseType.Normal);
            Screen.Open(() => ExpenseEdit.OnShowListing(Screen.Menu("支付項目"), Args(_Args), EventType.Flat), _List =>
            {
                Screen.Press(_List, "加入", _Form =>
                {
                    if (_Form.Text == "租約列表") return;           // the contract list is answered with its first row
                    ExpenseEdit _Edit = Screen.All<ExpenseEdit>(_Form).First();
                    // Account 2, a name and an amount of 300 are all this save needs; the box
                    // 應收費用已儲存。 follows.
                    Ui.Field<ComboBox>(_Edit, "aAccount").SelectedValue = 2L;
                    Ui.Field<TextBox>(_Edit, "aName").Text = "冷氣費";
                    Ui.Field<numberinput>(_Edit, "aAmount").SetValue("300", "n2");
                    Screen.Press(_Form, "儲存");
                });
                Assert.Equal(1, Screen.Rows(_List).Count);
                Screen.Press(_List, "更改", _Form =>
                {
                    // Changing the amount to 350 updates the same row, as the query below
                    // confirms.
                    Ui.Field<numberinput>(Screen.All<ExpenseEdit>(_Form).First(), "aAmount").SetValue("350", "n2");
                    Screen.Press(_Form, "儲存");
                });
                Assert.Equal(350m, Common.DBController.ExecuteScalar<decimal>("select exp_amount from FlatExpense where exp_flat_auto_id = 1 and exp_grp_auto_id = 2"));
                // Once paid on an invoice it can be neither changed nor deleted.
                Screen.Sql("insert into Invoice (inv_code) values ('INV1')");
                // Linking the charge to invoice 1 marks it paid. The listing is reloaded so 刪除
                // sees the link, and the count stays at 1 after the refused delete.
                Screen.Sql("update FlatExpense set exp_inv_auto_id = 1");
                Ui.Find<grid>(_List).ReloadData();
                Screen.Press(_List, "刪除");
                Assert.Equal(1, Screen.Count("select count(*) from FlatExpense"));
                // Setting the link back to -1 makes the charge deletable again.
                Screen.Sql("update FlatExpense set exp_inv_auto_id = -1");
                Ui.Find<grid>(_List).ReloadData();
                Screen.Press(_List, "刪除");
            });
            Screen.Saw("應收費用已儲存。");
            Screen.Saw("款項已支付，不能刪除記錄！");
            Assert.Equal(0, Screen.Count("select count(*) from FlatExpense"));
        }

        /// <summary>
        /// A year searched with every month (所有) takes in its last day, in 支付項目 and in 合約管理.
        /// </summary>
        [Fact]
        public void YearListings_TakeInTheLastDayOfTheYear()
        {
            Start();
            SeedContract();
            String _LastDay = DateTime.Today.Year + "-12-31";
            // The contract date and a charge both fall on 31 December of this year, the edge that
            // the all-months search must include.
            Screen.Sql("update Flat set flat_date = '" + _LastDay + "'");
            Screen.Sql("insert into FlatExpense (exp_flat_auto_id, exp_acc_auto_id, exp_grp_auto_id, exp_date, exp_amount) values (1, 2, 2, '" + _LastDay + "', 300)");
            // The same check runs on both listings: pick all months, reload, and expect the one
            // seeded row.
            Action<Form> _AllMonths = _List =>
            {
                Ui.Find<General.DateRangeSearch>(_List).SelectAllMonth();
                Ui.Find<grid>(_List).ReloadData();
                Assert.Equal(1, Screen.Rows(_List).Count);
            };
            InvoiceEdit.InvoiceArgs _Args = new InvoiceEdit.InvoiceArgs("", 2, -1, true, ExpenseType.Normal);
            Screen.Open(() => ExpenseEdit.OnShowListing(Screen.Menu("支付項目"), Args(_Args), EventType.Flat), _AllMonths);
            Screen.Open(() => FloorPlanContractEdit.OnShowListing(Screen.Menu("合約管理"), Args(), EventType.Flat), _AllMonths);
        }

        [Fact]
        public void Event_NeedsAContract_RepeatsMonthly_MarkedDone()
        {
            Start();
            SeedContract();
            Screen.Open(() => EventEdit.OnShowListingFlat(Screen.Menu("事件資料"), Args(), EventType.Flat), _List =>
            {
                Screen.Press(_List, "加入", _Form =>
                {
                    EventEdit _Edit = Screen.All<EventEdit>(_Form).First();
                    Ui.Field<TextBox>(_Edit, "aRemark").Text = "收租";
                    Screen.Press(_Form, "儲存");                  // no contract yet
                    // The search handler supplies the contract that the first save asked for with
                    // 請選擇租約編號！.
                    Screen.Do(() => Ui.Call(_Edit, "aSearch_Click", null, EventArgs.Empty));
                    // Monthly generation with a count of 3 gives the event itself plus three
                    // children of event 1, four rows for contract 1 in all.
                    Ui.Field<ComboBox>(_Edit, "aGenerateType").SelectedValue = EventGenerateType.Monthly;
                    Ui.Field<numberinput>(_Edit, "aGenerateNumber").SetValue("3", "n0");
                    Screen.Press(_Form, "儲存");
                });
                // Toggling done on the focused event marks exactly one row done.
                Screen.Press(_List, "完成/未完成");
            });
            Screen.Saw("請選擇租約編號！");
            Screen.Saw("已生產相關事件。");
            Assert.Equal(4, Screen.Count("select count(*) from Event where eve_type_auto_id = 1"));
            Assert.Equal(3, Screen.Count("select count(*) from Event where eve_parent_auto_id = 1"));
            // Monthly from a month after the event's day, each on a whole day.
            Assert.Equal(DateTime.Today.AddMonths(3), Common.DBController.ExecuteScalar<DateTime>("select max(eve_startdate) from Event"));
            Assert.Equal(1, Screen.Count("select count(*) from Event where eve_done = 1"));
        }

        [Fact]
        public void EventCalendar_ShowsTodaysEvent_ClickMarksItDone()
        {
            Start();
            SeedContract();
            // One open event for contract 1, dated today, so the calendar has a single event cell.
            Screen.Sql("insert into Event (eve_type_auto_id, eve_type, eve_startdate, eve_enddate, eve_remark, eve_done) values (1, 1, date('now'), date('now'), '收租', 0)");
            Screen.Open(() => General.EventCalendar.OnShowForm(Screen.Menu("事件資料 (日期)"), Args()), _Form =>
            {
                General.EventCalendar _Calendar = Screen.All<General.EventCalendar>(_Form).First();
                _Calendar.Refresh();
                General.EventCalendar.CellInfo _Cell = _Calendar.EventCellList.Single();
                Assert.Equal("收租", _Cell.Remark);
                // The mouse-down is sent at the centre of that cell. The box it opens is recorded
                // as 完成事件, and the event is then marked done.
                System.Drawing.PointF _At = new System.Drawing.PointF(_Cell.Area.X + _Cell.Area.Width / 2, _Cell.Area.Y + _Cell.Area.Height / 2);
                Screen.Do(() => Ui.Call(_Calendar, "EventCalendar_MouseDown", _Calendar, new MouseEventArgs(MouseButtons.Left, 1, (int)_At.X, (int)_At.Y, 0)));
            });
            Screen.Saw("完成事件");
            Assert.Equal(1, Screen.Count("select count(*) from Event where eve_done = 1"));
        }

        [Fact]
        public void Journal_RefusedUntilBalanced_ThenSaved()
        {
            Start();
            Screen.Open(() => GLEdit.OnShowListing(Screen.Menu("總賬日記賬"), Args()), _List =>
            {
                Screen.Press(_List, "加入", _Form =>
                {
                    GLEdit _Edit = Screen.All<GLEdit>(_Form).First();
                    DataTable _Lines = ((DataView)Ui.Field<DevExpress.XtraGrid.GridControl>(_Edit, "aMainGrid").DataSource).Table;
                    // The first line is added empty and then filled, the second is filled before
                    // it is added: a debit of 500 on account 1 against a credit of 400 on account
                    // 2.
                    _Lines.Rows.Add(_Lines.NewRow());
                    _Lines.Rows[0]["gd_coa_auto_id"] = 1; _Lines.Rows[0]["gd_dr"] = 500m; _Lines.Rows[0]["gd_cr"] = 0m;
                    DataRow _Credit = _Lines.NewRow();
                    _Credit["gd_coa_auto_id"] = 2; _Credit["gd_dr"] = 0m; _Credit["gd_cr"] = 400m;
                    _Lines.Rows.Add(_Credit);
                    // 500 against 400 is refused with 借項及貸項金額必須相同！; raising the credit to 500 lets
                    // the second save through.
                    Screen.Press(_Form, "儲存");
                    _Credit["gd_cr"] = 500m;
                    Screen.Press(_Form, "儲存");
                });
                Assert.Equal(1, Screen.Rows(_List).Count);
            });
            Screen.Saw("借項及貸項金額必須相同！");
            Assert.Equal(1, Screen.Count("select count(*) from GLMaster"));
            Assert.Equal(500m, Common.DBController.ExecuteScalar<decimal>("select sum(gd_dr) from GLDetails"));
            Assert.Equal(500m, Common.DBController.ExecuteScalar<decimal>("select sum(gd_cr) from GLDetails"));
            // The balances: the bank's opening 1000 plus the 500 debit on its debit side, the
            // income's 500 credit on its credit side.
            Screen.Sql("update ChartOfAccount set coa_balance = 1000 where _auto_id = 1");
            // The balance view is sorted by _auto_id, so index 0 is the bank and index 1 is the
            // income account.
            DataView _Balance = new DataView(COA.LoadCOABalance(DateTime.Today.AddYears(-1), DateTime.Today.AddDays(1)), "", "_auto_id", DataViewRowState.CurrentRows);
            // Bank: the opening 1000 plus the 500 debit gives 1500 debit and 0 credit.
            Assert.Equal(new[] { 1500m, 0m }, new[] { (decimal)_Balance[0]["dr"], (decimal)_Balance[0]["cr"] });
            Assert.Equal(new[] { 0m, 500m }, new[] { (decimal)_Balance[1]["dr"], (decimal)_Balance[1]["cr"] });
            // A voided journal stays voided when it is opened and saved again.
            Screen.Sql("update GLMaster set gl_enabled = 0");
            // The voided journal is opened with 更改 and saved unchanged; gl_enabled must stay 0.
            Screen.Open(() => GLEdit.OnShowListing(Screen.Menu("總賬日記賬"), Args()), _List => Screen.Press(_List, "更改", _Form => Screen.Press(_Form, "儲存")));
            Assert.Equal(0, Screen.Count("select count(*) from GLMaster where gl_enabled = 1"));
        }

        [Fact]
        public void BalanceSheet_BalancesJournalsOfTheFirstYear()
        {
            Start();
            // A rent of 500 banked in the system's first year and one a year later.
            Screen.Sql("insert into GLMaster (gl_code, gl_date) values ('GL1', '2000-06-01'), ('GL2', '2001-06-01')");
            // Each journal debits the bank (account 1) and credits income (account 2) by the same
            // amount: 500 in the first year, 700 in the next.
            Screen.Sql("insert into GLDetails (gd_gl_auto_id, gd_index, gd_coa_auto_id, gd_dr, gd_cr) values (1, 1, 1, 500, 0), (1, 2, 2, 0, 500), (2, 1, 1, 700, 0), (2, 2, 2, 0, 700)");
            Screen.Open(() => Report.Account.BalanceSheetReport.OnShowForm("資產負債表"), _Form =>
            {
                Report.GridReport _Report = Screen.All<Report.GridReport>(_Form).First();
                // The bank's balance is 500, the first-year journal only, and income account 4000
                // does not appear on the sheet.
                DataRowView _Bank = _Report.MainDataView.Cast<DataRowView>().Single(r => r["coa_code"].ToString() == "1000");
                Assert.Equal(500m, _Bank["balance"]);
                Assert.DoesNotContain(_Report.MainDataView.Cast<DataRowView>(), r => r["coa_code"].ToString() == "4000");
            });
        }

        [Fact]
        public void FlatPrints_ReceiptAndDebitNotePreviewed()
        {
            Start();
            SeedContract();
            // A 300 charge for the seeded flat, dated today, the amount the debit note preview
            // must show.
            Screen.Sql("insert into FlatExpense (exp_flat_auto_id, exp_acc_auto_id, exp_grp_auto_id, exp_date, exp_amount, exp_remark) values (1, 2, 2, date('now'), 300, '冷氣費')");
            OpenFlats(_List =>
            {
                Screen.Focus(_List, "flat_code", "A1");
                // The receipt for the focused unit is printed, and its window is recorded as 收據.
                Screen.Press(_List, "列印收據");
                Screen.Press(_List, "列印 Debit Note", _Form =>
                {
                    // The date-range dialog starts yesterday so today's charge falls inside. The
                    // preview after it must have a row whose first decimal cell is 300.
                    if (_Form is DateRangeForm) ((DateRangeForm)_Form).StartDate = DateTime.Today.AddDays(-1);
                    else Assert.Contains(300m, Screen.All<DataGridView>(_Form).First().Rows.Cast<DataGridViewRow>().Select(r => Convert.ToDecimal(r.Cells.Cast<DataGridViewCell>().Select(c => c.Value).OfType<decimal>().FirstOrDefault())));
                });
            });
            Screen.Saw("收據");
            Screen.Saw("Debit Note");
        }

        [Fact]
        public void Bank_NeedsNameAndAccount_SavedAsListing()
        {
            Start();
            Screen.Open(() => BankEdit.OnShowListing(Screen.Menu("銀行/現金資料"), Args()), _List =>
            {
                Screen.Press(_List, "加入", _Form =>
                {
                    BankEdit _Edit = Screen.All<BankEdit>(_Form).First();
                    // Saving with no name brings up 請輸入名稱！.
                    Screen.Press(_Form, "儲存");
                    Ui.Field<TextBox>(_Edit, "aName").Text = "恒生";
                    Ui.Field<TextBox>(_Edit, "aAccount").Text = "999-1";
                    // Ties the account to chart account 1; the save writes a Listings row of type
                    // 5 together with its ListingsBank row.
                    Ui.Field<ComboBox>(_Edit, "aChartOfAccount").SelectedValue = 1L;
                    Screen.Press(_Form, "儲存");
                });
            });
            Screen.Saw("請輸入名稱！");
            Assert.Equal(1, Screen.Count("select count(*) from Listings inner join ListingsBank on ListingsBank.lst_auto_id = Listings._auto_id where lst_type = 5 and lst_name = '恒生' and lst_bank_account = '999-1' and lst_coa_auto_id = 1"));
        }

        [Fact]
        public void FloorPlan_AddBoxSaveAndReload()
        {
            Start();
            using (FloorPlan.FloorPlanForm _Plan = new FloorPlan.FloorPlanForm())
            {
                // Loads the seeded plan 一樓, id 1, as of today.
                _Plan.Init("一樓", 1, DateTime.Today);
                // Adding a box and saving writes one section row for floor plan 1.
                Ui.Call(_Plan, "aAddBox_Click", null, EventArgs.Empty);
                Screen.Do(() => Ui.Call(_Plan, "aSave_Click", null, EventArgs.Empty));
            }
            Screen.Saw("平面圖已儲存。");
            Assert.Equal(1, Screen.Count("select count(*) from FloorPlanSection where fls_flr_auto_id = 1"));
            using (FloorPlan.FloorPlanForm _Plan = new FloorPlan.FloorPlanForm())
            {
                _Plan.Init("一樓", 1, DateTime.Today);
                // A new form on the same plan reads the saved section back as a single unit.
                Assert.Single(Ui.Field<FloorPlan.FlatCanvas>(_Plan, "aCanvas").GetUnitCollection());
            }
        }

        [Fact]
        public void OutstandingReport_SumsUnpaidRentAndOtherCharges()
        {
            Start();
            SeedContract();
            DateTime _Start = new DateTime(2027, 1, 1);
            // Three monthly rents of 1000, from 1 January to 31 March, for flat 1 and customer 1;
            // the call must report success.
            Assert.True(FloorPlanContractEdit.SaveFloorPlanExpense(1, 1, _Start, _Start.AddMonths(3).AddDays(-1), 1000m, "", PaidType.Monthly));
            Screen.Sql("insert into FlatExpense (exp_flat_auto_id, exp_acc_auto_id, exp_grp_auto_id, exp_date, exp_amount) values (1, 2, 2, '2027-01-05', 300)");
            Screen.Open(() => Report.FlatOutstandingGridReport.OnShowForm("總欠款報表"), _Form =>
            {
                DataRowView _Row = Screen.All<Report.FlatOutstandingGridReport>(_Form).First().MainDataView.Cast<DataRowView>().Single();
                Assert.Equal("A1", _Row["code"]);
                Assert.Equal(3, Convert.ToInt32(_Row["total_count"]));
                // 3 rents × 1000 plus the 300 charge = 3300, and pay_date is the start date.
                Assert.Equal(3300m, Convert.ToDecimal(_Row["grand_total"]));
                Assert.Equal(_Start, Convert.ToDateTime(_Row["pay_date"]));
            });
        }

        /// <summary>
        /// 繳款 of a unit: its invoice offers the unpaid rent and charges of the unit; the ticked
        /// ones are linked to it and leave 總欠款報表, the edited invoice shows them ticked, and
        /// deleting it makes them unpaid again.
        /// </summary>
        [Fact]
        public void Invoice_PaysContractRentAndCharge_OutstandingDropsThem_DeleteReleases()
        {
            Start();
            SeedContract();
            DateTime _Start = new DateTime(2027, 1, 1);
            FloorPlanContractEdit.SaveFloorPlanExpense(1, 1, _Start, _Start.AddMonths(3).AddDays(-1), 1000m, "", PaidType.Monthly);
            // Two charges: 300 in group 2 and 50 in group 1.
            Screen.Sql("insert into FlatExpense (exp_flat_auto_id, exp_acc_auto_id, exp_grp_auto_id, exp_date, exp_amount) values (1, 2, 2, '2027-01-05', 300), (1, 1, 1, '2027-01-05', 50)");
            Screen.Open(() => InvoiceEdit.ShowEditForm(null, 2, 1, EventType.Flat), _Form =>
            {
                InvoiceEdit _Edit = Screen.All<InvoiceEdit>(_Form).First();
                Ui.Field<TextBox>(_Edit, "aCustomerCode").Text = "T01";
                // Finding customer T01 loads the unpaid items offered on this group-2 invoice.
                Ui.Call(_Edit, "aFindCustomer_Click", null, EventArgs.Empty);
                // The group's charge of 300, then the three months' rent; the group-1 charge is not offered.
                ExpenseGridControl _Lines = Ui.Field<ExpenseGridControl>(_Edit, "aExpense");
                Assert.Equal(new[] { 300m, 1000m, 1000m, 1000m }, _Edit.GetDataSource().Rows.Cast<DataRow>().Select(r => Convert.ToDecimal(r["exp_amount"])));
                // Ticking rows 0 and 1 picks the 300 charge and the January rent, 1300 in all.
                _Lines.MainGridView.FocusedRowHandle = 0;
                Ui.Call(_Lines, "CheckItem");
                _Lines.MainGridView.FocusedRowHandle = 1;
                Ui.Call(_Lines, "CheckItem");
                Screen.Press(_Form, "儲存");
            });
            Assert.Equal(1, Screen.Count("select count(*) from Invoice where inv_flat_auto_id = 1 and inv_grp_auto_id = 2 and inv_payamount = 1300"));
            Assert.Equal(1, Screen.Count("select count(*) from FlatExpense where exp_inv_auto_id = 1 and exp_amount = 300"));
            // Of the three rent rows, only January's is linked to invoice 1.
            Assert.Equal(1, Screen.Count("select count(*) from FloorPlanExpense where flx_inv_auto_id = 1 and flx_datetime < '2027-02-01'"));
            // The receipt printed on saving lists the two charges it pays.
            Report.Membership.InvoiceReport _Receipt = new Report.Membership.InvoiceReport();
            Assert.True(_Receipt.LoadData(1));
            Assert.Equal(new[] { 300m, 1000m }, _Receipt.GetDataTable().Rows.Cast<DataRow>().Select(r => Convert.ToDecimal(r["amount"])));
            Report.FlatOutstandingGridReport _Report = new Report.FlatOutstandingGridReport();
            // Still owed: February and March rent (2000) plus the group-1 charge of 50, which the
            // invoice never offered.
            _Report.LoadData("總欠款報表");
            Assert.Equal(2000m + 50m, Convert.ToDecimal(_Report.MainDataView[0]["grand_total"]));
            // The next invoice of the tenant carries no open balance: 1300 charged, 1300 paid.
            Assert.Equal(0m, new InvoiceEdit { GroupAutoID = 2, CustomerAutoID = 1 }.GetLastBalance());

            int _Ticked = -1;
            Screen.Open(() => InvoiceEdit.OnShowListing(Screen.Menu("繳款記錄"), Args(new InvoiceEdit.InvoiceArgs("", 2, -1, true, ExpenseType.Normal)), EventType.Flat), _List =>
            {
                // Reopening counts the ticked items. The delete is answered Yes, which removes the
                // invoice and resets every link to -1.
                Screen.Press(_List, "更改", _Form => _Ticked = Screen.All<InvoiceEdit>(_Form).First().GetDataSource().Rows.Cast<DataRow>().Count(r => (bool)r["is_checked"]));
                Screen.Press(_List, "刪除", null, DialogResult.Yes);
            });
            Assert.Equal(2, _Ticked);
            Assert.Equal(0, Screen.Count("select count(*) from Invoice"));
            Assert.Equal(0, Screen.Count("select count(*) from FlatExpense where exp_inv_auto_id <> -1") + Screen.Count("select count(*) from FloorPlanExpense where flx_inv_auto_id <> -1"));
        }

        [Fact]
        public void PaymentReport_ListsFlatPaymentsBesideMembershipInvoices()
        {
            Start();
            SeedContract();
            // Invoice F1 belongs to flat 1 and M1 to no flat; the report is expected to list only
            // F1, with its 300 item.
            long _Invoice = DeskTests.Club.Insert("insert into Invoice (inv_code, inv_paydate, inv_flat_auto_id) values (@0, @1, 1)", "F1", DateTime.Today);
            DeskTests.Club.Insert("insert into Invoice (inv_code, inv_paydate) values (@0, @1)", "M1", DateTime.Today);
            DeskTests.Club.Insert("insert into FlatExpense (exp_flat_auto_id, exp_acc_auto_id, exp_grp_auto_id, exp_date, exp_amount, exp_inv_auto_id) values (1, 2, 2, @0, 300, @1)", DateTime.Today, _Invoice);
            DataRowView[] _Rows = null;
            Screen.Open(() => Report.FlatPaymentGridReport.OnShowForm("繳款記錄報表"), _Form =>
                _Rows = Screen.All<Report.FlatPaymentGridReport>(_Form).First().MainDataView.Cast<DataRowView>().ToArray());
            Assert.Equal("F1", _Rows.Single()["inv_code"]);
            Assert.Equal(300m, _Rows.Single()["item_amount"]);
        }

        [Fact]
        public void OutstandingReport_PaymentListOpensWithItsCaption()
        {
            Start();
            String _Title = null;
            Screen.Open(() => Report.FlatOutstandingGridReport.OnShowForm("總欠款報表"), _Form =>
            {
                Report.FlatOutstandingButtonSearch _Search = Screen.All<Report.FlatOutstandingButtonSearch>(_Form).FirstOrDefault();
                // If no search control is found, _Title stays null and the assert below fails.
                if (_Search != null)
                    Screen.Do(() => Ui.Call(_Search, "aInvoiceList_Click", null, EventArgs.Empty), _List => _Title = _List.Text);
            });
            Assert.Equal("繳款記錄", _Title);
        }

        [Fact]
        public void ReportMenu_FlatAndAccountReportsOpen()
        {
            Start();
            SeedContract();
            using (Menu.ReportMenuForm _Menu = new Menu.ReportMenuForm())
            {
                _Menu.Show();
                foreach (String _Caption in new[] { "總欠款報表", "繳款記錄報表", "租約報表", "租約到期報表", "資產負債表", "收入支出報表",
                    "收款報表", "總結欠報表", "應收金額報表", "總應收額報表", "收款餘額報表", "催繳單" })
                {
                    // Texts are cleared for each caption, so each report is judged only by the
                    // windows it opened: at least one, and none whose text mentions an exception.
                    Screen.Texts.Clear();
                    Screen.Press(_Menu, _Caption);
                    Assert.True(Screen.Texts.Count > 0 && !Screen.Texts.Any(t => t.Contains("Exception")), _Caption + ": " + String.Join(" | ", Screen.Texts));
                }
            }
        }
    }
}
