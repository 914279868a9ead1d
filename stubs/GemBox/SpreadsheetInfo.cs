// Stand-in for GemBox.Spreadsheet (the spreadsheet component's licence entry points that
// Program.Main calls). Nothing else in the program uses the component, so only the licence key,
// the free-limit event and its arguments are here. "FREE-LIMITED-KEY" is the free mode; nothing
// here throws.
using System;

namespace GemBox.Spreadsheet
{
    /// <summary>
    /// What happens when the free limit is reached.
    /// </summary>
    public enum FreeLimitReachedAction
    {
        ContinueAsTrial
    }

    public class FreeLimitReachedEventArgs : EventArgs
    {
        public FreeLimitReachedAction FreeLimitReachedAction { get; set; }
    }

    public static class SpreadsheetInfo
    {
        private static String _Key = "FREE-LIMITED-KEY";

        /// <summary>
        /// Raised when a free-mode limit is reached; the handler chooses how to go on.
        /// </summary>
        public static event EventHandler<FreeLimitReachedEventArgs> FreeLimitReached;

        public static void SetLicense(String pKey)
        {
            _Key = pKey ?? "";
        }
    }
}
