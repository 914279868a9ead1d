/*
 * Wraps a pivot grid whose row, column and data fields are added by name, and whose data comes
 * from the DataView passed to SetDataTable. RefreshDataSource binds that view directly, or a
 * filtered copy once column values have been removed. The constructor wires each grid event to a
 * lookup in one of the handler dictionaries, so handlers and HideZero fields added later take
 * effect on the next draw. CustomSortFieldList lets a field be ordered by another column's values
 * instead of its own.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Windows.Forms;
using DevExpress.XtraPivotGrid;

namespace rental.General
{
    /// <summary>
    /// The summary (pivot) grid under a listing and the pivot mode of GridReport: row fields,
    /// column fields and summed data fields over the DataView given to SetDataTable.
    /// </summary>
    public class GridFooterControl : UserControl, memdb.controls.IGridFooter
    {
        private PivotGridControl aPivotGrid;
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Field name -> name of the column whose values order that field (custom sorting).
        /// </summary>
        public Dictionary<string, string> CustomSortFieldList = new Dictionary<string, string>();

        /// <summary>
        /// The last view given to SetDataTable, kept so the filtered copy can be rebuilt from it
        /// each time a column value is removed.
        /// </summary>
        private DataView _DataView = null;
        private readonly List<string> _HideZeroFields = new List<string>();
        /// <summary>
        /// Values are matched with Equals, so only cells holding a DateTime equal to a stored one
        /// are dropped; entries are only ever added.
        /// </summary>
        private readonly List<object> _RemovedColumnValues = new List<object>();
        private readonly Dictionary<string, Action<PivotCustomDrawCellEventArgs>> _DrawCellEvents = new Dictionary<string, Action<PivotCustomDrawCellEventArgs>>();
        /// <summary>
        /// Keyed by the header value itself, not by a field name, so one handler serves that value
        /// in whichever field shows it.
        /// </summary>
        private readonly Dictionary<object, Action<PivotCustomDrawFieldValueEventArgs>> _DrawFieldEvents = new Dictionary<object, Action<PivotCustomDrawFieldValueEventArgs>>();
        private readonly Dictionary<string, Action<PivotCellValueEventArgs>> _CellValueEvents = new Dictionary<string, Action<PivotCellValueEventArgs>>();

        public GridFooterControl()
        {
            InitializeComponent();
            // Each grid event is wired once here; the lambdas look handlers up at event time, so
            // later registrations need no rewiring.
            aPivotGrid.CustomDrawCell += (s, e) =>
            {
                Action<PivotCustomDrawCellEventArgs> tAction;
                if (e.DataField != null && _DrawCellEvents.TryGetValue(e.DataField.FieldName, out tAction)) tAction(e);
            };
            aPivotGrid.CustomDrawFieldValue += (s, e) =>
            {
                Action<PivotCustomDrawFieldValueEventArgs> tAction;
                if (e.Value != null && _DrawFieldEvents.TryGetValue(e.Value, out tAction)) tAction(e);
            };
            aPivotGrid.CustomCellValue += (s, e) =>
            {
                Action<PivotCellValueEventArgs> tAction;
                if (e.DataField != null && _CellValueEvents.TryGetValue(e.DataField.FieldName, out tAction)) tAction(e);
            };
            aPivotGrid.CustomCellDisplayText += (s, e) =>
            {
                // Zero cells of a HideZero field show blank.
                if (e.DataField != null && _HideZeroFields.Contains(e.DataField.FieldName) && e.Value != null && Convert.ToDecimal(e.Value) == 0)
                    e.DisplayText = "";
            };
            aPivotGrid.CustomFieldSort += (s, e) =>
            {
                string tSortField;
                if (e.Field != null && CustomSortFieldList.TryGetValue(e.Field.FieldName, out tSortField))
                {
                    // Both values come from the sort column of the two source rows, not from the
                    // field being sorted.
                    object tValue1 = e.GetListSourceColumnValue(e.ListSourceRowIndex1, tSortField);
                    object tValue2 = e.GetListSourceColumnValue(e.ListSourceRowIndex2, tSortField);
                    // DBNull is turned into null because Comparer.Default orders null before any
                    // value; for sort values 3 and DBNull the result is positive, so the blank row
                    // comes first.
                    e.Result = System.Collections.Comparer.Default.Compare(tValue1 is DBNull ? null : tValue1, tValue2 is DBNull ? null : tValue2);
                    // Handled makes the grid use this result instead of its own comparison for
                    // this pair.
                    e.Handled = true;
                }
            };
        }

        public PivotGridControl GetPivotGrid()
        {
            return aPivotGrid;
        }

        public PivotGridField GetField(string pField)
        {
            return aPivotGrid.Fields[pField];
        }

        public void SetDataTable(DataView pDataView)
        {
            _DataView = pDataView;
            RefreshDataSource();
        }

        /// <summary>
        /// Rows whose column-field value is one of the removed values are left out, so that column
        /// is not shown.
        /// </summary>
        private void RefreshDataSource()
        {
            // With nothing to remove, the view is bound as it is, so its own filter and sort stay
            // live.
            if (_DataView == null || _RemovedColumnValues.Count == 0)
            {
                aPivotGrid.DataSource = _DataView;
                return;
            }
            // ToTable copies the rows the view shows, so deleting from the copy leaves the
            // underlying table untouched.
            DataTable tTable = _DataView.ToTable();
            foreach (PivotGridField tField in aPivotGrid.Fields)
            {
                if (tField.Area != PivotArea.ColumnArea || !tTable.Columns.Contains(tField.FieldName)) continue;
                // Walking backwards keeps RemoveAt from shifting rows not yet checked: removing
                // row 5 leaves rows 0 to 4 at their indexes.
                for (int i = tTable.Rows.Count - 1; i >= 0; i--)
                {
                    if (_RemovedColumnValues.Contains(tTable.Rows[i][tField.FieldName])) tTable.Rows.RemoveAt(i);
                }
            }
            // The grid now reads a detached copy, so changes to the original view show only after
            // SetDataTable or AddRemoveColumnValue rebuilds it.
            aPivotGrid.DataSource = new DataView(tTable);
        }

        public void AddColumn(string pField, string pCaption, int pWidth = -1, string pFormat = "", Type pType = null)
        {
            AddField(pField, pCaption, pWidth, pFormat, pType, PivotArea.ColumnArea);
        }

        public void AddRow(string pField, string pCaption, int pWidth = -1, string pFormat = "", Type pType = null)
        {
            AddField(pField, pCaption, pWidth, pFormat, pType, PivotArea.RowArea);
        }

        public void AddCalculate(string pField, string pCaption, int pWidth = -1)
        {
            PivotGridField tField = AddField(pField, pCaption, pWidth, "", null, PivotArea.DataArea);
            tField.CellFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            // Cells and grand totals both use "n2", so a sum of 1234.5 shows as 1,234.50 under an
            // English culture.
            tField.CellFormat.FormatString = "n2";
            tField.GrandTotalCellFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            tField.GrandTotalCellFormat.FormatString = "n2";
        }

        private PivotGridField AddField(string pField, string pCaption, int pWidth, string pFormat, Type pType, PivotArea pArea)
        {
            PivotGridField tField = aPivotGrid.Fields.Add(pField, pArea);
            tField.Caption = pCaption;
            // The default width of -1 keeps the grid's own width.
            if (pWidth > 0) tField.Width = pWidth;
            // The format applies to date fields; other fields show their values as they are.
            if (pType == typeof(DateTime) && !string.IsNullOrEmpty(pFormat))
            {
                tField.ValueFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
                tField.ValueFormat.FormatString = pFormat;
            }
            return tField;
        }

        public void ClearRow()
        {
            RemoveFields(PivotArea.RowArea);
        }

        public void ClearCalculate()
        {
            RemoveFields(PivotArea.DataArea);
        }

        private void RemoveFields(PivotArea pArea)
        {
            // Fields are collected first, because removing them while enumerating
            // aPivotGrid.Fields would change the collection under the loop.
            List<PivotGridField> tList = new List<PivotGridField>();
            foreach (PivotGridField tField in aPivotGrid.Fields)
            {
                if (tField.Area == pArea) tList.Add(tField);
            }
            tList.ForEach(f => aPivotGrid.Fields.Remove(f));
        }

        public void HideZero(string pField)
        {
            // Takes effect at the next draw through CustomCellDisplayText; the data source is not
            // rebuilt.
            _HideZeroFields.Add(pField);
        }

        public void AddRemoveColumnValue(DateTime pValue)
        {
            _RemovedColumnValues.Add(pValue);
            // Unlike the handler registrations, a removal applies at once, because the source is
            // rebuilt immediately.
            RefreshDataSource();
        }

        public void AddCustomDrawCellEvent(string pField, Action<PivotCustomDrawCellEventArgs> pAction)
        {
            // Assigning by key replaces any earlier handler for the same field, so each field has
            // at most one.
            _DrawCellEvents[pField] = pAction;
        }

        public void AddCustomFieldEvent(object pValue, Action<PivotCustomDrawFieldValueEventArgs> pAction)
        {
            _DrawFieldEvents[pValue] = pAction;
        }

        public void AddCustomCellValueEvent(string pField, Action<PivotCellValueEventArgs> pAction)
        {
            _CellValueEvents[pField] = pAction;
        }

        public void BeginUpdate()
        {
            aPivotGrid.BeginUpdate();
        }

        public void EndUpdate()
        {
            aPivotGrid.EndUpdate();
        }

        public byte[] GetLayout()
        {
            using (MemoryStream tStream = new MemoryStream())
            {
                // The layout is written to memory, and ToArray copies it out before the stream is
                // disposed.
                aPivotGrid.SaveLayoutToStream(tStream);
                return tStream.ToArray();
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.aPivotGrid = new DevExpress.XtraPivotGrid.PivotGridControl();
            this.SuspendLayout();
            // 
            // aPivotGrid
            // 
            this.aPivotGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.aPivotGrid.Location = new System.Drawing.Point(0, 0);
            this.aPivotGrid.Name = "aPivotGrid";
            this.aPivotGrid.Size = new System.Drawing.Size(600, 180);
            this.aPivotGrid.TabIndex = 0;
            // 
            // GridFooterControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(10F, 20F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.aPivotGrid);
            this.Font = new System.Drawing.Font("Microsoft JhengHei UI", 12F);
            this.Name = "GridFooterControl";
            this.Size = new System.Drawing.Size(600, 180);
            this.ResumeLayout(false);
        }
    }
}
