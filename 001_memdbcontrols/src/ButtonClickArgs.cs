#region USING

using System;
using System.Windows.Forms;

#endregion

namespace memdb.controls
{
    /// <summary>
    /// What a menuform or editform button hands its handler: the form, the button, the form's
    /// content, search and footer controls, and the argument given to AddButton.
    /// </summary>
    public class ButtonClickArgs : EventArgs
    {
        /// <summary>
        /// pOther is not kept; every caller passes null.
        /// </summary>
        public ButtonClickArgs(Form pMainForm, button pClickButton, Control pContentControl, Control pSearchControl, Control pGridFooter, object pArgs, object pOther)
        {
            this.MainForm = pMainForm;
            this.ClickButton = pClickButton;
            this.ContentControl = pContentControl;
            this.SearchControl = pSearchControl;
            this.GridFooter = pGridFooter;
            this.Args = pArgs;
        }

        public Form MainForm { get; private set; }
        public button ClickButton { get; private set; }
        public Control ContentControl { get; private set; }
        public Control SearchControl { get; private set; }
        public Control GridFooter { get; set; }
        public dynamic Args { get; set; }
    }
}
