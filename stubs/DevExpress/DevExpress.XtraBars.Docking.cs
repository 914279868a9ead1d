// Stand-in for DevExpress (DevExpress.XtraBars.Docking): dock panels as plain WinForms panels
// docked to the form's sides, with a caption strip, tabbed groups and auto-hide side strips.
// Written from the program's calls only.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace DevExpress.XtraBars.Docking
{
    /// <summary>
    /// DockPanel maps its DockingStyle and visibility onto the WinForms Dock of a plain panel,
    /// while AutoHideContainer and the tab strip of a tabbed DockPanel switch which child panels
    /// are visible.
    /// </summary>
    public enum DockingStyle
    {
        Float,
        Top,
        Bottom,
        Left,
        Right,
        Fill
    }

    public enum DockVisibility
    {
        Visible,
        Hidden,
        AutoHide
    }

    public class DockingOptions
    {
        /// <summary>
        /// No close button is drawn on any caption in this stub, so this option has no effect,
        /// unlike DevExpress, whose panel captions show one by default.
        /// </summary>
        public bool ShowCloseButton { get; set; } = true;
    }

    public class AutoHideContainerCollection : List<AutoHideContainer>
    {
    }

    public class DockPanelCollection : List<DockPanel>
    {
    }

    public class StringCollection2 : List<string>
    {
    }

    /// <summary>Bookkeeping of the form's dock panels; the panels lay themselves out.</summary>
    public class DockManager : Component, ISupportInitialize
    {
        public DockManager()
        {
        }

        public DockManager(IContainer pContainer)
        {
            pContainer.Add(this);
        }

        public ContainerControl Form { get; set; }
        public AutoHideContainerCollection AutoHideContainers { get; } = new AutoHideContainerCollection();
        public DockPanelCollection RootPanels { get; } = new DockPanelCollection();
        public StringCollection2 TopZIndexControls { get; } = new StringCollection2();
        public DockingOptions DockingOptions { get; } = new DockingOptions();

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }
    }

    /// <summary>The content host of a dock panel; it fills the panel below the caption.</summary>
    public class ControlContainer : Panel
    {
        public ControlContainer()
        {
            Dock = DockStyle.Fill;
        }
    }

    /// <summary>A side strip holding auto-hidden panels: it shows their captions and, on a click,
    /// slides the panels open beside the strip or closes them again.</summary>
    public class AutoHideContainer : Panel
    {
        private const int StripWidth = 20;
        private bool _Expanded;

        protected override void OnControlAdded(ControlEventArgs e)
        {
            base.OnControlAdded(e);
            e.Control.Visible = _Expanded;
            e.Control.VisibleChanged += (sender, args) => Invalidate();
            SetPadding();
        }

        private IEnumerable<DockPanel> Panels
        {
            get { return Controls.OfType<DockPanel>(); }
        }

        protected override void OnDockChanged(EventArgs e)
        {
            base.OnDockChanged(e);
            SetPadding();
        }

        private void SetPadding()
        {
            Padding = Dock == DockStyle.Right ? new Padding(StripWidth, 0, 0, 0) : new Padding(0, 0, StripWidth, 0);
        }

        protected override void OnClick(EventArgs e)
        {
            base.OnClick(e);
            _Expanded = !_Expanded;
            DockPanel _Panel = Panels.FirstOrDefault(_P => !_P.HiddenByCode);
            if (_Panel != null)
            {
                _Panel.Visible = _Expanded;
                Width = StripWidth + (_Expanded ? _Panel.OriginalSize.Width : 0);
            }
            SetPadding();
            BringToFront();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Rectangle _Strip = Dock == DockStyle.Right ? new Rectangle(0, 0, StripWidth, Height) : new Rectangle(Width - StripWidth, 0, StripWidth, Height);
            using (StringFormat _Format = new StringFormat(StringFormatFlags.DirectionVertical))
            {
                string _Captions = string.Join("  ", Panels.Where(_P => !_P.HiddenByCode).Select(_P => _P.Text));
                e.Graphics.DrawString(_Captions, Font, SystemBrushes.ControlText, _Strip, _Format);
            }
        }
    }

    /// <summary>
    /// A dock panel. Dock takes DevExpress's DockingStyle. A panel holding a ControlContainer shows
    /// its Text in a caption strip; a Tabbed panel shows its child panels one at a time with a tab
    /// strip at the bottom. An auto-hidden panel fills its AutoHideContainer.
    /// </summary>
    public class DockPanel : Panel
    {
        private const int CaptionHeight = 20;
        private DockingStyle _Dock;
        private DockVisibility _Visibility;
        private bool _Tabbed;
        private DockPanel _ActiveChild;
        private readonly FlowLayoutPanel _TabStrip = new FlowLayoutPanel();

        public DockPanel()
        {
            _TabStrip.Dock = DockStyle.Bottom;
            _TabStrip.Height = 28;
            _TabStrip.Visible = false;
            Controls.Add(_TabStrip);
        }

        public new DockingStyle Dock
        {
            get { return _Dock; }
            set
            {
                _Dock = value;
                ApplyDock();
            }
        }

        public DockVisibility Visibility
        {
            get { return _Visibility; }
            set
            {
                _Visibility = value;
                ApplyDock();
            }
        }

        public bool Tabbed
        {
            get { return _Tabbed; }
            set
            {
                _Tabbed = value;
                _TabStrip.Visible = value;
                ShowActiveChild();
            }
        }

        public DockPanel ActiveChild
        {
            get { return _ActiveChild; }
            set
            {
                _ActiveChild = value;
                ShowActiveChild();
            }
        }

        public Guid ID { get; set; }
        public Size OriginalSize { get; set; }
        public Size FloatSize { get; set; }
        public bool FloatVertical { get; set; }
        public DockingStyle SavedDock { get; set; }
        public int SavedIndex { get; set; }

        /// <summary>True once Hide() was called, so an auto-hide strip leaves the panel out.</summary>
        internal bool HiddenByCode { get; private set; }

        /// <summary>Hides the panel, and a panel group whose panels are all hidden.</summary>
        public new void Hide()
        {
            HiddenByCode = true;
            base.Hide();
            Parent?.Invalidate();
            DockPanel _Group = Parent as DockPanel;
            if (_Group != null && _Group.ChildPanels.All(_P => _P.HiddenByCode))
                _Group.Hide();
            else
                _Group?.ShowActiveChild();
        }

        private void ApplyDock()
        {
            // A Hidden visibility is not applied here and the panel stays on screen, unlike
            // DevExpress, which hides it; in this stub only Hide() hides a panel.
            if (_Visibility == DockVisibility.AutoHide)
            {
                base.Dock = DockStyle.Fill;
                return;
            }
            switch (_Dock)
            {
                case DockingStyle.Top: base.Dock = DockStyle.Top; break;
                case DockingStyle.Bottom: base.Dock = DockStyle.Bottom; break;
                case DockingStyle.Left: base.Dock = DockStyle.Left; break;
                case DockingStyle.Right: base.Dock = DockStyle.Right; break;
                case DockingStyle.Fill: base.Dock = DockStyle.Fill; break;
                // Float leaves the panel undocked inside its parent here, unlike DevExpress, which
                // moves a floating panel into a window of its own.
                default: base.Dock = DockStyle.None; break;
            }
        }

        private IEnumerable<DockPanel> ChildPanels
        {
            get { return Controls.OfType<DockPanel>(); }
        }

        protected override void OnControlAdded(ControlEventArgs e)
        {
            base.OnControlAdded(e);
            if (e.Control is ControlContainer)
            {
                Padding = new Padding(0, CaptionHeight, 0, 0);
            }
            else if (e.Control is DockPanel)
            {
                DockPanel _Child = (DockPanel)e.Control;
                Button _Tab = new Button();
                _Tab.AutoSize = true;
                _Tab.Text = _Child.Text;
                _Tab.Click += (sender, args) => ActiveChild = _Child;
                _Child.TextChanged += (sender, args) => _Tab.Text = _Child.Text;
                _Child.VisibleChanged += (sender, args) => _Tab.Visible = !_Child.HiddenByCode;
                _TabStrip.Controls.Add(_Tab);
                ShowActiveChild();
            }
        }

        /// <summary>In a tabbed panel only the active child (the first one by default) shows.</summary>
        private void ShowActiveChild()
        {
            if (!_Tabbed)
                return;
            DockPanel _Active = _ActiveChild != null && !_ActiveChild.HiddenByCode ? _ActiveChild : ChildPanels.FirstOrDefault(_P => !_P.HiddenByCode);
            foreach (DockPanel _Child in ChildPanels)
            {
                if (!_Child.HiddenByCode)
                    _Child.Visible = _Child == _Active;
            }
            _TabStrip.SendToBack();
        }

        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            Invalidate();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (Padding.Top >= CaptionHeight)
            {
                Rectangle _Caption = new Rectangle(0, 0, Width, CaptionHeight);
                e.Graphics.FillRectangle(SystemBrushes.ActiveCaption, _Caption);
                TextRenderer.DrawText(e.Graphics, Text, DefaultFont, _Caption, SystemColors.ActiveCaptionText, TextFormatFlags.VerticalCenter | TextFormatFlags.Left | TextFormatFlags.EndEllipsis);
            }
        }
    }
}
