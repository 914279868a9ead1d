// Stand-in for DevExpress (DevExpress.XtraReports.UI): a report base that holds its name, printer
// and data, and a print tool that prints the report's data table as plain text lines (no report
// layout is rendered). Written from the program's calls only.
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Drawing.Printing;
using System.Linq;

namespace DevExpress.XtraReports.UI
{
    public class XtraReport : Component, IReport
    {
        public string Name { get; set; } = "";
        public string PrinterName { get; set; } = "";
        public object DataSource { get; set; }
        public string DataMember { get; set; } = "";
    }

    /// <summary>Prints a report straight to its printer (the default printer when none is named).</summary>
    public class ReportPrintTool : IDisposable
    {
        private readonly IReport _Report;

        public ReportPrintTool(IReport pReport)
        {
            _Report = pReport;
        }

        /// <summary>The table the report reads: DataMember of a DataSet, or the DataTable/DataView itself.</summary>
        private DataTable GetTable()
        {
            if (_Report.DataSource is DataSet)
            {
                DataSet _Set = (DataSet)_Report.DataSource;
                return string.IsNullOrEmpty(_Report.DataMember) ? _Set.Tables.Cast<DataTable>().FirstOrDefault() : _Set.Tables[_Report.DataMember];
            }
            if (_Report.DataSource is DataView)
                return ((DataView)_Report.DataSource).ToTable();
            return _Report.DataSource as DataTable;
        }

        /// <summary>Prints the report name, then one line per data row (columns side by side), page by page.</summary>
        public void Print()
        {
            DataTable _Table = GetTable();
            string[] _Lines = new[] { _Report.Name, string.Join("\t", _Table == null ? new string[0] : _Table.Columns.Cast<DataColumn>().Select(_C => _C.ColumnName)) }
                .Concat(_Table == null ? new string[0] : _Table.Rows.Cast<DataRow>().Select(_R => string.Join("\t", _R.ItemArray.Select(_V => Convert.ToString(_V)))))
                .ToArray();
            int _Next = 0;
            using (PrintDocument _Document = new PrintDocument())
            using (Font _Font = new Font(FontFamily.GenericSansSerif, 9f))
            {
                _Document.DocumentName = _Report.Name;
                if (!string.IsNullOrEmpty(_Report.PrinterName))
                    _Document.PrinterSettings.PrinterName = _Report.PrinterName;
                _Document.PrintPage += (sender, e) =>
                {
                    float _Y = e.MarginBounds.Top;
                    float _Height = _Font.GetHeight(e.Graphics);
                    StringFormat _Format = new StringFormat();
                    _Format.SetTabStops(0, new float[] { 120f });
                    while (_Next < _Lines.Length && _Y + _Height <= e.MarginBounds.Bottom)
                    {
                        e.Graphics.DrawString(_Lines[_Next++], _Font, Brushes.Black, new RectangleF(e.MarginBounds.Left, _Y, e.MarginBounds.Width, _Height), _Format);
                        _Y += _Height;
                    }
                    e.HasMorePages = _Next < _Lines.Length;
                };
                _Document.Print();
            }
        }

        public void Dispose()
        {
        }
    }
}
