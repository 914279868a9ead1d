/*
 * Loads every FlatPayment row of one flat with its account name and bank name, adds a computed
 * paid column and binds the grid to a DataView of the result. Choosing an account in the filter
 * combo only changes that view's RowFilter, so no new query runs. The filter panel stays hidden
 * until FilterVisible is set, and LoadChartOfAccount fills its combo.
 */
using System;
using System.Data;
using System.Windows.Forms;
using rental.Master.DB;

namespace rental.Master
{
    /// <summary>
    /// Read-only list of a flat's payments (FlatPayment, e.g. mortgage instalments), optionally
    /// filtered by chart-of-account entry. A row counts as paid once it has a payment id (> -1).
    /// </summary>
    public partial class PaymentGridControl : UserControl
    {
        /// <summary>
        /// Raised while the combo's data source is set, so the selection change this causes does
        /// not filter.
        /// </summary>
        private bool _Loading = false;

        public PaymentGridControl()
        {
            InitializeComponent();
            aGrid.AutoGenerateColumns = false;
            aDate.DefaultCellStyle.Format = Common.DateFormat;
            foreach (DataGridViewColumn _Column in new DataGridViewColumn[] { aAmount, aInterest, aTotal })
            {
                _Column.DefaultCellStyle.Format = Common.PriceFormat;
                _Column.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            }
            aFilterPanel.Visible = false;
        }

        public bool FilterVisible
        {
            get { return aFilterPanel.Visible; }
            set { aFilterPanel.Visible = value; }
        }

        /// <summary>
        /// Fills the filter with the chart of accounts; the first entry, -1, shows every row.
        /// </summary>
        public void LoadChartOfAccount()
        {
            _Loading = true;
            DataTable _Table = Common.DBController.Fill("select _auto_id, coa_name from [ChartOfAccount] order by coa_code");
            DataRow _All = _Table.NewRow();
            _All["_auto_id"] = -1;
            _All["coa_name"] = "[所有]";
            _Table.Rows.InsertAt(_All, 0);
            aChartOfAccount.ValueMember = "_auto_id";
            aChartOfAccount.DisplayMember = "coa_name";
            aChartOfAccount.DataSource = _Table;
            _Loading = false;
        }

        public void LoadData(long pFlatAutoID)
        {
            // Left joins keep payments with no matching account or bank; their name cells stay
            // empty.
            DataTable _Table = ParamQuery.Fill(@"select FlatPayment.*, ChartOfAccount.coa_name, Listings.lst_name
                                                from [FlatPayment]
                                                left join [ChartOfAccount] on ChartOfAccount._auto_id = FlatPayment.flp_coa_auto_id
                                                left join [Listings] on Listings._auto_id = FlatPayment.flp_bank_auto_id
                                                where flp_flat_auto_id = @0 order by flp_date", pFlatAutoID);
            _Table.Columns.Add("paid", typeof(bool), "flp_pay_auto_id > -1");
            aGrid.DataSource = new DataView(_Table);
            // Reapplies the current account choice to the new view.
            RefreshFilter();
        }

        private void RefreshFilter()
        {
            DataView _View = aGrid.DataSource as DataView;
            // Before LoadData there is no view to filter; the choice is applied when data arrives.
            if (_View == null) return;
            long _COA = Common.GetComboID(aChartOfAccount, -1);
            // -1 (the all entry, or the fallback when nothing is selected) clears the filter.
            _View.RowFilter = _COA == -1 ? "" : string.Format("flp_coa_auto_id = {0}", _COA);
        }

        private void aChartOfAccount_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (_Loading) return;
            RefreshFilter();
        }
    }
}
