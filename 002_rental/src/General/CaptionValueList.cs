/*
 * Paints a two-column list of bold captions and plain values directly onto the control, one row
 * per DrawList entry, in the dictionary's enumeration order. Rows stack from a top margin of 5
 * pixels. An entry whose value is "-" draws nothing and only adds a half-row gap. Changing
 * DrawList does not repaint the control, so callers must invalidate it afterwards.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace rental.General
{
    public class CaptionValueList : System.Windows.Forms.UserControl
    {
        [System.ComponentModel.Browsable(false)]
        public Dictionary<string, string> DrawList = new Dictionary<string, string>();
        public int CaptionWidth = 100;

        private System.ComponentModel.IContainer components = null;

        public CaptionValueList()
        {
            InitializeComponent();
            this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            // ResizeRedraw is needed because the width of the value column follows the control's
            // width.
            this.SetStyle(ControlStyles.ResizeRedraw, true);
            this.SetStyle(ControlStyles.UserPaint, true);
            // With user painting and double buffering, Paint draws every row in one pass without
            // flicker.
            this.SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            this.SetStyle(ControlStyles.Selectable, false);
        }

        private void CaptionValueList_Paint(object sender, PaintEventArgs e)
        {
            int tCurrentY = 5;
            int tStartX = 20;
            StringFormat aStringFormat = Common.GetStringFormat();
            aStringFormat.Alignment = StringAlignment.Near;

            Font tBoldFont = new Font(this.Font.FontFamily, this.Font.Size, FontStyle.Bold);

            foreach (string aCaption in DrawList.Keys)
            {
                SizeF aCaptionSize = e.Graphics.MeasureString(aCaption, this.Font);
                
                //separator: leave a half-line gap
                if (DrawList[aCaption] == "-")
                {
                    tCurrentY += aCaptionSize.ToSize().Height / 2;
                }
                else
                {
                    RectangleF tCaptionRect = new RectangleF(tStartX, tCurrentY, CaptionWidth, aCaptionSize.Height);
                    // Captions start at x 20 in a box CaptionWidth wide, and values start 5 pixels
                    // to its right. With Width 392 and CaptionWidth 100, the value box starts at x
                    // 125 and is 272 wide.
                    RectangleF tValueRect = new RectangleF(tCaptionRect.Right + 5, tCurrentY, this.Width - tStartX - tCaptionRect.Width, aCaptionSize.Height);

                    e.Graphics.DrawString(aCaption, tBoldFont, new SolidBrush(this.ForeColor), tCaptionRect, aStringFormat);
                    e.Graphics.DrawString(DrawList[aCaption], this.Font, new SolidBrush(this.ForeColor), tValueRect, aStringFormat);

                    // Each row advances by the caption's measured height, truncated to whole
                    // pixels, plus 2. A caption measuring 20.4 advances 22, and a separator at
                    // that height advances 10.
                    tCurrentY += aCaptionSize.ToSize().Height+2;
                }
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

        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.AutoScaleDimensions = new System.Drawing.SizeF(9F, 19F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Font = new System.Drawing.Font("Microsoft JhengHei UI", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.Name = "CaptionValueList";
            this.Size = new System.Drawing.Size(392, 216);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.CaptionValueList_Paint);
            this.ResumeLayout(false);
        }
    }
}
