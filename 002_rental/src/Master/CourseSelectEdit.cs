/*
 * A user control for choosing a course for a customer. It fills a course-type combo and a course
 * combo from the database, then copies the selected course's description, count, price, end date
 * and section count into the input fields and into a calendar shown in the right split panel.
 * ShowEditForm drives the sequence: it looks up the customer's membership row and sets Loading so
 * combo events are ignored while LoadType and LoadCourse bind data. It then clears Loading, calls
 * RefreshData once and shows the control in a modal editform, returning true on OK. The inputs and
 * the OK button are enabled only while a course is selected, and callers read the choices back
 * through the properties.
 */
using System;
using System.Data;
using System.Windows.Forms;

namespace rental.Master
{
    /// <summary>
    /// 客戶會員課程登記
    /// </summary>
    public partial class CourseSelectEdit : UserControl
    {
        // 方便之後的功能的額外的資料
        public DataRow CustomerMemberDataRow = null;

        /// <summary>
        /// Hosted in Panel2 of aMainSplit; RefreshData and ClearData reload it, and
        /// aTimes_TextChanged multiplies by its price.
        /// </summary>
        CourseCalendar _CourseCalendar = new CourseCalendar();

        public CourseSelectEdit()
        {
            InitializeComponent();
            
            aMainSplit.Panel2.Controls.Add(_CourseCalendar);

            // Stays 0 until RefreshData reads cou_count_section from a selected course.
            CountSection = 0;
            _CourseCalendar.Init();
            _CourseCalendar.Dock = DockStyle.Fill;
        }

        // 讀取課程類型
        public void LoadType()
        {
            // Only enabled types are listed, sorted by name; _auto_id is the value that LoadCourse
            // reads through GetComboID.
            DataTable tb = Common.DBController.Fill("select * from CourseType where cot_enabled=1 order by cot_name");
            DataView view = new DataView(tb);
            aCourseType.DataSource = view;
            aCourseType.DisplayMember = "cot_name";
            aCourseType.ValueMember = "_auto_id";
        }

        // 讀取課程選擇項目
        public void LoadCourse()
        {
            string condition = "";
            // When the returned type id is not positive, no filter is added and every enabled
            // course is listed.
            long type_auto_id = Common.GetComboID(aCourseType, -1);
            if (type_auto_id > 0)
            {
                condition += string.Format(" and Course.cou_cot_auto_id = {0}", type_auto_id);
            }

            string SQL = string.Format(
                @"select Course.*, CourseType.cot_name, CourseType.cot_calculate_type from 
                                                            Course inner join CourseType on Course.cou_cot_auto_id = CourseType._auto_id 
                                                            where cou_enabled=1 
                                                            {0}
                                                            order by Course.cou_code, Course.cou_name", condition
                                                            );
            DataTable tb = Common.DBController.Fill(SQL);

            // Expression column for display, e.g. cou_name "Yoga" and cou_code "Y01" give "Yoga
            // [Y01]".
            tb.Columns.Add("caption", typeof(string), " cou_name + ' [' + cou_code + ']' ");
            aCourse.DataSource = new DataView(tb);
            aCourse.DisplayMember = "caption";
            aCourse.ValueMember = "_auto_id";

            // With an empty list no course is selected, so RefreshData falls through to ClearData
            // and disables the inputs.
            if (tb.Rows.Count <= 0)
            {
                RefreshData();
            }
        }

        // 取得課程次數計算類型
        public CourseCalculateType GetCouseType()
        {
            // Class is returned when no course is selected; cot_calculate_type comes from the join
            // in LoadCourse.
            CourseCalculateType value = CourseCalculateType.Class;
            System.Data.DataRowView sourceRow = aCourse.SelectedItem as System.Data.DataRowView;
            if (sourceRow != null)
            {
                value = (CourseCalculateType)sourceRow["cot_calculate_type"];
            }
            return value;
        }

        // 堂數
        public decimal CountSection { get; set; }

        // 備註
        public string Remark
        {
            get { return aRemark.Text; }
            set { aRemark.Text = value; }
        }

        // 去取得金額
        public decimal Price
        {
            get { return aPrice.GetValue(); }
            set { aPrice.SetValue(value.ToString(), "n0"); }
        }

        // 取得次數
        public decimal Times
        {
            get { return aTimes.GetValue(); }
            set { aTimes.SetValue(value.ToString(), "n0"); }
        }

        // 選擇的課程
        public long CourseAutoID
        {
            // Passes -1 as the fallback id for the course combo.
            get { return Common.GetComboID(aCourse, -1); }
            set { aCourse.SelectedValue = value; }
        }

        // 取得註冊日期
        public DateTime RegisterDate
        {
            get { return aRegisterDate.Value.Date; }
            set { aRegisterDate.Value = value.Date; }
        }

        // 取得到期日
        public DateTime? ExpiryDate
        {
            get
            {
                // An unchecked box means the course has no expiry date, so null is returned.
                if (aExpiryDate.Checked)
                    return aExpiryDate.Value.Date;
                return null;
            }
            set
            {
                // Null resets the picker to today and unchecks it; any other value checks it and
                // keeps only the date part.
                if (value == null)
                {
                    aExpiryDate.Value = DateTime.Today;
                    aExpiryDate.Checked = false;
                }
                else
                {
                    aExpiryDate.Checked = true;
                    aExpiryDate.Value = value.Value.Date;
                }
            }
        }

        // 資料更新
        public void RefreshData()
        {
            System.Data.DataRowView row = aCourse.SelectedItem as System.Data.DataRowView;

            if (row != null)
            {
                aDescription.Text = row["cou_description"].ToString();
                aTimesCaption.Text = Common.GetCourseCalculateType(GetCouseType(), true, true);

                // Times is set before Price, so the course price written next replaces the value
                // that aTimes_TextChanged computes from the new count.
                aTimes.SetValue(row["cou_totalcount"].ToString(), "f0");
                aPrice.SetValue(row["cou_price1"].ToString(), "n0");

                // 若會員有特別會員價格的話
                if (CustomerMemberDataRow != null)
                {
                    // The member's price level picks the price column, e.g. level 2 reads
                    // cou_price2; if that column does not exist, cou_price1 stays.
                    int iLevel = Convert.ToInt32(CustomerMemberDataRow["cme_price_level"]);

                    string fieldName = "cou_price" + iLevel.ToString();
                    if (row.Row.Table.Columns.Contains(fieldName))
                    {
                        aPrice.SetValue(row[fieldName].ToString(), "n0");
                    }
                }

                // A null cou_end_date leaves the expiry date unchecked.
                if (row.Row.IsNull("cou_end_date"))
                {
                    ExpiryDate = null;
                }
                else
                {
                    ExpiryDate = Convert.ToDateTime(row["cou_end_date"]);
                }

                long courseAutoID = Convert.ToInt64(row["_auto_id"]);
                CountSection = Convert.ToDecimal(row["cou_count_section"]);

                _CourseCalendar.LoadCourse(courseAutoID, "");

                aInputPanel.Enabled = true;
                aOk.Enabled = true;

                // FindForm is null until the control sits in a form, so highlighting is applied
                // only once it is hosted.
                if (this.FindForm() != null)
                    memdb.main.AddHighlight(this.FindForm(), aInputPanel.Controls);

            }
            else
            {
                ClearData();
            }
        }

        public void ClearData()
        {
            aDescription.Text = "";
            aTimesCaption.Text = "";
            aTimes.SetValue("0", "f0");
            aPrice.SetValue("0", "n0");

            // The start date resets to the database system date, not the local clock.
            RegisterDate = Common.DBController.GetSystemDateTime().Date;
            ExpiryDate = null;

            // -1 loads the calendar with no course.
            _CourseCalendar.LoadCourse(-1, "");

            // 表單不能修改
            aInputPanel.Enabled = false;
            aOk.Enabled = false;

            if (this.FindForm() != null)
                memdb.main.AddHighlight(this.FindForm(), aInputPanel.Controls);
        }

        private void aCourse_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Skips work while ShowEditForm is binding the combos.
            if (Loading) return;
            RefreshData();
            aCourse.Focus();
        }
        
        public void LoadCustomer(long pCustomerAutoID)
        {
        }

        /// <summary>
        /// Loading 方便避免跑一些不必要的程式
        /// </summary>
        public bool Loading = false;

        // 秀出編輯表單
        public static bool ShowEditForm(DataRow pDataRow, CourseSelectEdit pEdit, long pCustomerAutoID, DateTime pDate)
        {
            bool value = false;

            // 檢查會員身分
            pEdit.CustomerMemberDataRow = CustomerEdit.GetCurrentMembship(pCustomerAutoID, pDate);

            // Loading suppresses the combo events raised by the data binding in LoadType and
            // LoadCourse.
            pEdit.Loading = true;
            pEdit.LoadType();
            pEdit.LoadCourse();

            // An existing row changes nothing here; only a new entry gets pDate as its start date.
            if (pDataRow != null)
            {
            }
            else
            {
                pEdit.RegisterDate = pDate.Date;
            }

            pEdit.Loading = false;
            // Run once after Loading is cleared, because the SelectedIndexChanged events during
            // binding were skipped.
            pEdit.RefreshData();
            
            using (memdb.controls.editform f = new memdb.controls.editform())
            {
                f.ButtonPanelDockStyle = DockStyle.Top;

                f.Text = "選擇課程";
                f.FormBorderStyle = FormBorderStyle.FixedSingle;
                f.MaximizeBox = true;
                f.MinimizeBox = false;
                f.HideButtonPanel();
                f.AddContent(pEdit, true);

                // aOk carries DialogResult.OK and aCancel carries DialogResult.Cancel, so only the
                // OK button yields true.
                if (f.ShowDialog() == DialogResult.OK)
                {
                    value = true;
                }
            }
            return value;
        }

        private void aCourseType_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (Loading) return;
            // Changing the type reloads the course list filtered to that type.
            LoadCourse();
        }

        private void aPrice_TextChanged(object sender, EventArgs e)
        {
            // Keeps the price a whole number, e.g. 12.6 becomes "13"; the TextChanged that this
            // assignment raises sees an already rounded value.
            aPrice.Text = Math.Round(aPrice.GetValue(), 0).ToString();
        }
  
        private void aTimes_TextChanged(object sender, EventArgs e)
        {
            // 依照課程的內容金額
            if (_CourseCalendar != null)
            {
                // Price is the count times the calendar's price, e.g. 8 times 500 gives 4000.
                decimal value = aTimes.GetValue() * _CourseCalendar.GetPrice(0);

                aPrice.SetValue(value.ToString(), "n0");
            }
        }
    }
}
