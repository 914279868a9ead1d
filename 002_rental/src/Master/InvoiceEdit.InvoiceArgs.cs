/*
 * Carries the settings for an invoice edit as event arguments: a title, group and flat IDs,
 * whether to show a flat filter, and an expense type, all set through one constructor.
 */
namespace rental.Master
{
    using rental;
    using System;
    using System.Windows.Forms;

    public partial class InvoiceEdit : UserControl
    {
        public class InvoiceArgs : EventArgs
        {
            public long FlatID = -1L;
            public long GroupID = -1L;
            public ExpenseType Type = ExpenseType.Normal;
            public bool ShowFlatFilter = false;
            public string Title = "";

            /// <summary>
            /// This is the only constructor and it assigns every field, so the field initializers
            /// are always replaced by the caller's values.
            /// </summary>
            public InvoiceArgs(string pTitle, long pGroupID, long pFlatID, bool pShowFlatFilter, ExpenseType pExpenseType)
            {
                this.Title = pTitle;
                this.GroupID = pGroupID;
                this.FlatID = pFlatID;
                this.ShowFlatFilter = pShowFlatFilter;
                this.Type = pExpenseType;
            }
        }
    }
}
