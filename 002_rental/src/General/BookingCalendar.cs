/*
 * Shows enabled courses on a month calendar in a maximized dialog. OnShowForm joins the IDs of
 * enabled courses into one comma-separated list, creates a BookingCalendar and a search bar, and
 * loads today's month through LoadCourseSchedule. The search bar's previous, next and
 * current-month events each move the calendar's Date, reload with the same ID list and refresh the
 * caption. Mouse wheel and left/right arrow keys call the search bar's DoPreviousMonth and
 * DoNextMonth rather than changing the date themselves.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace rental.General
{
	public class BookingCalendar : EventCalendar
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		public BookingCalendar()
		{
			InitializeComponent();
		}
		
		/// <summary>
		/// Rebuilds EventCellList for the month containing pDate and repaints; an empty ID list
		/// leaves the month with no cells.
		/// </summary>
		public void LoadCourseSchedule(DateTime pDate, string pCourseAutoIDList = "")
		{
			// Colours come from settings, falling back to white text on blue when a setting cannot
			// be used.
			Color _OkForeColor = Common.TransformColor(Common.GetSetting("book_forecolor", ""), Color.White);
			Color _OkBackColor = Common.TransformColor(Common.GetSetting("book_backcolor", ""), Color.Blue);
			// Cleared first so cells from a previously shown month never carry over.
			this.EventCellList.Clear();

			this.Date = pDate;
			this.RefreshMonthInfo();
			
			DateTime _DateStart = new DateTime(this.Date.Year, this.Date.Month, 1);
			// Last day of the month, e.g. 2024-02-01 plus one month is 2024-03-01, minus one day
			// gives 2024-02-29.
			DateTime _DateEnd = _DateStart.AddMonths(1).AddDays(-1);
			
			List<CourseScheduleInfo> _List;
			
			if (!string.IsNullOrEmpty(pCourseAutoIDList))
			{
				_List = Master.CourseEdit.GetCourseSchedule(_DateStart, _DateEnd, pCourseAutoIDList,
					delegate(DateTime pCurDate, CourseScheduleInfo pInfo)
					{
						// One cell per date and course pair the callback receives, coloured with
						// the settings read above.
						CellInfo _Cell = new CellInfo(pInfo.CourseAutoID, pCurDate, pInfo.Name, pInfo.Code, RectangleF.Empty, _OkForeColor, _OkBackColor, false);
						_Cell.StartTime = pInfo.StartTime;
						_Cell.EndTime = pInfo.EndTime;
						this.EventCellList.Add(_Cell);
					});
			}

			// Forces a repaint so the new cells appear.
			this.Invalidate();
		}

		public static void OnShowForm(object sender, memdb.controls.ButtonClickArgs e)
		{
			EventCalendarSearch _Search = new EventCalendarSearch();
			BookingCalendar _Calendar = new BookingCalendar();
			// Every enabled course is listed; GetCourseSchedule keeps the dates each one runs on.
			List<string> _IDList = new List<string>();
			foreach (System.Data.DataRow _Row in Common.DBController.Fill("select _auto_id from [Course] where cou_enabled = 1").Rows)
				_IDList.Add(_Row["_auto_id"].ToString());
			// For example rows 3, 7 and 12 give "3,7,12"; with no enabled course the string is
			// empty and the calendar shows nothing.
			string _CourseAutoIDList = string.Join(",", _IDList.ToArray());
			_Calendar.LoadCourseSchedule(DateTime.Today, _CourseAutoIDList);

			// 日曆控制項關連查詢控制項的屬性
			_Search.CurrentDateCaption = string.Format("{0} [今天]", _Calendar.Date.ToString("yyyy/MM/dd", Common.GetCulture()));
			_Search.DateCaption = string.Format("{0}", _Calendar.Date.ToString("MMM yyyy", Common.GetCulture()));
			_Search.OnPreviousMonth += delegate(object sender2, EventArgs e2)
			{
				// AddMonths clamps the day (Mar 31 becomes Feb 28 or 29), but only the year and
				// month are used for the range.
				_Calendar.Date = _Calendar.Date.AddMonths(-1);
				_Calendar.LoadCourseSchedule(_Calendar.Date, _CourseAutoIDList);
				_Search.DateCaption = string.Format("{0}", _Calendar.Date.ToString("MMM yyyy", Common.GetCulture()));
				_Calendar.Focus();
			};
			_Search.OnNextMonth += delegate(object sender2, EventArgs e2)
			{
				_Calendar.Date = _Calendar.Date.AddMonths(1);
				_Calendar.LoadCourseSchedule(_Calendar.Date, _CourseAutoIDList);
				_Search.DateCaption = string.Format("{0}", _Calendar.Date.ToString("MMM yyyy", Common.GetCulture()));
				_Calendar.Focus();
			};
			_Search.OnCurrentMonth += delegate(object sender2, EventArgs e2)
			{
				_Calendar.Date = DateTime.Today;
				_Calendar.LoadCourseSchedule(_Calendar.Date, _CourseAutoIDList);
				_Search.DateCaption = string.Format("{0}", _Calendar.Date.ToString("MMM yyyy", Common.GetCulture()));
				_Calendar.Focus();
			};
			_Calendar.MouseWheel += delegate(object sender2, MouseEventArgs e2)
			{
				// Wheeling up (positive Delta) goes back a month, wheeling down goes forward; zero
				// does nothing.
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
			};

			// 預設視窗設定
			using (memdb.controls.editform _ListForm = new memdb.controls.editform())
			{
				_ListForm.Shown += delegate(object sender2, EventArgs e2)
				{
					_ListForm.WindowState = FormWindowState.Maximized; // 視窗最大化
				};
				_ListForm.ButtonPanelDockStyle = DockStyle.Top;
				_ListForm.Width = 960;
				_ListForm.Height = 600;
				// Assumes the caller is a memdb.controls.button; any other sender fails this cast.
				_ListForm.Text = ((memdb.controls.button)sender).Caption;
				_ListForm.KeyPreview = true; // _ListForm.KeyDown 會先處理
				_ListForm.KeyDown += delegate(object sender2, KeyEventArgs e2)
				{
					if (e2.KeyCode == Keys.Left)
					{
						_Search.DoPreviousMonth();
						// Marked handled so the arrow key does not also reach the focused
						// calendar.
						e2.Handled = true;
					}
					else if (e2.KeyCode == Keys.Right)
					{
						_Search.DoNextMonth();
						e2.Handled = true;
					}
				};

				// Help and Cancel buttons
				_ListForm.AddButton("說明", "help", Keys.F1, true, (EventHandler<memdb.controls.ButtonClickArgs>)null, null);
				_ListForm.AddButton("關閉", "cancel", Keys.F12, true, delegate(object s2, memdb.controls.ButtonClickArgs e2)
				{
					_ListForm.Close();
				}, null);
				_ListForm.RefreshButton();
				_ListForm.AddContent(_Calendar, false);
				_ListForm.AddSearch(_Search);
				// Blocks until the dialog closes; the using block then disposes the form.
				_ListForm.ShowDialog();
			}
		}
		#region 元件設計工具產生的程式碼

		/// <summary> 
		/// 清除任何使用中的資源。
		/// </summary>
		/// <param name="disposing">如果應該處置 Managed 資源則為 true，否則為 false。</param>
		protected override void Dispose(bool disposing)
		{
			// components stays null unless designer code creates it.
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// 此為設計工具支援所需的方法 - 請勿使用程式碼編輯器修改
		/// 這個方法的內容。
		/// </summary>
		private void InitializeComponent()
		{
			this.SuspendLayout();
			// 
			// BookingCalendar
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 17F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Name = "BookingCalendar";
			this.Size = new System.Drawing.Size(731, 477);
			this.ResumeLayout(false);

		}
		#endregion
	}
}
