/*
 * Checks that five reports each show the one sale made by InvoiceTests.MakeSale and drop it when
 * reloaded with a range or filter that excludes it. Each test calls Ui.Start, then MakeSale, then
 * Show, in that order, so the report loads with the sale already stored. Show opens the form
 * through Screen.Open and passes the first control of the report's type to the test's checks.
 * Total and LastYear are shared by all the tests.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraPivotGrid;
using rental.Report.Membership;
using Xunit;

namespace rental.Tests
{
    /// <summary>
    /// The five reports of 報表 on a sale made through 發票管理: each opens as its menu
    /// button opens it (the last seven days up to today), then loads a range without the sale.
    /// </summary>
    public class ReportTests
    {
        /// <summary>
        /// Sum of the four kinds sold, 300 + 500 + 100 + 30 = 930; the customer report checks the
        /// same four amounts one by one.
        /// </summary>
        private const decimal Total = 300m + 500m + 100m + 30m;

        /// <summary>
        /// Opens the report as the menu does and hands its grid control to pCheck.
        /// </summary>
        private static void Show<T>(Action pOpen, Action<T> pCheck) where T : Control
        {
            // First throws when the opened form holds no control of type T, so a form without the
            // expected report fails the test.
            Screen.Open(pOpen, _Form => pCheck(Screen.All<T>(_Form).First()));
        }

        /// <summary>
        /// The grand-total cell of the report's pivot footer (last row, last column).
        /// </summary>
        private static decimal GrandTotal(rental.Report.GridReport pReport)
        {
            PivotGridControl _Pivot = pReport.GetPivodFooterGrid().GetPivotGrid();
            // Count minus one picks the last column and last row, where the pivot puts the grand
            // total; a null cell reads as 0, which the empty-range checks compare against.
            return Convert.ToDecimal(_Pivot.GetCellValue(_Pivot.Cells.ColumnCount - 1, _Pivot.Cells.RowCount - 1) ?? 0m);
        }

        /// <summary>
        /// Worked out once for the class; as both ends of a range it gives a single day a year
        /// back, so the sale falls outside it.
        /// </summary>
        private static readonly DateTime LastYear = DateTime.Today.AddYears(-1);

        [Fact]
        public void PaymentReport_TotalsTakingsByMethodAndDay()
        {
            Ui.Start();
            InvoiceTests.MakeSale();
            Show<PaymentGridReport>(() => PaymentGridReport.OnShowForm("每日收款結算報表"), _Report =>
            {
                PivotGridControl _Pivot = _Report.GetPivodFooterGrid().GetPivotGrid();
                // One method (現金) on one day: its cell, the day's total and the grand total.
                Assert.Equal("現金", _Report.MainDataView[0]["pay_type"]);
                // Cell (0, 0) holds the full Total, so the whole sale was taken in one method on
                // one day.
                Assert.Equal(Total, Convert.ToDecimal(_Pivot.GetCellValue(0, 0)));
                Assert.Equal(Total, GrandTotal(_Report));
                // Reloading with LastYear as both ends of the range should leave nothing to total.
                _Report.LoadData(true, LastYear, LastYear, "", "", "");
                Assert.Equal(0m, GrandTotal(_Report));
            });
        }

        [Fact]
        public void CourseReport_CountsRegisteredClassesPerMember()
        {
            Ui.Start();
            InvoiceTests.MakeSale();
            // The count is read from the database, not hard-coded, and the scalar query expects
            // one registration row.
            decimal _Count = Common.DBController.ExecuteScalar<decimal>("select cor_count from CourseRegister");
            Show<CourseGridReport>(() => CourseGridReport.OnShowForm("會員課程數量報表"), _Report =>
            {
                DataRowView _Row = _Report.MainDataView.Cast<DataRowView>().Single();
                Assert.Equal("M001", _Row["cus_code"]);
                Assert.Equal("瑜伽", _Row["cou_name"]);
                Assert.Equal(_Count, Convert.ToDecimal(_Row["total_count"]));
                Assert.Equal(_Count, Convert.ToDecimal(_Row["remain_count"]));
                // A member code with no sale filters every row out.
                _Report.LoadData("M999", "", "", "");
                Assert.Empty(_Report.MainDataView);
            });
        }

        [Fact]
        public void CoachReport_ListsCommissionWithInvoiceAmounts()
        {
            Ui.Start();
            InvoiceTests.MakeSale();
            Show<CoachGridReport>(() => CoachGridReport.OnShowForm("導師佣金報表"), _Report =>
            {
                DataRowView _Row = _Report.MainDataView.Cast<DataRowView>().Single();
                Assert.Equal("陳教練", _Row["coh_name"]);
                Assert.Equal(Total, Convert.ToDecimal(_Row["inc_amount"]));
                Assert.Equal(Total, Convert.ToDecimal(_Row["total_amount"]));
                // Unlike the course report's LoadData, this one takes a flag, a date range and
                // four strings.
                _Report.LoadData(true, LastYear, LastYear, "", "", "", "");
                Assert.Empty(_Report.MainDataView);
            });
        }

        [Fact]
        public void CustomerReport_PivotsSalesByKind()
        {
            Ui.Start();
            InvoiceTests.MakeSale();
            Show<CustomerGridReport>(() => CustomerGridReport.OnShowForm("會員銷售報表"), _Report =>
            {
                // One member, four kinds in type order, then the grand total.
                PivotGridControl _Pivot = _Report.GetPivodFooterGrid().GetPivotGrid();
                // Columns follow the four kinds in type order, then the row total, in the one
                // member's row 0.
                Assert.Equal(new[] { 300m, 500m, 100m, 30m, Total },
                    Enumerable.Range(0, _Pivot.Cells.ColumnCount).Select(c => Convert.ToDecimal(_Pivot.GetCellValue(c, 0))));
                Assert.Equal(Total, GrandTotal(_Report));
                _Report.LoadData(true, LastYear, LastYear, "", "", "", "");
                Assert.Equal(0m, GrandTotal(_Report));
            });
        }

        [Fact]
        public void MembershipReport_ListsMembershipsExpiringInRange()
        {
            Ui.Start();
            InvoiceTests.MakeSale();
            // The report's opening range may not reach the membership end date, so the test
            // reloads on exactly that day.
            DateTime _End = Common.DBController.ExecuteScalar<DateTime>("select cme_enddate from CustomerMembership");
            Show<MembershipGridReport>(() => MembershipGridReport.OnShowForm("會員會藉到期報表"), _Report =>
            {
                _Report.LoadData(true, _End, _End, "", "", "", "");
                DataRowView _Row = _Report.MainDataView.Cast<DataRowView>().Single();
                Assert.Equal("M001", _Row["cus_code"]);
                Assert.Equal(300m, Convert.ToDecimal(_Row["cme_price"]));
                // A range starting the day after the end date drops the row, showing the report
                // filters on end date.
                _Report.LoadData(true, _End.AddDays(1), _End.AddDays(30), "", "", "", "");
                Assert.Empty(_Report.MainDataView);
            });
        }
    }
}
