// Stand-in for DevExpress (namespace DevExpress.Utils): only what the program uses, written from its callers.
using System;
using System.Drawing;

namespace DevExpress.Utils
{
    public enum DefaultBoolean
    {
        True,
        False,
        Default
    }

    public enum FormatType
    {
        None,
        Numeric,
        DateTime
    }

    public enum HorzAlignment
    {
        Default,
        Near,
        Center,
        Far
    }

    public enum VertAlignment
    {
        Default,
        Top,
        Center,
        Bottom
    }

    /// <summary>Which settings of an appearance are in force.</summary>
    public class AppearanceOptions
    {
        public bool UseFont { get; set; }

        public bool UseBackColor { get; set; }

        public bool UseTextOptions { get; set; }
    }

    public class TextOptions
    {
        private HorzAlignment _HAlignment = HorzAlignment.Default;
        private VertAlignment _VAlignment = VertAlignment.Default;

        internal event EventHandler Changed;

        public HorzAlignment HAlignment
        {
            get { return _HAlignment; }
            set { _HAlignment = value; Changed?.Invoke(this, EventArgs.Empty); }
        }

        public VertAlignment VAlignment
        {
            get { return _VAlignment; }
            set { _VAlignment = value; Changed?.Invoke(this, EventArgs.Empty); }
        }

        /// <summary>The alignment as a WinForms content alignment (Default and Near are the left side).</summary>
        internal System.Windows.Forms.DataGridViewContentAlignment ToContentAlignment()
        {
            int _Col = HAlignment == HorzAlignment.Center ? 1 : HAlignment == HorzAlignment.Far ? 2 : 0;
            int _Row = VAlignment == VertAlignment.Top ? 0 : VAlignment == VertAlignment.Bottom ? 2 : 1;
            return (System.Windows.Forms.DataGridViewContentAlignment)(1 << (_Row * 4 + _Col));
        }
    }

    /// <summary>Font, colours and text alignment of one part of a control. Changed raises when a value is set.</summary>
    public class AppearanceObject
    {
        private Font _Font;
        private Color _BackColor;
        private Color _ForeColor;

        /// <summary>Raised when a font, colour or alignment is set.</summary>
        internal event EventHandler Changed;

        public AppearanceObject()
        {
            TextOptions.Changed += (sender, e) => OnChanged();
        }

        public AppearanceOptions Options { get; } = new AppearanceOptions();

        public TextOptions TextOptions { get; } = new TextOptions();

        public Font Font
        {
            get { return _Font ?? System.Windows.Forms.Control.DefaultFont; }
            set { _Font = value; Options.UseFont = true; OnChanged(); }
        }

        public Color BackColor
        {
            get { return _BackColor; }
            set { _BackColor = value; Options.UseBackColor = true; OnChanged(); }
        }

        public Color ForeColor
        {
            get { return _ForeColor.IsEmpty ? SystemColors.ControlText : _ForeColor; }
            set { _ForeColor = value; OnChanged(); }
        }

        /// <summary>The font if one was set and is in use, else null.</summary>
        internal Font GetFontOrNull()
        {
            return _Font != null && Options.UseFont ? _Font : null;
        }

        protected void OnChanged()
        {
            Changed?.Invoke(this, EventArgs.Empty);
        }
    }

    public class AppearanceObjectEx : AppearanceObject
    {
    }

    /// <summary>How a value is shown: FormatString applied as a .NET format string when FormatType is not None.</summary>
    public class FormatInfo
    {
        public FormatType FormatType { get; set; } = FormatType.None;

        public string FormatString { get; set; } = "";

        /// <summary>The value as text under this format.</summary>
        internal string GetDisplayText(object pValue)
        {
            if (pValue == null || pValue == DBNull.Value)
            {
                return "";
            }
            if (FormatType != FormatType.None && !string.IsNullOrEmpty(FormatString) && pValue is IFormattable)
            {
                string _Format = FormatString.Contains("{") ? FormatString : "{0:" + FormatString + "}";
                return string.Format(_Format, pValue);
            }
            return pValue.ToString();
        }
    }
}
