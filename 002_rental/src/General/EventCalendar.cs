/*
 * Shows one month as a grid of whole Sunday-to-Saturday weeks, with event boxes read from the
 * Event table. LoadEvent sets Date, has RefreshMonthInfo work out the grid's first and last days,
 * fills EventCellList from a query over that range and invalidates. Painting then records each
 * day's rectangle in DateCell, each drawn event's rectangle in its CellInfo.Area and each overflow
 * marker in EventMoreList. The hit tests read those records, so clicks and hovers match what was
 * last drawn. The nested argument classes carry a cell, a date or drawing context to handlers.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection.Emit;
using System.Windows.Forms;

using System.Data;

namespace rental.General
{
    public partial class EventCalendar : UserControl
    {
        /// <summary>
        /// While true, the paint handler clears its hit areas and returns without drawing; the
        /// constructor keeps it set until the month bounds and WeeknameList exist.
        /// </summary>
        private bool _Loading = false;
        public EventCalendar()
        {
            _Loading = true;
            InitializeComponent();
            // Painting skips events whose IsDone is true unless this is set.
            this.ShowIsDone = false;
            // Side in pixels of the day-number square drawn at the top right of each cell.
            this.DayBoxSize = 25;

            // ResizeRedraw matters because every cell's width and height come from the client
            // size, so a resize must repaint the whole grid.
            this.SetStyle(ControlStyles.UserPaint, true);
            this.SetStyle(ControlStyles.Selectable, false);
            this.SetStyle(ControlStyles.ResizeRedraw, true);
            this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            this.SetStyle(ControlStyles.OptimizedDoubleBuffer, true);

            // RefreshMonthInfo reads Date, so Date must be set before it runs.
            this.Date = DateTime.Today;
            this.Today = DateTime.Today;
            this.SelectedDate = null;
            this.RefreshMonthInfo();

            // Keys are DayOfWeek values, 0 for Sunday to 6 for Saturday, which are also the header
            // column indexes.
            this.WeeknameList = new Dictionary<int, string>();
            this.WeeknameList[(int)DayOfWeek.Sunday] = "星期日";
            this.WeeknameList[(int)DayOfWeek.Monday] = "星期一";
            this.WeeknameList[(int)DayOfWeek.Tuesday] = "星期二";
            this.WeeknameList[(int)DayOfWeek.Wednesday] = "星期三";
            this.WeeknameList[(int)DayOfWeek.Thursday] = "星期四";
            this.WeeknameList[(int)DayOfWeek.Friday] = "星期五";
            this.WeeknameList[(int)DayOfWeek.Saturday] = "星期六";

            _Loading = false;
        }

        #region Property

        /// <summary>
        /// Only Year and Month are used to build the grid; days whose month differs are drawn
        /// greyed.
        /// </summary>
        public DateTime Date { get; set; }
        public DateTime Today { get; set; }
        public bool ShowIsDone { get; set; }
        public int DayBoxSize { get; set; }

        public Dictionary<int, string> WeeknameList { get; set; }
        public DateTime? SelectedDate { get; set; }

        #endregion

        #region Event

        /// <summary>
        /// Starting each event with an empty delegate lets the control raise it with no subscribers
        /// and no null check.
        /// </summary>
        public event EventHandler<CellInfoArgs> OnEventMouseHover = delegate { };

        public event EventHandler<CellInfoArgs> OnEventMouseClick = delegate { };
        public event EventHandler<DateArgs> OnDateMouseClick = delegate { };
        public event EventHandler<DateArgs> OnMoreMouseClick = delegate { };



        public event EventHandler<DrawInfoArgs> OnBeforeCellDraw = delegate { };
        public event EventHandler<DrawInfoArgs> OnAfterCellDraw = delegate { };

        public event EventHandler<DrawInfoArgs> OnBeforeCellEventDraw = delegate { };
        public event EventHandler<DrawInfoArgs> OnAfterCellEventDraw = delegate { };

        public event EventHandler OnBeforePaint = delegate { };
        public event EventHandler OnAfterPaint = delegate { };

        #endregion

        /// <summary>
        /// 日期 - 矩形區域
        /// </summary>
        public Dictionary<DateTime, RectangleF> DateCell = new Dictionary<DateTime, RectangleF>();

        /// <summary>
        /// 事件清單
        /// </summary>
        public List<CellInfo> EventCellList = new List<CellInfo>();

        /// <summary>
        /// 更多按鈕清單
        /// </summary>
        public Dictionary<DateTime, RectangleF> EventMoreList = new Dictionary<DateTime, RectangleF>();

        /// <summary>
        /// 設定週幾的名稱
        /// </summary>
        /// <param name="pWeekname"></param>
        public void SetupWeekname(params string[] pWeekname)
        {
            // The first name goes to key 0, the Sunday column; fewer than seven names keep the
            // remaining entries, and keys past 6 are never drawn.
            int _Index = 0;
            foreach (string _name in pWeekname)
            {
                this.WeeknameList[_Index++] = _name;
            }
        }

        /// <summary>
        /// 讀取 [第1天 ~ 最後1天] 的事件
        /// </summary>
        /// <param name="pDate"></param>
        public void LoadEvent(DateTime pDate)
        {
            // Cleared first so events from the previously loaded month do not remain.
            this.EventCellList.Clear();
            this.Date = pDate;
            this.RefreshMonthInfo();

            // The range runs from the grid's first Sunday up to, but not including, the day after
            // its last Saturday, so days shown from neighbouring months also get their events.
            string _sql = string.Format(
                @"select Event.*, Flat.flat_code 
                from Event 
                left join Flat on Flat._auto_id = eve_type_auto_id
                where eve_startdate >= '{0}' and eve_startdate < '{1}'",
                this._FirstWeekDate.ToString("yyyy/MM/dd"),
                this._LastWeekDate.AddDays(1).ToString("yyyy/MM/dd")
                );
            DataTable _Table = Common.DBController.Fill(_sql);
            foreach (DataRow _Row in _Table.Rows)
            {
                // The start date is cut to midnight so it equals the day values the paint loop
                // compares against; Area stays empty until the event is drawn.
                CellInfo _Cell = new CellInfo(
                    Convert.ToInt64(_Row["_auto_id"]),
                    Convert.ToDateTime(_Row["eve_startdate"]).Date,
                    _Row["eve_remark"].ToString(),
                    _Row["flat_code"].ToString(),
                    new RectangleF(),
                    Color.FromArgb(Convert.ToInt32(_Row["eve_forecolor"])),
                    Color.FromArgb(Convert.ToInt32(_Row["eve_backcolor"])),
                    Convert.ToInt32(_Row["eve_done"]) == 1
                    );
                EventCellList.Add(_Cell);
            }

            this.Invalidate();
        }

        private DateTime _FirstDate;
        private DateTime _LastDate;
        private DateTime _FirstWeekDate;
        private DateTime _LastWeekDate;

        /// <summary>
        /// If the 1st falls on a Wednesday and a 31-day month ends on a Friday, the grid starts
        /// three days before the 1st and ends one day after the 31st: 3 + 31 + 1 = 35 days, five
        /// rows. The row count is therefore always a whole number of weeks.
        /// </summary>
        public void RefreshMonthInfo()
        {
            this._FirstDate = new DateTime(this.Date.Year, this.Date.Month, 1);
            this._LastDate = this._FirstDate.AddMonths(1).AddDays(-1);

            this._FirstWeekDate = this._FirstDate;
            this._LastWeekDate = this._LastDate;
            while (this._FirstWeekDate.DayOfWeek != DayOfWeek.Sunday)
            {
                this._FirstWeekDate = this._FirstWeekDate.AddDays(-1);
            }
            while (this._LastWeekDate.DayOfWeek != DayOfWeek.Saturday)
            {
                this._LastWeekDate = this._LastWeekDate.AddDays(1);
            }
        }

        /// <summary>
        /// Hover handlers receive null in place of this object when the pointer is over no event.
        /// </summary>
        public class CellInfoArgs : EventArgs
        {
            public CellInfo Cell = null;

            public CellInfoArgs(CellInfo pCell)
            {
                this.Cell = pCell;
            }
        }
        /// <summary>
        /// DateTime.MinValue is the hit tests' "nothing hit" value, and no click event is raised
        /// with it.
        /// </summary>
        public class DateArgs : EventArgs
        {
            public DateTime Date = DateTime.MinValue;

            public DateArgs(DateTime pDate)
            {
                this.Date = pDate;
            }
        }

        /// <summary>
        /// G is the paint call's Graphics, usable only inside the handler; EventList is filled only
        /// for the cell-event draw events.
        /// </summary>
        public class DrawInfoArgs : EventArgs
        {
            public DateTime Date;
            public Graphics G = null;
            public RectangleF Area = RectangleF.Empty;
            public List<CellInfo> EventList = new List<CellInfo>();

            public DrawInfoArgs(Graphics pG, RectangleF pArea, DateTime pDate)
            {
                this.G = pG;
                this.Area = pArea;
                this.Date = pDate;
            }
        }

        /// <summary>
        /// 事件
        /// </summary>
        public class CellInfo
        {
            /// <summary>
            /// Compared with each grid day for equality, so it must hold a time of midnight.
            /// </summary>
            public DateTime Date;
            public long AutoID = -1;
            public string Remark = "";
            public string Code = "";
            /// <summary>
            /// Set when the event is drawn and reset to empty at the start of each paint, so hidden
            /// or overflowing events cannot be hit.
            /// </summary>
            public RectangleF Area = new RectangleF();
            public Color ForeColor = Color.Black;
            public Color BackColor = Color.White;

            /// <summary>
            /// 完成與否
            /// </summary>
            public bool IsDone = false;

            public long RefAutoID = -1;
            public bool IsCustom = false;

            public DateTime? StartTime = null;
            public DateTime? EndTime = null;

            public CellInfo(long pAutoID, DateTime pDate, string pRemark, string pCode, RectangleF pArea, Color pForeColor, Color pBackColor, bool pIsDone)
            {
                this.AutoID = pAutoID;
                this.Date = pDate;
                this.Remark = pRemark;
                this.Code = pCode;
                this.Area = pArea;
                this.ForeColor = pForeColor;
                this.BackColor = pBackColor;
                this.IsDone = pIsDone;
            }
        }
    }
}
