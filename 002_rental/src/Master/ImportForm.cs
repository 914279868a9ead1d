/*
 * Reads a chosen CSV file into a table of string columns and shows it in the grid. 匯入 passes each
 * row to the virtual ImportRow, counts the rows it accepts, reports "count / total" and closes
 * with OK. ImportForm and its two subclasses differ only in Columns and ImportRow. GetID, ToDate
 * and ToDecimal turn the text cells into ids, dates and amounts.
 */
using System;
using System.Data;
using System.Text;
using System.Windows.Forms;
using Microsoft.VisualBasic.FileIO;
using rental.Master.DB;

namespace rental.Master
{
    /// <summary>
    /// Imports flats from a CSV file (UTF-8, first line a heading) whose columns come in the
    /// order of Columns. The rows are shown first; 匯入 writes them. ImportExpenseForm and
    /// ImportAutoGenForm import other tables the same way.
    /// </summary>
    public partial class ImportForm : Form
    {
        public ImportForm()
        {
            InitializeComponent();
            // Columns is virtual, so a subclass's list shows here even though this runs in the
            // base constructor; each override returns a constant array and needs no subclass
            // state.
            aColumns.Text = "欄位: " + string.Join(", ", Columns);
        }

        /// <summary>
        /// The order sets the positions that ImportRow reads as pRow[0], pRow[1] and so on, and the
        /// order the file's fields must follow.
        /// </summary>
        protected virtual string[] Columns
        {
            get { return new string[] { "物業號", "租約號碼", "大廈", "幢", "樓", "物業", "租約開始", "租約結束", "租金", "管理費" }; }
        }

        /// <summary>
        /// Writes one row; false when it is refused.
        /// </summary>
        protected virtual bool ImportRow(DataRow pRow)
        {
            // The building is found by the name in column 2 (大廈); an unknown name gives -1, which
            // is passed into the insert as it is.
            long _Building = GetID("select _auto_id from [Building] where blg_name = @0", pRow[2]);
            // Parameters are positional, @0 to @10 in argument order; flat_enabled is always 1.
            return ParamQuery.Execute(@"insert into [Flat] (flat_code, flat_contract, flat_blg_auto_id, flat_number, flat_floor, flat_block
                                        , flat_startdate, flat_enddate, flat_rental_price, flat_manage_price, flat_type, flat_enabled)
                                        values (@0, @1, @2, @3, @4, @5, @6, @7, @8, @9, @10, 1)"
                , pRow[0].ToString(), pRow[1].ToString(), _Building, pRow[3].ToString(), pRow[4].ToString(), pRow[5].ToString()
                , ToDate(pRow[6]), ToDate(pRow[7]), ToDecimal(pRow[8]), ToDecimal(pRow[9]), (int)EventType.Flat);
        }

        /// <summary>
        /// The id found by pSql, or -1 when no row matches.
        /// </summary>
        protected static long GetID(string pSql, object pValue)
        {
            // The lookup value is always sent as a string.
            DataTable _Table = ParamQuery.Fill(pSql, pValue.ToString());
            // Takes the first column of the first row; a null table or no match gives -1.
            return _Table != null && _Table.Rows.Count > 0 ? Convert.ToInt64(_Table.Rows[0][0]) : -1;
        }

        protected static object ToDate(object pValue)
        {
            DateTime _Date;
            // Returns a boxed DateTime, or null when the text does not parse, so callers can test
            // the result against null.
            if (DateTime.TryParse(pValue.ToString(), out _Date)) return _Date;
            return null;
        }

        protected static decimal ToDecimal(object pValue)
        {
            decimal _Value = 0;
            // NumberStyles.Any also accepts group separators and currency signs; "1,200.50" gives
            // 1200.50, and text that fails to parse leaves 0.
            decimal.TryParse(pValue.ToString(), System.Globalization.NumberStyles.Any, null, out _Value);
            return _Value;
        }

        private void aBrowse_Click(object sender, EventArgs e)
        {
            using (OpenFileDialog _Dialog = new OpenFileDialog { Filter = "CSV (*.csv)|*.csv|*.*|*.*" })
            {
                if (_Dialog.ShowDialog() != DialogResult.OK) return;
                aFile.Text = _Dialog.FileName;
                DataTable _Table = new DataTable();
                foreach (string _Column in Columns) _Table.Columns.Add(_Column, typeof(string));
                using (TextFieldParser _Parser = new TextFieldParser(_Dialog.FileName, Encoding.UTF8))
                {
                    _Parser.SetDelimiters(",");
                    _Parser.HasFieldsEnclosedInQuotes = true;
                    // Drops the heading line; an empty file adds no rows.
                    if (!_Parser.EndOfData) _Parser.ReadFields();
                    while (!_Parser.EndOfData)
                    {
                        string[] _Fields = _Parser.ReadFields();
                        DataRow _Row = _Table.NewRow();
                        // Missing trailing fields become "" and extra fields are dropped; a
                        // 3-field line in a 5-column table fills the last two with "".
                        for (int i = 0; i < Columns.Length; i++) _Row[i] = i < _Fields.Length ? _Fields[i].Trim() : "";
                        _Table.Rows.Add(_Row);
                    }
                }
                aGrid.DataSource = _Table;
            }
        }

        private void aImport_Click(object sender, EventArgs e)
        {
            // Nothing is imported before a file has been loaded.
            DataTable _Table = aGrid.DataSource as DataTable;
            if (_Table == null || _Table.Rows.Count == 0) return;
            int _Count = 0;
            foreach (DataRow _Row in _Table.Rows)
            {
                // A refused row is only left out of the count; the remaining rows are still tried.
                if (ImportRow(_Row)) _Count++;
            }
            Common.ShowMessage(string.Format("已匯入 {0} / {1} 項記錄。", _Count, _Table.Rows.Count), IxraFen.General.Message.MessageType.Information);
            DialogResult = DialogResult.OK;
        }
    }

    /// <summary>
    /// Imports receivables (FlatExpense) of one account group: flat code, account code, date,
    /// amount and description. A row whose flat or account code is unknown is refused.
    /// </summary>
    public class ImportExpenseForm : ImportForm
    {
        /// <summary>
        /// Sets exp_grp_auto_id on every imported expense; the caller sets it before import.
        /// </summary>
        public long GroupAutoID { get; set; } = -1;

        protected override string[] Columns
        {
            get { return new string[] { "物業號", "項目編號", "日期", "金額", "備註" }; }
        }

        protected override bool ImportRow(DataRow pRow)
        {
            long _Flat = GetID("select _auto_id from [Flat] where flat_code = @0", pRow[0]);
            long _Account = GetID("select _auto_id from [Account] where acc_code = @0", pRow[1]);
            // The date must parse, but the amount need not; an unparsable amount is written as 0.
            if (_Flat == -1 || _Account == -1 || ToDate(pRow[2]) == null) return false;
            // "where 1=0" returns no rows, only the FlatExpense columns, to give an empty row of
            // the right shape.
            DataRow _Expense = ParamQuery.Fill("select * from [FlatExpense] where 1=0").NewRow();
            _Expense["exp_flat_auto_id"] = _Flat;
            _Expense["exp_acc_auto_id"] = _Account;
            _Expense["exp_grp_auto_id"] = GroupAutoID;
            _Expense["exp_date"] = ToDate(pRow[2]);
            _Expense["exp_amount"] = ToDecimal(pRow[3]);
            _Expense["exp_description"] = pRow[4].ToString();
            // The row counts as imported only when AddExpense returns a positive value.
            return InvoiceEdit.AddExpense(_Expense, -1, ExpenseType.Normal) > 0;
        }
    }

    /// <summary>
    /// Imports the automatic charge rules (FlatRules) of flats: flat code, account code, name,
    /// amount, day of month (-1 = last day), interval in months and repeat count.
    /// </summary>
    public class ImportAutoGenForm : ImportForm
    {
        protected override string[] Columns
        {
            get { return new string[] { "物業號", "項目編號", "名稱", "金額", "日", "每隔(月)", "次數" }; }
        }

        protected override bool ImportRow(DataRow pRow)
        {
            long _Flat = GetID("select _auto_id from [Flat] where flat_code = @0", pRow[0]);
            long _Account = GetID("select _auto_id from [Account] where acc_code = @0", pRow[1]);
            if (_Flat == -1 || _Account == -1) return false;
            // The new rule's index is the flat's current rule count; with 3 rules it gets 3.
            int _Index = Convert.ToInt32(ParamQuery.Fill("select count(*) from [FlatRules] where flr_flat_auto_id = @0", _Flat).Rows[0][0]);
            // The name fills both flr_name and flr_displayname (@3 twice); day, interval and
            // repeat are parsed as decimals and truncated, so "2.7" gives 2 and blank gives 0.
            return ParamQuery.Execute(@"insert into [FlatRules] (flr_flat_auto_id, flr_acc_auto_id, flr_index, flr_name, flr_displayname, flr_amount, flr_day, flr_interval, flr_repeat, flr_enabled)
                                        values (@0, @1, @2, @3, @3, @4, @5, @6, @7, 1)"
                , _Flat, _Account, _Index, pRow[2].ToString(), ToDecimal(pRow[3]), (int)ToDecimal(pRow[4]), (int)ToDecimal(pRow[5]), (int)ToDecimal(pRow[6]));
        }
    }
}
