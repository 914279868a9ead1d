/*
 * Edits one row of the Coach table in a user control, with static helpers that build the list,
 * picker and edit dialogs around it. The listing and the picker each get a grid from CreateGrid,
 * bound to a CourseSearchPanel whose search reloads it. Add, edit or a row click opens
 * ShowEditForm, which hosts a fresh CoachEdit. Its save button runs OnSaveData: IsValid, then
 * SaveData, then DialogResult OK, so ShowEditForm returns true and the caller reloads its grid.
 * CurrentDataRow is the state shared by these steps: null means a new coach, otherwise its
 * _auto_id drives the update and the duplicate check.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using memdb.controls;
using rental.Master.DB;

namespace rental.Master
{
    /// <summary>
    /// Coaches (Coach): code, name and phone; listing, picker and edit dialog.
    /// </summary>
    public partial class CoachEdit : UserControl
    {
        /// <summary>
        /// Stays null until LoadData runs; IsValid and SaveData read a null row as a new coach with
        /// id -1.
        /// </summary>
        public DataRow CurrentDataRow = null;

        public CoachEdit()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Keeps the row for its _auto_id and copies the three columns into the boxes; a DBNull
        /// column shows as an empty string.
        /// </summary>
        public void LoadData(DataRow pDataRow)
        {
            CurrentDataRow = pDataRow;
            aCode.Text = pDataRow["coh_code"].ToString();
            aName.Text = pDataRow["coh_name"].ToString();
            aTel.Text = pDataRow["coh_tel"].ToString();
        }

        public bool IsValid()
        {
            // The id, or -1 for a new coach, is passed to CheckCoachCodeDuplicate together with
            // the code.
            long _AutoID = CurrentDataRow == null ? -1 : Convert.ToInt64(CurrentDataRow["_auto_id"]);
            // The name is the only required field; a name of only spaces passes this check.
            if (string.IsNullOrEmpty(aName.Text))
            {
                Common.ShowMessage("請輸入名稱！", IxraFen.General.Message.MessageType.Error);
                return false;
            }
            // A blank code skips the duplicate check, so several coaches may have no code.
            if (!string.IsNullOrEmpty(aCode.Text) && Common.CheckCoachCodeDuplicate(aCode.Text, _AutoID, true))
                return false;
            return true;
        }

        public bool SaveData(ref long pNewAutoID)
        {
            long _AutoID = CurrentDataRow == null ? -1 : Convert.ToInt64(CurrentDataRow["_auto_id"]);
            // Id -1 inserts a row, and success means Insert did not return -1; otherwise the row
            // is updated by id. For a row with _auto_id 42, @3 binds 42 and pNewAutoID is set to
            // 42 before the update runs.
            if (_AutoID == -1)
            {
                pNewAutoID = ParamQuery.Insert("insert into [Coach] (coh_code, coh_name, coh_tel) values (@0, @1, @2)", aCode.Text, aName.Text, aTel.Text);
                return pNewAutoID != -1;
            }
            pNewAutoID = _AutoID;
            return ParamQuery.Execute("update [Coach] set coh_code = @0, coh_name = @1, coh_tel = @2 where _auto_id = @3", aCode.Text, aName.Text, aTel.Text, _AutoID);
        }

        #region static procedure

        /// <summary>
        /// The coach list under the course search panel: the coach fields filter the coaches, the
        /// course fields keep the coaches who teach a matching course.
        /// </summary>
        private static grid CreateGrid(CourseSearchPanel pSearch)
        {
            grid _Grid = new grid();
            _Grid.ReloadDataRequest += (sender2, e2) =>
            {
                List<string> _Where = new List<string>();
                // One value list serves every condition, so the course filter's values are
                // appended after the coach ones in the order the conditions are added.
                List<object> _Values = new List<object>();
                ParamQuery.AddLike(_Where, _Values, "coh_code", pSearch.CoachCode);
                ParamQuery.AddLike(_Where, _Values, "coh_name", pSearch.CoachName);
                ParamQuery.AddLike(_Where, _Values, "coh_tel", pSearch.CoachTel);
                List<string> _CourseWhere = new List<string>();
                CourseEdit.AddCourseFilter(pSearch, _CourseWhere, _Values);
                if (_CourseWhere.Count > 0)
                {
                    // Keeps a coach only when some CourseScheduleCoach row links it to a course
                    // matching every course condition, restricted to links whose csc_cos_auto_id
                    // is -1.
                    _Where.Add(@" exists (select CourseScheduleCoach._auto_id from CourseScheduleCoach
                                    inner join Course on Course._auto_id = CourseScheduleCoach.csc_cou_auto_id
                                    where CourseScheduleCoach.csc_coh_auto_id = Coach._auto_id and CourseScheduleCoach.csc_cos_auto_id = -1
                                    and " + string.Join(" and ", _CourseWhere.ToArray()) + ")");
                }
                // With no conditions there is no where clause, and every coach is listed, ordered
                // by code and then name.
                string _WhereText = _Where.Count > 0 ? " where " + string.Join(" and ", _Where.ToArray()) : "";
                _Grid.SetDataTable(new DataView(ParamQuery.Fill("select Coach.* from [Coach] " + _WhereText + " order by coh_code, coh_name", _Values.ToArray())));
            };
            // Fills the grid once now; each later search on the panel reloads it with the panel's
            // current values.
            _Grid.ReloadData();
            pSearch.OnSearch += (sender2, e2) => _Grid.ReloadData();

            _Grid.StartAddColumn();
            _Grid.AddColumn("編號", "coh_code", 100);
            _Grid.AddColumn("名稱", "coh_name", 200);
            _Grid.AddColumn("電話", "coh_tel", -1);
            _Grid.EndAddColumn();
            return _Grid;
        }

        /// <summary>
        /// The caption comes from the clicked button; e is not read, the desk passes null.
        /// </summary>
        public static void OnShowListing(object sender, ButtonClickArgs e)
        {
            CourseSearchPanel _Search = new CourseSearchPanel();
            grid _Grid = CreateGrid(_Search);
            // A row click opens the edit dialog only for a user holding the coach-edit key, and
            // the grid reloads only when that dialog ends with a save.
            _Grid.DataRowClicked += (sender2, e2) =>
            {
                if (!Common.CheckUserKey("coach-edit")) return;
                if (_Grid.GetDataRow() != null && ShowEditForm(_Grid.GetDataRow()))
                    _Grid.ReloadData();
            };

            using (General.EditForm _ListForm = new General.EditForm())
            {
                _ListForm.ButtonPanelDockStyle = DockStyle.Top;
                _ListForm.Width = 960;
                _ListForm.Height = 600;
                // The sender must be a memdb.controls.button, or this cast throws
                // InvalidCastException.
                _ListForm.Text = ((memdb.controls.button)sender).Caption;
                _ListForm.AddButton("加入", "add", Keys.F2, true, OnAdd, null, Common.CheckUserKey("coach-add"), "");
                _ListForm.AddButton("更改", "edit", Keys.F3, true, OnEdit, null, Common.CheckUserKey("coach-edit"), "");
                _ListForm.AddButton("刪除", "delete", Keys.F4, true, OnDelete, null, Common.CheckUserKey("coach-delete"), "");
                _ListForm.AddButton("說明", "help", Keys.F1, true, null, null, true, "");
                _ListForm.AddButton("關閉", "cancel", Keys.F12, true, (sender2, e2) => _ListForm.Close(), null, true, "");
                _ListForm.RefreshButton();
                _ListForm.AddContent(_Grid, false);
                _ListForm.AddSearch(_Search);
                _ListForm.ShowDialog();
            }
        }

        /// <summary>
        /// Returns the picked Coach row, or null when the picker is closed.
        /// </summary>
        public static DataRow OnShowSelectionListing(string pCaption)
        {
            DataRow _Result = null;
            CourseSearchPanel _Search = new CourseSearchPanel();
            grid _Grid = CreateGrid(_Search);
            // Clicking a row picks it and sets OK on the form holding the grid, which closes the
            // modal picker.
            _Grid.DataRowClicked += (sender2, e2) =>
            {
                if (_Grid.GetDataRow() != null)
                {
                    _Result = _Grid.GetDataRow();
                    _Grid.FindForm().DialogResult = DialogResult.OK;
                }
            };

            using (editform _ListForm = new editform())
            {
                _ListForm.ButtonPanelDockStyle = DockStyle.Top;
                _ListForm.Width = 960;
                _ListForm.Height = 600;
                _ListForm.Text = pCaption;
                _ListForm.AddButton("選擇", "edit", Keys.F2, true, (sender2, e2) =>
                {
                    // With no current row, the picker stays open and _Result stays null.
                    _Result = _Grid.GetDataRow();
                    if (_Result != null) _ListForm.DialogResult = DialogResult.OK;
                }, null, true, "");
                _ListForm.AddButton("關閉", "cancel", Keys.F12, true, (sender2, e2) => _ListForm.Close(), null, true, "");
                _ListForm.RefreshButton();
                _ListForm.AddContent(_Grid, false);
                _ListForm.AddSearch(_Search);
                // Closing by any way other than OK discards the picked row.
                if (_ListForm.ShowDialog() != DialogResult.OK) _Result = null;
            }
            return _Result;
        }

        public static void OnAdd(object sender, ButtonClickArgs e)
        {
            // ContentControl is expected to be the grid added through AddContent; with any other
            // content the handler does nothing.
            grid _Grid = e.ContentControl as grid;
            if (_Grid != null && ShowEditForm(null)) _Grid.ReloadData();
        }

        public static void OnEdit(object sender, ButtonClickArgs e)
        {
            grid _Grid = e.ContentControl as grid;
            if (_Grid != null && _Grid.GetDataRow() != null && ShowEditForm(_Grid.GetDataRow())) _Grid.ReloadData();
        }

        /// <summary>
        /// A coach still named on a course, a schedule, a booking or a commission is not deleted.
        /// </summary>
        public static void OnDelete(object sender, ButtonClickArgs e)
        {
            grid _Grid = e.ContentControl as grid;
            if (_Grid == null || _Grid.GetDataRow() == null) return;
            // DeleteRecord gets the table, the id and three count queries whose {0} takes the id;
            // the grid reloads only when it returns true.
            long _AutoID = Convert.ToInt64(_Grid.GetDataRow()["_auto_id"]);
            if (Common.DeleteRecord("Coach", _AutoID,
                "select count(*) from CourseScheduleCoach where csc_coh_auto_id = {0}",
                "select count(*) from CourseScheduleBooking where csb_coh_auto_id = {0}",
                "select count(*) from InvoiceCommission where inc_coh_auto_id = {0}"))
            {
                _Grid.ReloadData();
            }
        }

        /// <summary>
        /// A null row opens a blank form, and saving it inserts a new coach. The result is true
        /// only when OnSaveData set DialogResult OK; closing the form returns false.
        /// </summary>
        public static bool ShowEditForm(DataRow pDataRow)
        {
            CoachEdit _Edit = new CoachEdit();
            if (pDataRow != null) _Edit.LoadData(pDataRow);
            using (editform _EditForm = new editform())
            {
                _EditForm.ButtonPanelDockStyle = DockStyle.Bottom;
                _EditForm.Text = "導師資料";
                _EditForm.AddButton("說明", "help", Keys.F1, true, null, null, true, "");
                _EditForm.AddButton("儲存", "save", Keys.F4, false, OnSaveData, null, true, "");
                _EditForm.AddButton("關閉", "cancel", Keys.F12, false, (sender2, e2) => _EditForm.Close(), null, true, "");
                _EditForm.RefreshButton();
                _EditForm.AddContent(_Edit, true);
                return _EditForm.ShowDialog() == DialogResult.OK;
            }
        }

        public static void OnSaveData(object sender, ButtonClickArgs e)
        {
            // ContentControl is the CoachEdit added by ShowEditForm. A failed check or a failed
            // save leaves the dialog open, and the new id is not used further.
            CoachEdit _Edit = e.ContentControl as CoachEdit;
            if (_Edit != null && _Edit.IsValid())
            {
                long _NewAutoID = -1;
                if (_Edit.SaveData(ref _NewAutoID)) e.MainForm.DialogResult = DialogResult.OK;
            }
        }
        #endregion
    }
}
