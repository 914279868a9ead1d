using System.Windows.Forms;
namespace rental.Master
{
    public partial class FlatEdit : UserControl
    {
        private void aDateAudit_ValueChanged(object sender, System.EventArgs e)
        {
            RefreshDateFormat();
        }
        private void RefreshDateFormat()
        {
            if (aDateRegister.Checked)
            {
                aDateRegister.CustomFormat = "dd/MM";
            }
            else
            {
                aDateRegister.CustomFormat = " ";
            }
            if (aDateAudit.Checked)
            {
                aDateAudit.CustomFormat = "dd/MM";
            }
            else
            {
                aDateAudit.CustomFormat = " ";
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

    }
}
