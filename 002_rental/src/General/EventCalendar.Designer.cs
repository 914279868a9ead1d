using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;

using memdb;
using memdb.controls;

namespace rental.General
{
    public partial class EventCalendar : UserControl
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // EventCalendar
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 17F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.DoubleBuffered = true;
            this.Font = new System.Drawing.Font("Microsoft JhengHei UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.Margin = new System.Windows.Forms.Padding(4);
            this.Name = "EventCalendar";
            this.Size = new System.Drawing.Size(541, 406);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.EventCalendar_Paint);
            this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.EventCalendar_MouseDown);
            this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.EventCalendar_MouseMove);
            this.ResumeLayout(false);

        }

        private void EventCalendar_Paint(object sender, PaintEventArgs e)
        {
            this.DateCell.Clear();
            this.EventMoreList.Clear();
            if (this._Loading) return;

            foreach (var _Item in this.EventCellList) _Item.Area = new RectangleF();

            this.OnBeforePaint.Invoke(this, new EventArgs());

            int _WeekCount = (Convert.ToInt32(this._LastWeekDate.Subtract(this._FirstWeekDate).TotalDays) + 1) / 7;
            DateTime _CurrentDate = this._FirstWeekDate;
            float _Top = 0;
            float _Left = 0;
            float _Width = (this.ClientRectangle.Width - 1) / 7.0f;
            float _Height = (this.ClientRectangle.Height - 1 - 25f) / _WeekCount;

            for (int _Col = 0; _Col < 7; _Col++)
            {
                RectangleF _Area = new RectangleF(_Left + _Width * _Col, _Top, _Width, 25);
                e.Graphics.DrawRectangle(new Pen(Color.Black), _Area.X, _Area.Y, _Area.Width, _Area.Height);

                string _Caption = "";
                if (this.WeeknameList.ContainsKey(_Col))
                {
                    _Caption = this.WeeknameList[_Col];
                }

                if (_Col == 0)
                    e.Graphics.DrawString(_Caption, this.Font, new SolidBrush(Color.Red), _Area, Common.GetStringFormat());
                else
                    e.Graphics.DrawString(_Caption, this.Font, new SolidBrush(Color.Black), _Area, Common.GetStringFormat());
            }

            _Top += 25;

            for (; _CurrentDate <= this._LastWeekDate; _CurrentDate = _CurrentDate.AddDays(1))
            {
                RectangleF _AreaDay = new RectangleF(_Left + _Width - DayBoxSize, _Top, DayBoxSize, DayBoxSize);
                RectangleF _AreaEvent = new RectangleF(_Left, _Top, _Width, _Height);

                Color _CharDayColor1 = Color.Black;
                Color _CharDayColor2 = Color.Gray;
                Color _LineColor1 = Color.Black;
                Color _LineColor2 = Color.Black;

                if (SelectedDate.HasValue && SelectedDate.Value.Date == _CurrentDate.Date)
                {
                    e.Graphics.FillRectangle(new SolidBrush(Color.FromArgb(192, 255, 192)), _AreaEvent);
                }

                this.OnBeforeCellDraw(this, new DrawInfoArgs(e.Graphics, _AreaEvent, _CurrentDate));

                if (_CurrentDate.Date == this.Today)
                {
                    e.Graphics.FillRectangle(new SolidBrush(Color.RoyalBlue), _AreaDay);
                    _CharDayColor1 = Color.WhiteSmoke;
                }
                else if (_CurrentDate.DayOfWeek == DayOfWeek.Sunday)
                {
                    e.Graphics.FillRectangle(new SolidBrush(Color.Red), _AreaDay);
                    _CharDayColor1 = Color.WhiteSmoke;
                }
                else
                {
                    e.Graphics.FillRectangle(new SolidBrush(Color.White), _AreaDay);
                }

                if (_CurrentDate.Month != this.Date.Month)
                {
                    if (_CurrentDate.DayOfWeek == DayOfWeek.Sunday)
                        e.Graphics.DrawString(_CurrentDate.Day.ToString(), this.Font, new SolidBrush(Color.WhiteSmoke), _AreaDay, Common.GetStringFormat());
                    else
                        e.Graphics.DrawString(_CurrentDate.Day.ToString(), this.Font, new SolidBrush(_CharDayColor2), _AreaDay, Common.GetStringFormat());
                }
                else
                {
                    e.Graphics.DrawString(_CurrentDate.Day.ToString(), this.Font, new SolidBrush(_CharDayColor1), _AreaDay, Common.GetStringFormat());
                }


                e.Graphics.DrawRectangle(new Pen(_LineColor2), _AreaDay.X, _AreaDay.Y, _AreaDay.Width, _AreaDay.Height);
                e.Graphics.DrawRectangle(new Pen(_LineColor2), _AreaEvent.X, _AreaEvent.Y, _AreaEvent.Width, _AreaEvent.Height);
                this.DateCell[_CurrentDate.Date] = _AreaEvent;

                this.OnAfterCellDraw(this, new DrawInfoArgs(e.Graphics, _AreaEvent, _CurrentDate));

                var _Events = from _Item in this.EventCellList
                              where _Item.Date == _CurrentDate
                              where this.ShowIsDone || _Item.IsDone == false
                              orderby _Item.IsDone, _Item.AutoID
                              select _Item;

                float _EventTop = _Top + 5;
                float _EventLeft = _Left + 5;
                float _EventWidth = _Width - 30 - 5;
                float _EventHeight = 20;

                StringFormat _Format = Common.GetStringFormat(StringFormatFlags.NoWrap);
                _Format.Trimming = StringTrimming.EllipsisCharacter;
                _Format.Alignment = StringAlignment.Near;

                int _EventCount = _Events.Count();

                bool _More = false;

                DrawInfoArgs _DrawInfo = new DrawInfoArgs(e.Graphics, _AreaEvent, _CurrentDate);
                _DrawInfo.EventList = _Events.ToList<CellInfo>();
                this.OnBeforeCellEventDraw(this, _DrawInfo);

                _Events.ToList<CellInfo>().ForEach(delegate(CellInfo _Event)
                {
                    if (_EventTop + _EventHeight + 5 > _Top + _Height)
                    {
                        _More = true;
                    }
                    else
                    {
                        Font _CustomFont = this.Font;
                        if (_Event.IsDone) _CustomFont = new Font(_CustomFont.FontFamily, _CustomFont.Size, FontStyle.Italic | FontStyle.Strikeout);

                        RectangleF _EventArea = new RectangleF(_EventLeft, _EventTop, _EventWidth, _EventHeight);
                        e.Graphics.FillRectangle(new SolidBrush(_Event.BackColor), _EventLeft, _EventTop, _EventWidth, _EventHeight);
                        e.Graphics.DrawString(string.Format("[{0}] {1}", _Event.Code, _Event.Remark), _CustomFont, new SolidBrush(_Event.ForeColor), _EventArea, _Format);
                        _Event.Area = _EventArea;

                        _EventTop += _EventHeight + 5;
                    }
                });

                _DrawInfo = new DrawInfoArgs(e.Graphics, _AreaEvent, _CurrentDate);
                _DrawInfo.EventList = _Events.ToList<CellInfo>();
                this.OnAfterCellEventDraw(this, _DrawInfo);

                if (_More)
                {
                    RectangleF _AreaMore = _AreaDay;
                    _AreaMore.Offset(4, 35);
                    _AreaMore.Width -= 8;
                    _AreaMore.Height -= 8;

                    e.Graphics.FillRectangle(new SolidBrush(Color.Orange), _AreaMore.Left, _AreaMore.Top, _AreaMore.Width, _AreaMore.Height);
                    e.Graphics.DrawString("...", this.Font, new SolidBrush(Color.Black), _AreaMore, Common.GetStringFormat());
                    e.Graphics.DrawRectangle(new Pen(Color.Black), _AreaMore.Left, _AreaMore.Top, _AreaMore.Width, _AreaMore.Height);

                    this.EventMoreList[_CurrentDate.Date] = _AreaMore;
                }

                if (_CurrentDate.DayOfWeek == DayOfWeek.Saturday)
                {
                    _Top += _Height;
                    _Left = 0;
                }
                else
                {
                    _Left += _Width;
                }
            }

            this.OnAfterPaint.Invoke(this, new EventArgs());

        }

        /// <summary>
        /// 檢查滑鼠座標是否有事件
        /// </summary>
        /// <param name="pPoint"></param>
        /// <returns></returns>
        public CellInfo HitTestCellInfo(Point pPoint)
        {
            var _Cell = from _Item in this.EventCellList
                        where _Item.Area.IntersectsWith(new RectangleF(pPoint.X, pPoint.Y, 1, 1))
                        select _Item;

            if (_Cell.Count() > 0)
            {
                return _Cell.First();
            }
            else return null;
        }

        /// <summary>
        /// 檢查滑鼠座標是否有日期
        /// </summary>
        /// <param name="pPoint"></param>
        /// <returns></returns>
        public DateTime HitTestDate(Point pPoint)
        {
            var _Cell = from _Item in this.DateCell
                        where _Item.Value.IntersectsWith(new RectangleF(pPoint.X, pPoint.Y, 1, 1))
                        select _Item;

            if (_Cell.Count() > 0)
            {
                return _Cell.First().Key;
            }
            else return DateTime.MinValue;
        }

        public DateTime HitTestMore(Point pPoint)
        {
            var _Cell = from _Item in this.EventMoreList
                        where _Item.Value.IntersectsWith(new RectangleF(pPoint.X, pPoint.Y, 1, 1))
                        select _Item;

            if (_Cell.Count() > 0)
            {
                return _Cell.First().Key;
            }
            else return DateTime.MinValue;
        }

        private void EventCalendar_MouseMove(object sender, MouseEventArgs e)
        {
            if (this.FindForm() == null) return;

            var _Event = this.HitTestCellInfo(e.Location);
            if (_Event != null)
            {
                this.FindForm().Cursor = Cursors.Hand;
                this.OnEventMouseHover(this, new CellInfoArgs(_Event));
            }
            else
            {
                this.FindForm().Cursor = Cursors.Default;
                this.OnEventMouseHover(this, null);
            }

            if (this.FindForm().Cursor == Cursors.Default)
            {
                var _DateMore = this.HitTestMore(e.Location);
                if (_DateMore != DateTime.MinValue) this.FindForm().Cursor = Cursors.Hand;
            }
        }

        private void EventCalendar_MouseDown(object sender, MouseEventArgs e)
        {
            var _Event = this.HitTestCellInfo(e.Location);
            if (_Event != null)
            {
                this.OnEventMouseClick(this, new CellInfoArgs(_Event));
            }
            else
            {
                var _DateMore = this.HitTestMore(e.Location);
                if (_DateMore != DateTime.MinValue)
                {
                    this.OnMoreMouseClick(this, new DateArgs(_DateMore));
                }
                else
                {
                    var _Date = this.HitTestDate(e.Location);
                    if (_Date != DateTime.MinValue) this.OnDateMouseClick(this, new DateArgs(_Date));
                }
                
            }
        }

        public static void OnShowForm(object sender, ButtonClickArgs e)
        {
            EventCalendarSearch _Search = new EventCalendarSearch();
            EventCalendar _Calendar = new EventCalendar();
            _Calendar.LoadEvent(DateTime.Today);
            _Search.CurrentDateCaption = string.Format("{0} [今天]", _Calendar.Date.ToString("yyyy/MM/dd", Common.GetCulture()));
            _Search.DateCaption = string.Format("{0}", _Calendar.Date.ToString("MMM yyyy", Common.GetCulture()));
            _Search.OnPreviousMonth += delegate(object sender2, EventArgs e2)
            {
                _Calendar.Date = _Calendar.Date.AddMonths(-1);
                _Calendar.LoadEvent(_Calendar.Date);
                _Search.DateCaption = string.Format("{0}", _Calendar.Date.ToString("MMM yyyy", Common.GetCulture()));
                _Calendar.Focus();
            };
            _Search.OnNextMonth += delegate(object sender2, EventArgs e2)
            {
                _Calendar.Date = _Calendar.Date.AddMonths(1);
                _Calendar.LoadEvent(_Calendar.Date);
                _Search.DateCaption = string.Format("{0}", _Calendar.Date.ToString("MMM yyyy", Common.GetCulture()));
                _Calendar.Focus();

            };
            _Search.OnCurrentMonth += delegate(object sender2, EventArgs e2)
            {
                _Calendar.Date = DateTime.Today;
                _Calendar.LoadEvent(_Calendar.Date);
                _Search.DateCaption = string.Format("{0}", _Calendar.Date.ToString("MMM yyyy", Common.GetCulture()));
                _Calendar.Focus();
            };

            _Calendar.MouseWheel += delegate(object sender2, MouseEventArgs e2)
            {
                if (e2.Delta > 0)
                {
                    _Search.DoPreviousMonth();
                }
                else if (e2.Delta < 0)
                {
                    _Search.DoNextMonth();
                }
            };

            _Calendar.OnEventMouseClick += delegate(object sender2, CellInfoArgs e2)
            {
                using (EventShowForm _EventForm = new EventShowForm())
                {
                    _EventForm.LoadEvent(e2.Cell);

                    _EventForm.Shown += delegate(object sender3, EventArgs e3)
                    {
                        main.AddHighlight(_EventForm, _EventForm.Controls);
                    };

                    if (_EventForm.ShowDialog() == DialogResult.OK)
                    {
                        string _sql = "update Event set eve_done = {1} where _auto_id = {0}";
                        int _IsDone = 0;
                        bool _Status = false;

                        if (e2.Cell.IsDone)
                            _IsDone = 0;
                        else
                            _IsDone = 1;



                        _Status = Common.DBController.ExecuteQuery(string.Format(_sql, e2.Cell.AutoID, _IsDone));
                        if (_Status)
                        {
                            e2.Cell.IsDone = !e2.Cell.IsDone;
                            e2.Cell.Area = new RectangleF();

                            _Calendar.Invalidate();
                        }
                    }
                }
            };

            using (editform _ListForm = new editform())
            {
                _ListForm.Shown += delegate(object sender2, EventArgs e2)
                {
                    _ListForm.WindowState = FormWindowState.Maximized;
                };

                _ListForm.ButtonPanelDockStyle = DockStyle.Top;
                _ListForm.Width = 960;
                _ListForm.Height = 600;
                _ListForm.Text = ((button)sender).Caption;
                _ListForm.KeyPreview = true;

                _ListForm.KeyDown += delegate(object sender2, KeyEventArgs e2)
                {
                    if (e2.KeyCode == Keys.Left)
                    {
                        _Search.DoPreviousMonth();
                        e2.Handled = true;
                    }
                    else if (e2.KeyCode == Keys.Right)
                    {
                        _Search.DoNextMonth();
                        e2.Handled = true;
                    }
                };

                _ListForm.AddButton("切換 [未完成]", "cycle", Keys.F2, true, delegate(object sender2, ButtonClickArgs e2)
                {
                    _Calendar.ShowIsDone = !_Calendar.ShowIsDone;
                    _Calendar.Invalidate();

                    if (_Calendar.ShowIsDone) (sender2 as button).Caption = "切換 [已完成]";
                    else (sender2 as button).Caption = "切換 [未完成]";

                    (sender2 as button).Refresh();
                });
                _ListForm.AddButton("說明", "help", Keys.F1, true);
                _ListForm.AddButton("關閉", "cancel", Keys.F12, true, delegate(object sender2, ButtonClickArgs e2)
                {
                    _ListForm.Close();

                });
                _ListForm.RefreshButton();

                _ListForm.AddContent(_Calendar, false);

                _ListForm.AddSearch(_Search);

                _ListForm.ShowDialog();
            }

        }

    }


}
