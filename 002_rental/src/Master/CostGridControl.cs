using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;

namespace rental.Master
{
    /// <summary>
    /// Read-only grid of a flat's maintenance costs (FlatExpense); rows marked "*" were booked on
    /// an earlier record of the same unit. DeletedList holds the ids FlatEdit.SaveCost deletes.
    /// </summary>
    public partial class CostGridControl : UserControl
    {
        public List<long> DeletedList = new List<long>();

        public CostGridControl()
        {
            InitializeComponent();
            aGrid.AutoGenerateColumns = false;
            aDate.DefaultCellStyle.Format = Common.DateFormat;
            aAmount.DefaultCellStyle.Format = Common.PriceFormat;
            aAmount.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
        }

        public void SetDataSource(DataView pDataView)
        {
            DeletedList.Clear();
            aGrid.DataSource = pDataView;
        }

        public DataView GetDataSource()
        {
            return aGrid.DataSource as DataView;
        }
    }
}
