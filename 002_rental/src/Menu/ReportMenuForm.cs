/*
 * Builds a menu of report buttons, each of whose handlers opens one report, with an exit button at
 * the end that closes the menu. The constructor adds every button in display order and then calls
 * RefreshButton once. Most handlers cast the clicked sender to memdb.controls.button and pass its
 * Caption to a report's OnShowForm, so the button text also titles the report. A few hand the raw
 * sender and click args to handlers on FlatEdit or InvoiceEdit instead, and the four
 * invoice-detail buttons name their report through a ReportTypeArgs object.
 */
using IxraFen.Database;
using System.Drawing.Printing;
using System.Drawing;

namespace rental.Menu
{
    public class ReportMenuForm : memdb.controls.menuform
    {
        /// <summary>
        /// Container created in InitializeComponent and disposed in Dispose.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        public ReportMenuForm()
        {
            // Creates the container and sets the title before any button is added.
            InitializeComponent();

            // The five buttons on F2 to F6 pass the result of Common.CheckUserKey for their own
            // report key as the sixth argument, so they depend on the current user's rights.
            AddButton("每日收款結算報表", "design", System.Windows.Forms.Keys.F2,
                1,
                (sender2, e2) => { rental.Report.Membership.PaymentGridReport.OnShowForm(((memdb.controls.button)sender2).Caption); },
                null, Common.CheckUserKey("report-payment"), "");
            AddButton("會員課程數量報表", "design", System.Windows.Forms.Keys.F3,
                1,
                (sender2, e2) => { rental.Report.Membership.CourseGridReport.OnShowForm(((memdb.controls.button)sender2).Caption); },
                null, Common.CheckUserKey("report-course-count"), "");
            AddButton("導師佣金報表", "design", System.Windows.Forms.Keys.F4,
                1,
                (sender2, e2) => { rental.Report.Membership.CoachGridReport.OnShowForm(((memdb.controls.button)sender2).Caption); },
                null, Common.CheckUserKey("report-coach-commission"), "");
            AddButton("會員銷售報表", "design", System.Windows.Forms.Keys.F5,
                1,
                (sender2, e2) => { rental.Report.Membership.CustomerGridReport.OnShowForm(((memdb.controls.button)sender2).Caption); },
                null, Common.CheckUserKey("report-customer"), "");
            AddButton("會員會藉到期報表", "design", System.Windows.Forms.Keys.F6,
                1,
                (sender2, e2) => { rental.Report.Membership.MembershipGridReport.OnShowForm(((memdb.controls.button)sender2).Caption); },
                null, Common.CheckUserKey("report-customer-membership"), "");
            // From here on the buttons have no shortcut key and pass true in place of a user-key
            // check.
            AddButton("總欠款報表", "design", System.Windows.Forms.Keys.None,
                1,
                (sender2, e2) => { rental.Report.FlatOutstandingGridReport.OnShowForm(((memdb.controls.button)sender2).Caption); },
                null, true, "");
            AddButton("繳款記錄報表", "design", System.Windows.Forms.Keys.None,
                1,
                (sender2, e2) => { rental.Report.FlatPaymentGridReport.OnShowForm(((memdb.controls.button)sender2).Caption); },
                null, true, "");
            AddButton("租約報表", "design", System.Windows.Forms.Keys.None,
                1,
                (sender2, e2) => { rental.Report.FlatSummaryReport.OnShowForm(((memdb.controls.button)sender2).Caption); },
                null, true, "");
            // This button and the invoice buttons below call edit-class handlers with the raw
            // sender and args rather than a caption.
            AddButton("租約到期報表", "design", System.Windows.Forms.Keys.None,
                1,
                (sender2, e2) => { rental.Master.FlatEdit.OnShowExpiryReport(sender2, e2); },
                null, true, "");
            AddButton("資產負債表", "design", System.Windows.Forms.Keys.None,
                1,
                (sender2, e2) => { rental.Report.Account.BalanceSheetReport.OnShowForm(((memdb.controls.button)sender2).Caption); },
                null, true, "");
            // PivotSummaryReport also receives EventType.Flat along with the caption.
            AddButton("收入支出報表", "design", System.Windows.Forms.Keys.None,
                1,
                (sender2, e2) => { rental.Report.Account.PivotSummaryReport.OnShowForm(((memdb.controls.button)sender2).Caption, EventType.Flat); },
                null, true, "");
            AddButton("收款報表", "design", System.Windows.Forms.Keys.None,
                1,
                (sender2, e2) => { rental.Master.InvoiceEdit.OnShowPaymentReport(sender2, e2); },
                null, true, "");
            AddButton("總結欠報表", "design", System.Windows.Forms.Keys.None,
                1,
                (sender2, e2) => { rental.Master.InvoiceEdit.OnShowOutstandingGridReport(sender2, e2); },
                null, true, "");
            // One button for each report of OnShowInvoiceDetailReport; the args name the report.
            AddButton("應收金額報表", "design", System.Windows.Forms.Keys.None,
                1,
                (sender2, e2) => { rental.Master.InvoiceEdit.OnShowInvoiceDetailReport(sender2, e2); },
                new rental.Report.ReportTypeArgs(rental.Report.ReportType.InvoiceGL), true, "");
            AddButton("總應收額報表", "design", System.Windows.Forms.Keys.None,
                1,
                (sender2, e2) => { rental.Master.InvoiceEdit.OnShowInvoiceDetailReport(sender2, e2); },
                new rental.Report.ReportTypeArgs(rental.Report.ReportType.InvoiceTotalGrouping), true, "");
            AddButton("收款餘額報表", "design", System.Windows.Forms.Keys.None,
                1,
                (sender2, e2) => { rental.Master.InvoiceEdit.OnShowInvoiceDetailReport(sender2, e2); },
                new rental.Report.ReportTypeArgs(rental.Report.ReportType.InvoiceBalanceDetails), true, "");
            AddButton("催繳單", "design", System.Windows.Forms.Keys.None,
                1,
                (sender2, e2) => { rental.Master.InvoiceEdit.OnShowInvoiceDetailReport(sender2, e2); },
                new rental.Report.ReportTypeArgs(rental.Report.ReportType.InvoiceOutstanding), true, "");
            // Leaves space before the exit button so it sits apart from the report buttons.
            AddButtonSpace(3);
            // F12 closes this menu form.
            AddButton("退出", "cancel", System.Windows.Forms.Keys.F12,
                1, (object sender, memdb.controls.ButtonClickArgs e) => { Close(); }, null, true, "");

            // Called once, after every button has been added.
            RefreshButton();
        }

        /// <summary>
        /// Disposes the designer container only on an explicit dispose, then lets the base form
        /// release its own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Text = "ReportMenuForm";
        }

        private void OnExitClick(object sender, memdb.controls.ButtonClickArgs e) { Close(); }

    }
}
