/*
 * Lists customer entry and exit log rows and hosts this control in a modal edit window.
 * OnShowListing builds a CustomerSearchPanel and a grid. It wires the grid's reload request to a
 * query built from the panel's fields, and reloads the grid each time the panel raises OnSearch,
 * all inside a modal editform. ShowEditForm places a new instance of this control in its own modal
 * editform and reports whether that form closed with OK. The instance keeps the row given to
 * LoadData in CurrentDataRow.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;

using memdb.controls;


namespace rental.Master
{
    public partial class CustomerLogEdit : UserControl
    {
        /// <summary>
        /// Row handed to LoadData; null when none has been loaded or after ClearData.
        /// </summary>
        public DataRow CurrentDataRow = null;

        public CustomerLogEdit()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Stores the row first; a null row then goes through ClearData, so CurrentDataRow ends up
        /// null in that case.
        /// </summary>
        public void LoadData(DataRow pDataRow)
        {
            CurrentDataRow = pDataRow;
            if (pDataRow != null)
            {
            }
            else
            {
                ClearData();
            }
        }

        public void ClearData()
        {
            CurrentDataRow = null;
        }

        public bool IsValid()
        {
            bool _Result = true;
            return _Result;
        }

        public bool SaveData(ref long pNewAutoID)
        {
            long _AutoID = -1;
            bool _Result = false;
            String _Error = "";

            return _Result;
        }

        /// <summary>
        /// Handler for a button click: sender must be a memdb.controls.button, because its Caption
        /// becomes the window title and any other sender makes the cast throw.
        /// </summary>
        static public void OnShowListing(object sender , ButtonClickArgs e)
        {
            CustomerSearchPanel _Search = new CustomerSearchPanel();
            _Search.ShowDateRange();
            _Search.TotalCountVisible = true;


            memdb.controls.grid _Grid = new memdb.controls.grid();
            // Runs on every reload and rebuilds the query from the panel's current fields; each
            // non-empty field adds one contains-style condition, with its text passed through
            // Common.ReplaceSqlQuote first.
            _Grid.ReloadDataRequest += (object sender2 , EventArgs e2) =>
            {
                List<String> _List = new List<string>();

                if (!string.IsNullOrEmpty(_Search.Code))
                    _List.Add(string.Format(" cus_code like '%{0}%' ", Common.ReplaceSqlQuote(_Search.Code)));

                if (!string.IsNullOrEmpty(_Search.CustomerName))
                    _List.Add(string.Format(" (cus_name like '%{0}%' or cus_othername like '%{0}%') ", Common.ReplaceSqlQuote(_Search.CustomerName)));

                if (!string.IsNullOrEmpty(_Search.BarCode))
                    _List.Add(string.Format(" cus_barcode like '%{0}%' ", Common.ReplaceSqlQuote(_Search.BarCode)));

                if (!string.IsNullOrEmpty(_Search.Tel))
                    _List.Add(string.Format(" (cus_tel like '%{0}%' or cus_tel2 like '%{0}%') ", Common.ReplaceSqlQuote(_Search.Tel)));


                if (!_Search.DateRange.IsShowAllDate())
                {
                    _List.Add(string.Format(" (clog_in_datetime >= '{0}' and clog_in_datetime < '{1}') "
                        , Common.ReplaceSqlQuote(_Search.DateRange.StartDate.ToString("yyyy/MM/dd")
                        , _Search.DateRange.EndDate.AddDays(1).ToString("yyyy/MM/dd"))
                        ));
                }


                // Conditions are joined with and; with none there is no where clause and every log
                // row is listed. For example Code A1 and Tel 09 give where cus_code like '%A1%'
                // and (cus_tel like '%09%' or cus_tel2 like '%09%').
                String _CmdWhere = "";
                if (_List.Count > 0)
                {
                    _CmdWhere = " where " + string.Join(" and ", _List.ToArray());
                }


                // Left joins keep log rows that have no customer, booking, course or locker, with
                // those joined columns null; the newest entry time comes first.
                String _Cmd = string.Format(@"select CustomerLog.*
                                                    , Customer.cus_barcode , Customer.cus_code, Customer.cus_name, Customer.cus_tel, Customer.cus_othername
                                                    , CourseScheduleBooking.csb_book_start, CourseScheduleBooking.csb_book_end
                                                    , Course.cou_code, Course.cou_name , Course.cou_barcode 
                                                    , Locker.locker_no
                                                    from CustomerLog
                                                    left join Customer on Customer._auto_id = CustomerLog.clog_cus_auto_id
                                                    left join CourseScheduleBooking on CourseScheduleBooking._auto_id = CustomerLog.clog_csb_auto_id
                                                    left join Course on Course._auto_id = CourseScheduleBooking.csb_cou_auto_id
                                                    left join Locker on Locker._auto_id = CustomerLog.clog_locker_auto_id
                                                    {0}
                                                    order by CustomerLog.clog_in_datetime desc", _CmdWhere);


                DataTable _Table = Common.DBController.Fill(_Cmd);
                DataView _View = new DataView(_Table);

                // The row count is shown with group separators, so 1234 rows display as 1,234 in
                // cultures that group with commas.
                _Search.TotalCount = string.Format("{0:n0}" , _View.Count);
                _Grid.SetDataTable(_View);
            };
            // The reload handler is attached above, so this first load already runs the query
            // before the dialog opens.
            _Grid.ReloadData();

            // Later searches rerun the same query; the panel clears its text fields right after
            // raising OnSearch.
            _Search.OnSearch += (object sender2, EventArgs e2) =>
            {
                _Grid.ReloadData();
            };


            // Columns are added between StartAddColumn and EndAddColumn; each maps a heading to a
            // column name from the query above, with a width and alignment, and the DateTime
            // columns also take a display format.
            _Grid.StartAddColumn();
            _Grid.AddColumn("會員名稱 (中文)", "cus_name", 150, null, DataGridViewContentAlignment.MiddleLeft);
            _Grid.AddColumn("會員名稱 (英文)", "cus_othername", 150, null, DataGridViewContentAlignment.MiddleLeft);
            _Grid.AddColumn("會員編號", "cus_code", 100, null, DataGridViewContentAlignment.MiddleLeft);
            _Grid.AddColumn("會員電話", "cus_tel", 100, null, DataGridViewContentAlignment.MiddleLeft);
            _Grid.AddColumn("會員條碼", "cus_barcode", 100, null, DataGridViewContentAlignment.MiddleLeft);

            _Grid.AddColumn("時間 (入)", "clog_in_datetime", 150, typeof(DateTime), DataGridViewContentAlignment.MiddleCenter, "yyyy/MM/dd HH:mm");
            _Grid.AddColumn("時間 (出)", "clog_out_datetime", 150, typeof(DateTime), DataGridViewContentAlignment.MiddleCenter, "yyyy/MM/dd HH:mm");

            _Grid.AddColumn("課程編號", "cou_code", 100, null, DataGridViewContentAlignment.MiddleLeft);
            _Grid.AddColumn("課程名稱", "cou_name", 120, null, DataGridViewContentAlignment.MiddleLeft);

            _Grid.AddColumn("儲物櫃", "locker_no", 120, null, DataGridViewContentAlignment.MiddleLeft);
            _Grid.AddColumn("借出時間", "clog_locker_outtime", 150, typeof(DateTime), DataGridViewContentAlignment.MiddleCenter, "yyyy/MM/dd HH:mm");
            _Grid.AddColumn("退還時間", "clog_locker_intime", 150, typeof(DateTime), DataGridViewContentAlignment.MiddleCenter, "yyyy/MM/dd HH:mm");

            _Grid.EndAddColumn();


            // The using block disposes the form once the modal dialog returns; the Close button's
            // handler only closes it.
            using (memdb.controls.editform _ListForm = new memdb.controls.editform())
            {
                _ListForm.ButtonPanelDockStyle = DockStyle.Top;
                _ListForm.Width = 960;
                _ListForm.Height = 600;
                _ListForm.Text = ((memdb.controls.button)sender).Caption;

                _ListForm.AddButton("說明", "help", Keys.F1, true, null, null, true);
                _ListForm.AddButton("關閉", "cancel", Keys.F12, true, (object sender2, ButtonClickArgs e2) =>
                {
                    _ListForm.Close();
                }, null, true);
                _ListForm.RefreshButton();

                _ListForm.AddContent(_Grid, false);
                _ListForm.AddSearch(_Search);

                _ListForm.ShowDialog();
            }
        }

        /// <summary>
        /// Returns true only when the dialog ends with DialogResult.OK; the Close button calls
        /// Close, which gives a modal form Cancel, so leaving that way returns false.
        /// </summary>
        static public bool ShowEditForm(DataRow pDataRow)
        {
            bool _Result = false;

            CustomerLogEdit _Edit = new CustomerLogEdit();
            // A null row skips LoadData, so the new control keeps CurrentDataRow null.
            if (pDataRow != null)
                _Edit.LoadData(pDataRow);

            using (memdb.controls.editform _ListForm = new memdb.controls.editform())
            {
                _ListForm.ButtonPanelDockStyle = DockStyle.Bottom;
                _ListForm.Text = "會員出入記錄";

                _ListForm.AddButton("說明", "help", Keys.F1, true, null, null, true);
                _ListForm.AddButton("關閉", "cancel", Keys.F12, false, (object sender2, ButtonClickArgs e2) =>
                {
                    _ListForm.Close();
                }, null, true);
                _ListForm.RefreshButton();

                _ListForm.AddContent(_Edit, true);
                if (_ListForm.ShowDialog() == DialogResult.OK)
                {
                    _Result = true;
                }
            }

            return _Result;
        }
    }
}
