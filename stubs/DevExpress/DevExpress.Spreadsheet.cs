// Stand-in for DevExpress (DevExpress.Spreadsheet): an in-memory sheet model (cells by row and
// column, named styles, row/column settings, merged ranges) for the spreadsheet control's callers.
// Written from the program's calls only.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;

namespace DevExpress.Spreadsheet
{
    public enum BorderLineStyle
    {
        None,
        Thin,
        Medium,
        Double,
        Hair
    }

    public enum BuiltInStyleId
    {
        Normal
    }

    public enum DocumentFormat
    {
        Xls
    }

    public enum PageOrientation
    {
        Portrait,
        Landscape
    }

    public enum SpreadsheetHorizontalAlignment
    {
        General,
        Left,
        Center,
        Right
    }

    public enum SpreadsheetVerticalAlignment
    {
        Top,
        Center,
        Bottom
    }

    /// <summary>A cell value: empty, a number, text, a date or a boolean.</summary>
    public class CellValue
    {
        public static readonly CellValue Empty = new CellValue(null);

        private CellValue(object pValue)
        {
            Object = pValue;
        }

        /// <summary>Null, double, string, DateTime or bool.</summary>
        public object Object { get; }

        public bool IsEmpty
        {
            get { return Object == null; }
        }

        /// <summary>Numbers become double; DBNull and null are empty.</summary>
        public static CellValue FromObject(object pValue)
        {
            if (pValue == null || pValue == DBNull.Value)
                return Empty;
            if (pValue is CellValue)
                return (CellValue)pValue;
            if (pValue is string || pValue is DateTime || pValue is bool)
                return new CellValue(pValue);
            TypeCode _Code = Type.GetTypeCode(pValue.GetType());
            if (_Code >= TypeCode.SByte && _Code <= TypeCode.Decimal)
                return new CellValue(Convert.ToDouble(pValue));
            return new CellValue(pValue.ToString());
        }

        public static implicit operator CellValue(string pValue) { return FromObject(pValue); }
        public static implicit operator CellValue(double pValue) { return new CellValue(pValue); }
        public static implicit operator CellValue(int pValue) { return new CellValue((double)pValue); }
        public static implicit operator CellValue(DateTime pValue) { return new CellValue(pValue); }
        public static implicit operator CellValue(bool pValue) { return new CellValue(pValue); }

        /// <summary>The value under a number format (a .NET or Excel-style format string).</summary>
        public string ToText(string pFormat)
        {
            if (Object == null)
                return "";
            if (!string.IsNullOrEmpty(pFormat) && Object is IFormattable)
                return ((IFormattable)Object).ToString(pFormat, null);
            return Object.ToString();
        }

        public override string ToString()
        {
            return ToText(null);
        }
    }

    /// <summary>Orders values: numbers, then dates, text and booleans; empty cells last.</summary>
    internal class CellValueComparer : IComparer<CellValue>
    {
        private readonly int _Sign;

        public CellValueComparer(bool pAscending)
        {
            _Sign = pAscending ? 1 : -1;
        }

        public int Compare(CellValue x, CellValue y)
        {
            bool _XEmpty = x == null || x.IsEmpty, _YEmpty = y == null || y.IsEmpty;
            if (_XEmpty || _YEmpty)
                return _XEmpty == _YEmpty ? 0 : (_XEmpty ? 1 : -1);
            int _XRank = Rank(x.Object), _YRank = Rank(y.Object);
            if (_XRank != _YRank)
                return _Sign * _XRank.CompareTo(_YRank);
            if (x.Object is string)
                return _Sign * string.Compare((string)x.Object, (string)y.Object, StringComparison.CurrentCulture);
            return _Sign * ((IComparable)x.Object).CompareTo(y.Object);
        }

        private static int Rank(object pValue)
        {
            return pValue is double ? 0 : pValue is DateTime ? 1 : pValue is string ? 2 : 3;
        }
    }

    public class Alignment
    {
        public SpreadsheetHorizontalAlignment Horizontal { get; set; }
        public SpreadsheetVerticalAlignment Vertical { get; set; } = SpreadsheetVerticalAlignment.Bottom;
    }

    public class SpreadsheetFont
    {
        public string Name { get; set; } = "Calibri";
        public bool Bold { get; set; }
        public double Size { get; set; } = 11;
    }

    /// <summary>One edge line. A range's edge fans out to the cells along that edge.</summary>
    public class Border
    {
        private BorderLineStyle _LineStyle;
        private Color _Color;
        private readonly IEnumerable<Border> _Targets;

        public Border(IEnumerable<Border> pTargets = null)
        {
            _Targets = pTargets ?? Enumerable.Empty<Border>();
        }

        internal bool LineStyleSet { get; private set; }

        public BorderLineStyle LineStyle
        {
            get { return _LineStyle; }
            set
            {
                _LineStyle = value;
                LineStyleSet = true;
                foreach (Border _Target in _Targets)
                    _Target.LineStyle = value;
            }
        }

        public Color Color
        {
            get { return _Color; }
            set
            {
                _Color = value;
                foreach (Border _Target in _Targets)
                    _Target.Color = value;
            }
        }

        internal void CopyFrom(Border pOther)
        {
            _LineStyle = pOther._LineStyle;
            _Color = pOther._Color;
            LineStyleSet = pOther.LineStyleSet;
        }
    }

    public class Borders
    {
        public Borders()
        {
            TopBorder = new Border();
            BottomBorder = new Border();
            LeftBorder = new Border();
            RightBorder = new Border();
        }

        internal Borders(Border pTop, Border pBottom, Border pLeft, Border pRight)
        {
            TopBorder = pTop;
            BottomBorder = pBottom;
            LeftBorder = pLeft;
            RightBorder = pRight;
        }

        public Border TopBorder { get; }
        public Border BottomBorder { get; }
        public Border LeftBorder { get; }
        public Border RightBorder { get; }

        public void SetAllBorders(Color pColor, BorderLineStyle pStyle)
        {
            foreach (Border _Border in new[] { TopBorder, BottomBorder, LeftBorder, RightBorder })
            {
                _Border.Color = pColor;
                _Border.LineStyle = pStyle;
            }
        }

        internal void CopyFrom(Borders pOther)
        {
            TopBorder.CopyFrom(pOther.TopBorder);
            BottomBorder.CopyFrom(pOther.BottomBorder);
            LeftBorder.CopyFrom(pOther.LeftBorder);
            RightBorder.CopyFrom(pOther.RightBorder);
        }
    }

    /// <summary>A named cell format.</summary>
    public class Style
    {
        internal Style(string pName)
        {
            Name = pName;
        }

        public string Name { get; }
        public Alignment Alignment { get; } = new Alignment();
        public SpreadsheetFont Font { get; } = new SpreadsheetFont();
        public Borders Borders { get; } = new Borders();
        public string NumberFormat { get; set; } = "";

        internal void CopyFrom(Style pOther)
        {
            Alignment.Horizontal = pOther.Alignment.Horizontal;
            Alignment.Vertical = pOther.Alignment.Vertical;
            Font.Name = pOther.Font.Name;
            Font.Bold = pOther.Font.Bold;
            Font.Size = pOther.Font.Size;
            Borders.CopyFrom(pOther.Borders);
            NumberFormat = pOther.NumberFormat;
        }
    }

    /// <summary>The workbook's styles by name. A new style starts as a copy of Normal.</summary>
    public class StyleCollection
    {
        private readonly Dictionary<string, Style> _Styles = new Dictionary<string, Style>(StringComparer.OrdinalIgnoreCase);

        internal StyleCollection()
        {
            _Styles["Normal"] = new Style("Normal");
        }

        public Style this[string pName]
        {
            get
            {
                Style _Style;
                return _Styles.TryGetValue(pName, out _Style) ? _Style : null;
            }
        }

        public Style this[BuiltInStyleId pId]
        {
            get { return _Styles["Normal"]; }
        }

        public bool Contains(string pName)
        {
            return _Styles.ContainsKey(pName);
        }

        public Style Add(string pName)
        {
            if (_Styles.ContainsKey(pName))
                throw new ArgumentException("A style named '" + pName + "' already exists.");
            Style _Style = new Style(pName);
            _Style.CopyFrom(_Styles["Normal"]);
            _Styles[pName] = _Style;
            return _Style;
        }
    }

    /// <summary>
    /// A workbook here has one worksheet, reached only internally, and no public constructor,
    /// unlike the DevExpress Workbook, which can be created with new and exposes its sheets through
    /// a Worksheets collection.
    /// </summary>
    public class Workbook
    {
        internal Workbook()
        {
            Styles = new StyleCollection();
            Worksheet = new Worksheet(this);
        }

        public StyleCollection Styles { get; }

        internal Worksheet Worksheet { get; }
    }

    /// <summary>A rectangle of cells. Borders of a range set the edges of the cells along its sides.</summary>
    public class CellRange
    {
        internal readonly Worksheet _Sheet;

        internal CellRange(Worksheet pSheet, int pLeft, int pTop, int pRight, int pBottom)
        {
            _Sheet = pSheet;
            LeftColumnIndex = pLeft;
            TopRowIndex = pTop;
            RightColumnIndex = pRight;
            BottomRowIndex = pBottom;
        }

        public int LeftColumnIndex { get; }
        public int TopRowIndex { get; }
        public int RightColumnIndex { get; }
        public int BottomRowIndex { get; }

        /// <summary>The cell at (row, column) counted from the range's top left corner.</summary>
        public Cell this[int pRow, int pColumn]
        {
            get { return _Sheet.GetCell(TopRowIndex + pRow, LeftColumnIndex + pColumn); }
        }

        /// <summary>The cell at a position counted row by row through the range.</summary>
        public Cell this[int pIndex]
        {
            get
            {
                int _Width = RightColumnIndex - LeftColumnIndex + 1;
                return this[pIndex / _Width, pIndex % _Width];
            }
        }

        public virtual Borders Borders
        {
            get
            {
                // A whole row or column ends at the used range.
                int _Right = RightColumnIndex == Worksheet.MaxColumn ? _Sheet.MaxUsedColumn() : RightColumnIndex;
                int _Bottom = BottomRowIndex == Worksheet.MaxRow ? _Sheet.MaxUsedRow() : BottomRowIndex;
                Func<int, int, int, int, Func<Borders, Border>, Border> _Edge = (l, t, r, b, side) =>
                    new Border(Cells(l, t, r, b).Select(_Cell => side(_Sheet.GetCellBorders(_Cell.Item1, _Cell.Item2))));
                return new Borders(
                    _Edge(LeftColumnIndex, TopRowIndex, _Right, TopRowIndex, _B => _B.TopBorder),
                    _Edge(LeftColumnIndex, _Bottom, _Right, _Bottom, _B => _B.BottomBorder),
                    _Edge(LeftColumnIndex, TopRowIndex, LeftColumnIndex, _Bottom, _B => _B.LeftBorder),
                    _Edge(_Right, TopRowIndex, _Right, _Bottom, _B => _B.RightBorder));
            }
        }

        private static IEnumerable<Tuple<int, int>> Cells(int pLeft, int pTop, int pRight, int pBottom)
        {
            for (int r = pTop; r <= pBottom; r++)
                for (int c = pLeft; c <= pRight; c++)
                    yield return Tuple.Create(r, c);
        }

        /// <summary>Removes the values, formats and borders of every cell in the range.</summary>
        public virtual void Clear()
        {
            _Sheet.ClearCells(this);
        }

        public void Merge()
        {
            _Sheet.Merged.Add(new Rectangle(LeftColumnIndex, TopRowIndex, RightColumnIndex - LeftColumnIndex + 1, BottomRowIndex - TopRowIndex + 1));
            _Sheet.Changed();
        }

        internal bool Contains(int pRow, int pColumn)
        {
            return pRow >= TopRowIndex && pRow <= BottomRowIndex && pColumn >= LeftColumnIndex && pColumn <= RightColumnIndex;
        }
    }

    public class Cell : CellRange
    {
        private CellValue _Value = CellValue.Empty;
        private Style _Style;

        internal Cell(Worksheet pSheet, int pRow, int pColumn) : base(pSheet, pColumn, pRow, pColumn, pRow)
        {
        }

        public int RowIndex
        {
            get { return TopRowIndex; }
        }

        public int ColumnIndex
        {
            get { return LeftColumnIndex; }
        }

        public CellValue Value
        {
            get { return _Value; }
            set
            {
                _Value = value ?? CellValue.Empty;
                _Sheet.Changed();
            }
        }

        public void SetValue(object pValue)
        {
            Value = CellValue.FromObject(pValue);
        }

        /// <summary>The cell's own style, else its row's, else Normal.</summary>
        public Style Style
        {
            get { return _Style ?? _Sheet.Rows[RowIndex].OwnStyle ?? _Sheet.Workbook.Styles[BuiltInStyleId.Normal]; }
            set
            {
                _Style = value;
                _Sheet.Changed();
            }
        }

        internal Style OwnStyle
        {
            get { return _Style; }
        }

        /// <summary>The value formatted with the style's number format.</summary>
        public string DisplayText
        {
            get { return _Value.ToText(Style.NumberFormat); }
        }

        public double RowHeight
        {
            get { return _Sheet.Rows[RowIndex].RowHeight; }
            set { _Sheet.Rows[RowIndex].RowHeight = value; }
        }

        internal bool IsBlank
        {
            get { return _Value.IsEmpty && _Style == null; }
        }

        internal void ClearContent()
        {
            _Value = CellValue.Empty;
            _Style = null;
        }

        internal void SwapContent(Cell pOther)
        {
            CellValue _V = _Value;
            Style _S = _Style;
            _Value = pOther._Value;
            _Style = pOther._Style;
            pOther._Value = _V;
            pOther._Style = _S;
        }
    }

    public class Row : CellRange
    {
        private Style _Style;
        private bool _Visible = true;
        private double _RowHeight = -1;

        internal Row(Worksheet pSheet, int pIndex) : base(pSheet, 0, pIndex, Worksheet.MaxColumn, pIndex)
        {
        }

        public bool Visible
        {
            get { return _Visible; }
            set { _Visible = value; _Sheet.Changed(); }
        }

        /// <summary>Height in document units (1/300 inch); below 0 means the default.</summary>
        public double RowHeight
        {
            get { return _RowHeight < 0 ? Worksheet.DefaultRowHeight : _RowHeight; }
            set { _RowHeight = value; _Sheet.Changed(); }
        }

        internal bool HeightSet
        {
            get { return _RowHeight >= 0; }
        }

        public Style Style
        {
            get { return _Style ?? _Sheet.Workbook.Styles[BuiltInStyleId.Normal]; }
            set { _Style = value; _Sheet.Changed(); }
        }

        internal Style OwnStyle
        {
            get { return _Style; }
        }

        internal bool IsDefault
        {
            get { return _Style == null && _Visible && _RowHeight < 0; }
        }

        /// <summary>Clears the row's cells and its format.</summary>
        public override void Clear()
        {
            _Style = null;
            base.Clear();
        }

        /// <summary>Sets the height to the tallest font in the row.</summary>
        public void AutoFitRows()
        {
            double _Height = Worksheet.DefaultRowHeight;
            int _Last = _Sheet.MaxUsedColumn();
            for (int c = 0; c <= _Last; c++)
            {
                Cell _Cell = _Sheet.FindCell(TopRowIndex, c);
                if (_Cell != null && !_Cell.Value.IsEmpty)
                    _Height = Math.Max(_Height, Worksheet.Measure(_Cell.DisplayText, _Cell.Style).Height + 8 * 300 / 96.0);
            }
            RowHeight = _Height;
        }
    }

    public class Column : CellRange
    {
        private bool _Visible = true;
        private double _Width = -1;

        internal Column(Worksheet pSheet, int pIndex) : base(pSheet, pIndex, 0, pIndex, Worksheet.MaxRow)
        {
        }

        public bool Visible
        {
            get { return _Visible; }
            set { _Visible = value; _Sheet.Changed(); }
        }

        /// <summary>Width in document units (1/300 inch).</summary>
        public double Width
        {
            get { return _Width < 0 ? Worksheet.DefaultColumnWidth : _Width; }
            set { _Width = value; _Sheet.Changed(); }
        }

        internal bool IsDefault
        {
            get { return _Visible && _Width < 0; }
        }

        /// <summary>Sets the width to the widest text in the column.</summary>
        public void AutoFit()
        {
            double _Max = 0;
            int _Last = _Sheet.MaxUsedRow();
            for (int r = 0; r <= _Last; r++)
            {
                Cell _Cell = _Sheet.FindCell(r, LeftColumnIndex);
                if (_Cell != null && !_Cell.Value.IsEmpty && !_Sheet.IsMergedAway(r, LeftColumnIndex))
                    _Max = Math.Max(_Max, Worksheet.Measure(_Cell.DisplayText, _Cell.Style).Width);
            }
            Width = _Max > 0 ? _Max + 16 * 300 / 96.0 : Worksheet.DefaultColumnWidth;
        }
    }

    public class RowCollection
    {
        private readonly Worksheet _Sheet;
        private readonly Dictionary<int, Row> _Rows = new Dictionary<int, Row>();

        internal RowCollection(Worksheet pSheet)
        {
            _Sheet = pSheet;
        }

        public Row this[int pIndex]
        {
            get
            {
                Row _Row;
                if (!_Rows.TryGetValue(pIndex, out _Row))
                    _Rows[pIndex] = _Row = new Row(_Sheet, pIndex);
                return _Row;
            }
        }

        internal IEnumerable<Row> Defined
        {
            get { return _Rows.Values; }
        }
    }

    public class ColumnCollection
    {
        private readonly Worksheet _Sheet;
        private readonly Dictionary<int, Column> _Columns = new Dictionary<int, Column>();

        internal ColumnCollection(Worksheet pSheet)
        {
            _Sheet = pSheet;
        }

        public Column this[int pIndex]
        {
            get
            {
                Column _Column;
                if (!_Columns.TryGetValue(pIndex, out _Column))
                    _Columns[pIndex] = _Column = new Column(_Sheet, pIndex);
                return _Column;
            }
        }

        public void AutoFit(int pFirst, int pLast)
        {
            for (int i = pFirst; i <= pLast; i++)
                this[i].AutoFit();
        }

        internal IEnumerable<Column> Defined
        {
            get { return _Columns.Values; }
        }
    }

    public class RangeProvider
    {
        private readonly Worksheet _Sheet;

        internal RangeProvider(Worksheet pSheet)
        {
            _Sheet = pSheet;
        }

        public CellRange FromLTRB(int pLeft, int pTop, int pRight, int pBottom)
        {
            return new CellRange(_Sheet, pLeft, pTop, pRight, pBottom);
        }
    }

    public class SortField
    {
        public int ColumnOffset { get; set; }
        public IComparer<CellValue> Comparer { get; set; }
    }

    public class WorksheetComparers
    {
        public IComparer<CellValue> Ascending { get; } = new CellValueComparer(true);
        public IComparer<CellValue> Descending { get; } = new CellValueComparer(false);
    }

    public class WorksheetView
    {
        public PageOrientation Orientation { get; set; }
    }

    public class Worksheet
    {
        internal const int MaxColumn = 16383;
        internal const int MaxRow = 1048575;
        /// <summary>Default sizes in document units (1/300 inch).</summary>
        internal const double DefaultRowHeight = 75;
        internal const double DefaultColumnWidth = 300;

        private readonly Dictionary<long, Cell> _Cells = new Dictionary<long, Cell>();
        private readonly Dictionary<long, Borders> _CellBorders = new Dictionary<long, Borders>();

        internal Worksheet(Workbook pBook)
        {
            Workbook = pBook;
            Cells = new CellRange(this, 0, 0, MaxColumn, MaxRow);
            Rows = new RowCollection(this);
            Columns = new ColumnCollection(this);
            Range = new RangeProvider(this);
        }

        internal Workbook Workbook { get; }

        /// <summary>Raised when the content changes, so a view can redraw.</summary>
        internal event EventHandler ContentChanged;

        internal List<Rectangle> Merged { get; } = new List<Rectangle>();

        /// <summary>
        /// The name is fixed at "Sheet1" and cannot be changed in this stub, unlike DevExpress,
        /// where a worksheet's Name can be set.
        /// </summary>
        public string Name { get; } = "Sheet1";
        public WorksheetView ActiveView { get; } = new WorksheetView();
        public CellRange Cells { get; }
        public RowCollection Rows { get; }
        public ColumnCollection Columns { get; }
        public RangeProvider Range { get; }
        public WorksheetComparers Comparers { get; } = new WorksheetComparers();

        private static long Key(int pRow, int pColumn)
        {
            return (long)pRow * (MaxColumn + 1) + pColumn;
        }

        internal Cell GetCell(int pRow, int pColumn)
        {
            Cell _Cell;
            if (!_Cells.TryGetValue(Key(pRow, pColumn), out _Cell))
                _Cells[Key(pRow, pColumn)] = _Cell = new Cell(this, pRow, pColumn);
            return _Cell;
        }

        internal Cell FindCell(int pRow, int pColumn)
        {
            Cell _Cell;
            return _Cells.TryGetValue(Key(pRow, pColumn), out _Cell) ? _Cell : null;
        }

        internal Borders GetCellBorders(int pRow, int pColumn)
        {
            Borders _Borders;
            if (!_CellBorders.TryGetValue(Key(pRow, pColumn), out _Borders))
                _CellBorders[Key(pRow, pColumn)] = _Borders = new Borders();
            Changed();
            return _Borders;
        }

        internal Borders FindCellBorders(int pRow, int pColumn)
        {
            Borders _Borders;
            return _CellBorders.TryGetValue(Key(pRow, pColumn), out _Borders) ? _Borders : null;
        }

        internal void Changed()
        {
            ContentChanged?.Invoke(this, EventArgs.Empty);
        }

        internal int MaxUsedRow()
        {
            CellRange _Used = GetUsedRange();
            return _Used.BottomRowIndex;
        }

        internal int MaxUsedColumn()
        {
            return GetUsedRange().RightColumnIndex;
        }

        /// <summary>The smallest range holding every non-blank cell, formatted row, cell border and
        /// merged area; A1 alone when the sheet is empty.</summary>
        public CellRange GetUsedRange()
        {
            List<int> _RowList = new List<int>(), _ColumnList = new List<int>();
            foreach (Cell _Cell in _Cells.Values.Where(_C => !_C.IsBlank))
            {
                _RowList.Add(_Cell.RowIndex);
                _ColumnList.Add(_Cell.ColumnIndex);
            }
            foreach (long _Key in _CellBorders.Keys)
            {
                _RowList.Add((int)(_Key / (MaxColumn + 1)));
                _ColumnList.Add((int)(_Key % (MaxColumn + 1)));
            }
            foreach (Rectangle _Merge in Merged)
            {
                _RowList.Add(_Merge.Top);
                _RowList.Add(_Merge.Bottom - 1);
                _ColumnList.Add(_Merge.Left);
                _ColumnList.Add(_Merge.Right - 1);
            }
            _RowList.AddRange(Rows.Defined.Where(_R => !_R.IsDefault).Select(_R => _R.TopRowIndex));
            if (_RowList.Count == 0)
                return new CellRange(this, 0, 0, 0, 0);
            if (_ColumnList.Count == 0)
                _ColumnList.Add(0);
            return new CellRange(this, _ColumnList.Min(), _RowList.Min(), _ColumnList.Max(), _RowList.Max());
        }

        internal void ClearCells(CellRange pRange)
        {
            foreach (Cell _Cell in _Cells.Values.Where(_C => pRange.Contains(_C.RowIndex, _C.ColumnIndex)))
                _Cell.ClearContent();
            foreach (long _Key in _CellBorders.Keys.ToList())
            {
                if (pRange.Contains((int)(_Key / (MaxColumn + 1)), (int)(_Key % (MaxColumn + 1))))
                    _CellBorders.Remove(_Key);
            }
            Merged.RemoveAll(_M => pRange.Contains(_M.Top, _M.Left));
            Changed();
        }

        /// <summary>True for a cell covered by a merged area that starts elsewhere.</summary>
        internal bool IsMergedAway(int pRow, int pColumn)
        {
            return Merged.Any(_M => _M.Contains(pColumn, pRow) && (_M.Left != pColumn || _M.Top != pRow));
        }

        /// <summary>Reorders the rows of the range by the sort fields; the first field ranks first.</summary>
        public void Sort(CellRange pRange, IEnumerable<SortField> pFields)
        {
            List<SortField> _Fields = pFields.ToList();
            if (_Fields.Count == 0)
                return;
            int _Width = pRange.RightColumnIndex - pRange.LeftColumnIndex + 1;
            List<Cell[]> _Lines = new List<Cell[]>();
            for (int r = pRange.TopRowIndex; r <= pRange.BottomRowIndex; r++)
            {
                Cell[] _Line = new Cell[_Width];
                for (int c = 0; c < _Width; c++)
                {
                    _Line[c] = new Cell(this, r, pRange.LeftColumnIndex + c);
                    _Line[c].SwapContent(GetCell(r, pRange.LeftColumnIndex + c));
                }
                _Lines.Add(_Line);
            }
            IOrderedEnumerable<Cell[]> _Sorted = _Lines.OrderBy(_L => _L[_Fields[0].ColumnOffset].Value, _Fields[0].Comparer);
            foreach (SortField _Field in _Fields.Skip(1))
            {
                SortField _F = _Field;
                _Sorted = _Sorted.ThenBy(_L => _L[_F.ColumnOffset].Value, _F.Comparer);
            }
            int _Row = pRange.TopRowIndex;
            foreach (Cell[] _Line in _Sorted.ToList())
            {
                for (int c = 0; c < _Width; c++)
                    GetCell(_Row, pRange.LeftColumnIndex + c).SwapContent(_Line[c]);
                _Row++;
            }
            Changed();
        }

        /// <summary>Size of a text in document units (1/300 inch) in the style's font.</summary>
        internal static SizeF Measure(string pText, Style pStyle)
        {
            using (Font _Font = new Font(pStyle.Font.Name, (float)pStyle.Font.Size, pStyle.Font.Bold ? FontStyle.Bold : FontStyle.Regular))
            {
                Size _Pixels = System.Windows.Forms.TextRenderer.MeasureText(pText, _Font);
                return new SizeF(_Pixels.Width * 300f / 96f, _Pixels.Height * 300f / 96f);
            }
        }
    }
}
