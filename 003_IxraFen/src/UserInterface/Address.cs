using System;
using System.Windows.Forms;

namespace IxraFen.UserInterface
{
    /// <summary>
    /// One address text held in three text boxes, one line each; GetAddress is the counterpart of
    /// LoadToAddress.
    /// </summary>
    public static class Address
    {
        /// <summary>
        /// Lines beyond the third stay in the third box.
        /// </summary>
        public static void LoadToAddress(String pAddress, TextBox pLine1, TextBox pLine2, TextBox pLine3)
        {
            String[] _Lines = (pAddress ?? "").Replace("\r\n", "\n").Split(new char[] { '\n' }, 3);

            pLine1.Text = _Lines.Length > 0 ? _Lines[0] : "";
            pLine2.Text = _Lines.Length > 1 ? _Lines[1] : "";
            pLine3.Text = _Lines.Length > 2 ? _Lines[2].Replace("\n", "\r\n") : "";
        }
        public static String GetAddress(TextBox pLine1, TextBox pLine2, TextBox pLine3)
        {
            return String.Join("\r\n", new String[] { pLine1.Text, pLine2.Text, pLine3.Text }).TrimEnd('\r', '\n');
        }
    }
}
