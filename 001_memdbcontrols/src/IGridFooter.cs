/*
 * Declares the members a grid footer exposes: binding to a DataView, adding columns, rows and
 * calculated entries with optional width, format and type, and clearing rows and calculations.
 */
using System.Windows.Forms;
using System.Data;

namespace memdb.controls
{
    public interface IGridFooter
    {
        void SetDataTable(DataView pDataView);
        void AddColumn(string pField, string pCaption, int pWidth = -1, string pFormat = "", System.Type pType = null);
        void AddRow(string pField, string pCaption, int pWidth = -1, string pFormat = "", System.Type pType = null);
        void AddCalculate(string pField, string pCaption, int pWidth = -1);
        void ClearRow();
        void ClearCalculate();
    }
}
