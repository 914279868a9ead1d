/*
 * Search strip with text filters, an optional locker panel, an optional date range and a total
 * count label; it resizes itself by setting its own Height as sections are shown. Pressing Enter
 * in a text box, clicking the search button or changing the locker status all lead to OnSearch
 * being raised, after which the text fields are cleared. Callers read the filters through the
 * properties and write the result count back through TotalCount.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;

namespace rental.Master
{
    public partial class CustomerSearchPanel : UserControl
    {
        public CustomerSearchPanel()
        {
            InitializeComponent();
            
            // Loading blocks the status combo's SelectedIndexChanged while LoadLockerStatus binds
            // its data source, so building the panel does not start a search.
            Loading = true;
            LoadLockerStatus();
            

            aLockerPanel.Visible = false;
            // With the locker panel and date range hidden, the panel shrinks to the first row plus
            // a 10 pixel margin.
            this.Height = aBarcode.Bottom + 10;


            DateTime _Now = Common.DBController.GetSystemDateTime().Date;
            aDateRange.InitDate();
            Loading = false;
        }

        public void ShowLocker(bool pShowDateRange = false)
        {
            aLockerPanel.Visible = true;
            this.Height = aLockerPanel.Bottom;

            if (pShowDateRange)
            {
                aDateRange.Visible = true;
                this.Height = aDateRange.Bottom;
            }
        }

        public void ShowDateRange()
        {
            // Takes the locker panel's position so the date range sits directly under the text
            // boxes.
            aDateRange.Top = aLockerPanel.Top;
            aDateRange.Visible = true;
            this.Height = aDateRange.Bottom;
        }

        /**
         * 總數記錄
         */
        public bool TotalCountVisible
        {
            get
            {
                return aTotalCount.Visible;
            }
            set
            {
                aTotalCount.Visible = value;
                aTotalCountCaption.Visible = value;
            }
        }
        public String TotalCount
        {
            get
            {
                return aTotalCount.Text;
            }
            set
            {
                aTotalCount.Text = value;

                if (aTotalCount.Visible)
                {
                    // Placed 10 pixels below the date range's top so the count lines up beside it.
                    aTotalCount.Top = aDateRange.Top + 10;
                    aTotalCountCaption.Top = aTotalCount.Top;
                }
            }
        }

        /*
         * 儲物櫃狀態
         */ 
        public void LoadLockerStatus()
        {
            // An extra first row named 全部 with _auto_id -1 is inserted at index 0, so choosing it
            // selects the value -1.
            DataTable _Table = Common.GetEnumDataTable<LockerStatus>("name", (LockerStatus status) => { return Common.GetLockerStatusCaption(status); });
            DataRow _NewRow = _Table.NewRow();
            _NewRow["_auto_id"] = -1;
            _NewRow["name"] = "全部";

            _Table.Rows.InsertAt(_NewRow, 0);

            aLockerStatus.DataSource = _Table;
            aLockerStatus.DisplayMember = "name";
            aLockerStatus.ValueMember = "_auto_id";
        }
        public String Locker
        {
            get
            {
                return aLocker.Text;
            }
            set
            {
                aLocker.Text = value;
            }
        }
        public Int64 LockStatus
        {
            get
            {
                return Common.GetComboID(aLockerStatus, -1);
            }
            set
            {
                aLockerStatus.SelectedValue = value;
            }
        }

        public string BarCode
        {
            get
            {
                return aBarcode.Text;
            }
            set
            {
                aBarcode.Text = value;
            }
        }

        public string Code
        {
            get
            {
                return aCode.Text;
            }
            set
            {
                aCode.Text = value;
            }
        }

        public string CustomerName
        {
            get
            {
                return aCustomerName.Text;
            }
            set
            {
                aCustomerName.Text = value;
            }
        }

        public string Tel
        {
            get
            {
                return aTel.Text;
            }
            set
            {
                aTel.Text = value;
            }
        }

        [Browsable(false)]
        public General.DateRangeSearch DateRange
        {
            get
            {
                return aDateRange;
            }
        }

        public void Clear()
        {
            Code = "";
            BarCode = "";
            CustomerName = "";
            Tel = "";
            Locker = "";
        }

        /**
         * 事件
         */
        public event EventHandler OnSearch = delegate { };
        /// <summary>
        /// Handlers run before Clear, so they still see the entered filters; the text fields are
        /// empty afterwards.
        /// </summary>
        private void aSearch_Click(object sender, EventArgs e)
        {
            OnSearch(this, new EventArgs());
            Clear();
        }

        /// <summary>
        /// Shared by all five text boxes: Enter follows the same path as clicking search.
        /// </summary>
        private void OnKeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                aSearch.PerformClick();
            }
        }

        public bool Loading = false;
        /// <summary>
        /// After construction, any status change starts a search at once.
        /// </summary>
        private void aLockerStatus_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (Loading) return;
            aSearch.PerformClick();
        }
    }
}
