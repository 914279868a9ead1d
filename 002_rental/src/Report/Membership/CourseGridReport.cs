/*
 * Shows course registrations in a flat grid with one row per record from
 * DB.Helper.GetCourseDataTable. The constructor builds the columns once. LoadData can then be
 * called any number of times: it filters on customer in the query and on coach in memory.
 * OnShowForm pairs the grid with a DateFilter, loads once, and reloads on every search.
 */
using System;
using System.Windows.Forms;

using rental.Master;
using Microsoft.VisualBasic;

namespace rental.Report.Membership
{
    public class CourseGridReport : GridReport
    {
        private System.ComponentModel.IContainer components = null;

        public CourseGridReport()
        {
            InitializeComponent();
            InitGrid();
        }

        /// <summary>
        /// The third argument of each call is a field name such as cus_code. LoadData's coach
        /// filter and sort use the same names, so the loaded table has to carry them.
        /// </summary>
        public void InitGrid() // call by constructor
        {
            var Grid = GetGridView();

            Common.AddNewColumn(Grid, "會員編號", "cus_code", 110, DevExpress.Utils.FormatType.None, "", DevExpress.Utils.HorzAlignment.Near);
            Common.AddNewColumn(Grid, "會員名稱", "cus_name", 120, DevExpress.Utils.FormatType.None, "", DevExpress.Utils.HorzAlignment.Near);
            Common.AddNewColumn(Grid, "會員電話", "cus_tel", 120, DevExpress.Utils.FormatType.None, "", DevExpress.Utils.HorzAlignment.Near);

            Common.AddNewColumn(Grid, "課程編號", "cou_code", 110, DevExpress.Utils.FormatType.None, "", DevExpress.Utils.HorzAlignment.Near);
            Common.AddNewColumn(Grid, "課程名稱", "cou_name", 120, DevExpress.Utils.FormatType.None, "", DevExpress.Utils.HorzAlignment.Near);
            Common.AddNewColumn(Grid, "導師", "coh_name", 120, DevExpress.Utils.FormatType.None, "", DevExpress.Utils.HorzAlignment.Near);

            Common.AddNewColumn(Grid, "開始日期", "cou_start_date", 120, DevExpress.Utils.FormatType.DateTime, "yyyy/MM/dd", DevExpress.Utils.HorzAlignment.Center);
            Common.AddNewColumn(Grid, "結束日期", "cou_end_date", 120, DevExpress.Utils.FormatType.DateTime, "yyyy/MM/dd", DevExpress.Utils.HorzAlignment.Center);

            // The "n1" format shows one decimal place with group separators, so 1234.5 shows as
            // 1,234.5 and 10 as 10.0.
            Common.AddNewColumn(Grid, "總數", "total_count", 80, DevExpress.Utils.FormatType.Numeric, "n1", DevExpress.Utils.HorzAlignment.Far);
            Common.AddNewColumn(Grid, "已用", "used_count", 80, DevExpress.Utils.FormatType.Numeric, "n1", DevExpress.Utils.HorzAlignment.Far);
            Common.AddNewColumn(Grid, "餘數", "remain_count", 80, DevExpress.Utils.FormatType.Numeric, "n1", DevExpress.Utils.HorzAlignment.Far);
            Common.AddNewColumn(Grid, "單位", "cal_type", 80, DevExpress.Utils.FormatType.None, "", DevExpress.Utils.HorzAlignment.Center);
        }

        public void LoadData(string pCustomerCode, string pCustomerName, string pCustomerTel, string pCoachName)
        {
            // Only the customer code, name and phone go to the query. The coach name is applied
            // afterwards on the DataView.
            var DataTable = rental.Master.DB.Helper.GetCourseDataTable(-99, pCustomerCode, pCustomerName, pCustomerTel);

            MainDataView = new System.Data.DataView(DataTable);

            // An empty or null coach name keeps every row. Otherwise the text goes through
            // Common.ReplaceSqlQuote and is matched anywhere in coh_name, because the pattern has
            // % on both sides.
            if (!string.IsNullOrEmpty(pCoachName))
                MainDataView.RowFilter = string.Format(" coh_name like '%{0}%' ", Common.ReplaceSqlQuote(pCoachName));

            // The sort keeps each customer's courses together, then orders them by course and by
            // their dates.
            MainDataView.Sort = "cus_auto_id, cou_auto_id, cou_start_date, cou_end_date";
            GetGrid().DataSource = MainDataView;
        }

        /// <summary>
        /// The date range is hidden because LoadData takes no dates. The grid is loaded once with
        /// the filter's empty boxes, so it opens showing every row.
        /// </summary>
        public static void OnShowForm(string pCaption)
        {
            var _Grid = new CourseGridReport();
            _Grid.GridViewCaption = pCaption;

            // 条件搜索控件
            var _Search = new DateFilter();
            _Search.Init();
            _Search.HideDateRange();
            var _Now = Common.GetSystemStartDate().Date;

            _Grid.LoadData(_Search.CustomerCode, _Search.CustomerName, _Search.CustomerTel, _Search.CoachName);

            _Search.OnSearch += new EventHandler((sender, e) =>
            {
                _Grid.LoadData(_Search.CustomerCode, _Search.CustomerName, _Search.CustomerTel, _Search.CoachName);
                _Grid.FocusGrid();
            });

            OnShowForm(pCaption, _Grid, _Search);
        }

        public override void PrintPreview(bool pPreview)
        {
        }

        public override void ExportExcel(string pSheetName = "", DevExpress.Export.ExportType pType = DevExpress.Export.ExportType.Default)
        {
            // Whatever type the caller asks for, DataAware is passed to the base export.
            base.ExportExcel(pSheetName, DevExpress.Export.ExportType.DataAware);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        }
    }
}
