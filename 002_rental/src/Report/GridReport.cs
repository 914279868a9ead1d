/*
 * Shows report data in one of three stacked views: a read-only grid, a pivot grid inside a footer
 * control, or a read-only spreadsheet. UsePivotGrid or UseSpreadSheet picks the view that is shown
 * and exported. A spreadsheet report is built by a sequence of calls that share the row cursor
 * _CurrentRowIndex: titles first, then blocks from AddSpreadSheet (pivot summary as a matrix) or
 * AddMainGrid (grid rows), then summary lines and spacing. Each call advances the cursor past what
 * it wrote. Every writer looks up the named styles that the constructor creates. _ColKey keeps
 * column positions across AddSpreadSheet blocks so their columns line up.
 */
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using memdb.controls;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace rental.Report
{
    public class GridReport : UserControl
    {
        public DataView MainDataView = null;

        private GridControl aMainGrid;
        private GridView aMainGridView;
        private Panel aSearchPanel;
        /// <summary>
        /// Wrapper whose GetPivotGrid() gives the pivot grid. AddSpreadSheet reads its summary
        /// data, and SaveToExcel exports it in pivot mode.
        /// </summary>
        private rental.General.GridFooterControl aMainPivotGrid;
        /// <summary>
        /// Mode flags. Nothing shown resets them once they are set. SaveToExcel checks
        /// _UseSpreadSheet before _UsePivotGrid, so the spreadsheet wins if both are set.
        /// </summary>
        private bool _UsePivotGrid = false;
        private bool _UseSpreadSheet = false;

        private DevExpress.XtraSpreadsheet.SpreadsheetControl aMainSpreadSheet;
        private DataView _HeaderDataView = null;
        /// <summary>
        /// Filled by SetColumnDataSource and keyed by the numeric auto-id column. A later row with
        /// the same id replaces the earlier one.
        /// </summary>
        private Dictionary<long, DataRow> _HeaderRowList = new Dictionary<long, DataRow>();
        private Dictionary<long, DevExpress.Spreadsheet.Cell> _HeaderCellList = new Dictionary<long, DevExpress.Spreadsheet.Cell>();
        /// <summary>
        /// First body row. Titles are written one row above it, so with the value 1 the first title
        /// lands on sheet row 0 and body content starts at row 1.
        /// </summary>
        private int _InitRowIndex = 1;
        /// <summary>
        /// Maps a row key (each row-field value followed by '.') to its sheet row within one
        /// AddSpreadSheet block. It is cleared at the start of every block.
        /// </summary>
        private Dictionary<string, int> _RowKey = new Dictionary<string, int>();
        /// <summary>
        /// Shared write cursor, meaning the next sheet row a writer will use. Titles,
        /// AddSpreadSheet, AddMainGrid, AddSpreadSheetSummaryTotal and AddRowSpace all move it
        /// forward. Only ResetRowIndex and AddSpreadSheetTitle move it back to _InitRowIndex.
        /// </summary>
        private int _CurrentRowIndex = 1;
        /// <summary>
        /// Maps a column key to its sheet column. AddSpreadSheet never clears it, so a key already
        /// placed by an earlier block or by SetSpreadSheetColumnKey keeps its column. Call
        /// ClearSpreadSheetColumnKey to start fresh.
        /// </summary>
        private Dictionary<string, int> _ColKey = new Dictionary<string, int>();
        /// <summary>
        /// Next free sheet column for a column key not yet in _ColKey. AddSpreadSheet resets it on
        /// entry.
        /// </summary>
        private int _CurrentColIndex = 0;
        /// <summary>
        /// Base font size for the constructor's styles and for per-field styles. Bold totals use +2
        /// and titles use +5.
        /// </summary>
        private int _FontSize = 10;
        /// <summary>
        /// Height given to the caption row and the grand-total row of each AddSpreadSheet block.
        /// </summary>
        private int _RowHeight = 70;
        private string _HeaderKey = "";

        /// <summary>
        /// Starts with an empty handler so raising it from the double-click handler works even with
        /// no subscribers.
        /// </summary>
        public event EventHandler GridDoubleClicked = (object sender, EventArgs e) => { };

        public GridReport()
        {
            // Must run first: AddStyle and the border line below use aMainSpreadSheet, which
            // InitializeComponent creates.
            this.InitializeComponent();
            Common.SetApperance(aMainGridView, Font);


            // Gives the workbook's Normal style thin black hair borders on every side, so plain
            // cells still show a grid.
            aMainSpreadSheet.Document.Styles[DevExpress.Spreadsheet.BuiltInStyleId.Normal].Borders.SetAllBorders(Color.Black, DevExpress.Spreadsheet.BorderLineStyle.Hair);
            // Styles created without a border colour pass default(Color), which is empty, so
            // AddStyle leaves their borders untouched. defaultrownoborder passes black with line
            // style None to remove borders explicitly.
            this.AddStyle("defaultrow", false, _FontSize, DevExpress.Spreadsheet.SpreadsheetVerticalAlignment.Center, DevExpress.Spreadsheet.SpreadsheetHorizontalAlignment.Left);
            this.AddStyle("defaultrownoborder", false, _FontSize, DevExpress.Spreadsheet.SpreadsheetVerticalAlignment.Center, DevExpress.Spreadsheet.SpreadsheetHorizontalAlignment.Left, Color.Black, DevExpress.Spreadsheet.BorderLineStyle.None);
            // With "#,##0.00", 1234.5 is shown as 1,234.50. The integer style's "#,##0" shows 1234
            // as 1,234.
            this.AddStyle("balance", false, _FontSize, DevExpress.Spreadsheet.SpreadsheetVerticalAlignment.Center, DevExpress.Spreadsheet.SpreadsheetHorizontalAlignment.Right).NumberFormat = "#,##0.00";
            this.AddStyle("integer", false, _FontSize, DevExpress.Spreadsheet.SpreadsheetVerticalAlignment.Center, DevExpress.Spreadsheet.SpreadsheetHorizontalAlignment.Right).NumberFormat = "#,##0";
            this.AddStyle("datetime", false, _FontSize, DevExpress.Spreadsheet.SpreadsheetVerticalAlignment.Center, DevExpress.Spreadsheet.SpreadsheetHorizontalAlignment.Center).NumberFormat = "yyyy/MM/dd";
            // The same number format as balance, plus a thin top border and a double bottom
            // border, which mark a totals line.
            DevExpress.Spreadsheet.Style grandTotal = this.AddStyle("grandtotal", false, _FontSize, DevExpress.Spreadsheet.SpreadsheetVerticalAlignment.Center, DevExpress.Spreadsheet.SpreadsheetHorizontalAlignment.Right);
            {
                grandTotal.NumberFormat = "#,##0.00";
                grandTotal.Borders.TopBorder.LineStyle = DevExpress.Spreadsheet.BorderLineStyle.Thin;
                grandTotal.Borders.BottomBorder.LineStyle = DevExpress.Spreadsheet.BorderLineStyle.Double;
            }
            // Bold and two points larger (12 with the default size of 10). AddSpreadSheet uses it
            // for the single overall total cell.
            DevExpress.Spreadsheet.Style grandTotalBold = this.AddStyle("grandtotalbold", true, _FontSize + 2, DevExpress.Spreadsheet.SpreadsheetVerticalAlignment.Center, DevExpress.Spreadsheet.SpreadsheetHorizontalAlignment.Right);
            {
                grandTotalBold.NumberFormat = "#,##0.00";
                grandTotalBold.Borders.TopBorder.LineStyle = DevExpress.Spreadsheet.BorderLineStyle.Thin;
                grandTotalBold.Borders.BottomBorder.LineStyle = DevExpress.Spreadsheet.BorderLineStyle.Double;
            }
            this.AddStyle("columncaption", true, _FontSize, DevExpress.Spreadsheet.SpreadsheetVerticalAlignment.Center, DevExpress.Spreadsheet.SpreadsheetHorizontalAlignment.Center);
            this.AddStyle("rowfieldcaption", true, _FontSize, DevExpress.Spreadsheet.SpreadsheetVerticalAlignment.Center, DevExpress.Spreadsheet.SpreadsheetHorizontalAlignment.Left);
            this.AddStyle("rowcenterfieldcaption", true, _FontSize, DevExpress.Spreadsheet.SpreadsheetVerticalAlignment.Center, DevExpress.Spreadsheet.SpreadsheetHorizontalAlignment.Left);
            this.AddStyle("totalcaption", true, _FontSize, DevExpress.Spreadsheet.SpreadsheetVerticalAlignment.Center, DevExpress.Spreadsheet.SpreadsheetHorizontalAlignment.Center);
            this.AddStyle("titlerow", true, _FontSize + 5, DevExpress.Spreadsheet.SpreadsheetVerticalAlignment.Center, DevExpress.Spreadsheet.SpreadsheetHorizontalAlignment.Center);

            this.AddStyle("titlecenter", false, _FontSize, DevExpress.Spreadsheet.SpreadsheetVerticalAlignment.Center, DevExpress.Spreadsheet.SpreadsheetHorizontalAlignment.Center);
            this.AddStyle("titleright", false, _FontSize, DevExpress.Spreadsheet.SpreadsheetVerticalAlignment.Center, DevExpress.Spreadsheet.SpreadsheetHorizontalAlignment.Right);
        }

        /// <summary>
        /// Creates the named style, or reuses it if the workbook already has one with that name.
        /// Repeated calls, such as SetCellValue's per-field styles for every cell, therefore update
        /// one shared style in place instead of adding duplicates. The font name always comes from
        /// the control's Font. Borders are changed only when pBorderColor is not empty.
        /// </summary>
        public DevExpress.Spreadsheet.Style AddStyle(string pName, bool pBold, double pFontSize, DevExpress.Spreadsheet.SpreadsheetVerticalAlignment pVertical, DevExpress.Spreadsheet.SpreadsheetHorizontalAlignment pHorizontal, Color pBorderColor = default(Color), DevExpress.Spreadsheet.BorderLineStyle pBorderStyle = DevExpress.Spreadsheet.BorderLineStyle.Hair)
        {
            DevExpress.Spreadsheet.Style _Style = null;
            if (aMainSpreadSheet.Document.Styles.Contains(pName))
                _Style = aMainSpreadSheet.Document.Styles[pName];
            else
                _Style = aMainSpreadSheet.Document.Styles.Add(pName);

            _Style.Alignment.Vertical = pVertical;
            _Style.Alignment.Horizontal = pHorizontal;
            _Style.Font.Name = this.Font.Name;
            _Style.Font.Bold = pBold;
            _Style.Font.Size = pFontSize;

            if (!pBorderColor.IsEmpty)
            {
                _Style.Borders.SetAllBorders(pBorderColor, pBorderStyle);
            }

            return _Style;
        }

        /// <summary>
        /// Switches display to the pivot grid. The spreadsheet's visibility is not changed here.
        /// </summary>
        public void UsePivotGrid()
        {
            _UsePivotGrid = true;
            aMainGrid.Visible = false;
            aMainPivotGrid.Dock = DockStyle.Fill;
            aMainPivotGrid.Visible = true;

        }

        /// <summary>
        /// Switches display to the spreadsheet and sets the active sheet's page orientation to
        /// landscape.
        /// </summary>
        public void UseSpreadSheet()
        {
            _UseSpreadSheet = true;
            aMainSpreadSheet.ActiveWorksheet.ActiveView.Orientation = DevExpress.Spreadsheet.PageOrientation.Landscape;
            aMainGrid.Visible = false;
            aMainSpreadSheet.Dock = DockStyle.Fill;
            aMainSpreadSheet.Visible = true;

        }

        /// <summary>
        /// The export options apply only to the grid and pivot paths. In spreadsheet mode the whole
        /// workbook is saved in Xls format, and pSheetName and pType are not used.
        /// </summary>
        public void SaveToExcel(string pFile, string pSheetName = "", DevExpress.Export.ExportType pType = DevExpress.Export.ExportType.Default)
        {
            DevExpress.XtraPrinting.XlsExportOptionsEx _Options = new DevExpress.XtraPrinting.XlsExportOptionsEx();
            _Options.ShowGridLines = true;
            _Options.TextExportMode = DevExpress.XtraPrinting.TextExportMode.Text;
            _Options.ExportType = pType;
            if (!string.IsNullOrEmpty(pSheetName))
                _Options.SheetName = pSheetName;

            if (_UseSpreadSheet)
            {
                aMainSpreadSheet.SaveDocument(pFile, DevExpress.Spreadsheet.DocumentFormat.Xls);
            }
            else if (_UsePivotGrid)
            {
                aMainPivotGrid.GetPivotGrid().ExportToXls(pFile, _Options);
            }
            else
            {
                aMainGridView.ExportToXls(pFile, _Options);
            }
        }

        public string GridViewCaption
        {
            get { return aMainGridView.ViewCaption; }
            set
            {
                aMainGridView.ViewCaption = value;
                // The caption bar appears only while the caption is non-empty. Setting null or ""
                // hides it.
                aMainGridView.OptionsView.ShowViewCaption = !string.IsNullOrEmpty(value);
            }
        }

        /// <summary>
        /// Stores the view and header key, then indexes every row by the value of pAutoIDKey
        /// converted to long. A null or non-numeric id makes Convert.ToInt64 throw. The dictionary
        /// is not cleared first, so entries from earlier calls remain.
        /// </summary>
        public void SetColumnDataSource(DataView pDataView, string pHeaderKey, string pAutoIDKey)
        {
            _HeaderDataView = pDataView;
            _HeaderKey = pHeaderKey;
            foreach (DataRowView _Row in _HeaderDataView)
            {
                long _AutoID = Convert.ToInt64(_Row[pAutoIDKey]);
                string _Title = _Row[pHeaderKey].ToString();
                _HeaderRowList[_AutoID] = _Row.Row;
            }
        }

        /// <summary>
        /// Default sort for AddSpreadSheet when the caller gives no pSort delegate. The base
        /// version returns an empty list, and derived reports may override it.
        /// </summary>
        public virtual List<DevExpress.Spreadsheet.SortField> GetSpreadSheetSortField()
        {
            List<DevExpress.Spreadsheet.SortField> _Result = new List<DevExpress.Spreadsheet.SortField>();

            return _Result;
        }

        public void HideShowSpreadSheetColumn(int pIndex, bool pShow)
        {
            // Hidden columns are skipped by AutoFitSpreadSheet, and DrawBorder moves its left and
            // right edges past them.
            aMainSpreadSheet.ActiveWorksheet.Columns[pIndex].Visible = pShow;
        }

        /// <summary>
        /// ColumnOffset counts from the left edge of the range being sorted. AddSpreadSheet sorts a
        /// range that starts at column 0, so there the offset equals the sheet column.
        /// </summary>
        public DevExpress.Spreadsheet.SortField NewSortField(int pColumn, bool pAsc = true)
        {
            DevExpress.Spreadsheet.SortField _Result = new DevExpress.Spreadsheet.SortField();
            _Result.ColumnOffset = pColumn;
            if (pAsc)
                _Result.Comparer = aMainSpreadSheet.ActiveWorksheet.Comparers.Ascending;
            else
                _Result.Comparer = aMainSpreadSheet.ActiveWorksheet.Comparers.Descending;


            return _Result;
        }

        /// <summary>
        /// Clears the used range, then makes each used row visible again (undoing rows hidden by
        /// AddSpreadSheet) and applies defaultrow or pStyleName to it. pStyleName should name a
        /// style created by AddStyle. The row cursor and column keys are not reset here, so call
        /// ResetRowIndex and ClearSpreadSheetColumnKey as well when starting over.
        /// </summary>
        public void ClearSpreadSheet(string pStyleName = "")
        {
            aMainSpreadSheet.ActiveWorksheet.GetUsedRange().Clear();
            for (int i = aMainSpreadSheet.ActiveWorksheet.GetUsedRange().TopRowIndex; i <= aMainSpreadSheet.ActiveWorksheet.GetUsedRange().BottomRowIndex; i++)
            {
                aMainSpreadSheet.ActiveWorksheet.Rows[i].Visible = true;
                aMainSpreadSheet.ActiveWorksheet.Rows[i].Clear();
                if (string.IsNullOrEmpty(pStyleName))
                    aMainSpreadSheet.ActiveWorksheet.Rows[i].Style = aMainSpreadSheet.Document.Styles["defaultrow"];
                else
                    aMainSpreadSheet.ActiveWorksheet.Rows[i].Style = aMainSpreadSheet.Document.Styles[pStyleName];
            }
        }

        /// <summary>
        /// Auto-fits each visible column in the used range, then raises any width below 200 to 200.
        /// A column that fits at 120 ends at 200, and one that fits at 350 stays at 350.
        /// </summary>
        public void AutoFitSpreadSheet()
        {
            for (int i = aMainSpreadSheet.ActiveWorksheet.GetUsedRange().LeftColumnIndex; i <= aMainSpreadSheet.ActiveWorksheet.GetUsedRange().RightColumnIndex; i++)
            {
                if (aMainSpreadSheet.ActiveWorksheet.Columns[i].Visible)
                {
                    aMainSpreadSheet.ActiveWorksheet.Columns[i].AutoFit();
                    if (aMainSpreadSheet.ActiveWorksheet.Columns[i].Width < 200)
                        aMainSpreadSheet.ActiveWorksheet.Columns[i].Width = 200;
                }
            }
        }

        public void ResetRowIndex()
        {
            _CurrentRowIndex = _InitRowIndex;
        }

        /// <summary>
        /// Wraps a single title in a list and delegates to the list overload.
        /// </summary>
        public void AddSpreadSheetTitle(string pTitle, int pColumnCount = 10, bool pUnderLine = false, int pOffset = 1)
        {
            List<string> _TitleList = new List<string>();
            _TitleList.Add(pTitle);

            AddSpreadSheetTitle(_TitleList, pColumnCount, pUnderLine, pOffset);
        }

        /// <summary>
        /// Titles go one per row from row _InitRowIndex - 1, merged from pOffset to pOffset + pColumnCount; with
        /// the defaults that is columns 1 to 11. A pColumnCount below 10 is raised to 10.
        /// _CurrentRowIndex restarts at _InitRowIndex and moves down one row per title.
        /// </summary>
        public void AddSpreadSheetTitle(List<string> pTitleList, int pColumnCount = 10, bool pUnderLine = false, int pOffset = 1)
        {
            if (pColumnCount < 10)
                pColumnCount = 10;
            // Titles always restart at the top, overwriting rows from _InitRowIndex - 1 down. With
            // two titles they go to rows 0 and 1, and the cursor ends at 3, one blank row below
            // them.
            _CurrentRowIndex = _InitRowIndex;

            pTitleList.ForEach(_Title =>
            {

                int _TitleRow = _CurrentRowIndex - 1;
                aMainSpreadSheet.ActiveWorksheet.Cells[_TitleRow, pOffset].SetValue(_Title);
                aMainSpreadSheet.ActiveWorksheet.Cells[_TitleRow, pOffset].Style = aMainSpreadSheet.Document.Styles["titlerow"];
                // Each title row is given height 150, which makes it taller than the body rows.
                aMainSpreadSheet.ActiveWorksheet.Cells[_TitleRow, pOffset].RowHeight = 150;
                // Merges from pOffset to pOffset + pColumnCount inclusive, which spans
                // pColumnCount + 1 columns.
                aMainSpreadSheet.ActiveWorksheet.Range.FromLTRB(pOffset, _TitleRow, pOffset + pColumnCount, _TitleRow).Merge();
                _CurrentRowIndex++;
            });

            // The underline is drawn under row _InitRowIndex - 1 only, which is the first title
            // row, however many titles there are.
            if (pUnderLine)
            {
                aMainSpreadSheet.ActiveWorksheet.Rows[_InitRowIndex - 1].Borders.BottomBorder.Color = Color.Black;
                aMainSpreadSheet.ActiveWorksheet.Rows[_InitRowIndex - 1].Borders.BottomBorder.LineStyle = DevExpress.Spreadsheet.BorderLineStyle.Medium;
            }
        }

        /// <summary>
        /// Pair with EndSpreadSheetUpdate around bulk writes so the control redraws once at the
        /// end. The calls must be balanced.
        /// </summary>
        public void BeginSpreadSheetUpdate()
        {
            aMainSpreadSheet.BeginUpdate();
        }

        public void EndSpreadSheetUpdate()
        {
            aMainSpreadSheet.EndUpdate();
        }

        /// <summary>
        /// Draws an outline around the used range in black with pLineStyle. Only the outer edges
        /// get lines.
        /// </summary>
        public void DrawBorder(DevExpress.Spreadsheet.BorderLineStyle pLineStyle = DevExpress.Spreadsheet.BorderLineStyle.Thin)
        {
            int _TopRow = GetSpreadSheet().ActiveWorksheet.GetUsedRange().TopRowIndex;
            int _LeftColumn = GetSpreadSheet().ActiveWorksheet.GetUsedRange().LeftColumnIndex;
            int _BottomRow = GetSpreadSheet().ActiveWorksheet.GetUsedRange().BottomRowIndex;
            int _RightColumn = GetSpreadSheet().ActiveWorksheet.GetUsedRange().RightColumnIndex;

            // Moves the left and right edges inward past hidden columns so the outline sits on
            // visible columns. If the used range is columns 0–8 and column 0 is hidden, the left
            // edge becomes column 1.
            while (!GetSpreadSheet().ActiveWorksheet.Columns[_LeftColumn].Visible)
            {
                _LeftColumn++;
            }

            while (!GetSpreadSheet().ActiveWorksheet.Columns[_RightColumn].Visible)
            {
                _RightColumn--;
            }


            GetSpreadSheet().ActiveWorksheet.Range.FromLTRB(_LeftColumn, _TopRow, _RightColumn, _TopRow).Borders.TopBorder.Color = Color.Black;
            GetSpreadSheet().ActiveWorksheet.Range.FromLTRB(_LeftColumn, _TopRow, _RightColumn, _TopRow).Borders.TopBorder.LineStyle = pLineStyle;

            GetSpreadSheet().ActiveWorksheet.Range.FromLTRB(_LeftColumn, _TopRow, _LeftColumn, _BottomRow).Borders.LeftBorder.Color = Color.Black;
            GetSpreadSheet().ActiveWorksheet.Range.FromLTRB(_LeftColumn, _TopRow, _LeftColumn, _BottomRow).Borders.LeftBorder.LineStyle = pLineStyle;

            GetSpreadSheet().ActiveWorksheet.Range.FromLTRB(_LeftColumn, _BottomRow, _RightColumn, _BottomRow).Borders.BottomBorder.Color = Color.Black;
            GetSpreadSheet().ActiveWorksheet.Range.FromLTRB(_LeftColumn, _BottomRow, _RightColumn, _BottomRow).Borders.BottomBorder.LineStyle = pLineStyle;

            GetSpreadSheet().ActiveWorksheet.Range.FromLTRB(_RightColumn, _TopRow, _RightColumn, _BottomRow).Borders.RightBorder.Color = Color.Black;
            GetSpreadSheet().ActiveWorksheet.Range.FromLTRB(_RightColumn, _TopRow, _RightColumn, _BottomRow).Borders.RightBorder.LineStyle = pLineStyle;
        }


        public void ClearSpreadSheetColumnKey()
        {
            _ColKey.Clear();
        }

        /// <summary>
        /// Pre-assigns the sheet column for a column key. AddSpreadSheet builds a key by joining
        /// the column-field values with '.' and trimming trailing dots, so a preset key must use
        /// the same text to be matched.
        /// </summary>
        public void SetSpreadSheetColumnKey(string pKey, int pColumnIndex)
        {
            _ColKey[pKey] = pColumnIndex;
        }

        /// <summary>
        /// Writes one label/label/amount line at the cursor in columns 1–3 and moves down one row.
        /// The amount uses grandtotal style when pIsGrandTotal is true, and balance style
        /// otherwise.
        /// </summary>
        public void AddSpreadSheetSummaryTotal(string pFirstColumn, string pSecondColumn, double pTotal, bool pIsGrandTotal = false)
        {
            aMainSpreadSheet.ActiveWorksheet.Cells[_CurrentRowIndex, 1].Value = pFirstColumn;
            aMainSpreadSheet.ActiveWorksheet.Cells[_CurrentRowIndex, 1].Style = aMainSpreadSheet.Document.Styles["totalcaption"];

            aMainSpreadSheet.ActiveWorksheet.Cells[_CurrentRowIndex, 2].Value = pSecondColumn;
            aMainSpreadSheet.ActiveWorksheet.Cells[_CurrentRowIndex, 2].Style = aMainSpreadSheet.Document.Styles["totalcaption"];

            aMainSpreadSheet.ActiveWorksheet.Cells[_CurrentRowIndex, 3].Value = pTotal;
            if (pIsGrandTotal)
            {
                aMainSpreadSheet.ActiveWorksheet.Cells[_CurrentRowIndex, 3].Style = aMainSpreadSheet.Document.Styles["grandtotal"];
            }
            else
            {
                aMainSpreadSheet.ActiveWorksheet.Cells[_CurrentRowIndex, 3].Style = aMainSpreadSheet.Document.Styles["balance"];
            }

            _CurrentRowIndex++;
        }

        /// <summary>
        /// Lays the pivot grid's summary records out as a matrix starting at the cursor. In each
        /// record, values 0..pRowFieldCount-1 are row fields, the next pColFieldCount values are
        /// column fields, and the value at index pRowFieldCount + pColFieldCount is the amount. Row
        /// fields go to columns 1+pColOffset onward, and amounts go to the columns assigned per
        /// column key. A caption row is written just above the first data row, and a totals row
        /// below the data. The method returns the sum of all amounts.
        /// </summary>
        public double AddSpreadSheet(int pRowFieldCount, int pColFieldCount = 1, Func<List<DevExpress.Spreadsheet.SortField>> pSort = null, Func<int, object, object> pFormatFieldValue = null, int pColOffset = 0, List<string> pTotalRowTitle = null, List<string> pCaptionRowTitle = null)
        {
            double _GrandTotal = 0;
            int _TotalField = pRowFieldCount + pColFieldCount;
            var _Data = aMainPivotGrid.GetPivotGrid().CreateSummaryDataSource();
            int _StartRow = _CurrentRowIndex;
            // First column for a new column key. With 2 row fields, 1 column field and offset 0,
            // the row fields fill columns 1–2 and the first new key takes column 3.
            _CurrentColIndex = pRowFieldCount + pColFieldCount + pColOffset;

            _RowKey.Clear();
            Dictionary<string, double> _ColumnTotal = new Dictionary<string, double>();
            for (int i = 0; i < _Data.RowCount; i++)
            {
                bool _RowHasData = false;
                string _RowKeyName = "";
                for (int j = 0; j < pRowFieldCount; j++)
                {
                    // Null row-field values become "" in the key. Row values "A" and null give the
                    // key "A..". A record whose row fields are all null leaves _RowHasData false,
                    // and its row is hidden further down.
                    _RowKeyName = _RowKeyName + (_Data[i][j] == null ? "" : _Data[i][j]).ToString() + ".";
                    if (_Data[i][j] != null)
                        _RowHasData = true;
                }
                string _ColKeyName = "";
                for (int j = 0; j < pColFieldCount; j++)
                {
                    _ColKeyName = _ColKeyName + (_Data[i][pRowFieldCount + j] == null ? "" : _Data[i][pRowFieldCount + j]).ToString() + ".";
                }
                // Removes every trailing dot, so one column field with value "X" gives key "X",
                // and two fields "X","Y" give "X.Y".
                if (_ColKeyName.EndsWith("."))
                    _ColKeyName = _ColKeyName.TrimEnd(new char[] { '.' });

                int _Column = -1;
                int _Row = -1;
                // The first record with a new row key claims the next free row. Later records with
                // the same row key write into that row under other column keys.
                if (!_RowKey.ContainsKey(_RowKeyName))
                {
                    _RowKey[_RowKeyName] = _CurrentRowIndex++;
                }
                if (!_ColKey.ContainsKey(_ColKeyName))
                {
                    _ColKey[_ColKeyName] = _CurrentColIndex++;
                }
                _Column = _ColKey[_ColKeyName];
                _Row = _RowKey[_RowKeyName];

                // Column 0 holds the raw row key. This lets a sort field with offset 0 order rows
                // by the combined row-field text.
                aMainSpreadSheet.ActiveWorksheet.Cells[_Row, 0].Value = _RowKeyName;

                //設定Row 第一欄開始的內容
                for (int j = 0; j < pRowFieldCount; j++)
                {
                    object _Value = _Data[i][j];
                    if (pFormatFieldValue != null)
                        _Value = pFormatFieldValue(j, _Value);

                    aMainSpreadSheet.ActiveWorksheet.Cells[_Row, j + 1 + pColOffset].Value = (_Value == null ? "" : _Value.ToString());
                    // The first two row fields use rowcenterfieldcaption and any further ones use
                    // rowfieldcaption.
                    if (j == 0 || j == 1)
                        aMainSpreadSheet.ActiveWorksheet.Cells[_Row, j + 1 + pColOffset].Style = aMainSpreadSheet.Document.Styles["rowcenterfieldcaption"];
                    else
                        aMainSpreadSheet.ActiveWorksheet.Cells[_Row, j + 1 + pColOffset].Style = aMainSpreadSheet.Document.Styles["rowfieldcaption"];
                }

                //設定Matrix內容
                if (_Data[i][_TotalField] != null)
                {
                    // The amount is parsed from its string form. It is added to the running total
                    // for its column key and written with balance style. If two records share a
                    // row key and a column key, the cell shows the last value, but the column
                    // total includes both.
                    double _Total = Convert.ToDouble(_Data[i][_TotalField].ToString());
                    if (!_ColumnTotal.ContainsKey(_ColKeyName))
                        _ColumnTotal[_ColKeyName] = 0;
                    _ColumnTotal[_ColKeyName] += _Total;


                    aMainSpreadSheet.ActiveWorksheet.Cells[_Row, _Column].Value = _Total;
                    aMainSpreadSheet.ActiveWorksheet.Cells[_Row, _Column].Style = aMainSpreadSheet.Document.Styles["balance"];
                }

                //如果該列沒任何資料則隱藏
                if (!_RowHasData)
                    aMainSpreadSheet.ActiveWorksheet.Rows[_Row].Visible = false;
            }

            // The sort range runs from column 0 of the first data row to _CurrentColIndex + 1 and
            // down to the cursor row, which is one row past the last data row. Rows keep their
            // cells together while they are reordered. pSort, when given, replaces the virtual
            // default.
            aMainSpreadSheet.ActiveWorksheet.Sort(aMainSpreadSheet.ActiveWorksheet.Range.FromLTRB(0, _StartRow, _CurrentColIndex + 1, _CurrentRowIndex), (pSort == null ? GetSpreadSheetSortField() : pSort()));

            // Leaves one blank row between the data and the totals row.
            _CurrentRowIndex++;

            // The caption row is _StartRow - 1, the row just above the first data row, so the
            // caller must leave it free. Every key in _ColKey gets a caption and a 0 total,
            // including keys from earlier blocks and preset keys, so columns without values in
            // this block still show 0.
            foreach (var _ColKeyName in _ColKey.Keys)
            {
                aMainSpreadSheet.ActiveWorksheet.Rows[_StartRow - 1].RowHeight = _RowHeight;
                aMainSpreadSheet.ActiveWorksheet.Cells[_StartRow - 1, _ColKey[_ColKeyName]].Value = _ColKeyName;
                aMainSpreadSheet.ActiveWorksheet.Cells[_StartRow - 1, _ColKey[_ColKeyName]].Style = aMainSpreadSheet.Document.Styles["columncaption"];

                int _Column = _ColKey[_ColKeyName];
                aMainSpreadSheet.ActiveWorksheet.Cells[_CurrentRowIndex, _Column].Value = 0;
                aMainSpreadSheet.ActiveWorksheet.Cells[_CurrentRowIndex, _Column].Style = aMainSpreadSheet.Document.Styles["grandtotal"];
            }
            // Finds the leftmost key column so the overall total can go one column to its left.
            // With keys in columns 3, 4 and 5, the grand total is written to column 2.
            int _ColKeyMin = 99;
            foreach (var _ColKeyName in _ColKey.Keys)
            {
                _ColKeyMin = Math.Min(_ColKeyMin, _ColKey[_ColKeyName]);
            }
            // Only columns that received amounts in this block replace their 0 with the real sum,
            // and only those sums make up the returned grand total.
            foreach (var _ColKeyName in _ColumnTotal.Keys)
            {
                _GrandTotal = _GrandTotal + _ColumnTotal[_ColKeyName];

                int _Column = _ColKey[_ColKeyName];
                aMainSpreadSheet.ActiveWorksheet.Cells[_CurrentRowIndex, _Column].Value = _ColumnTotal[_ColKeyName];
                aMainSpreadSheet.ActiveWorksheet.Cells[_CurrentRowIndex, _Column].Style = aMainSpreadSheet.Document.Styles["grandtotal"];
            }
            aMainSpreadSheet.ActiveWorksheet.Cells[_CurrentRowIndex, _ColKeyMin - 1].Value = _GrandTotal;
            aMainSpreadSheet.ActiveWorksheet.Cells[_CurrentRowIndex, _ColKeyMin - 1].Style = aMainSpreadSheet.Document.Styles["grandtotalbold"];

            // Optional labels for the totals row, written from column 1 rightwards in totalcaption
            // style.
            if (pTotalRowTitle != null)
            {
                int _FirstColumn = 1;
                pTotalRowTitle.ForEach(_Title =>
                {
                    aMainSpreadSheet.ActiveWorksheet.Cells[_CurrentRowIndex, _FirstColumn].Value = _Title;
                    aMainSpreadSheet.ActiveWorksheet.Cells[_CurrentRowIndex, _FirstColumn].Style = aMainSpreadSheet.Document.Styles["totalcaption"];
                    _FirstColumn++;
                });
            }
            // Optional labels for the caption row above the data, written from column 1
            // rightwards.
            if (pCaptionRowTitle != null)
            {
                int _FirstColumn = 1;
                pCaptionRowTitle.ForEach(_Title =>
                {
                    aMainSpreadSheet.ActiveWorksheet.Cells[_StartRow - 1, _FirstColumn].Value = _Title;
                    aMainSpreadSheet.ActiveWorksheet.Cells[_StartRow - 1, _FirstColumn].Style = aMainSpreadSheet.Document.Styles["totalcaption"];
                    _FirstColumn++;
                });
            }
            aMainSpreadSheet.ActiveWorksheet.Cells[_CurrentRowIndex].RowHeight = _RowHeight;
            // The cursor moves past the totals row and then three more rows. If the totals are on
            // row 20, the next block starts at row 24.
            _CurrentRowIndex++;
            aMainSpreadSheet.ActiveWorksheet.Columns.AutoFit(0, _CurrentColIndex);
            _CurrentRowIndex = _CurrentRowIndex + 3;
            return _GrandTotal;
        }

        /// <summary>
        /// Copies the grid to the sheet at the cursor when its DataSource is a DataView, and does
        /// nothing otherwise. It writes a caption row, then one row per DataView row in the view's
        /// own order, then a footer row with the grid's summary values. Columns come from the
        /// view's column collection ordered by AbsoluteIndex.
        /// </summary>
        public void AddMainGrid(int pAddFooterRowCount)
        {
            DataView _View = aMainGrid.DataSource as DataView;
            if (_View != null)
            {
                Dictionary<DevExpress.XtraGrid.Columns.GridColumn, int> _ExportColumn = new Dictionary<DevExpress.XtraGrid.Columns.GridColumn, int>();

                int j = 0;
                var _Columns = aMainGridView.Columns.OrderBy(_Column => _Column.AbsoluteIndex);
                foreach (DevExpress.XtraGrid.Columns.GridColumn _Column in _Columns)
                {
                    DevExpress.Spreadsheet.Cell _Cell = null;

                    _Cell = SetCellValue(_CurrentRowIndex, j, null, _Column, true);
                    // Records each grid column's sheet column so the footer summaries can be
                    // placed under the matching data.
                    _ExportColumn[_Column] = _Cell.ColumnIndex;

                    j++;
                }
                _CurrentRowIndex++;

                int _Index = 0;
                foreach (DataRowView _MainRow in _View)
                {
                    j = 0;

                    foreach (DevExpress.XtraGrid.Columns.GridColumn _Column in _Columns)
                    {
                        DevExpress.Spreadsheet.Cell _Cell = null;
                        _Cell = SetCellValue(_CurrentRowIndex, j, _MainRow.Row, _Column);
                        j++;
                    }

                    _Index++;
                    _CurrentRowIndex++;
                }

                // Writes each column's footer summary value in grandtotal style on the row right
                // after the last data row. Columns whose summary type is None stay empty.
                _Columns.ToList().ForEach(_Column =>
                {
                    if (_Column.SummaryItem != null)
                    {
                        if (_Column.SummaryItem.SummaryType != DevExpress.Data.SummaryItemType.None)
                        {
                            object _Value = _Column.SummaryItem.SummaryValue;

                            aMainSpreadSheet.ActiveWorksheet.Cells[_CurrentRowIndex, _ExportColumn[_Column]].SetValue(_Value);
                            aMainSpreadSheet.ActiveWorksheet.Cells[_CurrentRowIndex, _ExportColumn[_Column]].Style = aMainSpreadSheet.Document.Styles["grandtotal"];
                        }
                    }
                });

                aMainSpreadSheet.ActiveWorksheet.Rows[_CurrentRowIndex].AutoFitRows();
                // The cursor skips the summary row and one blank row. If the summary is on row 11,
                // the cursor moves to 13, plus pAddFooterRowCount when the view has rows.
                _CurrentRowIndex = _CurrentRowIndex + 2;

                if (_View.Count > 0)
                {
                    _CurrentRowIndex = _CurrentRowIndex + pAddFooterRowCount;
                }
            }
        }

        public void AddRowSpace(int pNumber)
        {
            _CurrentRowIndex = _CurrentRowIndex + pNumber;
        }

        /// <summary>
        /// In header mode it writes the column caption. Otherwise it writes the row's value for the
        /// column's FieldName, with a style chosen by the field's data type. If the field is
        /// missing from the table or is DBNull, the cell is returned as it is, with no value or
        /// style written.
        /// </summary>
        DevExpress.Spreadsheet.Cell SetCellValue(int _RowIndex, int _ColumnIndex, DataRow _Row, DevExpress.XtraGrid.Columns.GridColumn _Column, bool pUseHeader = false)
        {
            DevExpress.Spreadsheet.Cell _Cell = aMainSpreadSheet.ActiveWorksheet.Cells[_RowIndex, _ColumnIndex];

            if (pUseHeader)
            {
                _Cell.Value = _Column.Caption;
                _Cell.Style = aMainSpreadSheet.Document.Styles["columncaption"];
            }
            else
            {
                if (!_Row.Table.Columns.Contains(_Column.FieldName))
                {
                    return _Cell;
                }
                if (_Row.IsNull(_Column.FieldName))
                {
                    return _Cell;
                }

                _Cell.Style = aMainSpreadSheet.Document.Styles["defaultrow"];
                Type _Type = _Row.Table.Columns[_Column.FieldName].DataType;
                // Decimals become doubles in balance format. Int16, Int32 and Int64 become doubles
                // in integer format. DateTime values use the date format. Bools keep defaultrow.
                // Any other type is written as its ToString text.
                if (_Type == typeof(decimal))
                {
                    _Cell.Value = Convert.ToDouble(_Row[_Column.FieldName]);
                    _Cell.Style = aMainSpreadSheet.Document.Styles["balance"];
                }
                else if (_Type == typeof(Int16) || _Type == typeof(int) || _Type == typeof(Int64))
                {
                    _Cell.Value = (double)Convert.ToInt64(_Row[_Column.FieldName]);
                    _Cell.Style = aMainSpreadSheet.Document.Styles["integer"];
                }
                else if (_Type == typeof(DateTime))
                {
                    _Cell.Value = Convert.ToDateTime(_Row[_Column.FieldName]);
                    _Cell.Style = aMainSpreadSheet.Document.Styles["datetime"];
                }
                else if (_Type == typeof(bool))
                {
                    _Cell.Value = Convert.ToBoolean(_Row[_Column.FieldName]);
                }
                else
                {
                    _Cell.Value = _Row[_Column.FieldName].ToString();
                }
            }

            // A column whose Tag is true gets a centered per-field style ("style_" + FieldName)
            // whose number format is the column's display format string. The cell's value is then
            // replaced by its own display text, so the formatted result is stored as text. This
            // also applies to header cells.
            if (_Column.Tag is bool && Convert.ToBoolean((bool)_Column.Tag))
            {
                if (_Cell.Style != null)
                {
                    var _Style = this.AddStyle("style_" + _Column.FieldName, false, _FontSize, DevExpress.Spreadsheet.SpreadsheetVerticalAlignment.Center, DevExpress.Spreadsheet.SpreadsheetHorizontalAlignment.Center);
                    _Style.NumberFormat = _Column.DisplayFormat.FormatString;
                    _Cell.Style = aMainSpreadSheet.Document.Styles["style_" + _Column.FieldName];
                    _Cell.Value = _Cell.DisplayText;
                }
            }
            return _Cell;
        }

        public int GetCurrentRowIndex()
        {
            return _CurrentRowIndex;
        }

        /// <summary>
        /// Returns the DataRow behind the grid view's focused row.
        /// </summary>
        public DataRow GetDataRow()
        {
            if (GetGridView() != null)
                return GetGridView().GetDataRow(GetGridView().FocusedRowHandle);
            else
                return null;
        }

        public DevExpress.Spreadsheet.Cell GetCells(int pRow, int pCol)
        {
            return GetSpreadSheet().ActiveWorksheet.Cells[pRow, pCol];
        }

        /// <summary>
        /// Writes pValue, and applies the style only when pStyleName is non-empty and the workbook
        /// contains it. Otherwise the cell keeps its current style.
        /// </summary>
        public DevExpress.Spreadsheet.Cell SetCellInfo(int pRow, int pCol, object pValue, string pStyleName = "")
        {
            DevExpress.Spreadsheet.Cell _Result = GetCells(pRow, pCol);
            _Result.SetValue(pValue);
            if (!string.IsNullOrEmpty(pStyleName) && aMainSpreadSheet.Document.Styles.Contains(pStyleName))
            {
                _Result.Style = aMainSpreadSheet.Document.Styles[pStyleName];
            }

            return _Result;
        }

        public DevExpress.XtraSpreadsheet.SpreadsheetControl GetSpreadSheet()
        {
            return aMainSpreadSheet;
        }

        public rental.General.GridFooterControl GetPivodFooterGrid()
        {
            return aMainPivotGrid;
        }

        public DevExpress.XtraPivotGrid.PivotGridControl GetPivodGrid()
        {
            return aMainPivotGrid.GetPivotGrid();
        }


        public GridControl GetGrid()
        {
            return aMainGrid;
        }

        public GridView GetGridView()
        {
            return aMainGridView;
        }

        /// <summary>
        /// Focuses the pivot control in pivot mode and the plain grid in every other mode.
        /// </summary>
        public void FocusGrid()
        {
            if (_UsePivotGrid)
                aMainPivotGrid.Focus();
            else
                aMainGrid.Focus();
        }

        public void ClearCustomSortFieldList()
        {
            GetPivodFooterGrid().CustomSortFieldList.Clear();
        }

        /// <summary>
        /// Switches the pivot field to custom sorting and records, under its field name, which
        /// field it should be sorted by. If the field lookup returns null, nothing changes.
        /// </summary>
        public void SetCustomSortField(string pField, string pSortField)
        {
            var _Field = GetPivodFooterGrid().GetPivotGrid().Fields[pField];
            if (_Field != null)
            {
                _Field.SortMode = DevExpress.XtraPivotGrid.PivotSortMode.Custom;
                GetPivodFooterGrid().CustomSortFieldList[_Field.FieldName] = pSortField;
            }
        }

        /// <summary>
        /// Adds pSearch to the top panel, fills the panel with it and makes the panel visible. With
        /// pDock false the panel first takes the control's own height. With pDock true the panel
        /// keeps its current height, 40 as set in the designer.
        /// </summary>
        public void AddSearch(Control pSearch, bool pDock = true)
        {
            aSearchPanel.Controls.Add(pSearch);
            if (pDock)
            {
                pSearch.Dock = DockStyle.Fill;
            }
            else
            {
                aSearchPanel.Height = pSearch.Height;
                pSearch.Dock = DockStyle.Fill;
            }
            aSearchPanel.Visible = true;
        }

        /// <summary>
        /// The base version opens the grid view's print preview whatever pPreview is. Derived
        /// reports may override it.
        /// </summary>
        public virtual void PrintPreview(bool pPreview)
        {
            aMainGridView.ShowPrintPreview();
        }

        /// <summary>
        /// Asks for an .xls path and deletes any file already at that path. It then saves through
        /// SaveToExcel with the parent form showing a wait cursor. If the user answers OK to the
        /// prompt, the saved file is opened with Process.Start. Any exception from the delete or
        /// save is shown in an error message.
        /// </summary>
        public virtual void ExportExcel(string pSheetName = "", DevExpress.Export.ExportType pType = DevExpress.Export.ExportType.Default)
        {
            using (SaveFileDialog _SaveDialog = new SaveFileDialog())
            {
                _SaveDialog.Filter = "Excel File (*.xls)|*.xls";
                if (_SaveDialog.ShowDialog() == DialogResult.OK)
                {

                    try
                    {
                        if (System.IO.File.Exists(_SaveDialog.FileName))
                        {
                            System.IO.File.Delete(_SaveDialog.FileName);
                        }
                        if (FindForm() != null)
                            FindForm().Cursor = Cursors.WaitCursor;
                        this.SaveToExcel(_SaveDialog.FileName, pSheetName, pType);
                        if (FindForm() != null)
                            FindForm().Cursor = Cursors.Default;
                        if (Common.ShowMessage("檔案已儲存。是否開啟檔案？", IxraFen.General.Message.MessageType.Question) == DialogResult.OK)
                        {
                            System.Diagnostics.Process.Start(_SaveDialog.FileName);
                        }
                    }
                    catch (Exception ex)
                    {
                        Common.ShowMessage("發生錯誤︰" + ex.Message, IxraFen.General.Message.MessageType.Error);
                    }
                }
            }
        }

        /// <summary>
        /// Builds and shows a modal editform with the report as its content. It always adds Export
        /// Excel (F2) and Close (F12), and adds Print (F3) and Preview (F4) only when requested.
        /// pFormAction runs after these buttons are added and before RefreshButton. The search
        /// control, if any, goes into the report's top panel.
        /// </summary>
        public static void OnShowForm(string pCaption, GridReport pGrid, Control pSearch = null, bool pDock = true, bool pShowPrintButton = false, bool pShowPreviewButton = false, Action<KeyEventArgs> pKeyDownAction = null, Action<editform> pFormAction = null)
        {
            using (editform _DetailForm = new editform())
            {
                _DetailForm.ButtonPanelDockStyle = DockStyle.Top;
                _DetailForm.Width = 980;
                _DetailForm.Height = 600;
                _DetailForm.Text = pCaption;
                _DetailForm.AddButton("匯出 Excel", "save", Keys.F2, true, (sender3, e3) =>
                {
                    pGrid.ExportExcel(pCaption);
                });
                if (pShowPrintButton)
                {
                    _DetailForm.AddButton("列印", "save", Keys.F3, true, (sender3, e3) =>
                    {
                        pGrid.PrintPreview(false);
                    });
                }
                if (pShowPreviewButton)
                {
                    _DetailForm.AddButton("預覽列印", "save", Keys.F4, true, (sender3, e3) =>
                    {
                        pGrid.PrintPreview(true);
                    });
                }
                _DetailForm.AddButton("關閉", "cancel", Keys.F12, true, (sender3, e3) =>
                {
                    _DetailForm.Close();
                });
                if (pFormAction != null)
                    pFormAction(_DetailForm);
                _DetailForm.RefreshButton();
                if (pSearch != null)
                    pGrid.AddSearch(pSearch, pDock);
                _DetailForm.AddContent(pGrid, false);
                // When the form first appears it is maximized and the active report view gets
                // focus.
                _DetailForm.Shown += (sender3, e3) =>
                {
                    _DetailForm.WindowState = FormWindowState.Maximized;
                    pGrid.FocusGrid();
                };

                if (pKeyDownAction != null)
                {
                    // KeyPreview lets the form receive key presses before the focused child
                    // control, so pKeyDownAction sees keys typed in the grid.
                    _DetailForm.KeyPreview = true;
                    _DetailForm.KeyDown += (sender, e) =>
                    {
                        pKeyDownAction(e);
                    };
                }


                // Blocks until the dialog closes. The using block then disposes the form.
                _DetailForm.ShowDialog();
            }
        }


        #region Component Designer generated code

        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private void aMainGridView_DoubleClick(object sender, EventArgs e)
        {
            // Forwards grid double-clicks to subscribers of GridDoubleClicked, with this control
            // as the sender.
            GridDoubleClicked(this, new EventArgs());
        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                if (components != null)
                    components.Dispose();
            }
            base.Dispose(disposing);
        }


        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.aMainGrid = new DevExpress.XtraGrid.GridControl();
            this.aMainGridView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.aSearchPanel = new System.Windows.Forms.Panel();
            this.aMainPivotGrid = new rental.General.GridFooterControl();
            this.aMainSpreadSheet = new DevExpress.XtraSpreadsheet.SpreadsheetControl();
            ((System.ComponentModel.ISupportInitialize)(this.aMainGrid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.aMainGridView)).BeginInit();
            this.SuspendLayout();
            // 
            // aMainGrid
            // 
            this.aMainGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.aMainGrid.Font = new System.Drawing.Font("Microsoft JhengHei UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.aMainGrid.Location = new System.Drawing.Point(0, 40);
            this.aMainGrid.MainView = this.aMainGridView;
            this.aMainGrid.Name = "aMainGrid";
            this.aMainGrid.Size = new System.Drawing.Size(758, 434);
            this.aMainGrid.TabIndex = 1;
            this.aMainGrid.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.aMainGridView});
            // 
            // aMainGridView
            // 
            this.aMainGridView.GridControl = this.aMainGrid;
            this.aMainGridView.Name = "aMainGridView";
            this.aMainGridView.OptionsBehavior.AllowAddRows = DevExpress.Utils.DefaultBoolean.False;
            this.aMainGridView.OptionsBehavior.AllowDeleteRows = DevExpress.Utils.DefaultBoolean.False;
            this.aMainGridView.OptionsBehavior.Editable = false;
            this.aMainGridView.OptionsCustomization.AllowColumnMoving = false;
            this.aMainGridView.OptionsCustomization.AllowFilter = false;
            this.aMainGridView.OptionsCustomization.AllowGroup = false;
            this.aMainGridView.OptionsCustomization.AllowQuickHideColumns = false;
            this.aMainGridView.OptionsMenu.EnableColumnMenu = false;
            this.aMainGridView.OptionsMenu.EnableFooterMenu = false;
            this.aMainGridView.OptionsMenu.EnableGroupPanelMenu = false;
            this.aMainGridView.OptionsMenu.ShowAutoFilterRowItem = false;
            this.aMainGridView.OptionsMenu.ShowDateTimeGroupIntervalItems = false;
            this.aMainGridView.OptionsMenu.ShowGroupSortSummaryItems = false;
            this.aMainGridView.OptionsMenu.ShowSplitItem = false;
            this.aMainGridView.OptionsView.ColumnAutoWidth = false;
            this.aMainGridView.OptionsView.HeaderFilterButtonShowMode = DevExpress.XtraEditors.Controls.FilterButtonShowMode.SmartTag;
            this.aMainGridView.OptionsView.ShowFooter = true;
            this.aMainGridView.OptionsView.ShowGroupPanel = false;
            this.aMainGridView.OptionsView.ShowIndicator = false;
            this.aMainGridView.DoubleClick += new System.EventHandler(this.aMainGridView_DoubleClick);
            // 
            // aSearchPanel
            // 
            this.aSearchPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.aSearchPanel.Location = new System.Drawing.Point(0, 0);
            this.aSearchPanel.Name = "aSearchPanel";
            this.aSearchPanel.Size = new System.Drawing.Size(758, 40);
            this.aSearchPanel.TabIndex = 0;
            this.aSearchPanel.Visible = false;
            // 
            // aMainPivotGrid
            // 
            this.aMainPivotGrid.Font = new System.Drawing.Font("Microsoft JhengHei UI", 12F);
            this.aMainPivotGrid.Location = new System.Drawing.Point(144, 119);
            this.aMainPivotGrid.Margin = new System.Windows.Forms.Padding(5);
            this.aMainPivotGrid.Name = "aMainPivotGrid";
            this.aMainPivotGrid.Size = new System.Drawing.Size(366, 174);
            this.aMainPivotGrid.TabIndex = 2;
            this.aMainPivotGrid.Visible = false;
            // 
            // aMainSpreadSheet
            // 
            this.aMainSpreadSheet.Location = new System.Drawing.Point(41, 207);
            this.aMainSpreadSheet.Name = "aMainSpreadSheet";
            // 
            // 
            // 
            this.aMainSpreadSheet.Options.Behavior.Column.AutoFit = DevExpress.XtraSpreadsheet.DocumentCapability.Disabled;
            this.aMainSpreadSheet.Options.Behavior.Column.Delete = DevExpress.XtraSpreadsheet.DocumentCapability.Disabled;
            this.aMainSpreadSheet.Options.Behavior.Column.Hide = DevExpress.XtraSpreadsheet.DocumentCapability.Disabled;
            this.aMainSpreadSheet.Options.Behavior.Column.Insert = DevExpress.XtraSpreadsheet.DocumentCapability.Disabled;
            this.aMainSpreadSheet.Options.Behavior.Column.Resize = DevExpress.XtraSpreadsheet.DocumentCapability.Disabled;
            this.aMainSpreadSheet.Options.Behavior.Column.Unhide = DevExpress.XtraSpreadsheet.DocumentCapability.Disabled;
            this.aMainSpreadSheet.Options.Behavior.Copy = DevExpress.XtraSpreadsheet.DocumentCapability.Disabled;
            this.aMainSpreadSheet.Options.Behavior.CreateNew = DevExpress.XtraSpreadsheet.DocumentCapability.Disabled;
            this.aMainSpreadSheet.Options.Behavior.Cut = DevExpress.XtraSpreadsheet.DocumentCapability.Disabled;
            this.aMainSpreadSheet.Options.Behavior.Drag = DevExpress.XtraSpreadsheet.DocumentCapability.Disabled;
            this.aMainSpreadSheet.Options.Behavior.Drop = DevExpress.XtraSpreadsheet.DocumentCapability.Disabled;
            this.aMainSpreadSheet.Options.Behavior.FreezePanes = DevExpress.XtraSpreadsheet.DocumentCapability.Disabled;
            this.aMainSpreadSheet.Options.Behavior.Group.ChangeSettings = DevExpress.XtraSpreadsheet.DocumentCapability.Disabled;
            this.aMainSpreadSheet.Options.Behavior.Group.Collapse = DevExpress.XtraSpreadsheet.DocumentCapability.Disabled;
            this.aMainSpreadSheet.Options.Behavior.Group.CollapseExpandOnProtectedSheet = DevExpress.XtraSpreadsheet.DocumentCapability.Disabled;
            this.aMainSpreadSheet.Options.Behavior.Group.Expand = DevExpress.XtraSpreadsheet.DocumentCapability.Disabled;
            this.aMainSpreadSheet.Options.Behavior.Group.Group = DevExpress.XtraSpreadsheet.DocumentCapability.Disabled;
            this.aMainSpreadSheet.Options.Behavior.Group.Ungroup = DevExpress.XtraSpreadsheet.DocumentCapability.Disabled;
            this.aMainSpreadSheet.Options.Behavior.OfficeScrolling = DevExpress.XtraSpreadsheet.DocumentCapability.Disabled;
            this.aMainSpreadSheet.Options.Behavior.Open = DevExpress.XtraSpreadsheet.DocumentCapability.Disabled;
            this.aMainSpreadSheet.Options.Behavior.Paste = DevExpress.XtraSpreadsheet.DocumentCapability.Disabled;
            this.aMainSpreadSheet.Options.Behavior.Print = DevExpress.XtraSpreadsheet.DocumentCapability.Disabled;
            this.aMainSpreadSheet.Options.Behavior.Protection.AllowUsersToEditRange = DevExpress.XtraSpreadsheet.DocumentCapability.Disabled;
            this.aMainSpreadSheet.Options.Behavior.Protection.ProtectSheet = DevExpress.XtraSpreadsheet.DocumentCapability.Disabled;
            this.aMainSpreadSheet.Options.Behavior.Protection.ProtectWorkbook = DevExpress.XtraSpreadsheet.DocumentCapability.Disabled;
            this.aMainSpreadSheet.Options.Behavior.Protection.UnprotectSheet = DevExpress.XtraSpreadsheet.DocumentCapability.Disabled;
            this.aMainSpreadSheet.Options.Behavior.Protection.UnprotectWorkbook = DevExpress.XtraSpreadsheet.DocumentCapability.Disabled;
            this.aMainSpreadSheet.Options.Behavior.Row.AutoFit = DevExpress.XtraSpreadsheet.DocumentCapability.Disabled;
            this.aMainSpreadSheet.Options.Behavior.Row.Delete = DevExpress.XtraSpreadsheet.DocumentCapability.Disabled;
            this.aMainSpreadSheet.Options.Behavior.Row.Hide = DevExpress.XtraSpreadsheet.DocumentCapability.Disabled;
            this.aMainSpreadSheet.Options.Behavior.Row.Insert = DevExpress.XtraSpreadsheet.DocumentCapability.Disabled;
            this.aMainSpreadSheet.Options.Behavior.Row.Resize = DevExpress.XtraSpreadsheet.DocumentCapability.Disabled;
            this.aMainSpreadSheet.Options.Behavior.Row.Unhide = DevExpress.XtraSpreadsheet.DocumentCapability.Disabled;
            this.aMainSpreadSheet.Options.Behavior.Save = DevExpress.XtraSpreadsheet.DocumentCapability.Disabled;
            this.aMainSpreadSheet.Options.Behavior.SaveAs = DevExpress.XtraSpreadsheet.DocumentCapability.Disabled;
            this.aMainSpreadSheet.Options.Behavior.Selection.AllowExtendSelection = false;
            this.aMainSpreadSheet.Options.Behavior.Selection.AllowMultiSelection = false;
            this.aMainSpreadSheet.Options.Behavior.Selection.MoveActiveCellMode = DevExpress.XtraSpreadsheet.MoveActiveCellModeOnEnterPress.Right;
            this.aMainSpreadSheet.Options.Behavior.ShowPopupMenu = DevExpress.XtraSpreadsheet.DocumentCapability.Disabled;
            this.aMainSpreadSheet.Options.Behavior.Worksheet.Delete = DevExpress.XtraSpreadsheet.DocumentCapability.Disabled;
            this.aMainSpreadSheet.Options.Behavior.Worksheet.Hide = DevExpress.XtraSpreadsheet.DocumentCapability.Disabled;
            this.aMainSpreadSheet.Options.Behavior.Worksheet.Insert = DevExpress.XtraSpreadsheet.DocumentCapability.Disabled;
            this.aMainSpreadSheet.Options.Behavior.Worksheet.Rename = DevExpress.XtraSpreadsheet.DocumentCapability.Disabled;
            this.aMainSpreadSheet.Options.Behavior.Worksheet.TabColor = DevExpress.XtraSpreadsheet.DocumentCapability.Disabled;
            this.aMainSpreadSheet.Options.Behavior.Worksheet.Unhide = DevExpress.XtraSpreadsheet.DocumentCapability.Disabled;
            this.aMainSpreadSheet.Options.Behavior.Zooming = DevExpress.XtraSpreadsheet.DocumentCapability.Disabled;
            this.aMainSpreadSheet.Options.DocumentCapabilities.Charts = DevExpress.XtraSpreadsheet.DocumentCapability.Disabled;
            this.aMainSpreadSheet.Options.DocumentCapabilities.Pictures = DevExpress.XtraSpreadsheet.DocumentCapability.Disabled;
            this.aMainSpreadSheet.Options.DocumentCapabilities.Undo = DevExpress.XtraSpreadsheet.DocumentCapability.Disabled;
            this.aMainSpreadSheet.Options.TabSelector.Visibility = DevExpress.XtraSpreadsheet.SpreadsheetElementVisibility.Hidden;
            this.aMainSpreadSheet.Options.View.ShowColumnHeaders = false;
            this.aMainSpreadSheet.Options.View.ShowPrintArea = false;
            this.aMainSpreadSheet.Options.View.ShowRowHeaders = false;
            this.aMainSpreadSheet.ReadOnly = true;
            this.aMainSpreadSheet.Size = new System.Drawing.Size(400, 200);
            this.aMainSpreadSheet.TabIndex = 3;
            this.aMainSpreadSheet.Text = "spreadsheetControl1";
            this.aMainSpreadSheet.Visible = false;
            // 
            // GridReport
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(10F, 20F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.aMainSpreadSheet);
            this.Controls.Add(this.aMainPivotGrid);
            this.Controls.Add(this.aMainGrid);
            this.Controls.Add(this.aSearchPanel);
            this.Font = new System.Drawing.Font("Microsoft JhengHei UI", 12F);
            this.Margin = new System.Windows.Forms.Padding(5);
            this.Name = "GridReport";
            this.Size = new System.Drawing.Size(758, 474);
            ((System.ComponentModel.ISupportInitialize)(this.aMainGrid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.aMainGridView)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion

        #endregion
    }
}
