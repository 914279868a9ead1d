using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;

namespace rental.Master
{
    /// <summary>
    /// The account picker of FlatEdit's editable grids (RulesGridControl, CostGridControl): a plain
    /// ComboBox of the accounts laid over the grid's account cell, which shows acc_name. A choice
    /// writes the account id (the field given to Attach) and acc_name to the row; Tab or Enter goes
    /// on to the amount cell of the same row.
    /// </summary>
    public class AccountCellBox : ComboBox
    {
        private DataGridView _Grid;
        private DataGridViewColumn _Account;
        private DataGridViewColumn _Amount;
        private string _IdField;
        private Func<DataRowView, bool> _CanEdit;

        /// <summary>
        /// pCanEdit, when given, says which rows the box may open on; pAccounts, when given, holds
        /// the ids of the only accounts it offers.
        /// </summary>
        public void Attach(DataGridView pGrid, DataGridViewColumn pAccount, DataGridViewColumn pAmount, string pIdField, Func<DataRowView, bool> pCanEdit = null, List<string> pAccounts = null)
        {
            _Grid = pGrid;
            _Account = pAccount;
            _Amount = pAmount;
            _IdField = pIdField;
            _CanEdit = pCanEdit;
            DataTable _Accounts = Common.DBController.Fill("select _auto_id, acc_name from [Account] order by acc_code");
            if (pAccounts != null)
                foreach (DataRow _Account in _Accounts.Select())
                    if (!pAccounts.Exists(_Id => _Id.Trim() == _Account["_auto_id"].ToString())) _Accounts.Rows.Remove(_Account);
            DataSource = _Accounts;
            ValueMember = "_auto_id";
            DisplayMember = "acc_name";
            _Grid.CellEnter += Grid_CellEnter;
        }

        private void Grid_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            if (e.ColumnIndex != _Account.Index || e.RowIndex < 0) return;
            DataRowView _Row = _Grid.Rows[e.RowIndex].DataBoundItem as DataRowView;
            if (_Row == null || (_CanEdit != null && !_CanEdit(_Row))) return;
            Tag = _Row;
            Bounds = _Grid.GetCellDisplayRectangle(e.ColumnIndex, e.RowIndex, false);
            SelectedIndex = -1;
            SelectedValue = _Row[_IdField];
            Visible = true;
            BeginInvoke(new MethodInvoker(() => Focus()));
        }

        /// <summary>
        /// Only a choice the user makes in the shown box is written to the row.
        /// </summary>
        protected override void OnSelectedIndexChanged(EventArgs e)
        {
            base.OnSelectedIndexChanged(e);
            DataRowView _Row = Tag as DataRowView;
            if (!Focused || _Row == null || SelectedValue == null) return;
            _Row[_IdField] = SelectedValue;
            _Row["acc_name"] = Text;
            _Row.EndEdit();
            _Grid.InvalidateColumn(_Account.Index);
        }

        protected override void OnPreviewKeyDown(PreviewKeyDownEventArgs e)
        {
            if (e.KeyCode == Keys.Tab) e.IsInputKey = true;
            base.OnPreviewKeyDown(e);
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            if (e.KeyCode != Keys.Tab && e.KeyCode != Keys.Enter) return;
            e.Handled = true;
            Visible = false;
            _Grid.Focus();
            if (_Grid.CurrentRow != null) _Grid.CurrentCell = _Grid.CurrentRow.Cells[_Amount.Index];
        }

        protected override void OnLeave(EventArgs e)
        {
            base.OnLeave(e);
            Visible = false;
        }
    }
}
