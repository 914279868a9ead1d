/*
 * Shows a floor plan canvas in one of two modes. In selection mode it browses flats for a chosen
 * date, opens contract editing for a clicked cell, and shades a month calendar with that cell's
 * rented and paid days. In design mode it adds, copies, resizes, deletes, imports, exports and
 * saves boxes, and edits per-box prices. Callers pick the mode with ShowSelectOnly or ShowDesign
 * and then call Init, which loads the flat and expense tables that calendar drawing filters day by
 * day. The _Loading flag mutes the combo and price-input handlers while the code itself is setting
 * their values.
 */
using static IxraFen.General.Message;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace rental.FloorPlan
{
    public partial class FloorPlanForm : Form
    {
        /// <summary>
        /// _Loading is raised before LoadFloorPlan because binding the combo's DataSource can raise
        /// SelectedIndexChanged. That handler would otherwise call Init before any caption, plan id
        /// or date has been supplied.
        /// </summary>
        public FloorPlanForm()
        {
            InitializeComponent();

            _Loading = true;
            Common.SetApperance(aProperty, Common.GetFont(12, FontStyle.Regular));
            // Seven weekday captions, starting from Sunday at index 0.
            aCalendar.SetupWeekname(new[] { "日", "一", "二", "三", "四", "五", "六" });
            aCalendar.Today = DateTime.Today;

            LoadFloorPlan();
            // The rent inputs are created here with Price and Deposit set in their initializers,
            // before their change handler is attached, so building them writes nothing to any box.
            InitRentInfo();
            _Loading = false;

            // 繳款記錄
            _ShowInvoiceButton = new Button();

            // 合約管理
            _ShowContractButton = new Button();

            // 會員資料
            _ShowCustomerButton = new Button();

            // The buttons are added after the designer's children and then brought to the front,
            // so they stay above aCaption, which docks Right or Fill across the same panel.
            aTopPanel.Controls.Add(_ShowInvoiceButton);
            aTopPanel.Controls.Add(_ShowContractButton);
            aTopPanel.Controls.Add(_ShowCustomerButton);

            _ShowInvoiceButton.BringToFront();
            _ShowContractButton.BringToFront();
            _ShowCustomerButton.BringToFront();


            _ShowInvoiceButton.Text = "繳款記錄";
            // Width is the preferred text width plus 10 px, and height matches aSearch so the row
            // lines up. For example, a preferred width of 80 gives a 90 px button.
            _ShowInvoiceButton.Size = new Size(_ShowInvoiceButton.GetPreferredSize(_ShowInvoiceButton.Size).Width + 10, aSearch.Height);
            // The buttons are chained left to right from 10 px past aSearch. RefreshUI repeats the
            // same placement because aSearch can move.
            _ShowInvoiceButton.Location = new Point(aSearch.Right + 10, aSearch.Top);
            _ShowInvoiceButton.Click += (object sender, EventArgs e) =>
            {
                // The empty args object only carries the invoice listing arguments. RefreshData
                // runs after OnShowListingType returns, so payment changes reach the canvas.
                var _Args = new memdb.controls.ButtonClickArgs(null, null, null, null, null, null, null);
                _Args.Args = new Master.InvoiceEdit.InvoiceArgs("繳款記錄", 2, -1, true, ExpenseType.Normal) { ShowFlatFilter = true };
                Master.InvoiceEdit.OnShowListingType(sender, _Args, EventType.Flat, -1, "");
                RefreshData();
            };
            _ShowContractButton.Text = "合約管理";
            _ShowContractButton.Size = new Size(_ShowContractButton.GetPreferredSize(_ShowContractButton.Size).Width + 10, aSearch.Height);
            _ShowContractButton.Location = new Point(_ShowInvoiceButton.Right + 10, _ShowInvoiceButton.Top);
            _ShowContractButton.Click += (object sender, EventArgs e) =>
            {
                // Opens the contract listing for flats, then reloads the canvas for the picked
                // date.
                Master.FloorPlanContractEdit.OnShowListing(this, null, EventType.Flat);
                RefreshData();
            };

            _ShowCustomerButton.Text = "會員資料";
            _ShowCustomerButton.Size = new Size(_ShowCustomerButton.GetPreferredSize(_ShowCustomerButton.Size).Width + 10, aSearch.Height);
            _ShowCustomerButton.Location = new Point(_ShowContractButton.Right + 10, _ShowContractButton.Top);
            _ShowCustomerButton.Click += (object sender, EventArgs e) =>
            {
                // A throwaway button is passed as the sender so that the listing receives a
                // caption.
                Master.CustomerEdit.OnShowListing(new memdb.controls.button() { Caption = "會員資料" }, null);
                RefreshData();
            };
        }

        /// <summary>
        /// Set true only by ShowDesign. FormClosing asks for confirmation while it is true, and a
        /// successful save clears it so its own Close does not ask again.
        /// </summary>
        private Boolean _AskClose = false;
        /// <summary>
        /// The flat and expense tables cover the current floor plan only and are replaced by
        /// LoadFlatData. Their views are re-filtered for every calendar cell, so whatever RowFilter
        /// was set last stays in place.
        /// </summary>
        private DataTable _AllFlatDataTable = new DataTable();
        /// <summary>
        /// Null until LoadFlatData first runs from Init.
        /// </summary>
        private DataView _AllFlatDataView = null;
        private DataTable _AllFloorPlanExpenseDataTable = new DataTable();
        private DataView _AllFloorPlanExpenseDataView = null;

        // 設定資料
        private Color _RentColor = Color.LightGray;
        /// <summary>
        /// These LightGray, white and black values are placeholders that Init replaces with stored
        /// settings.
        /// </summary>
        private Color _PaidRentColor = Color.LightGray;
        private Color _MainHeaderColor = Color.LightGray;
        private Color _ReserveForeColor = Color.White;
        private Color _ReserveBackColor = Color.Black;

        /// <summary>
        /// Null until the constructor assigns them. RefreshUI checks all three before moving them,
        /// because it may run before they exist.
        /// </summary>
        private Button _ShowInvoiceButton = null;
        private Button _ShowContractButton = null;
        private Button _ShowCustomerButton = null;

        /// <summary>
        /// While true, aFloorPlan_SelectedIndexChanged and OnInputOnValueChange return at once.
        /// This keeps programmatic value changes from re-running Init or writing prices into boxes.
        /// </summary>
        private Boolean _Loading = false;

        /// <summary>
        /// Only enabled plans are loaded, ordered by index and then caption. ValueMember and
        /// DisplayMember are set before DataSource so the bound list uses them from the first item.
        /// </summary>
        public void LoadFloorPlan()
        {
            var _FloorPlan = Common.DBController.Fill("select * from FloorPlan where flr_enabled = 1 order by flr_index, flr_caption");
            aFloorPlan.ValueMember = "_auto_id";
            aFloorPlan.DisplayMember = "flr_caption";
            aFloorPlan.DataSource = new DataView(_FloorPlan);
        }

        /// <summary>
        /// Maximizing first means RefreshUI places the buttons against the final layout of aSearch.
        /// The canvas takes focus so it gets keyboard input right away.
        /// </summary>
        private void FloorPlanForm_Shown(object sender, EventArgs e)
        {
            WindowState = FormWindowState.Maximized;
            RefreshUI();
            RefreshCalendar();
            aCanvas.Focus();
        }

        public void ShowSelectOnly()
        {
            _AskClose = false;
            aCanvas.Setting.CanvasMode = SeasonWorkshopDrawing.Canvas.Mode.FlatSelect;
            // Switching modes changes how the canvas hits and draws, so it is repainted at once.
            aCanvas.InvalidateOptimized(false);
        }

        public void ShowDesign()
        {
            _AskClose = true;
            aCanvas.Setting.CanvasMode = SeasonWorkshopDrawing.Canvas.Mode.FlatDesign;
            aCanvas.InvalidateOptimized(false);
        }

        public void RefreshFlatData()
        {
            aCanvas.RefreshFlatData();
        }

        /// <summary>
        /// RefreshMonthInfo followed by Invalidate redraws every day cell, and each cell passes
        /// through aCalendar_OnBeforeCellDraw. The caption shows the highlighted cell key and the
        /// month as a four-digit year and two-digit month.
        /// </summary>
        public void RefreshCalendar()
        {
            aCalendar.RefreshMonthInfo();
            aCalendar.Invalidate();

            aSelectedCaption.Text = aCanvas.LastHighlightKey;
            aMonthCaption.Text = aCalendar.Date.ToString("yyyy-MM");
        }

        /// <summary>
        /// Design mode hides the date, search and floor plan tools and the calendar panel, and lets
        /// the caption fill the top row. Any other mode hides the design, property and rent panels
        /// and docks the caption right. The mode must be set before this runs.
        /// </summary>
        public void RefreshUI()
        {
            if (aCanvas.Setting.CanvasMode == SeasonWorkshopDrawing.Canvas.Mode.FlatDesign)
            {
                // 隱藏工具
                aDateCaption.Visible = false;
                aDate.Visible = false;
                aSearch.Visible = false;
                aFloorPlan.Visible = false;

                aMonthDockPanel.Hide();

                aCaption.Dock = DockStyle.Fill;
                aCaption.TextAlign = ContentAlignment.MiddleLeft;
            }
            else
            {
                // 隱藏工具
                aToolDockPanel.Hide();
                aPropertyDockPanel.Hide();
                aRentDockPanel.Hide();


                aDateCaption.Visible = true;
                aDate.Visible = true;
                aSearch.Visible = true;
                aCaption.Dock = DockStyle.Right;
                aCaption.TextAlign = ContentAlignment.MiddleRight;
            }

            // The buttons are re-placed whatever the mode, because ShowFloorPlanList may have
            // shifted aSearch.
            if (_ShowInvoiceButton != null && _ShowContractButton != null && _ShowCustomerButton != null)
            {
                _ShowInvoiceButton.Location = new Point(aSearch.Right + 10, aSearch.Top);
                _ShowContractButton.Location = new Point(_ShowInvoiceButton.Right + 10, _ShowInvoiceButton.Top);
                _ShowCustomerButton.Location = new Point(_ShowContractButton.Right + 10, _ShowContractButton.Top);
            }
        }

        /// <summary>
        /// Has no effect in design mode. Otherwise aSearch moves 20 px right of the combo when the
        /// list shows, or 20 px right of the date picker when it is hidden. The three added buttons
        /// follow only on the next RefreshUI.
        /// </summary>
        public void ShowFloorPlanList(Boolean pShow)
        {
            if (aCanvas.Setting.CanvasMode != SeasonWorkshopDrawing.Canvas.Mode.FlatDesign)
            {
                aFloorPlan.Visible = pShow;
                if (pShow)
                {
                    aSearch.Left = aFloorPlan.Right + 20;
                }
                else
                {
                    aSearch.Left = aDate.Right + 20;
                }
            }
        }

        /// <summary>
        /// Loads the display colours, sets captions and the date, points the canvas at plan
        /// pAutoID, then loads that plan's tables and legend. LoadFlatData must come after
        /// aCanvas.Init because its queries read aCanvas.CurrentAutoID.
        /// </summary>
        public void Init(String pCaption, long pAutoID, DateTime pDate)
        {
            // Guards the SelectedValue assignment below, which would otherwise raise
            // SelectedIndexChanged and call Init again recursively.
            _Loading = true;

            // Settings hold colours as ARGB integers. The default Color.Transparent.ToArgb() is
            // 16777215, which is alpha 0 with white RGB, and Color.White.ToArgb() is -1.
            int _RentColorInt = Common.GetSetting("color_rent", Color.Transparent.ToArgb());
            int _PaidRentColorInt = Common.GetSetting("color_paidrent", Color.Transparent.ToArgb());
            int _MainHeaderColorInt = Common.GetSetting("color_mainheader", Color.Transparent.ToArgb());
            int _ReserveForeColorInt = Common.GetSetting("color_reservefore", Color.White.ToArgb());
            int _ReserveBackColorInt = Common.GetSetting("color_reserveback", Color.Black.ToArgb());

            _RentColor = Color.FromArgb(_RentColorInt);
            _PaidRentColor = Color.FromArgb(_PaidRentColorInt);
            _MainHeaderColor = Color.FromArgb(_MainHeaderColorInt);
            _ReserveForeColor = Color.FromArgb(_ReserveForeColorInt);
            _ReserveBackColor = Color.FromArgb(_ReserveBackColorInt);

            // The canvas gets the reserve colours directly. The rent colours are used here only
            // for the legend labels and the calendar fills.
            aCanvas.ReserveForeColor = _ReserveForeColor;
            aCanvas.ReserveBackColor = _ReserveBackColor;

            // 租出
            aRentStatus.Text = "已租";
            aRentStatus.BackColor = _RentColor;

            // 已繳款
            aRentPaidStatus.Text = "已繳款";
            aRentPaidStatus.BackColor = _PaidRentColor;

            aCaption.Text = pCaption;
            // Assigning aDate can raise ValueChanged, and therefore RefreshData, because _Loading
            // does not block that handler.
            aDate.Value = pDate.Date;
            aCanvas.Init(pAutoID, pDate);

            LoadFlatData();

            // Selects the combo entry matching the plan. The _Loading flag keeps this from
            // re-entering Init.
            aFloorPlan.SelectedValue = pAutoID;
            // Built after aCanvas.Init because the legend entries come from the canvas's status
            // data.
            LoadExpiryLegend();

            _Loading = false;
        }

        /// <summary>
        /// Rebuilds the legend as AutoSize labels stacked from y = 30 with a 10 px gap, in this
        /// order: unrented, rented, then each expiry status. The group height is the final _Top
        /// plus 10. For example, three 24 px labels sit at 30, 64 and 98, _Top ends at 132, and the
        /// height becomes 142.
        /// </summary>
        public void LoadExpiryLegend()
        {
            aFloorPlanStatusGroup.Controls.Clear();

            Int32 _Top = 30;
            List<FlatCanvas.ExpiryInfo> _List = new List<FlatCanvas.ExpiryInfo>();
            _List.Add(aCanvas.GetUnrentStatusInfo());
            _List.Add(aCanvas.GetRentStatusInfo());
            _List.AddRange(aCanvas.GetExpiryStatusList());

            foreach (var item in _List)
            {
                var _Label = new Label();
                _Label.Text = item.Name;
                _Label.BackColor = item.BackColor;
                _Label.ForeColor = item.ForeColor;
                _Label.Visible = true;
                _Label.Location = new Point(20, _Top);
                _Label.AutoSize = true;
                aFloorPlanStatusGroup.Controls.Add(_Label);

                _Top += _Label.Height + 10;
            }

            aFloorPlanStatusGroup.Height = _Top + 10;
        }

        public void LoadFlatData()
        {
            // Loads every flat row of the canvas's current plan. Calendar drawing filters these
            // rows by cell key and date.
            _AllFlatDataTable = Common.DBController.Fill(String.Format("select * from Flat where flat_flr_auto_id = {0} ", aCanvas.CurrentAutoID));
            _AllFlatDataView = new DataView(_AllFlatDataTable);

            // Keeps only expense rows whose flx_inv_auto_id is above -1, sorted by flat and then
            // by date.
            _AllFloorPlanExpenseDataTable = Common.DBController.Fill(String.Format("select * from FloorPlanExpense where flx_flr_auto_id = {0} and flx_inv_auto_id > -1 ", aCanvas.CurrentAutoID));
            _AllFloorPlanExpenseDataView = new DataView(_AllFloorPlanExpenseDataTable);
            _AllFloorPlanExpenseDataView.Sort = "flx_flat_auto_id, flx_datetime";
        }

        private void aMainPropery_PropertyValueChanged(object s, PropertyValueChangedEventArgs e)
        {
            aCanvas.Invalidate();
        }

        /// <summary>
        /// A new box starts with base columns A to E at 300 by 100 canvas units. Header colours are
        /// re-applied so the new box matches the others.
        /// </summary>
        private void aAddBox_Click(object sender, EventArgs e)
        {
            var _Box = new DrawItemBox();
            _Box.Info = new DrawItemBox.BoxInfo();
            _Box.Info.BaseColumnList = "A,B,C,D,E";
            _Box.CanvasSize = new SizeF(300f, 100f);

            aCanvas.AddUnit(_Box, true, true);
            aCanvas.UpdateUnitMainHeaderColor();
            aCanvas.InvalidateOptimized(false);
        }

        /// <summary>
        /// Does nothing when no unit is selected, and removes units only after the user confirms.
        /// </summary>
        private void aDeleteBox_Click(object sender, EventArgs e)
        {
            if (aCanvas.GetSelectedUnitCollection().Count >= 1)
            {
                if (Common.ShowMessage("是否確定刪除所選區域？", MessageType.Question) == DialogResult.OK)
                {
                    aCanvas.RemoveSelectedUnit();
                    aCanvas.InvalidateOptimized(false);
                }
            }
        }

        /// <summary>
        /// One selected box shows its Info in the grid. Several selected boxes show all their
        /// Infos, so one grid edit applies to every box. Every selected unit must be a DrawItemBox
        /// here.
        /// </summary>
        private void aCanvas_UnitSelected(object sender, EventArgs e)
        {
            if (aCanvas.GetSelectedUnitCollection().Count == 1)
            {
                aProperty.SelectedObject = (aCanvas.GetSelectedUnitCollection()[0] as DrawItemBox).Info;
            }
            else if (aCanvas.GetSelectedUnitCollection().Count > 1)
            {
                var _Infos = aCanvas.GetSelectedUnitCollection().Select(_Unit => (_Unit as DrawItemBox).Info);
                aProperty.SelectedObjects = _Infos.ToArray();
            }
            else
            {
                aProperty.SelectedObject = null;
            }

            // The rent inputs are filled under _Loading. Without it, loading the first box's
            // prices would raise OnInputOnValueChange and copy those prices onto every selected
            // box.
            _Loading = true;
            RefreshPaidTypePrice();
            _Loading = false;
        }

        private void aProperty_CellValueChanged(object sender, DevExpress.XtraVerticalGrid.Events.CellValueChangedEventArgs e)
        {
            aCanvas.InvalidateOptimized(false);
        }

        /// <summary>
        /// The form closes only when SaveData reports success. _AskClose is cleared first so
        /// FormClosing does not ask a second time. On failure the form stays open and keeps the
        /// unsaved layout.
        /// </summary>
        private void aSave_Click(object sender, EventArgs e)
        {
            if (Common.ShowMessage("是否確定儲存？", MessageType.Question) == DialogResult.OK)
            {
                if (aCanvas.SaveData())
                {
                    Common.ShowMessage("平面圖已儲存。", MessageType.Information);
                    _AskClose = false;
                    Close();
                }
                else
                {
                    Common.ShowMessage("儲存時發生錯誤！。", MessageType.Warning);
                }
            }
        }

        /// <summary>
        /// Cancels the close unless the user answers OK. This applies only while _AskClose is set.
        /// </summary>
        private void FloorPlanForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (_AskClose)
            {
                if (Common.ShowMessage("是否確定離開？", MessageType.Question) != DialogResult.OK)
                {
                    e.Cancel = true;
                }
            }
        }

        /// <summary>
        /// Applies only outside design mode. A non-empty hit-test key switches to the hand cursor
        /// and shows that key in the status bar. An empty key shows a dash.
        /// </summary>
        private void aCanvas_MouseMove(object sender, MouseEventArgs e)
        {
            if (aCanvas.Setting.CanvasMode != SeasonWorkshopDrawing.Canvas.Mode.FlatDesign)
            {
                String _HitTestString = aCanvas.GetHitTest(new PointF(e.X, e.Y), true);

                if (String.IsNullOrEmpty(_HitTestString))
                    aCanvas.DefaultCursor = Cursors.Default;
                else
                    aCanvas.DefaultCursor = Cursors.Hand;

                if (String.IsNullOrEmpty(_HitTestString))
                    aStatusTooltips.Text = "-";
                else
                    aStatusTooltips.Text = String.Format("格內編號︰{0}", _HitTestString);
            }
        }

        /// <summary>
        /// In selection mode, a click on a box highlights the clicked cell. A left click then opens
        /// the contract editor for that cell. Clicks on the main-key cell of a box with sub-columns
        /// are ignored unless sub-key captions are selectable. _Loading stays raised throughout,
        /// including through the early return.
        /// </summary>
        private void aCanvas_ItemClicked(object sender, SeasonWorkshopDrawing.Canvas.ItemClickedArgs e)
        {
            _Loading = true;

            Action _Action = null;

            if (aCanvas.Setting.CanvasMode != SeasonWorkshopDrawing.Canvas.Mode.FlatDesign)
            {
                if ((e.Drawing as DrawItemBox) != null)
                {
                    var _FullKey = aCanvas.GetHitTest(new PointF(e.Args.X, e.Args.Y), true);
                    var _SectionAutoID = -1L;

                    if ((e.Drawing as DrawItemBox).Info.Data != null)
                    {
                        // The section id stays -1 when the box has no data row.
                        _SectionAutoID = Convert.ToInt64((e.Drawing as DrawItemBox).Info.Data["fls_auto_id"]);
                    }

                    if (!String.IsNullOrEmpty((e.Drawing as DrawItemBox).Info.SubColumnList) && !(e.Drawing as DrawItemBox).Info.AllowSubKeyCaptionSelected)
                    {
                        var _SubKey = _FullKey;
                        if (!String.IsNullOrEmpty((e.Drawing as DrawItemBox).Info.Key))
                        {
                            // Removes the box key and one separator character from the full key.
                            // For example, with Key "B1" the first 3 characters of the hit key are
                            // dropped before the main-key check.
                            _SubKey = _FullKey.Substring((e.Drawing as DrawItemBox).Info.Key.Length + 1);
                        }

                        if ((e.Drawing as DrawItemBox).Info.IsMainKey(_SubKey))
                        {
                            _Loading = false;
                            return;
                        }
                    }

                    DataRow _FlatRow = null;
                    long _FlatAutoID = -1;

                    // The highlight drives both aSelectedCaption and calendar shading.
                    aCanvas.LastHighlightBox = (e.Drawing as DrawItemBox);
                    aCanvas.LastHighlightKey = _FullKey;

                    aCanvas.InvalidateOptimized(false);

                    if (e.Args.Button == System.Windows.Forms.MouseButtons.Left)
                    {
                        // A key with no flat row leaves _FlatRow null and _FlatAutoID at -1, and
                        // the editor receives that -1.
                        if ((e.Drawing as DrawItemBox).Info.KeyDataRowList.ContainsKey(_FullKey))
                        {
                            _FlatRow = (e.Drawing as DrawItemBox).Info.KeyDataRowList[_FullKey];
                            _FlatAutoID = Convert.ToInt64(_FlatRow["_auto_id"]);
                        }

                        // The editor call is deferred until after the repaint and calendar refresh
                        // below, so the highlight and calendar already show the clicked cell when
                        // it opens.
                        _Action = () =>
                        {
                            // When the editor reports a change, the canvas and this form's own
                            // flat and expense tables are both reloaded, then the calendar is
                            // redrawn from the fresh rows.
                            var _Changed = Master.FloorPlanContractEdit.ShowEditForm(aCanvas.CurrentAutoID, _FullKey, _FlatAutoID, aCanvas.CurrentDateTime, _SectionAutoID, true, false, false);
                            if (_Changed)
                            {
                                aCanvas.RefreshFlatData();
                                aCanvas.InvalidateOptimized(false);

                                LoadFlatData();
                                RefreshCalendar();
                            }
                        };
                    }
                }
                else
                {
                    // Clicking outside every box clears the highlight, which leaves the calendar
                    // unshaded.
                    aCanvas.LastHighlightBox = null;
                    aCanvas.LastHighlightKey = "";
                }

                aCanvas.InvalidateOptimized(false);
                RefreshCalendar();

                if (_Action != null)
                {
                    _Action();
                }
            }

            _Loading = false;
        }

        /// <summary>
        /// Every child of aRentPanel must be a KeyNumberInput, since the foreach casts each
        /// control.
        /// </summary>
        public void ClearPaidTypePrice()
        {
            foreach (KeyNumberInput item in aRentPanel.Controls)
            {
                item.Price = 0m;
                item.Deposit = 0m;
            }
        }

        /// <summary>
        /// Shows the prices of the first selected box only, matching each input by AutoID. Any paid
        /// type missing from PaidTypePrice shows 0 for both price and deposit.
        /// </summary>
        public void RefreshPaidTypePrice()
        {
            if (aCanvas.GetSelectedUnitCollection().Count > 0)
            {
                var _Box = aCanvas.GetSelectedUnitCollection()[0] as DrawItemBox;

                foreach (KeyNumberInput item in aRentPanel.Controls)
                {
                    if (_Box.Info.PaidTypePrice.ContainsKey(item.AutoID))
                    {
                        item.Price = _Box.Info.PaidTypePrice[item.AutoID].Price;
                        item.Deposit = _Box.Info.PaidTypePrice[item.AutoID].Deposit;
                    }
                    else
                    {
                        item.Price = 0m;
                        item.Deposit = 0m;
                    }
                }
            }
            else
            {
                ClearPaidTypePrice();
            }
        }

        /// <summary>
        /// Reloads the canvas for its current plan at the picked date. This form's flat and expense
        /// tables are not reloaded here.
        /// </summary>
        public void RefreshData()
        {
            aCanvas.LoadFlatData(aCanvas.CurrentAutoID, aDate.Value);
            aCanvas.InvalidateOptimized(false);
        }

        private void aSearch_Click(object sender, EventArgs e)
        {
            RefreshData();
        }

        private void aDate_ValueChanged(object sender, EventArgs e)
        {
            RefreshData();
        }

        private void aPreviewMonth_Click(object sender, EventArgs e)
        {
            // Moves the calendar one month back. The redraw then shades the new month from the
            // loaded tables.
            aCalendar.Date = aCalendar.Date.AddMonths(-1);
            RefreshCalendar();
            aCalendar.Focus();
        }

        private void aNextMonth_Click(object sender, EventArgs e)
        {
            aCalendar.Date = aCalendar.Date.AddMonths(1);
            RefreshCalendar();
            aCalendar.Focus();
        }

        private void aMonthCaption_Click(object sender, EventArgs e)
        {
            // Clicking the month caption returns the calendar to today's month.
            aCalendar.Date = DateTime.Today;
            RefreshCalendar();
            aCalendar.Focus();
        }

        private void aCalendar_OnAfterCellDraw(object sender, General.EventCalendar.DrawInfoArgs e)
        {
        }

        /// <summary>
        /// Runs for each day cell. It fills the cell with the rent colour when a flat with the
        /// highlighted key spans that day, and overpaints the paid colour when an expense row of
        /// that flat covers the day. Both ranges include their start and end days.
        /// </summary>
        private void aCalendar_OnBeforeCellDraw(object sender, General.EventCalendar.DrawInfoArgs e)
        {
            if (aCanvas.LastHighlightBox != null)
            {
                if (!String.IsNullOrEmpty(aCanvas.LastHighlightKey))
                {
                    // The day is formatted yyyy/MM/dd for the filter, and quotes in the key are
                    // doubled. For example, a key of A'1 becomes A''1.
                    _AllFlatDataView.RowFilter = String.Format("flat_code = '{1}' and '{0}' >= flat_startdate and '{0}' <= flat_enddate", e.Date.ToString("yyyy/MM/dd"), aCanvas.LastHighlightKey.Replace("'", "''"));

                    if (_AllFlatDataView.Count > 0)
                    {
                        e.G.FillRectangle(new SolidBrush(_RentColor), e.Area);

                        // Only the first flat row matching the key and date is checked for
                        // payments.
                        var _FlatAutoID = Convert.ToInt64(_AllFlatDataView[0]["_auto_id"]);

                        // 流水帳檢查
                        _AllFloorPlanExpenseDataView.RowFilter = String.Format("flx_flat_auto_id = {1} and '{0}' >= flx_datetime and '{0}' <= flx_enddatetime", e.Date.ToString("yyyy/MM/dd"), _FlatAutoID);
                        if (_AllFloorPlanExpenseDataView.Count > 0)
                        {
                            e.G.FillRectangle(new SolidBrush(_PaidRentColor), e.Area);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Size steps for growing and shrinking boxes. The list must stay in ascending order
        /// because the search takes the first value past the current size.
        /// </summary>
        private List<int> _SizeList = new List<int> { 50, 60, 70, 80, 90, 100, 120, 140, 160, 180, 200, 250, 300, 350, 400, 500 };

        /// <summary>
        /// Vertical boxes change width and all other boxes change height, moving to the smallest
        /// step larger than the current size. For example, 100 becomes 120, 105 becomes 120, and
        /// 500 or more stays unchanged.
        /// </summary>
        private void aSizeAdd_Click(object sender, EventArgs e)
        {
            aCanvas.GetSelectedUnitCollection().ForEach(_Unit =>
            {
                var _Box = (_Unit as DrawItemBox);

                foreach (int _sz in _SizeList)
                {
                    if (_Box.Info.IsVertical)
                    {
                        if (_Box.CanvasSize.Width < _sz)
                        {
                            _Box.CanvasSize = new SizeF(_sz, _Box.CanvasSize.Height);
                            break;
                        }
                    }
                    else
                    {
                        if (_Box.CanvasSize.Height < _sz)
                        {
                            _Box.CanvasSize = new SizeF(_Box.CanvasSize.Width, _sz);
                            break;
                        }
                    }
                }
            });

            aCanvas.RefreshSelectedArea();
            aCanvas.InvalidateOptimized(false);
        }

        /// <summary>
        /// Walks the steps from largest to smallest and takes the first step below the current
        /// size. For example, 120 becomes 100, 105 becomes 100, and 50 or less stays unchanged.
        /// </summary>
        private void aSizeDelete_Click(object sender, EventArgs e)
        {
            aCanvas.GetSelectedUnitCollection().ForEach(_Unit =>
            {
                var _Box = (_Unit as DrawItemBox);

                var _ReverseSizeList = new int[_SizeList.Count];
                _SizeList.CopyTo(_ReverseSizeList);
                Array.Reverse(_ReverseSizeList);

                foreach (int _sz in _ReverseSizeList)
                {
                    if (_Box.Info.IsVertical)
                    {
                        if (_Box.CanvasSize.Width > _sz)
                        {
                            _Box.CanvasSize = new SizeF(_sz, _Box.CanvasSize.Height);
                            break;
                        }
                    }
                    else
                    {
                        if (_Box.CanvasSize.Height > _sz)
                        {
                            _Box.CanvasSize = new SizeF(_Box.CanvasSize.Width, _sz);
                            break;
                        }
                    }
                }
            });

            aCanvas.RefreshSelectedArea();
            aCanvas.InvalidateOptimized(false);
        }

        /// <summary>
        /// Ignored during Init and construction. Otherwise it reloads the form for the chosen plan,
        /// using -1 when no id is selected, and clears the highlight because its key belonged to
        /// the previous plan.
        /// </summary>
        private void aFloorPlan_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (_Loading) return;

            Init(aFloorPlan.Text, Common.GetComboID(aFloorPlan, -1L), aDate.Value.Date);
            aCanvas.LastHighlightBox = null;
            aCanvas.LastHighlightKey = "";
            RefreshCalendar();
        }

        public void InitRentInfo()
        {
            // AutoIDs 1, 2 and 3 are the keys into each box's PaidTypePrice dictionary.
            var _Day = new KeyNumberInput { AutoID = 1L, Caption = Common.GetPaidTypeCaption(PaidType.Daily), Price = 0, Deposit = 0, Dock = DockStyle.Top };
            var _Month = new KeyNumberInput { AutoID = 2L, Caption = Common.GetPaidTypeCaption(PaidType.Monthly), Price = 0, Deposit = 0, Dock = DockStyle.Top };
            var _Year = new KeyNumberInput { AutoID = 3L, Caption = Common.GetPaidTypeCaption(PaidType.Yearly), Price = 0, Deposit = 0, Dock = DockStyle.Top };

            _Day.OnValueChange += OnInputOnValueChange;
            _Month.OnValueChange += OnInputOnValueChange;
            _Year.OnValueChange += OnInputOnValueChange;

            aRentPanel.Controls.Add(_Day);
            aRentPanel.Controls.Add(_Month);
            aRentPanel.Controls.Add(_Year);

            // With top docking, the control at the back of the z-order docks first. These two
            // SendToBack calls therefore stack the inputs as daily, monthly, yearly from the top.
            _Month.SendToBack();
            _Day.SendToBack();
        }

        /// <summary>
        /// Writes the current values of all three inputs into every selected box, replacing their
        /// entries. Editing one input therefore also copies the other two inputs' values onto each
        /// selected box.
        /// </summary>
        private void OnInputOnValueChange(object sender, EventArgs e)
        {
            if (_Loading) return;

            if (aCanvas.GetSelectedUnitCollection().Count > 0)
            {
                aCanvas.GetSelectedUnitCollection().ForEach(_Unit =>
                {
                    foreach (KeyNumberInput _Item in aRentPanel.Controls)
                    {
                        var _Box = (_Unit as DrawItemBox);
                        _Box.Info.PaidTypePrice[_Item.AutoID] = new DrawItemBox.BoxInfoPrice() { Price = _Item.Price, Deposit = _Item.Deposit };
                    }
                });
            }
        }

        private void aRentDockPanel_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Copies build fresh boxes with an empty key and the same columns, colours, orientation
        /// and size. Data and PaidTypePrice are not carried over. The copies are collected first
        /// and added afterwards, so AddUnit never runs while the selection is being enumerated.
        /// </summary>
        private void aCopy_Click(object sender, EventArgs e)
        {
            if (aCanvas.GetSelectedUnitCollection().Count > 0)
            {
                var _List = new List<DrawItemBox>();

                aCanvas.GetSelectedUnitCollection().ForEach(_Unit =>
                {
                    var _SrcBox = (_Unit as DrawItemBox);
                    var _Box = new DrawItemBox();
                    _Box.Info = new DrawItemBox.BoxInfo();
                    _Box.Info.Key = "";
                    _Box.Info.BaseColumnList = _SrcBox.Info.BaseColumnList;
                    _Box.Info.SubColumnList = _SrcBox.Info.SubColumnList;
                    _Box.Info.ForeColor = _SrcBox.Info.ForeColor;
                    _Box.Info.BackColor = _SrcBox.Info.BackColor;
                    _Box.Info.IsVertical = _SrcBox.Info.IsVertical;
                    _Box.Info.AllowSubKeyCaptionSelected = _SrcBox.Info.AllowSubKeyCaptionSelected;
                    _Box.CanvasSize = _SrcBox.CanvasSize;

                    _List.Add(_Box);
                });

                _List.ForEach(_Unit =>
                {
                    aCanvas.AddUnit(_Unit, true, false);
                });

                aCanvas.UpdateUnitMainHeaderColor();
                aCanvas.InvalidateOptimized(false);
            }
        }

        private void aImport_Click(object sender, EventArgs e)
        {
            using (var _Dialog = new OpenFileDialog())
            {
                // Only .flr files are offered, and the chosen file must exist.
                _Dialog.Filter = "Floor Plan File (*.flr)|*.flr";
                _Dialog.CheckFileExists = true;

                if (_Dialog.ShowDialog() == DialogResult.OK)
                {
                    aCanvas.ImportFrom(_Dialog.FileName);
                }
            }
        }

        private void aExport_Click(object sender, EventArgs e)
        {
            using (var _Dialog = new SaveFileDialog())
            {
                _Dialog.Filter = "Floor Plan File (*.flr)|*.flr";
                _Dialog.OverwritePrompt = true;
                
                if (_Dialog.ShowDialog() == DialogResult.OK)
                {
                    // The dialog has already confirmed overwriting, so any existing file is
                    // deleted before ExportTo writes the new one.
                    if (System.IO.File.Exists(_Dialog.FileName))
                    {
                        System.IO.File.Delete(_Dialog.FileName);
                    }

                    aCanvas.ExportTo(_Dialog.FileName);
                }
            }
        }

        private void aClose_Click(object sender, EventArgs e)
        {
            // When the form is shown with ShowDialog, setting DialogResult closes it. FormClosing
            // still asks for confirmation in design mode.
            this.DialogResult = System.Windows.Forms.DialogResult.Cancel;
        }
    }
}
