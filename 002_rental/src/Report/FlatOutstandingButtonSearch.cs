/*
 * Wraps a toolbar of three buttons and a template list, re-raising each button click as a public
 * event with this control as sender and forwarding template clicks with their arguments unchanged.
 * The constructor centres the button text after the designer setup and loads the template list
 * with the same size as the buttons. AddKeyValue, ClearKeyValue and ExecuteTemplate pass straight
 * through to the template list, so the owner defines the placeholder keys and can run templates by
 * index.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;
using rental;

namespace rental.Report
{
    public partial class FlatOutstandingButtonSearch : UserControl
    {
        /// <summary>
        /// Each event starts with an empty delegate, so raising it with no subscribers does not
        /// throw.
        /// </summary>
        public event EventHandler InvoiceClicked = delegate { };
        public event EventHandler InvoiceEditClicked = delegate { };
        public event EventHandler ContractClicked = delegate { };
        public event EventHandler<Master.TemplateListControl.TemplateClickArgs> TemplateClicked = delegate { };

        public FlatOutstandingButtonSearch()
        {
            InitializeComponent();

            aInvoiceList.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            aInvoiceEdit.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            aContractEdit.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;

            // Runs after InitializeComponent so aInvoiceEdit already has its designer size, which
            // the template buttons reuse.
            this.aTemplate.LoadTemplate(aInvoiceEdit.Size, 1);
        }

        public void ExecuteTemplate(int pIndex)
        {
            this.aTemplate.ExecuteTemplate(pIndex);
        }

        public void AddKeyValue(string pKey, string pCaption)
        {
            this.aTemplate.AddKeyValue(pKey, pCaption);
        }

        public void ClearKeyValue()
        {
            this.aTemplate.ClearKeyValue();
        }

        private void aInvoiceList_Click(object sender, EventArgs e)
        {
            this.InvoiceClicked(this, new EventArgs());
        }

        private void aInvoiceEdit_Click(object sender, EventArgs e)
        {
            this.InvoiceEditClicked(this, new EventArgs());
        }

        private void aTemplate_TemplateClick(object sender, Master.TemplateListControl.TemplateClickArgs e)
        {
            this.TemplateClicked(this, e);
        }

        private void aContractEdit_Click(object sender, EventArgs e)
        {
            this.ContractClicked(this, e);
        }

        private void aCommandPanel_Paint(object sender, PaintEventArgs e)
        {

        }
    }
}
