#region USING

using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

#endregion

namespace memdb.controls
{
    /// <summary>
    /// Read-only list over a DataView. ReloadData asks the owner for the data through
    /// ReloadDataRequest, whose handler calls SetDataTable; data may come before the columns.
    /// </summary>
    public partial class grid : UserControl
    {
        #region VAR

        private DataView _DataView = null;
        private bool _SortEnabled = true;

        #endregion

        public event EventHandler ReloadDataRequest;
        public event EventHandler DataRowClicked;
        public event EventHandler SelectedRowChanged;

        public grid()
        {
            InitializeComponent();
            // Only the columns made by AddColumn are shown.
            aGrid.AutoGenerateColumns = false;
        }

        /// <summary>
        /// Paints rows whose "row_group" value is true in a band colour.
        /// </summary>
        public bool ShowGroupingColor { get; set; }

        public void ReloadData()
        {
            if (ReloadDataRequest != null) ReloadDataRequest(this, EventArgs.Empty);
        }

        public void SetDataTable(DataView pDataView)
        {
            _DataView = pDataView;
            aGrid.DataSource = pDataView;
        }

        public void StartAddColumn()
        {
            aGrid.SuspendLayout();
            aGrid.Columns.Clear();
        }

        /// <summary>
        /// Adds a column bound to pField; typeof(bool) makes a check box column, a pWidth of -1
        /// fills the rest of the grid. format is the display format, "" for none.
        /// </summary>
        public DataGridViewColumn AddColumn(string pCaption, string pField, int pWidth, Type pType = null, DataGridViewContentAlignment pAlign = DataGridViewContentAlignment.MiddleLeft, string format = "")
        {
            DataGridViewColumn _Column;
            if (pType == typeof(bool))
                _Column = new DataGridViewCheckBoxColumn();
            else
                _Column = new DataGridViewTextBoxColumn();
            _Column.Name = pField;
            _Column.DataPropertyName = pField;
            _Column.HeaderText = pCaption;
            _Column.Width = Math.Max(pWidth, _Column.MinimumWidth);
            // A width of -1 (given to the last column, e.g. 備註) takes the rest of the grid.
            if (pWidth < 0) _Column.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            if (pType != null) _Column.ValueType = pType;
            _Column.DefaultCellStyle.Alignment = pAlign;
            _Column.DefaultCellStyle.Format = format;
            _Column.SortMode = _SortEnabled ? DataGridViewColumnSortMode.Automatic : DataGridViewColumnSortMode.NotSortable;
            aGrid.Columns.Add(_Column);
            return _Column;
        }

        public void EndAddColumn()
        {
            // Bound again so that columns added after the data take their values.
            aGrid.DataSource = null;
            aGrid.DataSource = _DataView;
            aGrid.ResumeLayout();
        }

        /// <summary>
        /// The DataRow of the current row, or null when there is none.
        /// </summary>
        public DataRow GetDataRow()
        {
            return aGrid.GetDataRow();
        }

        /// <summary>
        /// The bound view, with the sort the user chose.
        /// </summary>
        public DataView GetDataView()
        {
            return _DataView;
        }

        /// <summary>
        /// A new detached row of the bound table, or null when there is no data.
        /// </summary>
        public DataRow GetNewRow()
        {
            return _DataView == null ? null : _DataView.Table.NewRow();
        }

        public DataGridView GetDataGridView()
        {
            return aGrid;
        }

        public void EnabledSortColumn(bool pEnabled)
        {
            _SortEnabled = pEnabled;
            foreach (DataGridViewColumn _Column in aGrid.Columns)
            {
                _Column.SortMode = pEnabled ? DataGridViewColumnSortMode.Automatic : DataGridViewColumnSortMode.NotSortable;
            }
        }

        private void aGrid_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // Header double-clicks (row -1) do not count.
            if (e.RowIndex >= 0 && DataRowClicked != null) DataRowClicked(this, EventArgs.Empty);
        }

        private void aGrid_CurrentCellChanged(object sender, EventArgs e)
        {
            if (SelectedRowChanged != null) SelectedRowChanged(this, EventArgs.Empty);
        }

        private void aGrid_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            if (!ShowGroupingColor || e.RowIndex < 0) return;
            DataRowView _RowView = aGrid.Rows[e.RowIndex].DataBoundItem as DataRowView;
            bool _Group;
            // row_group is a text column holding "True", "False" or "".
            if (_RowView != null && _RowView.DataView.Table.Columns.Contains("row_group")
                && bool.TryParse(_RowView["row_group"].ToString(), out _Group) && _Group)
                e.CellStyle.BackColor = Color.AliceBlue;
        }
    }
}
