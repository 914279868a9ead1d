using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Windows.Forms;
using SeasonWorkshopDrawing.Unit;

namespace SeasonWorkshopDrawing
{
    /// <summary>
    /// A scrolling surface that paints its units in list order (the last one on top). Units are
    /// painted and hit-tested in client coordinates. In FlatDesign mode the left mouse button
    /// selects units (Ctrl adds or removes one, dragging on empty space selects by a frame),
    /// drags the selection and sizes a selected unit by its corner handles. Every click raises
    /// ItemClicked with the unit under the mouse.
    /// </summary>
    public class Canvas : UserControl
    {
        public enum Mode
        {
            None,
            FlatSelect,
            FlatDesign
        }

        public class CanvasSetting
        {
            public Mode CanvasMode { get; set; }
        }

        public class ItemClickedArgs : EventArgs
        {
            /// <summary>
            /// The unit under the mouse, or null.
            /// </summary>
            public Drawing Drawing;
            /// <summary>
            /// The click, in client coordinates.
            /// </summary>
            public MouseEventArgs Args;
        }

        enum DragType
        {
            None,
            Move,
            Size,
            Frame
        }

        const float HandleSize = 7f;
        const float MinUnitSize = 10f;

        List<Drawing> _Units = new List<Drawing>();
        List<Drawing> _Selected = new List<Drawing>();
        bool _DrawBackground = true;

        DragType _Drag = DragType.None;
        PointF _DragStart = PointF.Empty;
        List<PointF> _DragLocations = new List<PointF>();
        Drawing _SizeUnit = null;
        int _SizeCorner = -1;
        RectangleF _SizeRect = RectangleF.Empty;
        RectangleF _FrameRect = RectangleF.Empty;

        public CanvasSetting Setting { get; } = new CanvasSetting();

        /// <summary>
        /// The cursor shown when the mouse is not over something to drag.
        /// </summary>
        public new Cursor DefaultCursor { get; set; } = Cursors.Default;
        /// <summary>
        /// Designer settings kept with the control; units are moved and sized by dragging in
        /// either case.
        /// </summary>
        public bool ControlMovingMode { get; set; }
        /// <summary>
        /// Paints only the units that lie in the visible part of the canvas.
        /// </summary>
        public bool DrawVisibleOnly { get; set; }
        /// <summary>
        /// Kept for the designer; the unit status colours are painted by the units themselves
        /// (FlatCanvas) whenever the mode is not None.
        /// </summary>
        public bool ShowUnitStatus { get; set; }
        public Color SelectionColor { get; set; } = Color.FromArgb(50, 50, 50);
        public Color SelectionCornerColor { get; set; } = Color.FromArgb(50, 50, 50);

        /// <summary>
        /// Raised whenever the selection changes, also when it becomes empty.
        /// </summary>
        public event EventHandler UnitSelected;
        public event EventHandler<ItemClickedArgs> ItemClicked;

        public Canvas()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.SetStyle(ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint | ControlStyles.UserPaint | ControlStyles.ResizeRedraw, true);
            this.AutoScroll = true;
            this.BackColor = Color.White;
        }

        public List<Drawing> GetUnitCollection()
        {
            return _Units;
        }

        public List<Drawing> GetSelectedUnitCollection()
        {
            return _Selected;
        }

        /// <summary>
        /// pAutoLocation places the unit near the top left of the visible part, clear of units
        /// already there; pSelect makes it the only selected unit.
        /// </summary>
        public void AddUnit(Drawing pUnit, bool pAutoLocation, bool pSelect)
        {
            if (pAutoLocation)
            {
                PointF _Location = new PointF(-AutoScrollPosition.X + 20f, -AutoScrollPosition.Y + 20f);
                while (_Units.Any(_Unit => _Unit.CanvasLocation == _Location))
                {
                    _Location = new PointF(_Location.X + 20f, _Location.Y + 20f);
                }
                pUnit.CanvasLocation = _Location;
            }

            _Units.Add(pUnit);

            if (pSelect)
            {
                _Selected = new List<Drawing> { pUnit };
                OnUnitSelected();
            }
            UpdateScrollSize();
        }

        public void RemoveAllUnit()
        {
            _Units.Clear();
            if (_Selected.Count > 0)
            {
                _Selected = new List<Drawing>();
                OnUnitSelected();
            }
            UpdateScrollSize();
        }

        public void RemoveSelectedUnit()
        {
            _Units.RemoveAll(_Unit => _Selected.Contains(_Unit));
            _Selected = new List<Drawing>();
            OnUnitSelected();
            UpdateScrollSize();
        }

        /// <summary>
        /// Call after units were moved or sized from outside.
        /// </summary>
        public void RefreshSelectedArea()
        {
            UpdateScrollSize();
            Invalidate();
        }

        /// <summary>
        /// Repaints; with pUpdateNow the paint happens before returning.
        /// </summary>
        public void InvalidateOptimized(bool pUpdateNow)
        {
            Invalidate();
            if (pUpdateNow) Update();
        }

        /// <summary>
        /// False leaves the background to the control, so BackgroundImage shows.
        /// </summary>
        public void SetCanvasDrawBackground(bool pDraw)
        {
            _DrawBackground = pDraw;
            Invalidate();
        }

        /// <summary>
        /// The bounding box of the units in canvas coordinates; empty for no units.
        /// </summary>
        public RectangleF GetSelectedAreaRect(List<Drawing> pUnits)
        {
            RectangleF _Result = RectangleF.Empty;
            foreach (Drawing _Unit in pUnits)
            {
                _Result = _Result.IsEmpty ? GetUnitRect(_Unit) : RectangleF.Union(_Result, GetUnitRect(_Unit));
            }
            return _Result;
        }

        /// <summary>
        /// Paints the units lying in pArea (canvas coordinates) into g, with pArea's top left at
        /// g's origin; pDrawSelection adds the selection frames.
        /// </summary>
        public void DrawArea(Graphics g, RectangleF pArea, bool pDrawSelection)
        {
            PointF _Offset = new PointF(-pArea.X, -pArea.Y);
            DrawUnits(g, pArea, _Offset, CanvasLayer.Image, true);
            if (pDrawSelection) DrawSelection(g, _Offset);
            // The units recorded their painted areas in image coordinates; the next paint puts
            // them back in client coordinates for hit-testing.
            Invalidate();
        }

        protected virtual void OnUnitSelected()
        {
            UnitSelected?.Invoke(this, EventArgs.Empty);
            Invalidate();
        }

        protected override void OnPaintBackground(PaintEventArgs e)
        {
            if (_DrawBackground)
                e.Graphics.Clear(BackColor);
            else
                base.OnPaintBackground(e);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);

            PointF _Offset = AutoScrollPosition;
            RectangleF _Visible = new RectangleF(-_Offset.X, -_Offset.Y, ClientSize.Width, ClientSize.Height);
            DrawUnits(e.Graphics, _Visible, _Offset, CanvasLayer.Screen, DrawVisibleOnly);

            if (Setting.CanvasMode == Mode.FlatDesign)
            {
                DrawSelection(e.Graphics, _Offset);
                if (_Drag == DragType.Frame)
                {
                    using (Pen _Pen = new Pen(SelectionColor) { DashStyle = DashStyle.Dot })
                    {
                        RectangleF _Frame = MoveRect(_FrameRect, _Offset);
                        e.Graphics.DrawRectangle(_Pen, _Frame.X, _Frame.Y, _Frame.Width, _Frame.Height);
                    }
                }
            }
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            Focus();
            if (Setting.CanvasMode != Mode.FlatDesign || e.Button != MouseButtons.Left) return;

            PointF _Point = ToCanvas(e.Location);
            bool _Ctrl = (ModifierKeys & Keys.Control) == Keys.Control;
            _DragStart = _Point;

            Drawing _Unit;
            int _Corner = GetHandleAt(_Point, out _Unit);
            if (_Corner >= 0 && !_Ctrl)
            {
                _Drag = DragType.Size;
                _SizeUnit = _Unit;
                _SizeCorner = _Corner;
                _SizeRect = GetUnitRect(_Unit);
                return;
            }

            _Unit = GetUnitAt(_Point);
            if (_Unit == null)
            {
                if (!_Ctrl && _Selected.Count > 0)
                {
                    _Selected = new List<Drawing>();
                    OnUnitSelected();
                }
                _Drag = DragType.Frame;
                _FrameRect = new RectangleF(_Point, SizeF.Empty);
                return;
            }

            if (_Ctrl)
            {
                if (!_Selected.Remove(_Unit)) _Selected.Add(_Unit);
                OnUnitSelected();
            }
            else if (!_Selected.Contains(_Unit))
            {
                _Selected = new List<Drawing> { _Unit };
                OnUnitSelected();
            }

            if (_Selected.Contains(_Unit))
            {
                _Drag = DragType.Move;
                _DragLocations = _Selected.Select(_Item => _Item.CanvasLocation).ToList();
            }
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);

            PointF _Point = ToCanvas(e.Location);
            float _DX = _Point.X - _DragStart.X;
            float _DY = _Point.Y - _DragStart.Y;

            switch (_Drag)
            {
                case DragType.Move:
                    for (int i = 0; i < _Selected.Count; i++)
                    {
                        _Selected[i].CanvasLocation = new PointF(Math.Max(0f, _DragLocations[i].X + _DX), Math.Max(0f, _DragLocations[i].Y + _DY));
                    }
                    Invalidate();
                    return;
                case DragType.Size:
                    SizeUnit(_DX, _DY);
                    Invalidate();
                    return;
                case DragType.Frame:
                    _FrameRect = RectangleF.FromLTRB(Math.Min(_DragStart.X, _Point.X), Math.Min(_DragStart.Y, _Point.Y), Math.Max(_DragStart.X, _Point.X), Math.Max(_DragStart.Y, _Point.Y));
                    Invalidate();
                    return;
            }

            Cursor = DefaultCursor;
            if (Setting.CanvasMode == Mode.FlatDesign)
            {
                Drawing _Unit;
                int _Corner = GetHandleAt(_Point, out _Unit);
                if (_Corner == 0 || _Corner == 3)
                    Cursor = Cursors.SizeNWSE;
                else if (_Corner >= 0)
                    Cursor = Cursors.SizeNESW;
                else if (GetUnitAt(_Point) != null)
                    Cursor = Cursors.SizeAll;
            }
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);

            if (_Drag == DragType.Frame)
            {
                List<Drawing> _InFrame = _Units.Where(_Unit => _FrameRect.IntersectsWith(GetUnitRect(_Unit)) && !_Selected.Contains(_Unit)).ToList();
                if (_InFrame.Count > 0)
                {
                    _Selected.AddRange(_InFrame);
                    OnUnitSelected();
                }
            }
            else if (_Drag != DragType.None)
            {
                UpdateScrollSize();
            }

            _Drag = DragType.None;
            _SizeUnit = null;
            Invalidate();
        }

        protected override void OnMouseClick(MouseEventArgs e)
        {
            base.OnMouseClick(e);
            ItemClicked?.Invoke(this, new ItemClickedArgs { Drawing = GetUnitAt(ToCanvas(e.Location)), Args = e });
        }

        void DrawUnits(Graphics g, RectangleF pVisible, PointF pOffset, CanvasLayer pLayer, bool pVisibleOnly)
        {
            foreach (Drawing _Unit in _Units.ToList())
            {
                RectangleF _Rect = GetUnitRect(_Unit);
                if (pVisibleOnly && !_Rect.IntersectsWith(pVisible)) continue;

                _Unit.DrawArea(g, _Rect, pOffset, BackgroundImage, new Padding(0), pLayer);
            }
        }

        void DrawSelection(Graphics g, PointF pOffset)
        {
            using (Pen _Pen = new Pen(SelectionColor) { DashStyle = DashStyle.Dash })
            using (Brush _Brush = new SolidBrush(SelectionCornerColor))
            {
                foreach (Drawing _Unit in _Selected)
                {
                    RectangleF _Rect = MoveRect(GetUnitRect(_Unit), pOffset);
                    g.DrawRectangle(_Pen, _Rect.X - 1, _Rect.Y - 1, _Rect.Width + 2, _Rect.Height + 2);
                    foreach (RectangleF _Handle in GetHandles(_Rect))
                    {
                        g.FillRectangle(_Brush, _Handle);
                    }
                }
            }
        }

        /// <summary>
        /// Corner handles in the order top left, top right, bottom left, bottom right.
        /// </summary>
        static RectangleF[] GetHandles(RectangleF pRect)
        {
            float _H = HandleSize / 2f;
            return new RectangleF[]
            {
                new RectangleF(pRect.Left - _H, pRect.Top - _H, HandleSize, HandleSize),
                new RectangleF(pRect.Right - _H, pRect.Top - _H, HandleSize, HandleSize),
                new RectangleF(pRect.Left - _H, pRect.Bottom - _H, HandleSize, HandleSize),
                new RectangleF(pRect.Right - _H, pRect.Bottom - _H, HandleSize, HandleSize)
            };
        }

        /// <summary>
        /// The corner handle of a selected unit at pPoint (canvas coordinates), or -1.
        /// </summary>
        int GetHandleAt(PointF pPoint, out Drawing pUnit)
        {
            for (int i = _Selected.Count - 1; i >= 0; i--)
            {
                RectangleF[] _Handles = GetHandles(GetUnitRect(_Selected[i]));
                for (int c = 0; c < _Handles.Length; c++)
                {
                    if (_Handles[c].Contains(pPoint))
                    {
                        pUnit = _Selected[i];
                        return c;
                    }
                }
            }
            pUnit = null;
            return -1;
        }

        /// <summary>
        /// The topmost unit at pPoint (canvas coordinates), or null.
        /// </summary>
        Drawing GetUnitAt(PointF pPoint)
        {
            for (int i = _Units.Count - 1; i >= 0; i--)
            {
                if (GetUnitRect(_Units[i]).Contains(pPoint)) return _Units[i];
            }
            return null;
        }

        void SizeUnit(float pDX, float pDY)
        {
            float _Left = _SizeRect.Left, _Top = _SizeRect.Top, _Right = _SizeRect.Right, _Bottom = _SizeRect.Bottom;
            if (_SizeCorner == 0 || _SizeCorner == 2) _Left = Math.Max(0f, Math.Min(_Left + pDX, _Right - MinUnitSize));
            else _Right = Math.Max(_Right + pDX, _Left + MinUnitSize);
            if (_SizeCorner == 0 || _SizeCorner == 1) _Top = Math.Max(0f, Math.Min(_Top + pDY, _Bottom - MinUnitSize));
            else _Bottom = Math.Max(_Bottom + pDY, _Top + MinUnitSize);

            _SizeUnit.CanvasLocation = new PointF(_Left, _Top);
            _SizeUnit.CanvasSize = new SizeF(_Right - _Left, _Bottom - _Top);
        }

        void UpdateScrollSize()
        {
            RectangleF _All = GetSelectedAreaRect(_Units);
            AutoScrollMinSize = _All.IsEmpty ? Size.Empty : new Size((int)Math.Ceiling(_All.Right) + 20, (int)Math.Ceiling(_All.Bottom) + 20);
        }

        static RectangleF GetUnitRect(Drawing pUnit)
        {
            return new RectangleF(pUnit.CanvasLocation, pUnit.CanvasSize);
        }

        static RectangleF MoveRect(RectangleF pRect, PointF pOffset)
        {
            return new RectangleF(pRect.X + pOffset.X, pRect.Y + pOffset.Y, pRect.Width, pRect.Height);
        }

        PointF ToCanvas(Point pClient)
        {
            return new PointF(pClient.X - AutoScrollPosition.X, pClient.Y - AutoScrollPosition.Y);
        }
    }
}
