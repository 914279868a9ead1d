#region USING

using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

#endregion

namespace memdb.controls
{
    /// <summary>
    /// Menu window: a title over a grid of equal button cells, filled in the order the buttons are
    /// added, left to right and row by row.
    /// </summary>
    public partial class menuform : Form
    {
        #region VAR

        private const int ColumnCount = 3;
        private const int CellWidth = 225;
        private const int CellHeight = 64;

        // A null entry is an empty cell.
        private List<button> _Buttons = new List<button>();

        #endregion

        public menuform()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The header text above the buttons, apart from the window caption.
        /// </summary>
        public string Title
        {
            get { return aTitle.Text; }
            set { aTitle.Text = value; }
        }

        /// <summary>
        /// Adds a button spanning pWidthCount cells; pClick receives the button and a
        /// ButtonClickArgs whose Args is pArgs. It shows only after RefreshButton.
        /// </summary>
        public button AddButton(string pCaption, string pImageKey, Keys pShortcutKey, int pWidthCount, EventHandler<ButtonClickArgs> pClick, object pArgs, bool pEnabled, string pExtra)
        {
            button _Button = new button(pCaption, pImageKey, pShortcutKey, pEnabled);
            _Button.WidthCount = pWidthCount;
            if (pClick != null)
            {
                _Button.Click += (sender, e) =>
                {
                    pClick(_Button, new ButtonClickArgs(this, _Button, null, null, null, pArgs, null));
                };
            }
            _Buttons.Add(_Button);
            return _Button;
        }

        /// <summary>
        /// Leaves pCount cells empty.
        /// </summary>
        public void AddButtonSpace(int pCount)
        {
            for (int i = 0; i < pCount; i++)
            {
                _Buttons.Add(null);
            }
        }

        /// <summary>
        /// Lays the buttons out in the cells and sizes the window to them.
        /// </summary>
        public void RefreshButton()
        {
            aButtonPanel.Controls.Clear();
            int _Cell = 0;
            foreach (button _Button in _Buttons)
            {
                if (_Button == null)
                {
                    _Cell++;
                    continue;
                }
                // A button that does not fit in the rest of the row starts the next row.
                if (_Cell % ColumnCount + _Button.WidthCount > ColumnCount)
                    _Cell += ColumnCount - _Cell % ColumnCount;
                _Button.SetBounds(_Cell % ColumnCount * CellWidth + 4, _Cell / ColumnCount * CellHeight + 4, _Button.WidthCount * CellWidth - 8, CellHeight - 8);
                aButtonPanel.Controls.Add(_Button);
                _Cell += _Button.WidthCount;
            }
            int _Rows = (_Cell + ColumnCount - 1) / ColumnCount;
            this.ClientSize = new Size(ColumnCount * CellWidth, aTitle.Height + _Rows * CellHeight);
        }

        /// <summary>
        /// Shows the menu as a dialog over pOwner with pTitle as caption and title, and disposes
        /// it once closed. pOption does not change the menu.
        /// </summary>
        public void ShowForm(Form pOwner, string pTitle, string pOption)
        {
            this.Text = pTitle;
            this.Title = pTitle;
            this.StartPosition = FormStartPosition.CenterParent;
            this.ShowDialog(pOwner);
            this.Dispose();
        }

        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            if (button.PressShortcut(aButtonPanel, keyData)) return true;
            return base.ProcessCmdKey(ref msg, keyData);
        }
    }
}
