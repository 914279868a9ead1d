// Stand-in for DevExpress (namespace DevExpress.XtraEditors): the editors and the split container,
// built on the plain WinForms controls. Written from the program's calls only.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
    public enum LabelAutoSizeMode
    {
        Default,
        Vertical
    }

    public enum PopupCloseMode
    {
        Normal,
        Cancel
    }

    public enum PopupFilterMode
    {
        Default,
        Contains
    }

    public enum SplitFixedPanel
    {
        None,
        Panel1,
        Panel2
    }

    /// <summary>A label; with AutoSizeMode Vertical it keeps its width, wraps its text and grows in height.</summary>
    public class LabelControl : Label
    {
        private LabelAutoSizeMode _AutoSizeMode = LabelAutoSizeMode.Default;

        public LabelControl()
        {
            Appearance.Changed += (sender, e) => ApplyAppearance();
        }

        public AppearanceObject Appearance { get; } = new AppearanceObject();

        public LabelAutoSizeMode AutoSizeMode
        {
            get { return _AutoSizeMode; }
            set { _AutoSizeMode = value; FitHeight(); }
        }

        private void ApplyAppearance()
        {
            if (Appearance.GetFontOrNull() != null)
            {
                Font = Appearance.Font;
            }
            TextOptions _Options = Appearance.TextOptions;
            if (_Options.HAlignment != HorzAlignment.Default || _Options.VAlignment != VertAlignment.Default)
            {
                TextAlign = (ContentAlignment)_Options.ToContentAlignment();
            }
        }

        private void FitHeight()
        {
            if (_AutoSizeMode != LabelAutoSizeMode.Vertical)
            {
                return;
            }
            Size _Text = TextRenderer.MeasureText(Text, Font, new Size(Math.Max(1, Width - Padding.Horizontal), int.MaxValue), TextFormatFlags.WordBreak);
            int _Height = Math.Max(MinimumSize.Height, _Text.Height + Padding.Vertical);
            if (Height != _Height)
            {
                Height = _Height;
            }
        }

        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            FitHeight();
        }

        protected override void OnFontChanged(EventArgs e)
        {
            base.OnFontChanged(e);
            FitHeight();
        }

        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);
            FitHeight();
        }

        protected override void OnPaddingChanged(EventArgs e)
        {
            base.OnPaddingChanged(e);
            FitHeight();
        }
    }

    /// <summary>A date picker showing yyyy/MM/dd, or the format its Properties give.</summary>
    public class DateEdit : DateTimePicker
    {
        public DateEdit()
        {
            Format = DateTimePickerFormat.Custom;
            CustomFormat = "yyyy/MM/dd";
            Properties.PropertiesChanged += (sender, e) => ApplyProperties();
        }

        public RepositoryItemDateEdit Properties { get; } = new RepositoryItemDateEdit();

        public DateTime DateTime
        {
            get { return Value; }
            set { Value = value; }
        }

        /// <summary>
        /// Only a DateTime value is taken here: null or any other value leaves the shown date as it
        /// was, and the getter never gives null. The DevExpress DateEdit instead clears itself when
        /// EditValue is set to null and then returns null.
        /// </summary>
        public object EditValue
        {
            get { return Value; }
            set
            {
                if (value is DateTime)
                {
                    Value = (DateTime)value;
                }
            }
        }

        private void ApplyProperties()
        {
            if (Properties.Appearance.GetFontOrNull() != null)
            {
                Font = Properties.Appearance.Font;
            }
            if (!string.IsNullOrEmpty(Properties.Mask.EditMask))
            {
                CustomFormat = Properties.Mask.EditMask;
            }
        }
    }

    /// <summary>A time picker (up-down) showing HH:mm, or the format its Properties give.</summary>
    public class TimeEdit : DateTimePicker
    {
        public TimeEdit()
        {
            Format = DateTimePickerFormat.Custom;
            CustomFormat = "HH:mm";
            ShowUpDown = true;
            Properties.PropertiesChanged += (sender, e) => ApplyProperties();
        }

        public RepositoryItemTimeEdit Properties { get; } = new RepositoryItemTimeEdit();

        public DateTime Time
        {
            get { return Value; }
            set { Value = value; }
        }

        /// <summary>
        /// As in DateEdit here, null or a non-DateTime value is ignored and the getter never gives
        /// null, whereas the DevExpress TimeEdit clears itself on a null EditValue.
        /// </summary>
        public object EditValue
        {
            get { return Value; }
            set
            {
                if (value is DateTime)
                {
                    Value = (DateTime)value;
                }
            }
        }

        private void ApplyProperties()
        {
            if (Properties.Appearance.GetFontOrNull() != null)
            {
                Font = Properties.Appearance.Font;
            }
            if (!string.IsNullOrEmpty(Properties.Mask.EditMask))
            {
                CustomFormat = Properties.Mask.EditMask;
            }
        }
    }

    /// <summary>A button filled with the chosen colour; a click opens a colour dialog.</summary>
    public class ColorPickEdit : Button
    {
        private Color _Color = Color.Empty;

        public ColorPickEdit()
        {
            FlatStyle = FlatStyle.Flat;
            Properties.PropertiesChanged += (sender, e) =>
            {
                if (Properties.Appearance.GetFontOrNull() != null)
                {
                    Font = Properties.Appearance.Font;
                }
            };
        }

        public RepositoryItemColorPickEdit Properties { get; } = new RepositoryItemColorPickEdit();

        public Color Color
        {
            get { return _Color; }
            set
            {
                _Color = value;
                BackColor = value.IsEmpty ? SystemColors.Control : value;
            }
        }

        public object EditValue
        {
            get { return _Color; }
            set { Color = value is Color ? (Color)value : Color.Empty; }
        }

        /// <summary>
        /// A click opens the Windows colour dialog here, whereas the DevExpress ColorPickEdit drops
        /// down its own colour palette.
        /// </summary>
        protected override void OnClick(EventArgs e)
        {
            base.OnClick(e);
            using (ColorDialog _Dialog = new ColorDialog())
            {
                _Dialog.Color = _Color;
                _Dialog.FullOpen = true;
                if (_Dialog.ShowDialog(this) == DialogResult.OK)
                {
                    Color = _Dialog.Color;
                }
            }
        }
    }

    /// <summary>One side of a SplitContainerControl.</summary>
    public class SplitGroupPanel : Panel
    {
        public SplitGroupPanel()
        {
            Dock = DockStyle.Fill;
            Appearance.Changed += (sender, e) =>
            {
                if (Appearance.GetFontOrNull() != null)
                {
                    Font = Appearance.Font;
                }
            };
        }

        public AppearanceObject Appearance { get; } = new AppearanceObject();
    }

    /// <summary>
    /// Two panels side by side. SplitterPosition is the width of the fixed panel: Panel2 when
    /// FixedPanel is Panel2, else Panel1.
    /// </summary>
    public class SplitContainerControl : SplitContainer, ISupportInitialize
    {
        private SplitFixedPanel _FixedPanel = SplitFixedPanel.Panel1;
        private int _SplitterPosition = -1;
        private bool _Applying;

        public SplitContainerControl()
        {
            base.Panel1.Controls.Add(Panel1);
            base.Panel2.Controls.Add(Panel2);
            SplitterMoved += OnSplitterMovedByUser;
            Appearance.Changed += (sender, e) =>
            {
                if (Appearance.GetFontOrNull() != null)
                {
                    Font = Appearance.Font;
                }
            };
        }

        public AppearanceObject Appearance { get; } = new AppearanceObject();

        public new SplitGroupPanel Panel1 { get; } = new SplitGroupPanel();

        public new SplitGroupPanel Panel2 { get; } = new SplitGroupPanel();

        public new SplitFixedPanel FixedPanel
        {
            get { return _FixedPanel; }
            set
            {
                _FixedPanel = value;
                base.FixedPanel = value == SplitFixedPanel.Panel2 ? System.Windows.Forms.FixedPanel.Panel2
                    : value == SplitFixedPanel.Panel1 ? System.Windows.Forms.FixedPanel.Panel1 : System.Windows.Forms.FixedPanel.None;
                ApplySplitterPosition();
            }
        }

        public int SplitterPosition
        {
            get { return _SplitterPosition; }
            set { _SplitterPosition = value; ApplySplitterPosition(); }
        }

        void ISupportInitialize.BeginInit()
        {
        }

        void ISupportInitialize.EndInit()
        {
            ApplySplitterPosition();
        }

        private void ApplySplitterPosition()
        {
            if (_SplitterPosition < 0 || _Applying)
            {
                return;
            }
            int _Distance = _FixedPanel == SplitFixedPanel.Panel2 ? Width - _SplitterPosition - SplitterWidth : _SplitterPosition;
            int _Max = Width - Panel2MinSize - SplitterWidth;
            if (_Max < Panel1MinSize)
            {
                return;
            }
            _Applying = true;
            SplitterDistance = Math.Max(Panel1MinSize, Math.Min(_Max, _Distance));
            _Applying = false;
        }

        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);
            ApplySplitterPosition();
        }

        private void OnSplitterMovedByUser(object sender, SplitterEventArgs e)
        {
            if (!_Applying && _SplitterPosition >= 0)
            {
                _SplitterPosition = _FixedPanel == SplitFixedPanel.Panel2 ? Width - SplitterDistance - SplitterWidth : SplitterDistance;
            }
        }
    }
}
