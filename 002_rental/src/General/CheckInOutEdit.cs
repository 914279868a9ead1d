/*
 * Records a check-in time and a check-out time and shows each stamp in place of the button that
 * set it. The two nullable dates are the only state, and RefreshCheckInOut maps them onto which
 * buttons and time labels are visible. The button handlers stamp the time from
 * Common.DBController.GetSystemDateTime and then refresh. The date setters do not refresh, so code
 * that assigns CheckInDate or CheckOutDate directly must call RefreshCheckInOut afterwards.
 */
using System;
using System.Windows.Forms;

namespace rental.General
{
    public partial class CheckInOutEdit : UserControl
    {
        public string No { get { return aNo.Text; } set { aNo.Text = value; } }

        public DateTime? CheckInDate { get { return _CheckInDate; } set { _CheckInDate = value; } }
        public DateTime? CheckOutDate { get { return _CheckOutDate; } set { _CheckOutDate = value; } }

        /// <summary>
        /// These labels are created in code and laid over the button positions. A null date shows
        /// the button, and a set date shows the label with the time.
        /// </summary>
        private Label _CheckInLabel = new Label();
        private Label _CheckOutLabel = new Label();

        DateTime? _CheckInDate = null;
        DateTime? _CheckOutDate = null;

        public CheckInOutEdit()
        {
            InitializeComponent();
            // This is set before the first refresh, which formats dates with it. The default shows
            // only hours and minutes.
            this.DateTimeFormat = "HH:mm";

            _CheckInLabel.AutoSize = false;
            _CheckInLabel.Size = aCheckIn.Size;
            _CheckInLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            _CheckInLabel.Font = this.Font;
            _CheckInLabel.Visible = true;

            _CheckOutLabel.AutoSize = false;
            _CheckOutLabel.Size = aCheckOut.Size;
            _CheckOutLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            _CheckOutLabel.Font = this.Font;
            _CheckOutLabel.Visible = true;

            this.aMainGroup.Controls.Add(_CheckInLabel);
            this.aMainGroup.Controls.Add(_CheckOutLabel);

            _CheckInLabel.Location = aCheckIn.Location;
            // Sending the label to the back lets a visible button cover it.
            _CheckInLabel.SendToBack();

            _CheckOutLabel.Location = aCheckOut.Location;
            _CheckOutLabel.SendToBack();

            RefreshCheckInOut();
        }

        #region Public Property
        public string GroupName { get { return aMainGroup.Text; } set { aMainGroup.Text = value; } }

        public string CheckInCaption { get { return aCheckIn.Caption; } set { aCheckIn.Caption = value; } }

        public string CheckOutCaption { get { return aCheckOut.Caption; } set { aCheckOut.Caption = value; } }

        public string DateTimeFormat { get; set; }
        #endregion

        public void RefreshCheckInOut()
        {
            if (this.CheckInDate.HasValue)
            {
                _CheckInLabel.Text = this.CheckInDate.Value.ToString(DateTimeFormat);
                _CheckInLabel.Visible = true;

                // Once checked in, the next step offered is check-out. Without a check-in, the
                // check-out button stays hidden.
                aCheckIn.Visible = false;
                aCheckOut.Visible = true;
            }
            else
            {
                _CheckInLabel.Text = "";
                _CheckInLabel.Visible = false;

                aCheckIn.Visible = true;
                aCheckOut.Visible = false;
            }

            if(this.CheckOutDate.HasValue)
            {
                _CheckOutLabel.Text = this.CheckOutDate.Value.ToString(DateTimeFormat);
                _CheckOutLabel.Visible = true;

                aCheckOut.Visible = false;
            }
            else
            {
                _CheckOutLabel.Text = "";
            }

            // The buttons are anchored to the right and move when the control resizes, but these
            // labels keep the default anchor, so each refresh realigns them.
            _CheckInLabel.Location = aCheckIn.Location;
            _CheckInLabel.Size = aCheckIn.Size;

            _CheckOutLabel.Location = aCheckOut.Location;
            _CheckOutLabel.Size = aCheckOut.Size;
        }

        private void aCancel_Click(object sender, EventArgs e)
        {
            // Cancel undoes one step at a time, check-out first and then check-in. With neither
            // date set, it only refreshes.
            if (CheckOutDate.HasValue) { CheckOutDate = null; }
            else if (CheckInDate.HasValue) { CheckInDate = null; }
            RefreshCheckInOut();
        }

        private void aCheckIn_Click(object sender, EventArgs e)
        {
            this.CheckInDate = Common.DBController.GetSystemDateTime();
            RefreshCheckInOut();
        }

        private void aCheckOut_Click(object sender, EventArgs e)
        {
            this.CheckOutDate = Common.DBController.GetSystemDateTime();
            RefreshCheckInOut();
        }
    }
}
