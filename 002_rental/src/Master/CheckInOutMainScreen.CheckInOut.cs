/*
 * Runs the member check-in and check-out desk. It checks a member in with an optional locker and
 * checks them out only after the locker is dealt with and, where a course needs it, a signature is
 * captured. It also lends, changes and returns lockers, and opens the schedule editor for the
 * member's courses. Times come from Common.DBController.GetSystemDateTime unless edit mode is on;
 * aChangeDate_Click switches it on, and the operator then picks each time through TimeSelectForm.
 * Most actions finish by reloading through aClear, RefreshCustomer or RefreshTodayInfo. The
 * toolbar buttons open other editors only after Common.CheckUserKey passes.
 */
using System;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using rental.General;
using Microsoft.VisualBasic;
using rental.Report;
using rental.Master.DB;
using MessageType = IxraFen.General.Message.MessageType;

namespace rental.Master {
    /// <summary>
    /// 會員簽到簽退
    /// </summary>
    public partial class CheckInOutMainScreen : UserControl {

        /// <summary>
        /// Check-in is refused with the locker status text unless CheckLockerStatus passes. A value
        /// of -1 means no locker. LockerArrearsLockerAutoID is never reassigned here, so AddCheckIn
        /// always receives -1 for it from this method.
        /// </summary>
        private void aCheckIn_Click(object sender, EventArgs e) {
            if (CheckLockerStatus()) {
                long LockerAutoID = -1;
                long LockerArrearsLockerAutoID = -1;
                if (!String.IsNullOrEmpty(this.aLocker.Text)) {
                    // The locker id is looked up only when a locker number was typed, so a member
                    // checking in without a locker is sent with LockerAutoID -1 and an empty
                    // locker text.
                    LockerAutoID = Helper.GetLockerAutoID(this.aLocker.Text);
                }
                // The time comes from the database server's clock rather than the local machine,
                // so check-in times line up with other stations.
                DateTime now = Common.DBController.GetSystemDateTime();
                // In edit mode the operator picks the check-in time, starting from the date in
                // aDateTime. Cancelling the picker returns before anything is written.
                if (this.EditMode) {
                    DateTime? CheckInDateTime = TimeSelectForm.ShowForm(this.aDateTime.Value);
                    if (CheckInDateTime != null && CheckInDateTime.HasValue) now = CheckInDateTime.Value;
                    else return;    // 取消
                }
                // AddCheckIn's result is treated as the new log id: any value above 0 counts as
                // success, and the value is used below to find the new row in the log grid.
                long autoid = Helper.AddCheckIn(this.CustomerAutoID, now, LockerAutoID, this.aLocker.Text, LockerArrearsLockerAutoID, "");
                if (autoid > 0) {
                    Common.ShowMessage("成功 Check In。", MessageType.Success);
                    // The clear button's handler runs first. The search below then looks for the
                    // new id in whatever DataView the log grid holds after that.
                    this.aClear.PerformClick();
                    var CustomerLogviews = this._CustomerLogGridControl.DataSource as DataView;
                    if (CustomerLogviews != null) {
                        foreach (DataRowView rv in CustomerLogviews) {
                            if (Convert.ToInt64(rv["_auto_id"]) == autoid) {
                                // The row handle comes from the row's index in the underlying
                                // table, not its position in the view. GetRowHandle converts that
                                // data-source index into the grid's handle so sorting or filtering
                                // does not pick the wrong row.
                                var rh = this._CustomerLogGridView.GetRowHandle(CustomerLogviews.Table.Rows.IndexOf(rv.Row));
                                this._CustomerLogGridView.FocusedRowHandle = rh;
                                break;
                            }
                        }
                    }
                    // ShowLogCustomerSchedule reads the focused log row, so focusing the new row
                    // first makes it load the member just checked in. AddCustomerScheduleCourse
                    // then opens a schedule dialog for each booked course.
                    this.ShowLogCustomerSchedule();
                    this.AddCustomerScheduleCourse();
                } else {
                    Common.ShowMessage("發生錯誤！", MessageType.Error);
                }
            } else Common.ShowMessage("儲物櫃狀態︰" + this.aLockerStatus.Text, MessageType.Error);
        }
        /// <summary>
        /// Returns true as soon as any schedule row has cou_sign equal to 1. A missing value counts
        /// as 0. A grid with no DataView, or an empty one, returns false, so no signature is asked
        /// for.
        /// </summary>
        public bool CheckRequireSign() {
            var issigned = false;
            // 先判斷false,有一個true返回true
            var sview = this._CustomerScheduleGridControl.DataSource as DataView;
            if (sview != null) {
                foreach (DataRowView rv in sview) {
                    issigned = Convert.ToInt32(memdb.main.GetValue(rv.Row, "cou_sign", 0)) == 1;
                    if (issigned) break;
                }
            }
            return issigned;
        }
        /// <summary>
        /// Builds the HTML shown on the signature device. It contains the customer name in bold
        /// brackets, the schedule date, then one line per course as "course (coach):HH:mm - HH:mm".
        /// Rows are ordered by csh_time_from descending, so the latest course comes first and its
        /// date is the one shown. The left joins still return one row for a log with no schedule,
        /// giving only the name. For a course "X" with coach "Y" from 09:00 to 10:00 the line is "X
        /// (Y):09:00 - 10:00&lt;br/&gt;".
        /// </summary>
        public static string GetCourseInfo(long pCustomerAutoID, long _CustomerLogAutoID) {
            var text = "";
            var cmd = string.Format(@"select Customer.cus_code, Customer.cus_name
                                            , CustomerLog.clog_in_datetime
                                            , CustomerSchedule.csh_date, CustomerSchedule.csh_time_from, CustomerSchedule.csh_time_to
                                            , Course.cou_name, Course.cou_code
                                            , Coach.coh_code, Coach.coh_name
                                            from CustomerLog
                                            left join Customer on Customer._auto_id = CustomerLog.clog_cus_auto_id
                                            left join CustomerSchedule on CustomerSchedule.csh_clog_auto_id = CustomerLog._auto_id
                                            left join Course on Course._auto_id = CustomerSchedule.csh_cou_auto_id
                                            left join Coach on Coach._auto_id = CustomerSchedule.csh_coh_auto_id
                                            where CustomerLog.clog_cus_auto_id = {0}
                                            and CustomerLog._auto_id = {1}
                                            order by CustomerSchedule.csh_time_from desc", pCustomerAutoID, _CustomerLogAutoID);

            var dt = Common.DBController.Fill(cmd);
            // When the log id and customer id do not match any CustomerLog row, the result stays
            // an empty string.
            if (dt.Rows.Count > 0) {
                text = "<br/><b>[" + dt.Rows[0]["cus_name"] + "]</b><br/>";
                // csh_date is null when no schedule joined to the log, so the date line is left
                // out.
                if (!dt.Rows[0].IsNull("csh_date"))
                    text += "<b>" + Convert.ToDateTime(dt.Rows[0]["csh_date"]).ToString("yyyy/MM/dd") + "</b><br/>";
                foreach (DataRow r in dt.Rows) {
                    var cou_name = r["cou_name"].ToString();
                    // Rows with an empty course name, such as the single row of a log with no
                    // schedule, add nothing.
                    if (!string.IsNullOrEmpty(cou_name)) {
                        text += string.Format("{0} ({1})", r["cou_name"].ToString(), r["coh_name"].ToString());
                        // The time range is appended only when a start time exists; otherwise the
                        // line is just the course and coach.
                        if (!r.IsNull("csh_time_from")) {
                            text += string.Format(":{0} - {1}", Convert.ToDateTime(r["csh_time_from"]).ToString("HH:mm"), Convert.ToDateTime(r["csh_time_to"]).ToString("HH:mm"));
                        }
                        text += "<br/>";
                    }
                }
            }
            return text;
        }
        /// <summary>
        /// Builds the same kind of HTML for one schedule row. It shows the name, then the course
        /// name and "date︰from - to" when csh_date is present. There is no coach name and no
        /// trailing line break, and an unknown id gives an empty string.
        /// </summary>
        public string GetCourseInfoByCustomerSchedule(long _CustomerScheduleAutoID) {
            var text = "";
            var cmd = string.Format(@"select Customer.cus_code, Customer.cus_name
                                            , CustomerSchedule.csh_date, CustomerSchedule.csh_time_from, CustomerSchedule.csh_time_to
                                            , Course.cou_name, Course.cou_code
                                            from CustomerSchedule
                                            left join Customer on Customer._auto_id = CustomerSchedule.csh_cus_auto_id
                                            left join Course on Course._auto_id = CustomerSchedule.csh_cou_auto_id
                                            where CustomerSchedule._auto_id = {0}
                                            order by CustomerSchedule.csh_time_from desc", _CustomerScheduleAutoID);

            var dt = Common.DBController.Fill(cmd);
            if (dt.Rows.Count > 0) {
                text = "<b>[" + dt.Rows[0]["cus_name"] + "]</b><br/>";
                if (!dt.Rows[0].IsNull("csh_date")) {
                    text += string.Format("{0}<br/>", dt.Rows[0]["cou_name"].ToString());
                    text += string.Format("{0}︰{1} - {2}", Convert.ToDateTime(dt.Rows[0]["csh_date"]).ToString("yyyy/MM/dd"), Convert.ToDateTime(dt.Rows[0]["csh_time_from"]).ToString("HH:mm"), Convert.ToDateTime(dt.Rows[0]["csh_time_to"]).ToString("HH:mm"));
                }
            }
            return text;
        }
        /// <summary>
        /// Finds the member's check-in row for the date in aDateTime. When there is none the click
        /// does nothing, with no message. The order that follows matters: the locker rule, then the
        /// signature, then the time pick, then the update.
        /// </summary>
        private void aCheckOut_Click(object sender, EventArgs e) {
            var ddr = Helper.GetCheckInCustomerDataRow(this.CustomerAutoID, this.aDateTime.Value.Date, -1);
            if (ddr != null) {
                var keyreturn = false;
                var ClogLocker = ddr["clog_locker_no"].ToString().Trim();
                var ClogAutoID = Convert.ToInt64(ddr["_auto_id"]);
                // keyreturn becomes true only when both the typed locker and the logged locker are
                // non-empty and equal after trimming, ignoring case. For example, "a12" typed
                // against "A12 " logged matches.
                if (!String.IsNullOrEmpty(this.aLocker.Text.Trim()) && !String.IsNullOrEmpty(ClogLocker)) {
                    if (String.Compare(ClogLocker, this.aLocker.Text.Trim(), true) == 0) {
                        keyreturn = true;
                    }
                }
                // A member who borrowed a locker cannot check out until that same locker number is
                // typed in or the locker was already given back (退還儲物櫃). A member with no
                // locker passes with keyreturn false.
                if (keyreturn == false) {
                    if (!String.IsNullOrEmpty(ClogLocker) && ddr.IsNull("clog_locker_intime")) {
                        Common.ShowMessage(String.Format("會員已借用儲物櫃︰{0}，必須退還才可 Check Out！", ClogLocker), MessageType.Error);
                        this.aLocker.Focus();
                        return;
                    }
                }

                // A signature is asked for only when some schedule row requires one.
                // GetCustomerSign(ClogAutoID) returns true at once when the log already has a
                // stored image. The signature is saved before the time picker opens, so cancelling
                // the picker leaves the signature stored without a check-out.
                if (this.CheckRequireSign()) {
                    if (!this.GetCustomerSign(ClogAutoID)) return;
                }

                DateTime now = Common.DBController.GetSystemDateTime();
                if (this.EditMode) {
                    DateTime? CheckOutDateTime = TimeSelectForm.ShowForm(this.aDateTime.Value);
                    if (CheckOutDateTime != null && CheckOutDateTime.HasValue) now = CheckOutDateTime.Value;
                    else return;    // 取消
                }
                // keyreturn is passed through as computed above: true only when the typed locker
                // matched the one on the log.
                bool blnOk = Helper.UpdateCheckOut(ClogAutoID, now, keyreturn);
                if (blnOk) {
                    Common.ShowMessage("成功 Check Out。", MessageType.Success);
                    this.aClear.PerformClick();
                } else Common.ShowMessage("發生錯誤！", MessageType.Error);
            }
        }
        /// <summary>
        /// Captures a signature for a log and stores it. Without a "checkout-tel" setting it shows
        /// an error and returns false. The OnDone handler copies SignatureImage into _Bitmap, and
        /// the null check after StartGetSignature depends on that handler having run by the time
        /// the call returns. A cancel leaves _Bitmap null, so the method returns false; if
        /// ErrorMessage was set, the operator sees two messages.
        /// </summary>
        public static bool GetCustomerSign(long pCustomerAutoID, long pCustomerLogAutoID) {
            Bitmap _Bitmap;
            WebSignature _Signature;
            var strTel = Common.GetSetting("checkout-tel", "");
            if (String.IsNullOrEmpty(strTel)) {
                Common.ShowMessage("請在「設定」內設定簽名電話號碼！", MessageType.Error);
                return false;
            }
            _Bitmap = null;
            _Signature = new WebSignature();
            _Signature.OnDone += delegate (object sender2, EventArgs e2) {
                _Bitmap = _Signature.SignatureImage;
            };
            _Signature.OnCancel += delegate (object sender2, EventArgs e2) {
                if (!String.IsNullOrEmpty(_Signature.ErrorMessage))
                    Common.ShowMessage(String.Format("發生錯誤！{0}", _Signature.ErrorMessage), MessageType.Error);
            };
            // The course summary sent with the signature request comes from GetCourseInfo, built
            // for this customer and log.
            var strText = GetCourseInfo(pCustomerAutoID, pCustomerLogAutoID);
            _Signature.StartGetSignature(strTel, strText);
            if (_Bitmap == null) {
                Common.ShowMessage("沒法收到簽名圖！", MessageType.Error);
                return false;
            } else {
                // The image is saved against the log id with an empty string as the second
                // argument, and only then does the method report success.
                Helper.SaveCustomerLogImage(pCustomerLogAutoID, "", _Bitmap);
                return true;
            }
        }
        /// <param name="pForseSign">true強制簽名</param>
        public bool GetCustomerSign(long _CustomerLogAutoID, bool pForseSign = false) {
            // An already stored image ends the call with true, unless pForseSign asks for a fresh
            // capture, as aCustomerSign_Click does.
            var o = Helper.GetCustomerLogImage(_CustomerLogAutoID);
            if (o != null) {
                if (!pForseSign) return true;
            }
            var isok = GetCustomerSign(this.CustomerAutoID, _CustomerLogAutoID);
            // On failure, focus goes back to the barcode box so the operator can scan again.
            if (!isok) this.aBarCode.Focus();
            return isok;
        }
        /// <summary>
        /// Selecting the whole text on entry lets a newly typed locker number replace the old one
        /// instead of being appended.
        /// </summary>
        private void aLocker_Enter(object sender, EventArgs e) {
            this.aLocker.SelectAll();
        }
        private void aCheckInOutSearch_Click(object sender, EventArgs e) {
            this.RefreshCustomerLog();
            this.ClearCheckInOutSearch();
        }
        public void RefreshCustomerLog() {
            if (this._CustomerLogGridControl != null) {
                var views = this._CustomerLogGridControl.DataSource as DataView;
            }
        }
        public void ClearCheckInOutSearch() {

        }
        /// <summary>
        /// The Loading guard stops the refresh from running while the control is still filling its
        /// combo boxes.
        /// </summary>
        private void aCheckInOutStatus_SelectedIndexChanged(object sender, EventArgs e) {
            if (this.Loading) return;
            this.RefreshCustomerLog();
        }
        private void aCheckInOutKey_KeyDown(object sender, KeyEventArgs e) {
            if (e.KeyCode == Keys.Return) {

            }
        }
        /// <summary>
        /// Has two paths. When today's log has no locker, the typed locker is lent directly after a
        /// confirmation. When it has one, or no check-in row is found, ChangeKeyForm swaps the old
        /// locker for a new one.
        /// </summary>
        private void aChangeKey_Click(object sender, EventArgs e) {
            if (String.IsNullOrEmpty(this.aLocker.Text)) {
                Common.ShowMessage("請輸入現有儲物櫃或新增的儲物櫃！", MessageType.Error);
                this.aLocker.Focus();
            } else {
                // 若會員未有儲物櫃, 自動新增
                DataRow _DataRow = Helper.GetCheckInCustomerDataRow(this.CustomerAutoID, aDateTime.Value.Date, -1);
                if (_DataRow != null) {
                    // GetValue's third argument is the fallback, so a missing id reads as -1.
                    var CustomerLogAutoID = Convert.ToInt64(memdb.main.GetValue(_DataRow, "_auto_id", -1));
                    var CustomerLogLockerAutoID = Convert.ToInt64(memdb.main.GetValue(_DataRow, "clog_locker_auto_id", -1));

                    // A locker id above 0 means the log already holds a locker; the empty branch
                    // falls through to the change dialog below.
                    if (CustomerLogLockerAutoID > 0) {
                        // 已有儲物櫃
                    } else {
                        // 沒有儲物櫃
                        if (Common.ShowMessage(string.Format("客戶未有儲物櫃，是否借用 {0} 儲物櫃？", this.aLocker.Text.Trim()), MessageType.Question) == DialogResult.OK) {
                            long LockerAutoID = Helper.GetLockerAutoID(this.aLocker.Text.Trim());
                            if (LockerAutoID > 0) {
                                // A disabled locker, or one GetLockerOutData reports as already
                                // rented or lent, is refused. OnIsValid below repeats the same
                                // checks for the change dialog.
                                if (!Helper.GetLockerEnabled(LockerAutoID)) {
                                    Common.ShowMessage("儲物櫃已停用！", MessageType.Error);
                                    return;
                                }
                                bool isuse = Helper.GetLockerOutData(LockerAutoID, -1, true);
                                if (isuse) {
                                    Common.ShowMessage("儲物櫃已租用或借用！", MessageType.Error);
                                    return;
                                }

                                // The locker is attached to today's log. On success the member
                                // view reloads; a failed update changes nothing and shows no
                                // message.
                                bool blnOk = Helper.UpdateLockerKey(CustomerLogAutoID, LockerAutoID, this.aLocker.Text.Trim());
                                if (blnOk) {
                                    this.RefreshCustomer(-1);
                                }
                            } else Common.ShowMessage("找不到儲物櫃！", MessageType.Error);
                        }
                        // This return keeps the lend path from going on to open the change dialog.
                        return;
                    }
                }
                // Changing a locker needs CheckLockerStatus to pass, just as check-in does.
                if (this.CheckLockerStatus()) {
                    using (ChangeKeyForm _Form = new ChangeKeyForm()) {
                        _Form.CustomerAutoID = this.CustomerAutoID;
                        _Form.CurrentDate = aDateTime.Value.Date;
                        _Form.OldLocker = this.aLocker.Text;
                        // OnIsValid is the form's validation callback. It returns false, after
                        // showing a message, for an empty, unknown, disabled or already used
                        // locker number.
                        _Form.OnIsValid += delegate () {
                            bool f = true;
                            if (String.IsNullOrEmpty(_Form.NewLocker)) {
                                Common.ShowMessage("請輸入儲物櫃！", MessageType.Error);
                                f = false;
                            } else {
                                long LockerAutoID = Helper.GetLockerAutoID(_Form.NewLocker);
                                if (LockerAutoID > 0) {
                                    if (!Helper.GetLockerEnabled(LockerAutoID)) {
                                        Common.ShowMessage("儲物櫃已停用！", MessageType.Error);
                                        f = false;
                                    } else {
                                        bool isuse = Helper.GetLockerOutData(LockerAutoID, -1, true);
                                        if (isuse) {
                                            Common.ShowMessage("儲物櫃已租用或借用！", MessageType.Error);
                                            f = false;
                                        }
                                    }
                                } else {
                                    Common.ShowMessage("找不到儲物櫃！", MessageType.Error);
                                    f = false;
                                }
                            }
                            return f;
                        };
                        if (_Form.ShowDialog() == DialogResult.OK) {
                            // Both ids are looked up again from the locker texts once the dialog
                            // closes with OK. ChangeLockerKey gets the old id, the new id, the new
                            // text and the customer; the view reloads only on success.
                            long NewLockerAutoID = Helper.GetLockerAutoID(_Form.NewLocker);
                            long OldLockerAutoID = Helper.GetLockerAutoID(_Form.OldLocker);
                            bool blnOk = Helper.ChangeLockerKey(OldLockerAutoID, NewLockerAutoID, _Form.NewLocker, _Form.CustomerAutoID);
                            if (blnOk) {
                                this.RefreshCustomer(-1);
                            }
                        }
                    }
                } else Common.ShowMessage("儲物櫃狀態︰" + this.aLockerStatus.Text, MessageType.Error);
            }
        }
        /// <summary>
        /// Returning a locker needs a typed locker number. ReturnLockerKey matches it with the
        /// customer and the selected date. On success the box is cleared and today's info and
        /// customer details reload. Focus returns to the locker box either way, ready for the next
        /// entry.
        /// </summary>
        private void aReturnKey_Click(object sender, EventArgs e) {
            if (String.IsNullOrEmpty(this.aLocker.Text)) {
                Common.ShowMessage("請輸入儲物櫃！", MessageType.Error);
                this.aLocker.Focus();
                this.aLocker.SelectAll();
            } else {
                bool blnOk = Helper.ReturnLockerKey(this.aLocker.Text, this.CustomerAutoID, aDateTime.Value.Date);
                if (blnOk) {
                    this.aLocker.Text = "";
                    this.RefreshTodayInfo();
                    this.aCustomerDetails.ReloadData();
                }
                this.aLocker.Focus();
                this.aLocker.SelectAll();
            }
        }
        private void aLocker_TextChanged(object sender, EventArgs e) {
        }
        private void OnSearchKeyDown(object sender, KeyEventArgs e) {
            if (e.KeyCode == Keys.Return) {

            }
        }
        #region schedule
        /// <summary>
        /// Reopens an existing schedule row for editing. It reads the course, coach, course type
        /// calculation type, times and csh_count_section, then passes them to the full overload
        /// with needcoupon and pNoLogAutoID false. An unknown id does nothing.
        /// </summary>
        public void ShowCustomerSchedule(long pCustomerScheduleAutoID) {
            var cmd = string.Format(@"select CustomerSchedule.*, CourseType.cot_calculate_type
                                            from CustomerSchedule 
                                            left join Course on Course._auto_id = CustomerSchedule.csh_cou_auto_id
                                            left join CourseType on CourseType._auto_id = Course.cou_cot_auto_id
                                            where CustomerSchedule._auto_id = {0}", pCustomerScheduleAutoID);
            var ds = Common.DBController.Fill(cmd);
            if (ds.Rows.Count > 0) {
                var r = ds.Rows[0];
                var courseid = Convert.ToInt64(r["csh_cou_auto_id"]);
                var coachid = Convert.ToInt64(r["csh_coh_auto_id"]);
                // cot_calculate_type is cast straight to CourseCalculateType, so the column must
                // hold a value of the enum's underlying type.
                var calculatetype = (CourseCalculateType)r["cot_calculate_type"];

                var now = Common.DBController.GetSystemDateTime();
                now = new DateTime(now.Year, now.Month, now.Day, now.Hour, now.Minute, 0);

                DateTime? start_time = null;
                DateTime? end_time = null;
                // A null start or end time is passed on as null rather than as a default date.
                if (!r.IsNull("csh_time_from"))
                    start_time = Convert.ToDateTime(r["csh_time_from"]);
                if (!r.IsNull("csh_time_to"))
                    end_time = Convert.ToDateTime(r["csh_time_to"]);

                var count_section = Convert.ToDecimal(r["csh_count_section"]);

                ShowCustomerSchedule(pCustomerScheduleAutoID, courseid, calculatetype, start_time, end_time, count_section, coachid, false, false);
            }
        }
        /// <summary>
        /// Calls BookingSingleEdit.ShowCustomerSchedule for this screen's customer, the date in
        /// aDateTime and the current log id. The customer view and today's info reload only when
        /// the dialog reports success, and that flag is returned to the caller.
        /// </summary>
        public bool ShowCustomerSchedule(long pCustomerScheduleAutoID, long pCourseAutoID, CourseCalculateType pType, DateTime? pStartTime, DateTime? pEndTime, decimal pActualTime, long pCoachAutoID, bool pNeedCoupon, bool pNoLogAutoID = false) {
            var isok = BookingSingleEdit.ShowCustomerSchedule(this.CustomerAutoID, aDateTime.Value.Date, this.CustomerLogAutoID, pCustomerScheduleAutoID
                , pCourseAutoID, pType, pStartTime, pEndTime, pActualTime, pCoachAutoID, pNeedCoupon, pNoLogAutoID, false, true);
            if (isok) {
                this.RefreshCustomer(-1);
                this.RefreshTodayInfo();
            }
            return isok;
        }
        private void aCourseAdd_Click(object sender, EventArgs e) {
            this.AddCustomerSchedule();
        }
        /// <summary>
        /// Goes through the course grid and opens a schedule dialog, one after another, for every
        /// row with both csb_book_start and csb_book_end set. Rows without a full booking are
        /// skipped.
        /// </summary>
        public void AddCustomerScheduleCourse() {
            var views = this._CustomerCourseGridView.GridControl.DataSource as DataView;
            if (views != null) {
                foreach (DataRowView rv in views) {
                    var istoday = true;
                    if (views.Table.Columns.Contains("istoday"))
                        istoday = Convert.ToBoolean(memdb.main.GetValue(rv.Row, "istoday", false));
                    if (!rv.Row.IsNull("csb_book_start") && !rv.Row.IsNull("csb_book_end")) {

                        // The row is focused first because AddCustomerSchedule reads whichever row
                        // is focused rather than taking a row argument.
                        var rh = this._CustomerCourseGridView.GetRowHandle(views.Table.Rows.IndexOf(rv.Row));
                        this._CustomerCourseGridView.FocusedRowHandle = rh;

                        AddCustomerSchedule();
                    }
                }
            }
        }
        /// <summary>
        /// Opens a new schedule entry (id -1, actual time -1) for the focused course row. Nothing
        /// happens when no row is focused.
        /// </summary>
        public void AddCustomerSchedule() {

            var r = this._CustomerCourseGridView.GetDataRow(this._CustomerCourseGridView.FocusedRowHandle);
            if (r != null) {
                var courseid = Convert.ToInt64(memdb.main.GetValue(r, "_auto_id", -1));
                var coachid = Convert.ToInt64(memdb.main.GetValue(r, "coh_auto_id", -1));
                var needcoupon = Convert.ToBoolean(memdb.main.GetValue(r, "need_coupon", false));
                // type_auto_id is cast to CourseCalculateType, so that column must hold a value of
                // the enum's underlying type.
                var calculatetype = (CourseCalculateType)r["type_auto_id"];

                var now = Common.DBController.GetSystemDateTime();
                now = new DateTime(now.Year, now.Month, now.Day, now.Hour, now.Minute, 0);

                DateTime? start_time = null;
                DateTime? end_time = null;
                // Booked times take priority over the course's default times. A field with neither
                // is passed as null.
                if (!r.IsNull("csb_book_start"))
                    start_time = Convert.ToDateTime(r["csb_book_start"]);
                else if (!r.IsNull("cou_start_time"))
                    start_time = Convert.ToDateTime(r["cou_start_time"]);
                if (!r.IsNull("csb_book_end"))
                    end_time = Convert.ToDateTime(r["csb_book_end"]);
                else if (!r.IsNull("cou_end_time"))
                    end_time = Convert.ToDateTime(r["cou_end_time"]);

                ShowCustomerSchedule(-1, courseid, calculatetype, start_time, end_time, -1, coachid, needcoupon, false);
            }
        }
        #endregion schedule
        /// <summary>
        /// The focused schedule row's id is passed on; ShowCustomerSchedule reloads the full row
        /// from the database before editing.
        /// </summary>
        private void aCustomerScheduleEdit_Click(object sender, EventArgs e) {
            var r = this._CustomerScheduleGridView.GetDataRow(this._CustomerScheduleGridView.FocusedRowHandle);
            if (r != null) {
                this.ShowCustomerSchedule(Convert.ToInt64(r["_auto_id"]));
            }
        }
        /// <summary>
        /// The focused schedule row is removed through BookingSingleEdit.DeleteSchedule, and the
        /// view reloads only when that reports success.
        /// </summary>
        private void aCustomerScheduleDelete_Click(object sender, EventArgs e) {
            var r = this._CustomerScheduleGridView.GetDataRow(this._CustomerScheduleGridView.FocusedRowHandle);
            if (r != null) {
                var ScheduleAutoID = Convert.ToInt64(r["_auto_id"]);
                var isok = BookingSingleEdit.DeleteSchedule(ScheduleAutoID);
                if (isok) {
                    this.RefreshCustomer(-1);
                    this.RefreshTodayInfo();
                }
            }
        }

        /// <summary>
        /// Loads the member of the focused log row into the screen. It sets CustomerAutoID, shows
        /// the stored signature image, clears the details panel and reloads with that log id. The
        /// image box is hidden whenever there is no image, including when no row is focused.
        /// </summary>
        public void ShowLogCustomerSchedule() {
            var r = this._CustomerLogGridView.GetFocusedDataRow();
            if (r != null) {
                var CustomerAutoID = Convert.ToInt64(r["cus_auto_id"]);
                var CustomerLogAutoID = Convert.ToInt64(r["_auto_id"]);
                this.aCheckOutImage.Image = Helper.GetCustomerLogImage(CustomerLogAutoID);
                this.CustomerAutoID = CustomerAutoID;
                this.aCustomerDetails.ClearData();
                this.RefreshCustomer(CustomerLogAutoID);
            } else this.aCheckOutImage.Image = null;
            this.aCheckOutImage.Visible = this.aCheckOutImage.Image != null;
        }
        /// <summary>
        /// Reloads the focused log row's customer together with the listing name linked through
        /// cus_type, and opens it in CustomerEdit. The screen reloads only when the edit form
        /// returns true.
        /// </summary>
        public void ShowLogCustomerInfo() {
            var r = this._CustomerLogGridView.GetFocusedDataRow();
            if (r != null) {
                var CustomerAutoID = Convert.ToInt64(r["cus_auto_id"]);
                var dt = Common.DBController.Fill(String.Format(@"select Customer.*, lst_name 
                                                                            from [Customer] 
                                                                            left join [Listings] on Listings._auto_id = Customer.cus_type 
                                                                            where Customer._auto_id = {0}
                                                                            order by cus_code desc, cus_name", CustomerAutoID));
                if (dt.Rows.Count > 0) {
                    var isok = CustomerEdit.ShowEditForm(dt.Rows[0], true);
                    if (isok) {
                        this.RefreshCustomer(-1);
                        this.RefreshTodayInfo();
                    }
                }
            }
        }
        private void aLogShowCustomer_Click(object sender, EventArgs e) {
            this.ShowLogCustomerInfo();
        }
        private void aLogShowSchedule_Click(object sender, EventArgs e) {
            this.ShowLogCustomerSchedule();
        }
        private void aImage_SizeChanged(object sender, EventArgs e) {
            
        }
        private void OnSearchTextChanged(object sender, EventArgs e) {
            this.aCustomerMembershipInfo.Text = "";
            this.aCustomerMembershipInfo.Visible = false;
        }
        /// <summary>
        /// Each toolbar button follows the same pattern: open the editor when the named user key
        /// passes, otherwise show a no-permission message.
        /// </summary>
        private void aButtonBooking_Click(object sender, EventArgs e) {
            if (Common.CheckUserKey("setup-booking"))
                BookingEdit.ShowEditForm(-1);
            else Common.ShowMessage("沒有權限！", MessageType.Error);
        }
        private void aButtonBookingTime_Click(object sender, EventArgs e) {
            if (Common.CheckUserKey("setup-booking-time"))
                rental.General.BookingSchedule.ShowEditForm();
            else Common.ShowMessage("沒有權限！", MessageType.Error);
        }
        private void aButtonInvoice_Click(object sender, EventArgs e) {
            // The invoice arguments are built before the permission check and used only when it
            // passes.
            var arg1 = new InvoiceEdit.InvoiceArgs("", -1, -1, true, ExpenseType.Normal);
            var arg = new memdb.controls.ButtonClickArgs(null, null, null, null, null, arg1, null);
            if (Common.CheckUserKey("setup-invoice"))
                InvoiceEdit.OnShowListing(sender, arg, EventType.Flat);
            else Common.ShowMessage("沒有權限！", MessageType.Error);
        }
        private void aButtonCustomer_Click(object sender, EventArgs e) {
            if (Common.CheckUserKey("setup-customer"))
                CustomerEdit.OnShowListing(sender, null);
            else Common.ShowMessage("沒有權限！", MessageType.Error);
        }
        private void aButtonCoach_Click(object sender, EventArgs e) {
            if (Common.CheckUserKey("setup-coach"))
                CoachEdit.OnShowListing(sender, null);
            else
                Common.ShowMessage("沒有權限！", MessageType.Error);
        }
        private void aButtonCourse_Click(object sender, EventArgs e) {
            if (Common.CheckUserKey("setup-course"))
                CourseEdit.OnShowListing(sender, null);
            else Common.ShowMessage("沒有權限！", MessageType.Error);
        }
        private void aButtonProduct_Click(object sender, EventArgs e) {
            if (Common.CheckUserKey("setup-product"))
                ProductEdit.OnShowListing(sender, null);
            else Common.ShowMessage("沒有權限！", MessageType.Error);
        }
        private void aButtonLocker_Click(object sender, EventArgs e) {
            if (Common.CheckUserKey("setup-locker"))
                Locker.OnShowListing(sender, null);
            else Common.ShowMessage("沒有權限！", MessageType.Error);
        }

        /// <summary>
        /// Switches the screen into edit mode. The live timer stops and the date picker replaces
        /// the clock. EditMode is set before RefreshEditMode so the visibility it applies matches
        /// the new mode, and nothing here switches the mode back off.
        /// </summary>
        private void aChangeDate_Click(object sender, EventArgs e) {
            this.EditMode = true;
            this.aChangeDate.Enabled = false;
            this.aDateTime.Enabled = true;
            this.StopTimer();
            this.RefreshEditMode();
            this.aClear.PerformClick();
            this.RefreshTodayInfo();
        }

        /// <summary>
        /// Shows either the live clock or the date picker and edit-mode marker, never both, based
        /// on EditMode.
        /// </summary>
        public void RefreshEditMode() {
            this.aCurrentDateTime.Visible = !this.EditMode;
            this.aDateTime.Visible = this.EditMode;
            this.aEditMode.Visible = this.EditMode;
        }

        /// <summary>
        /// Ignored while loading; otherwise changing the date clears the member shown, since their
        /// data belonged to the old date.
        /// </summary>
        private void aDateTime_ValueChanged(object sender, EventArgs e) {
            if (this.Loading) return;
            this.ClearData();
        }

        private void aHistorySearch_Click(object sender, EventArgs e) {
            this.LoadCustomerSchedule(false);
        }

        private void aReport_Click(object sender, EventArgs e) {
            new rental.Menu.ReportMenuForm().ShowForm(this.FindForm(), "報表", "");
        }

        /// <summary>
        /// Forces a new signature for the current log even when one is stored. On success the log
        /// view reloads so the new image appears.
        /// </summary>
        private void aCustomerSign_Click(object sender, EventArgs e) {
            var isok = this.GetCustomerSign(this.CustomerLogAutoID, true);
            if (isok) this.ShowLogCustomerSchedule();
        }

        /// <summary>
        /// Adds a manual course entry that spans the whole selected day. The start is 00:00 of the
        /// date, and AddDays(1).AddMinutes(-1) gives 23:59 of the same date. It passes schedule id
        /// -1, course -1, coach -1 and pNoLogAutoID true; the schedule and course grids reload only
        /// on success.
        /// </summary>
        private void aAddOldCourse_Click(object sender, EventArgs e) {
            var from_date = aDateTime.Value.Date;
            var to_date = from_date.AddDays(1).AddMinutes(-1);
            // 加入原,0000-2359
            var isok = ShowCustomerSchedule(-1, -1, CourseCalculateType.Class, from_date, to_date, 1, -1, false, true);
            if (isok) {
                this.LoadCustomerSchedule(false);
                this.LoadCustomerCourse(false);
            }
        }

        /// <summary>
        /// Only rows whose csh_clog_auto_id reads as -1 can be deleted here, which matches entries
        /// added through aAddOldCourse_Click. The confirmation shows the date first and then the
        /// course, because the format places argument 1 before argument 0. The row is deleted
        /// directly with SQL, then both grids reload.
        /// </summary>
        private void aDeleteOldCourse_Click(object sender, EventArgs e) {
            var r = this._CustomerCourseHistoryGridView.GetDataRow(this._CustomerCourseHistoryGridView.FocusedRowHandle);
            if (r != null) {
                var ScheduleAutoID = Convert.ToInt64(memdb.main.GetValue(r, "_auto_id", -1));
                var CustomerLogAutoID = Convert.ToInt64(memdb.main.GetValue(r, "csh_clog_auto_id", -1));
                var course = r["cou_name"].ToString();
                DateTime? aDate = null;
                if (!r.IsNull("csh_date")) aDate = Convert.ToDateTime(r["csh_date"]);
                if (CustomerLogAutoID == -1) {
                    if (Common.ShowMessage(string.Format("是否刪除此項目 [{1} - {0}] ？", course, aDate == null ? "" : aDate.Value.ToString("yyyy/MM/dd")), MessageType.Question) == DialogResult.OK) {
                        var cmd = string.Format(@"delete from CustomerSchedule where _auto_id = {0}", ScheduleAutoID);
                        var isok = Common.DBController.ExecuteQuery(cmd);
                        if (isok) {
                            this.LoadCustomerSchedule(false);
                            this.LoadCustomerCourse(false);
                            Common.ShowMessage("項目已經刪除。", MessageType.Success);
                        } else Common.ShowMessage("刪除發生錯誤！", MessageType.Error);
                    }
                } else Common.ShowMessage("只有人手新增項目 (有 * 號) 才可刪除！", MessageType.Error);
            }
        }

        /// <summary>
        /// 加載簽名
        /// </summary>
        private void aLoadImage_Click(object sender, EventArgs e) {
            // The signature image for the current log is loaded by LoadSignImage.
            this.LoadSignImage();
        }
    }
}
