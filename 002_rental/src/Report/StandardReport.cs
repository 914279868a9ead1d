/*
 * Builds a one-table report whose columns come from "field|caption" strings given by each
 * subclass. Fill copies rows into that table, SetFilter or SetFlatHeading sets the lines under the
 * title, and SetFooterGridLayout adds the totals grid. SetTitle then binds the report to its
 * table. GetFooterText sums each column that the footer grid marks as a data field. LoadFlat and
 * FormatDate are helpers for documents about one flat.
 */
using System;
using System.Data;
using System.IO;
using DevExpress.XtraPivotGrid;
using DevExpress.XtraReports.UI;
using DevExpress.XtraReports.UI.PivotGrid;
using rental.General;
using rental.Master.DB;

namespace rental.Report
{
    /// <summary>
    /// A printable report of the rental side on the XtraReport stand-in: a title, the filter or
    /// heading lines under it, the rows of the first table of aMainDataSet (what the print tool
    /// prints) and the footer totals taken from the listing's footer grid.
    /// </summary>
    public class StandardReport : XtraReport, IReport
    {
        /// <summary>
        /// Holds only the table the constructor adds, so GetDataTable and SetTitle can read
        /// Tables[0].
        /// </summary>
        public DataSet aMainDataSet = new DataSet();
        /// <summary>
        /// Stays null until SetFooterGridLayout runs; while it is null, GetFooterText returns an
        /// empty string.
        /// </summary>
        public XRPivotGrid aFooterGrid = null;
        private string _Filter = "";

        /// <summary>
        /// The table is named after the runtime type, such as PaymentReport, and SetTitle uses that
        /// name as DataMember.
        /// </summary>
        public StandardReport(params string[] pFieldCaptions)
        {
            DataTable _Table = aMainDataSet.Tables.Add(GetType().Name);
            foreach (string _Item in pFieldCaptions)
            {
                // An entry without '|' throws at _Part[1]. For example, "inv_date|日期" gives a
                // column inv_date with caption 日期; columns are typed object so any value copies
                // in.
                string[] _Part = _Item.Split('|');
                _Table.Columns.Add(_Part[0], typeof(object)).Caption = _Part[1];
            }
        }

        public string Title { get; set; } = "";

        public string Filter { get { return _Filter; } }

        public DataSet GetDataSet()
        {
            return aMainDataSet;
        }

        public DataTable GetDataTable()
        {
            return aMainDataSet.Tables[0];
        }

        public void SetFilter(string pMessage)
        {
            // A null message becomes "", so Filter is never null when ShowReport joins it to the
            // title.
            _Filter = pMessage ?? "";
        }

        public void SetFooterGridLayout(GridFooterControl pGridFooter, MemoryStream pStream)
        {
            // Each call replaces any earlier footer grid.
            aFooterGrid = new XRPivotGrid();
            Common.SetFooterGridLayout(aFooterGrid, pGridFooter, pStream, Common.GetFont(10));
        }

        /// <summary>
        /// "caption: total" of every data field of the footer grid that the report table holds.
        /// </summary>
        public string GetFooterText()
        {
            string _Text = "";
            if (aFooterGrid == null) return _Text;
            DataTable _Table = GetDataTable();
            foreach (DataColumn _Column in _Table.Columns)
            {
                XRPivotGridField _Field = aFooterGrid.Fields[_Column.ColumnName];
                // Columns with no field of the same name, or whose field is not in the data area,
                // add nothing to the footer.
                if (_Field == null || _Field.Area != PivotArea.DataArea) continue;
                decimal _Total = 0;
                foreach (DataRow _Row in _Table.Rows)
                {
                    // DBNull cells are skipped. For example, 100, DBNull and 50.5 give a total of
                    // 150.5, shown in PriceFormat.
                    if (_Row[_Column] != DBNull.Value) _Total += Convert.ToDecimal(_Row[_Column]);
                }
                // Each entry is followed by four spaces; the Trim at the end removes the last
                // ones.
                _Text += string.Format("{0}: {1}    ", _Field.Caption, _Total.ToString(Common.PriceFormat));
            }
            return _Text.Trim();
        }

        /// <summary>
        /// Copies the fields of pRows that the report table holds.
        /// </summary>
        internal void Fill(DataTable pRows)
        {
            // Rows are appended, so filling twice doubles them.
            DataTable _Table = GetDataTable();
            foreach (DataRow _Row in pRows.Rows)
            {
                DataRow _New = _Table.NewRow();
                foreach (DataColumn _Column in _Table.Columns)
                {
                    // Source columns the report lacks are dropped, and report columns missing from
                    // pRows stay DBNull.
                    if (pRows.Columns.Contains(_Column.ColumnName)) _New[_Column] = _Row[_Column.ColumnName];
                }
                _Table.Rows.Add(_New);
            }
        }

        /// <summary>
        /// The flat, its building and tenant; null when the flat does not exist.
        /// </summary>
        internal static DataRow LoadFlat(long pFlatAutoID)
        {
            // Left joins keep the flat when it has no building or tenant; those fields then come
            // back DBNull.
            DataTable _Flat = ParamQuery.Fill(@"select Flat.*, Building.blg_name, Customer.cus_name, Customer.cus_tel, Customer.cus_address
                                                from [Flat]
                                                left join Building on Building._auto_id = Flat.flat_blg_auto_id
                                                left join Customer on Customer._auto_id = Flat.flat_cus_auto_id
                                                where Flat._auto_id = @0", pFlatAutoID);
            // A failed query (null) and an unknown flat both give null.
            return _Flat == null || _Flat.Rows.Count == 0 ? null : _Flat.Rows[0];
        }

        /// <summary>
        /// Heading of a flat's document: the flat, its tenant and pPeriod.
        /// </summary>
        internal void SetFlatHeading(DataRow pFlat, string pPeriod)
        {
            // Gives three lines: flat code, contract and building; then tenant name, phone and
            // address; then pPeriod. pFlat needs the columns that LoadFlat selects.
            SetFilter(string.Format("物業號: {0}  租約號碼: {1}  大廈: {2}\r\n租客名稱: {3}  {4}  {5}\r\n{6}",
                pFlat["flat_code"], pFlat["flat_contract"], pFlat["blg_name"], pFlat["cus_name"], pFlat["cus_tel"], pFlat["cus_address"], pPeriod));
        }

        internal static string FormatDate(object pValue)
        {
            // Null and DBNull give "", so empty dates print blank.
            return pValue == null || pValue == DBNull.Value ? "" : Convert.ToDateTime(pValue).ToString(Common.DateFormat);
        }

        /// <summary>
        /// Points the report at its table and names it pTitle, ready for ReportViewer.
        /// </summary>
        internal void SetTitle(string pTitle)
        {
            Title = pTitle;
            Name = pTitle;
            DataSource = aMainDataSet;
            // Binding here, after Fill, points the print tool at the filled table.
            DataMember = GetDataTable().TableName;
        }
    }

    public class PaymentReport : StandardReport
    {
        public PaymentReport() : base("inv_date|日期", "inv_code|收據編號", "usr_name|員工", "inv_ref|支票號碼", "inv_payamount|支付金額")
        {
        }

        /// <summary>
        /// Adds the amount column of one payment method; pIndex counts from 1 after 支付金額.
        /// </summary>
        public void AddAmountField(string pCaption, string pField, int pIndex)
        {
            DataTable _Table = GetDataTable();
            DataColumn _Column = _Table.Columns.Add(pField, typeof(object));
            _Column.Caption = pCaption;
            // The new column is first added last, so Count - 1 is its own position and the clamp
            // keeps it in range. With the base columns, inv_payamount is at 4, so pIndex 1 moves
            // the column to 5, right after it.
            _Column.SetOrdinal(Math.Min(_Table.Columns.IndexOf("inv_payamount") + pIndex, _Table.Columns.Count - 1));
        }
    }

    /// <summary>
    /// These subclasses only fix which fields the table holds and their captions, in display order.
    /// </summary>
    public class GLReport : StandardReport
    {
        public GLReport() : base("flat_code|物業號", "own_name|業主", "blg_name|大廈", "flat_number|幢", "flat_floor|樓", "flat_block|物業",
            "exp_date|建立日期", "acc_name|支出項目", "exp_remark|項目名稱", "exp_amount|應收金額", "exp_cost|成本金額",
            "inv_paydate|繳款日期", "payment_balance|繳款金額", "pay_method|繳款方式", "inv_code|收據編號")
        {
        }
    }

    public class TotalGroupingReport : StandardReport
    {
        public TotalGroupingReport() : base("flat_code|物業號", "own_name|業主", "blg_name|大廈", "flat_number|幢", "flat_floor|樓", "flat_block|物業",
            "exp_date|建立日期", "acc_name|支出項目", "exp_remark|項目名稱", "exp_amount|應收金額", "exp_cost|成本金額",
            "payment_balance|總應收額", "payment_cost|總成本", "inv_code|收據編號")
        {
        }
    }

    public class BalanceDetailsReport : StandardReport
    {
        public BalanceDetailsReport() : base("flat_code|物業號", "own_name|業主", "blg_name|大廈", "flat_number|幢", "flat_floor|樓", "flat_block|物業",
            "inv_paydate|收款日期", "acc_name|支出項目", "exp_remark|項目名稱", "grp_code|會計項目", "grp_accname|會計名稱",
            "payment_balance|收款", "finalbalance|餘額", "actual_invoice|相關收據")
        {
        }
    }

    public class FlatExpiryReport : StandardReport
    {
        public FlatExpiryReport() : base("blg_name|大廈名稱", "flat_code|物業號", "flat_contract|租約號碼", "flat_number|幢", "flat_floor|樓",
            "flat_block|物業", "start_date|租約開始", "end_date|租約結束", "days|日到期", "own_name|業主")
        {
        }
    }
}
