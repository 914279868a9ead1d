using System;
using System.Windows.Forms;

namespace rental.General
{
    /// <summary>
    /// Shows one calendar event. OK asks to switch the event between done and not done; the
    /// calendar writes the change.
    /// </summary>
    public partial class EventShowForm : Form
    {
        public EventShowForm()
        {
            InitializeComponent();
        }

        public void LoadEvent(EventCalendar.CellInfo pCell)
        {
            aDate.Text = pCell.Date.ToString(Common.DateFormat);
            aCode.Text = pCell.Code;
            aRemark.Text = pCell.Remark;
            aStatus.Text = pCell.IsDone ? "已完成" : "未完成";
            aStatus.ForeColor = pCell.ForeColor;
            aStatus.BackColor = pCell.BackColor;
            aDone.Text = pCell.IsDone ? "設定為未完成" : "完成事件";
        }
    }
}
