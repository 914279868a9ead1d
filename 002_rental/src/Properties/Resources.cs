using System.Drawing;
using System.Windows.Forms;

namespace rental.Properties
{
    /// <summary>
    /// The program's shared images. No image files ship with the program: the search icon is
    /// null, so those buttons show their caption only, and the tick images are drawn.
    /// </summary>
    internal class Resources
    {
        /// <summary>
        /// Icon of the search buttons.
        /// </summary>
        internal static Bitmap query
        {
            get { return null; }
        }

        /// <summary>
        /// A ticked or empty check box, the "checked"/"unchecked" images of the rights tree
        /// (UserSecurity), which shows a right's state only through its image.
        /// </summary>
        internal static Bitmap GetCheckBoxImage(bool pChecked)
        {
            Bitmap _Image = new Bitmap(16, 16);
            using (Graphics _Graphics = Graphics.FromImage(_Image))
            {
                ControlPaint.DrawCheckBox(_Graphics, 1, 1, 14, 14, pChecked ? ButtonState.Checked : ButtonState.Normal);
            }
            return _Image;
        }
    }
}
