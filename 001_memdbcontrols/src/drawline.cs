#region USING

using System.Drawing;
using System.Windows.Forms;

#endregion

namespace memdb.controls
{
    /// <summary>
    /// A horizontal separator line across the control, centred vertically.
    /// </summary>
    public class drawline : Control
    {
        public drawline()
        {
            SetStyle(ControlStyles.ResizeRedraw, true);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            int _Y = this.Height / 2;
            e.Graphics.DrawLine(SystemPens.ControlDark, 0, _Y, this.Width, _Y);
        }
    }
}
