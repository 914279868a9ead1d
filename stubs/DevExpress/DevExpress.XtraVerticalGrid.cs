// Stand-in for DevExpress (DevExpress.XtraVerticalGrid and .Events): the property grid as the
// WinForms PropertyGrid, whose PropertyValueChanged is raised as CellValueChanged.
// Written from the program's calls only.
using System;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.Utils;

namespace DevExpress.XtraVerticalGrid.Events
{
    public class CellValueChangedEventArgs : EventArgs
    {
        public CellValueChangedEventArgs(object pValue)
        {
            Value = pValue;
        }

        public object Value { get; }
    }

    public delegate void CellValueChangedEventHandler(object sender, CellValueChangedEventArgs e);
}

namespace DevExpress.XtraVerticalGrid
{
    public class VGridAppearanceCollection
    {
        public AppearanceObject Category { get; } = new AppearanceObject();
        public AppearanceObject DisabledRecordValue { get; } = new AppearanceObject();
        public AppearanceObject DisabledRow { get; } = new AppearanceObject();
        public AppearanceObject Empty { get; } = new AppearanceObject();
        public AppearanceObject FocusedCell { get; } = new AppearanceObject();
        public AppearanceObject FocusedRecord { get; } = new AppearanceObject();
        public AppearanceObject FocusedRow { get; } = new AppearanceObject();
        public AppearanceObject HideSelectionRow { get; } = new AppearanceObject();
        public AppearanceObject ModifiedRecordValue { get; } = new AppearanceObject();
        public AppearanceObject ModifiedRow { get; } = new AppearanceObject();
        public AppearanceObject PressedRow { get; } = new AppearanceObject();
        public AppearanceObject ReadOnlyRecordValue { get; } = new AppearanceObject();
        public AppearanceObject ReadOnlyRow { get; } = new AppearanceObject();
        public AppearanceObject RecordValue { get; } = new AppearanceObject();
    }

    public class VGridOptionsBehavior
    {
        public bool ResizeRowHeaders { get; set; } = true;
        public bool ResizeRowValues { get; set; } = true;
    }

    /// <summary>Edits SelectedObject (or SelectedObjects together). The grid's font follows
    /// Appearance.RecordValue. Its own help pane stays hidden while a PropertyDescriptionControl
    /// shows the descriptions.</summary>
    public class PropertyGridControl : PropertyGrid, ISupportInitialize
    {
        public PropertyGridControl()
        {
            ToolbarVisible = false;
            Appearance.RecordValue.Changed += (sender, e) => Font = Appearance.RecordValue.Font;
            PropertyValueChanged += (sender, e) => CellValueChanged?.Invoke(this, new Events.CellValueChangedEventArgs(e.ChangedItem.Value));
        }

        public VGridAppearanceCollection Appearance { get; } = new VGridAppearanceCollection();
        public VGridOptionsBehavior OptionsBehavior { get; } = new VGridOptionsBehavior();

        /// <summary>Rows are always made from the object's browsable properties.</summary>
        public bool AutoGenerateRows { get; set; } = true;

        public event Events.CellValueChangedEventHandler CellValueChanged;

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }
    }

    /// <summary>Shows the description of the property selected in its PropertyGrid.</summary>
    public class PropertyDescriptionControl : Label
    {
        private PropertyGridControl _Grid;

        public PropertyGridControl PropertyGrid
        {
            get { return _Grid; }
            set
            {
                if (_Grid != null)
                    _Grid.SelectedGridItemChanged -= OnSelectedItemChanged;
                _Grid = value;
                if (_Grid != null)
                {
                    _Grid.HelpVisible = false;
                    _Grid.SelectedGridItemChanged += OnSelectedItemChanged;
                }
            }
        }

        private void OnSelectedItemChanged(object sender, SelectedGridItemChangedEventArgs e)
        {
            GridItem _Item = e.NewSelection;
            Text = _Item == null || _Item.PropertyDescriptor == null ? "" : _Item.Label + "\r\n" + _Item.PropertyDescriptor.Description;
        }
    }
}
