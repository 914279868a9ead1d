// Stand-in for DevExpress (namespace DevExpress.XtraGrid): the grid control, hosting a WinForms
// DataGridView that its GridView drives, and the summary items. Written from the program's calls only.
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Data;
using DevExpress.LookAndFeel;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;

namespace DevExpress.XtraGrid
{
    /// <summary>
    /// A grid: a caption bar, the rows (a DataGridView) and a footer strip for the column totals.
    /// What is shown and how is set through the GridView in MainView.
    /// </summary>
    public class GridControl : UserControl, ISupportInitialize
    {
        private object _DataSource;
        private BaseView _MainView;
        private int _UpdateCount;

        internal readonly GridSurface Surface;
        internal readonly Label CaptionBar;
        internal readonly GridFooter Footer;

        public event KeyEventHandler EditorKeyDown;

        public GridControl()
        {
            Surface = new GridSurface();
            Surface.Dock = DockStyle.Fill;
            Surface.AutoGenerateColumns = false;
            Surface.AllowUserToAddRows = false;
            Surface.AllowUserToDeleteRows = false;
            Surface.AllowUserToResizeRows = false;
            Surface.BackgroundColor = SystemColors.Window;
            // The header height follows the header font (GridView.ApplyAppearance); Mono's auto size
            // leaves Chinese captions taller than the header, and then draws none.
            Surface.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            Surface.RowHeadersWidth = 24;
            Surface.MultiSelect = false;
            // A value missing from a lookup list shows empty instead of raising an error box.
            Surface.DataError += (sender, e) => e.ThrowException = false;

            Footer = new GridFooter(this);
            Footer.Dock = DockStyle.Bottom;
            Footer.Visible = false;

            CaptionBar = new Label();
            CaptionBar.Dock = DockStyle.Top;
            CaptionBar.AutoSize = false;
            CaptionBar.TextAlign = ContentAlignment.MiddleCenter;
            CaptionBar.BorderStyle = BorderStyle.FixedSingle;
            CaptionBar.Visible = false;

            Controls.Add(Surface);
            Controls.Add(Footer);
            Controls.Add(CaptionBar);

            LookAndFeel = new UserLookAndFeel();
            RepositoryItems = new RepositoryItemCollection();
            ViewCollection = new ViewRepositoryCollection();
        }

        public UserLookAndFeel LookAndFeel { get; }

        public RepositoryItemCollection RepositoryItems { get; }

        public ViewRepositoryCollection ViewCollection { get; }

        /// <summary>The view that shows the data; the same object is returned as was set.</summary>
        public BaseView MainView
        {
            get { return _MainView; }
            set
            {
                if (_MainView == value)
                {
                    return;
                }
                GridView _Old = _MainView as GridView;
                _MainView = value;
                if (_Old != null)
                {
                    _Old.Detach(this);
                }
                GridView _New = value as GridView;
                if (_New != null)
                {
                    _New.Attach(this);
                }
            }
        }

        /// <summary>A DataView, a DataTable or any list; the rows follow its order.</summary>
        public object DataSource
        {
            get { return _DataSource; }
            set
            {
                _DataSource = value;
                GridView _View = _MainView as GridView;
                if (_View != null)
                {
                    _View.OnDataSourceChanging();
                }
                Surface.DataSource = value;
                if (_View != null)
                {
                    _View.OnDataSourceChanged();
                }
            }
        }

        internal bool IsUpdateLocked
        {
            get { return _UpdateCount > 0; }
        }

        public void BeginUpdate()
        {
            _UpdateCount++;
        }

        public void EndUpdate()
        {
            if (_UpdateCount > 0)
            {
                _UpdateCount--;
            }
            if (_UpdateCount == 0 && _MainView is GridView)
            {
                ((GridView)_MainView).RebuildColumns();
            }
        }

        public void BeginInit()
        {
            BeginUpdate();
        }

        public void EndInit()
        {
            EndUpdate();
        }

        /// <summary>Focusing the grid focuses its rows.</summary>
        protected override void OnGotFocus(EventArgs e)
        {
            base.OnGotFocus(e);
            Surface.Focus();
        }

        internal void OnEditorKeyDown(KeyEventArgs e)
        {
            EditorKeyDown?.Invoke(this, e);
        }
    }

    /// <summary>The DataGridView inside a GridControl; Enter can move to the next column.</summary>
    internal class GridSurface : DataGridView
    {
        internal GridView View;

        protected override bool ProcessDialogKey(Keys keyData)
        {
            if (keyData == Keys.Enter && View != null && View.MoveNextColumnOnEnter())
            {
                return true;
            }
            return base.ProcessDialogKey(keyData);
        }

        protected override bool ProcessDataGridViewKey(KeyEventArgs e)
        {
            if (e.KeyData == Keys.Enter && View != null && View.MoveNextColumnOnEnter())
            {
                return true;
            }
            return base.ProcessDataGridViewKey(e);
        }
    }

    /// <summary>The strip under the rows that shows each column's total under that column.</summary>
    internal class GridFooter : Control
    {
        private readonly GridControl _Grid;

        public GridFooter(GridControl pGrid)
        {
            _Grid = pGrid;
            DoubleBuffered = true;
            Height = 26;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            GridView _View = _Grid.MainView as GridView;
            if (_View != null)
            {
                _View.PaintFooter(e.Graphics, ClientRectangle, Font);
            }
        }
    }

    public class GridSummaryItem
    {
        public GridSummaryItem(SummaryItemType pType, string pFieldName, string pFormat)
        {
            SummaryType = pType;
            FieldName = pFieldName;
            DisplayFormat = pFormat;
        }

        public SummaryItemType SummaryType { get; set; }

        /// <summary>
        /// FieldName and DisplayFormat are internal fields in this stub, set only through the
        /// constructor, whereas in DevExpress they are public properties that can be read and
        /// changed after the item is created.
        /// </summary>
        internal string FieldName;

        internal string DisplayFormat;

        internal string GetDisplayText(object pValue)
        {
            if (pValue == null)
            {
                return "";
            }
            if (string.IsNullOrEmpty(DisplayFormat))
            {
                return pValue.ToString();
            }
            return string.Format(DisplayFormat.Contains("{") ? DisplayFormat : "{0:" + DisplayFormat + "}", pValue);
        }
    }

    /// <summary>A footer total of a column, computed over the rows the grid shows.</summary>
    public class GridColumnSummaryItem : GridSummaryItem
    {
        internal GridColumn Column;

        public GridColumnSummaryItem(SummaryItemType pType, string pFieldName, string pFormat) : base(pType, pFieldName, pFormat)
        {
        }

        public object SummaryValue
        {
            get
            {
                GridView _View = Column == null ? null : Column.View;
                return _View == null ? null : _View.ComputeSummary(this, Column, 0, int.MaxValue);
            }
        }
    }

    public class GridColumnSummaryItemCollection : Collection<GridColumnSummaryItem>
    {
        private readonly GridColumn _Column;

        internal GridColumnSummaryItemCollection(GridColumn pColumn)
        {
            _Column = pColumn;
        }

        public GridColumnSummaryItem Add(SummaryItemType pType, string pFieldName, string pFormat)
        {
            GridColumnSummaryItem _Item = new GridColumnSummaryItem(pType, pFieldName, pFormat);
            Add(_Item);
            return _Item;
        }

        public void AddRange(GridSummaryItem[] pItems)
        {
            foreach (GridSummaryItem _Item in pItems)
            {
                GridColumnSummaryItem _ColumnItem = _Item as GridColumnSummaryItem;
                if (_ColumnItem != null)
                {
                    Add(_ColumnItem);
                }
            }
        }

        protected override void InsertItem(int index, GridColumnSummaryItem item)
        {
            item.Column = _Column;
            base.InsertItem(index, item);
        }
    }

    /// <summary>A subtotal under each group, shown under the column ShowInColumn.</summary>
    public class GridGroupSummaryItem : GridSummaryItem
    {
        /// <summary>
        /// In this stub the column that shows a group subtotal is an internal field set only by the
        /// constructor, whereas DevExpress exposes it as the public ShowInGroupColumnFooter
        /// property.
        /// </summary>
        internal GridColumn ShowInColumn;

        public GridGroupSummaryItem(SummaryItemType pType, string pFieldName, GridColumn pShowInColumn, string pFormat) : base(pType, pFieldName, pFormat)
        {
            ShowInColumn = pShowInColumn;
        }
    }

    public class GridGroupSummaryItemCollection : Collection<GridGroupSummaryItem>
    {
        public GridGroupSummaryItem Add(SummaryItemType pType, string pFieldName, GridColumn pShowInColumn, string pFormat)
        {
            GridGroupSummaryItem _Item = new GridGroupSummaryItem(pType, pFieldName, pShowInColumn, pFormat);
            Add(_Item);
            return _Item;
        }
    }
}
