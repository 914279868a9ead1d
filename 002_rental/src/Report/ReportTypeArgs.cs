using System;

namespace rental.Report
{
    /// <summary>
    /// Tells InvoiceEdit's detail report and its printing which report to build.
    /// </summary>
    public class ReportTypeArgs : EventArgs
    {
        public ReportType Type { get; set; }

        public ReportTypeArgs(ReportType pType)
        {
            Type = pType;
        }
    }
}
