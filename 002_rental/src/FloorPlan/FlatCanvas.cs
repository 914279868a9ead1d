/*
 * Draws a floor plan of rental units as boxes on a canvas and colors each box cell from the flat
 * (lease) records for a chosen date. Init loads the expiry color rules, then the current, reserved
 * and overdue flats for the plan and date, then the plan's boxes from FloorPlanSection rows. Each
 * box's BeforeCellDraw handler looks up the cell key in those flat views to pick its colors.
 * SaveData writes the plan, its boxes and their prices back, and ImportFrom/ExportTo move boxes
 * through a file of serialized byte arrays. CurrentAutoID and CurrentDateTime are shared state:
 * LoadData and LoadFlatData set them, and SaveData and RefreshFlatData read them.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Windows.Forms;
using IxraFen;
using IxraFen.Database;
using SeasonWorkshopDrawing;
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;

namespace rental.FloorPlan
{
	public class FlatCanvas : Canvas
	{
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Section IDs that SaveDetails deletes, together with their price rows, before it writes
		/// the remaining boxes; LoadData resets it to an empty list.
		/// </summary>
		List<long> _DeletedRows = new List<long>();

		/// <summary>
		/// FloorPlan row being edited; -1 makes SaveData insert a new plan instead of updating this
		/// one.
		/// </summary>
		public long CurrentAutoID = -1;
		/// <summary>
		/// Date the flat views were loaded for, and the "today" that expiry thresholds are measured
		/// from in OnBeforeCellDraw.
		/// </summary>
		public DateTime CurrentDateTime = DateTime.Today;

		/// <summary>
		/// Flats whose start/end range contains CurrentDateTime; the view is sorted on flat_code so
		/// FindFlatData can use DataView.Find.
		/// </summary>
		DataTable _FlatDataTable = null;
		DataView _FlatDataView = null;

		/// <summary>
		/// Flats starting after CurrentDateTime, also sorted on flat_code for FindFlatData-style
		/// lookups.
		/// </summary>
		DataTable _FlatReserveDataTable = null;
		DataView _FlatReserveDataView = null;

		/// <summary>
		/// Flats with unbilled expense rows whose lease has ended by CurrentDateTime;
		/// GetFlatOverdueCount runs Compute directly on this table.
		/// </summary>
		DataTable _FlatOverdueDataTable = null;
		DataView _FlatOverDataView = null;
	
		/// <summary>
		/// Color rules filled by LoadExpiry: the exy_type 1 row, the exy_type 0 row, and every
		/// other row in query order.
		/// </summary>
		ExpiryInfo _RentStatus = new ExpiryInfo();
		ExpiryInfo _UnrentStatus = new ExpiryInfo();
		List<ExpiryInfo> _ExpiryStatusList = new List<ExpiryInfo>();

		public List<string> HighlighKeyList = new List<string>();
		/// <summary>
		/// Together with LastHighlightKey, picks the one cell that OnBeforeCellTextDraw hatches;
		/// the box is matched by reference.
		/// </summary>
		public DrawItemBox LastHighlightBox = null;
		public string LastHighlightKey = "";
		/// <summary>
		/// When true, OnBeforeCellDraw skips all flat-based coloring, so cells draw with the box's
		/// own colors.
		/// </summary>
		public bool NoDrawFlatData = false;

        /// <summary>
        /// Backing fields for the MainHeader properties; assigning through the properties also
        /// pushes the colors to every box.
        /// </summary>
        public Color _MainHeaderForeColor = Color.White;
        public Color _MainHeaderBackColor = Color.LightGray;  
        public Color ReserveForeColor = Color.White;
        public Color ReserveBackColor = Color.Black;  
        
        public FlatCanvas()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Expiry rules are loaded first so they are ready before drawing, and the header colors
		/// are applied after LoadData so UpdateUnitMainHeaderColor reaches the boxes it just
		/// created.
		/// </summary>
		public void Init(long pAutoID, DateTime pDate)
		{
			LoadExpiry();
			LoadFlatData(pAutoID, pDate);
            LoadData(pAutoID);

            // These locals shadow the fields of the same name; they hold ARGB ints, and a missing
            // setting falls back to transparent.
            int _MainHeaderForeColor = Common.GetSetting<int>("color_mainheaderfore", Color.Transparent.ToArgb());
            int _MainHeaderBackColor = Common.GetSetting<int>("color_mainheaderback", Color.Transparent.ToArgb());
		    
		    // Going through the property setters rather than the fields is what copies the colors
		    // into each loaded box.
		    MainHeaderForeColor = Color.FromArgb(_MainHeaderForeColor);
            MainHeaderBackColor = Color.FromArgb(_MainHeaderBackColor);
		
			SetCanvasDrawBackground(false);
			
			Bitmap _BackImage = Common.GetDefaultImage();
			if (_BackImage != null)
			{
               this.BackgroundImage = _BackImage;
               this.BackgroundImageLayout = ImageLayout.Tile;
			}
		}
		
		/// <summary>
		/// Returns the shared instance, not a copy, so a caller's changes affect later cell
		/// drawing.
		/// </summary>
		public ExpiryInfo GetRentStatusInfo()
		{
			return _RentStatus;
		}
		
		public ExpiryInfo GetUnrentStatusInfo()
		{
			return _UnrentStatus;
		}

		public List<ExpiryInfo> GetExpiryStatusList()
		{
			return _ExpiryStatusList;
		}
		
		public Color MainHeaderForeColor
        {
            get { return _MainHeaderForeColor; }
            set 
            {
                _MainHeaderForeColor = value;
                UpdateUnitMainHeaderColor();
            }
        }

        public Color MainHeaderBackColor
        {
            get { return _MainHeaderBackColor; }
            set 
            {
                _MainHeaderBackColor = value;
                UpdateUnitMainHeaderColor();
            }
        }
        
	    /// <summary>
	    /// Casts each unit to DrawItemBox with no null check, so the canvas is expected to hold
	    /// DrawItemBox units only.
	    /// </summary>
	    public void UpdateUnitMainHeaderColor()  
        {
        	GetUnitCollection().ForEach(delegate(SeasonWorkshopDrawing.Unit.Drawing _Unit) { 
                DrawItemBox _ItemUnit = (_Unit as DrawItemBox);

                _ItemUnit.MainHeaderForeColor = MainHeaderForeColor;
                _ItemUnit.MainHeaderBackColor = MainHeaderBackColor;
			});
        }

		/// <summary>
		/// Writes the plan header and then its boxes. When CurrentAutoID is -1, a plan row with
		/// blank placeholder values is inserted and its new ID becomes the parent for the boxes.
		/// Otherwise the header update leaves the row as it is, and only the boxes are rewritten.
		/// Returns false, skipping the boxes, when the header command reports an error.
		/// </summary>
		public bool SaveData()
		{
			bool _Result = false;

			string _CommandText = "";
			if (CurrentAutoID == -1)
			{
				_CommandText = @"INSERT INTO [FloorPlan]
                               ([flr_caption]
                               ,[flr_key]
                               ,[flr_description]
                               ,[flr_index]
                               ,[flr_address]
                               ,[flr_floor]
                               ,[flr_block]
                               ,[flr_blg_auto_id]
                               ,[flr_enabled])
                         VALUES
                               (@1
                               ,@2
                               ,@3
                               ,@4
                               ,@5
                               ,@6
                               ,@7
                               ,@8
                               ,@9)";
			}
			else
			{
				_CommandText = @"UPDATE [FloorPlan]
                         set [flr_caption] = [flr_caption]
                        where _auto_id = @0";
			}

			// The third argument is true only for the insert, the case in which ResultAutoID is
			// read afterwards.
			CommandInfo _CommandInfo = new CommandInfo(_CommandText, IxraFen.Database.CommandType.ExecuteNonQuery, CurrentAutoID == -1);
			// @0 is bound even for the insert, where the SQL does not reference it.
			_CommandInfo.AddParameter("@0", DbType.Int64, CurrentAutoID);
			_CommandInfo.AddParameter("@1", DbType.String, "");
			_CommandInfo.AddParameter("@2", DbType.String, "");
			_CommandInfo.AddParameter("@3", DbType.String, "");
			_CommandInfo.AddParameter("@4", DbType.Int32, 0);
			_CommandInfo.AddParameter("@5", DbType.String, "");
			_CommandInfo.AddParameter("@6", DbType.String, "");
			_CommandInfo.AddParameter("@7", DbType.String, "");
			_CommandInfo.AddParameter("@8", DbType.Int32, -1);
			_CommandInfo.AddParameter("@9", DbType.Int32, 1);

			Common.DBController.Execute(_CommandInfo); 
			if (!_CommandInfo.IsError)
			{
				// After an insert, SaveDetails gets the new plan ID, because CurrentAutoID itself
				// is left at -1 here.
				if (CurrentAutoID == -1)
					SaveDetails(_CommandInfo.ResultAutoID);
				else
					SaveDetails(CurrentAutoID);

				_Result = true;
			}

			return _Result;
		}

		/// <summary>
		/// Deletes removed sections first, then inserts or updates each unit in collection order,
		/// numbering fls_index 0, 1, 2 and so on. A box whose Info.Data is null is new and is
		/// inserted. A box loaded by LoadData carries its row and is updated by fls_auto_id. In
		/// both cases its price rows are rewritten from PaidTypePrice.
		/// </summary>
		private void SaveDetails(long pParentAutoID)
		{
			_DeletedRows.ForEach(delegate(long _AutoID){
				string _Query = string.Format("delete from FloorPlanSection where _auto_id = {0}", _AutoID);
				Common.DBController.ExecuteQuery(_Query);

				// Price rows are keyed by section ID, so they are removed along with the section
				// they belong to.
				_Query = string.Format("delete from FloorPlanSectionPrice where flp_fls_auto_id = {0}", _AutoID);
				Common.DBController.ExecuteQuery(_Query);
			});

			int _Index = 0;
			GetUnitCollection().ForEach(delegate(SeasonWorkshopDrawing.Unit.Drawing _Unit) { 
				DrawItemBox _ItemUnit = (_Unit as DrawItemBox);

				string _CommandText = "";

				long _AutoID = -1;
				
				if (_ItemUnit.Info.Data == null)
				{
					_CommandText = @"INSERT INTO [FloorPlanSection]
                                           ([fls_flr_auto_id]
                                           ,[fls_index]
                                           ,[fls_key]
                                           ,[fls_basecolumn]
                                           ,[fls_subcolumn]
                                           ,[fls_isvertical]
                                           ,[fls_location]
                                           ,[fls_size]
                                           ,[fls_graphic]
                                           ,[fls_description]
                                           ,[fls_allowbaseselected]
                                            ,[fls_forecolor]
                                            ,[fls_backcolor]
                                           ,[fls_enabled]
                                           ,[fls_font])
                                     VALUES
                                           (@1
                                           ,@2
                                           ,@3
                                           ,@4
                                           ,@5
                                           ,@6
                                           ,@7
                                           ,@8
                                           ,@9
                                           ,@10
                                           ,@11
                                            ,@12
                                            ,@13
                                           ,@14
                                           ,@15)";
				}
				else
				{
					_AutoID = Convert.ToInt64(_ItemUnit.Info.Data["fls_auto_id"]);

					_CommandText = @"UPDATE [FloorPlanSection]
                                        set [fls_flr_auto_id] = @1
                                           ,[fls_index] = @2
                                           ,[fls_key] = @3
                                           ,[fls_basecolumn] = @4
                                           ,[fls_subcolumn] = @5
                                           ,[fls_isvertical] = @6
                                           ,[fls_location] = @7
                                           ,[fls_size] = @8
                                           ,[fls_graphic] = @9
                                           ,[fls_description] = @10
                                           ,[fls_allowbaseselected] = @11
                                            ,[fls_forecolor] = @12
                                            ,[fls_backcolor] = @13
                                           ,[fls_enabled] = @14
                                           ,[fls_font] = @15
                                        where _auto_id = @0";

					// Existing prices are cleared before the update so the loop below can
					// re-insert the current dictionary without creating duplicates.
					string _Clear = string.Format("delete from FloorPlanSectionPrice where flp_fls_auto_id = {0}", _AutoID);
					Common.DBController.ExecuteQuery(_Clear);
				}

				CommandInfo _CommandInfo = new CommandInfo(_CommandText, IxraFen.Database.CommandType.ExecuteNonQuery, _AutoID == -1);
				_CommandInfo.AddParameter("@0", DbType.Int64, _AutoID);
				_CommandInfo.AddParameter("@1", DbType.Int64, pParentAutoID);
				// Post-increment: the first unit gets index 0, and the counter advances even when
				// a later Execute fails.
				_CommandInfo.AddParameter("@2", DbType.Int32, _Index++);
				_CommandInfo.AddParameter("@3", DbType.String, _ItemUnit.Info.Key);
				_CommandInfo.AddParameter("@4", DbType.String, _ItemUnit.Info.BaseColumnList);
				_CommandInfo.AddParameter("@5", DbType.String, _ItemUnit.Info.SubColumnList);
				_CommandInfo.AddParameter("@6", DbType.Int32, _ItemUnit.Info.IsVertical ? 1 : 0);
				_CommandInfo.AddParameter("@7", DbType.String, Common.PointFToString(_ItemUnit.CanvasLocation));
				_CommandInfo.AddParameter("@8", DbType.String, Common.SizeFToString(_ItemUnit.CanvasSize));
				_CommandInfo.AddParameter("@9", DbType.Binary, DBNull.Value);
				_CommandInfo.AddParameter("@10", DbType.String, "");
				_CommandInfo.AddParameter("@11", DbType.Int32, _ItemUnit.Info.AllowSubKeyCaptionSelected ? 1 : 0);
				_CommandInfo.AddParameter("@12", DbType.Int32, _ItemUnit.Info.ForeColor.ToArgb());
                _CommandInfo.AddParameter("@13", DbType.Int32, _ItemUnit.Info.BackColor.ToArgb());
                _CommandInfo.AddParameter("@14", DbType.Int32, 1);
                // Stored as "Name,Size,Bold,Underline,Strikeout,Italic" with 1/0 flags, for
                // example "Arial,9,1,0,0,1" for bold italic 9pt Arial; LoadData parses this same
                // layout.
                string _Font = string.Format("{0},{1},{2},{3},{4},{5}",
                                       _ItemUnit.Info.TextFont.Name,
                                       _ItemUnit.Info.TextFont.Size,
                                       _ItemUnit.Info.TextFont.Bold ? 1 : 0,
                                       _ItemUnit.Info.TextFont.Underline ? 1 : 0,
                                       _ItemUnit.Info.TextFont.Strikeout ? 1 : 0,
                                       _ItemUnit.Info.TextFont.Italic ? 1 : 0);

                _CommandInfo.AddParameter("@15", DbType.String, _Font);
				// Prices are written only when the section insert or update succeeded.
				bool _Okay = Common.DBController.Execute(_CommandInfo);
				if (_Okay)
				{
					foreach (long _Key in _ItemUnit.Info.PaidTypePrice.Keys)
					{
						decimal _PriceValue = _ItemUnit.Info.PaidTypePrice[_Key].Price;
						decimal _DepositValue = _ItemUnit.Info.PaidTypePrice[_Key].Deposit;

						string _Query = @"INSERT INTO [FloorPlanSectionPrice]
                                               ([flp_fls_auto_id]
                                               ,[flp_paid_type]
                                               ,[flp_price]
                                               ,[flp_deposit])
                                         VALUES
                                               ({0}
                                               ,{1}
                                               ,{2}
                                               ,{3})";

						// For a new section, the inserted row's ID is fetched on the first price
						// so the price rows point at it.
						if (_AutoID == -1)
							_AutoID = _CommandInfo.ResultAutoID;

						Common.DBController.ExecuteQuery(string.Format(_Query, _AutoID, _Key, _PriceValue, _DepositValue));
					}
				}
			});
		}

		/// <summary>
		/// Replaces every unit with the sections of plan pAutoID and sets CurrentAutoID to it. The
		/// inner join means a plan with no sections loads an empty canvas. Each row becomes a
		/// DrawItemBox whose Info.Data keeps the row, so a later SaveDetails updates it instead of
		/// inserting. The draw handlers are attached here.
		/// </summary>
		public void LoadData(long pAutoID)
		{
			_DeletedRows = new List<long>();

			CurrentAutoID = pAutoID;

			string _Query = string.Format(@"select FloorPlan.*
                                        , FloorPlanSection._auto_id as fls_auto_id
                                        , FloorPlanSection.fls_index
                                        , FloorPlanSection.fls_key
                                        , FloorPlanSection.fls_basecolumn
                                        , FloorPlanSection.fls_subcolumn
                                        , FloorPlanSection.fls_isvertical
                                        , FloorPlanSection.fls_location
                                        , FloorPlanSection.fls_size
                                        , FloorPlanSection.fls_graphic
                                        , FloorPlanSection.fls_description
                                        , FloorPlanSection.fls_enabled
                                        , FloorPlanSection.fls_allowbaseselected
                                        , FloorPlanSection.fls_forecolor
                                        , FloorPlanSection.fls_backcolor
                                        , FloorPlanSection.fls_font
                                        from FloorPlan inner join FloorPlanSection on FloorPlan._auto_id = FloorPlanSection.fls_flr_auto_id
                                        where FloorPlan._auto_id = {0}
                                        ", pAutoID);

			RemoveAllUnit();

			DataTable _Table = Common.DBController.Fill(_Query);
			foreach (DataRow _Row in _Table.Rows)
			{
				DrawItemBox _Item = new DrawItemBox();

				// Unparsable location or size strings fall back to PointF.Empty / SizeF.Empty.
				_Item.CanvasLocation = Common.PointFFromString(_Row["fls_location"].ToString(), PointF.Empty);
				_Item.CanvasSize = Common.SizeFFromString(_Row["fls_size"].ToString(), SizeF.Empty);

				_Item.Info = new DrawItemBox.BoxInfo();
				_Item.Info.BaseColumnList = _Row["fls_basecolumn"].ToString();
				_Item.Info.SubColumnList = _Row["fls_subcolumn"].ToString();
				_Item.Info.Key = _Row["fls_key"].ToString();
				_Item.Info.IsVertical = Convert.ToInt32(_Row["fls_isvertical"].ToString()) == 1;
				_Item.Info.AllowSubKeyCaptionSelected = Convert.ToInt32(_Row["fls_allowbaseselected"].ToString()) == 1;
                Color _fls_forecolor = _Item.Info.ForeColor;
                Color _fls_backcolor = _Item.Info.BackColor;
                // A null or non-numeric color column throws inside Convert and is swallowed. If
                // only the back color fails, the fore color read just before it is still kept, and
                // the back color stays at the box default.
                try
                {
                    _fls_forecolor = Color.FromArgb(Convert.ToInt32(_Row["fls_forecolor"]));
                    _fls_backcolor = Color.FromArgb(Convert.ToInt32(_Row["fls_backcolor"]));
                }
                catch (Exception) { }

                _Item.Info.ForeColor = _fls_forecolor;
                _Item.Info.BackColor = _fls_backcolor;
                string _fls_font = _Row["fls_font"].ToString();
				if (!string.IsNullOrEmpty(_fls_font))
				{
					// Needs all six fields of the layout SaveDetails writes, plus a non-empty
					// name, before replacing the default font; an unparsable size leaves _Size at
					// 0.
					string[] _Split = _fls_font.Split(",".ToArray());
					if (_Split.Length >= 6)
					{
						if (!string.IsNullOrEmpty(_Split[0]))
						{
							FontStyle _fls_fontstyle = FontStyle.Regular;
							if (_Split[2] == "1") _fls_fontstyle = _fls_fontstyle | FontStyle.Bold;
							if (_Split[3] == "1") _fls_fontstyle = _fls_fontstyle | FontStyle.Underline;
							if (_Split[4] == "1") _fls_fontstyle = _fls_fontstyle | FontStyle.Strikeout;
							if (_Split[5] == "1") _fls_fontstyle = _fls_fontstyle | FontStyle.Italic;

							decimal _Size = 0;
							decimal.TryParse(_Split[1], out _Size);

							_Item.Info.TextFont = new Font(_Split[0], (float)_Size, _fls_fontstyle);
						}
					}
				}

				// Keeping the row marks the box as already saved, and SaveDetails reads
				// fls_auto_id from it.
				_Item.Info.Data = _Row;

				_Item.BeforeCellDraw += new EventHandler<DrawItemBox.BoxEventArgs>(OnBeforeCellDraw);
				_Item.BeforeCellTextDraw += new EventHandler<DrawItemBox.BoxEventArgs>(OnBeforeCellTextDraw);
				_Item.AfterCellDraw += new EventHandler<DrawItemBox.BoxEventArgs>(OnAfterCellDraw);

				_Item.Info.PaidTypePrice = new Dictionary<long, DrawItemBox.BoxInfoPrice>();
				// One query per section loads its prices by paid type; a repeated paid type keeps
				// the last row read.
				DataTable _PriceTable = Common.DBController.Fill(string.Format("select * from FloorPlanSectionPrice where flp_fls_auto_id = {0}", _Row["fls_auto_id"]));
				foreach (DataRow _PriceRow in _PriceTable.Rows)
				{
					_Item.Info.PaidTypePrice[Convert.ToInt64(_PriceRow["flp_paid_type"])] = new DrawItemBox.BoxInfoPrice() 
					{ 
						Price = Convert.ToDecimal(_PriceRow["flp_price"]), 
						Deposit = Convert.ToDecimal(_PriceRow["flp_deposit"])
					};

				}

				// Called as AddUnit(item, false, false) for every loaded section.
				AddUnit(_Item, false, false);
			}
                    
            UpdateUnitMainHeaderColor();

			Invalidate();
		}

		/// <summary>
		/// Builds the cell key as "BoxKey.FullKey", or just FullKey when the box has no key; for
		/// example box "A" and cell "101" give "A.101". It then layers colors in increasing
		/// priority: the unrented default, then reserve colors, then rent status, then the expiry
		/// rule matched on flat_enddate, and finally the contract type's own colors. Active only
		/// when the canvas mode is not None and NoDrawFlatData is false.
		/// </summary>
		void OnBeforeCellDraw(object sender, DrawItemBox.BoxEventArgs e)
		{
			string _Key = "";
			if (!string.IsNullOrEmpty(e.Box.Info.Key))
			{
				_Key = string.Format("{0}.{1}", e.Box.Info.Key, e.FullKey);
			}
			else
			{
				_Key = string.Format("{0}", e.FullKey);
			}

			if (Setting.CanvasMode != Mode.None && !NoDrawFlatData)
			{
				// For a box with sub-columns, the base caption cell is left uncolored unless
				// AllowSubKeyCaptionSelected is set; sub-item cells go through.
				if (!string.IsNullOrEmpty(e.Box.Info.SubColumnList) && !e.Box.Info.AllowSubKeyCaptionSelected && !e.IsSubItem)
					return;

				Color _ForeColor = Color.Yellow;
				Color _BackColor = Color.Black;

				if (_UnrentStatus != null)
				{
					_ForeColor = _UnrentStatus.ForeColor;
					_BackColor = _UnrentStatus.BackColor;
				}

				DataRow _FlatRow = FindFlatData(_Key);


				DataRow _FlatResRow = FindFlatReserveData(_Key);
				// A reserved flat paints the cell first; a current flat for the same key paints
				// over it below.
				if (_FlatResRow != null)
				{
					_ForeColor = ReserveForeColor;
					_BackColor = ReserveBackColor;

					e.G.FillRectangle(new SolidBrush(_BackColor), e.Area);
				}

				int _OverdueCount = 0;
				if (_FlatRow != null)
				{
					if (_RentStatus != null)
					{
						_ForeColor = _RentStatus.ForeColor;
						_BackColor = _RentStatus.BackColor;
					}

					if (!_FlatRow.IsNull("flat_enddate"))
					{
						DateTime _Date = Convert.ToDateTime(_FlatRow["flat_enddate"]);

						ExpiryInfo _ExpiryInfo = GetExpiryInfo(_Date, CurrentDateTime);
						if (_ExpiryInfo != null)
						{
							_ForeColor = _ExpiryInfo.ForeColor;
							_BackColor = _ExpiryInfo.BackColor;
						}
					}
					
					// Contract type colors override any expiry color; a null column leaves the
					// earlier choice.
					if (!_FlatRow.IsNull("cot_forecolor"))
						_ForeColor = Color.FromArgb(Convert.ToInt32(_FlatRow["cot_forecolor"]));

					if (!_FlatRow.IsNull("cot_backcolor"))
						_BackColor = Color.FromArgb(Convert.ToInt32(_FlatRow["cot_backcolor"]));

					e.G.FillRectangle(new SolidBrush(_BackColor), e.Area);

					long _AutoID = Convert.ToInt64(_FlatRow["_auto_id"]);

					// Records which flat row the cell showed, keyed by the same composite key.
					e.Box.Info.KeyDataRowList[_Key] = _FlatRow;

					// Passing the current flat's ID leaves its own overdue row out of the count;
					// -1 counts every overdue row with this key.
					_OverdueCount = GetFlatOverdueCount(_Key, _AutoID);
				}
				else
				{
					_OverdueCount = GetFlatOverdueCount(_Key, -1);
				}

				if (_OverdueCount > 0)
				{
					// A 4-pixel-wide red bar inset 3 pixels from the left, top and bottom: a cell
					// at (10,20) sized 100x40 gets a bar at (13,23) sized 4x34.
					RectangleF _OverdueArea = new RectangleF(e.Area.X + 3, e.Area.Top + 3, 4, e.Area.Height - 6);
					e.G.FillRectangle(new SolidBrush(Color.Red), _OverdueArea);
				}

				// Hands the final colors back through the event args to the box's own drawing.
				e.ForeColor = _ForeColor;
				e.BackColor = _BackColor;
			}
		}

		/// <summary>
		/// Hatches the highlighted cell with a translucent black diagonal pattern; the key is built
		/// the same way as in OnBeforeCellDraw, so LastHighlightKey must use that "BoxKey.FullKey"
		/// form.
		/// </summary>
		void OnBeforeCellTextDraw(object sender, DrawItemBox.BoxEventArgs e)
		{
			if ((object)e.Box == (object)LastHighlightBox)
			{
				string _Key = "";
				if (string.IsNullOrEmpty(e.Box.Info.Key))
				{
					_Key = e.FullKey;
				}
				else
				{
					_Key = string.Format("{0}.{1}", e.Box.Info.Key, e.FullKey);
				}

				if (_Key == LastHighlightKey)
				{
					HatchBrush _HatchBrush = new HatchBrush(HatchStyle.ForwardDiagonal, Color.FromArgb(80, Color.Black), Color.Transparent);
					e.G.FillRectangle(_HatchBrush, e.Area.X, e.Area.Y, e.Area.Width - 1, e.Area.Height - 1);
				}
			}
		}
		
		void OnAfterCellDraw(object sender, DrawItemBox.BoxEventArgs e)
		{
		}
		
		public void ClearAllUnit()
		{
			RemoveAllUnit();
			Invalidate();
		}
		
		/// <summary>
		/// Asks each unit in collection order and keeps the first non-empty hit, prefixed with the
		/// box key the same way cell keys are built. Later units are skipped by the empty check,
		/// since ForEach cannot break. Returns "" when nothing is hit.
		/// </summary>
		public string GetHitTest(PointF pPoint, bool pIncludeSubColumn)
		{
			string _Result = "";

			GetUnitCollection().ForEach(delegate(SeasonWorkshopDrawing.Unit.Drawing _Unit) {
				if (string.IsNullOrEmpty(_Result))
				{
					DrawItemBox _ItemUnit = (_Unit as DrawItemBox);

					string _Hit = _ItemUnit.Info.GetHitTest(pPoint, pIncludeSubColumn);
					if (!string.IsNullOrEmpty(_Hit))
					{
						if (!string.IsNullOrEmpty(_ItemUnit.Info.Key))
						{
							_Result = string.Format("{0}.{1}", _ItemUnit.Info.Key, _Hit);
						}
						else
						{
							_Result = _Hit;
						}
					}
				}
			});

			return _Result;
		}
		
		/// <summary>
		/// Returns null before LoadFlatData has run or when no current flat has this flat_code.
		/// </summary>
		public DataRow FindFlatData(string pKey)
		{
			DataRow _Result = null;
			
			if (_FlatDataView != null)
			{
				int _Index = _FlatDataView.Find(pKey);
				if (_Index >= 0)
				{
					_Result = _FlatDataView[_Index].Row;
				}
			}
			
			return _Result;
		}
		
		public DataRow FindFlatReserveData(string pKey)
		{
			DataRow _Result = null;

			if (_FlatReserveDataView != null)
			{
				int _Index = _FlatReserveDataView.Find(pKey);
				if (_Index >= 0)
				{
					_Result = _FlatReserveDataView[_Index].Row;
				}
			}
			
			return _Result;
		}

		/// <summary>
		/// Reloads only the flat views for the stored plan and date; the boxes themselves are left
		/// as they are.
		/// </summary>
		public void RefreshFlatData()
		{
			LoadFlatData(CurrentAutoID, CurrentDateTime);
		}
		
		/// <summary>
		/// Runs three queries for pDate, formatted as yyyy/MM/dd and compared as text. The current
		/// set covers start &lt;= date &lt;= end inclusive. The reserve set covers start strictly
		/// after the date. The overdue set covers flats with expense rows whose flx_inv_auto_id is
		/// 0 or below and whose end date is on or before the date. Each view is sorted on flat_code
		/// to match the cell keys that are looked up.
		/// </summary>
		public void LoadFlatData(long pAutoID, DateTime pDate)
		{
			CurrentDateTime = pDate;
			
			#region Flat Data
					string _Query = string.Format(@"select Flat.*
                                        , ContractType.cot_name, ContractType.cot_forecolor, ContractType.cot_backcolor
                                        from Flat 
                                        left join ContractType on ContractType._auto_id = Flat.flat_cot_auto_id
                                        where ('{0}' >= flat_startdate and '{0}' <= flat_enddate) 
                                        and flat_flr_auto_id = {1}
                                        order by flat_startdate, flat_enddate", pDate.ToString("yyyy/MM/dd"), pAutoID);

			_FlatDataTable = Common.DBController.Fill(_Query);
			_FlatDataView = new DataView(_FlatDataTable);
			_FlatDataView.Sort = "flat_code";
			#endregion

			#region Reserve Data
			_Query = string.Format(@"select Flat.*
                                        , ContractType.cot_name, ContractType.cot_forecolor, ContractType.cot_backcolor
                                        from Flat 
                                        left join ContractType on ContractType._auto_id = Flat.flat_cot_auto_id
                                        where (flat_startdate > '{0}') 
                                        and flat_flr_auto_id = {1}
                                        order by flat_startdate, flat_enddate", pDate.ToString("yyyy/MM/dd"), pAutoID);

			_FlatReserveDataTable = Common.DBController.Fill(_Query);
			_FlatReserveDataView = new DataView(_FlatReserveDataTable);
			_FlatReserveDataView.Sort = "flat_code";
			#endregion

			#region Expiry Data
			// This query is filtered by date only, not by flat_flr_auto_id.
			_FlatOverdueDataTable = Common.DBController.Fill(string.Format(@"select Flat._auto_id, Flat.flat_code
                                                                                from Flat
                                                                                inner join FloorPlanExpense on FloorPlanExpense.flx_flat_auto_id = Flat._auto_id
	                                                                            where FloorPlanExpense.flx_inv_auto_id <= 0
	                                                                            and Flat.flat_enddate <= '{0}'
	                                                                            ", pDate.ToString("yyyy/MM/dd")));
			
			_FlatOverDataView = new DataView(_FlatOverdueDataTable);
			_FlatOverDataView.Sort = "flat_code";
			#endregion
		}
		
		/// <summary>
		/// Doubles single quotes so the code can sit inside the DataTable filter literal. The
		/// result is what Compute's sum over the matching rows parses to as an int. No matching
		/// rows gives DBNull, whose text fails TryParse, so the method returns 0. A sum beyond the
		/// int range also returns 0. OnBeforeCellDraw only tests the result for being above zero.
		/// </summary>
		public int GetFlatOverdueCount(string pFlatCode, long pAutoID)
		{
			int _Result = 0;

			string _FlatCode = (pFlatCode ?? "").Replace("'", "''");

			object _Count = 0;
			if (pAutoID == -1)
				_Count = _FlatOverdueDataTable.Compute("sum(_auto_id)", string.Format("flat_code = '{0}'", _FlatCode));
			else
				_Count = _FlatOverdueDataTable.Compute("sum(_auto_id)", string.Format("_auto_id <> {0} and flat_code = '{1}'", pAutoID, _FlatCode));

			if (int.TryParse(_Count.ToString(), out _Result))
			{
				return _Result;
			}

			return 0;
		}
		
		/// <summary>
		/// A null end date gives the unrented status. Otherwise the first rule in list order whose
		/// pCurrentDate + Days reaches pEndDate wins, falling back to the rent status. For example,
		/// with today 1 Jan, rules of 7 and 30 days, and an end date of 5 Jan, the 7-day rule gives
		/// 8 Jan &gt;= 5 Jan and is chosen.
		/// </summary>
		public ExpiryInfo GetExpiryInfo(DateTime? pEndDate, DateTime pCurrentDate)
		{
			ExpiryInfo _StatusInfo = _UnrentStatus;

			if (pEndDate != null)
			{
				_StatusInfo = _RentStatus;

				foreach (ExpiryInfo _Item in _ExpiryStatusList)
				{
					DateTime _Date = _Item.GetExpiryDate(pCurrentDate);
					if (_Date >= pEndDate)
					{
						_StatusInfo = _Item;
						break;
					}
				}
			}

			return _StatusInfo;
		}
		
		/// <summary>
		/// Sorting by exy_type then exy_days puts the expiry rules in ascending days within each
		/// type, which GetExpiryInfo's first-match loop depends on. If several rows share type 1 or
		/// type 0, the last one read replaces the status. If no such row exists, the previous
		/// instance is kept.
		/// </summary>
		public void LoadExpiry()
		{
			string _Query = "select * from Expiry order by exy_type, exy_days, exy_name";
			DataTable _Table = Common.DBController.Fill(_Query);
			_ExpiryStatusList.Clear();

			foreach (DataRow _Row in _Table.Rows)
			{
				ExpiryInfo _Item = new ExpiryInfo()
				{
					Type = ExpiryType.Rent,
					Days = Convert.ToInt32(_Row["exy_days"]),
					ForeColor = Color.FromArgb(Convert.ToInt32(_Row["exy_forecolor"])),
					BackColor = Color.FromArgb(Convert.ToInt32(_Row["exy_backcolor"])),
					Name = _Row["exy_name"].ToString()
				};

				// Type 1 is the rent status, type 0 the unrented status, and any other value
				// becomes an expiry rule.
				if (Convert.ToInt32(_Row["exy_type"]) == 1)
				{
					_Item.Type = ExpiryType.Rent;
					_RentStatus = _Item;
				}
				else if (Convert.ToInt32(_Row["exy_type"]) == 0)
				{
					_Item.Type = ExpiryType.Unrent;
					_UnrentStatus = _Item;
				}
				else
				{
					_Item.Type = ExpiryType.Expiry;
					_ExpiryStatusList.Add(_Item);
				}
			}
		}
		
		/// <summary>
		/// Does the same classification as LoadExpiry on a fresh query without touching instance
		/// state, so it can be called without a canvas. With a null end date the lifted &gt;=
		/// comparison is false for every rule, so the unrented row is returned. It returns null
		/// when the chosen status row does not exist.
		/// </summary>
		public static ExpiryInfo CheckExpiryInfo(DateTime? pEndDate, DateTime pCurrentDate)
		{
			ExpiryInfo _StatusInfo = null;

			ExpiryInfo _RentStatus = null;
			ExpiryInfo _UnrentStatus = null;
			List<ExpiryInfo> _ExpiryStatusList = new List<ExpiryInfo>();


			string _Query = "select * from Expiry order by exy_type, exy_days, exy_name";
			DataTable _Table = Common.DBController.Fill(_Query);

			foreach (DataRow _Row in _Table.Rows)
			{
				ExpiryInfo _Item = new ExpiryInfo()
				{
					Type = ExpiryType.Rent,
					Days = Convert.ToInt32(_Row["exy_days"]),
					ForeColor = Color.FromArgb(Convert.ToInt32(_Row["exy_forecolor"])),
					BackColor = Color.FromArgb(Convert.ToInt32(_Row["exy_backcolor"])),
					Name = _Row["exy_name"].ToString()
				};

				if (Convert.ToInt32(_Row["exy_type"]) == 1)
				{
					_Item.Type = ExpiryType.Rent;
					_RentStatus = _Item;
				}
				else if (Convert.ToInt32(_Row["exy_type"]) == 0)
				{
					_Item.Type = ExpiryType.Unrent;
					_UnrentStatus = _Item;
				}
				else
				{
					_Item.Type = ExpiryType.Expiry;
					_ExpiryStatusList.Add(_Item);
				}
			}

			if (pEndDate == null)
				_StatusInfo = _UnrentStatus;
			else
				_StatusInfo = _RentStatus;

			foreach (ExpiryInfo _Item in _ExpiryStatusList)
			{
				DateTime _Date = _Item.GetExpiryDate(pCurrentDate);
				if (_Date >= pEndDate)
				{
					_StatusInfo = _Item;
					break;
				}
			}

			return _StatusInfo;
		}
		
		public class ExpiryInfo
		{
			public Color ForeColor = Color.Transparent;
			public Color BackColor = Color.Transparent;
			public ExpiryType Type = ExpiryType.Unrent;
			public int Days = 0;
			public string Name = "";
			
			/// <summary>
			/// Adds Days to pDate; a negative Days gives an earlier date.
			/// </summary>
			public DateTime GetExpiryDate(DateTime pDate)
			{
				return pDate.AddDays(Days);
			}
		}

		/// <summary>
		/// Lets deserialization resolve only List&lt;byte[]&gt;, byte[] and byte[][]. Any other
		/// name, including one Type.GetType cannot resolve to a type, throws
		/// SerializationException.
		/// </summary>
		sealed class ByteListBinder : SerializationBinder
		{
			public override Type BindToType(string assemblyName, string typeName)
			{
				Type _Type = Type.GetType(string.Format("{0}, {1}", typeName, assemblyName));
				if (_Type != typeof(List<byte[]>) && _Type != typeof(byte[]) && _Type != typeof(byte[][]))
					throw new SerializationException(string.Format("Type not allowed: {0}", typeName));

				return _Type;
			}
		}
		
		/// <summary>
		/// Sizes the bitmap to the bounds of the selected units, with each dimension at least 500,
		/// plus the origin offset and a 100-pixel margin. A selection at (20,30) sized 300x800
		/// gives 20+500+100 by 30+800+100, that is 620x930. It then draws pArea into it.
		/// </summary>
		public Bitmap GetBitmap(Rectangle pArea)
		{
            RectangleF _SelectedArea = GetSelectedAreaRect(GetUnitCollection());

            if (_SelectedArea.Width < 500)
                _SelectedArea.Width = 500;

            if (_SelectedArea.Height < 500)
                _SelectedArea.Height = 500;

            Bitmap _ShopPlate = new Bitmap(Convert.ToInt32(_SelectedArea.X) + Convert.ToInt32(_SelectedArea.Width) + 100, Convert.ToInt32(_SelectedArea.Y) + Convert.ToInt32(_SelectedArea.Height) + 100);          
            using (Graphics _ShopPlateGraphics = Graphics.FromImage(_ShopPlate))
            {
                _ShopPlateGraphics.CompositingQuality = CompositingQuality.HighQuality;
                _ShopPlateGraphics.InterpolationMode = InterpolationMode.HighQualityBilinear;
                _ShopPlateGraphics.SmoothingMode = SmoothingMode.AntiAlias;

                DrawArea(_ShopPlateGraphics, pArea, false);
            } 

			return _ShopPlate;
		} 

		/// <summary>
		/// Appends the imported boxes to the units already on the canvas without clearing them
		/// first; entries that DrawItemBox.Deserialize returns as null are skipped.
		/// </summary>
		public void ImportFrom(string pFile)
		{
			List<byte[]> _Result = new List<byte[]>();

			using (FileStream _FS = File.Open(pFile, FileMode.Open))
			{
				BinaryFormatter _BF = new BinaryFormatter();
				// The binder restricts what the formatter will build to the byte-array types that
				// ExportTo writes.
				_BF.Binder = new ByteListBinder();
				object _Object = _BF.Deserialize(_FS);
				_Result = _Object as List<byte[]>;
			}

			_Result.ForEach(delegate(byte[] _Item) {
				DrawItemBox _DI = DrawItemBox.Deserialize(_Item);
				if (_DI != null)
				{
					AddUnit(_DI, false, false);
				}
			});

			InvalidateOptimized(false);
		}

		/// <summary>
		/// Writes one serialized byte array per unit, wrapped in a List&lt;byte[]&gt;, which is the
		/// shape ImportFrom reads back, then shows an information message.
		/// </summary>
		public void ExportTo(string pFile)
		{
			List<byte[]> _Result = new List<byte[]>();

			GetUnitCollection().ForEach(delegate(SeasonWorkshopDrawing.Unit.Drawing _Unit) {

				DrawItemBox _DI = (_Unit as DrawItemBox);
				byte[] _SerialObject = _DI.Serialize();

				_Result.Add(_SerialObject);
			});

			using (FileStream _FS = File.Create(pFile))
			{
				BinaryFormatter _BF = new BinaryFormatter();
				_BF.Serialize(_FS, _Result);
				_FS.Flush();
				_FS.Close();
			}

			Common.ShowMessage("平面已儲存。", IxraFen.General.Message.MessageType.Information);
		}
	
		/// <summary>
		/// Disposes the designer container, if one was created, before the base canvas.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
		}

		#endregion
	}
}
