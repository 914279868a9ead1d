using System;
using System.Windows.Forms;

namespace rental
{
    /// <summary>
    /// About and registration: shows the product, version and registration state, and saves the
    /// company and serial that Program.IsPasswordOk checks at the next start.
    /// </summary>
    public partial class AboutForm : Form
    {
        public AboutForm()
        {
            InitializeComponent();

            aProduct.Text = Common.GetCurrentFileInfo().ProductName;
            aVersion.Text = "版本 " + Common.GetVersion();
            aRegister.Text = Common.IsRegistered ? "已註冊" : "未註冊";
            aCompany.Text = Common.GetSetting("company", "");
            aSerial.Text = Common.GetSetting("serial", "");
        }

        /// <summary>
        /// The serial is stored as typed, dashes included; IsPasswordOk removes them when it reads
        /// the setting.
        /// </summary>
        public void SaveRegister(String pCompany, String pSerial)
        {
            Common.SetSetting("company", pCompany.Trim());
            Common.SetSetting("serial", pSerial.Trim());
        }

        private void aSave_Click(object sender, EventArgs e)
        {
            SaveRegister(aCompany.Text, aSerial.Text);
            Common.ShowMessage("註冊資料已儲存，請重新啟動程式。", IxraFen.General.Message.MessageType.Information);
            DialogResult = DialogResult.OK;
        }
    }
}
