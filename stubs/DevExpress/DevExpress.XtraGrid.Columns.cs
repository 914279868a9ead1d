// Stand-in for DevExpress (namespace DevExpress.XtraGrid.Columns): the grid's columns.
// Written from the program's calls only.
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Views.Grid;

namespace DevExpress.XtraGrid.Columns
{
    /// <summary>
    /// One column of a GridView: the field it shows, its caption, place, width, format and editor.
    /// A new column is hidden until Visible or VisibleIndex is set.
    /// </summary>
    public class GridColumn : Component
    {
        private string _Caption;
        private string _FieldName = "";
        private int _Width = 75;
        private int _MinWidth = 20;
        private int _VisibleIndex = -1;
        private RepositoryItem _ColumnEdit;
        private GridColumnSummaryItem _NoSummary;

        internal GridView View;
        internal DataGridViewColumn SurfaceColumn;
        internal bool IsGrouped;

        public GridColumn()
        {
            OptionsColumn = new OptionsColumn(this);
            Summary = new GridColumnSummaryItemCollection(this);
            DisplayFormat = new FormatInfo();
            AppearanceCell = new AppearanceObjectEx();
            AppearanceHeader = new AppearanceObjectEx();
            AppearanceHeader.Changed += (sender, e) => Refresh();
        }

        public string Name { get; set; }

        public object Tag { get; set; }

        public OptionsColumn OptionsColumn { get; }

        public GridColumnSummaryItemCollection Summary { get; }

        public FormatInfo DisplayFormat { get; }

        public AppearanceObjectEx AppearanceCell { get; }

        public AppearanceObjectEx AppearanceHeader { get; }

        public string FieldNameSortGroup { get; set; }

        public int MaxWidth { get; set; }

        public string Caption
        {
            get { return _Caption ?? _FieldName; }
            set { _Caption = value; Refresh(); }
        }

        public string FieldName
        {
            get { return _FieldName; }
            set { _FieldName = value ?? ""; Rebuild(); }
        }

        public int Width
        {
            get { return _Width; }
            set { _Width = value; Refresh(); }
        }

        public int MinWidth
        {
            get { return _MinWidth; }
            set { _MinWidth = value; Refresh(); }
        }

        /// <summary>Place among the shown columns; -1 hides the column.</summary>
        public int VisibleIndex
        {
            get { return _VisibleIndex; }
            set { _VisibleIndex = value < 0 ? -1 : value; Rebuild(); }
        }

        public bool Visible
        {
            get { return _VisibleIndex >= 0; }
            set
            {
                if (value == Visible)
                {
                    return;
                }
                // A column made visible goes after the columns already shown (once it is in a view).
                _VisibleIndex = value ? NextVisibleIndex() : -1;
                Rebuild();
            }
        }

        internal int NextVisibleIndex()
        {
            int _Next = 0;
            if (View != null)
            {
                foreach (GridColumn _Column in View.Columns)
                {
                    if (_Column != this && _Column.Visible)
                    {
                        _Next = Math.Max(_Next, _Column.VisibleIndex + 1);
                    }
                }
            }
            return _Next;
        }

        /// <summary>Position in the view's Columns; setting it moves the column there.</summary>
        public int AbsoluteIndex
        {
            get { return View == null ? -1 : View.Columns.IndexOf(this); }
            set
            {
                if (View != null)
                {
                    View.Columns.MoveTo(this, value);
                }
            }
        }

        public RepositoryItem ColumnEdit
        {
            get { return _ColumnEdit; }
            set
            {
                if (_ColumnEdit != null)
                {
                    _ColumnEdit.PropertiesChanged -= OnEditorChanged;
                }
                _ColumnEdit = value;
                if (_ColumnEdit != null)
                {
                    _ColumnEdit.PropertiesChanged += OnEditorChanged;
                }
                Rebuild();
            }
        }

        /// <summary>The first footer summary, or one of type None when there is none.</summary>
        public GridColumnSummaryItem SummaryItem
        {
            get
            {
                if (Summary.Count > 0)
                {
                    return Summary[0];
                }
                if (_NoSummary == null)
                {
                    _NoSummary = new GridColumnSummaryItem(SummaryItemType.None, null, "");
                    _NoSummary.Column = this;
                }
                return _NoSummary;
            }
        }

        /// <summary>Groups the view's rows by this column.</summary>
        public void Group()
        {
            IsGrouped = true;
            Rebuild();
        }

        private void OnEditorChanged(object sender, EventArgs e)
        {
            Rebuild();
        }

        internal void Refresh()
        {
            if (View != null)
            {
                View.UpdateColumn(this);
            }
        }

        private void Rebuild()
        {
            if (View != null)
            {
                View.RebuildColumns();
            }
        }
    }

    public class GridColumnCollection : Collection<GridColumn>
    {
        private readonly GridView _View;

        internal GridColumnCollection(GridView pView)
        {
            _View = pView;
        }

        /// <summary>The column showing the field, or null.</summary>
        public GridColumn this[string pFieldName]
        {
            get { return ColumnByFieldName(pFieldName); }
        }

        public GridColumn ColumnByFieldName(string pFieldName)
        {
            foreach (GridColumn _Column in this)
            {
                if (string.Equals(_Column.FieldName, pFieldName, StringComparison.OrdinalIgnoreCase))
                {
                    return _Column;
                }
            }
            return null;
        }

        public void AddRange(GridColumn[] pColumns)
        {
            foreach (GridColumn _Column in pColumns)
            {
                Add(_Column);
            }
        }

        internal void MoveTo(GridColumn pColumn, int pIndex)
        {
            Items.Remove(pColumn);
            Items.Insert(Math.Max(0, Math.Min(pIndex, Items.Count)), pColumn);
            _View.RebuildColumns();
        }

        protected override void InsertItem(int index, GridColumn item)
        {
            item.View = _View;
            if (item.Visible)
            {
                item.VisibleIndex = item.NextVisibleIndex();
            }
            base.InsertItem(index, item);
            _View.RebuildColumns();
        }

        protected override void RemoveItem(int index)
        {
            this[index].View = null;
            base.RemoveItem(index);
            _View.RebuildColumns();
        }

        protected override void ClearItems()
        {
            foreach (GridColumn _Column in this)
            {
                _Column.View = null;
            }
            base.ClearItems();
            _View.RebuildColumns();
        }
    }

    public class OptionsColumn
    {
        private readonly GridColumn _Column;
        private bool _AllowEdit = true;
        private bool _AllowFocus = true;
        private bool _AllowSize = true;
        private bool _FixedWidth;
        private DefaultBoolean _AllowSort = DefaultBoolean.Default;

        internal OptionsColumn(GridColumn pColumn)
        {
            _Column = pColumn;
        }

        public bool AllowMove { get; set; } = true;

        public bool AllowEdit
        {
            get { return _AllowEdit; }
            set { _AllowEdit = value; _Column.Refresh(); }
        }

        /// <summary>False makes the column's cells not enterable in an editable view.</summary>
        public bool AllowFocus
        {
            get { return _AllowFocus; }
            set { _AllowFocus = value; _Column.Refresh(); }
        }

        public bool AllowSize
        {
            get { return _AllowSize; }
            set { _AllowSize = value; _Column.Refresh(); }
        }

        public bool FixedWidth
        {
            get { return _FixedWidth; }
            set { _FixedWidth = value; _Column.Refresh(); }
        }

        public DefaultBoolean AllowSort
        {
            get { return _AllowSort; }
            set { _AllowSort = value; _Column.Refresh(); }
        }
    }
}
