// Stand-in for DevExpress (DevExpress.XtraPrinting): the export options the program hands to
// the grid and pivot exports. Written from the program's calls only.
namespace DevExpress.XtraPrinting
{
    public enum TextExportMode
    {
        Value,
        Text
    }

    public class XlsExportOptionsBase
    {
        public bool ShowGridLines { get; set; }
        public TextExportMode TextExportMode { get; set; }
        public string SheetName { get; set; } = "Sheet";
    }

    public class XlsExportOptions : XlsExportOptionsBase
    {
    }

    public class XlsExportOptionsEx : XlsExportOptions
    {
        public DevExpress.Export.ExportType ExportType { get; set; }
    }

    public class XlsxExportOptions : XlsExportOptionsBase
    {
    }
}
