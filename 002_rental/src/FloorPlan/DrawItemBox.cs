/*
 * Draws a floor-plan box as a row or column of labelled cells, each optionally split into nested
 * sub-cells, and records every cell's rectangle so a point can later be mapped back to a key.
 * DrawArea starts DrawBox with the comma-separated BaseColumnList, and DrawBox recurses once per
 * main cell with SubColumnList, giving keys such as "1" and "1.A". The rectangles go into
 * BoxInfo's non-persisted maps, which GetHitTest, IsMainKey and IsSubKey read, so those answers
 * reflect the most recent draw. The three cell events let callers recolour or suppress cells.
 * Serialize and Deserialize persist only location, size and BoxInfo through BinaryFormatter, with
 * a binder that rejects any type outside a fixed list.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel;
using System.Drawing.Design;
using System.Drawing;
using System.Data;
using System.Windows.Forms.Design;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using SeasonWorkshopDrawing.Unit;

namespace rental.FloorPlan
{
    /// <summary>
    /// Persisted through the custom ISerializable members below, so only the values written in
    /// GetObjectData survive a round trip.
    /// </summary>
    [Serializable()]
    public class DrawItemBox : Drawing, ISerializable
    {

        /// <summary>
        /// Price and deposit pair stored per key in BoxInfo.PaidTypePrice.
        /// </summary>
        [Serializable()]
        public class BoxInfoPrice
        {
            public decimal Price = 0;
            public decimal Deposit = 0;
        }

        /// <summary>
        /// Passed to BeforeCellDraw, BeforeCellTextDraw and AfterCellDraw for every cell drawn,
        /// main or sub.
        /// </summary>
        public class BoxEventArgs : EventArgs
        {
            public DrawItemBox Box = null;
            public String FullKey = "";
            public RectangleF Area = RectangleF.Empty;
            public System.Drawing.Graphics G = null;
            public Boolean IsSubItem = false;
            public Color ForeColor = Color.Empty;
            public Color BackColor = Color.Empty;
            /// <summary>
            /// Setting Cancel in BeforeCellDraw skips the border, text and AfterCellDraw for that
            /// cell; setting it in BeforeCellTextDraw skips only the text and AfterCellDraw. The
            /// cell's rectangle is still recorded for hit testing either way.
            /// </summary>
            public bool Cancel = false;

            public BoxEventArgs(DrawItemBox pBox, String pFullKey, RectangleF pArea, Graphics pG, bool pIsSubItem)
            {
                Box = pBox;
                FullKey = pFullKey;
                Area = pArea;
                G = pG;
                IsSubItem = pIsSubItem;
            }
        }

        /// <summary>
        /// Property-grid editor for the comma-separated column lists, opening ListEditorForm as a
        /// modal dialog.
        /// </summary>
        private class ListEditor : UITypeEditor
        {
            public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
            {
                return UITypeEditorEditStyle.Modal;
            }
            /// <summary>
            /// Returns the dialog's text only when the user confirms with OK; otherwise, or when no
            /// editor service is available, the original value comes back unchanged.
            /// </summary>
            public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
            {
                IWindowsFormsEditorService svc = provider.GetService(typeof(IWindowsFormsEditorService)) as IWindowsFormsEditorService;
                String bValue = value != null ? value.ToString() : "";
                // A null value never opens the dialog, so a null list stays null.
                if (svc != null && value != null)
                {
                    using (ListEditorForm form = new ListEditorForm())
                    {
                        form.Value = bValue;
                        if (form.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                        {
                            return form.Value;
                        }
                    }
                }
                return value;
            }
        }


        /// <summary>
        /// Holds the designer-editable settings of a box plus runtime lookup tables; the marked
        /// NonSerialized fields are not written, and BinaryFormatter does not run field
        /// initializers when it recreates this class, so they start out null after deserialization.
        /// </summary>
        [Serializable()]
        public class BoxInfo
        {
            public String _Key = "";
            public String _BaseColumnList = "";
            public String _SubColumnList = "";
            public bool _IsVertical = false;
            public Color _ForeColor = Color.Black;
            public Color _BackColor = Color.Transparent;
            /// <summary>
            /// Default font is Verdana at 10; the font is one of the persisted fields.
            /// </summary>
            public Font _TextFont = new Font("Verdana", 10f);

            [RefreshProperties(RefreshProperties.All)]
            [CategoryAttribute("欄位"), DisplayNameAttribute("區域主要編號"), Description("設定這區域的主要編號")]
            public String Key { get { return _Key; } set { _Key = value; } }

            [RefreshProperties(RefreshProperties.All)]
            [Editor(typeof(ListEditor), typeof(UITypeEditor))]
            [TypeConverter(typeof(System.ComponentModel.ExpandableObjectConverter))]
            [CategoryAttribute("欄位"), DisplayNameAttribute("區域格位編號"), Description("設定區域每格的編號，如︰1,2,3,4,5")]
            public String BaseColumnList { get { return _BaseColumnList; } set { _BaseColumnList = value; } }

            [RefreshProperties(RefreshProperties.All)]
            [Editor(typeof(ListEditor), typeof(UITypeEditor))]
            [TypeConverter(typeof(System.ComponentModel.ExpandableObjectConverter))]
            [CategoryAttribute("欄位"), DisplayNameAttribute("格位內部編號"), Description("設定區域格位內部編號，如︰A,B,C")]
            public String SubColumnList { get { return _SubColumnList; } set { _SubColumnList = value; } }

            [RefreshProperties(RefreshProperties.All)]
            [CategoryAttribute("設計"), DisplayNameAttribute("是否直向"), Description("是否由上而下分配格位?")]
            public bool IsVertical { get { return _IsVertical; } set { _IsVertical = value; } }

            bool _AllowSubKeyCaptionSelected = true;
            [RefreshProperties(RefreshProperties.All)]
            [CategoryAttribute("欄位"), DisplayNameAttribute("可選區域格位標題"), Description("如有格位內部編號，可選區域格位標題?")]
            public bool AllowSubKeyCaptionSelected { get { return _AllowSubKeyCaptionSelected; } set { _AllowSubKeyCaptionSelected = value; } }

            [RefreshProperties(RefreshProperties.All)]
            [CategoryAttribute("設計"), DisplayNameAttribute("字色"), Description("設定區域字色")]
            public Color ForeColor { get { return _ForeColor; } set { _ForeColor = value; } }

            [RefreshProperties(RefreshProperties.All)]
            [CategoryAttribute("設計"), DisplayNameAttribute("底色"), Description("設定區域底色")]
            public Color BackColor { get { return _BackColor; } set { _BackColor = value; } }

            [RefreshProperties(RefreshProperties.All)]
            [CategoryAttribute("設計"), DisplayNameAttribute("字體"), Description("設定區域字體")]
            public Font TextFont { get { return _TextFont; } set { _TextFont = value; } }

        
            /// <summary>
            /// The row is kept only in memory and is never written with the plan.
            /// </summary>
            [NonSerialized()]
            [Browsable(false)]
            public DataRow _DataRow = null;
            [Browsable(false)]
            public DataRow Data { get { return _DataRow; } set { _DataRow = value; } }


            #region

            [NonSerialized()]
            [Browsable(false)]
            public RectangleF Area = RectangleF.Empty;
            /// <summary>
            /// Main-cell rectangle to key, such as "1"; DrawBox recreates this at the start of each
            /// top-level draw.
            /// </summary>
            [NonSerialized()]
            [Browsable(false)]
            public Dictionary<RectangleF, String> BoxKeyArea = new Dictionary<RectangleF, string>();
            /// <summary>
            /// Sub-cell rectangle to composite key "parent.sub", such as "1.A"; filled by the
            /// recursive DrawBox calls.
            /// </summary>
            [NonSerialized()]
            [Browsable(false)]
            public Dictionary<RectangleF, String> BoxSubKeyArea = new Dictionary<RectangleF, string>();
            /// <summary>
            /// Recreated empty on each top-level draw; no shown code adds entries to it.
            /// </summary>
            [NonSerialized()]
            [Browsable(false)]
            public Dictionary<string, DataRow> KeyDataRowList = new Dictionary<string, DataRow>();
            /// <summary>
            /// Not persisted; the deserialization constructor gives it a fresh empty map because it
            /// would otherwise be null.
            /// </summary>
            [NonSerialized()]
            [Browsable(false)]
            public Dictionary<long, BoxInfoPrice> PaidTypePrice = new Dictionary<long, BoxInfoPrice>();


            #endregion

            /// <summary>
            /// Searches values, not keys, so the cost grows with the number of cells drawn.
            /// </summary>
            public Boolean IsSubKey(String pKey)
            {
                return BoxSubKeyArea.ContainsValue(pKey);
            }

            public Boolean IsMainKey(String pKey)
            {
                return BoxKeyArea.ContainsValue(pKey);
            }

            /// <summary>
            /// Returns the key of the cell under the point, preferring a sub-cell key when
            /// pIncludeSubColumn is true and a sub-cell is hit, else the main-cell key, else "".
            /// Example: with base "1,2" and sub "A,B", a click in the lower half of cell 1 returns
            /// "1.A" or "1.B" with sub columns included, and "1" without.
            /// </summary>
            public String GetHitTest(PointF pPoint, bool pIncludeSubColumn)
            {
                String FullKey = "";
                String SubKey = "";
                String FinalKey = "";
                // A 1x1 rectangle at the point is tested, so a point on a shared edge can touch
                // two cells; Last() picks the final match in the map's enumeration order.
                var key = BoxKeyArea.Where((_Item) => { return _Item.Key.IntersectsWith(new RectangleF(pPoint.X, pPoint.Y, 1, 1)); });
                if (key.Count() > 0)
                {
                    SubKey = key.Last().Value;
                }

                if (pIncludeSubColumn)
                {
                    var subkey = BoxSubKeyArea.Where((_Item) => { return _Item.Key.IntersectsWith(new RectangleF(pPoint.X, pPoint.Y, 1, 1)); });
                    if (subkey.Count() > 0)
                    {
                        FinalKey = subkey.Last().Value;
                    }

                }

                // The main-cell rectangle covers its sub-cells too, so this order is what lets the
                // sub key win.
                if (!String.IsNullOrEmpty(FinalKey))
                {
                    FullKey = String.Format("{0}", FinalKey);
                }
                else
                {
                    FullKey = String.Format("{0}", SubKey);
                }
                return FullKey;
            }
        }

        /// <summary>
        /// Replaced wholesale by the deserialization constructor; the default constructor gives an
        /// empty BoxInfo.
        /// </summary>
        public BoxInfo Info { get; set; }

        public DrawItemBox()
        {
            Info = new BoxInfo();
        }
        /// <summary>
        /// Each event starts with an empty handler, so DrawBox can raise it without a null check;
        /// field initializers also run in the deserialization constructor.
        /// </summary>
        public event EventHandler<BoxEventArgs> BeforeCellDraw = new EventHandler<BoxEventArgs>((object sender, BoxEventArgs e) => { });
        public event EventHandler<BoxEventArgs> BeforeCellTextDraw = new EventHandler<BoxEventArgs>((object sender, BoxEventArgs e) => { });
        public event EventHandler<BoxEventArgs> AfterCellDraw = new EventHandler<BoxEventArgs>((object sender, BoxEventArgs e) => { });

        /// <summary>
        /// Colours used for main cells when sub columns exist and AllowSubKeyCaptionSelected is
        /// false; they override any ForeColor set by BeforeCellDraw.
        /// </summary>
        public Color MainHeaderForeColor = Color.White;
        public Color MainHeaderBackColor = Color.LightGray;

        /// <summary>
        /// Splits pArea evenly into one cell per comma-separated entry of pKey, left to right or
        /// top to bottom per IsVertical. pNoSubKey false means a top-level pass that resets the
        /// hit-test maps and recurses into sub columns; true means a sub-cell pass that only adds
        /// to BoxSubKeyArea.
        /// </summary>
        public void DrawBox(DrawItemBox pBox, String pKey, String pParentKey, bool pNoSubKey, System.Drawing.Graphics g, RectangleF pArea, PointF pOffset, Image pBackgroundImage, System.Windows.Forms.Padding pPadding, CanvasLayer pLayer)
        {

            // Padding shrinks the area before the offset is applied; the recursive call passes
            // zero padding and offset because bCellArea is already in final coordinates.
            RectangleF bArea = new RectangleF(pArea.Left + pPadding.Left, pArea.Top + pPadding.Top, pArea.Width - pPadding.Left - pPadding.Right, pArea.Height - pPadding.Top - pPadding.Bottom);
            bArea.Offset(pOffset);

            // Only the top-level pass resets these maps, so the recursive sub passes add to the
            // maps of the same draw.
            if (!pNoSubKey)
            {
                pBox.Info.Area = bArea;
                pBox.Info.BoxKeyArea = new Dictionary<RectangleF, string>();
                pBox.Info.BoxSubKeyArea = new Dictionary<RectangleF, string>();
                pBox.Info.KeyDataRowList = new Dictionary<String, System.Data.DataRow>();
            }

            // Fills the whole area first; in the recursive pass this covers the lower or right
            // half of the main cell.
            g.FillRectangle(new SolidBrush(pBox.DefaultCellBackColor), bArea);


            if (!String.IsNullOrEmpty(pKey))
            {
                PointF _Point = bArea.Location;
                SizeF _Size = bArea.Size;

                // Splits on commas only, keeping empty entries: "1,,2" yields three cells, the
                // middle one blank. An empty pKey leaves just the background fill.
                string[] _Key = pKey.Split(",".ToArray());
                if (!pBox.Info.IsVertical)
                {
                    // Example: width 300 with "1,2,3" gives cells 100 wide and full height.
                    _Size = new SizeF(bArea.Width / _Key.Length, bArea.Height);
                }
                else
                {
                    _Size = new SizeF(bArea.Width, bArea.Height / _Key.Length);

                }
                foreach (var _Item in _Key)
                {
                    //單框

                    RectangleF bCellArea = new RectangleF(_Point.X, _Point.Y, _Size.Width, _Size.Height);

                    // Half of the cell is reserved for sub cells; the size multipliers are fixed
                    // at 1, so the split is always 50/50.
                    float bSubSplitWidth = bCellArea.Width / 2;
                    float bSubSplitHeigt = bCellArea.Height / 2;
                    int bSubColumnWidthSize = 1;
                    int bSubColumnHeightSize = 1;

                    Color foreColor = pBox.Info.ForeColor;


                    #region 繪畫main框
                    if (!pNoSubKey)
                    {


                        if (pBox.Info.BackColor != Color.Empty || pBox.Info.BackColor != Color.Transparent)
                        {
                            g.FillRectangle(new SolidBrush(pBox.Info.BackColor), bCellArea);
                        }

                        String bKey = String.Format("{0}", _Item);
                        // Text rectangle for the main caption; with sub columns it shrinks to the
                        // top half (horizontal) or left half (vertical) while the border still
                        // uses the full cell.
                        RectangleF bSubCellArea = new RectangleF(bCellArea.X, bCellArea.Y, bCellArea.Width, bCellArea.Height);

                        if (!String.IsNullOrEmpty(pBox.Info.SubColumnList))
                        {
                            if (!pBox.Info.IsVertical)
                            {

                                bSubCellArea = new RectangleF(bCellArea.X, bCellArea.Y, bCellArea.Width, bCellArea.Height - (bSubSplitHeigt * (float)bSubColumnHeightSize));
                            }
                            else
                            {

                                bSubCellArea = new RectangleF(bCellArea.X, bCellArea.Y, bCellArea.Width - (bSubSplitWidth * (float)bSubColumnWidthSize), bCellArea.Height);

                            }
                        }

                        // Only the ForeColor returned by BeforeCellDraw is applied; a colour set
                        // in BeforeCellTextDraw is not read.
                        BoxEventArgs bArgs = new BoxEventArgs(this, bKey, bCellArea, g, false);
                        BeforeCellDraw(this, bArgs);
                        if (!bArgs.Cancel)
                        {
                            if (bArgs.ForeColor != Color.Empty)
                            {
                                foreColor = bArgs.ForeColor;
                            }

                            if (!String.IsNullOrEmpty(pBox.Info.SubColumnList) && !pBox.Info.AllowSubKeyCaptionSelected)
                            {
                                g.FillRectangle(new System.Drawing.SolidBrush(MainHeaderBackColor), bCellArea.X, bCellArea.Y, bCellArea.Width, bCellArea.Height);
                                foreColor = MainHeaderForeColor;
                            }

                            g.DrawRectangle(new Pen(pBox.BorderColor), bCellArea.X, bCellArea.Y, bCellArea.Width, bCellArea.Height);

                            bArgs = new BoxEventArgs(this, bKey, bCellArea, g, true);
                            BeforeCellTextDraw(this, bArgs);
                            if (!bArgs.Cancel)
                            {
                                // DefaultCellStringFormat and DefaultCellBackColor belong to the
                                // base Drawing class.
                                g.DrawString(_Item, pBox.Info.TextFont, new SolidBrush(foreColor), bSubCellArea, pBox.DefaultCellStringFormat);
                                bArgs = new BoxEventArgs(this, bKey, bCellArea, g, false);
                                AfterCellDraw(this, bArgs);
                            }
                        }

                        // Recorded even when a handler cancelled the drawing, so cancelled cells
                        // remain hit-testable.
                        pBox.Info.BoxKeyArea[bCellArea] = bKey;
                    }
                    #endregion
                    #region 繪畫sub框
                    else
                    {

                        // Composite key joins the parent main key and the sub entry with a dot.
                        String bKey = String.Format("{0}.{1}", pParentKey, _Item);
                        #region 測試

                        BoxEventArgs bArgs = new BoxEventArgs(this, bKey, bCellArea, g, true);
                        BeforeCellDraw(this, bArgs);

                        if (!bArgs.Cancel)
                        {
                            if (bArgs.ForeColor != Color.Empty)
                            {
                                foreColor = bArgs.ForeColor;
                            }

                            g.DrawRectangle(new Pen(pBox.BorderColor), bCellArea.X, bCellArea.Y, bCellArea.Width, bCellArea.Height);

                            bArgs = new BoxEventArgs(this, bKey, bCellArea, g, true);
                            BeforeCellTextDraw(this, bArgs);
                            if (!bArgs.Cancel)
                            {
                                g.DrawString(_Item, pBox.Info.TextFont, new SolidBrush(foreColor), bCellArea, pBox.DefaultCellStringFormat);
                                bArgs = new BoxEventArgs(this, bKey, bCellArea, g, true);
                                AfterCellDraw(this, bArgs);
                            }
                        }

                        pBox.Info.BoxSubKeyArea[bCellArea] = bKey;

                        #endregion

                    }
                    #endregion

                    // Recursion happens outside the Cancel checks, so sub cells are drawn even
                    // when their main cell was cancelled.
                    if (!pNoSubKey)
                    {

                        if (!String.IsNullOrEmpty(pBox.Info.SubColumnList))
                        {
                            if (!pBox.Info.IsVertical)
                            {

                                // Example: a horizontal cell 100x80 gives sub area Y+40 with
                                // height 40, which the recursive call splits across the width, so
                                // "A,B" become two 50x40 cells.
                                bCellArea = new RectangleF(bCellArea.X, bCellArea.Y + (bSubSplitHeigt * bSubColumnHeightSize), bCellArea.Width, bCellArea.Height - (bSubSplitHeigt * bSubColumnHeightSize));
                            }
                            else
                            {

                                bCellArea = new RectangleF(bCellArea.X + (bSubSplitWidth * bSubColumnWidthSize), bCellArea.Y, bCellArea.Width - (bSubSplitWidth * bSubColumnWidthSize), bCellArea.Height);

                            }


                            // Passing _Item as pParentKey and true for pNoSubKey keeps recursion
                            // to one level and prevents the maps from being reset.
                            DrawBox(pBox, pBox.Info.SubColumnList, _Item, true, g, bCellArea, new PointF(0, 0), null, new System.Windows.Forms.Padding(), pLayer);
                        }
                    }


                    // Advances to the next cell position along the chosen direction.
                    if (!pBox.Info.IsVertical)
                    { _Point.X += _Size.Width; }
                    else
                    {
                        _Point.Y += _Size.Height;
                    }
                }

            }
        }

        /// <summary>
        /// Canvas entry point: draws this box from its own BaseColumnList as a top-level pass.
        /// </summary>
        public override void DrawArea(System.Drawing.Graphics g, RectangleF pArea, PointF pOffset, Image pBackgroundImage, System.Windows.Forms.Padding pPadding, CanvasLayer pLayer)
        {
            DrawBox(this, Info.BaseColumnList, "", false, g, pArea, pOffset, pBackgroundImage, pPadding, pLayer);
        }

        /// <summary>
        /// Restricts deserialization to the listed types, matching on full type name and ignoring
        /// the assembly name.
        /// </summary>
        private sealed class BoxBinder : SerializationBinder
        {
            private static readonly Type[] AllowedTypes = new Type[]
            {
                typeof(DrawItemBox), typeof(BoxInfo), typeof(BoxInfoPrice), typeof(PointF), typeof(SizeF),
                typeof(Color), typeof(Font), typeof(FontStyle), typeof(GraphicsUnit),
                typeof(String), typeof(Boolean), typeof(Single), typeof(Int16), typeof(Int32), typeof(Int64)
            };

            /// <summary>
            /// Any type reachable from the persisted fields must appear in AllowedTypes; adding a
            /// serialized field of another type makes every Deserialize call throw.
            /// </summary>
            public override Type BindToType(string assemblyName, string typeName)
            {
                foreach (Type t in AllowedTypes)
                {
                    if (t.FullName == typeName)
                    {
                        return t;
                    }
                }
                // Throwing here aborts the whole deserialization, so Deserialize propagates the
                // exception rather than returning null.
                throw new SerializationException("Unexpected type in plan data: " + typeName);
            }
        }

        /// <summary>
        /// Returns null when the stream's root object deserializes but is not a DrawItemBox.
        /// </summary>
        public static DrawItemBox Deserialize(byte[] pData)
        {
            DrawItemBox boxDrawing = null;
            using (MemoryStream ms = new MemoryStream(pData))
            {
                ms.Position = 0;
                BinaryFormatter formatter = new BinaryFormatter();
                formatter.Binder = new BoxBinder();
                object boxDrwaingResult = formatter.Deserialize(ms);
                boxDrawing = boxDrwaingResult as DrawItemBox;
            }
            return boxDrawing;
        }
        /// <summary>
        /// Writes the object graph through GetObjectData, so only location, size and Info are
        /// stored.
        /// </summary>
        public byte[] Serialize()
        {
            byte[] resultData = null;
            using (MemoryStream ms = new MemoryStream())
            {
                BinaryFormatter formatter = new BinaryFormatter();
                formatter.Serialize(ms, this);
                resultData = ms.ToArray();
            }
            return resultData;
        }

        /// <summary>
        /// Reads back the three values written by GetObjectData; other base-class state keeps the
        /// constructor defaults.
        /// </summary>
        protected DrawItemBox(SerializationInfo info, StreamingContext context)
        {
            this.CanvasLocation = (PointF)info.GetValue("location", typeof(PointF));
            this.CanvasSize = (SizeF)info.GetValue("size", typeof(SizeF));
            this.Info = (BoxInfo)info.GetValue("info", typeof(BoxInfo));
            // PaidTypePrice is not persisted and would be null after deserialization; the hit-test
            // maps stay null until the first DrawArea call recreates them.
            this.Info.PaidTypePrice = new Dictionary<long, BoxInfoPrice>();
        }
        /// <summary>
        /// Keys "location", "size" and "info" must match the names read in the deserialization
        /// constructor.
        /// </summary>
        void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
        {


            info.AddValue("location", this.CanvasLocation, typeof(PointF));
            info.AddValue("size", this.CanvasSize, typeof(SizeF));
            info.AddValue("info", this.Info, typeof(BoxInfo));
        }
    }
}
