/*
 * A WinForms user control that shows the details of one course schedule slot or booking and drives
 * booking, rescheduling and cancelling through a single button. A host fills it through
 * SetDateTime (a free coach time slot) or through one of the two LoadCourseScheduleInfo overloads
 * (a course date or an existing booking). These set the public id and time fields, and the button
 * handler later reads them to choose between BookWithSelection and Book. Both paths open a
 * BookingSingleEdit dialog and write through Master.DB.Helper. On success they raise
 * RefreshDataRequest so the host can reload. ClearData resets all of this state.
 */
namespace rental.General
{
  using DevExpress.XtraEditors;
  using memdb.controls;
  using rental.Master;
  using rental.Master.DB;
  using static IxraFen.General.Message;
  using System;
  using System.Data;
  using System.Drawing;
  using System.Windows.Forms;

/// <summary>
/// The public fields are the state shared between the loaders and the click handlers; ids use -1
/// for "none", and the code tests them with &gt; 0 or &lt;= 0.
/// </summary>
public class ScheduleBookingInfoControl : UserControl
  {
    public long CourseAutoID = -1L;
    public DateTime? Date;
    public DateTime? StartTime;
    public DateTime? EndTime;
    public long CoachAutoID = -1L;
    public long ScheduleBookingAutoID = -1L;
    public long CustomerAutoID = -1L;
    /// <summary>
    /// Only CourseCalculateType.Class enables the capacity warning in LoadCourseScheduleInfo.
    /// </summary>
    public CourseCalculateType CalculateType = CourseCalculateType.Class;
    /// <summary>
    /// When non-null, Book takes the customer and course ids from this object instead of from
    /// CustomerAutoID and CourseAutoID.
    /// </summary>
    public CourseBookingScheduleInfo CurrentBookInfo = null;
    private LabelControl aScheduleInfo;
    private LabelControl aCourseInfo;
    private Label aWarningInfo;
    private Panel aCommandPanel;
    private button aBooking;
    private Label aScheduleInfoCaption;
    /// <summary>
    /// Starting with an empty delegate lets the control raise the event even when no host has
    /// subscribed.
    /// </summary>
    public event EventHandler RefreshDataRequest = delegate { };
    private System.ComponentModel.IContainer components = null;

    public ScheduleBookingInfoControl()
    {
      this.InitializeComponent();
      // Overrides the BottomCenter alignment set in InitializeComponent.
      this.aBooking.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
    }

    /// <summary>
    /// Loads a free coach slot with no course or customer. ClearData first puts CourseAutoID and
    /// CustomerAutoID back to -1, so with a positive coach id the button routes to
    /// BookWithSelection.
    /// </summary>
    public void SetDateTime(DateTime pDate, DateTime pStartTime, DateTime pEndTime, long pCoachAutoID, string pCoachName)
    {
      // The labels get a blank-line text instead of the empty default.
      ClearData(" \r\n ");

      // Only the date part is kept here, while StartTime and EndTime keep the full values passed
      // in.
      this.Date = pDate.Date;
      this.StartTime = pStartTime;
      this.EndTime = pEndTime;

      this.aScheduleInfoCaption.Text = string.Format("{0} ({1}) : {2} - {3}", pDate.ToString("yyyy/MM/dd"), Common.GetWeekdayName(pDate.DayOfWeek), pStartTime.ToString("HH:mm"), pEndTime.ToString("HH:mm"));

      this.CoachAutoID = pCoachAutoID;

      string tText = "";


      // Without a given name, the coach is read by id, and the coach line is left out if no row
      // matches.
      if (string.IsNullOrEmpty(pCoachName))
      {
        DataTable d = Common.DBController.Fill(string.Format("select * from Coach where _auto_id = {0}", this.CoachAutoID));
        if (d.Rows.Count > 0)
        {
          tText += string.Format("導師: {0}\r\n", d.Rows[0]["coh_name"]);
        }
      }
      else
      {
        tText += string.Format("導師: {0}\r\n", pCoachName);
      }

      // The duration comes from the full DateTime values, e.g. 10:00 to 11:30 gives 1.5 hours,
      // shown as "1.5" by the "n1" format.
      TimeSpan tInterval = this.EndTime.Value - this.StartTime.Value;

      tText += string.Format("{0} ({1})", aScheduleInfoCaption.Text, tInterval.TotalHours.ToString("n1"));

      this.aCourseInfo.Text = tText;


      this.aBooking.Caption = "預約";
      this.aBooking.Enabled = true;

      this.aBooking.Refresh();


    }


    /// <summary>
    /// Loads an existing booking by id with its schedule date, then hands off to the main overload.
    /// If no row matches, only CustomerAutoID is reset and the labels keep their previous text.
    /// </summary>
    public void LoadCourseScheduleInfo(long pScheduleBookingAutoID = -1L)
    {
      string tSql = string.Format(@"select CourseScheduleBooking.* 
                                            , CourseSchedule.cos_date
                                            from CourseScheduleBooking 
                                            inner join CourseSchedule on CourseSchedule._auto_id = CourseScheduleBooking.csb_cos_auto_id
                                            where CourseScheduleBooking._auto_id = {0}", pScheduleBookingAutoID);
      DataTable d = Common.DBController.Fill(tSql);
      if (d.Rows.Count > 0)
      {
        DataRow r = d.Rows[0];
        long tCourseAutoID = Convert.ToInt64(r["csb_cou_auto_id"]);
        long tCoachAutoID = Convert.ToInt64(r["csb_coh_auto_id"]);

        // This must be set before the call below, because that overload filters its booking and
        // customer queries by this.CustomerAutoID and never assigns it.
        this.CustomerAutoID = Convert.ToInt64(r["csb_cus_auto_id"]);

        // ×強制抓導師×
        if (tCoachAutoID < 0)
        {
          DataTable cd = Master.DB.Helper.GetCoachByCourse(tCourseAutoID);
          if (cd.Rows.Count > 0)
          {
            tCoachAutoID = Convert.ToInt64(cd.Rows[0]["_auto_id"]);
          }
        }

        // The booking's own start and end are passed as explicit times, so they take precedence
        // over the course and weekday defaults.
        this.LoadCourseScheduleInfo(tCourseAutoID, Convert.ToDateTime(r["cos_date"]), null, Convert.ToDateTime(r["csb_book_start"]), Convert.ToDateTime(r["csb_book_end"]), tCoachAutoID, pScheduleBookingAutoID);
      }
      else
      {
        this.CustomerAutoID = -1L;
      }
    }

    /// <summary>
    /// Main loader. The displayed times are resolved in rising precedence: the course defaults,
    /// then the CourseTime row for the date's weekday, then this customer's booking on that date,
    /// then pStartTime and pEndTime. For example, a course at 09:00 with a Monday CourseTime of
    /// 10:00 shows 10:00 on a Monday unless a booking or an explicit time overrides it.
    /// </summary>
    public void LoadCourseScheduleInfo(long pCourseAutoID, DateTime pDate, EventCalendar.CellInfo pCellInfo, DateTime? pStartTime = null, DateTime? pEndTime = null, long pCoachAutoID = -1, long pScheduleBookingAutoID = -1)
    {
      // The fields are assigned before the course lookup, so they stay set even when the course is
      // not found and the display is cleared.
      this.CourseAutoID = pCourseAutoID;
      this.Date = pDate;
      this.StartTime = pStartTime;
      this.EndTime = pEndTime;
      this.CoachAutoID = pCoachAutoID;
      this.ScheduleBookingAutoID = pScheduleBookingAutoID;

      string tSql = string.Format(@"select Course.*, CourseType.cot_name, CourseType.cot_calculate_type
                                            , Listings.lst_name as location_name
                                            from Course left join [CourseType] on CourseType._auto_id = Course.cou_cot_auto_id
                                            left join [Listings] on Listings._auto_id = Course.cou_location_auto_id
                                            where Course._auto_id = {0}", pCourseAutoID);
      DataTable d = Common.DBController.Fill(tSql);
      if (d.Rows.Count > 0)
      {
        DateTime tStartTime = Convert.ToDateTime(d.Rows[0]["cou_start_time"]);
        DateTime tEndTime = Convert.ToDateTime(d.Rows[0]["cou_end_time"]);
        // This is an unboxing cast, so the column must hold the enum's underlying type and must
        // not be DBNull.
        this.CalculateType = (CourseCalculateType)d.Rows[0]["cot_calculate_type"];

        // (int)DayOfWeek runs from Sunday = 0 to Saturday = 6, and ctime_weekday is compared
        // against that.
        DataTable td = Common.DBController.Fill(string.Format("select * from CourseTime where ctime_cou_auto_id = {0} and ctime_weekday = {1}", pCourseAutoID, (int)pDate.DayOfWeek));
        if (td.Rows.Count > 0)
        {
          tStartTime = Convert.ToDateTime(td.Rows[0]["ctime_start_time"]);
          tEndTime = Convert.ToDateTime(td.Rows[0]["ctime_end_time"]);
        }

        string tWeekday = d.Rows[0]["cou_weekday"].ToString();

        int tCourseSize = Convert.ToInt32(d.Rows[0]["cou_size"]);

        string tSql2 = string.Format(@"select CourseScheduleBooking.* 
                                                        from CourseScheduleBooking 
                                                        inner join CourseSchedule on CourseSchedule._auto_id = CourseScheduleBooking.csb_cos_auto_id
                                                        where CourseSchedule.cos_cou_auto_id = {0}
                                                        and CourseSchedule.cos_date = '{1}'
                                                        and CourseScheduleBooking.csb_cus_auto_id = {2}", pCourseAutoID, pDate.ToString("yyyy/MM/dd"), this.CustomerAutoID);
        // An explicit booking id narrows the query first. Otherwise the cell's RefAutoID narrows
        // it when positive, and RefAutoID is copied into ScheduleBookingAutoID even when it is not
        // positive.
        if (pScheduleBookingAutoID > 0)
        {
          tSql2 += string.Format(" and CourseScheduleBooking._auto_id = {0}", pScheduleBookingAutoID);
        }
        else
        {
          if (pCellInfo != null)
          {
            if (pCellInfo.RefAutoID > 0)
            {
              tSql2 += string.Format(" and CourseScheduleBooking._auto_id = {0}", pCellInfo.RefAutoID);
            }
            this.ScheduleBookingAutoID = pCellInfo.RefAutoID;
          }
        }

        DataTable sd = Common.DBController.Fill(tSql2);
        // When several bookings match, only the first row's times are used.
        if (sd.Rows.Count > 0)
        {
          tStartTime = Convert.ToDateTime(sd.Rows[0]["csb_book_start"]);
          tEndTime = Convert.ToDateTime(sd.Rows[0]["csb_book_end"]);
        }

        // Explicit times are applied last, so they win over every database value above.
        if (pStartTime.HasValue) tStartTime = pStartTime.Value;
        if (pEndTime.HasValue) tEndTime = pEndTime.Value;


        this.aScheduleInfoCaption.Text = string.Format("{0} ({1}) : {2} - {3}", pDate.ToString("yyyy/MM/dd"), Common.GetWeekdayName(pDate.DayOfWeek), tStartTime.ToString("HH:mm"), tEndTime.ToString("HH:mm"));

        string tText = "";

        DataTable cd = Common.DBController.Fill(string.Format("select cus_code, cus_name from Customer where _auto_id = {0}", this.CustomerAutoID));
        if (cd.Rows.Count > 0)
        {
          // The customer name comes first, then the code in brackets, followed by a blank line.
          tText += string.Format("{1} [{0}]\r\n\r\n", cd.Rows[0]["cus_code"], cd.Rows[0]["cus_name"]);
        }

        tText += string.Format("{0} [{1}]\r\n", d.Rows[0]["cou_name"], d.Rows[0]["cou_code"]);
        tText += string.Format("{0} ({1})\r\n", d.Rows[0]["cot_name"].ToString()
                                                                      , Common.GetCourseCalculateType((CourseCalculateType)d.Rows[0]["cot_calculate_type"], false));
        tText += d.Rows[0]["cou_description"].ToString() + "\r\n";
        if (!string.IsNullOrEmpty(d.Rows[0]["cou_remark"].ToString()))
          tText += string.Format("\r\n{0}\r\n", d.Rows[0]["cou_remark"].ToString());
        
        
        if (!string.IsNullOrEmpty(d.Rows[0]["location_name"].ToString()))
        {
          tText += "地點: " + d.Rows[0]["location_name"].ToString() + "\r\n";
        }


        // A positive coach id is shown by name; otherwise the first coach returned for the course
        // is shown.
        if (pCoachAutoID > 0)
        {
          DataTable cod = Common.DBController.Fill(string.Format("select * from Coach where _auto_id = {0}", pCoachAutoID));
          if (cod.Rows.Count > 0)
          {
            tText += string.Format("導師: {0}\r\n", cod.Rows[0]["coh_name"]);
          }
        }
        else
        {
          // 自動抓導師
          DataTable cod = Master.DB.Helper.GetCoachByCourse(pCourseAutoID);
          if (cod.Rows.Count > 0)
          {
            tText += string.Format("導師: {0}\r\n", cod.Rows[0]["coh_name"]);
          }
        }

        this.aCourseInfo.Text = tText;


        // -- booking detail --

        CourseBookingScheduleInfo tScheduleInfo = new CourseBookingScheduleInfo();
        // The booking totals for this course, customer and date are kept in CurrentBookInfo, which
        // later supplies Book with its customer and course.
        tScheduleInfo.LoadData(pCourseAutoID, this.CustomerAutoID, pDate);
        this.CurrentBookInfo = tScheduleInfo;


        tText = "";
        tText += string.Format("已預約{0}: ", Common.GetCourseCalculateType(tScheduleInfo.CalculateType, true)) + tScheduleInfo.GetCustomerTotalString(false) + "\r\n";
        tText += string.Format("已上課{0}: ", Common.GetCourseCalculateType(tScheduleInfo.CalculateType, true)) + tScheduleInfo.GetCustomerTotalString(true) + "\r\n";

        // "f0" prints the decimal totals with no fraction digits, e.g. "8 / 10".
        tText += string.Format("報名人數: {0} / {1}\r\n", tScheduleInfo.TotalScheduleBook.ToString("f0"), tScheduleInfo.TotalScheduleSize.ToString("f0"));
        
        // With a current booking, the button offers change-time plus cancel only when the course's
        // weekday string contains GetWeekdayCustomLetter; otherwise it offers cancel only.
        if (this.ScheduleBookingAutoID > 0)
        {
          // Adds the booking time and method line only when GetBookedDataRow finds a row.
          DataRow dr = tScheduleInfo.GetBookedDataRow(pDate, pCourseAutoID);
          if (dr != null)
          {
            tText += string.Format("已報名: {0} ({1})\r\n", Convert.ToDateTime(dr["csb_book_datetime"]).ToString("yyyy/MM/dd HH:mm"), Common.GetCourseBookMethod((CourseBookMethod)dr["csb_book_method"]));
          }


          if (tWeekday.Contains(Common.GetWeekdayCustomLetter()))
          {
            this.aBooking.Caption = "更改時間 / 取消預約";
          }
          else
          {
            this.aBooking.Caption = "取消預約";
          }
        }
        else
        {
          this.aBooking.Caption = "預約";
        }

        this.aBooking.Refresh();


        // Applies only to per-class courses. The remaining places are size minus booked: size 10
        // with 10 booked gives 0 and the "full" warning, 12 booked gives -2 and the "over
        // capacity" warning, and any positive remainder clears the warning.
        if (this.CalculateType == CourseCalculateType.Class)
        {
          decimal tRemainNumber = tScheduleInfo.TotalScheduleSize - tScheduleInfo.TotalScheduleBook;
          string tText2 = string.Format("報名人數: {0} / {1}\r\n", tScheduleInfo.TotalScheduleBook.ToString("f0"), tScheduleInfo.TotalScheduleSize.ToString("f0"));
          if (tRemainNumber == 0)
          {
            this.ShowWarning("此日課程已滿額！\r\n" + tText2);
          }
          else if (tRemainNumber < 0)
          {
            this.ShowWarning("此日課程已超額爆滿！\r\n" + tText2);
          }
          else
          {
            this.ClearWarning();
          }
        }
        else
        {
          this.ClearWarning();
        }






        this.aScheduleInfo.Text = tText;

        this.aBooking.Enabled = true;
      }
      else
      {
        // When the course is not found, the display is blanked and the button disabled, but the id
        // and time fields set above are kept.
        this.aCourseInfo.Text = "";
        this.aScheduleInfo.Text = "";
        this.aScheduleInfoCaption.Text = "";
        this.CurrentBookInfo = null;
        this.aBooking.Enabled = false;
        this.ClearWarning();
      }


      // Runs on both branches so the control's height follows the new label text.
      this.ResizeControl();
    }

    public void ResizeControl()
    {
      // aScheduleInfo is the lowest of the top-docked children, so this trims the control to end
      // at its bottom edge.
      this.Height = this.aScheduleInfo.Bottom;
    }



    public void ShowWarning(string pMessage)
    {
      this.aWarningInfo.Text = pMessage;
      // PreferredHeight sizes the label to the text, which is needed because warnings span two or
      // more lines.
      this.aWarningInfo.Height = this.aWarningInfo.PreferredHeight;
      this.aWarningInfo.Visible = true;
    }

    public void ClearWarning()
    {
      this.aWarningInfo.Text = "";
      this.aWarningInfo.Visible = false;
    }


    /// <summary>
    /// Resets every id to -1, the times and CurrentBookInfo to null, and disables the button.
    /// pSpace becomes the text of all three info labels.
    /// </summary>
    public void ClearData(string pSpace = "")
    {
      this.CourseAutoID = -1;
      this.Date = null;
      this.StartTime = null;
      this.EndTime = null;
      this.CoachAutoID = -1;
      this.ScheduleBookingAutoID = -1;
      this.CustomerAutoID = -1;
      this.CurrentBookInfo = null;

      this.aCourseInfo.Text = pSpace;
      this.aScheduleInfo.Text = pSpace;
      this.aScheduleInfoCaption.Text = pSpace;

      this.aBooking.Enabled = false;
      
      this.ClearWarning();
    }

    /// <summary>
    /// Goes through the same click handler, so it follows the same routing as a user click.
    /// </summary>
    public void PerformBooking()
    {
      this.aBooking.PerformClick();
    }


    /// <summary>
    /// Books a free coach slot, where the dialog chooses the customer and course. It does nothing
    /// unless the coach id is positive and the coach row exists. It needs Date, StartTime and
    /// EndTime to have values, as SetDateTime sets them.
    /// </summary>
    private void BookWithSelection()
    {
      if (this.CoachAutoID > 0)
      {
        DataTable d = Common.DBController.Fill(string.Format("select * from Coach where _auto_id = {0}", this.CoachAutoID));
        if (d.Rows.Count > 0)
        {
          string tCoachName = d.Rows[0]["coh_name"].ToString();

          BookingSingleEdit tEdit = new BookingSingleEdit();
          bool tOK = BookingSingleEdit.ShowEditForm(tEdit, "確定課程預約", this.Date.Value, this.StartTime.Value, this.EndTime.Value, this.CoachAutoID, tCoachName, false, false);
          if (tOK)
          {
            // The coach saved is the dialog's FixedCoachAutoID, not the slot's CoachAutoID.
            this.AddNewBooking(tEdit.CustomerAutoID, tEdit.CourseAutoID, tEdit.FixedCoachAutoID, tEdit);
          }
        }
      }
    }

    private void Book()
    {
      // -- fix customer and course --

      long tCustomerAutoID = this.CustomerAutoID;
      long tCourseAutoID = this.CourseAutoID;


      if (this.CurrentBookInfo != null)
      {
        tCustomerAutoID = this.CurrentBookInfo.CustomerAutoID;
        tCourseAutoID = this.CurrentBookInfo.CourseAutoID;
      }

      // Without a Date nothing happens.
      if (this.Date.HasValue)
      {
        // With an existing booking, the dialog's Cancel flag chooses between cancelling it and
        // updating its start and end times.
        if (ScheduleBookingAutoID > 0)
        {
          BookingSingleEdit tEdit = new BookingSingleEdit();

          bool tOK = BookingSingleEdit.ShowEditForm(tEdit, "更改/取消課程預約", tCustomerAutoID, tCourseAutoID, this.Date.Value, ScheduleBookingAutoID);

          if (tOK)
          {
            if (tEdit.Cancel)
            {
              // -- cancel --
              bool tResult = Master.DB.Helper.CancelCourseScheduleBooking(tCustomerAutoID, tCourseAutoID, this.Date.Value, ScheduleBookingAutoID);
              if (tResult)
              {
                Common.ShowMessage("課程預約已取消。", MessageType.Information);
                this.RefreshDataRequest(this, new EventArgs());
              }
              else
              {
                Common.ShowMessage("發生錯誤！", MessageType.Error);
              }
            }
            else
            {
              bool tUpdateResult = Master.DB.Helper.UpdateScheduleBookingDateTime(ScheduleBookingAutoID, tEdit.GetFullStartDateTime(), tEdit.GetFullEndDateTime());
              if (tUpdateResult)
              {
                Common.ShowMessage("課程預約已更改。", MessageType.Information);
                this.RefreshDataRequest(this, new EventArgs());
              }
              else
              {
                Common.ShowMessage("發生錯誤！", MessageType.Error);
              }
            }
          }
        }
        else
        {
          // For a new booking, the dialog starts from the weekday's CourseTime times, or from
          // nulls when there is no such row.
          BookingSingleEdit tEdit = new BookingSingleEdit();
          DateTime? tStartTime = null;
          DateTime? tEndTime = null;

          DataTable d = Common.DBController.Fill(string.Format("select * from CourseTime where ctime_cou_auto_id = {0} and ctime_weekday = {1}", tCourseAutoID, (int)this.Date.Value.DayOfWeek));
          if (d.Rows.Count > 0)
          {
            tStartTime = Convert.ToDateTime(d.Rows[0]["ctime_start_time"]);
            tEndTime = Convert.ToDateTime(d.Rows[0]["ctime_end_time"]);
          }

          bool tOK = BookingSingleEdit.ShowEditForm(tEdit, "確定課程預約", tCustomerAutoID, tCourseAutoID, this.Date.Value, -1, false, CourseCalculateType.Class, tStartTime, tEndTime);
          if (tOK)
          {
            // -1 is passed as the coach id for course-based bookings.
            this.AddNewBooking(tCustomerAutoID, tCourseAutoID, -1, tEdit);
          }
        }
      }
    }


    /// <summary>
    /// Adds a booking only if the customer has a remaining schedule for the course on this date. If
    /// either remaining count is 0 or less, the user must confirm before continuing. For example, 2
    /// bookings left but 0 classes left still asks.
    /// </summary>
    private void AddNewBooking(long _CustomerAutoID, long _CourseAutoID, long pCoachAutoID, BookingSingleEdit pEdit)
    {
      DateTime? tBookingStartTime = null;
      DateTime? tBookingEndTime = null;

      tBookingStartTime = pEdit.GetFullStartDateTime();
      tBookingEndTime = pEdit.GetFullEndDateTime();

      // A result of 0 or less means the customer is not registered for this course, and an error
      // is shown instead.
      long tLastScheduleAutoID = CourseBookingScheduleInfo.GetLastRemainScheduleAutoID(_CustomerAutoID, _CourseAutoID, this.Date.Value);
      if (tLastScheduleAutoID > 0)
      {
        CourseBookingScheduleInfo tInfo = new CourseBookingScheduleInfo();
        tInfo.LoadData(_CourseAutoID, _CustomerAutoID, this.Date.Value);
        decimal tTotalRemainBook = tInfo.GetRemainCount(true);
        decimal tTotalRemainJoin = tInfo.GetRemainCount(false);

        bool tContinue = true;

        if (tTotalRemainBook <= 0 || tTotalRemainJoin <= 0)
        {
          tContinue = false;
          string tMessage = string.Format("此課程已用盡餘額，是否繼續？︰\r\n\r\n預約︰{0}\r\n上課︰{1}", tInfo.GetCustomerTotalString(false), tInfo.GetCustomerTotalString(true));
          if (Common.ShowMessage(tMessage, MessageType.Question) == DialogResult.OK)
          {
            tContinue = true;
          }
        }

        if (tContinue)
        {
          long tResultAutoID = Master.DB.Helper.AddCourseScheduleBooking(_CustomerAutoID, _CourseAutoID, this.Date.Value
                                                                                                , tLastScheduleAutoID
                                                                                                , CourseBookMethod.Shop
                                                                                                , tBookingStartTime
                                                                                                , tBookingEndTime
                                                                                                , pCoachAutoID
                                                                                                , true);
          // A positive returned id counts as success and triggers the host refresh; anything else
          // shows an error.
          if (tResultAutoID > 0)
          {
            Common.ShowMessage("課程已預約。", MessageType.Information);
            this.RefreshDataRequest(this, new EventArgs());
          }
          else
          {
            Common.ShowMessage("發生錯誤！", MessageType.Error);
          }
        }
      }
      else
      {
        Common.ShowMessage("沒有登記此課程！", MessageType.Error);
      }
    }




    private void aBooking_Click(object sender, EventArgs e)
    {
      // BookWithSelection is used only when both the customer and the course are unset and a coach
      // is set, as after SetDateTime; every other state goes to Book.
      if (this.CustomerAutoID <= 0 && this.CourseAutoID <= 0 && this.CoachAutoID > 0)
      {
        this.BookWithSelection();
      }
      else
      {
        this.Book();
      }
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing && components != null)
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    /// <summary>
    /// The children dock to the top in reverse order of being added, so the caption ends up at the
    /// top, followed by the command panel, the warning, the course info and the schedule info.
    /// </summary>
    private void InitializeComponent()
    {
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ScheduleBookingInfoControl));
      this.aScheduleInfo = new DevExpress.XtraEditors.LabelControl();
      this.aCourseInfo = new DevExpress.XtraEditors.LabelControl();
      this.aWarningInfo = new System.Windows.Forms.Label();
      this.aCommandPanel = new System.Windows.Forms.Panel();
      this.aBooking = new memdb.controls.button();
      this.aScheduleInfoCaption = new System.Windows.Forms.Label();
      this.aCommandPanel.SuspendLayout();
      this.SuspendLayout();
      // 
      // aScheduleInfo
      // 
      this.aScheduleInfo.Appearance.Font = new System.Drawing.Font("Microsoft JhengHei UI", 12F);
      this.aScheduleInfo.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
      this.aScheduleInfo.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Top;
      this.aScheduleInfo.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
      this.aScheduleInfo.Dock = System.Windows.Forms.DockStyle.Top;
      this.aScheduleInfo.Location = new System.Drawing.Point(0, 171);
      this.aScheduleInfo.MinimumSize = new System.Drawing.Size(0, 40);
      this.aScheduleInfo.Name = "aScheduleInfo";
      this.aScheduleInfo.Padding = new System.Windows.Forms.Padding(8, 10, 8, 10);
      this.aScheduleInfo.Size = new System.Drawing.Size(265, 40);
      this.aScheduleInfo.TabIndex = 72;
      this.aScheduleInfo.Text = "-";
      // 
      // aCourseInfo
      // 
      this.aCourseInfo.Appearance.Font = new System.Drawing.Font("Microsoft JhengHei UI", 12F);
      this.aCourseInfo.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
      this.aCourseInfo.Dock = System.Windows.Forms.DockStyle.Top;
      this.aCourseInfo.Location = new System.Drawing.Point(0, 131);
      this.aCourseInfo.MinimumSize = new System.Drawing.Size(0, 40);
      this.aCourseInfo.Name = "aCourseInfo";
      this.aCourseInfo.Padding = new System.Windows.Forms.Padding(8, 10, 8, 10);
      this.aCourseInfo.Size = new System.Drawing.Size(265, 40);
      this.aCourseInfo.TabIndex = 71;
      this.aCourseInfo.Text = "-";
      // 
      // aWarningInfo
      // 
      this.aWarningInfo.Dock = System.Windows.Forms.DockStyle.Top;
      this.aWarningInfo.ForeColor = System.Drawing.Color.Red;
      this.aWarningInfo.Location = new System.Drawing.Point(0, 90);
      this.aWarningInfo.Name = "aWarningInfo";
      this.aWarningInfo.Padding = new System.Windows.Forms.Padding(5);
      this.aWarningInfo.Size = new System.Drawing.Size(265, 41);
      this.aWarningInfo.TabIndex = 70;
      this.aWarningInfo.Text = "-";
      this.aWarningInfo.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      this.aWarningInfo.Visible = false;
      // 
      // aCommandPanel
      // 
      this.aCommandPanel.Controls.Add(this.aBooking);
      this.aCommandPanel.Dock = System.Windows.Forms.DockStyle.Top;
      this.aCommandPanel.Location = new System.Drawing.Point(0, 39);
      this.aCommandPanel.Name = "aCommandPanel";
      this.aCommandPanel.Padding = new System.Windows.Forms.Padding(0, 5, 0, 5);
      this.aCommandPanel.Size = new System.Drawing.Size(265, 51);
      this.aCommandPanel.TabIndex = 68;
      // 
      // aBooking
      // 
      this.aBooking.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("aBooking.BackgroundImage")));
      this.aBooking.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
      this.aBooking.Caption = "預約";
      this.aBooking.Dock = System.Windows.Forms.DockStyle.Fill;
      this.aBooking.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
      this.aBooking.Font = new System.Drawing.Font("Microsoft JhengHei UI", 12F);
      this.aBooking.Key = null;
      this.aBooking.Location = new System.Drawing.Point(0, 5);
      this.aBooking.Name = "aBooking";
      this.aBooking.ShortcutKey = System.Windows.Forms.Keys.None;
      this.aBooking.Size = new System.Drawing.Size(265, 41);
      this.aBooking.TabIndex = 60;
      this.aBooking.TabStop = false;
      this.aBooking.Text = "預約";
      this.aBooking.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
      this.aBooking.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
      this.aBooking.UseVisualStyleBackColor = false;
      this.aBooking.WidthCount = 1;
      this.aBooking.Click += new System.EventHandler(this.aBooking_Click);
      // 
      // aScheduleInfoCaption
      // 
      this.aScheduleInfoCaption.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(192)))), ((int)(((byte)(255)))));
      this.aScheduleInfoCaption.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
      this.aScheduleInfoCaption.Dock = System.Windows.Forms.DockStyle.Top;
      this.aScheduleInfoCaption.Font = new System.Drawing.Font("Microsoft JhengHei UI", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
      this.aScheduleInfoCaption.Location = new System.Drawing.Point(0, 0);
      this.aScheduleInfoCaption.Name = "aScheduleInfoCaption";
      this.aScheduleInfoCaption.Padding = new System.Windows.Forms.Padding(5);
      this.aScheduleInfoCaption.Size = new System.Drawing.Size(265, 39);
      this.aScheduleInfoCaption.TabIndex = 69;
      this.aScheduleInfoCaption.Text = "-";
      this.aScheduleInfoCaption.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
      // 
      // ScheduleBookingInfoControl
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(10F, 20F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Controls.Add(this.aScheduleInfo);
      this.Controls.Add(this.aCourseInfo);
      this.Controls.Add(this.aWarningInfo);
      this.Controls.Add(this.aCommandPanel);
      this.Controls.Add(this.aScheduleInfoCaption);
      this.Font = new System.Drawing.Font("Microsoft JhengHei UI", 12F);
      this.Margin = new System.Windows.Forms.Padding(5);
      this.Name = "ScheduleBookingInfoControl";
      this.Size = new System.Drawing.Size(265, 379);
      this.aCommandPanel.ResumeLayout(false);
      this.ResumeLayout(false);

    }
  }
}
