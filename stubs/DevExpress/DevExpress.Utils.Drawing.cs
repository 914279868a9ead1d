// Stand-in for DevExpress (namespace DevExpress.Utils.Drawing): only what the program uses, written from its callers.
using System.Drawing;

namespace DevExpress.Utils.Drawing
{
    /// <summary>Draws on a Graphics.</summary>
    public class GraphicsCache
    {
        internal GraphicsCache(Graphics pGraphics)
        {
            Graphics = pGraphics;
            Paint = new ObjectPainter();
        }

        private Graphics Graphics { get; }

        public ObjectPainter Paint { get; }

        public void FillRectangle(Brush pBrush, Rectangle pRect)
        {
            Graphics.FillRectangle(pBrush, pRect);
        }

        public void DrawString(string pText, Font pFont, Brush pBrush, Rectangle pRect, StringFormat pFormat)
        {
            Graphics.DrawString(pText, pFont, pBrush, pRect, pFormat);
        }
    }

    public class ObjectPainter
    {
        /// <summary>Draws the outline of pRect with pBrush.</summary>
        public void DrawRectangle(Graphics pGraphics, Brush pBrush, Rectangle pRect)
        {
            using (Pen _Pen = new Pen(pBrush))
            {
                pGraphics.DrawRectangle(_Pen, pRect);
            }
        }
    }
}
