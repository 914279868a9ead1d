using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;

namespace rental.Master
{
    /// <summary>
    /// Editable grid of a flat's charge rules (FlatRules). Rows are added and deleted with the
    /// 加入/刪除 buttons; the ids of deleted saved rows collect in DeletedList until FlatEdit saves.
    /// The account cell shows acc_name; the account is chosen in the AccountCellBox laid over it.
    /// </summary>
    public partial class RulesGridControl : UserControl
    {
        public List<long> DeletedList = new List<long>();

        public RulesGridControl()
        {
            InitializeComponent();
            aGrid.AutoGenerateColumns = false;
            aAmount.DefaultCellStyle.Format = Common.PriceFormat;
            aAmount.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;

            aAccountBox.Attach(aGrid, aAccount, aAmount, "flr_acc_auto_id");
        }

        /// <summary>
        /// A new row starts as a monthly charge on day 1 that is not paused.
        /// </summary>
        public void SetDataSource(DataView pDataView)
        {
            DeletedList.Clear();
            DataTable _Table = pDataView.Table;
            _Table.Columns["flr_amount"].DefaultValue = 0m;
            _Table.Columns["flr_day"].DefaultValue = 1;
            _Table.Columns["flr_interval"].DefaultValue = 1;
            _Table.Columns["flr_repeat"].DefaultValue = 0;
            _Table.Columns["flr_enabled"].DefaultValue = 1;
            aGrid.DataSource = pDataView;
        }

        public DataView GetDataSource()
        {
            return aGrid.DataSource as DataView;
        }

        private void aAdd_Click(object sender, EventArgs e)
        {
            DataView _View = GetDataSource();
            if (_View == null) return;
            _View.Table.Rows.Add(_View.Table.NewRow());
            aGrid.CurrentCell = aGrid.Rows[aGrid.Rows.Count - 1].Cells[aName.Index];
            aGrid.Focus();
        }

        /// <summary>
        /// The current row leaves the table entirely, so FlatEdit's save never meets a deleted row.
        /// </summary>
        private void aDelete_Click(object sender, EventArgs e)
        {
            DataRowView _Row = aGrid.CurrentRow == null ? null : aGrid.CurrentRow.DataBoundItem as DataRowView;
            if (_Row == null) return;
            aAccountBox.Visible = false;
            if (!_Row.Row.IsNull("_auto_id")) DeletedList.Add(Convert.ToInt64(_Row.Row["_auto_id"]));
            _Row.Row.Table.Rows.Remove(_Row.Row);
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
