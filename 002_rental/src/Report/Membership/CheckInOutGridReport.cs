/*
 * Builds a grid report of customer schedule (check-in/out) rows, joined to their customer, coach,
 * course, course type and customer product, and lets users add, edit, delete or sign those rows
 * from the hosting form. The constructor runs InitGrid once to define the columns. LoadData then
 * re-queries the database, adds computed and per-row looked-up columns, and binds a fresh DataView
 * to the grid. OnShowForm connects a DateFilter to a shared reload closure. Every search, and
 * every double-click edit or toolbar action that succeeds, calls that closure so the grid is
 * refilled and the focused row handle is put back.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Data;
using System.Drawing;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraEditors.Repository;
using memdb.controls;

namespace rental.Report.Membership
{
    /// <summary>
    /// Columns are bound by field name, so every field named in InitGrid must match a column that
    /// LoadData's query or added columns produce.
    /// </summary>
    public class CheckInOutGridReport : GridReport
    {
        /// <summary>
        /// Created in InitializeComponent and released in Dispose.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        public CheckInOutGridReport()
        {
            InitializeComponent();
            // Columns are added only once, here. LoadData replaces only the data source, so the
            // layout persists across reloads.
            InitGrid();
        }

        public void InitGrid()
        {
            GridView grid = GetGridView();
            Common.AddNewColumn(grid, "會員編號", "cus_code", 80, DevExpress.Utils.FormatType.None, "", DevExpress.Utils.HorzAlignment.Near, false, false);
            Common.AddNewColumn(grid, "會員名稱", "cus_name", 120, DevExpress.Utils.FormatType.None, "", DevExpress.Utils.HorzAlignment.Near, false, false);
            Common.AddNewColumn(grid, "會員電話", "cus_tel", 120, DevExpress.Utils.FormatType.None, "", DevExpress.Utils.HorzAlignment.Near, false, false);
            Common.AddNewColumn(grid, "課程編號", "cou_code", 100, DevExpress.Utils.FormatType.None, "", DevExpress.Utils.HorzAlignment.Near, false, false);
            Common.AddNewColumn(grid, "課程名稱", "cou_name", 120, DevExpress.Utils.FormatType.None, "", DevExpress.Utils.HorzAlignment.Near, false, false);
            Common.AddNewColumn(grid, "導師", "coh_name", 120, DevExpress.Utils.FormatType.None, "", DevExpress.Utils.HorzAlignment.Near, false, false);
            Common.AddNewColumn(grid, "日期", "csh_date", 110, DevExpress.Utils.FormatType.DateTime, "yyyy/MM/dd", DevExpress.Utils.HorzAlignment.Center, false, false);
            // Bound to the is_sign expression column added in LoadData, which is true when the
            // course's cou_sign equals 1.
            Common.AddNewColumn(grid, " ", "is_sign", 40, DevExpress.Utils.FormatType.None, "", DevExpress.Utils.HorzAlignment.Center, false, false);
            // Holds the signature image bytes that LoadData fetches for each row. Its editor is
            // replaced with a picture editor below.
            Common.AddNewColumn(grid, "簽名", "image_sign", 80, DevExpress.Utils.FormatType.None, "", DevExpress.Utils.HorzAlignment.Near, false, false);
            Common.AddNewColumn(grid, "時間(入)", "csh_time_from", 80, DevExpress.Utils.FormatType.DateTime, "HH:mm", DevExpress.Utils.HorzAlignment.Center, false, false);
            Common.AddNewColumn(grid, "時間(出)", "csh_time_to", 80, DevExpress.Utils.FormatType.DateTime, "HH:mm", DevExpress.Utils.HorzAlignment.Center, false, false);
            // The f1 format shows one decimal place, so 1.5 deducted sections display as 1.5.
            Common.AddNewColumn(grid, "扣數時間", "csh_count_section", 80, DevExpress.Utils.FormatType.Numeric, "f1", DevExpress.Utils.HorzAlignment.Center, false, false);
            Common.AddNewColumn(grid, "課程金額", "cou_price1", 100, DevExpress.Utils.FormatType.Numeric, "n2", DevExpress.Utils.HorzAlignment.Far, false, false);
            // This is an expression column computed by the DataTable as csh_count_section ×
            // cou_price1. For example, 1.5 × 200 shows as 300.00.
            Common.AddNewColumn(grid, "總數", "total_amount", 100, DevExpress.Utils.FormatType.Numeric, "n2", DevExpress.Utils.HorzAlignment.Far, false, false);
            Common.AddNewColumn(grid, "單位", "count_type", 60, DevExpress.Utils.FormatType.None, "", DevExpress.Utils.HorzAlignment.Center, false, false);
            Common.AddNewColumn(grid, "Coupon", "cpro_remark", 120, DevExpress.Utils.FormatType.None, "", DevExpress.Utils.HorzAlignment.Near, false, false);
            Common.AddNewColumn(grid, "Coupon 編號", "csh_coupon_no", 120, DevExpress.Utils.FormatType.None, "", DevExpress.Utils.HorzAlignment.Near, false, false);
            Common.AddNewColumn(grid, "備註", "csh_remark", 120, DevExpress.Utils.FormatType.None, "", DevExpress.Utils.HorzAlignment.Near, false, false);

            // Renders the byte[] signature scaled to fit the cell. Rows whose image value is null
            // show the NullText instead.
            RepositoryItemPictureEdit riPic = new RepositoryItemPictureEdit();
            riPic.SizeMode = DevExpress.XtraEditors.Controls.PictureSizeMode.Zoom;
            riPic.NullText = "沒有簽名";
            grid.Columns["image_sign"].ColumnEdit = riPic;
            grid.Columns["image_sign"].AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            grid.Columns["image_sign"].AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            // Sorting is turned off because the column holds image bytes, which have no useful
            // order.
            grid.Columns["image_sign"].OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            // The taller row height applies to every row so the signature images have room to
            // show.
            grid.RowHeight = 70;
        }

        /// <summary>
        /// Every search value except the coach name is pushed into the SQL. The coach name is
        /// applied afterwards as a RowFilter because coh_name can be filled in per row from the
        /// course's coach; filtering it in SQL would miss those rows.
        /// </summary>
        public void LoadData(bool pUseDate, DateTime pStartDate, DateTime pEndDate, string pCustomerCode, string pCustomerName, string pCustomerTel, string pCoachName)
        {
            string sqlFilter = "";
            List<string> _FilterList = new List<string>();
            // The date range is half-open: the end date plus one day, compared with <. A start and
            // end on the same day therefore covers every time within that day.
            if (pUseDate)
                _FilterList.Add(string.Format(" CustomerSchedule.csh_date >= '{0}' and CustomerSchedule.csh_date < '{1}' ", pStartDate.ToString("yyyy/MM/dd"), pEndDate.AddDays(1).ToString("yyyy/MM/dd")));
            if (!string.IsNullOrEmpty(pCustomerCode))
                _FilterList.Add(string.Format(" Customer.cus_code like '%{0}%' ", Common.ReplaceSqlQuote(pCustomerCode)));
            if (!string.IsNullOrEmpty(pCustomerName))
                _FilterList.Add(string.Format(" Customer.cus_name like '%{0}%' ", Common.ReplaceSqlQuote(pCustomerName)));
            if (!string.IsNullOrEmpty(pCustomerTel))
                _FilterList.Add(string.Format(" Customer.cus_tel like '%{0}%' ", Common.ReplaceSqlQuote(pCustomerTel)));
            // The joined fragments start with " and " so they append to "where 1=1". With no
            // filters, sqlFilter stays empty and no rows are excluded.
            if (_FilterList.Count > 0)
            {
                sqlFilter = " and " + string.Join(" and ", _FilterList.ToArray());
            }
            // Left joins keep schedule rows whose customer, coach, course, course type or product
            // is missing; those columns come back as DBNull. The aliases cou_auto_id, cus_auto_id
            // and coh_auto_id are read by name in the loop below and by the sign button. Rows are
            // ordered by newest date first, then by start time within a day.
            string sql = @"select CustomerSchedule.*
                                                , Course._auto_id as cou_auto_id, Course.cou_code, Course.cou_name, Course.cou_sign 
                                                , Course.cou_price1, Course.cou_price2, Course.cou_price3, Course.cou_price4
                                                , Customer._auto_id as cus_auto_id, Customer.cus_code, Customer.cus_name, Customer.cus_tel
                                                , CourseType.cot_calculate_type
                                                , Coach._auto_id as coh_auto_id, Coach.coh_name,  Coach.coh_code
                                                , CustomerProduct.cpro_remark
                                                from CustomerSchedule
                                                left join Customer on Customer._auto_id = CustomerSchedule.csh_cus_auto_id
                                                left join Coach on Coach._auto_id = CustomerSchedule.csh_coh_auto_id 
                                                left join Course on Course._auto_id = CustomerSchedule.csh_cou_auto_id 
                                                left join CourseType on CourseType._auto_id = Course.cou_cot_auto_id 
                                                left join CustomerProduct on CustomerProduct._auto_id = CustomerSchedule.csh_cpro_auto_id 
                                                where 1=1
                                                {0}
                                                order by CustomerSchedule.csh_date desc, CustomerSchedule.csh_time_from
                                                ";
            sql = string.Format(sql, sqlFilter);

            DataTable dt = Common.DBController.Fill(sql);
            // count_type and image_sign are filled row by row in the loop. is_sign and
            // total_amount are expression columns that the DataTable evaluates itself.
            dt.Columns.Add("count_type", typeof(string));
            dt.Columns.Add("image_sign", typeof(byte[]));
            dt.Columns.Add("is_sign", typeof(bool), "iif(cou_sign=1,true,false)");
            dt.Columns.Add("total_amount", typeof(decimal), "csh_count_section * cou_price1");
            foreach (DataRow dr in dt.Rows)
            {
                long cou_auto_id = Convert.ToInt64(memdb.main.GetValue(dr, "cou_auto_id", -1));
                long coh_auto_id = Convert.ToInt64(memdb.main.GetValue(dr, "coh_auto_id", -1));
                // Convert.ToInt64 throws on DBNull, so each row needs a non-null csh_clog_auto_id.
                long csh_clog_auto_id = Convert.ToInt64(dr["csh_clog_auto_id"]);
                // When the schedule has no coach (id ≤ 0), the first coach returned for the course
                // supplies coh_auto_id and coh_name. Only the in-memory row changes; nothing here
                // writes it back to the database.
                if (coh_auto_id <= 0)
                {
                    DataTable _CoachCourse = rental.Master.DB.Helper.GetCoachByCourse(cou_auto_id);
                    if (_CoachCourse.Rows.Count > 0)
                    {
                        dr["coh_auto_id"] = _CoachCourse.Rows[0]["_auto_id"];
                        dr["coh_name"] = _CoachCourse.Rows[0]["coh_name"];
                    }
                }
                // The cast to CourseCalculateType runs only when the course type's value is
                // present. Otherwise count_type stays DBNull and the cell is blank.
                if (dr["cot_calculate_type"] != DBNull.Value)
                {
                    CourseCalculateType _CalculateType = (CourseCalculateType)dr["cot_calculate_type"];
                    dr["count_type"] = Common.GetCourseCalculateType(_CalculateType, false, true);
                }

                // One image lookup runs per row, so load time grows with the number of rows
                // returned.
                byte[] _ImageData = rental.Master.DB.Helper.GetCustomerLogImageByte(csh_clog_auto_id);
                dr["image_sign"] = _ImageData;



            }
            // A new DataView is created on each load, so any earlier RowFilter is discarded before
            // the coach filter is reapplied.
            MainDataView = new DataView(dt);
            // Uses DataView filter-expression syntax, where like '%x%' matches the name anywhere.
            // Quotes go through ReplaceSqlQuote as in the SQL filters.
            if (!string.IsNullOrEmpty(pCoachName))
                MainDataView.RowFilter = string.Format(" coh_name like '%{0}%' ", Common.ReplaceSqlQuote(pCoachName));
            GetGrid().DataSource = MainDataView;
        }

        /// <summary>
        /// Creates the report and its filter, wires search, double-click and toolbar handlers to
        /// one reload closure, then hands both to the base GridReport.OnShowForm.
        /// </summary>
        public static void OnShowForm(string pCaption)
        {
            CheckInOutGridReport _Grid = new CheckInOutGridReport();
            _Grid.GridViewCaption = pCaption;
            DateFilter _Search = new DateFilter();
            _Search.Init();
            // Date filtering is forced on and cannot be unticked, so LoadData always receives
            // pUseDate true from this form.
            _Search.UseDateCheckBoxEnabled = false;
            _Search.UseDate = true;
            // The focused row handle is saved before the reload and reapplied after it. This
            // restores the same position, not necessarily the same record, if rows changed.
            Action _Reload = () =>
            {
                int _Focus = _Grid.GetGridView().FocusedRowHandle;
                _Grid.LoadData(_Search.UseDate, _Search.StartDate, _Search.EndDate, _Search.CustomerCode, _Search.CustomerName, _Search.CustomerTel, _Search.CoachName);
                try
                {
                    _Grid.GetGridView().FocusedRowHandle = _Focus;
                }
                catch (Exception ex)
                {
                }
            };

            //初始化
            _Reload();

            //搜尋按鈕事件
            _Search.OnSearch += (object sender, EventArgs e) =>
            {
                _Reload();
                // After a search, input focus moves back to the grid.
                _Grid.FocusGrid();
            };

            //Grid Double Click
            _Grid.GridDoubleClicked += (object sender, EventArgs e) =>
            {
                // Double-click requires the same user key as the edit button. Without the key it
                // returns and does nothing.
                if (!Common.CheckUserKey("report-checkinout-edit")) return;
                if (_Grid.GetDataRow() != null)
                {
                    long _AutoID = Convert.ToInt64(_Grid.GetDataRow()["_auto_id"]);
                    // The grid reloads only when the edit dialog returns true.
                    if (rental.Master.BookingSingleEdit.ShowCustomerSchedule(_AutoID, true, false))
                    {
                        _Reload();
                    }
                }
            };

            //初始化功能按鈕
            GridReport.OnShowForm(pCaption, _Grid, _Search, false, false, false, null, (editform _Form) =>
            {
                // Each button is added only when the current user holds its key. A missing key
                // means the button is not shown at all.
                if (Common.CheckUserKey("report-checkinout-add"))
                    _Form.AddButton("新增", "add", Keys.None, true, (object sender3, ButtonClickArgs e3) =>
                    {
                        // -1 is passed in place of an existing _auto_id, unlike the edit button,
                        // which passes the focused row's id.
                        if (rental.Master.BookingSingleEdit.ShowCustomerSchedule(-1, true, false))
                        {
                            _Reload();
                        }
                    });
                if (Common.CheckUserKey("report-checkinout-edit"))
                    _Form.AddButton("修改", "edit", Keys.None, true, (object sender3, ButtonClickArgs e3) =>
                    {
                        if (_Grid.GetDataRow() != null)
                        {
                            long _AutoID = Convert.ToInt64(_Grid.GetDataRow()["_auto_id"]);
                            if (rental.Master.BookingSingleEdit.ShowCustomerSchedule(_AutoID, true, false))
                            {
                                _Reload();
                            }
                        }
                    });
                if (Common.CheckUserKey("report-checkinout-delete"))
                    _Form.AddButton("刪除", "delete", Keys.None, true, (object sender3, ButtonClickArgs e3) =>
                    {
                        if (_Grid.GetDataRow() != null)
                        {
                            long _AutoID = Convert.ToInt64(_Grid.GetDataRow()["_auto_id"]);
                            if (rental.Master.BookingSingleEdit.DeleteSchedule(_AutoID))
                            {
                                _Reload();
                            }
                        }
                    });
                if (Common.CheckUserKey("report-checkinout-sign"))
                    _Form.AddButton("簽名", "edit", Keys.None, true, (object sender3, ButtonClickArgs e3) =>
                    {
                        if (_Grid.GetDataRow() != null)
                        {
                            long _AutoID = Convert.ToInt64(_Grid.GetDataRow()["_auto_id"]);
                            // Reads the focused row's customer-log id and the cus_auto_id alias
                            // from LoadData's query, which identify the signature record to
                            // capture.
                            long _clog_auto_id = Convert.ToInt64(memdb.main.GetValue(_Grid.GetDataRow(), "csh_clog_auto_id", -1));
                            long _cus_auto_id = Convert.ToInt64(memdb.main.GetValue(_Grid.GetDataRow(), "cus_auto_id", -1));
                            if (rental.Master.CheckInOutMainScreen.GetCustomerSign(_cus_auto_id, _clog_auto_id))
                            {
                                _Reload();
                            } 
                        }
                    });
            });
        }

        #region Report Function  ##################################################################


        public override void PrintPreview(bool pPreview)
        {
        }


        /// <summary>
        /// The pType argument is ignored; export always uses DataAware.
        /// </summary>
        public override void ExportExcel(string pSheetName = "", DevExpress.Export.ExportType pType = DevExpress.Export.ExportType.Default)
        {
            base.ExportExcel(pSheetName, DevExpress.Export.ExportType.DataAware);
        }

        #endregion #################################################################################

        /// <summary>
        /// Disposes the designer container first, then lets the base class release the grid and
        /// other controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates the container that Dispose releases and sets font-based auto scaling.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        }
    }
}
