using System.Drawing;
using System.Windows.Forms;

namespace SeasonWorkshopDrawing.Unit
{
    /// <summary>
    /// Where a unit is being drawn: on the canvas control, or into an image (Canvas.DrawArea).
    /// </summary>
    public enum CanvasLayer
    {
        Screen,
        Image
    }

    /// <summary>
    /// A unit on a Canvas. Location and size are in canvas coordinates (before scrolling); the
    /// canvas uses them to hit-test, select, move and size the unit.
    /// </summary>
    public abstract class Drawing
    {
        public PointF CanvasLocation { get; set; }
        public SizeF CanvasSize { get; set; }

        public Color DefaultCellBackColor { get; } = Color.White;
        public Color BorderColor { get; } = Color.Black;
        public StringFormat DefaultCellStringFormat { get; } = new StringFormat { Alignment = StringAlignment.Center, LineAlignment = StringAlignment.Center };

        /// <summary>
        /// Paints the unit into pArea moved by pOffset. On screen pArea plus pOffset are client
        /// coordinates, so a unit may record its painted areas for hit-testing.
        /// </summary>
        public abstract void DrawArea(Graphics g, RectangleF pArea, PointF pOffset, Image pBackgroundImage, Padding pPadding, CanvasLayer pLayer);
    }
}
