#region USING

using System.Data;
using System.Drawing;
using System.Windows.Forms;

#endregion

namespace memdb.controls
{
    public static class DataGridViewExtension
    {
        /// <summary>
        /// The DataRow of the current row, or null when there is none.
        /// </summary>
        public static DataRow GetDataRow(this DataGridView pGrid)
        {
            if (pGrid.CurrentRow == null) return null;
            DataRowView _RowView = pGrid.CurrentRow.DataBoundItem as DataRowView;
            return _RowView == null ? null : _RowView.Row;
        }

        /// <summary>
        /// True when the mouse is over a data cell, not over a header.
        /// </summary>
        public static bool IsCursorCell(this DataGridView pGrid)
        {
            Point _Point = pGrid.PointToClient(Control.MousePosition);
            DataGridView.HitTestInfo _Hit = pGrid.HitTest(_Point.X, _Point.Y);
            return _Hit.Type == DataGridViewHitTestType.Cell && _Hit.RowIndex >= 0;
        }
    }
}
