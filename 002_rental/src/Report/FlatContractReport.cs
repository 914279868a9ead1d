/*
 * Builds the 借用書 of a flat from the flat row, its floor plan's caption and address, and every
 * FloorPlanExpense row of the flat in date order. The heading is three lines: unit and address,
 * period with rent and deposit, and remark. The report is shown as a preview or printed directly,
 * depending on pPreview.
 */
using System;
using System.Data;
using rental.Master.DB;

namespace rental.Report
{
    /// <summary>
    /// The 借用書 of a floor-plan contract: the unit, tenant, period, rent and deposit, and the
    /// rent lines (FloorPlanExpense) generated for it.
    /// </summary>
    public class FlatContractReport : StandardReport
    {
        public FlatContractReport() : base("flx_datetime|日期", "flx_enddatetime|至", "flx_remark|項目名稱", "flx_price|租金")
        {
        }

        /// <summary>
        /// pPreview false prints straight to the report printer.
        /// </summary>
        public static void ShowReport(long pFlatAutoID, bool pPreview)
        {
            DataRow _Flat = LoadFlat(pFlatAutoID);
            if (_Flat == null) return;
            // A flat with no floor-plan ID gives -1, which matches no row, so the caption and
            // address fall back to "".
            DataTable _Plan = ParamQuery.Fill("select flr_caption, flr_address from [FloorPlan] where _auto_id = @0", Convert.ToInt64(memdb.main.GetValue(_Flat, "flat_flr_auto_id", -1L)));
            FlatContractReport _Report = new FlatContractReport();
            _Report.Fill(ParamQuery.Fill("select * from [FloorPlanExpense] where flx_flat_auto_id = @0 order by flx_datetime", pFlatAutoID));
            // Rent is read from flat_rental_size1 and deposit from flat_manage_size1, each 0 when
            // null. The \r\n breaks split the heading into its three lines.
            _Report.SetFlatHeading(_Flat, string.Format("單位: {0}  地址: {1}\r\n租期: {2} - {3}  租金: {4}  按金: {5}\r\n備註: {6}",
                _Plan != null && _Plan.Rows.Count > 0 ? _Plan.Rows[0]["flr_caption"] : "", _Plan != null && _Plan.Rows.Count > 0 ? _Plan.Rows[0]["flr_address"] : "",
                FormatDate(_Flat["flat_startdate"]), FormatDate(_Flat["flat_enddate"]),
                Convert.ToDecimal(memdb.main.GetValue(_Flat, "flat_rental_size1", 0m)).ToString(Common.PriceFormat),
                Convert.ToDecimal(memdb.main.GetValue(_Flat, "flat_manage_size1", 0m)).ToString(Common.PriceFormat), _Flat["flat_remark"]));
            _Report.SetTitle("借用書");
            // The printer name comes from the generalprinter entry, with "" as the default.
            _Report.PrinterName = Common.GetRegisterValue("Printer", "generalprinter", "");
            ReportViewer.Show(_Report, pPreview);
        }
    }
}
