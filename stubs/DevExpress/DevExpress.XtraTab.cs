// Stand-in for DevExpress (namespace DevExpress.XtraTab): tab control and pages on the WinForms
// TabControl and TabPage. Written from the program's calls only.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.Utils;

namespace DevExpress.XtraTab
{
    /// <summary>Fonts of a tab page's parts.</summary>
    public class PageAppearance
    {
        public AppearanceObject Header { get; } = new AppearanceObject();

        public AppearanceObject HeaderActive { get; } = new AppearanceObject();

        public AppearanceObject HeaderDisabled { get; } = new AppearanceObject();

        public AppearanceObject HeaderHotTracked { get; } = new AppearanceObject();

        public AppearanceObject PageClient { get; } = new AppearanceObject();
    }

    public class TabPageChangedEventArgs : EventArgs
    {
        public TabPageChangedEventArgs(XtraTabPage pPage)
        {
            Page = pPage;
        }

        /// <summary>The page selected now.</summary>
        public XtraTabPage Page { get; }
    }

    public delegate void TabPageChangedEventHandler(object sender, TabPageChangedEventArgs e);

    /// <summary>
    /// A tab control whose pages can be hidden (PageVisible, keeping their place) and disabled
    /// (PageEnabled: the page cannot be selected).
    /// </summary>
    public class XtraTabControl : TabControl, ISupportInitialize
    {
        private readonly List<XtraTabPage> _Pages = new List<XtraTabPage>();
        private XtraTabPage _PendingSelection;
        private bool _Hiding;

        public event TabPageChangedEventHandler SelectedPageChanged;

        public XtraTabControl()
        {
            Appearance.Changed += (sender, e) =>
            {
                if (Appearance.GetFontOrNull() != null)
                {
                    Font = Appearance.Font;
                }
            };
        }

        public new AppearanceObject Appearance { get; } = new AppearanceObject();

        public PageAppearance AppearancePage { get; } = new PageAppearance();

        public DefaultBoolean ShowHeaderFocus { get; set; } = DefaultBoolean.Default;

        public XtraTabPage SelectedTabPage
        {
            get { return SelectedTab as XtraTabPage; }
            set
            {
                if (value != null && !TabPages.Contains(value))
                {
                    // Selected once it is added (the designer sets it before adding the pages).
                    _PendingSelection = value;
                    return;
                }
                SelectedTab = value;
            }
        }

        public void BeginUpdate()
        {
            SuspendLayout();
        }

        public void EndUpdate()
        {
            ResumeLayout();
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }

        internal void SetPageVisible(XtraTabPage pPage, bool pVisible)
        {
            if (!_Pages.Contains(pPage))
            {
                return;
            }
            if (!pVisible && TabPages.Contains(pPage))
            {
                _Hiding = true;
                TabPages.Remove(pPage);
                _Hiding = false;
            }
            else if (pVisible && !TabPages.Contains(pPage))
            {
                // Back at its place among the pages shown.
                int _Index = 0;
                foreach (XtraTabPage _Page in _Pages)
                {
                    if (_Page == pPage)
                    {
                        break;
                    }
                    if (TabPages.Contains(_Page))
                    {
                        _Index++;
                    }
                }
                TabPages.Insert(_Index, pPage);
            }
        }

        protected override void OnControlAdded(ControlEventArgs e)
        {
            base.OnControlAdded(e);
            XtraTabPage _Page = e.Control as XtraTabPage;
            if (_Page != null && !_Pages.Contains(_Page))
            {
                _Pages.Add(_Page);
                _Page.Owner = this;
            }
            if (_Page != null && _Page == _PendingSelection)
            {
                _PendingSelection = null;
                SelectedTab = _Page;
            }
        }

        protected override void OnControlRemoved(ControlEventArgs e)
        {
            base.OnControlRemoved(e);
            XtraTabPage _Page = e.Control as XtraTabPage;
            if (_Page != null && !_Hiding)
            {
                _Pages.Remove(_Page);
                _Page.Owner = null;
            }
        }

        protected override void OnSelecting(TabControlCancelEventArgs e)
        {
            base.OnSelecting(e);
            XtraTabPage _Page = e.TabPage as XtraTabPage;
            if (_Page != null && !_Page.PageEnabled)
            {
                e.Cancel = true;
            }
        }

        protected override void OnSelectedIndexChanged(EventArgs e)
        {
            base.OnSelectedIndexChanged(e);
            SelectedPageChanged?.Invoke(this, new TabPageChangedEventArgs(SelectedTabPage));
        }
    }

    public class XtraTabPage : TabPage
    {
        private bool _PageVisible = true;
        private bool _PageEnabled = true;

        internal XtraTabControl Owner;

        public XtraTabPage()
        {
            UseVisualStyleBackColor = true;
            Appearance.PageClient.Changed += (sender, e) =>
            {
                if (Appearance.PageClient.GetFontOrNull() != null)
                {
                    Font = Appearance.PageClient.Font;
                }
            };
        }

        public PageAppearance Appearance { get; } = new PageAppearance();

        /// <summary>False hides the page's tab; true shows it again at its place.</summary>
        public bool PageVisible
        {
            get { return _PageVisible; }
            set
            {
                _PageVisible = value;
                if (Owner != null)
                {
                    Owner.SetPageVisible(this, value);
                }
            }
        }

        /// <summary>False greys the page out; it cannot be selected.</summary>
        public bool PageEnabled
        {
            get { return _PageEnabled; }
            set
            {
                _PageEnabled = value;
                Enabled = value;
            }
        }
    }
}
