/*
 * Numbers the invoice report kinds from 1; 0 matches no member.
 */
namespace rental.Report
{
    public enum ReportType {
        InvoiceGL = 1,
        InvoiceTotalGrouping = 2,
        InvoiceBalanceDetails = 3,
        InvoiceOutstanding = 4
    }
}
