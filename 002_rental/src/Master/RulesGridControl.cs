using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;

namespace rental.Master
{
    /// <summary>
    /// Editable grid of a flat's charge rules (FlatRules). Rows can be added and deleted in the
    /// grid; the ids of deleted saved rows collect in DeletedList until FlatEdit saves.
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

            aAccount.DataSource = Common.DBController.Fill("select _auto_id, acc_name from [Account] order by acc_code");
            aAccount.ValueMember = "_auto_id";
            aAccount.DisplayMember = "acc_name";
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

        private void aGrid_UserDeletingRow(object sender, DataGridViewRowCancelEventArgs e)
        {
            DataRowView _Row = e.Row.DataBoundItem as DataRowView;
            if (_Row != null && !_Row.Row.IsNull("_auto_id")) DeletedList.Add(Convert.ToInt64(_Row.Row["_auto_id"]));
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
