using System;
using System.Windows.Forms;

namespace IxraFen.FolderSelect
{
    /// <summary>
    /// Lets the user choose a folder; FileName holds the chosen folder's path.
    /// </summary>
    public class FolderSelectDialog
    {
        public String Title = "";
        public String InitialDirectory = "";
        public String FileName = "";

        /// <summary>
        /// True when a folder was chosen.
        /// </summary>
        public bool ShowDialog()
        {
            using (FolderBrowserDialog _Dialog = new FolderBrowserDialog())
            {
                _Dialog.Description = this.Title;
                _Dialog.SelectedPath = this.InitialDirectory;

                if (_Dialog.ShowDialog() != DialogResult.OK)
                    return false;

                this.FileName = _Dialog.SelectedPath;
                return true;
            }
        }
    }
}
