// Stand-in for DevExpress (DevExpress.XtraPivotGrid): a cross-tab over a DataView (row fields x
// column fields, data fields summed), shown in a DataGridView, with the cell events, summary data,
// layout and xls export its callers use. Written from the program's calls only.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using ClosedXML.Excel;
using DevExpress.Utils;
using DevExpress.Utils.Drawing;

namespace DevExpress.XtraPivotGrid
{
    /// <summary>
    /// Builds a cross-tab over a DataView and shows it in a read-only DataGridView. RefreshData
    /// groups record indexes by the value tuples of the row fields and of the column fields, using
    /// KeyComparer to match tuples. It sorts those groups through CompareValues and
    /// CustomFieldSort. For each cell it sums every data field and passes the result through
    /// CustomCellValue, CustomCellDisplayText and CustomDrawCell, and then FillGrid rebuilds the
    /// grid. Area, caption, sort and collection changes reach RefreshData through the owner, which
    /// does nothing while BeginUpdate calls outnumber EndUpdate calls. Layouts become tab-separated
    /// lines through PivotLayout, and ExportToXls copies the shown grid into a workbook.
    /// </summary>
    public enum PivotArea
    {
        RowArea,
        ColumnArea,
        FilterArea,
        DataArea
    }

    public enum PivotGridValueType
    {
        Value,
        Total,
        GrandTotal
    }

    public enum PivotSortMode
    {
        Default,
        Value,
        Custom
    }

    public enum PivotSortOrder
    {
        Ascending,
        Descending
    }

    /// <summary>
    /// This stub's grid uses only the fonts of Cell, FieldValue, FieldValueGrandTotal and
    /// GrandTotalCell, plus the horizontal alignment of FieldValueGrandTotal. The other
    /// appearances, and each field's ValueGrandTotal, are never read, whereas DevExpress applies
    /// them when painting.
    /// </summary>
    public class PivotGridAppearances
    {
        public AppearanceObject Cell { get; } = new AppearanceObject();
        public AppearanceObject DataHeaderArea { get; } = new AppearanceObject();
        public AppearanceObject FieldHeader { get; } = new AppearanceObject();
        public AppearanceObject FieldValue { get; } = new AppearanceObject();
        public AppearanceObject FieldValueGrandTotal { get; } = new AppearanceObject();
        public AppearanceObject FieldValueTotal { get; } = new AppearanceObject();
        public AppearanceObject GrandTotalCell { get; } = new AppearanceObject();
        public AppearanceObject HeaderArea { get; } = new AppearanceObject();
        public AppearanceObject RowHeaderArea { get; } = new AppearanceObject();
        public AppearanceObject SelectedCell { get; } = new AppearanceObject();
        public AppearanceObject TotalCell { get; } = new AppearanceObject();
    }

    public class PivotGridFieldAppearances
    {
        public AppearanceObject ValueGrandTotal { get; } = new AppearanceObject();
    }

    public class PivotGridOptionsView
    {
        /// <summary>
        /// Never read in this stub, so the grand-total column header stays shown. In DevExpress,
        /// false hides that header.
        /// </summary>
        public bool ShowColumnGrandTotalHeader { get; set; } = true;
        public bool ShowColumnGrandTotals { get; set; } = true;
    }

    /// <summary>A field of the cross-tab: a column of the data source placed in an area.</summary>
    public class PivotGridField : Component
    {
        private PivotArea _Area;
        private string _Caption;
        private PivotSortMode _SortMode;
        private PivotSortOrder _SortOrder;

        public PivotGridField()
        {
        }

        public PivotGridField(string pFieldName, PivotArea pArea)
        {
            FieldName = pFieldName;
            _Area = pArea;
        }

        internal PivotGridControl Owner { get; set; }

        public string FieldName { get; set; } = "";

        /// <summary>The field name when no caption is set.</summary>
        public string Caption
        {
            get { return string.IsNullOrEmpty(_Caption) ? FieldName : _Caption; }
            set { _Caption = value; Changed(); }
        }

        public PivotArea Area
        {
            get { return _Area; }
            set { _Area = value; Changed(); }
        }

        /// <summary>
        /// Unlike Area or Caption, setting Width or FieldName does not refresh the grid here. A new
        /// width shows only after the next RefreshData, whereas DevExpress applies it at once.
        /// </summary>
        public int Width { get; set; } = 100;

        public PivotSortMode SortMode
        {
            get { return _SortMode; }
            set { _SortMode = value; Changed(); }
        }

        public PivotSortOrder SortOrder
        {
            get { return _SortOrder; }
            set { _SortOrder = value; Changed(); }
        }

        /// <summary>Format of the field's values in row and column headers.</summary>
        public FormatInfo ValueFormat { get; } = new FormatInfo();

        /// <summary>Format of a data field's cells.</summary>
        public FormatInfo CellFormat { get; } = new FormatInfo();

        /// <summary>Format of a data field's grand-total cells; the cell format when not set.</summary>
        public FormatInfo GrandTotalCellFormat { get; } = new FormatInfo();

        public PivotGridFieldAppearances Appearance { get; } = new PivotGridFieldAppearances();

        private void Changed()
        {
            Owner?.RefreshData();
        }
    }

    public class PivotGridFieldCollection : IEnumerable<PivotGridField>
    {
        private readonly PivotGridControl _Owner;
        private readonly List<PivotGridField> _Fields = new List<PivotGridField>();

        internal PivotGridFieldCollection(PivotGridControl pOwner)
        {
            _Owner = pOwner;
        }

        public int Count
        {
            get { return _Fields.Count; }
        }

        public PivotGridField this[int pIndex]
        {
            get { return _Fields[pIndex]; }
        }

        /// <summary>The first field with that field name, or null.</summary>
        public PivotGridField this[string pFieldName]
        {
            get { return _Fields.FirstOrDefault(_F => _F.FieldName == pFieldName); }
        }

        public void Add(PivotGridField pField)
        {
            pField.Owner = _Owner;
            _Fields.Add(pField);
            _Owner.RefreshData();
        }

        public PivotGridField Add(string pFieldName, PivotArea pArea)
        {
            PivotGridField _Field = new PivotGridField(pFieldName, pArea);
            Add(_Field);
            return _Field;
        }

        public void Remove(PivotGridField pField)
        {
            if (_Fields.Remove(pField))
            {
                pField.Owner = null;
                _Owner.RefreshData();
            }
        }

        public void Clear()
        {
            _Fields.ForEach(_F => _F.Owner = null);
            _Fields.Clear();
            _Owner.RefreshData();
        }

        internal List<PivotGridField> InArea(PivotArea pArea)
        {
            return _Fields.Where(_F => _F.Area == pArea).ToList();
        }

        public IEnumerator<PivotGridField> GetEnumerator()
        {
            return _Fields.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }

    /// <summary>One summary line: the row-field values, then the column-field values, then the
    /// data-field sums. Null means no value.</summary>
    public class PivotSummaryDataRow
    {
        private readonly List<PivotGridField> _Fields;
        private readonly object[] _Values;

        internal PivotSummaryDataRow(List<PivotGridField> pFields, object[] pValues)
        {
            _Fields = pFields;
            _Values = pValues;
        }

        public object this[int pIndex]
        {
            get { return _Values[pIndex]; }
        }

        public object this[PivotGridField pField]
        {
            get
            {
                int _Index = _Fields.IndexOf(pField);
                return _Index < 0 ? null : _Values[_Index];
            }
        }
    }

    public class PivotSummaryDataSource : IEnumerable<PivotSummaryDataRow>
    {
        private readonly List<PivotSummaryDataRow> _Rows;

        internal PivotSummaryDataSource(List<PivotSummaryDataRow> pRows)
        {
            _Rows = pRows;
        }

        public int RowCount
        {
            get { return _Rows.Count; }
        }

        public PivotSummaryDataRow this[int pIndex]
        {
            get { return _Rows[pIndex]; }
        }

        public IEnumerator<PivotSummaryDataRow> GetEnumerator()
        {
            return _Rows.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }

    /// <summary>One cell of the cross-tab: a row key and a column key (null for a grand total) and a data field.</summary>
    public class PivotCellEventArgsBase : EventArgs
    {
        internal readonly PivotGridControl _Owner;
        internal readonly object[] _RowKey;
        internal readonly object[] _ColumnKey;
        internal readonly List<int> _Records;

        internal PivotCellEventArgsBase(PivotGridControl pOwner, object[] pRowKey, object[] pColumnKey, PivotGridField pDataField, List<int> pRecords, object pValue)
        {
            _Owner = pOwner;
            _RowKey = pRowKey;
            _ColumnKey = pColumnKey;
            _Records = pRecords;
            DataField = pDataField;
            Value = pValue;
        }

        public PivotGridField DataField { get; }

        /// <summary>The innermost column field of the cell, null in the grand-total column.</summary>
        public PivotGridField ColumnField
        {
            get { return _ColumnKey == null ? null : _Owner.ColumnFields.LastOrDefault(); }
        }

        /// <summary>The innermost row field of the cell, null in the grand-total row.</summary>
        public PivotGridField RowField
        {
            get { return _RowKey == null ? null : _Owner.RowFields.LastOrDefault(); }
        }

        public PivotGridValueType RowValueType
        {
            // This stub computes no subtotal rows or columns for outer fields, so Total never
            // occurs. DevExpress shows such totals by default and reports them as Total.
            get { return _RowKey == null ? PivotGridValueType.GrandTotal : PivotGridValueType.Value; }
        }

        public PivotGridValueType ColumnValueType
        {
            get { return _ColumnKey == null ? PivotGridValueType.GrandTotal : PivotGridValueType.Value; }
        }

        public object Value { get; set; }

        /// <summary>The cell's value of a row or column field; null for a total or another field.</summary>
        public object GetFieldValue(PivotGridField pField)
        {
            int _Index = _Owner.RowFields.IndexOf(pField);
            if (_Index >= 0)
                return _RowKey == null ? null : _RowKey[_Index];
            _Index = _Owner.ColumnFields.IndexOf(pField);
            if (_Index >= 0)
                return _ColumnKey == null ? null : _ColumnKey[_Index];
            return null;
        }

        /// <summary>The records under this cell, summarised by every row and column field.</summary>
        public PivotSummaryDataSource CreateSummaryDataSource()
        {
            return _Owner.CreateSummaryDataSource(_Records);
        }
    }

    /// <summary>Lets a handler replace the computed value of a cell.</summary>
    public class PivotCellValueEventArgs : PivotCellEventArgsBase
    {
        internal PivotCellValueEventArgs(PivotGridControl pOwner, object[] pRowKey, object[] pColumnKey, PivotGridField pDataField, List<int> pRecords, object pValue)
            : base(pOwner, pRowKey, pColumnKey, pDataField, pRecords, pValue)
        {
        }
    }

    /// <summary>Lets a handler replace the text shown for a cell.</summary>
    public class PivotCellDisplayTextEventArgs : PivotCellEventArgsBase
    {
        internal PivotCellDisplayTextEventArgs(PivotGridControl pOwner, object[] pRowKey, object[] pColumnKey, PivotGridField pDataField, List<int> pRecords, object pValue, string pText)
            : base(pOwner, pRowKey, pColumnKey, pDataField, pRecords, pValue)
        {
            DisplayText = pText;
        }

        public string DisplayText { get; set; }
    }

    /// <summary>Lets a handler change the appearance of a cell.</summary>
    public class PivotCustomDrawCellEventArgs : PivotCellEventArgsBase
    {
        internal PivotCustomDrawCellEventArgs(PivotGridControl pOwner, object[] pRowKey, object[] pColumnKey, PivotGridField pDataField, List<int> pRecords, object pValue)
            : base(pOwner, pRowKey, pColumnKey, pDataField, pRecords, pValue)
        {
        }

        public AppearanceObject Appearance { get; } = new AppearanceObject();
    }

    /// <summary>Lets a handler draw a column header value itself; Handled skips the default drawing.</summary>
    public class PivotCustomDrawFieldValueEventArgs : EventArgs
    {
        internal PivotCustomDrawFieldValueEventArgs(PivotGridField pField, object pValue, PivotGridValueType pValueType, Graphics pGraphics, Rectangle pBounds, AppearanceObject pAppearance)
        {
            Field = pField;
            Value = pValue;
            ValueType = pValueType;
            Graphics = pGraphics;
            GraphicsCache = new GraphicsCache(pGraphics);
            Bounds = pBounds;
            Appearance = pAppearance;
        }

        public PivotGridField Field { get; }
        public object Value { get; }
        public PivotGridValueType ValueType { get; }
        public Graphics Graphics { get; }
        public GraphicsCache GraphicsCache { get; }
        public Rectangle Bounds { get; }
        public AppearanceObject Appearance { get; }
        public bool Handled { get; set; }
    }

    /// <summary>Compares two values of a field whose SortMode is Custom; set Result and Handled.</summary>
    public class PivotGridCustomFieldSortEventArgs : EventArgs
    {
        private readonly DataView _View;

        internal PivotGridCustomFieldSortEventArgs(DataView pView, PivotGridField pField, object pValue1, object pValue2, int pRow1, int pRow2)
        {
            _View = pView;
            Field = pField;
            Value1 = pValue1;
            Value2 = pValue2;
            ListSourceRowIndex1 = pRow1;
            ListSourceRowIndex2 = pRow2;
        }

        public PivotGridField Field { get; }
        public object Value1 { get; }
        public object Value2 { get; }
        /// <summary>Index in the data source of a record holding Value1 (Value2).</summary>
        public int ListSourceRowIndex1 { get; }
        public int ListSourceRowIndex2 { get; }
        public int Result { get; set; }
        public bool Handled { get; set; }

        public object GetListSourceColumnValue(int pRowIndex, string pColumnName)
        {
            object _Value = _View[pRowIndex][pColumnName];
            return _Value == DBNull.Value ? null : _Value;
        }
    }

    /// <summary>Cell counts of the computed cross-tab, grand totals included.</summary>
    public class PivotGridCells
    {
        private readonly PivotGridControl _Owner;

        internal PivotGridCells(PivotGridControl pOwner)
        {
            _Owner = pOwner;
        }

        public int RowCount
        {
            get { return _Owner.CellValues.GetLength(0); }
        }

        public int ColumnCount
        {
            get { return _Owner.CellValues.GetLength(1); }
        }
    }

    /// <summary>Compares field-value tuples element by element (DBNull counts as null).</summary>
    internal class KeyComparer : IEqualityComparer<object[]>
    {
        public bool Equals(object[] x, object[] y)
        {
            return x.Length == y.Length && x.Zip(y, (a, b) => object.Equals(a, b)).All(_Same => _Same);
        }

        public int GetHashCode(object[] pKey)
        {
            return pKey.Aggregate(17, (h, v) => h * 31 + (v == null ? 0 : v.GetHashCode()));
        }
    }

    /// <summary>
    /// The cross-tab: DataSource is a DataView; rows are the distinct value tuples of the row
    /// fields, columns those of the column fields times the data fields, each cell the sum of a
    /// data field over its records, with a grand-total row and column. Recomputed whenever fields
    /// or data change, except between BeginUpdate and EndUpdate.
    /// </summary>
    public class PivotGridControl : Control
    {
        private readonly DataGridView _Grid = new DataGridView();
        private object _DataSource;
        private int _UpdateCount;
        private List<object[]> _RowKeys = new List<object[]>();
        private List<object[]> _ColumnKeys = new List<object[]>();
        private List<PivotGridField> _DataFields = new List<PivotGridField>();
        private string[,] _CellTexts = new string[0, 0];
        /// <summary>Header of each grid column: column key (null for grand totals) and data field.</summary>
        private readonly List<Tuple<object[], PivotGridField>> _GridColumns = new List<Tuple<object[], PivotGridField>>();

        public PivotGridControl()
        {
            Fields = new PivotGridFieldCollection(this);
            Cells = new PivotGridCells(this);
            _Grid.Dock = DockStyle.Fill;
            _Grid.ReadOnly = true;
            _Grid.AllowUserToAddRows = false;
            _Grid.AllowUserToDeleteRows = false;
            _Grid.RowHeadersVisible = false;
            _Grid.BackgroundColor = SystemColors.Window;
            _Grid.CellPainting += OnGridCellPainting;
            Controls.Add(_Grid);
        }

        public PivotGridFieldCollection Fields { get; }
        public PivotGridCells Cells { get; }
        public PivotGridAppearances Appearance { get; } = new PivotGridAppearances();
        public PivotGridOptionsView OptionsView { get; } = new PivotGridOptionsView();

        public event EventHandler<PivotCellValueEventArgs> CustomCellValue;
        public event EventHandler<PivotCellDisplayTextEventArgs> CustomCellDisplayText;
        public event EventHandler<PivotCustomDrawCellEventArgs> CustomDrawCell;
        public event EventHandler<PivotCustomDrawFieldValueEventArgs> CustomDrawFieldValue;
        public event EventHandler<PivotGridCustomFieldSortEventArgs> CustomFieldSort;

        /// <summary>A DataView (a DataTable is taken through its default view).</summary>
        public object DataSource
        {
            get { return _DataSource; }
            set { _DataSource = value; RefreshData(); }
        }

        internal List<PivotGridField> RowFields { get; private set; } = new List<PivotGridField>();
        internal List<PivotGridField> ColumnFields { get; private set; } = new List<PivotGridField>();

        /// <summary>Computed values: [row, column] with the grand-total row last and, when
        /// shown, the grand-total columns last.</summary>
        internal object[,] CellValues { get; private set; } = new object[0, 0];

        private DataView View
        {
            // Any source other than a DataTable or DataView gives null here, which leaves the
            // cross-tab empty. DevExpress also binds lists and other bindable sources.
            get { return _DataSource is DataTable ? ((DataTable)_DataSource).DefaultView : _DataSource as DataView; }
        }

        /// <summary>The computed (and custom) value of a data cell, counted like Cells.</summary>
        public object GetCellValue(int pColumnIndex, int pRowIndex)
        {
            return CellValues[pRowIndex, pColumnIndex];
        }

        public void BeginUpdate()
        {
            _UpdateCount++;
        }

        public void EndUpdate()
        {
            if (_UpdateCount > 0)
                _UpdateCount--;
            RefreshData();
        }

        private static object Normalize(object pValue)
        {
            return pValue == DBNull.Value ? null : pValue;
        }

        private object[] KeyOf(DataRowView pRow, List<PivotGridField> pFields)
        {
            return pFields.Select(_F => pRow.Row.Table.Columns.Contains(_F.FieldName) ? Normalize(pRow[_F.FieldName]) : null).ToArray();
        }

        /// <summary>Sum of a data field over records; null when none has a value. Decimal and
        /// integer columns sum as decimal, others as double.</summary>
        private object Sum(PivotGridField pField, IEnumerable<int> pRecords)
        {
            DataView _View = View;
            if (_View == null || !_View.Table.Columns.Contains(pField.FieldName))
                return null;
            Type _Type = _View.Table.Columns[pField.FieldName].DataType;
            bool _AsDouble = _Type == typeof(double) || _Type == typeof(float);
            decimal _Decimal = 0;
            double _Double = 0;
            bool _Any = false;
            foreach (int i in pRecords)
            {
                object _Value = _View[i][pField.FieldName];
                if (_Value == DBNull.Value || _Value == null)
                    continue;
                _Any = true;
                if (_AsDouble)
                    _Double += Convert.ToDouble(_Value);
                else
                    _Decimal += Convert.ToDecimal(_Value);
            }
            if (!_Any)
                return null;
            return _AsDouble ? (object)_Double : _Decimal;
        }

        private int CompareValues(PivotGridField pField, object pValue1, object pValue2, int pRow1, int pRow2)
        {
            int _Result = 0;
            bool _Handled = false;
            if (pField.SortMode == PivotSortMode.Custom && CustomFieldSort != null)
            {
                PivotGridCustomFieldSortEventArgs _Args = new PivotGridCustomFieldSortEventArgs(View, pField, pValue1, pValue2, pRow1, pRow2);
                CustomFieldSort(this, _Args);
                _Handled = _Args.Handled;
                _Result = _Args.Result;
            }
            if (!_Handled)
            {
                if (pValue1 == null || pValue2 == null)
                    _Result = pValue1 == null ? (pValue2 == null ? 0 : -1) : 1;
                else if (pValue1.GetType() == pValue2.GetType() && pValue1 is IComparable)
                    _Result = ((IComparable)pValue1).CompareTo(pValue2);
                else
                    _Result = string.Compare(pValue1.ToString(), pValue2.ToString(), StringComparison.CurrentCulture);
            }
            return pField.SortOrder == PivotSortOrder.Descending ? -_Result : _Result;
        }

        private List<object[]> SortKeys(Dictionary<object[], List<int>> pGroups, List<PivotGridField> pFields)
        {
            List<object[]> _Keys = pGroups.Keys.ToList();
            _Keys.Sort((a, b) =>
            {
                for (int i = 0; i < pFields.Count; i++)
                {
                    int _Result = CompareValues(pFields[i], a[i], b[i], pGroups[a][0], pGroups[b][0]);
                    if (_Result != 0)
                        return _Result;
                }
                return 0;
            });
            return _Keys;
        }

        /// <summary>Recomputes the cross-tab and the grid (not between BeginUpdate and EndUpdate).</summary>
        public void RefreshData()
        {
            if (_UpdateCount > 0)
                return;
            RowFields = Fields.InArea(PivotArea.RowArea);
            ColumnFields = Fields.InArea(PivotArea.ColumnArea);
            _DataFields = Fields.InArea(PivotArea.DataArea);
            DataView _View = View;
            KeyComparer _Comparer = new KeyComparer();
            var _RowGroups = new Dictionary<object[], List<int>>(_Comparer);
            var _ColumnGroups = new Dictionary<object[], List<int>>(_Comparer);
            var _CellGroups = new Dictionary<object[], List<int>>(_Comparer);
            List<int> _All = new List<int>();
            for (int i = 0; _View != null && i < _View.Count; i++)
            {
                object[] _RowKey = KeyOf(_View[i], RowFields), _ColumnKey = KeyOf(_View[i], ColumnFields);
                Add(_RowGroups, _RowKey, i);
                Add(_ColumnGroups, _ColumnKey, i);
                Add(_CellGroups, _RowKey.Concat(_ColumnKey).ToArray(), i);
                _All.Add(i);
            }
            _RowKeys = RowFields.Count == 0 ? new List<object[]>() : SortKeys(_RowGroups, RowFields);
            _ColumnKeys = ColumnFields.Count == 0 ? new List<object[]>() : SortKeys(_ColumnGroups, ColumnFields);

            // Row keys then the grand-total row (null); column keys then, if shown, the grand-total column.
            List<object[]> _Rows = _RowKeys.Concat(new object[][] { null }).ToList();
            List<object[]> _Columns = _ColumnKeys.ToList();
            if (ColumnFields.Count == 0 || OptionsView.ShowColumnGrandTotals)
                _Columns.Add(null);
            _GridColumns.Clear();
            foreach (object[] _ColumnKey in _Columns)
                foreach (PivotGridField _DataField in _DataFields)
                    _GridColumns.Add(Tuple.Create(_ColumnKey, _DataField));

            CellValues = new object[_Rows.Count, _GridColumns.Count];
            _CellTexts = new string[_Rows.Count, _GridColumns.Count];
            Color[,] _BackColors = new Color[_Rows.Count, _GridColumns.Count];
            for (int r = 0; r < _Rows.Count; r++)
            {
                for (int c = 0; c < _GridColumns.Count; c++)
                {
                    object[] _RowKey = _Rows[r], _ColumnKey = _GridColumns[c].Item1;
                    PivotGridField _DataField = _GridColumns[c].Item2;
                    List<int> _Records;
                    if (_RowKey == null && _ColumnKey == null)
                        _Records = _All;
                    else if (_RowKey == null)
                        _Records = _ColumnGroups[_ColumnKey];
                    else if (_ColumnKey == null)
                        _Records = _RowGroups[_RowKey];
                    else if (!_CellGroups.TryGetValue(_RowKey.Concat(_ColumnKey).ToArray(), out _Records))
                        _Records = new List<int>();

                    PivotCellValueEventArgs _ValueArgs = new PivotCellValueEventArgs(this, _RowKey, _ColumnKey, _DataField, _Records, Sum(_DataField, _Records));
                    CustomCellValue?.Invoke(this, _ValueArgs);
                    object _Value = _ValueArgs.Value;
                    CellValues[r, c] = _Value;

                    FormatInfo _Format = _RowKey == null && _DataField.GrandTotalCellFormat.FormatType != FormatType.None ? _DataField.GrandTotalCellFormat : _DataField.CellFormat;
                    PivotCellDisplayTextEventArgs _TextArgs = new PivotCellDisplayTextEventArgs(this, _RowKey, _ColumnKey, _DataField, _Records, _Value, _Format.GetDisplayText(_Value));
                    CustomCellDisplayText?.Invoke(this, _TextArgs);
                    _CellTexts[r, c] = _TextArgs.DisplayText;

                    PivotCustomDrawCellEventArgs _DrawArgs = new PivotCustomDrawCellEventArgs(this, _RowKey, _ColumnKey, _DataField, _Records, _Value);
                    CustomDrawCell?.Invoke(this, _DrawArgs);
                    // Only the back colour set in CustomDrawCell is kept. DevExpress also applies
                    // the handler's other appearance settings when painting the cell.
                    _BackColors[r, c] = _DrawArgs.Appearance.Options.UseBackColor ? _DrawArgs.Appearance.BackColor : Color.Empty;
                }
            }
            FillGrid(_Rows, _BackColors);
        }

        private static void Add(Dictionary<object[], List<int>> pGroups, object[] pKey, int pRecord)
        {
            List<int> _List;
            if (!pGroups.TryGetValue(pKey, out _List))
                pGroups[pKey] = _List = new List<int>();
            _List.Add(pRecord);
        }

        private string ColumnCaption(Tuple<object[], PivotGridField> pColumn)
        {
            string _Caption = pColumn.Item1 == null ? pColumn.Item2.Caption
                : string.Join(" / ", pColumn.Item1.Select((v, i) => ColumnFields[i].ValueFormat.GetDisplayText(v)));
            if (pColumn.Item1 != null && _DataFields.Count > 1)
                _Caption += " - " + pColumn.Item2.Caption;
            return _Caption;
        }

        private void FillGrid(List<object[]> pRows, Color[,] pBackColors)
        {
            _Grid.SuspendLayout();
            _Grid.Rows.Clear();
            _Grid.Columns.Clear();
            _Grid.DefaultCellStyle.Font = Appearance.Cell.GetFontOrNull() ?? Font;
            _Grid.ColumnHeadersDefaultCellStyle.Font = Appearance.FieldValue.GetFontOrNull() ?? Font;
            // Mono's DataGridView draws no text taller than its cell, so the header and the rows
            // follow their fonts.
            _Grid.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            _Grid.ColumnHeadersHeight = _Grid.ColumnHeadersDefaultCellStyle.Font.Height + 8;
            foreach (PivotGridField _Field in RowFields)
                AddGridColumn(_Field.Caption, _Field.Width, DataGridViewContentAlignment.MiddleLeft, null);
            foreach (Tuple<object[], PivotGridField> _Column in _GridColumns)
            {
                DataGridViewColumn _GridColumn = AddGridColumn(ColumnCaption(_Column), _Column.Item2.Width, DataGridViewContentAlignment.MiddleRight, _Column);
                if (_Column.Item1 == null && ColumnFields.Count > 0)
                {
                    _GridColumn.HeaderCell.Style.Font = Appearance.FieldValueGrandTotal.GetFontOrNull();
                    if (Appearance.FieldValueGrandTotal.TextOptions.HAlignment != HorzAlignment.Default)
                        _GridColumn.HeaderCell.Style.Alignment = Appearance.FieldValueGrandTotal.TextOptions.ToContentAlignment();
                }
            }
            for (int r = 0; r < pRows.Count && _Grid.Columns.Count > 0; r++)
            {
                DataGridViewRow _Row = new DataGridViewRow();
                _Row.CreateCells(_Grid);
                for (int i = 0; i < RowFields.Count; i++)
                    _Row.Cells[i].Value = pRows[r] == null ? (i == 0 ? "總數:" : "") : RowFields[i].ValueFormat.GetDisplayText(pRows[r][i]);
                for (int c = 0; c < _GridColumns.Count; c++)
                {
                    _Row.Cells[RowFields.Count + c].Value = _CellTexts[r, c];
                    if (!pBackColors[r, c].IsEmpty)
                        _Row.Cells[RowFields.Count + c].Style.BackColor = pBackColors[r, c];
                }
                if (pRows[r] == null)
                    _Row.DefaultCellStyle.Font = Appearance.GrandTotalCell.GetFontOrNull() ?? new Font(Font, FontStyle.Bold);
                _Row.Height = (_Row.DefaultCellStyle.Font ?? _Grid.DefaultCellStyle.Font).Height + 8;
                _Grid.Rows.Add(_Row);
            }
            _Grid.ResumeLayout();
        }

        private DataGridViewColumn AddGridColumn(string pCaption, int pWidth, DataGridViewContentAlignment pAlignment, object pTag)
        {
            DataGridViewTextBoxColumn _Column = new DataGridViewTextBoxColumn();
            _Column.HeaderText = pCaption;
            _Column.Width = pWidth > 0 ? pWidth : 100;
            _Column.SortMode = DataGridViewColumnSortMode.NotSortable;
            _Column.DefaultCellStyle.Alignment = pAlignment;
            _Column.Tag = pTag;
            _Grid.Columns.Add(_Column);
            return _Column;
        }

        /// <summary>Column headers of column-field values go through CustomDrawFieldValue.</summary>
        private void OnGridCellPainting(object sender, DataGridViewCellPaintingEventArgs e)
        {
            // DevExpress raises this event for row values, totals and grand-total headers as well.
            // Here only column headers of column-field values get it, and the field passed is
            // always the innermost column field.
            if (e.RowIndex != -1 || e.ColumnIndex < 0 || CustomDrawFieldValue == null)
                return;
            Tuple<object[], PivotGridField> _Column = _Grid.Columns[e.ColumnIndex].Tag as Tuple<object[], PivotGridField>;
            if (_Column == null || _Column.Item1 == null)
                return;
            AppearanceObject _Appearance = new AppearanceObject();
            _Appearance.Font = e.CellStyle.Font ?? Font;
            _Appearance.ForeColor = e.CellStyle.ForeColor.IsEmpty ? ForeColor : e.CellStyle.ForeColor;
            PivotCustomDrawFieldValueEventArgs _Args = new PivotCustomDrawFieldValueEventArgs(ColumnFields.Last(), _Column.Item1.Last(), PivotGridValueType.Value, e.Graphics, e.CellBounds, _Appearance);
            CustomDrawFieldValue(this, _Args);
            e.Handled = _Args.Handled;
        }

        /// <summary>Every record summarised by all row and column fields (all records when pRecords is null).</summary>
        public PivotSummaryDataSource CreateSummaryDataSource()
        {
            DataView _View = View;
            return CreateSummaryDataSource(_View == null ? new List<int>() : Enumerable.Range(0, _View.Count).ToList());
        }

        internal PivotSummaryDataSource CreateSummaryDataSource(List<int> pRecords)
        {
            List<PivotGridField> _KeyFields = RowFields.Concat(ColumnFields).ToList();
            var _Groups = new Dictionary<object[], List<int>>(new KeyComparer());
            List<object[]> _Order = new List<object[]>();
            foreach (int i in pRecords)
            {
                object[] _Key = KeyOf(View[i], _KeyFields);
                if (!_Groups.ContainsKey(_Key))
                    _Order.Add(_Key);
                Add(_Groups, _Key, i);
            }
            List<PivotGridField> _AllFields = _KeyFields.Concat(_DataFields).ToList();
            return new PivotSummaryDataSource(_Order.Select(_Key => new PivotSummaryDataRow(_AllFields,
                _Key.Concat(_DataFields.Select(_F => Sum(_F, _Groups[_Key]))).ToArray())).ToList());
        }

        /// <summary>Writes the fields (name, area, caption, width, cell and grand-total formats) one per line.</summary>
        public void SaveLayoutToStream(Stream pStream)
        {
            // This stub writes tab-separated lines holding a few field properties. DevExpress
            // saves an XML layout, so a layout saved here cannot be restored by DevExpress, and
            // the reverse holds too.
            StreamWriter _Writer = new StreamWriter(pStream);
            foreach (PivotGridField _Field in Fields)
            {
                _Writer.WriteLine(PivotLayout.Write(_Field.FieldName, _Field.Area, _Field.Caption, _Field.Width, _Field.CellFormat, _Field.GrandTotalCellFormat));
            }
            _Writer.Flush();
        }

        /// <summary>Writes the cross-tab as shown (captions, row values, computed cells) to an Excel file.</summary>
        public void ExportToXls(string pFile, DevExpress.XtraPrinting.XlsExportOptions pOptions)
        {
            // ClosedXML writes the Open XML workbook format whatever extension pFile has.
            // DevExpress ExportToXls writes the older binary XLS format.
            using (XLWorkbook _Book = new XLWorkbook())
            {
                IXLWorksheet _Sheet = _Book.Worksheets.Add(string.IsNullOrEmpty(pOptions.SheetName) ? "Sheet" : pOptions.SheetName);
                _Sheet.ShowGridLines = pOptions.ShowGridLines;
                for (int c = 0; c < _Grid.Columns.Count; c++)
                {
                    _Sheet.Cell(1, c + 1).Value = _Grid.Columns[c].HeaderText;
                    _Sheet.Cell(1, c + 1).Style.Font.Bold = true;
                }
                for (int r = 0; r < _Grid.Rows.Count; r++)
                {
                    for (int c = 0; c < _Grid.Columns.Count; c++)
                    {
                        IXLCell _Cell = _Sheet.Cell(r + 2, c + 1);
                        int _DataColumn = c - RowFields.Count;
                        object _Value = _DataColumn >= 0 ? CellValues[r, _DataColumn] : null;
                        if (_DataColumn >= 0 && pOptions.TextExportMode == DevExpress.XtraPrinting.TextExportMode.Value && _Value != null)
                            _Cell.Value = Convert.ToDouble(_Value);
                        else
                            _Cell.Value = Convert.ToString(_Grid.Rows[r].Cells[c].Value);
                        if (_DataColumn >= 0)
                            _Cell.Style.Alignment.Horizontal = XLAlignmentHorizontalValues.Right;
                    }
                }
                for (int c = 0; c < _Grid.Columns.Count; c++)
                    _Sheet.Column(c + 1).Width = _Grid.Columns[c].Width / 7.0;
                using (FileStream _Stream = new FileStream(pFile, FileMode.Create, FileAccess.Write))
                {
                    _Book.SaveAs(_Stream);
                }
            }
        }
    }

    /// <summary>The text form of a field in a saved pivot layout, shared with the report pivot grid.</summary>
    internal static class PivotLayout
    {
        public static string Write(string pFieldName, PivotArea pArea, string pCaption, int pWidth, FormatInfo pCellFormat, FormatInfo pGrandTotalFormat)
        {
            return string.Join("\t", new[] { pFieldName, pArea.ToString(), pCaption, pWidth.ToString(),
                pCellFormat.FormatType.ToString(), pCellFormat.FormatString, pGrandTotalFormat.FormatType.ToString(), pGrandTotalFormat.FormatString }
                .Select(_S => (_S ?? "").Replace("\t", " ").Replace("\r", " ").Replace("\n", " ")));
        }

        /// <summary>Calls pAdd(fieldName, area, caption, width, cell format, grand-total format) for each line.</summary>
        public static void Read(Stream pStream, Action<string, PivotArea, string, int, FormatInfo, FormatInfo> pAdd)
        {
            StreamReader _Reader = new StreamReader(pStream);
            string _Line;
            while ((_Line = _Reader.ReadLine()) != null)
            {
                string[] _Parts = _Line.Split('\t');
                if (_Parts.Length < 8)
                    continue;
                FormatInfo _Cell = new FormatInfo { FormatType = (FormatType)Enum.Parse(typeof(FormatType), _Parts[4]), FormatString = _Parts[5] };
                FormatInfo _Total = new FormatInfo { FormatType = (FormatType)Enum.Parse(typeof(FormatType), _Parts[6]), FormatString = _Parts[7] };
                pAdd(_Parts[0], (PivotArea)Enum.Parse(typeof(PivotArea), _Parts[1]), _Parts[2], int.Parse(_Parts[3]), _Cell, _Total);
            }
        }
    }
}
