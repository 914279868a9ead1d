/*
 * Lets the user pick a rental locker by number, set the date range, price and remark, and confirm
 * it in a modal dialog. ShowEditForm loads the locker's description, hosts this control in an
 * editform with its own button panel hidden, and returns true only when the dialog closes with OK.
 * Pressing Enter in the number box looks up the locker, offers to create it if missing, and shows
 * whether it is free. aOk_Click repeats the lookup and availability check and sets the host form's
 * DialogResult to OK only for a locker that exists and is free.
 */
using System;
using System.Data;
using System.Windows.Forms;
using memdb.controls;
using rental.Master.DB;

namespace rental.Master
{
    public partial class LockerSelectEdit : UserControl
    {
        public bool Loading = false;

        public LockerSelectEdit()
        {
            InitializeComponent();
        }

        public String Remark
        {
            get { return aRemark.Text; }
            set { aRemark.Text = value; }
        }

        public DateTime StartDate
        {
            get { return aStartDate.Value; }
            set { aStartDate.Value = value; }
        }

        public DateTime EndDate
        {
            get { return aEndDate.Value; }
            set { aEndDate.Value = value; }
        }

        /// <summary>
        /// Reads and writes the value through the numberinput; the setter formats with "n0", so no
        /// decimals are shown.
        /// </summary>
        public decimal Price
        {
            get { return aPrice.GetValue(); }
            set { aPrice.SetValue(value.ToString(), "n0"); }
        }

        public string KeyNo
        {
            get { return aNo.Text; }
            set { aNo.Text = value; }
        }

        public void RefreshData()
        {
            // Quotes in KeyNo are escaped before the number is placed into the SQL text. Only the
            // first matching row's locker_remark is shown, and the description is blanked when
            // nothing matches.
            DataTable dt = Common.DBController.Fill(string.Format("select * from Locker where locker_no = '{0}'", Common.ReplaceSqlQuote(KeyNo)));
            if (dt.Rows.Count > 0)
            {
                aDescription.Text = dt.Rows[0]["locker_remark"].ToString();
            }
            else {
                aDescription.Text = "";
            }
        }

        public static bool ShowEditForm(DataRow pDataRow, LockerSelectEdit pEdit)
        {
            bool flag = false;
            // RefreshData runs once while Loading is true and again after it is cleared.
            pEdit.Loading = true;

            pEdit.RefreshData();

            pEdit.Loading = false;
            pEdit.RefreshData();

            using (editform editForm = new editform())
            {
                editForm.ButtonPanelDockStyle = DockStyle.Top;
                editForm.Text = "選擇儲物櫃";
                editForm.FormBorderStyle = FormBorderStyle.FixedSingle;
                editForm.MaximizeBox = false;
                editForm.MinimizeBox = false;
                editForm.HideButtonPanel();
                editForm.AddContent(pEdit, true);
                // OK comes from aOk_Click setting the host form's DialogResult.
                if (editForm.ShowDialog() == DialogResult.OK)
                {
                    flag = true;
                }
            }
            return flag;
        }

        private void aNo_KeyDown(object sender, KeyEventArgs e)
        {
            // Any key clears the status, so a shown status always belongs to the last Enter
            // lookup.
            aLockerStatus.Text = "";
            if (e.KeyCode == Keys.Return)
            {
                long pAutoID = rental.Master.DB.Helper.GetLockerAutoID(KeyNo);
                // A non-positive id means no locker has this number. A new locker is created with
                // the current remark, and it is marked available only if the add returns a
                // positive id.
                if (pAutoID <= 0)
                {
                    if (Common.ShowMessage("找不到儲物櫃號碼，是否新增儲物櫃號碼？", IxraFen.General.Message.MessageType.Question) == DialogResult.OK)
                    {
                        pAutoID = rental.Master.DB.Helper.AddLocker(KeyNo, Remark);
                        if (pAutoID > 0)
                        {
                            aLockerStatus.Text = "可用";
                            aLockerStatus.ForeColor = System.Drawing.Color.Green;
                        }
                    }
                }
                else {
                    CheckLockerAvailable(pAutoID);
                }
                RefreshData();
            }
        }

        private bool CheckLockerAvailable(long pAutoID)
        {
            // True means the locker already has an active rental, so it is reported as in use and
            // focus returns to the number box.
            bool isExist = rental.Master.DB.Helper.GetLockerOutData(pAutoID, -1, true);
            if (isExist)
            {
                string msg = string.Format("儲物櫃 [{0}] 使用中！", KeyNo);
                aLockerStatus.Text = "使用中";
                aLockerStatus.ForeColor = System.Drawing.Color.Red;
                Common.ShowMessage(msg, IxraFen.General.Message.MessageType.Information);
                aNo.Focus();
            }
            else {
                aLockerStatus.Text = "可用";
                aLockerStatus.ForeColor = System.Drawing.Color.Green;
            }
            return !isExist;
        }

        private void aOk_Click(object sender, EventArgs e)
        {
            long pAutoID = rental.Master.DB.Helper.GetLockerAutoID(KeyNo);
            if (pAutoID > 0)
            {
                if (CheckLockerAvailable(pAutoID))
                {
                    // FindForm is null when the control is not hosted in a form. In that case
                    // nothing is closed.
                    if (FindForm() != null) FindForm().DialogResult = DialogResult.OK;
                }
            }
            else {
                Common.ShowMessage("找不到儲物櫃號碼！", IxraFen.General.Message.MessageType.Information);
            }
        }

        private void aCancel_Click(object sender, EventArgs e)
        {

        }

        private void aNo_Enter(object sender, EventArgs e)
        {
            aNo.SelectAll();
        }

        private void aPrice_TextChanged(object sender, EventArgs e)
        {
            // Keeps only whole amounts. Math.Round rounds halves to even by default, so 12.6
            // becomes 13, 12.5 becomes 12 and 13.5 becomes 14.
            aPrice.Text = Math.Round(aPrice.GetValue(), 0).ToString();
        }
    }
}
