// Stand-in for DevExpress (DevExpress.XtraSpreadsheet): a read-only sheet viewer over the
// DevExpress.Spreadsheet model, shown in a DataGridView and saved for real through ClosedXML.
// Written from the program's calls only.
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using ClosedXML.Excel;
using DevExpress.Spreadsheet;

namespace DevExpress.XtraSpreadsheet
{
    public enum DocumentCapability
    {
        Default,
        Disabled,
        Enabled,
        Hidden
    }

    public enum MoveActiveCellModeOnEnterPress
    {
        Down,
        Right
    }

    public enum SpreadsheetElementVisibility
    {
        Default,
        Visible,
        Hidden
    }

    public class SpreadsheetColumnBehaviorOptions
    {
        public DocumentCapability AutoFit { get; set; }
        public DocumentCapability Delete { get; set; }
        public DocumentCapability Hide { get; set; }
        public DocumentCapability Insert { get; set; }
        public DocumentCapability Resize { get; set; }
        public DocumentCapability Unhide { get; set; }
    }

    public class SpreadsheetRowBehaviorOptions : SpreadsheetColumnBehaviorOptions
    {
    }

    public class SpreadsheetGroupBehaviorOptions
    {
        public DocumentCapability ChangeSettings { get; set; }
        public DocumentCapability Collapse { get; set; }
        public DocumentCapability CollapseExpandOnProtectedSheet { get; set; }
        public DocumentCapability Expand { get; set; }
        public DocumentCapability Group { get; set; }
        public DocumentCapability Ungroup { get; set; }
    }

    public class SpreadsheetProtectionBehaviorOptions
    {
        public DocumentCapability AllowUsersToEditRange { get; set; }
        public DocumentCapability ProtectSheet { get; set; }
        public DocumentCapability ProtectWorkbook { get; set; }
        public DocumentCapability UnprotectSheet { get; set; }
        public DocumentCapability UnprotectWorkbook { get; set; }
    }

    public class SpreadsheetSelectionBehaviorOptions
    {
        public bool AllowExtendSelection { get; set; } = true;
        public bool AllowMultiSelection { get; set; } = true;
        public MoveActiveCellModeOnEnterPress MoveActiveCellMode { get; set; }
    }

    public class SpreadsheetWorksheetBehaviorOptions
    {
        public DocumentCapability Delete { get; set; }
        public DocumentCapability Hide { get; set; }
        public DocumentCapability Insert { get; set; }
        public DocumentCapability Rename { get; set; }
        public DocumentCapability TabColor { get; set; }
        public DocumentCapability Unhide { get; set; }
    }

    public class SpreadsheetBehaviorOptions
    {
        public SpreadsheetColumnBehaviorOptions Column { get; } = new SpreadsheetColumnBehaviorOptions();
        public SpreadsheetRowBehaviorOptions Row { get; } = new SpreadsheetRowBehaviorOptions();
        public SpreadsheetGroupBehaviorOptions Group { get; } = new SpreadsheetGroupBehaviorOptions();
        public SpreadsheetProtectionBehaviorOptions Protection { get; } = new SpreadsheetProtectionBehaviorOptions();
        public SpreadsheetSelectionBehaviorOptions Selection { get; } = new SpreadsheetSelectionBehaviorOptions();
        public SpreadsheetWorksheetBehaviorOptions Worksheet { get; } = new SpreadsheetWorksheetBehaviorOptions();
        public DocumentCapability Copy { get; set; }
        public DocumentCapability CreateNew { get; set; }
        public DocumentCapability Cut { get; set; }
        public DocumentCapability Drag { get; set; }
        public DocumentCapability Drop { get; set; }
        public DocumentCapability FreezePanes { get; set; }
        public DocumentCapability OfficeScrolling { get; set; }
        public DocumentCapability Open { get; set; }
        public DocumentCapability Paste { get; set; }
        public DocumentCapability Print { get; set; }
        public DocumentCapability Save { get; set; }
        public DocumentCapability SaveAs { get; set; }
        public DocumentCapability ShowPopupMenu { get; set; }
        public DocumentCapability Zooming { get; set; }
    }

    public class SpreadsheetDocumentCapabilitiesOptions
    {
        public DocumentCapability Charts { get; set; }
        public DocumentCapability Pictures { get; set; }
        public DocumentCapability Undo { get; set; }
    }

    public class SpreadsheetTabSelectorOptions
    {
        public SpreadsheetElementVisibility Visibility { get; set; }
    }

    public class SpreadsheetViewOptions
    {
        public bool ShowColumnHeaders { get; set; } = true;
        public bool ShowPrintArea { get; set; } = true;
        public bool ShowRowHeaders { get; set; } = true;
    }

    public class SpreadsheetControlOptions
    {
        public SpreadsheetBehaviorOptions Behavior { get; } = new SpreadsheetBehaviorOptions();
        public SpreadsheetDocumentCapabilitiesOptions DocumentCapabilities { get; } = new SpreadsheetDocumentCapabilitiesOptions();
        public SpreadsheetTabSelectorOptions TabSelector { get; } = new SpreadsheetTabSelectorOptions();
        public SpreadsheetViewOptions View { get; } = new SpreadsheetViewOptions();
    }

    /// <summary>Shows the one worksheet of its document in a read-only grid; the grid is rebuilt
    /// after changes, but not between BeginUpdate and EndUpdate.</summary>
    public class SpreadsheetControl : Control
    {
        /// <summary>
        /// The sheet is shown as a plain DataGridView of display texts, fonts, alignments, widths
        /// and heights, so borders and merged areas are not drawn, unlike DevExpress, which draws
        /// the worksheet itself.
        /// </summary>
        private readonly DataGridView _Grid = new DataGridView();
        private int _UpdateCount;
        private bool _RefreshQueued;

        public SpreadsheetControl()
        {
            Document = new Workbook();
            _Grid.Dock = DockStyle.Fill;
            _Grid.AllowUserToAddRows = false;
            _Grid.AllowUserToDeleteRows = false;
            _Grid.AllowUserToResizeRows = false;
            _Grid.BackgroundColor = SystemColors.Window;
            _Grid.RowHeadersVisible = false;
            _Grid.ColumnHeadersVisible = false;
            _Grid.ReadOnly = true;
            Controls.Add(_Grid);
            ActiveWorksheet.ContentChanged += (sender, e) => QueueRefresh();
        }

        public Workbook Document { get; }

        public Worksheet ActiveWorksheet
        {
            // In this stub the document has just one worksheet to return, while in DevExpress this
            // is whichever sheet of the workbook is currently active.
            get { return Document.Worksheet; }
        }

        /// <summary>
        /// Nothing in this stub reads these options, so they change neither the grid nor what the
        /// user may do, whereas in DevExpress they govern the control's behaviour and view.
        /// </summary>
        public SpreadsheetControlOptions Options { get; } = new SpreadsheetControlOptions();

        public bool ReadOnly
        {
            get { return _Grid.ReadOnly; }
            // With ReadOnly set to false the grid accepts typing, but nothing writes it back to
            // the worksheet, unlike DevExpress, where edits change the document.
            set { _Grid.ReadOnly = value; }
        }

        public void BeginUpdate()
        {
            _UpdateCount++;
        }

        public void EndUpdate()
        {
            if (_UpdateCount > 0)
                _UpdateCount--;
            QueueRefresh();
        }

        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            QueueRefresh();
        }

        private void QueueRefresh()
        {
            if (_UpdateCount > 0 || _RefreshQueued || !IsHandleCreated)
                return;
            _RefreshQueued = true;
            BeginInvoke(new Action(RefreshView));
        }

        private static int ToPixels(double pUnits)
        {
            return Math.Max(1, (int)Math.Round(pUnits * 96 / 300));
        }

        /// <summary>Copies the used range into the grid: visible rows and columns, display texts, fonts and alignments.</summary>
        private void RefreshView()
        {
            _RefreshQueued = false;
            if (IsDisposed)
                return;
            Worksheet _Sheet = ActiveWorksheet;
            CellRange _Used = _Sheet.GetUsedRange();
            var _Columns = Enumerable.Range(_Used.LeftColumnIndex, _Used.RightColumnIndex - _Used.LeftColumnIndex + 1).Where(c => _Sheet.Columns[c].Visible).ToList();
            var _Rows = Enumerable.Range(_Used.TopRowIndex, _Used.BottomRowIndex - _Used.TopRowIndex + 1).Where(r => _Sheet.Rows[r].Visible).ToList();
            _Grid.SuspendLayout();
            _Grid.Rows.Clear();
            _Grid.Columns.Clear();
            foreach (int c in _Columns)
            {
                DataGridViewTextBoxColumn _Column = new DataGridViewTextBoxColumn();
                _Column.SortMode = DataGridViewColumnSortMode.NotSortable;
                _Column.Width = ToPixels(_Sheet.Columns[c].Width);
                _Grid.Columns.Add(_Column);
            }
            foreach (int r in _Rows)
            {
                DataGridViewRow _Row = new DataGridViewRow();
                _Row.CreateCells(_Grid);
                _Row.Height = ToPixels(_Sheet.Rows[r].RowHeight);
                for (int i = 0; i < _Columns.Count; i++)
                {
                    Cell _Cell = _Sheet.FindCell(r, _Columns[i]);
                    DevExpress.Spreadsheet.Style _Style = _Cell != null ? _Cell.Style : _Sheet.Rows[r].Style;
                    _Row.Cells[i].Value = _Cell != null ? _Cell.DisplayText : "";
                    _Row.Cells[i].Style.Font = new Font(_Style.Font.Name, (float)_Style.Font.Size, _Style.Font.Bold ? FontStyle.Bold : FontStyle.Regular);
                    _Row.Cells[i].Style.Alignment = ToAlignment(_Style.Alignment);
                }
                _Grid.Rows.Add(_Row);
            }
            _Grid.ResumeLayout();
        }

        private static DataGridViewContentAlignment ToAlignment(DevExpress.Spreadsheet.Alignment pAlignment)
        {
            int _Col = pAlignment.Horizontal == SpreadsheetHorizontalAlignment.Center ? 1 : pAlignment.Horizontal == SpreadsheetHorizontalAlignment.Right ? 2 : 0;
            int _Row = pAlignment.Vertical == SpreadsheetVerticalAlignment.Top ? 0 : pAlignment.Vertical == SpreadsheetVerticalAlignment.Center ? 1 : 2;
            return (DataGridViewContentAlignment)(1 << (_Row * 4 + _Col));
        }

        /// <summary>Writes the worksheet as an Excel workbook (Office Open XML, which Excel also opens
        /// under the .xls name): values, number formats, fonts, alignments, borders, merged areas,
        /// hidden rows and columns, sizes and orientation.</summary>
        public void SaveDocument(string pFile, DevExpress.Spreadsheet.DocumentFormat pFormat)
        {
            // pFormat is ignored and the file is always written as Office Open XML through
            // ClosedXML, unlike DevExpress, which writes the format passed, such as binary .xls
            // for DocumentFormat.Xls.
            Worksheet _Sheet = ActiveWorksheet;
            CellRange _Used = _Sheet.GetUsedRange();
            using (XLWorkbook _Book = new XLWorkbook())
            {
                IXLWorksheet _Target = _Book.Worksheets.Add(_Sheet.Name);
                if (_Sheet.ActiveView.Orientation == PageOrientation.Landscape)
                    _Target.PageSetup.PageOrientation = XLPageOrientation.Landscape;
                for (int r = _Used.TopRowIndex; r <= _Used.BottomRowIndex; r++)
                {
                    Row _Row = _Sheet.Rows[r];
                    for (int c = _Used.LeftColumnIndex; c <= _Used.RightColumnIndex; c++)
                    {
                        Cell _Cell = _Sheet.FindCell(r, c);
                        Borders _CellBorders = _Sheet.FindCellBorders(r, c);
                        if ((_Cell == null || _Cell.IsBlank) && _Row.OwnStyle == null && _CellBorders == null)
                            continue;
                        IXLCell _XCell = _Target.Cell(r + 1, c + 1);
                        object _Value = _Cell != null ? _Cell.Value.Object : null;
                        if (_Value is double)
                            _XCell.Value = (double)_Value;
                        else if (_Value is DateTime)
                            _XCell.Value = (DateTime)_Value;
                        else if (_Value is bool)
                            _XCell.Value = (bool)_Value;
                        else if (_Value != null)
                            _XCell.Value = _Value.ToString();
                        DevExpress.Spreadsheet.Style _Style = _Cell != null ? _Cell.Style : _Row.Style;
                        WriteStyle(_XCell.Style, _Style, _Value, _CellBorders);
                    }
                    if (!_Row.Visible)
                        _Target.Row(r + 1).Hide();
                    else if (_Row.HeightSet)
                        _Target.Row(r + 1).Height = _Row.RowHeight * 72 / 300;
                }
                for (int c = _Used.LeftColumnIndex; c <= _Used.RightColumnIndex; c++)
                {
                    DevExpress.Spreadsheet.Column _Column = _Sheet.Columns[c];
                    if (!_Column.Visible)
                        _Target.Column(c + 1).Hide();
                    else
                        _Target.Column(c + 1).Width = _Column.Width * 96 / 300 / 7;
                }
                foreach (Rectangle _Merge in _Sheet.Merged)
                    _Target.Range(_Merge.Top + 1, _Merge.Left + 1, _Merge.Bottom, _Merge.Right).Merge();
                using (FileStream _Stream = new FileStream(pFile, FileMode.Create, FileAccess.Write))
                {
                    _Book.SaveAs(_Stream);
                }
            }
        }

        private static void WriteStyle(IXLStyle pTarget, DevExpress.Spreadsheet.Style pStyle, object pValue, Borders pCellBorders)
        {
            pTarget.Font.FontName = pStyle.Font.Name;
            pTarget.Font.FontSize = pStyle.Font.Size;
            pTarget.Font.Bold = pStyle.Font.Bold;
            pTarget.Alignment.Horizontal = pStyle.Alignment.Horizontal == SpreadsheetHorizontalAlignment.Left ? XLAlignmentHorizontalValues.Left
                : pStyle.Alignment.Horizontal == SpreadsheetHorizontalAlignment.Center ? XLAlignmentHorizontalValues.Center
                : pStyle.Alignment.Horizontal == SpreadsheetHorizontalAlignment.Right ? XLAlignmentHorizontalValues.Right : XLAlignmentHorizontalValues.General;
            pTarget.Alignment.Vertical = pStyle.Alignment.Vertical == SpreadsheetVerticalAlignment.Top ? XLAlignmentVerticalValues.Top
                : pStyle.Alignment.Vertical == SpreadsheetVerticalAlignment.Center ? XLAlignmentVerticalValues.Center : XLAlignmentVerticalValues.Bottom;
            string _Format = ToExcelFormat(pStyle.NumberFormat);
            if (!string.IsNullOrEmpty(_Format) && (pValue is double || pValue is DateTime))
                pTarget.NumberFormat.Format = _Format;
            Borders _Style = pStyle.Borders;
            Func<Border, Border, Border> _Pick = (pCell, pDefault) => pCell != null && pCell.LineStyleSet ? pCell : pDefault;
            Border _Top = _Pick(pCellBorders?.TopBorder, _Style.TopBorder), _Bottom = _Pick(pCellBorders?.BottomBorder, _Style.BottomBorder);
            Border _Left = _Pick(pCellBorders?.LeftBorder, _Style.LeftBorder), _Right = _Pick(pCellBorders?.RightBorder, _Style.RightBorder);
            pTarget.Border.TopBorder = ToExcel(_Top.LineStyle);
            pTarget.Border.BottomBorder = ToExcel(_Bottom.LineStyle);
            pTarget.Border.LeftBorder = ToExcel(_Left.LineStyle);
            pTarget.Border.RightBorder = ToExcel(_Right.LineStyle);
            if (!_Top.Color.IsEmpty) pTarget.Border.TopBorderColor = XLColor.FromColor(_Top.Color);
            if (!_Bottom.Color.IsEmpty) pTarget.Border.BottomBorderColor = XLColor.FromColor(_Bottom.Color);
            if (!_Left.Color.IsEmpty) pTarget.Border.LeftBorderColor = XLColor.FromColor(_Left.Color);
            if (!_Right.Color.IsEmpty) pTarget.Border.RightBorderColor = XLColor.FromColor(_Right.Color);
        }

        private static XLBorderStyleValues ToExcel(BorderLineStyle pStyle)
        {
            switch (pStyle)
            {
                case BorderLineStyle.Thin: return XLBorderStyleValues.Thin;
                case BorderLineStyle.Medium: return XLBorderStyleValues.Medium;
                case BorderLineStyle.Double: return XLBorderStyleValues.Double;
                case BorderLineStyle.Hair: return XLBorderStyleValues.Hair;
                default: return XLBorderStyleValues.None;
            }
        }

        /// <summary>.NET standard numeric formats ("n2", "f0") become their Excel form; custom formats
        /// such as "#,##0.00" or "yyyy/MM/dd" are the same in both.</summary>
        internal static string ToExcelFormat(string pFormat)
        {
            if (string.IsNullOrEmpty(pFormat) || pFormat.Length > 3 || "NnFf".IndexOf(pFormat[0]) < 0)
                return pFormat;
            int _Digits;
            if (!int.TryParse(pFormat.Substring(1), out _Digits))
                _Digits = 2;
            string _Decimals = _Digits > 0 ? "." + new string('0', _Digits) : "";
            return ("Nn".IndexOf(pFormat[0]) >= 0 ? "#,##0" : "0") + _Decimals;
        }
    }
}
