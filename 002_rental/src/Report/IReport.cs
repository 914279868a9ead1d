/*
 * Report contract: a settable title, data as DataSet or DataTable, a filter message, and
 * grid-footer layout from a stream.
 */
using System.Data;
using System.IO;

namespace rental.Report
{
    public interface IReport
    {
        string Title { get; set; }
        DataSet GetDataSet();
        DataTable GetDataTable();
    void SetFilter(string pMessage);
    void SetFooterGridLayout(
            rental.General.GridFooterControl pGridFooter
            , MemoryStream pStream);
    }
}
