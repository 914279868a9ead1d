/*
 * Loads a car's rent contracts, each joined with the renter's customer columns, into a grid bound
 * through a DataView, then edits that in-memory table. GetNewRow and AddRow append rows and
 * DeleteRow removes the current one. A removed row that came from the database leaves its id in
 * DeletedList. LoadData empties DeletedList, so read the list before reloading. A double-click on
 * a cell raises RowDoubleClicked.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using memdb.controls;
using rental.Master.DB;

namespace rental.Master
{
    /// <summary>
    /// The rent contracts of a car (FlatCarContract with the renter's Customer columns). Rows are
    /// added, changed and removed in memory; FlatEdit.SaveContract writes them and deletes the ids
    /// in DeletedList.
    /// </summary>
    public partial class FlatCarContractGridControl : UserControl
    {
        public event EventHandler RowDoubleClicked = delegate { };
        public List<long> DeletedList = new List<long>();

        public FlatCarContractGridControl()
        {
            InitializeComponent();
            // Only the columns defined in the designer are shown; the extra query columns stay in
            // the table, hidden.
            aGrid.AutoGenerateColumns = false;
            aStartDate.DefaultCellStyle.Format = Common.DateFormat;
            aEndDate.DefaultCellStyle.Format = Common.DateFormat;
        }

        public void LoadData(long pFlatAutoID)
        {
            // Pending deletes from an earlier load are dropped here, so ids not yet saved are lost
            // on reload.
            DeletedList.Clear();
            // The left join keeps contracts whose customer row is missing, with null customer
            // columns.
            DataTable _Table = ParamQuery.Fill(@"select FlatCarContract.*, Customer.cus_name, Customer.cus_othername, Customer.cus_main_contact
                                                , Customer.cus_tel, Customer.cus_fax, Customer.cus_email, Customer.cus_address, Customer.cus_remark
                                                from [FlatCarContract]
                                                left join [Customer] on Customer._auto_id = FlatCarContract.fcc_cus_auto_id
                                                where fcc_flat_auto_id = @0 order by fcc_startdate", pFlatAutoID);
            aGrid.DataSource = new DataView(_Table);
        }

        public DataTable GetDataSource()
        {
            DataView _View = aGrid.DataSource as DataView;
            // Null until LoadData has run, so GetNewRow then returns null and AddRow has no table
            // to add to.
            return _View == null ? null : _View.Table;
        }

        public DataRow GetNewRow()
        {
            DataTable _Table = GetDataSource();
            return _Table == null ? null : _Table.NewRow();
        }

        public void AddRow(DataRow pRow)
        {
            GetDataSource().Rows.Add(pRow);
        }

        public DataRow GetRow()
        {
            return aGrid.GetDataRow();
        }

        public void RefreshGrid()
        {
            aGrid.Refresh();
        }

        public void DeleteRow()
        {
            DataRow _Row = GetRow();
            if (_Row == null) return;
            // A row added in memory has a null _auto_id and just disappears; a loaded row with id
            // 42 leaves 42 in DeletedList. Rows.Remove drops the row outright, so the table itself
            // keeps no trace of it.
            if (!_Row.IsNull("_auto_id")) DeletedList.Add(Convert.ToInt64(_Row["_auto_id"]));
            _Row.Table.Rows.Remove(_Row);
        }

        private void aGrid_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            if (aGrid.IsCursorCell()) RowDoubleClicked(this, EventArgs.Empty);
        }
    }
}
