// Stand-in for DevExpress (DevExpress.XtraReports): the report interface the print tool takes.
// Written from the program's calls only.
namespace DevExpress.XtraReports
{
    /// <summary>A printable report: its name, printer and data.</summary>
    public interface IReport
    {
        string Name { get; set; }
        string PrinterName { get; set; }
        object DataSource { get; set; }
        string DataMember { get; set; }
    }
}
