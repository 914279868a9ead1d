// Stand-in for DevExpress (namespace DevExpress.XtraGrid.Views.Base): the view base type and the
// grid view's event arguments. Written from the program's calls only.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using DevExpress.XtraGrid.Columns;

namespace DevExpress.XtraGrid.Views.Base
{
    public enum ShowFilterPanelMode
    {
        Default,
        Never
    }

    /// <summary>A view of a GridControl's data.</summary>
    public abstract class BaseView : Component, ISupportInitialize
    {
        private int _InitCount;

        public string Name { get; set; }

        internal bool IsInitLocked
        {
            get { return _InitCount > 0; }
        }

        public void BeginInit()
        {
            _InitCount++;
        }

        public void EndInit()
        {
            if (_InitCount > 0)
            {
                _InitCount--;
            }
            if (_InitCount == 0)
            {
                OnEndInit();
            }
        }

        internal abstract void OnEndInit();
    }

    /// <summary>The views a grid knows of (designer bookkeeping).</summary>
    public class ViewRepositoryCollection
    {
        private readonly List<BaseView> _Views = new List<BaseView>();

        public void AddRange(BaseView[] pViews)
        {
            _Views.AddRange(pViews);
        }
    }

    /// <summary>
    /// Only the column is carried here, whereas the DevExpress arguments also give the row handle
    /// and the new value.
    /// </summary>
    public class CellValueChangedEventArgs : EventArgs
    {
        public CellValueChangedEventArgs(GridColumn pColumn)
        {
            Column = pColumn;
        }

        public GridColumn Column { get; }
    }

    public delegate void CellValueChangedEventHandler(object sender, CellValueChangedEventArgs e);

    public class FocusedColumnChangedEventArgs : EventArgs
    {
    }

    public delegate void FocusedColumnChangedEventHandler(object sender, FocusedColumnChangedEventArgs e);

    /// <summary>
    /// Empty here, whereas the DevExpress arguments give the previous and the new focused row
    /// handles.
    /// </summary>
    public class FocusedRowChangedEventArgs : EventArgs
    {
    }

    public delegate void FocusedRowChangedEventHandler(object sender, FocusedRowChangedEventArgs e);

    public class RowObjectEventArgs : EventArgs
    {
        public RowObjectEventArgs(int pRowHandle)
        {
            RowHandle = pRowHandle;
        }

        public int RowHandle { get; }
    }

    public delegate void RowObjectEventHandler(object sender, RowObjectEventArgs e);
}
