/*
 * Drives the invoice list and edit windows through whole sales against the test database. Seed
 * inserts one customer, membership, course, locker, product and coach. OpenList opens the 發票管理
 * listing and hands its window to a callback, and SellEverything fills an open edit form with one
 * line of each kind plus a coach commission. Each test calls Ui.Start and Seed, then works inside
 * the OpenList callback while the list window is open, and checks messages and rows after it
 * returns. The checks find the seeded rows and the saved invoice by auto ID 1, so each is assumed
 * to be the first row of its table.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using memdb.controls;
using rental.Master;
using Xunit;

namespace rental.Tests
{
    /// <summary>
    /// Invoices through 發票管理 as the main menu opens it.
    /// </summary>
    public class InvoiceTests
    {
        /// <summary>
        /// A member, a membership, a course, a locker, a product and a coach to sell and credit.
        /// </summary>
        private static void Seed()
        {
            // SellEverything picks these rows by their codes M001, Y01, L01, P01 and C01, and the
            // tests look them up afterwards by auto ID 1.
            Screen.Sql("insert into Customer (cus_code, cus_name, cus_type) values ('M001', '陳大文', 1)");
            Screen.Sql("insert into Membership (mem_name, mem_description, mem_price, mem_months) values ('月會籍', '一個月', 300, 1)");
            Screen.Sql("insert into Course (cou_code, cou_name, cou_cot_auto_id, cou_enabled, cou_price1, cou_priceclass1, cou_totalcount, cou_weekday) values ('Y01', '瑜伽', 1, 1, 500, 50, 10, '1')");
            Screen.Sql("insert into Locker (locker_no, locker_remark, locker_enabled) values ('L01', '', 1)");
            // The product's price 30, with membership 300, course 500 and locker 100, makes the
            // 930 total that the first test checks.
            Screen.Sql("insert into Product (pro_code, pro_name, pro_price1, pro_enabled) values ('P01', '毛巾', 30, 1)");
            Screen.Sql("insert into Coach (coh_code, coh_name) values ('C01', '陳教練')");
        }

        /// <summary>
        /// Screen.Open clears Screen.Texts and runs the listing call, giving the list window to
        /// pDialog; any step that needs that window must run inside pDialog.
        /// </summary>
        private static void OpenList(Action<Form> pDialog)
        {
            ButtonClickArgs _Args = new ButtonClickArgs(null, null, null, null, null, new InvoiceEdit.InvoiceArgs("", -1, -1, true, ExpenseType.Normal), null);
            // Screen.Menu gives a bare button captioned 發票管理 to act as the sender, as the main
            // menu would.
            Screen.Open(() => InvoiceEdit.OnShowListing(Screen.Menu("發票管理"), _Args, EventType.Flat), pDialog);
        }

        private static GridView ListView(Form pList)
        {
            // Takes the first GridControl in the depth-first order of Screen.All, so the list grid
            // must come before any other grid in the window.
            return (GridView)Screen.All<GridControl>(pList).First().MainView;
        }

        private static int ListCount(Form pList)
        {
            // DataView.Count counts only the rows the view exposes, so it reflects the search
            // panel's last search.
            return ((DataView)Screen.All<GridControl>(pList).First().DataSource).Count;
        }

        /// <summary>
        /// Sells M001 one line of each kind, paid in cash, the commission going to C01.
        /// </summary>
        private static void SellEverything(Form pForm)
        {
            InvoiceEdit _Edit = Screen.All<InvoiceEdit>(pForm).First();
            Ui.Field<TextBox>(_Edit, "aCustomerCode").Text = "M001";
            // The handler is called by reflection after the code is typed, so the form holds
            // member M001 before any line is added; 加會籍 refuses to work without a member.
            Ui.Call(_Edit, "aFindCustomer_Click", null, EventArgs.Empty);
            Screen.Press(pForm, "加會籍", _Dialog => Ui.Call(Screen.All<MembershipSelectEdit>(_Dialog).First(), "aOk_Click", null, EventArgs.Empty));
            // The course form offers Y01 first; its OK button closes it with OK.
            Screen.Press(pForm, "加課程", _Dialog => Screen.All<CourseSelectEdit>(_Dialog).First().Price = 500);
            Screen.Press(pForm, "加儲物櫃", _Dialog =>
            {
                LockerSelectEdit _Locker = Screen.All<LockerSelectEdit>(_Dialog).First();
                _Locker.KeyNo = "L01";
                // This price is what CustomerLocker.clock_price is checked against, and it is one
                // part of the 930 total.
                _Locker.Price = 100;
                Ui.Call(_Locker, "aOk_Click", null, EventArgs.Empty);
            });
            Screen.Press(pForm, "加貨品", _Dialog =>
            {
                ProductSelectionEditByBarCode _Product = Screen.All<ProductSelectionEditByBarCode>(_Dialog).First();
                Ui.Field<TextBox>(_Product, "aCode").Text = "P01";
                // The search must run before OK so that the dialog has P01 loaded when it is
                // confirmed.
                Ui.Call(_Product, "aSearch_Click", null, EventArgs.Empty);
                Ui.Call(_Product, "aOk_Click", null, EventArgs.Empty);
            });
            // The commission search handler is called with aCommission1 as its sender, so the
            // coach picker fills that slot. Focus selects the C01 row and 選擇 returns it, which
            // produces the InvoiceCommission row for coach 1.
            Screen.Do(() => Ui.Call(_Edit, "OnCommissionSearchClick", Ui.Field<General.PaymentItemControl>(_Edit, "aCommission1"), EventArgs.Empty), _Picker =>
            {
                Screen.Focus(_Picker, "coh_code", "C01");
                Screen.Press(_Picker, "選擇");
            });
        }

        /// <summary>
        /// Seeds the shop and saves one invoice of SellEverything through 發票管理, paid today.
        /// </summary>
        internal static void MakeSale()
        {
            Seed();
            // These are the same steps the tests take under 加入, so a caller gets invoice 1 with
            // all its lines and payments without repeating them.
            OpenList(_List => Screen.Press(_List, "加入", _Form => { SellEverything(_Form); Screen.Press(_Form, "儲存"); }));
        }

        [Fact]
        public void NewInvoice_SellsEveryKind_PaysAndCredits_NumberedFromSettings()
        {
            Ui.Start();
            Seed();
            OpenList(_List =>
            {
                Screen.Press(_List, "加入", _Form =>
                {
                    Screen.Press(_Form, "加會籍");   // no member yet
                    SellEverything(_Form);
                    Screen.Press(_Form, "儲存");     // the receipt preview is closed
                });
                // After saving, the new invoice is row 0 of the list. Its code ends in the counter
                // value 10000001.
                Assert.Equal("INV10000001", ListView(_List).GetDataRow(0)["inv_code"]);
            });
            // Texts holds every window and message recorded since OpenList cleared it, so messages
            // raised inside the callback can still be checked here.
            Screen.Saw("請先選擇會員！");
            Screen.Saw("收據 INV10000001");
            // Saving advances the stored counter. Invoice 1 used 10000001, so the next value is
            // 10000002.
            Assert.Equal("10000002", Common.DBController.ExecuteScalar<String>("select SET_Value from Settings where SET_Key = 'NextInvoie-1'"));
            // Each bought line becomes one row in its own table, linked to invoice 1 and to auto
            // ID 1 of the seeded item.
            Assert.Equal(1, Screen.Count("select count(*) from CustomerMembership where cme_inv_auto_id = 1 and cme_cus_auto_id = 1 and cme_price = 300"));
            Assert.Equal(1, Screen.Count("select count(*) from CourseRegister where cor_inv_auto_id = 1 and cor_cou_auto_id = 1"));
            Assert.Equal(1, Screen.Count("select count(*) from CustomerLocker where clock_inv_auto_id = 1 and clock_locker_auto_id = 1 and clock_price = 100"));
            Assert.Equal(1, Screen.Count("select count(*) from CustomerProduct where cpro_inv_auto_id = 1 and cpro_pro_auto_id = 1"));
            // One cash payment of the whole amount, all of it credited to the coach.
            decimal _Total = Common.DBController.ExecuteScalar<decimal>("select inv_payamount from Invoice where _auto_id = 1");
            // 300 membership + 500 course price set in the course dialog + 100 locker + 30 product
            // = 930.
            Assert.Equal(300m + 500m + 100m + 30m, _Total);
            // A single payment row, index 1, carries the whole total.
            Assert.Equal(_Total, Common.DBController.ExecuteScalar<decimal>("select inp_amount from InvoicePayment where inp_inv_auto_id = 1 and inp_index = 1 and inp_method_auto_id = 2"));
            Assert.Equal(_Total, Common.DBController.ExecuteScalar<decimal>("select inc_amount from InvoiceCommission where inc_inv_auto_id = 1 and inc_index = 1 and inc_coh_auto_id = 1"));
        }

        [Fact]
        public void EditInvoice_ExtendsCourseOnly_AndSearchFindsMember()
        {
            Ui.Start();
            Seed();
            OpenList(_List =>
            {
                Screen.Press(_List, "加入", _Form => { SellEverything(_Form); Screen.Press(_Form, "儲存"); });
                // 更改 opens the invoice just saved, which is the only row in the list.
                Screen.Press(_List, "更改", _Form =>
                {
                    InvoiceEdit _Edit = Screen.All<InvoiceEdit>(_Form).First();
                    GridView _Lines = Ui.Field<ExpenseGridControl>(_Edit, "aExpense").MainGridView;
                    DataTable _Table = _Edit.GetDataSource();
                    // Four lines, one each of membership, course, locker and product.
                    Assert.Equal(4, _Table.Rows.Count);
                    // The commission slot loads coach auto ID 1 back from the saved commission.
                    Assert.Equal(1, Ui.Field<General.PaymentItemControl>(_Edit, "aCommission1").GetCustomListAutoID(-1));
                    // Rows are found by expense_type instead of by position. The table index is
                    // then used as the grid row handle, which assumes the grid shows the table in
                    // its own order.
                    int _Membership = _Table.Rows.IndexOf(_Table.Select("expense_type = " + (int)ExpenseGridControl.ExpenseType.Membership)[0]);
                    int _Course = _Table.Rows.IndexOf(_Table.Select("expense_type = " + (int)ExpenseGridControl.ExpenseType.Course)[0]);
                    _Lines.FocusedRowHandle = _Membership;
                    // With the membership line focused, 延長課程 only raises 只可延長課程日期！.
                    Screen.Press(_Form, "延長課程");
                    _Lines.FocusedRowHandle = _Course;
                    // On the course line the press opens a DateFromToForm, and the end date set
                    // there becomes cor_expiry_date.
                    Screen.Press(_Form, "延長課程", _Dates => ((DateFromToForm)_Dates).EndDate = new DateTime(2027, 3, 31));
                    Screen.Press(_Form, "儲存");
                });

                InvoiceSearchPanel _Search = Screen.All<InvoiceSearchPanel>(_List).First();
                // The search matches part of the member name: 大文 finds the one invoice and 小明
                // finds none.
                Ui.Field<TextBox>(_Search, "aCustomerName").Text = "大文";
                Ui.Call(_Search, "aSearch_Click", null, EventArgs.Empty);
                Assert.Equal(1, ListCount(_List));
                Ui.Field<TextBox>(_Search, "aCustomerName").Text = "小明";
                Ui.Call(_Search, "aSearch_Click", null, EventArgs.Empty);
                Assert.Equal(0, ListCount(_List));
            });
            Screen.Saw("只可延長課程日期！");
            Assert.Equal(new DateTime(2027, 3, 31), Common.DBController.ExecuteScalar<DateTime>("select cor_expiry_date from CourseRegister where cor_inv_auto_id = 1"));
            // The edit updates invoice 1 in place, with no second invoice or payment row.
            Assert.Equal(1, Screen.Count("select count(*) from Invoice"));
            Assert.Equal(1, Screen.Count("select count(*) from InvoicePayment"));
        }

        [Fact]
        public void DeleteInvoice_TakesEverythingBoughtWithIt()
        {
            Ui.Start();
            Seed();
            OpenList(_List =>
            {
                Screen.Press(_List, "加入", _Form => { SellEverything(_Form); Screen.Press(_Form, "儲存"); });
                // Answering No to the confirmation leaves the invoice listed. Answering Yes below
                // removes it.
                Screen.Press(_List, "刪除", null, DialogResult.No);
                Assert.Equal(1, ListCount(_List));
                Screen.Press(_List, "刪除", null, DialogResult.Yes);
                Assert.Equal(0, ListCount(_List));
            });
            // Deleting the invoice removes every row its sale created, in each of these tables.
            foreach (String _Table in new[] { "Invoice", "CustomerMembership", "CourseRegister", "CustomerLocker", "CustomerProduct", "InvoicePayment", "InvoiceCommission" })
                Assert.Equal(0, Screen.Count("select count(*) from " + _Table));
        }

        [Fact]
        public void PrintAndPtContract_ShowTheInvoice()
        {
            Ui.Start();
            Seed();
            // This header setting is the text the PT 合約 viewer is checked for.
            Common.SetSetting("agree_header", "私人教練合約");
            OpenList(_List =>
            {
                Screen.Press(_List, "加入", _Form => { SellEverything(_Form); Screen.Press(_Form, "儲存"); });
                // Clearing Texts means the checks below see only what the print window shows, not
                // the receipt preview from saving.
                Screen.Texts.Clear();
                Screen.Press(_List, "列印");
                Screen.Saw("收據 INV10000001");
                Screen.Saw("陳大文");
                Screen.Texts.Clear();
                DataTable _Lines = null;
                // The viewer's first DataGridView is bound to the contract lines. Single()
                // requires exactly one line, the course.
                Screen.Press(_List, "PT 合約", _Viewer => _Lines = (DataTable)Screen.All<DataGridView>(_Viewer).First().DataSource);
                Screen.Saw("私人教練合約");
                Assert.Equal("瑜伽", _Lines.Rows.Cast<DataRow>().Single()["cou_name"]);
            });
        }
    }
}
