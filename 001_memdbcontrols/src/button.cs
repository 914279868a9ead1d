#region USING

using System.Windows.Forms;

#endregion

namespace memdb.controls
{
    /// <summary>
    /// Button of the menu and edit forms: shows Caption, followed by the shortcut key when it has
    /// one; the hosting form presses it when ShortcutKey is pressed.
    /// </summary>
    public class button : Button
    {
        #region VAR

        private string _Caption = "";
        private Keys _ShortcutKey = Keys.None;

        #endregion

        public button()
        {
            this.WidthCount = 1;
        }

        internal button(string pCaption, string pKey, Keys pShortcutKey, bool pEnabled) : this()
        {
            this.Key = pKey;
            this.ShortcutKey = pShortcutKey;
            this.Caption = pCaption;
            this.Enabled = pEnabled;
        }

        public string Caption
        {
            get { return _Caption; }
            set
            {
                _Caption = value;
                RefreshText();
            }
        }

        /// <summary>
        /// The icon key given to AddButton; null for designer buttons.
        /// </summary>
        public string Key { get; set; }

        public Keys ShortcutKey
        {
            get { return _ShortcutKey; }
            set
            {
                _ShortcutKey = value;
                RefreshText();
            }
        }

        /// <summary>
        /// The number of cells the button spans in a menuform.
        /// </summary>
        public int WidthCount { get; set; }

        private void RefreshText()
        {
            this.Text = _ShortcutKey == Keys.None ? _Caption : _Caption + " " + _ShortcutKey;
            Invalidate();
        }

        /// <summary>
        /// Presses the first enabled, visible button under pParent whose ShortcutKey is pKey.
        /// </summary>
        internal static bool PressShortcut(Control pParent, Keys pKey)
        {
            foreach (Control _Control in pParent.Controls)
            {
                button _Button = _Control as button;
                if (_Button != null && _Button.ShortcutKey == pKey && _Button.Enabled && _Button.Visible)
                {
                    _Button.PerformClick();
                    return true;
                }
                if (PressShortcut(_Control, pKey)) return true;
            }
            return false;
        }
    }
}
