using System.Drawing;

namespace rental.Properties
{
    /// <summary>
    /// The program's shared images. No image files ship with the program, so every member is
    /// null and the buttons that use one show their caption only.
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
    }
}
