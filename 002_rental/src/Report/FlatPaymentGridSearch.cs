/*
 * Provides the filter panel for the flat payment report: four text boxes and a date range exposed
 * as properties, plus an OnSearch event raised by the search button or by Enter in any text box.
 * Handlers read the properties while the event runs; afterwards the text fields are cleared and
 * the dates keep their values.
 */
using System;
using System.Windows.Forms;

namespace rental.Report
{
    public partial class FlatPaymentGridSearch : UserControl
    {
        /// <summary>
        /// Starts with an empty handler so OnSearch can be raised without a null check.
        /// </summary>
        public event EventHandler OnSearch = delegate { };
        private bool _Loading = false;

        public FlatPaymentGridSearch()
        {
            InitializeComponent();

            // The default range ends on the database's current date and starts one calendar month
            // earlier, e.g. an end on the 15th gives a start on the 15th of the previous month.
            DateTime now = Common.DBController.GetSystemDateTime().Date;
            this.EndDate = new DateTime(now.Year, now.Month, now.Day);
            this.StartDate = this.EndDate.AddMonths(-1);
        }

        public string Code
        {
            get
            {
                return this.aCode.Text;
            }
            set
            {
                this.aCode.Text = value;
            }
        }

        public string ContractNo
        {
            get
            {
                return this.aContractNo.Text;
            }
            set
            {
                this.aContractNo.Text = value;
            }
        }

        public string CustomerName
        {
            get
            {
                return this.aCustomerName.Text;
            }
            set
            {
                this.aCustomerName.Text = value;
            }
        }

        public string InvoiceCode
        {
            get
            {
                return this.aInvoiceCode.Text;
            }
            set
            {
                this.aInvoiceCode.Text = value;
            }
        }

        public DateTime StartDate
        {
            get
            {
                return this.aDateStart.Value;
            }
            set
            {
                this.aDateStart.Value = value;
            }
        }

        public DateTime EndDate
        {
            get
            {
                return this.aDateEnd.Value;
            }
            set
            {
                this.aDateEnd.Value = value;
            }
        }

        /// <summary>
        /// Clear runs only after every OnSearch handler has returned, so handlers still see the
        /// typed filters, and the next search starts with empty text boxes.
        /// </summary>
        private void aSearch_Click(object sender, EventArgs e)
        {
            OnSearch(this, new EventArgs());
            Clear();
        }

        /// <summary>
        /// The designer wires this to all four text boxes, so Enter in any of them takes the same
        /// path as clicking the button.
        /// </summary>
        private void OnKeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                this.aSearch.PerformClick();
            }
        }

        /// <summary>
        /// Dates are left unchanged, so the range carries over to the next search.
        /// </summary>
        public void Clear()
        {
            Code = "";
            ContractNo = "";
            CustomerName = "";
            InvoiceCode = "";
        }
    }
}
