// Stand-in for DevExpress (namespaces DevExpress.XtraEditors.Repository, .Controls and .Mask): the
// editor settings objects (an editor's Properties, a grid column's ColumnEdit) and their helper
// types. Written from the program's calls only.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Mask;
using DevExpress.XtraGrid.Views.Grid;

namespace DevExpress.XtraEditors.Controls
{
    public enum ButtonPredefines
    {
        Combo
    }

    public enum FilterButtonShowMode
    {
        Default,
        SmartTag
    }

    public enum PictureSizeMode
    {
        Clip,
        Zoom
    }

    public enum TextEditStyles
    {
        Standard
    }

    /// <summary>A button at the side of an editor; the stand-in editors show their own.</summary>
    public class EditorButton
    {
        public EditorButton(ButtonPredefines pKind)
        {
        }
    }

    public class EditorButtonCollection
    {
        private readonly List<EditorButton> _Buttons = new List<EditorButton>();

        public void AddRange(EditorButton[] pButtons)
        {
            _Buttons.AddRange(pButtons);
        }
    }

    public class CloseUpEventArgs : EventArgs
    {
    }

    public delegate void CloseUpEventHandler(object sender, CloseUpEventArgs e);

    public class ClosedEventArgs : EventArgs
    {
        public ClosedEventArgs(PopupCloseMode pCloseMode)
        {
            CloseMode = pCloseMode;
        }

        /// <summary>Normal when a value was picked, Cancel when the drop-down was left.</summary>
        public PopupCloseMode CloseMode { get; }
    }

    public delegate void ClosedEventHandler(object sender, ClosedEventArgs e);
}

namespace DevExpress.XtraEditors.Mask
{
    public class MaskProperties
    {
        private string _EditMask = "";

        internal event EventHandler Changed;

        /// <summary>The edit pattern, used by the date and time editors as their custom format.</summary>
        public string EditMask
        {
            get { return _EditMask; }
            set { _EditMask = value ?? ""; Changed?.Invoke(this, EventArgs.Empty); }
        }
    }
}

namespace DevExpress.XtraEditors.Repository
{
    /// <summary>The settings of an editor; PropertiesChanged tells the editor or grid column using it.</summary>
    public class RepositoryItem : Component, ISupportInitialize
    {
        internal event EventHandler PropertiesChanged;

        public string Name { get; set; }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
            OnPropertiesChanged();
        }

        internal void OnPropertiesChanged()
        {
            PropertiesChanged?.Invoke(this, EventArgs.Empty);
        }
    }

    /// <summary>Settings shared by the editors with buttons, a mask and formats.</summary>
    public class RepositoryItemButtonEdit : RepositoryItem
    {
        public RepositoryItemButtonEdit()
        {
            Appearance.Changed += (sender, e) => OnPropertiesChanged();
            Mask.Changed += (sender, e) => OnPropertiesChanged();
        }

        public bool AutoHeight { get; set; } = true;

        public AppearanceObject Appearance { get; } = new AppearanceObject();

        public EditorButtonCollection Buttons { get; } = new EditorButtonCollection();

        public MaskProperties Mask { get; } = new MaskProperties();

        public FormatInfo DisplayFormat { get; } = new FormatInfo();

        public FormatInfo EditFormat { get; } = new FormatInfo();
    }

    /// <summary>A numeric editor for a grid column; the cell shows its DisplayFormat.</summary>
    public class RepositoryItemCalcEdit : RepositoryItemButtonEdit
    {
    }

    public class RepositoryItemTimeEdit : RepositoryItemButtonEdit
    {
    }

    public class RepositoryItemDateEdit : RepositoryItemButtonEdit
    {
        private RepositoryItemTimeEdit _CalendarTimeProperties;

        /// <summary>Settings of the time part of the drop-down calendar.</summary>
        public RepositoryItemTimeEdit CalendarTimeProperties
        {
            get { return _CalendarTimeProperties ?? (_CalendarTimeProperties = new RepositoryItemTimeEdit()); }
        }
    }

    public class RepositoryItemColorPickEdit : RepositoryItemButtonEdit
    {
    }

    /// <summary>A picture cell fed with image bytes; an empty cell shows NullText.</summary>
    public class RepositoryItemPictureEdit : RepositoryItem
    {
        public string NullText { get; set; } = "";

        public PictureSizeMode SizeMode { get; set; } = PictureSizeMode.Clip;
    }

    /// <summary>
    /// A drop-down of the rows of DataSource for a grid cell: the cell keeps the row's ValueMember
    /// and shows its DisplayMember. View holds the drop-down's columns.
    /// </summary>
    public class RepositoryItemGridLookUpEdit : RepositoryItemButtonEdit
    {
        private object _DataSource;
        private string _DisplayMember = "";
        private string _ValueMember = "";

        public event CloseUpEventHandler CloseUp;
        public event ClosedEventHandler Closed;
        public event EventHandler EditValueChanged;

        public GridView View { get; set; } = new GridView();

        public bool ImmediatePopup { get; set; }

        public string NullText { get; set; } = "";

        public PopupFilterMode PopupFilterMode { get; set; } = PopupFilterMode.Default;

        public Size PopupFormSize { get; set; }

        public TextEditStyles TextEditStyle { get; set; } = TextEditStyles.Standard;

        public object DataSource
        {
            get { return _DataSource; }
            set { _DataSource = value; OnPropertiesChanged(); }
        }

        public string DisplayMember
        {
            get { return _DisplayMember; }
            set { _DisplayMember = value ?? ""; OnPropertiesChanged(); }
        }

        public string ValueMember
        {
            get { return _ValueMember; }
            set { _ValueMember = value ?? ""; OnPropertiesChanged(); }
        }

        internal void OnEditValueChanged()
        {
            EditValueChanged?.Invoke(this, EventArgs.Empty);
        }

        internal void OnClosed(PopupCloseMode pCloseMode)
        {
            CloseUp?.Invoke(this, new CloseUpEventArgs());
            Closed?.Invoke(this, new ClosedEventArgs(pCloseMode));
        }
    }

    /// <summary>The editors a grid knows of (designer bookkeeping).</summary>
    public class RepositoryItemCollection
    {
        private readonly List<RepositoryItem> _Items = new List<RepositoryItem>();

        public void AddRange(RepositoryItem[] pItems)
        {
            _Items.AddRange(pItems);
        }
    }
}
