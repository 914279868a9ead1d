using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using memdb;

namespace rental.Master
{
    /// <summary>
    /// Editable grid of a flat's maintenance costs (FlatExpense); rows are added and deleted with
    /// the 加入/刪除 buttons and the account is chosen in the AccountCellBox laid over its cell, as in
    /// RulesGridControl; it offers only the accounts of the "maintenance" setting, the ones FlatEdit
    /// lists. Rows marked "*" were booked on an earlier record of the same unit; SaveCost never
    /// writes them, so they can be neither edited nor deleted here. DeletedList holds the ids
    /// FlatEdit.SaveCost deletes.
    /// </summary>
    public partial class CostGridControl : UserControl
    {
        public List<long> DeletedList = new List<long>();

        public CostGridControl()
        {
            InitializeComponent();
            aGrid.AutoGenerateColumns = false;
            aDate.DefaultCellStyle.Format = Common.DateFormat;
            aAmount.DefaultCellStyle.Format = Common.PriceFormat;
            aAmount.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;

            aAccountBox.Attach(aGrid, aAccount, aAmount, "exp_acc_auto_id", _Row => !IsHistory(_Row), DB.Helper.GetMaintenance());
        }

        /// <summary>
        /// A new row starts dated today with a zero amount.
        /// </summary>
        public void SetDataSource(DataView pDataView)
        {
            DeletedList.Clear();
            pDataView.Table.Columns["exp_date"].DefaultValue = DateTime.Today;
            pDataView.Table.Columns["exp_amount"].DefaultValue = 0m;
            aGrid.DataSource = pDataView;
        }

        public DataView GetDataSource()
        {
            return aGrid.DataSource as DataView;
        }

        private static bool IsHistory(DataRowView pRow)
        {
            return Convert.ToInt64(pRow.Row.GetValue("is_history", 0)) != 0;
        }

        private void aAdd_Click(object sender, EventArgs e)
        {
            DataView _View = GetDataSource();
            if (_View == null) return;
            _View.Table.Rows.Add(_View.Table.NewRow());
            aGrid.CurrentCell = aGrid.Rows[aGrid.Rows.Count - 1].Cells[aDate.Index];
            aGrid.Focus();
        }

        /// <summary>
        /// The current row leaves the table entirely, so FlatEdit's save never meets a deleted row.
        /// </summary>
        private void aDelete_Click(object sender, EventArgs e)
        {
            DataRowView _Row = aGrid.CurrentRow == null ? null : aGrid.CurrentRow.DataBoundItem as DataRowView;
            if (_Row == null || IsHistory(_Row)) return;
            aAccountBox.Visible = false;
            if (!_Row.Row.IsNull("_auto_id")) DeletedList.Add(Convert.ToInt64(_Row.Row["_auto_id"]));
            _Row.Row.Table.Rows.Remove(_Row.Row);
        }

        private void aGrid_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            DataRowView _Row = aGrid.Rows[e.RowIndex].DataBoundItem as DataRowView;
            e.Cancel = _Row != null && IsHistory(_Row);
        }

        /// <summary>
        /// A cell value that does not fit its column is refused and the old value stays.
        /// </summary>
        private void aGrid_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            e.Cancel = true;
        }
    }
}
