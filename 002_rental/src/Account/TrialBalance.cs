/*
 * Declares an empty class whose only member is a parameterless constructor that does nothing.
 */
using IxraFen.Database;

namespace rental.Account
{
    public class TrialBalance
    {
        public TrialBalance()
        {
        }
    }
}
