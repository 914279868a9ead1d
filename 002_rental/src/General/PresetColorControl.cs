/*
 * Builds one clickable label swatch per row of _Presets and reports the clicked swatch's colours
 * to the host through ColorClicked. The swatches are created in the constructor after
 * InitializeComponent and are laid out left to right in a single row.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace rental.General
{
    /// <summary>
    /// A row of preset text/background colour pairs; clicking one raises ColorClicked with both
    /// colours.
    /// </summary>
    public class PresetColorControl : UserControl
    {
        public class ColorClickedArgs : EventArgs
        {
            public Color ForeColor { get; set; }
            public Color BackColor { get; set; }
        }

        /// <summary>
        /// Starts with an empty delegate, so raising the event needs no null check when no handler
        /// is attached.
        /// </summary>
        public event EventHandler<ColorClickedArgs> ColorClicked = delegate { };

        /// <summary>
        /// Fore and back colour of each swatch; the first is the pair that generated events use.
        /// </summary>
        private static readonly Color[,] _Presets = new Color[,]
        {
            { Color.White, Color.RoyalBlue },
            { Color.Black, Color.White },
            { Color.White, Color.Red },
            { Color.Black, Color.Yellow },
            { Color.White, Color.Green },
            { Color.Black, Color.Orange },
            { Color.White, Color.Purple },
            { Color.White, Color.Gray },
        };

        private System.ComponentModel.IContainer components = null;

        public PresetColorControl()
        {
            InitializeComponent();
            // GetLength(0) is the number of pairs (8). Column 0 is the text colour and column 1
            // the background.
            for (int i = 0; i < _Presets.GetLength(0); i++)
            {
                // Each swatch is 40 px wide on a 46 px pitch, so swatch i starts at 4 + 46·i. The
                // eighth (i = 7) spans 326 to 366, inside the 382 px control width.
                Label _Swatch = new Label
                {
                    Text = "Aa",
                    TextAlign = ContentAlignment.MiddleCenter,
                    BorderStyle = BorderStyle.FixedSingle,
                    ForeColor = _Presets[i, 0],
                    BackColor = _Presets[i, 1],
                    Location = new Point(4 + i * 46, 4),
                    Size = new Size(40, 32),
                    Cursor = Cursors.Hand,
                };
                _Swatch.Click += (s, e) =>
                {
                    // The colours are read back from the clicked label rather than captured from
                    // i, so the event reports whatever the label shows at click time.
                    Label _Clicked = (Label)s;
                    ColorClicked(this, new ColorClickedArgs { ForeColor = _Clicked.ForeColor, BackColor = _Clicked.BackColor });
                };
                Controls.Add(_Swatch);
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
            // 
            // PresetColorControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(10F, 20F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Font = new System.Drawing.Font("Microsoft JhengHei UI", 12F);
            this.Margin = new System.Windows.Forms.Padding(5);
            this.Name = "PresetColorControl";
            this.Size = new System.Drawing.Size(382, 42);
            this.ResumeLayout(false);
        }
    }
}
