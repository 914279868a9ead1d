/*
 * Loads stored signature images into the customer course history grid and handles adding, editing
 * and deleting customer events for the check-in/out control. Each event action first checks a user
 * permission key and reloads the event list only when the edit form or delete call reports
 * success.
 */
using System;
using System.Data;
using System.Windows.Forms;



namespace rental.Master
{
    public partial class CheckInOutMainScreen : UserControl
    {
        public void LoadSignImage()
        {
            
            // The cast yields null when the grid is bound to something other than a DataView, and
            // then nothing is loaded and no message is shown.
            DataView dv = _CustomerCourseHistoryGridControl.DataSource as DataView;
            if (dv != null)
            {
                if (this.FindForm() != null)
                    this.FindForm().Cursor = Cursors.WaitCursor;

                // Suspends grid refresh while every row's image_sign is written, so the grid
                // redraws once at EndDataUpdate.
                _CustomerCourseHistoryGridView.BeginDataUpdate();

                // Walks the view's underlying table, so rows hidden by the view's filter are
                // loaded too, with one database fetch per row.
                foreach (DataRow dr in dv.Table.Rows)
                {
                    long logAutoID = Convert.ToInt64(dr["csh_clog_auto_id"]);
                    byte[] imageByte = DB.Helper.GetCustomerLogImageByte(logAutoID);

                    dr["image_sign"] = imageByte;
                }

                _CustomerCourseHistoryGridView.EndDataUpdate();

                if (this.FindForm() != null)
                    this.FindForm().Cursor = Cursors.Default;

                Common.ShowMessage("已載入簽名圖。", IxraFen.General.Message.MessageType.Information);
            }
        }

        private void aSignOldCourse_Click(object sender, EventArgs e)
        {
        }

        #region Customer Event

        private void aEventAdd_Click(object sender, EventArgs e)
        {
            if (!Common.CheckUserKey("cust-event-add"))
                return;
            // A null row with the current customer's ID opens the form for a new event.
            if (CustomerEventEdit.ShowEditForm(null, CustomerAutoID))
            {
                LoadCustomerEvent();
            }
        }

        private void aEventEdit_Click(object sender, EventArgs e)
        {
            if (!Common.CheckUserKey("cust-event-edit"))
                return;
            DataRow dr = _CustomerEventGridView.GetDataRow(_CustomerEventGridView.FocusedRowHandle);
            // GetDataRow returns null when no row is focused, so nothing happens.
            if (dr != null)
            {
                if (CustomerEventEdit.ShowEditForm(dr, -1))
                {
                    LoadCustomerEvent();
                }
            }
        }

        private void aEventDelete_Click(object sender, EventArgs e)
        {
            if (!Common.CheckUserKey("cust-event-delete"))
                return;
            DataRow dr = _CustomerEventGridView.GetDataRow(_CustomerEventGridView.FocusedRowHandle);
            if (dr != null)
            {
                long autoID = Convert.ToInt64(_CustomerEventGridView.GetDataRow(_CustomerEventGridView.FocusedRowHandle)["_auto_id"]);
                // Deletes by the row's _auto_id from the CustomerEvent table.
                if (Common.DeleteRecord("CustomerEvent", autoID))
                {
                    LoadCustomerEvent();
                }
            }
        }
        #endregion

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // components holds designer-created parts and may be null.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
