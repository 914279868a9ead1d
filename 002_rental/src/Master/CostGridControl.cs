using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using memdb;

namespace rental.Master
{
    /// <summary>
    /// Editable grid of a flat's maintenance costs (FlatExpense); rows are added and deleted with
    /// the 加入/刪除 buttons and the account is chosen in a plain ComboBox laid over its cell, as in
    /// RulesGridControl. Rows marked "*" were booked on an earlier record of the same unit; SaveCost
    /// never writes them, so they can be neither edited nor deleted here. DeletedList holds the ids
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

            aAccountBox.DataSource = Common.DBController.Fill("select _auto_id, acc_name from [Account] order by acc_code");
            aAccountBox.ValueMember = "_auto_id";
            aAccountBox.DisplayMember = "acc_name";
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

        private void aGrid_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            if (e.ColumnIndex != aAccount.Index || e.RowIndex < 0) return;
            DataRowView _Row = aGrid.Rows[e.RowIndex].DataBoundItem as DataRowView;
            if (_Row == null || IsHistory(_Row)) return;
            aAccountBox.Tag = _Row;
            aAccountBox.Bounds = aGrid.GetCellDisplayRectangle(e.ColumnIndex, e.RowIndex, false);
            aAccountBox.SelectedValue = _Row["exp_acc_auto_id"];
            aAccountBox.Visible = true;
            BeginInvoke(new MethodInvoker(() => aAccountBox.Focus()));
        }

        /// <summary>
        /// Only a choice the user makes in the shown box is written to the row.
        /// </summary>
        private void aAccountBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            DataRowView _Row = aAccountBox.Tag as DataRowView;
            if (!aAccountBox.Focused || _Row == null || aAccountBox.SelectedValue == null) return;
            _Row["exp_acc_auto_id"] = aAccountBox.SelectedValue;
            _Row["acc_name"] = aAccountBox.Text;
            _Row.EndEdit();
            aGrid.InvalidateColumn(aAccount.Index);
        }

        private void aAccountBox_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            if (e.KeyCode == Keys.Tab) e.IsInputKey = true;
        }

        /// <summary>
        /// Tab or Enter goes on to the amount cell of the same row.
        /// </summary>
        private void aAccountBox_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode != Keys.Tab && e.KeyCode != Keys.Enter) return;
            e.Handled = true;
            aAccountBox.Visible = false;
            aGrid.Focus();
            if (aGrid.CurrentRow != null) aGrid.CurrentCell = aGrid.CurrentRow.Cells[aAmount.Index];
        }

        private void aAccountBox_Leave(object sender, EventArgs e)
        {
            aAccountBox.Visible = false;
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
