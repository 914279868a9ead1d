using memdb.reports;
using DevExpress.XtraReports.UI;
using IxraFen.Database;
using memdb.tables;

namespace rental.Account
{
    /// <summary>
    /// Holds no state or members; constructing it has no effect.
    /// </summary>
    public class TrialBalance
    {
        public TrialBalance()
        {
        }
    }
}
