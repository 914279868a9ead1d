#region USING

using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

#endregion

namespace memdb.controls
{
    /// <summary>
    /// Dialog frame for lists and edit screens: a button strip (top or bottom), search panels, the
    /// content and a footer. Each button's handler receives a ButtonClickArgs with this form, the
    /// content, the last search panel and the footer; its ShortcutKey presses it.
    /// </summary>
    public partial class editform : Form
    {
        #region VAR

        private const int ButtonWidth = 90;
        private const int ButtonHeight = 40;
        private const int Gap = 4;

        // Buttons and labels of the strip in call order, with true for the left end.
        private List<KeyValuePair<Control, bool>> _Items = new List<KeyValuePair<Control, bool>>();
        private List<Control> _Searches = new List<Control>();
        private Control _Content = null;
        private Control _Search = null;
        private Control _Footer = null;
        private bool _ButtonPanelHidden = false;
        private bool _AutoResize = false;
        private Size _DefaultSize;

        #endregion

        public editform()
        {
            InitializeComponent();
            _DefaultSize = this.Size;
        }

        public DockStyle ButtonPanelDockStyle
        {
            get { return aButtonPanel.Dock; }
            set { aButtonPanel.Dock = value; }
        }

        /// <summary>
        /// Adds a button to the left (pLeft) or right end of the strip; it shows after
        /// RefreshButton. pClick receives the button and a ButtonClickArgs whose Args is pArgs.
        /// </summary>
        public button AddButton(string pCaption, string pImageKey, Keys pShortcutKey, bool pLeft = true, EventHandler<ButtonClickArgs> pClick = null, object pArgs = null, bool pEnabled = true, string pExtra = "")
        {
            button _Button = new button(pCaption, pImageKey, pShortcutKey, pEnabled);
            if (pClick != null)
            {
                _Button.Click += (sender, e) =>
                {
                    pClick(_Button, new ButtonClickArgs(this, _Button, _Content, _Search, _Footer, pArgs, null));
                };
            }
            _Items.Add(new KeyValuePair<Control, bool>(_Button, pLeft));
            return _Button;
        }

        /// <summary>
        /// Adds a caption to the left (pLeft) or right end of the strip.
        /// </summary>
        public void AddLabel(string pText, bool pLeft)
        {
            Label _Label = new Label();
            _Label.AutoSize = true;
            _Label.Text = pText;
            _Items.Add(new KeyValuePair<Control, bool>(_Label, pLeft));
        }

        /// <summary>
        /// Lays the strip out: left items from the left edge in call order, right items packed
        /// against the right edge in call order.
        /// </summary>
        public void RefreshButton()
        {
            aButtonPanel.Controls.Clear();
            foreach (KeyValuePair<Control, bool> _Item in _Items)
            {
                if (_Item.Key is button)
                    _Item.Key.Size = new Size(Math.Max(ButtonWidth, _Item.Key.GetPreferredSize(Size.Empty).Width), ButtonHeight);
                aButtonPanel.Controls.Add(_Item.Key);
            }
            int _Left = Gap;
            int _Right = aButtonPanel.ClientSize.Width - Gap;
            for (int i = 0; i < _Items.Count; i++)
            {
                Control _Control = _Items[i].Key;
                if (!_Items[i].Value) _Right -= _Control.Width + Gap;
            }
            _Right += Gap;
            foreach (KeyValuePair<Control, bool> _Item in _Items)
            {
                Control _Control = _Item.Key;
                int _Top = (aButtonPanel.Height - _Control.Height) / 2;
                if (_Item.Value)
                {
                    _Control.Location = new Point(_Left, _Top);
                    _Control.Anchor = AnchorStyles.Top | AnchorStyles.Left;
                    _Left += _Control.Width + Gap;
                }
                else
                {
                    _Control.Location = new Point(_Right, _Top);
                    _Control.Anchor = AnchorStyles.Top | AnchorStyles.Right;
                    _Right += _Control.Width + Gap;
                }
            }
        }

        /// <summary>
        /// Puts the main control in the body. With verticalfill, or when the form has not been
        /// sized, the form takes the control's size; verticalfill also fixes the border.
        /// </summary>
        public void AddContent(Control pContent, bool verticalfill = false)
        {
            _Content = pContent;
            _AutoResize = verticalfill || this.Size == _DefaultSize;
            if (_AutoResize)
            {
                int _Height = pContent.Height + (_ButtonPanelHidden ? 0 : aButtonPanel.Height);
                foreach (Control _Band in _Searches)
                {
                    _Height += _Band.Height;
                }
                if (_Footer != null) _Height += _Footer.Height;
                this.ClientSize = new Size(pContent.Width, _Height);
            }
            if (verticalfill) this.FormBorderStyle = FormBorderStyle.FixedSingle;
            pContent.Dock = DockStyle.Fill;
            this.Controls.Add(pContent);
            ArrangeControls();
        }

        /// <summary>
        /// Adds a search panel above the content; the last one added is the SearchControl.
        /// </summary>
        public void AddSearch(Control pSearch)
        {
            _Search = pSearch;
            _Searches.Add(pSearch);
            AddBand(pSearch, DockStyle.Top);
        }

        /// <summary>
        /// Adds a footer below the content.
        /// </summary>
        public void AddFooter(Control pFooter)
        {
            _Footer = pFooter;
            AddBand(pFooter, DockStyle.Bottom);
        }

        public void HideButtonPanel()
        {
            _ButtonPanelHidden = true;
            aButtonPanel.Visible = false;
        }

        private void AddBand(Control pControl, DockStyle pDock)
        {
            // An auto-sized form grows by the band, so the content keeps its size.
            if (_AutoResize) this.ClientSize = new Size(this.ClientSize.Width, this.ClientSize.Height + pControl.Height);
            pControl.Dock = pDock;
            this.Controls.Add(pControl);
            ArrangeControls();
        }

        /// <summary>
        /// Docking runs from the last child to the first, so the strip goes last (outermost), then
        /// the search panels in call order, the footer, and the content, which fills the rest.
        /// </summary>
        private void ArrangeControls()
        {
            if (_Content != null) _Content.SendToBack();
            if (_Footer != null) _Footer.SendToBack();
            for (int i = _Searches.Count - 1; i >= 0; i--)
            {
                _Searches[i].SendToBack();
            }
            aButtonPanel.SendToBack();
        }

        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            // Buttons of the content (e.g. a search panel's) answer their ShortcutKey as well.
            if (button.PressShortcut(this, keyData)) return true;
            return base.ProcessCmdKey(ref msg, keyData);
        }
    }
}
