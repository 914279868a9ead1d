/*
 * Dialog for moving a customer to another locker: the old locker is shown read-only and the new
 * one is typed in upper case. The OK path runs through the OnIsValid callback and then a
 * confirmation prompt. Validation results can be shown beside the new locker through
 * SetNewLockerStatus.
 */
using System;
using System.Windows.Forms;

namespace rental.Master
{
    public partial class ChangeKeyForm : Form
    {
        /// <summary>
        /// Only the date part of the system time is kept, read once when the dialog is built.
        /// </summary>
        public DateTime CurrentDate;

        public long CustomerAutoID = -1;
        /// <summary>
        /// Decides whether the change may proceed; while it is null, the change button does
        /// nothing.
        /// </summary>
        public System.Func<bool> OnIsValid = null;

        public ChangeKeyForm()
        {
            InitializeComponent();
            CurrentDate = Common.DBController.GetSystemDateTime().Date;
        }

        public void ClearNewLockerStatus()
        {
            // Empty text on a transparent background blanks the status label.
            SetNewLockerStatus("", System.Drawing.Color.Black, System.Drawing.Color.Transparent);
        }
        public void SetNewLockerStatus(string pMessage, System.Drawing.Color pForeColor, System.Drawing.Color pBackColor)
        {
            aNewLockerStatus.Text = pMessage;
            aNewLockerStatus.ForeColor = pForeColor;
            aNewLockerStatus.BackColor = pBackColor;
        }

        public string OldLocker
        {
            get { return aOldLocker.Text; }
            set { aOldLocker.Text = value; }
        }

        public string NewLocker
        {
            get { return aNewLocker.Text; }
            set { aNewLocker.Text = value; }
        }

        private void aChangeKey_Click(object sender, EventArgs e)
        {
            if (OnIsValid != null)
            {
                if (OnIsValid())
                {
                    // The confirmation prompt appears only after validation passes; setting
                    // DialogResult closes the modal dialog with OK.
                    if (Common.ShowMessage("是否確定更改？", IxraFen.General.Message.MessageType.OKCancel) == DialogResult.OK)
                    {
                        DialogResult = DialogResult.OK;
                    }
                }
            }
        }

        private void aCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
        }

        private void aNewLocker_KeyDown(object sender, KeyEventArgs e)
        {
            // Enter runs the validator but neither confirms nor closes the dialog.
            if (e.KeyCode == Keys.Enter)
            {
                if (OnIsValid != null)
                {
                    if (OnIsValid())
                    {
                    }
                }
            }
        }
    }
}
