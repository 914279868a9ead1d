// Stand-in for DevExpress (namespace DevExpress.XtraGrid.Views.Grid): the grid view, which drives
// the DataGridView of its GridControl (columns, row handles, events, footer totals, grouping,
// editing, export to Excel through ClosedXML, print preview). Written from the program's calls only.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using ClosedXML.Excel;
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraPrinting;

namespace DevExpress.XtraGrid.Views.Grid
{
    public enum DrawFocusRectStyle
    {
        CellFocus,
        RowFocus,
        RowFullFocus
    }

    public enum GroupFooterShowMode
    {
        VisibleIfExpanded,
        VisibleAlways
    }

    /// <summary>
    /// Unlike DevExpress, this enum has no Top position. Any value other than None puts the blank
    /// row at the bottom, as the last row of the bound table.
    /// </summary>
    public enum NewItemRowPosition
    {
        None,
        Bottom
    }

    public class GridOptionsBehavior
    {
        internal Action Changed;
        private bool _Editable = true;
        private DefaultBoolean _AllowAddRows = DefaultBoolean.Default;
        private DefaultBoolean _AllowDeleteRows = DefaultBoolean.Default;

        public bool Editable
        {
            get { return _Editable; }
            set { _Editable = value; Changed?.Invoke(); }
        }

        public DefaultBoolean AllowAddRows
        {
            get { return _AllowAddRows; }
            set { _AllowAddRows = value; Changed?.Invoke(); }
        }

        public DefaultBoolean AllowDeleteRows
        {
            get { return _AllowDeleteRows; }
            set { _AllowDeleteRows = value; Changed?.Invoke(); }
        }
    }

    public class GridOptionsCustomization
    {
        internal Action Changed;
        private bool _AllowSort = true;
        private bool _AllowColumnMoving = true;

        /// <summary>
        /// AllowFilter, AllowGroup and AllowQuickHideColumns are stored here but the view never
        /// reads them. In DevExpress they govern header filtering, grouping by dragging a header
        /// and hiding columns by dragging.
        /// </summary>
        public bool AllowFilter { get; set; } = true;

        public bool AllowGroup { get; set; } = true;

        public bool AllowQuickHideColumns { get; set; } = true;

        public bool AllowSort
        {
            get { return _AllowSort; }
            set { _AllowSort = value; Changed?.Invoke(); }
        }

        public bool AllowColumnMoving
        {
            get { return _AllowColumnMoving; }
            set { _AllowColumnMoving = value; Changed?.Invoke(); }
        }
    }

    /// <summary>Menu settings; the stand-in shows no menus.</summary>
    public class GridOptionsMenu
    {
        public bool EnableColumnMenu { get; set; } = true;

        public bool EnableFooterMenu { get; set; } = true;

        public bool EnableGroupPanelMenu { get; set; } = true;

        public DefaultBoolean ShowAddNewSummaryItem { get; set; } = DefaultBoolean.Default;

        public bool ShowAutoFilterRowItem { get; set; } = true;

        public bool ShowDateTimeGroupIntervalItems { get; set; } = true;

        public bool ShowGroupSortSummaryItems { get; set; } = true;

        public bool ShowSplitItem { get; set; } = true;
    }

    public class GridOptionsNavigation
    {
        /// <summary>Enter moves to the next enterable cell of an editable view.</summary>
        public bool EnterMoveNextColumn { get; set; }
    }

    /// <summary>
    /// Neither setting is read by the view. In this stub, focused cells and rows take the
    /// DataGridView's own selection colours, unlike DevExpress, where these options switch the
    /// focused-row and focused-cell appearances.
    /// </summary>
    public class GridOptionsSelection
    {
        public bool EnableAppearanceFocusedCell { get; set; } = true;

        public bool EnableAppearanceFocusedRow { get; set; } = true;
    }

    public class GridOptionsView
    {
        internal Action Changed;
        private bool _ColumnAutoWidth = true;
        private NewItemRowPosition _NewItemRowPosition = NewItemRowPosition.None;
        private bool _ShowFooter;
        private bool _ShowIndicator = true;
        private bool _ShowViewCaption;

        /// <summary>
        /// The view never reads GroupFooterShowMode, so every group's last row gets its subtotal
        /// band whatever this holds. The enum also lacks the Hidden value that DevExpress has.
        /// </summary>
        public GroupFooterShowMode GroupFooterShowMode { get; set; } = GroupFooterShowMode.VisibleIfExpanded;

        /// <summary>
        /// HeaderFilterButtonShowMode, ShowFilterPanelMode and ShowGroupPanel are only stored. This
        /// stub draws no header filter buttons, filter panel or group panel, all of which
        /// DevExpress shows by these settings.
        /// </summary>
        public FilterButtonShowMode HeaderFilterButtonShowMode { get; set; } = FilterButtonShowMode.Default;

        public ShowFilterPanelMode ShowFilterPanelMode { get; set; } = ShowFilterPanelMode.Default;

        public bool ShowGroupPanel { get; set; } = true;

        /// <summary>True fits the columns to the grid's width; fixed-width columns keep theirs.</summary>
        public bool ColumnAutoWidth
        {
            get { return _ColumnAutoWidth; }
            set { _ColumnAutoWidth = value; Changed?.Invoke(); }
        }

        public NewItemRowPosition NewItemRowPosition
        {
            get { return _NewItemRowPosition; }
            set { _NewItemRowPosition = value; Changed?.Invoke(); }
        }

        public bool ShowFooter
        {
            get { return _ShowFooter; }
            set { _ShowFooter = value; Changed?.Invoke(); }
        }

        public bool ShowIndicator
        {
            get { return _ShowIndicator; }
            set { _ShowIndicator = value; Changed?.Invoke(); }
        }

        public bool ShowViewCaption
        {
            get { return _ShowViewCaption; }
            set { _ShowViewCaption = value; Changed?.Invoke(); }
        }
    }

    /// <summary>Fonts of the parts of a grid view; Row, HeaderPanel, ViewCaption, FooterPanel and GroupFooter are used.</summary>
    public class GridViewAppearances
    {
        internal GridViewAppearances(Action pChanged)
        {
            foreach (AppearanceObject _Appearance in new[] { HeaderPanel, Row, ViewCaption, FooterPanel, GroupFooter })
            {
                _Appearance.Changed += (sender, e) => pChanged();
            }
        }

        public AppearanceObject HeaderPanel { get; } = new AppearanceObject();

        public AppearanceObject Row { get; } = new AppearanceObject();

        public AppearanceObject ViewCaption { get; } = new AppearanceObject();

        public AppearanceObject TopNewRow { get; } = new AppearanceObject();

        public AppearanceObject GroupRow { get; } = new AppearanceObject();

        public AppearanceObject GroupPanel { get; } = new AppearanceObject();

        public AppearanceObject GroupFooter { get; } = new AppearanceObject();

        public AppearanceObject GroupButton { get; } = new AppearanceObject();

        public AppearanceObject HideSelectionRow { get; } = new AppearanceObject();

        public AppearanceObject FooterPanel { get; } = new AppearanceObject();

        public AppearanceObject FocusedRow { get; } = new AppearanceObject();

        public AppearanceObject FocusedCell { get; } = new AppearanceObject();

        public AppearanceObject FilterPanel { get; } = new AppearanceObject();
    }

    public class RowCellClickEventArgs : MouseEventArgs
    {
        public RowCellClickEventArgs(MouseEventArgs pMouse, GridColumn pColumn) : base(pMouse.Button, pMouse.Clicks, pMouse.X, pMouse.Y, pMouse.Delta)
        {
            Column = pColumn;
        }

        public GridColumn Column { get; }
    }

    public delegate void RowCellClickEventHandler(object sender, RowCellClickEventArgs e);

    /// <summary>
    /// The table view of a grid. Row handles are the positions of the rows as shown (the order of
    /// the bound list); a handle of no row is negative. The events pass the view as sender.
    /// </summary>
    public class GridView : BaseView
    {
        private const int InvalidRowHandle = int.MinValue;

        private GridControl _GridControl;
        private GridControl _Host;
        private string _ViewCaption = "";
        private int _RowHeight = -1;
        private DrawFocusRectStyle _FocusRectStyle = DrawFocusRectStyle.CellFocus;
        private int _UpdateCount;
        private int _DataUpdateCount;
        private bool _RebuildPending;
        private bool _Rebuilding;
        private int _LastFocusedRow = -1;
        private int _LastFocusedColumn = -1;
        private bool _RowDirty;
        private Control _HookedEditor;
        private ComboBox _LookupBox;
        private RepositoryItemGridLookUpEdit _LookupItem;
        private bool _LookupPicked;
        private DataRow _NewItemRow;
        private Image _NullTextImage;
        private bool _InCellValueChanged;
        private readonly ConditionalWeakTable<byte[], Image> _Images = new ConditionalWeakTable<byte[], Image>();

        public event KeyEventHandler KeyDown;
        public event EventHandler DoubleClick;
        public event RowCellClickEventHandler RowCellClick;
        public event CellValueChangedEventHandler CellValueChanged;
        public event CellValueChangedEventHandler CellValueChanging;
        public event FocusedRowChangedEventHandler FocusedRowChanged;
        public event FocusedColumnChangedEventHandler FocusedColumnChanged;
        public event RowObjectEventHandler RowUpdated;

        public GridView()
        {
            Columns = new GridColumnCollection(this);
            GroupSummary = new GridGroupSummaryItemCollection();
            OptionsBehavior = new GridOptionsBehavior { Changed = ApplyOptions };
            OptionsCustomization = new GridOptionsCustomization { Changed = ApplyOptions };
            OptionsView = new GridOptionsView { Changed = ApplyOptions };
            OptionsMenu = new GridOptionsMenu();
            OptionsNavigation = new GridOptionsNavigation();
            OptionsSelection = new GridOptionsSelection();
            Appearance = new GridViewAppearances(ApplyAppearance);
        }

        public GridView(GridControl pGrid) : this()
        {
            _GridControl = pGrid;
        }

        public GridColumnCollection Columns { get; }

        public GridGroupSummaryItemCollection GroupSummary { get; }

        public GridOptionsBehavior OptionsBehavior { get; }

        public GridOptionsCustomization OptionsCustomization { get; }

        public GridOptionsMenu OptionsMenu { get; }

        public GridOptionsNavigation OptionsNavigation { get; }

        public GridOptionsSelection OptionsSelection { get; }

        public GridOptionsView OptionsView { get; }

        public GridViewAppearances Appearance { get; }

        /// <summary>The grid of this view; a grid with no view yet takes it as its MainView.</summary>
        public GridControl GridControl
        {
            get { return _GridControl; }
            set
            {
                _GridControl = value;
                if (value != null && value.MainView == null)
                {
                    value.MainView = this;
                }
            }
        }

        public DrawFocusRectStyle FocusRectStyle
        {
            get { return _FocusRectStyle; }
            set { _FocusRectStyle = value; ApplyOptions(); }
        }

        /// <summary>Text of the caption bar shown over the rows when OptionsView.ShowViewCaption is set.</summary>
        public string ViewCaption
        {
            get { return _ViewCaption; }
            set { _ViewCaption = value ?? ""; ApplyOptions(); }
        }

        public int RowHeight
        {
            get { return _RowHeight; }
            set { _RowHeight = value; ApplyAppearance(); }
        }

        private GridSurface Surface
        {
            get { return _Host == null ? null : _Host.Surface; }
        }

        /// <summary>The bound list (a DataTable gives its DefaultView); index = row handle.</summary>
        private IList List
        {
            get { return _Host == null || _Host.DataSource == null ? null : ListBindingHelper.GetList(_Host.DataSource) as IList; }
        }

        #region Rows

        public int FocusedRowHandle
        {
            get
            {
                GridSurface _Surface = Surface;
                if (_Surface == null || _Surface.CurrentCellAddress.Y < 0)
                {
                    return InvalidRowHandle;
                }
                return _Surface.CurrentCellAddress.Y;
            }
            set
            {
                GridSurface _Surface = Surface;
                if (_Surface == null || value < 0 || value >= _Surface.Rows.Count)
                {
                    return;
                }
                int _Column = _Surface.CurrentCellAddress.X;
                if (_Column < 0 || !_Surface.Columns[_Column].Visible)
                {
                    DataGridViewColumn _First = _Surface.Columns.GetFirstColumn(DataGridViewElementStates.Visible);
                    _Column = _First == null ? -1 : _First.Index;
                }
                if (_Column >= 0)
                {
                    _Surface.CurrentCell = _Surface.Rows[value].Cells[_Column];
                }
            }
        }

        /// <summary>Handle of the top row in view.</summary>
        public int TopRowIndex
        {
            // This stub has a getter only, unlike DevExpress, where setting TopRowIndex scrolls
            // the view. When no row is displayed, 0 is returned rather than a negative handle.
            get
            {
                GridSurface _Surface = Surface;
                return _Surface == null || _Surface.FirstDisplayedScrollingRowIndex < 0 ? 0 : _Surface.FirstDisplayedScrollingRowIndex;
            }
        }

        /// <summary>The row object (a DataRowView for a DataView or DataTable), or null.</summary>
        public object GetRow(int pRowHandle)
        {
            IList _List = List;
            return _List != null && pRowHandle >= 0 && pRowHandle < _List.Count ? _List[pRowHandle] : null;
        }

        /// <summary>The DataRow behind the row, or null for no row, the new-item row or a row not yet added to its table.</summary>
        public DataRow GetDataRow(int pRowHandle)
        {
            DataRowView _View = GetRow(pRowHandle) as DataRowView;
            return _View == null || _View.Row == _NewItemRow || _View.Row.RowState == DataRowState.Detached ? null : _View.Row;
        }

        public DataRow GetFocusedDataRow()
        {
            return GetDataRow(FocusedRowHandle);
        }

        /// <summary>The handle of the row at the given index of the bound list.</summary>
        public int GetRowHandle(int pDataSourceIndex)
        {
            // An in-range index comes back unchanged as the handle. DevExpress instead maps a data
            // source index through its own sorting and grouping to a visible handle and gives
            // group rows negative handles. Here the bound DataView's order is the shown order, and
            // there are no group rows.
            IList _List = List;
            return _List != null && pDataSourceIndex >= 0 && pDataSourceIndex < _List.Count ? pDataSourceIndex : InvalidRowHandle;
        }

        /// <summary>True for the blank new-item row at the bottom of an editable view.</summary>
        public bool IsNewItemRow(int pRowHandle)
        {
            DataRowView _View = GetRow(pRowHandle) as DataRowView;
            return _View != null && _NewItemRow != null && _View.Row == _NewItemRow;
        }

        private bool HasNewItemRow
        {
            get
            {
                return OptionsBehavior.Editable && OptionsView.NewItemRowPosition != NewItemRowPosition.None
                    && OptionsBehavior.AllowAddRows != DefaultBoolean.False;
            }
        }

        /// <summary>
        /// Keeps one blank row at the bottom of an editable view's table as its new-item row; once
        /// a value is entered in it, it is an ordinary row and a new blank row follows. Blank rows
        /// hold no values. (The DataGridView's own new row is not used: under Mono it adds rows twice.)
        /// </summary>
        private void EnsureNewItemRow()
        {
            DataView _View = List as DataView;
            if (!HasNewItemRow || _View == null || _Rebuilding)
            {
                return;
            }
            if (_NewItemRow != null && _NewItemRow.Table == _View.Table && _NewItemRow.RowState != DataRowState.Detached)
            {
                return;
            }
            // Unlike DevExpress, whose new-item row is a separate handle outside the data, this
            // adds a real blank DataRow to the bound DataTable. The table therefore holds one
            // extra row in the Added state while the new-item row is shown.
            _NewItemRow = _View.Table.NewRow();
            _View.Table.Rows.Add(_NewItemRow);
        }

        public void SelectRow(int pRowHandle)
        {
            GridSurface _Surface = Surface;
            if (_Surface != null && pRowHandle >= 0 && pRowHandle < _Surface.Rows.Count)
            {
                _Surface.Rows[pRowHandle].Selected = true;
            }
        }

        /// <summary>Ends the cell edit and posts the focused row to its data source.</summary>
        public bool UpdateCurrentRow()
        {
            GridSurface _Surface = Surface;
            if (_Surface == null)
            {
                return true;
            }
            // Within CellValueChanged the cell's value is already posted; ending the edit again
            // there would post it again (and raise CellValueChanged again under Mono).
            bool _Done = _InCellValueChanged || _Surface.EndEdit();
            if (_Host.DataSource != null && _Surface.BindingContext != null)
            {
                CurrencyManager _Manager = _Surface.BindingContext[_Host.DataSource] as CurrencyManager;
                if (_Manager != null && _Manager.Count > 0)
                {
                    _Manager.EndCurrentEdit();
                }
            }
            RaiseRowUpdated(FocusedRowHandle);
            return _Done;
        }

        private void RaiseRowUpdated(int pRowHandle)
        {
            if (_RowDirty)
            {
                _RowDirty = false;
                RowUpdated?.Invoke(this, new RowObjectEventArgs(pRowHandle));
            }
        }

        #endregion

        #region Updates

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
            if (_UpdateCount == 0 && _RebuildPending)
            {
                RebuildColumns();
            }
        }

        public void BeginDataUpdate()
        {
            _DataUpdateCount++;
        }

        public void EndDataUpdate()
        {
            if (_DataUpdateCount > 0)
            {
                _DataUpdateCount--;
            }
            if (_DataUpdateCount == 0 && _Host != null)
            {
                MarkGroupEnds();
                _Host.Surface.Invalidate();
                _Host.Footer.Invalidate();
            }
        }

        internal override void OnEndInit()
        {
            if (_RebuildPending)
            {
                RebuildColumns();
            }
        }

        /// <summary>Sizes the columns to their contents.</summary>
        public void BestFitColumns()
        {
            foreach (GridColumn _Column in Columns)
            {
                if (_Column.SurfaceColumn != null)
                {
                    _Column.Width = Math.Max(_Column.MinWidth, _Column.SurfaceColumn.GetPreferredWidth(DataGridViewAutoSizeColumnMode.AllCells, true));
                }
            }
        }

        /// <summary>Groups are always shown expanded.</summary>
        public void ExpandAllGroups()
        {
            if (Surface != null)
            {
                Surface.Invalidate();
            }
        }

        #endregion

        #region Binding to the grid

        internal void Attach(GridControl pGrid)
        {
            _Host = pGrid;
            _GridControl = pGrid;
            GridSurface _Surface = pGrid.Surface;
            _Surface.View = this;
            _Surface.CurrentCellChanged += OnCurrentCellChanged;
            _Surface.CellValueChanged += OnCellValueChanged;
            _Surface.CurrentCellDirtyStateChanged += OnCurrentCellDirtyStateChanged;
            _Surface.RowValidated += OnRowValidated;
            _Surface.KeyDown += OnSurfaceKeyDown;
            _Surface.DoubleClick += OnSurfaceDoubleClick;
            _Surface.CellMouseClick += OnCellMouseClick;
            _Surface.CellFormatting += OnCellFormatting;
            _Surface.CellBeginEdit += OnCellBeginEdit;
            _Surface.Scroll += OnSurfaceScroll;
            _Surface.RowPostPaint += OnRowPostPaint;
            _Surface.DataBindingComplete += OnDataBindingComplete;
            _Surface.EditingControlShowing += OnEditingControlShowing;
            _Surface.Paint += OnSurfacePaint;
            _LastFocusedRow = -1;
            _LastFocusedColumn = -1;
            RebuildColumns();
        }

        internal void Detach(GridControl pGrid)
        {
            GridSurface _Surface = pGrid.Surface;
            _Surface.CurrentCellChanged -= OnCurrentCellChanged;
            _Surface.CellValueChanged -= OnCellValueChanged;
            _Surface.CurrentCellDirtyStateChanged -= OnCurrentCellDirtyStateChanged;
            _Surface.RowValidated -= OnRowValidated;
            _Surface.KeyDown -= OnSurfaceKeyDown;
            _Surface.DoubleClick -= OnSurfaceDoubleClick;
            _Surface.CellMouseClick -= OnCellMouseClick;
            _Surface.CellFormatting -= OnCellFormatting;
            _Surface.CellBeginEdit -= OnCellBeginEdit;
            _Surface.Scroll -= OnSurfaceScroll;
            HideLookup(false);
            _Surface.RowPostPaint -= OnRowPostPaint;
            _Surface.DataBindingComplete -= OnDataBindingComplete;
            _Surface.EditingControlShowing -= OnEditingControlShowing;
            _Surface.Paint -= OnSurfacePaint;
            _Surface.View = null;
            _Surface.CurrentCell = null;
            _Surface.Columns.Clear();
            foreach (GridColumn _Column in Columns)
            {
                _Column.SurfaceColumn = null;
            }
            pGrid.Footer.Visible = false;
            pGrid.CaptionBar.Visible = false;
            _Host = null;
        }

        internal void OnDataSourceChanging()
        {
            _RowDirty = false;
            _NewItemRow = null;
        }

        internal void OnDataSourceChanged()
        {
            // Column kinds (check box, lookup value type) follow the new data's types.
            RebuildColumns();
        }

        /// <summary>Recreates the DataGridView columns from the visible GridColumns, in VisibleIndex order.</summary>
        internal void RebuildColumns()
        {
            GridSurface _Surface = Surface;
            if (_Surface == null || IsInitLocked || _UpdateCount > 0 || _Host.IsUpdateLocked)
            {
                _RebuildPending = true;
                return;
            }
            _RebuildPending = false;
            _Rebuilding = true;
            int _FocusedRow = _Surface.CurrentCellAddress.Y;
            try
            {
                _Surface.CurrentCell = null;
                _Surface.Columns.Clear();
                foreach (GridColumn _Column in Columns)
                {
                    _Column.SurfaceColumn = null;
                }
                List<GridColumn> _Shown = Columns.Where(_Column => _Column.Visible)
                    .OrderBy(_Column => _Column.VisibleIndex).ThenBy(_Column => Columns.IndexOf(_Column)).ToList();
                foreach (GridColumn _Column in _Shown)
                {
                    _Column.SurfaceColumn = CreateSurfaceColumn(_Column);
                    _Surface.Columns.Add(_Column.SurfaceColumn);
                }
                ApplyOptions();
                ApplyAppearance();
                ApplyGrouping();
                // The focused row stays focused.
                DataGridViewColumn _First = _Surface.Columns.GetFirstColumn(DataGridViewElementStates.Visible);
                if (_First != null && _FocusedRow >= 0 && _FocusedRow < _Surface.Rows.Count && _Surface.CurrentCellAddress.Y != _FocusedRow)
                {
                    _Surface.CurrentCell = _Surface.Rows[_FocusedRow].Cells[_First.Index];
                }
            }
            finally
            {
                _Rebuilding = false;
            }
            EnsureNewItemRow();
            CheckFocusChanged();
        }

        private Type FieldType(string pFieldName)
        {
            DataView _View = List as DataView;
            return _View != null && _View.Table.Columns.Contains(pFieldName) ? _View.Table.Columns[pFieldName].DataType : null;
        }

        private DataGridViewColumn CreateSurfaceColumn(GridColumn pColumn)
        {
            DataGridViewColumn _Result;
            RepositoryItemGridLookUpEdit _Lookup = pColumn.ColumnEdit as RepositoryItemGridLookUpEdit;
            RepositoryItemPictureEdit _Picture = pColumn.ColumnEdit as RepositoryItemPictureEdit;
            Type _Type = FieldType(pColumn.FieldName);
            if (_Picture != null)
            {
                DataGridViewImageColumn _Image = new DataGridViewImageColumn();
                _Image.ImageLayout = _Picture.SizeMode == PictureSizeMode.Zoom ? DataGridViewImageCellLayout.Zoom : DataGridViewImageCellLayout.Normal;
                _Image.DefaultCellStyle.NullValue = null;
                _Result = _Image;
            }
            else if (_Type == typeof(bool) && _Lookup == null)
            {
                _Result = new DataGridViewCheckBoxColumn();
            }
            else
            {
                _Result = new DataGridViewTextBoxColumn();
            }
            _Result.DataPropertyName = pColumn.FieldName;
            _Result.Name = string.IsNullOrEmpty(pColumn.Name) ? pColumn.FieldName : pColumn.Name;
            _Result.Tag = pColumn;
            return _Result;
        }

        /// <summary>
        /// Fills the drop-down with the lookup's rows. When the lookup's value column has another
        /// type than the grid's field (Int32 against Int64), the values are converted so that the
        /// picked value fits the field.
        /// </summary>
        private static void FillLookup(ComboBox pBox, RepositoryItemGridLookUpEdit pLookup, Type pFieldType)
        {
            DataView _View = ListBindingHelper.GetList(pLookup.DataSource) as DataView;
            if (_View != null && pFieldType != null && _View.Table.Columns.Contains(pLookup.ValueMember)
                && _View.Table.Columns[pLookup.ValueMember].DataType != pFieldType)
            {
                DataTable _Table = new DataTable();
                _Table.Columns.Add("value", pFieldType);
                _Table.Columns.Add("display", typeof(string));
                foreach (DataRowView _Row in _View)
                {
                    if (!(_Row[pLookup.ValueMember] is DBNull))
                    {
                        _Table.Rows.Add(Convert.ChangeType(_Row[pLookup.ValueMember], pFieldType), Convert.ToString(_Row[pLookup.DisplayMember]));
                    }
                }
                pBox.DataSource = _Table;
                pBox.DisplayMember = "display";
                pBox.ValueMember = "value";
            }
            else
            {
                pBox.DataSource = pLookup.DataSource;
                pBox.DisplayMember = pLookup.DisplayMember;
                pBox.ValueMember = pLookup.ValueMember;
            }
        }

        /// <summary>Applies a column's caption, width, editability, sorting and alignment to its DataGridView column.</summary>
        internal void UpdateColumn(GridColumn pColumn)
        {
            DataGridViewColumn _Target = pColumn.SurfaceColumn;
            GridSurface _Surface = Surface;
            if (_Target == null || _Surface == null)
            {
                return;
            }
            _Target.HeaderText = pColumn.Caption;
            _Target.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            _Target.MinimumWidth = Math.Max(2, pColumn.MinWidth);
            _Target.Width = Math.Max(_Target.MinimumWidth, pColumn.Width);
            if (OptionsView.ColumnAutoWidth && !pColumn.OptionsColumn.FixedWidth)
            {
                _Target.FillWeight = Math.Max(1, pColumn.Width);
                _Target.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            }
            _Target.Resizable = pColumn.OptionsColumn.AllowSize ? DataGridViewTriState.True : DataGridViewTriState.False;
            if (!_Surface.ReadOnly)
            {
                _Target.ReadOnly = !pColumn.OptionsColumn.AllowEdit || !pColumn.OptionsColumn.AllowFocus;
            }
            bool _Sortable = pColumn.OptionsColumn.AllowSort == DefaultBoolean.True
                || (pColumn.OptionsColumn.AllowSort == DefaultBoolean.Default && OptionsCustomization.AllowSort);
            _Target.SortMode = _Sortable ? DataGridViewColumnSortMode.Automatic : DataGridViewColumnSortMode.NotSortable;
            if (pColumn.AppearanceHeader.TextOptions.HAlignment != HorzAlignment.Default)
            {
                _Target.HeaderCell.Style.Alignment = pColumn.AppearanceHeader.TextOptions.ToContentAlignment();
            }
        }

        private void ApplyOptions()
        {
            GridSurface _Surface = Surface;
            if (_Surface == null)
            {
                return;
            }
            bool _Editable = OptionsBehavior.Editable;
            _Surface.ReadOnly = !_Editable;
            _Surface.AllowUserToAddRows = false;
            _Surface.AllowUserToDeleteRows = _Editable && OptionsBehavior.AllowDeleteRows != DefaultBoolean.False;
            _Surface.AllowUserToOrderColumns = OptionsCustomization.AllowColumnMoving;
            _Surface.SelectionMode = _Editable && _FocusRectStyle != DrawFocusRectStyle.RowFullFocus
                ? DataGridViewSelectionMode.CellSelect : DataGridViewSelectionMode.FullRowSelect;
            _Surface.RowHeadersVisible = OptionsView.ShowIndicator;
            _Host.Footer.Visible = OptionsView.ShowFooter;
            _Host.CaptionBar.Visible = OptionsView.ShowViewCaption;
            _Host.CaptionBar.Text = _ViewCaption;
            _Host.CaptionBar.Height = (_ViewCaption.Split('\n').Length) * _Host.CaptionBar.Font.Height + 8;
            foreach (GridColumn _Column in Columns)
            {
                UpdateColumn(_Column);
            }
            EnsureNewItemRow();
        }

        private void ApplyAppearance()
        {
            GridSurface _Surface = Surface;
            if (_Surface == null)
            {
                return;
            }
            Font _RowFont = Appearance.Row.GetFontOrNull();
            if (_RowFont != null)
            {
                _Surface.DefaultCellStyle.Font = _RowFont;
            }
            Font _HeaderFont = Appearance.HeaderPanel.GetFontOrNull();
            if (_HeaderFont != null)
            {
                _Surface.ColumnHeadersDefaultCellStyle.Font = _HeaderFont;
            }
            Font _CaptionFont = Appearance.ViewCaption.GetFontOrNull();
            if (_CaptionFont != null)
            {
                _Host.CaptionBar.Font = _CaptionFont;
            }
            Font _FooterFont = Appearance.FooterPanel.GetFontOrNull();
            if (_FooterFont != null)
            {
                _Host.Footer.Font = _FooterFont;
            }
            // Mono's DataGridView draws no text taller than its cell, so the header follows its
            // font as the rows do.
            _Surface.ColumnHeadersHeight = (_Surface.ColumnHeadersDefaultCellStyle.Font ?? _Surface.Font).Height + 8;
            _Host.Footer.Height = _Host.Footer.Font.Height + 10;
            _Host.CaptionBar.Height = (_ViewCaption.Split('\n').Length) * _Host.CaptionBar.Font.Height + 8;
            int _Height = _RowHeight > 0 ? _RowHeight : (_Surface.DefaultCellStyle.Font ?? _Surface.Font).Height + 8;
            if (_Surface.RowTemplate.Height != _Height)
            {
                _Surface.RowTemplate.Height = _Height;
                foreach (DataGridViewRow _Row in _Surface.Rows)
                {
                    _Row.Height = _Height + _Row.DividerHeight;
                }
            }
        }

        #endregion

        #region Grouping

        private GridColumn GroupColumn
        {
            // Only the first grouped column counts, and any further grouped columns are ignored.
            // DevExpress nests one group level per grouped column and draws collapsible group
            // rows, which this stub does not have.
            get { return Columns.FirstOrDefault(_Column => _Column.IsGrouped); }
        }

        /// <summary>Sorts the rows by the group column (or its FieldNameSortGroup) so that each group is together.</summary>
        private void ApplyGrouping()
        {
            GridColumn _Group = GroupColumn;
            DataView _View = List as DataView;
            if (_Group == null || _View == null)
            {
                return;
            }
            string _SortField = string.IsNullOrEmpty(_Group.FieldNameSortGroup) ? _Group.FieldName : _Group.FieldNameSortGroup;
            if (_View.Table.Columns.Contains(_SortField) && _View.Sort != _SortField)
            {
                // This sets the bound DataView's own Sort, replacing any sort it had, so grouping
                // changes the data source's view. DevExpress sorts rows inside the grid view
                // without altering the DataView.
                _View.Sort = _SortField;
            }
            MarkGroupEnds();
        }

        private object GroupKey(IList pList, GridColumn pGroup, int pIndex)
        {
            DataRowView _Row = pIndex >= 0 && pIndex < pList.Count ? pList[pIndex] as DataRowView : null;
            return _Row != null && _Row.Row.Table.Columns.Contains(pGroup.FieldName) ? _Row[pGroup.FieldName] : null;
        }

        /// <summary>Gives the last row of each group a band under it, where its subtotals are drawn.</summary>
        private void MarkGroupEnds()
        {
            GridColumn _Group = GroupColumn;
            GridSurface _Surface = Surface;
            IList _List = List;
            if (_Group == null || _Surface == null || _List == null)
            {
                return;
            }
            int _Height = _Surface.RowTemplate.Height;
            for (int i = 0; i < _Surface.Rows.Count && i < _List.Count; i++)
            {
                bool _Last = i == _List.Count - 1 || !Equals(GroupKey(_List, _Group, i), GroupKey(_List, _Group, i + 1));
                int _Divider = _Last ? _Height : 0;
                if (_Surface.Rows[i].DividerHeight != _Divider)
                {
                    _Surface.Rows[i].Height = _Height + _Divider;
                    _Surface.Rows[i].DividerHeight = _Divider;
                }
            }
        }

        private void OnRowPostPaint(object sender, DataGridViewRowPostPaintEventArgs e)
        {
            GridColumn _Group = GroupColumn;
            GridSurface _Surface = Surface;
            IList _List = List;
            if (_Group == null || _List == null || e.RowIndex >= _List.Count || _Surface.Rows[e.RowIndex].DividerHeight == 0)
            {
                return;
            }
            int _Divider = _Surface.Rows[e.RowIndex].DividerHeight;
            Rectangle _Band = new Rectangle(e.RowBounds.Left, e.RowBounds.Bottom - _Divider, e.RowBounds.Width, _Divider);
            e.Graphics.FillRectangle(SystemBrushes.Control, _Band);
            object _Key = GroupKey(_List, _Group, e.RowIndex);
            int _Start = e.RowIndex;
            while (_Start > 0 && Equals(GroupKey(_List, _Group, _Start - 1), _Key))
            {
                _Start--;
            }
            Font _Font = Appearance.GroupFooter.GetFontOrNull() ?? _Surface.Font;
            TextRenderer.DrawText(e.Graphics, Convert.ToString(_Key), _Font, _Band, SystemColors.ControlText,
                TextFormatFlags.Left | TextFormatFlags.VerticalCenter | TextFormatFlags.SingleLine);
            foreach (GridGroupSummaryItem _Item in GroupSummary)
            {
                GridColumn _Column = _Item.ShowInColumn ?? Columns[_Item.FieldName];
                if (_Column == null || _Column.SurfaceColumn == null)
                {
                    continue;
                }
                Rectangle _Cell = _Surface.GetColumnDisplayRectangle(_Column.SurfaceColumn.Index, false);
                if (_Cell.Width > 0)
                {
                    TextRenderer.DrawText(e.Graphics, _Item.GetDisplayText(ComputeSummary(_Item, _Column, _Start, e.RowIndex)), _Font,
                        new Rectangle(_Cell.X, _Band.Y, _Cell.Width - 2, _Band.Height), SystemColors.ControlText,
                        TextFormatFlags.Right | TextFormatFlags.VerticalCenter | TextFormatFlags.SingleLine);
                }
            }
        }

        #endregion

        #region Summaries

        /// <summary>The sum of the field over the rows pFrom..pTo (handles) of the bound list.</summary>
        internal object ComputeSummary(GridSummaryItem pItem, GridColumn pColumn, int pFrom, int pTo)
        {
            // Only Sum is computed here; Count, Average, Min, Max and Custom give null, whereas
            // DevExpress computes them. For example, handles 2..4 holding 10, DBNull and 5 give
            // 15m, because DBNull cells are skipped.
            if (pItem.SummaryType != SummaryItemType.Sum)
            {
                return null;
            }
            string _Field = string.IsNullOrEmpty(pItem.FieldName) ? pColumn.FieldName : pItem.FieldName;
            decimal _Total = 0;
            IList _List = List;
            if (_List == null)
            {
                return _Total;
            }
            for (int i = Math.Max(0, pFrom); i < _List.Count && i <= pTo; i++)
            {
                DataRowView _Row = _List[i] as DataRowView;
                if (_Row != null && _Row.Row.Table.Columns.Contains(_Field) && !(_Row[_Field] is DBNull))
                {
                    _Total += Convert.ToDecimal(_Row[_Field]);
                }
            }
            return _Total;
        }

        internal void PaintFooter(Graphics pGraphics, Rectangle pBounds, Font pFont)
        {
            GridSurface _Surface = Surface;
            pGraphics.FillRectangle(SystemBrushes.Control, pBounds);
            pGraphics.DrawLine(SystemPens.ControlDark, pBounds.Left, pBounds.Top, pBounds.Right, pBounds.Top);
            if (_Surface == null)
            {
                return;
            }
            foreach (GridColumn _Column in Columns)
            {
                if (_Column.SurfaceColumn == null || _Column.SummaryItem.SummaryType == SummaryItemType.None)
                {
                    continue;
                }
                Rectangle _Cell = _Surface.GetColumnDisplayRectangle(_Column.SurfaceColumn.Index, false);
                if (_Cell.Width > 0)
                {
                    TextRenderer.DrawText(pGraphics, _Column.SummaryItem.GetDisplayText(_Column.SummaryItem.SummaryValue), pFont,
                        new Rectangle(_Cell.X, pBounds.Top, _Cell.Width - 2, pBounds.Height), SystemColors.ControlText,
                        TextFormatFlags.Right | TextFormatFlags.VerticalCenter | TextFormatFlags.SingleLine | TextFormatFlags.EndEllipsis);
                }
            }
        }

        #endregion

        #region Events of the DataGridView

        private void CheckFocusChanged()
        {
            GridSurface _Surface = Surface;
            if (_Surface == null)
            {
                return;
            }
            Point _Cell = _Surface.CurrentCellAddress;
            if (_Cell.Y != _LastFocusedRow)
            {
                _LastFocusedRow = _Cell.Y;
                FocusedRowChanged?.Invoke(this, new FocusedRowChangedEventArgs());
            }
            if (_Cell.X != _LastFocusedColumn)
            {
                _LastFocusedColumn = _Cell.X;
                FocusedColumnChanged?.Invoke(this, new FocusedColumnChangedEventArgs());
            }
        }

        private GridColumn ColumnAt(int pIndex)
        {
            GridSurface _Surface = Surface;
            return _Surface != null && pIndex >= 0 && pIndex < _Surface.Columns.Count ? _Surface.Columns[pIndex].Tag as GridColumn : null;
        }

        private void OnCurrentCellChanged(object sender, EventArgs e)
        {
            if (!_Rebuilding)
            {
                CheckFocusChanged();
            }
        }

        private void OnCellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex < 0 || e.ColumnIndex < 0)
            {
                return;
            }
            _RowDirty = true;
            DataRowView _Row = GetRow(e.RowIndex) as DataRowView;
            if (_Row != null && _Row.Row == _NewItemRow)
            {
                _NewItemRow = null;
            }
            _InCellValueChanged = true;
            try
            {
                CellValueChanged?.Invoke(this, new CellValueChangedEventArgs(ColumnAt(e.ColumnIndex)));
            }
            finally
            {
                _InCellValueChanged = false;
            }
            _Host.Footer.Invalidate();
            if (_NewItemRow == null && HasNewItemRow)
            {
                // The next blank row is added once the DataGridView has finished with this change.
                if (_Host.IsHandleCreated)
                {
                    _Host.BeginInvoke(new Action(EnsureNewItemRow));
                }
                else
                {
                    EnsureNewItemRow();
                }
            }
        }

        /// <summary>A lookup or check box value is posted at once, as the drop-down closes or the box is ticked.</summary>
        private void OnCurrentCellDirtyStateChanged(object sender, EventArgs e)
        {
            GridSurface _Surface = Surface;
            if (!_Surface.IsCurrentCellDirty)
            {
                return;
            }
            GridColumn _Column = ColumnAt(_Surface.CurrentCellAddress.X);
            CellValueChanging?.Invoke(this, new CellValueChangedEventArgs(_Column));
            if (_Surface.CurrentCell is DataGridViewCheckBoxCell)
            {
                _Surface.CommitEdit(DataGridViewDataErrorContexts.Commit);
            }
        }

        private void OnRowValidated(object sender, DataGridViewCellEventArgs e)
        {
            RaiseRowUpdated(e.RowIndex);
        }

        private void OnSurfaceKeyDown(object sender, KeyEventArgs e)
        {
            KeyDown?.Invoke(this, e);
        }

        private void OnSurfaceDoubleClick(object sender, EventArgs e)
        {
            DoubleClick?.Invoke(this, e);
        }

        private void OnCellMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (e.RowIndex >= 0 && e.ColumnIndex >= 0)
            {
                RowCellClick?.Invoke(this, new RowCellClickEventArgs(e, ColumnAt(e.ColumnIndex)));
            }
        }

        private void OnDataBindingComplete(object sender, DataGridViewBindingCompleteEventArgs e)
        {
            MarkGroupEnds();
            _Host.Footer.Invalidate();
            if (!_Rebuilding)
            {
                CheckFocusChanged();
            }
        }

        private void OnSurfacePaint(object sender, PaintEventArgs e)
        {
            if (_Host.Footer.Visible)
            {
                _Host.Footer.Invalidate();
            }
        }

        /// <summary>Formats a cell by its column: display format, alignment, back colour, pictures from byte[].</summary>
        private void OnCellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            GridColumn _Column = ColumnAt(e.ColumnIndex);
            if (_Column == null || e.RowIndex < 0)
            {
                return;
            }
            if (_Column.AppearanceCell.TextOptions.HAlignment != HorzAlignment.Default)
            {
                e.CellStyle.Alignment = _Column.AppearanceCell.TextOptions.ToContentAlignment();
            }
            if (_Column.AppearanceCell.Options.UseBackColor)
            {
                e.CellStyle.BackColor = _Column.AppearanceCell.BackColor;
            }
            RepositoryItemPictureEdit _Picture = _Column.ColumnEdit as RepositoryItemPictureEdit;
            if (_Picture != null)
            {
                byte[] _Data = e.Value as byte[];
                e.Value = _Data != null ? _Images.GetValue(_Data, _Bytes => Image.FromStream(new MemoryStream(_Bytes))) : NullTextImage(_Picture, e.CellStyle.Font);
                e.FormattingApplied = true;
                return;
            }
            if (_Column.ColumnEdit is RepositoryItemGridLookUpEdit)
            {
                e.Value = CellText(e.Value, _Column);
                e.FormattingApplied = true;
                return;
            }
            if (e.Value is bool)
            {
                return;
            }
            if (_Column.DisplayFormat.FormatType != FormatType.None && !string.IsNullOrEmpty(_Column.DisplayFormat.FormatString)
                && e.Value != null && !(e.Value is DBNull))
            {
                e.Value = _Column.DisplayFormat.GetDisplayText(e.Value);
                e.FormattingApplied = true;
            }
        }

        /// <summary>What an empty picture cell shows: the editor's NullText.</summary>
        private Image NullTextImage(RepositoryItemPictureEdit pPicture, Font pFont)
        {
            if (_NullTextImage == null || (string)_NullTextImage.Tag != pPicture.NullText)
            {
                Font _Font = pFont ?? Control.DefaultFont;
                Size _Size = TextRenderer.MeasureText(pPicture.NullText, _Font);
                _NullTextImage = new Bitmap(Math.Max(1, _Size.Width + 8), Math.Max(1, _Size.Height + 8));
                _NullTextImage.Tag = pPicture.NullText;
                using (Graphics _Graphics = Graphics.FromImage(_NullTextImage))
                {
                    TextRenderer.DrawText(_Graphics, pPicture.NullText, _Font, new Point(4, 4), SystemColors.GrayText);
                }
            }
            return _NullTextImage;
        }

        private void OnEditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            if (_HookedEditor != null)
            {
                _HookedEditor.KeyDown -= OnEditorKeyDown;
            }
            _HookedEditor = e.Control;
            _HookedEditor.KeyDown += OnEditorKeyDown;
            // A number is edited as its plain value ("1250.5"), which parses back, not as shown ("1,250.50").
            GridColumn _Column = ColumnAt(Surface.CurrentCellAddress.X);
            TextBox _Box = e.Control as TextBox;
            if (_Box != null && _Column != null && _Column.DisplayFormat.FormatType == FormatType.Numeric)
            {
                object _Value = Surface.CurrentCell.Value;
                _Box.Text = _Value == null || _Value is DBNull ? "" : Convert.ToString(_Value);
            }
        }

        private void OnEditorKeyDown(object sender, KeyEventArgs e)
        {
            if (_Host != null)
            {
                _Host.OnEditorKeyDown(e);
            }
        }

        /// <summary>
        /// A lookup cell is edited in a drop-down list laid over the cell (the DataGridView's own
        /// combo box cell does not post its value under Mono); picking a row posts its value.
        /// </summary>
        private void OnCellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            GridColumn _Column = ColumnAt(e.ColumnIndex);
            RepositoryItemGridLookUpEdit _Lookup = _Column == null ? null : _Column.ColumnEdit as RepositoryItemGridLookUpEdit;
            if (_Lookup == null)
            {
                return;
            }
            e.Cancel = true;
            if (_Lookup.DataSource == null || string.IsNullOrEmpty(_Lookup.ValueMember))
            {
                return;
            }
            GridSurface _Surface = Surface;
            if (_LookupBox == null)
            {
                _LookupBox = new ComboBox();
                _LookupBox.DropDownStyle = ComboBoxStyle.DropDownList;
                _LookupBox.SelectionChangeCommitted += OnLookupPicked;
                _LookupBox.DropDownClosed += OnLookupClosed;
                _LookupBox.KeyDown += OnEditorKeyDown;
                _LookupBox.Leave += (pSender, pArgs) => HideLookup(false);
            }
            _LookupItem = _Lookup;
            _LookupPicked = false;
            FillLookup(_LookupBox, _Lookup, FieldType(_Column.FieldName));
            Rectangle _Cell = _Surface.GetCellDisplayRectangle(e.ColumnIndex, e.RowIndex, false);
            _LookupBox.Font = _Surface.DefaultCellStyle.Font ?? _Surface.Font;
            _LookupBox.SetBounds(_Cell.X, _Cell.Y, Math.Max(_Cell.Width, _Lookup.PopupFormSize.Width / 2), _Cell.Height);
            _LookupBox.DropDownWidth = Math.Max(_LookupBox.Width, _Lookup.PopupFormSize.Width);
            object _Value = _Surface.Rows[e.RowIndex].Cells[e.ColumnIndex].Value;
            _LookupBox.SelectedIndex = -1;
            if (_Value != null && !(_Value is DBNull))
            {
                _LookupBox.SelectedValue = _Value;
            }
            if (_LookupBox.Parent != _Surface)
            {
                _Surface.Controls.Add(_LookupBox);
            }
            _LookupBox.Visible = true;
            _LookupBox.BringToFront();
            _LookupBox.Focus();
            _LookupBox.DroppedDown = true;
        }

        private void OnSurfaceScroll(object sender, ScrollEventArgs e)
        {
            HideLookup(false);
        }

        private void HideLookup(bool pFocusGrid)
        {
            if (_LookupBox != null && _LookupBox.Visible)
            {
                _LookupBox.Visible = false;
                if (pFocusGrid && Surface != null)
                {
                    Surface.Focus();
                }
            }
        }

        /// <summary>Posts the picked row's value into the cell, which raises CellValueChanged.</summary>
        private void OnLookupPicked(object sender, EventArgs e)
        {
            GridSurface _Surface = Surface;
            if (_Surface == null || _Surface.CurrentCell == null || _LookupBox.SelectedValue == null)
            {
                return;
            }
            _LookupPicked = true;
            if (!Equals(_LookupBox.SelectedValue, _Surface.CurrentCell.Value))
            {
                _Surface.CurrentCell.Value = _LookupBox.SelectedValue;
                if (_LookupItem != null)
                {
                    _LookupItem.OnEditValueChanged();
                }
            }
        }

        /// <summary>The lookup's CloseUp and Closed (Normal when a row was picked), once the pick is posted.</summary>
        private void OnLookupClosed(object sender, EventArgs e)
        {
            if (_Host != null && _Host.IsHandleCreated)
            {
                _Host.BeginInvoke(new Action(FinishLookup));
            }
            else
            {
                FinishLookup();
            }
        }

        private void FinishLookup()
        {
            RepositoryItemGridLookUpEdit _Lookup = _LookupItem;
            bool _Picked = _LookupPicked;
            _LookupPicked = false;
            _LookupItem = null;
            HideLookup(true);
            if (_Lookup != null)
            {
                _Lookup.OnClosed(_Picked ? PopupCloseMode.Normal : PopupCloseMode.Cancel);
            }
        }

        /// <summary>Enter in an editable view goes to the next enterable column, then to the next row.</summary>
        internal bool MoveNextColumnOnEnter()
        {
            GridSurface _Surface = Surface;
            if (_Surface == null || !OptionsNavigation.EnterMoveNextColumn || !OptionsBehavior.Editable || _Surface.CurrentCell == null)
            {
                return false;
            }
            int _Row = _Surface.CurrentCell.RowIndex;
            int _Display = _Surface.CurrentCell.OwningColumn.DisplayIndex;
            _Surface.EndEdit();
            DataGridViewColumn _Next = NextEnterableColumn(_Display);
            if (_Next == null)
            {
                _Row++;
                _Next = NextEnterableColumn(-1);
            }
            if (_Next != null && _Row < _Surface.Rows.Count)
            {
                _Surface.CurrentCell = _Surface.Rows[_Row].Cells[_Next.Index];
            }
            return true;
        }

        private DataGridViewColumn NextEnterableColumn(int pAfterDisplayIndex)
        {
            return Surface.Columns.Cast<DataGridViewColumn>()
                .Where(_Column => _Column.Visible && !_Column.ReadOnly && _Column.DisplayIndex > pAfterDisplayIndex)
                .OrderBy(_Column => _Column.DisplayIndex).FirstOrDefault();
        }

        #endregion

        #region Export and print

        /// <summary>The columns as shown, in their order on screen.</summary>
        private List<GridColumn> ShownColumns()
        {
            if (Surface != null)
            {
                return Columns.Where(_Column => _Column.SurfaceColumn != null).OrderBy(_Column => _Column.SurfaceColumn.DisplayIndex).ToList();
            }
            return Columns.Where(_Column => _Column.Visible).OrderBy(_Column => _Column.VisibleIndex).ToList();
        }

        private object CellValue(DataRowView pRow, GridColumn pColumn)
        {
            return pRow != null && pRow.Row.Table.Columns.Contains(pColumn.FieldName) ? pRow[pColumn.FieldName] : null;
        }

        /// <summary>The text a cell shows: the lookup's display text, or the value in the column's format.</summary>
        private string CellText(object pValue, GridColumn pColumn)
        {
            if (pValue == null || pValue is DBNull || pValue is byte[])
            {
                return "";
            }
            RepositoryItemGridLookUpEdit _Lookup = pColumn.ColumnEdit as RepositoryItemGridLookUpEdit;
            if (_Lookup != null && _Lookup.DataSource != null)
            {
                foreach (object _Item in ListBindingHelper.GetList(_Lookup.DataSource) as IList)
                {
                    DataRowView _Row = _Item as DataRowView;
                    if (_Row != null && Convert.ToString(_Row[_Lookup.ValueMember]) == Convert.ToString(pValue))
                    {
                        return Convert.ToString(_Row[_Lookup.DisplayMember]);
                    }
                }
                return "";
            }
            return pColumn.DisplayFormat.GetDisplayText(pValue);
        }

        public void ExportToXls(string pFile, XlsExportOptions pOptions)
        {
            // This writes xlsx (Open XML) content under whatever name it is given, unlike
            // DevExpress, whose ExportToXls writes the binary XLS format.
            Export(pFile, pOptions);
        }

        public void ExportToXlsx(string pFile, XlsxExportOptions pOptions)
        {
            Export(pFile, pOptions);
        }

        /// <summary>
        /// Writes the shown columns and rows, and the footer totals when the footer is shown, to an
        /// Excel workbook. TextExportMode.Text writes the texts as shown; otherwise the values.
        /// </summary>
        private void Export(string pFile, XlsExportOptionsBase pOptions)
        {
            List<GridColumn> _Columns = ShownColumns();
            bool _AsText = pOptions.TextExportMode == TextExportMode.Text;
            List<object[]> _Rows = new List<object[]>();
            IList _List = List;
            if (_List != null)
            {
                foreach (object _Item in _List)
                {
                    DataRowView _Row = _Item as DataRowView;
                    if (_Row != null && _Row.IsNew)
                    {
                        continue;
                    }
                    _Rows.Add(_Columns.Select(_Column =>
                    {
                        object _Value = CellValue(_Row, _Column);
                        return _AsText || _Column.ColumnEdit is RepositoryItemGridLookUpEdit ? CellText(_Value, _Column) : _Value is byte[] ? null : _Value;
                    }).ToArray());
                }
            }
            // Only the footer totals are appended. A grouped view is written as plain rows in its
            // sorted order, without the group rows and group subtotals that DevExpress exports.
            if (OptionsView.ShowFooter && _Columns.Any(_Column => _Column.SummaryItem.SummaryType != SummaryItemType.None))
            {
                _Rows.Add(_Columns.Select(_Column => _Column.SummaryItem.SummaryType == SummaryItemType.None ? null
                    : _AsText ? (object)_Column.SummaryItem.GetDisplayText(_Column.SummaryItem.SummaryValue) : _Column.SummaryItem.SummaryValue).ToArray());
            }
            XlsxFile.Write(pFile, pOptions.SheetName, pOptions.ShowGridLines,
                _Columns.Select(_Column => _Column.Caption).ToList(), _Columns.Select(_Column => _Column.Width).ToList(), _Rows);
        }

        /// <summary>Shows the rows as a printed table in a print preview.</summary>
        public void ShowPrintPreview()
        {
            // The preview is a WinForms PrintPreviewDialog holding only the caption, headers and
            // cell texts, without footer totals or group bands. DevExpress instead previews
            // through its own printing system with those parts included.
            List<GridColumn> _Columns = ShownColumns();
            List<string[]> _Rows = new List<string[]>();
            IList _List = List;
            if (_List != null)
            {
                foreach (object _Item in _List)
                {
                    DataRowView _Row = _Item as DataRowView;
                    _Rows.Add(_Columns.Select(_Column => CellText(CellValue(_Row, _Column), _Column)).ToArray());
                }
            }
            Font _Font = Surface != null ? (Surface.DefaultCellStyle.Font ?? Surface.Font) : Control.DefaultFont;
            using (GridPrintDocument _Document = new GridPrintDocument(_ViewCaption, _Columns.Select(_Column => _Column.Caption).ToArray(),
                _Columns.Select(_Column => _Column.Width).ToArray(), _Rows, _Font))
            using (PrintPreviewDialog _Dialog = new PrintPreviewDialog())
            {
                _Dialog.Document = _Document;
                _Dialog.ShowDialog();
            }
        }

        #endregion
    }

    /// <summary>Prints a caption and a table of texts, the columns scaled to the page width.</summary>
    internal class GridPrintDocument : PrintDocument
    {
        private readonly string _Caption;
        private readonly string[] _Headers;
        private readonly int[] _Widths;
        private readonly List<string[]> _Rows;
        private readonly Font _Font;
        private int _NextRow;

        public GridPrintDocument(string pCaption, string[] pHeaders, int[] pWidths, List<string[]> pRows, Font pFont)
        {
            _Caption = pCaption;
            _Headers = pHeaders;
            _Widths = pWidths;
            _Rows = pRows;
            _Font = pFont;
        }

        protected override void OnBeginPrint(PrintEventArgs e)
        {
            base.OnBeginPrint(e);
            _NextRow = 0;
        }

        protected override void OnPrintPage(PrintPageEventArgs e)
        {
            base.OnPrintPage(e);
            Rectangle _Page = e.MarginBounds;
            float _Scale = _Widths.Sum() > 0 ? (float)_Page.Width / _Widths.Sum() : 1;
            int _LineHeight = _Font.Height + 6;
            int _Y = _Page.Top;
            if (_NextRow == 0 && !string.IsNullOrEmpty(_Caption))
            {
                SizeF _Size = e.Graphics.MeasureString(_Caption, _Font, _Page.Width);
                e.Graphics.DrawString(_Caption, _Font, Brushes.Black, new RectangleF(_Page.Left, _Y, _Page.Width, _Size.Height));
                _Y += (int)_Size.Height + 6;
            }
            DrawLine(e.Graphics, _Headers, _Page.Left, _Y, _LineHeight, _Scale, true);
            _Y += _LineHeight;
            int _First = _NextRow;
            // At least one row a page, so that a page too small for a row cannot print pages without end.
            while (_NextRow < _Rows.Count && (_Y + _LineHeight <= _Page.Bottom || _NextRow == _First))
            {
                DrawLine(e.Graphics, _Rows[_NextRow], _Page.Left, _Y, _LineHeight, _Scale, false);
                _Y += _LineHeight;
                _NextRow++;
            }
            e.HasMorePages = _NextRow < _Rows.Count;
        }

        private void DrawLine(Graphics pGraphics, string[] pTexts, int pX, int pY, int pHeight, float pScale, bool pHeader)
        {
            float _X = pX;
            for (int i = 0; i < pTexts.Length; i++)
            {
                RectangleF _Cell = new RectangleF(_X, pY, _Widths[i] * pScale, pHeight);
                if (pHeader)
                {
                    pGraphics.FillRectangle(Brushes.Gainsboro, _Cell);
                }
                pGraphics.DrawRectangle(Pens.Gray, _Cell.X, _Cell.Y, _Cell.Width, _Cell.Height);
                pGraphics.DrawString(pTexts[i], _Font, Brushes.Black, new RectangleF(_Cell.X + 2, _Cell.Y + 3, _Cell.Width - 4, _Cell.Height - 3));
                _X += _Cell.Width;
            }
        }
    }

    /// <summary>Writes a table to an Excel workbook (xlsx content) with ClosedXML.</summary>
    internal static class XlsxFile
    {
        internal static void Write(string pFile, string pSheetName, bool pShowGridLines, IList<string> pHeaders, IList<int> pWidths, IEnumerable<object[]> pRows)
        {
            using (XLWorkbook _Book = new XLWorkbook())
            {
                IXLWorksheet _Sheet = _Book.Worksheets.Add(SheetName(pSheetName));
                _Sheet.ShowGridLines = pShowGridLines;
                for (int j = 0; j < pHeaders.Count; j++)
                {
                    _Sheet.Cell(1, j + 1).Value = pHeaders[j] ?? "";
                    _Sheet.Cell(1, j + 1).Style.Font.Bold = true;
                    _Sheet.Column(j + 1).Width = Math.Max(8, pWidths[j] / 7.0);
                }
                int _Row = 2;
                foreach (object[] _Values in pRows)
                {
                    for (int j = 0; j < _Values.Length; j++)
                    {
                        SetCell(_Sheet.Cell(_Row, j + 1), _Values[j]);
                    }
                    _Row++;
                }
                // Saved through a stream, so that a file named *.xls is written as well.
                using (MemoryStream _Stream = new MemoryStream())
                {
                    _Book.SaveAs(_Stream);
                    File.WriteAllBytes(pFile, _Stream.ToArray());
                }
            }
        }

        private static void SetCell(IXLCell pCell, object pValue)
        {
            if (pValue == null || pValue is DBNull)
            {
                return;
            }
            if (pValue is string)
            {
                pCell.Value = (string)pValue;
            }
            else if (pValue is DateTime)
            {
                pCell.Value = (DateTime)pValue;
            }
            else if (pValue is bool)
            {
                pCell.Value = (bool)pValue;
            }
            else if (pValue is decimal || pValue is double || pValue is float || pValue is int || pValue is long || pValue is short || pValue is byte)
            {
                pCell.Value = Convert.ToDouble(pValue);
            }
            else
            {
                pCell.Value = pValue.ToString();
            }
        }

        /// <summary>A valid sheet name: at most 31 characters, none of : \ / ? * [ ].</summary>
        private static string SheetName(string pName)
        {
            string _Name = new string((pName ?? "").Where(_Char => ":\\/?*[]".IndexOf(_Char) < 0).ToArray()).Trim();
            if (_Name.Length > 31)
            {
                _Name = _Name.Substring(0, 31);
            }
            return _Name.Length == 0 ? "Sheet1" : _Name;
        }
    }
}
