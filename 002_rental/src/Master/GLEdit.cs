/*
 * Edits one general-ledger journal entry: a header (code, date, optional flat or car, remark) and
 * a DevExpress grid of detail lines, each holding an account, a debit, a credit and a remark.
 * Static handlers open a month-filtered listing dialog and an edit dialog that hosts this control.
 * Saving runs OnSaveData, then IsValid, then SaveData, which writes GLMaster and then calls
 * SaveDetails for GLDetails. CurrentDataRow (null for a new entry), the queued deleted-detail ids
 * and the id-sorted account view are shared by the load, edit and save methods. The constructor
 * must load the flat and account lists before ClearData binds an empty detail set.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

using IxraFen;
using IxraFen.Database;

using memdb.controls;

namespace rental.Master
{
    /// <summary>
    /// Built fresh by ShowEditForm for every dialog, and read back as e.ContentControl in
    /// OnSaveData.
    /// </summary>
    public class GLEdit : UserControl
    {
        private TextBox aRemark;
        private TextBox aCode;
        private Label label3;
        private Label label1;
        private DateTimePicker aDate;
        /// <summary>
        /// Bound to a DataView over the GLDetails rows. IsValid, SaveDetails and CheckKeyPress cast
        /// DataSource back to DataView and do nothing when the cast fails.
        /// </summary>
        private DevExpress.XtraGrid.GridControl aMainGrid;
        private DevExpress.XtraGrid.Views.Grid.GridView aMainGridView;
        private DevExpress.XtraTab.XtraTabControl aMainTab;
        private DevExpress.XtraTab.XtraTabPage aInputTabPage;
        private DevExpress.XtraTab.XtraTabPage aRemarkTabPage;
        private Label aStatus;
        private Label aCaption;
        private DevExpress.XtraGrid.Columns.GridColumn acolCOA;
        private DevExpress.XtraGrid.Columns.GridColumn acolCOAName;
        private DevExpress.XtraGrid.Columns.GridColumn acolRemark;
        private DevExpress.XtraGrid.Columns.GridColumn acolDR;
        private DevExpress.XtraGrid.Columns.GridColumn acolCR;
        private Panel aMainPanel;
        private DevExpress.XtraEditors.Repository.RepositoryItemCalcEdit aAmountEditor;
        /// <summary>
        /// Lookup for the account column: it stores an account _auto_id into gd_coa_auto_id and
        /// shows coa_code. Its popup data comes from LoadCOA.
        /// </summary>
        private DevExpress.XtraEditors.Repository.RepositoryItemGridLookUpEdit aCOAEditor;
        private DevExpress.XtraGrid.Views.Grid.GridView repositoryItemGridLookUpEdit1View;
        /// <summary>
        /// Bound to the same gd_coa_auto_id field as aCOAEditor but shows coa_othername, so the
        /// read-only name column follows whatever account the code column holds.
        /// </summary>
        private DevExpress.XtraEditors.Repository.RepositoryItemGridLookUpEdit aCOANameEditor;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView1;
        private Label label2;
        private ComboBox aFlatList;

        /// <summary>
        /// The GLMaster row being edited. Null means a new entry, which makes SaveData insert
        /// rather than update.
        /// </summary>
        public DataRow CurrentDataRow = null;

        /// <summary>
        /// Same table as the popup lookups, but sorted on _auto_id so Find can map a detail's
        /// gd_coa_auto_id to its account row. The -1 placeholder row is included, so Find(-1)
        /// succeeds.
        /// </summary>
        DataView _COADataView = null;
        bool _CloseCOA = false;

        /// <summary>
        /// Database ids of saved detail rows removed with Ctrl+Delete. SaveDetails deletes them
        /// from GLDetails. LoadData and ClearData replace the list so ids never carry over to
        /// another entry.
        /// </summary>
        private List<long> _DeletedAutoID = new List<long>();

        public GLEdit()
        {
            InitializeComponent();

            // Runtime captions replace the plain DR/CR captions set in InitializeComponent.
            acolDR.Caption = "借項 (DR)";
            acolCR.Caption = "貸項 (CR)";


            Common.SetApperance(aMainTab, this.Font);
            Common.SetApperance(aMainGridView, this.Font);
            Common.SetApperance(aCOAEditor.View, this.Font);

            // LoadFlat(-1) lists every flat, so the -1 placeholder exists before ClearData selects
            // it. LoadCOA fills the lookups before ClearData→LoadDetails(-1) binds the empty grid.
            // The control therefore starts as a blank new entry until LoadData is called.
            LoadFlat(-1);
            LoadCOA();
            ClearData();
        }

        /// <summary>
        /// Passes through to the aCaption label shown in the header panel.
        /// </summary>
        public string Caption
        {
            get
            {
                return aCaption.Text;
            }
            set
            {
                aCaption.Text = value;
            }
        }

        /// <summary>
        /// Fills the flat combo. A pOwner above -1 restricts it to that owner's flats; -1 or lower
        /// lists all flats. Either way a placeholder with _auto_id -1 is put first, so
        /// SelectedValue -1 means "no flat".
        /// </summary>
        public void LoadFlat(long pOwner)
        {
            DataTable DT = null;

            if (pOwner > -1)
                DT = Common.DBController.Fill(string.Format(@"select * from [Flat] where flat_own_auto_id = {0} order by flat_type, flat_code", pOwner, EventType.Flat));
            else
                DT = Common.DBController.Fill(string.Format(@"select * from [Flat] order by flat_type, flat_code", EventType.Flat));

            DataRow DR = DT.NewRow();

            // flat_type -1 on the placeholder makes the flatkind expression below yield an empty
            // prefix, so only its flat_code text shows.
            DR["_auto_id"] = -1;
            DR["flat_code"] = "[沒有]";
            DR["flat_type"] = -1;

            DT.Rows.InsertAt(DR, 0);

            DT.Columns.Add("flatkind", typeof(string));

            // The prefix is '' for flat_type -1; '[' + the Flat caption + '] ' when flat_type
            // equals (int)EventType.Flat; and the Car caption for any other type. For example, a
            // Flat-type row with code A1 displays "[<Flat caption>] A1".
            DT.Columns["flatkind"].Expression = string.Format(@"iif(flat_type=-1,'', '[' + iif(flat_type={0},'{1}','{2}') + '] ' )", (int)EventType.Flat, Common.GetEventCaption(EventType.Flat), Common.GetEventCaption(EventType.Car));

            DT.Columns.Add("displaycode", typeof(string));

            // Computed column used as the combo's display text.
            DT.Columns["displaycode"].Expression = "flatkind + flat_code";

            // ValueMember and DisplayMember are set before DataSource, so binding picks up both
            // when the table is attached.
            aFlatList.ValueMember = "_auto_id";
            aFlatList.DisplayMember = "displaycode";
            aFlatList.DataSource = DT;
        }

        /// <summary>
        /// Loads every chart-of-account row, sorted by code, into both lookup editors and into
        /// _COADataView, adding a readable kind name and a blank placeholder row first.
        /// </summary>
        public void LoadCOA()
        {
            var DT = Common.DBController.Fill(@"select * from ChartOfAccount
                                                                order by coa_code");

            DT.Columns.Add("kindname", typeof(string));

            foreach (DataRow DR in DT.Rows)
            {
                // Each account row needs a convertible coa_kind, or Convert.ToInt32 throws here.
                int K = Convert.ToInt32(DR["coa_kind"]);

                // Enum.ToString gives the member name, or the number as text when K matches no
                // ChartOfAccountKind member.
                DR["kindname"] = ((ChartOfAccountKind)K).ToString();

            }

            //
            // Add a new item
            //

            DataRow NewDR = DT.NewRow();

            // The placeholder has _auto_id -1 and empty text, so the lookup offers a blank choice.
            // coa_kind is given a value so the kind column is never null.
            NewDR["_auto_id"] = -1;
            NewDR["coa_code"] = "";
            NewDR["coa_name"] = "";
            NewDR["coa_othername"] = "";
            NewDR["coa_kind"] = 1;
            NewDR["kindname"] = "";

            DT.Rows.InsertAt(NewDR, 0);

            // Defines the popup's four visible columns: code, name, other name and kind name, with
            // their widths in pixels.
            Common.AddNewColumn(aCOAEditor.View, "編號", "coa_code", 100, DevExpress.Utils.FormatType.None, "", DevExpress.Utils.HorzAlignment.Near, false, false);
            Common.AddNewColumn(aCOAEditor.View, "名稱", "coa_name", 200, DevExpress.Utils.FormatType.None, "", DevExpress.Utils.HorzAlignment.Near, false, false);
            Common.AddNewColumn(aCOAEditor.View, "其他名稱", "coa_othername", 200, DevExpress.Utils.FormatType.None, "", DevExpress.Utils.HorzAlignment.Near, false, false);
            Common.AddNewColumn(aCOAEditor.View, "類別名稱", "kindname", 120, DevExpress.Utils.FormatType.None, "", DevExpress.Utils.HorzAlignment.Near, false, false);


            // The detail column stores _auto_id and displays coa_code.
            aCOAEditor.DisplayMember = "coa_code";
            aCOAEditor.ValueMember = "_auto_id";

            // The code and kind columns keep their widths when the popup resizes; the two name
            // columns take the remaining space.
            aCOAEditor.View.Columns["coa_code"].OptionsColumn.FixedWidth = true;
            aCOAEditor.View.Columns["coa_code"].OptionsColumn.AllowSize = false;

            aCOAEditor.View.Columns["kindname"].OptionsColumn.FixedWidth = true;
            aCOAEditor.View.Columns["kindname"].OptionsColumn.AllowSize = false;

            // Replaces the 600x350 popup size set in InitializeComponent.
            aCOAEditor.PopupFormSize = new System.Drawing.Size(650, 350);

            aCOANameEditor.DisplayMember = "coa_othername";
            aCOANameEditor.ValueMember = "_auto_id";

            // Two views over one table: _COADataView (sorted by _auto_id) is for Find, and V
            // (sorted by coa_code) feeds both popups. The placeholder's empty code sorts it to the
            // top of V.
            _COADataView = new DataView(DT);
            _COADataView.Sort = "_auto_id";

            var V = new DataView(DT);
            V.Sort = "coa_code";

            aCOAEditor.DataSource = V;

            aCOANameEditor.DataSource = V;
        }
        
        /// <summary>
        /// The left join adds coa_code, coa_name, coa_othername and coa_kind for display only;
        /// SaveDetails writes none of them. With pAutoID -1 the query returns no rows but keeps the
        /// schema, so the grid still has its columns and a new-item row.
        /// </summary>
        public void LoadDetails(long pAutoID)
        {
            var DT = Common.DBController.Fill(string.Format(@"select GLDetails.*
                                                                            , ChartOfAccount.coa_code, ChartOfAccount.coa_name, ChartOfAccount.coa_othername, ChartOfAccount.coa_kind
                                                                            from GLDetails
                                                                            left join ChartOfAccount on ChartOfAccount._auto_id = GLDetails.gd_coa_auto_id
                                                                            where gd_gl_auto_id = {0}
                                                                            order by gd_index", pAutoID));
 
            // Ordering by gd_index matches the 1-based numbering that SaveDetails assigns in view
            // order.
            DataView DV = new DataView(DT);

            aMainGrid.DataSource = DV;
        }

        /// <summary>
        /// Shows an existing GLMaster row. A null row falls back to ClearData.
        /// </summary>
        public void LoadData(DataRow pDataRow)
        {
            // A fresh list, so deletions queued against a previous entry are never applied to this
            // one.
            _DeletedAutoID = new List<long>();

            CurrentDataRow = pDataRow;

            if (pDataRow != null)
            {
                aCode.Text = pDataRow["gl_code"].ToString();
                aDate.Value = Convert.ToDateTime(pDataRow["gl_date"]);
                aRemark.Text = memdb.main.GetValue(pDataRow, "gl_remark", "").ToString();

                GLKind GLK = (GLKind)Convert.ToInt32(memdb.main.GetValue(pDataRow, "gl_enabled", GLKind.Standard));

                // A null gl_flat_auto_id selects the -1 placeholder that LoadFlat inserted.
                if (!pDataRow.IsNull("gl_flat_auto_id"))
                    aFlatList.SelectedValue = Convert.ToInt64(pDataRow["gl_flat_auto_id"]);
                else
                    aFlatList.SelectedValue = -1;

                // A gl_enabled of 0 wins over posting. Otherwise gl_posted 1 selects the posted
                // label and any other value the normal label. A missing column counts as 1 in both
                // lookups, so a row without them shows as posted.
                if (Convert.ToInt32(memdb.main.GetValue(pDataRow, "gl_enabled", 1)) == 0)
                {
                    aStatus.Text = "已作廢";
                }
                else
                {
                    if (Convert.ToInt32(memdb.main.GetValue(pDataRow, "gl_posted", 1)) == 1)
                        aStatus.Text = "已過賬";
                    else
                        aStatus.Text = "一般";
                }

                // Details are loaded last, by this entry's _auto_id.
                LoadDetails(Convert.ToInt64(pDataRow["_auto_id"]));
            }
            else
            {
                ClearData();
            }
        }

        /// <summary>
        /// Resets the control to a new, unsaved entry: no current row, no queued deletions, today's
        /// server date, no flat, and an empty detail grid.
        /// </summary>
        public void ClearData()
        {
            _DeletedAutoID = new List<long>();

            CurrentDataRow = null;

            // The code shown here is only a preview; SaveData calls GetGLCode again, with false as
            // the first argument, just before inserting.
            aCode.Text = Common.GetGLCode(true, false);
            aRemark.Text = "";
            aFlatList.SelectedValue = -1;

            // The date comes from the database controller's clock, and .Date drops the time part.
            aDate.Value = Common.DBController.GetSystemDateTime().Date;

            aStatus.Text = "一般";

            LoadDetails(-1);
        }

        /// <summary>
        /// Checks only rows whose gd_coa_auto_id is above -1. Amounts must not be negative, a row
        /// must not carry both a debit and a credit, and total debits must equal total credits. For
        /// example, DR 100, CR 60 and CR 40 pass (100 = 100), while DR 100 with CR 90 fails. An
        /// empty grid passes (0 = 0), and so does a grid whose DataSource is not a DataView.
        /// </summary>
        public bool IsValid()
        {
            bool R = true;

            if (R)
            {
                DataView GridDV = aMainGrid.DataSource as DataView;

                if (GridDV != null)
                {
                    decimal _TotalDR = 0, _TotalCR = 0;

                    foreach (DataRowView DRV in GridDV)
                    {
                        DataRow DR = DRV.Row;

                        string _Key = "";

                        long _AutoID = Convert.ToInt64(memdb.main.GetValue(DR, "_auto_id", -1));
                        long _COAAutoID = Convert.ToInt64(memdb.main.GetValue(DR, "gd_coa_auto_id", -1));

                        decimal _DR = Convert.ToDecimal(memdb.main.GetValue(DR, "gd_dr", 0));
                        decimal _CR = Convert.ToDecimal(memdb.main.GetValue(DR, "gd_cr", 0));

                        string _Remark = memdb.main.GetValue(DR, "gd_remark", "").ToString();


                        // A row with an account but two zero amounts passes every check here;
                        // SaveDetails later skips it.
                        if (_COAAutoID > -1)
                        {
                            if (_DR < 0)
                            {
                                Common.ShowMessage(string.Format("借項金額不可少於 0！"), IxraFen.General.Message.MessageType.Error);

                                return false;
                            }

                            if (_CR < 0)
                            {
                                Common.ShowMessage(string.Format("貸項金額不可少於 0！"), IxraFen.General.Message.MessageType.Error);

                                return false;
                            }

                            if (_DR > 0 && _CR > 0)
                            {
                                Common.ShowMessage(string.Format("不可同時輸入借項及貸項金額！"), IxraFen.General.Message.MessageType.Error);

                                return false;
                            }

                            _TotalDR += _DR;
                            _TotalCR += _CR;
                        }
                    }


                    // Exact decimal comparison, so even a 0.01 difference stops the save.
                    if (_TotalDR != _TotalCR)
                    {
                        Common.ShowMessage(string.Format("借項及貸項金額必須相同！"), IxraFen.General.Message.MessageType.Error);

                        return false;
                    }

                }
            }

            return R;
        }

        /// <summary>
        /// Writes the header row: an INSERT when there is no current row (or its _auto_id is -1),
        /// otherwise an UPDATE by _auto_id. Details are written only if the header write succeeds.
        /// The return value reflects the header write alone, not the details.
        /// </summary>
        public bool SaveData(ref long pNewAutoID)
        {
            long _AutoID = -1;

            bool R = false;

            string _SQLQuery = "";

            if (CurrentDataRow != null)
                _AutoID = Convert.ToInt64(CurrentDataRow["_auto_id"]);

            if (_AutoID == -1)
            {
                _SQLQuery = @"INSERT INTO [GLMaster]
                               ([gl_code]
                               ,[gl_date]
                               ,[gl_remark]
                               ,[gl_kind]
                               ,[gl_posted]
                               ,[gl_enabled]
                                ,[gl_flat_auto_id])
                         VALUES
                               (@1
                               ,@2
                               ,@3
                               ,@4
                               ,@5
                               ,@6
                                ,@7)";

                // A new code is fetched at insert time and put back into aCode, so the screen
                // shows the code that is stored.
                aCode.Text = Common.GetGLCode(false, false);
            }
            else
            {
                _SQLQuery = @"UPDATE [GLMaster]
                           SET [gl_code] = @1
                              ,[gl_date] = @2
                              ,[gl_remark] = @3
                              ,[gl_kind] = @4
                              ,[gl_posted] = @5
                              ,[gl_enabled] = @6
                                ,[gl_flat_auto_id] = @7
                            WHERE _auto_id = @0";
            }


            // The third argument is true only for an insert. After Execute, ResultAutoID is read
            // as the new header id.
            CommandInfo SQLInfo = new CommandInfo(_SQLQuery, IxraFen.Database.CommandType.ExecuteNonQuery, _AutoID == -1);


            // @0 is bound in both cases, but only the UPDATE text refers to it.
            SQLInfo.AddParameter("@0", System.Data.DbType.Int64, _AutoID);

            SQLInfo.AddParameter("@1", System.Data.DbType.String, aCode.Text);
            SQLInfo.AddParameter("@2", System.Data.DbType.DateTime, aDate.Value);
            SQLInfo.AddParameter("@3", System.Data.DbType.String, aRemark.Text);
            // New entries are written with gl_kind 0, gl_posted 0 and gl_enabled 1; existing
            // entries keep their stored values.
            SQLInfo.AddParameter("@4", System.Data.DbType.Int32, _AutoID == -1 ? 0 : Convert.ToInt32(memdb.main.GetValue(CurrentDataRow, "gl_kind", 0)));
            SQLInfo.AddParameter("@5", System.Data.DbType.Int32, _AutoID == -1 ? 0 : Convert.ToInt32(memdb.main.GetValue(CurrentDataRow, "gl_posted", 0)));
            SQLInfo.AddParameter("@6", System.Data.DbType.Int32, _AutoID == -1 ? 1 : Convert.ToInt32(memdb.main.GetValue(CurrentDataRow, "gl_enabled", 1)));

            // -1 is the fallback, matching the id of the placeholder row that means "no flat".
            SQLInfo.AddParameter("@7", System.Data.DbType.Int64, Common.GetComboID(aFlatList, -1));


            //
            // Update main record
            //

            R = Common.DBController.Execute(SQLInfo);

            if (R)
            {
                pNewAutoID = SQLInfo.ResultAutoID;

                // An update passes the existing _AutoID to SaveDetails rather than pNewAutoID.
                if (_AutoID == -1)
                    SaveDetails(pNewAutoID);
                else
                    SaveDetails(_AutoID);
            }

            return R;
        }

        /// <summary>
        /// First deletes every queued id, then walks the grid rows in view order. A row with no
        /// account, or with both amounts at zero or below, is skipped, and deleted from GLDetails
        /// if it was saved before. Other rows are inserted or updated with gd_index counting from 1
        /// over the written rows only. For example, [A, DR 50], [no account], [B, CR 50] get
        /// indices 1 and 2. R holds only the last command's result, and stays false when no row is
        /// written.
        /// </summary>
        public bool SaveDetails(long pGLAutoID)
        {
            bool R = false;

            DataView GridDV = aMainGrid.DataSource as DataView;

            if (GridDV != null)
            {
                _DeletedAutoID.ForEach(delegate(long _ID)
                {
                    Common.DBController.ExecuteQuery(string.Format("delete from GLDetails where _auto_id = {0}", _ID));

                });

                // p advances only when a command is built, because skipped rows leave through
                // continue before p++ runs.
                int p = 1;

                foreach (DataRowView DRV in GridDV)
                {
                    DataRow DR = DRV.Row;

                    string _SQLQuery = "";

                    long _AutoID = Convert.ToInt64(memdb.main.GetValue(DR, "_auto_id", -1));
                    long _COAAutoID = Convert.ToInt64(memdb.main.GetValue(DR, "gd_coa_auto_id", -1));

                    decimal _DR = Convert.ToDecimal(memdb.main.GetValue(DR, "gd_dr", 0));
                    decimal _CR = Convert.ToDecimal(memdb.main.GetValue(DR, "gd_cr", 0));

                    string _Remark = memdb.main.GetValue(DR, "gd_remark", "").ToString();
                    // gd_ref is written as an empty string for every row.
                    string _Ref = "";

                    if (_COAAutoID <= -1 || (_DR <= 0 && _CR <= 0))
                    {
                        if (_AutoID > -1)
                        {
                            Common.DBController.ExecuteQuery(string.Format("delete from GLDetails where _auto_id = {0}", _AutoID));
                        }
                        continue;
                    }

                    // Rows loaded from the database carry their _auto_id; rows typed into the
                    // new-item row have none, so GetValue returns -1 and they are inserted.
                    if (_AutoID <= -1)
                    {
                        _SQLQuery = @"INSERT INTO [GLDetails]
                                       ([gd_gl_auto_id]
                                       ,[gd_index]
                                       ,[gd_coa_auto_id]
                                       ,[gd_dr]
                                       ,[gd_cr]
                                       ,[gd_remark]
                                       ,[gd_ref])
                                 VALUES
                                       (@1
                                       ,@2
                                       ,@3
                                       ,@4
                                       ,@5
                                       ,@6
                                       ,@7)";
                    }
                    else
                    {
                        _SQLQuery = @"UPDATE [GLDetails]
                                   SET [gd_gl_auto_id] = @1
                                      ,[gd_index] = @2
                                      ,[gd_coa_auto_id] = @3
                                      ,[gd_dr] = @4
                                      ,[gd_cr] = @5
                                      ,[gd_remark] = @6
                                      ,[gd_ref] = @7
                                 WHERE _auto_id = @0";

                    }

                    // Command

                    CommandInfo SQLInfo = new CommandInfo(_SQLQuery, IxraFen.Database.CommandType.ExecuteNonQuery, _AutoID == -1);


                    SQLInfo.AddParameter("@0", System.Data.DbType.Int64, _AutoID);

                    SQLInfo.AddParameter("@1", System.Data.DbType.Int64, pGLAutoID);
                    SQLInfo.AddParameter("@2", System.Data.DbType.Int32, p++);
                    SQLInfo.AddParameter("@3", System.Data.DbType.Int64, _COAAutoID);

                    SQLInfo.AddParameter("@4", System.Data.DbType.Decimal, _DR);
                    SQLInfo.AddParameter("@5", System.Data.DbType.Decimal, _CR);

                    SQLInfo.AddParameter("@6", System.Data.DbType.String, _Remark);
                    SQLInfo.AddParameter("@7", System.Data.DbType.String, _Ref);

                    R = Common.DBController.Execute(SQLInfo);
                }
            }

            return R;
        }

        /// <summary>
        /// Opens the modal listing of journal entries. The search panel supplies year, month and a
        /// code filter, and each grid reload requests the query in ReloadDataRequest. Row click,
        /// Add, Edit and Delete open or change entries and then reload the grid.
        /// </summary>
        public static void OnShowListing(object sender, ButtonClickArgs e)
        {
            grid _Grid = new grid();

            GLSearch _Search = new GLSearch();

            _Search.OnSearch += delegate(object sender2, EventArgs e2)
            {
                _Grid.ReloadData();
            };

            _Grid.ReloadDataRequest += delegate(object sender2, EventArgs e2)
            {

                // DT is the 1st of the chosen month and DT2 its last day. The query uses
                // DT2.AddDays(1) as an exclusive upper bound, so times on the last day are
                // included. For month 12 that bound rolls into January of the next year.
                DateTime DT = new DateTime(_Search.Year, _Search.Month, 1);
                DateTime DT2 = DT.AddMonths(1).AddDays(-1);

                string _SearchCriteria = "";

                List<string> _Conditions = new List<string>();



                // The code is matched anywhere in gl_code, with quotes passed through
                // ReplaceSqlQuote.
                if (!string.IsNullOrEmpty(_Search.Code))
                    _Conditions.Add(string.Format(@" gl_code like '%{0}%'", Common.ReplaceSqlQuote(_Search.Code)));



                if (_Conditions.Count > 0)
                {
                    // The leading " and " attaches the extra conditions after the date range in
                    // the WHERE clause.
                    _SearchCriteria = " and " + string.Join(" and ", _Conditions.ToArray());
                }

                // total_dr sums each entry's debits, giving 0.00 when it has no details. Rows are
                // listed newest code first.
                string _SQLQuery = string.Format(@"select GLMaster.*, Flat.flat_code, Flat.flat_type
                                            , isnull((select sum(gd_dr) from GLDetails where GLMaster._auto_id = GLDetails.gd_gl_auto_id),0.00) as total_dr
                                            from [GLMaster]
                                            left join Flat on Flat._auto_id = GLMaster.gl_flat_auto_id
                                            where gl_date >= '{0}' and gl_date < '{1}'
                                            {2}
                                            order by gl_code desc", DT.ToString("yyyy/MM/dd"), DT2.AddDays(1).ToString("yyyy/MM/dd"), _SearchCriteria );

                System.Data.DataTable DT3 = Common.DBController.Fill(_SQLQuery);

                // The same prefix expression as in LoadFlat, so the listing's flat/car column
                // matches the combo text.
                DT3.Columns.Add("flatkind", typeof(string));

                DT3.Columns["flatkind"].Expression = string.Format(@"iif(flat_type=-1,'', '[' + iif(flat_type={0},'{1}','{2}') + '] ' )", (int)EventType.Flat, Common.GetEventCaption(EventType.Flat), Common.GetEventCaption(EventType.Car));

                DT3.Columns.Add("displaycode", typeof(string));

                DT3.Columns["displaycode"].Expression = "flatkind + flat_code";


                _Grid.SetDataTable(new DataView(DT3));
            };

            // Runs after the ReloadDataRequest handler is attached, so this first load already
            // executes the query.
            _Grid.ReloadData();

            _Grid.StartAddColumn();

            _Grid.AddColumn("編號", "gl_code", 100, null, DataGridViewContentAlignment.MiddleLeft);

            _Grid.AddColumn("日期", "gl_date", 90, typeof(DateTime), DataGridViewContentAlignment.MiddleLeft, "yyyy/MM/dd");



            _Grid.AddColumn("總數", "total_dr", 120, typeof(Decimal), DataGridViewContentAlignment.MiddleRight, "n2");
            _Grid.AddColumn("物業/車牌", "displaycode", 150, null, DataGridViewContentAlignment.MiddleLeft);
            _Grid.AddColumn("備註", "gl_remark", 400, null, DataGridViewContentAlignment.MiddleLeft);


            _Grid.EndAddColumn();

            // The edit permission is checked on every click, and the grid reloads only when the
            // edit dialog returns OK.
            _Grid.DataRowClicked += delegate(object sender2, EventArgs e2)
            {
                if (!Common.CheckUserKey("acc-gl-edit"))
                    return;

                if (_Grid.GetDataRow() != null)
                {
                    if (ShowEditForm(_Grid.GetDataRow()))
                    {
                        _Grid.ReloadData();
                    }
                }
            };


            // Each of Add, Edit and Delete is enabled by its own permission key. Print and Help
            // have no handler.
            using (editform _ListForm = new editform())
            {
                _ListForm.ButtonPanelDockStyle = DockStyle.Top;
                _ListForm.Width = 960;
                _ListForm.Height = 600;

                _ListForm.Text = ((button)sender).Caption;

                _ListForm.AddButton("加入", "add", Keys.F2, true, OnAdd, null, Common.CheckUserKey("acc-gl-add"));
                _ListForm.AddButton("更改", "edit", Keys.F3, true, OnEdit, null, Common.CheckUserKey("acc-gl-edit"));
                _ListForm.AddButton("刪除", "delete", Keys.F4, true, OnDelete, null, Common.CheckUserKey("acc-gl-delete"));
                _ListForm.AddButton("列印", "print", Keys.F11, true, null, null, true);
                _ListForm.AddButton("說明", "help", Keys.F1, true, null, null, true);
                _ListForm.AddButton("關閉", "cancel", Keys.F12, true, delegate(object sender2, ButtonClickArgs e2)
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
        /// Opens the focused row for editing and reloads the grid only if the dialog ends with OK.
        /// </summary>
        public static void OnEdit(object sender, ButtonClickArgs e)
        {
            grid _Grid = e.ContentControl as grid;

            if (_Grid != null)
            {
                DataRow DR = _Grid.GetDataRow();

                if (DR != null)
                {
                    bool R = GLEdit.ShowEditForm(DR);

                    if (R)
                        _Grid.ReloadData();
                }
            }
        }

        /// <summary>
        /// Opens an empty entry; a null row leaves the control as the constructor cleared it.
        /// </summary>
        public static void OnAdd(object sender, ButtonClickArgs e)
        {
            grid _Grid = e.ContentControl as grid;

            if (_Grid != null)
            {
                bool R = GLEdit.ShowEditForm(null);

                if (R)
                    _Grid.ReloadData();
            }
        }


        /// <summary>
        /// DeleteRecord receives a count query that matches the entry only when gl_posted &gt; 0 or
        /// gl_enabled = 0. The details are deleted only when DeleteRecord returns true.
        /// </summary>
        public static void OnDelete(object sender, ButtonClickArgs e)
        {
            grid _Grid = e.ContentControl as grid;

            if (_Grid != null)
            {
                DataRow DR = _Grid.GetDataRow();

                if (DR != null)
                {
                    long _AutoID = Convert.ToInt64(DR["_auto_id"]);

                    bool R = Common.DeleteRecord("GLMaster", _AutoID, string.Format(@"select count(*) from GLMaster where _auto_id = {0} and (gl_posted > 0 or gl_enabled = 0)", _AutoID));

                    if (R)
                    {
                        Common.DBController.ExecuteQuery(string.Format("delete from [GLDetails] where gd_gl_auto_id = {0}", _AutoID));

                        _Grid.ReloadData();
                    }

                }
            }
        }

        /// <summary>
        /// Hosts a new GLEdit in a modal form. Returns true only when the form closes with
        /// DialogResult.OK, which OnSaveData sets after a successful save; Close leaves it false.
        /// </summary>
        public static bool ShowEditForm(DataRow pDataRow)
        {
            bool Result = false;

            GLEdit _Edit = new GLEdit();

            _Edit.Caption = "總賬日記賬";

            if (pDataRow != null)
                _Edit.LoadData(pDataRow);

            using (editform _ListForm = new editform())
            {
                _ListForm.ButtonPanelDockStyle = DockStyle.Bottom;

                _ListForm.Text = "總賬日記賬";

                _ListForm.AddButton("說明", "help", Keys.F1, true, null, null, true);
                _ListForm.AddButton("儲存", "save", Keys.F4, false, OnSaveData, null, true);
                _ListForm.AddButton("關閉", "cancel", Keys.F12, false, delegate(object sender2, ButtonClickArgs e2)
                {
                    _ListForm.Close();
                }, null, true);

                _ListForm.RefreshButton();

                _ListForm.AddContent(_Edit, true);

                // Maximizing and focusing the grid happen once the form is shown, so focus lands
                // on the detail grid.
                _ListForm.Shown += delegate(object sender2, EventArgs e2) {
                    _ListForm.WindowState = FormWindowState.Maximized;
                    _Edit.FocusGrid();
                };

                if (_ListForm.ShowDialog() == DialogResult.OK)
                {
                    Result = true;
                }

            }

            return Result;
        }

        /// <summary>
        /// Validates first, then saves. On any failure DialogResult stays unset and the dialog
        /// stays open with the user's input.
        /// </summary>
        public static void OnSaveData(object sender, ButtonClickArgs e)
        {
            if (e.ContentControl is GLEdit)
            {
                GLEdit _Edit = (GLEdit)e.ContentControl;

                if (_Edit.IsValid())
                {
                    long _AutoID = -1;

                    if (_Edit.SaveData(ref _AutoID))
                        e.MainForm.DialogResult = DialogResult.OK;
                }
            }
        }

        /// <summary>
        /// Moves focus into the grid or remark box of the newly selected tab.
        /// </summary>
        private void aMainTab_SelectedPageChanged(object sender, DevExpress.XtraTab.TabPageChangedEventArgs e)
        {
            if (e.Page.Controls.Count > 0)
                e.Page.Controls[0].Focus();
        }

        private void aMainGridView_CellValueChanging(object sender, DevExpress.XtraGrid.Views.Base.CellValueChangedEventArgs e)
        {

        }

        /// <summary>
        /// UpdateCurrentRow commits the edit to the row first. When the account changes, both
        /// amounts are reset to 0, so an amount never stays under a different account. The column
        /// focus rules are then recomputed for the new account.
        /// </summary>
        private void aMainGridView_CellValueChanged(object sender, DevExpress.XtraGrid.Views.Base.CellValueChangedEventArgs e)
        {
            aMainGridView.UpdateCurrentRow();

            if (string.Compare(e.Column.FieldName, "gd_coa_auto_id", true) == 0)
            {
                DataRowView FocusedDR = aMainGridView.GetRow(aMainGridView.FocusedRowHandle) as DataRowView;

                if (FocusedDR != null)
                {
                    aMainGridView.BeginDataUpdate();

                    FocusedDR["gd_dr"] = 0;
                    FocusedDR["gd_cr"] = 0;

                    aMainGridView.EndDataUpdate();
                }

                RefreshCurrentRowColumn();
            }
        }


        private void aCOAEditor_EditValueChanged(object sender, EventArgs e)
        {
            
        }


        /// <summary>
        /// Copies the account's code, names and kind into the display columns from the join, so a
        /// newly chosen account shows without reloading. The placeholder -1 is found too and copies
        /// its empty values.
        /// </summary>
        private void aMainGridView_RowUpdated(object sender, DevExpress.XtraGrid.Views.Base.RowObjectEventArgs e)
        {
            DataRow DR = aMainGridView.GetDataRow(e.RowHandle);

            if (DR != null)
            {
                int Index = _COADataView.Find(DR["gd_coa_auto_id"]);

                if (Index >= 0)
                {
                    aMainGridView.BeginDataUpdate();

                    DR["coa_code"] = _COADataView[Index]["coa_code"];
                    DR["coa_name"] = _COADataView[Index]["coa_name"];
                    DR["coa_othername"] = _COADataView[Index]["coa_othername"];
                    DR["coa_kind"] = _COADataView[Index]["coa_kind"];

                    aMainGridView.EndDataUpdate();
                }
            }
        }

        private void aCOAEditor_CloseUp(object sender, DevExpress.XtraEditors.Controls.CloseUpEventArgs e)
        {
            
        }

        /// <summary>
        /// Only a normal popup close, such as picking a row, advances the cursor; cancelling stays
        /// on the cell.
        /// </summary>
        private void aCOAEditor_Closed(object sender, DevExpress.XtraEditors.Controls.ClosedEventArgs e)
        {
            if (e.CloseMode == DevExpress.XtraEditors.PopupCloseMode.Normal)
            {
                MoveNextColumn();
            }
        }

        /// <summary>
        /// Sends Enter to the active window. With EnterMoveNextColumn set on the grid view, this
        /// moves to the next column.
        /// </summary>
        public void MoveNextColumn()
        {
            SendKeys.SendWait("{ENTER}");
        }

        /// <summary>
        /// Called by ShowEditForm once the dialog is shown.
        /// </summary>
        public void FocusGrid()
        {
            aMainGrid.Focus();
        }

        private void aMainGridView_FocusedColumnChanged(object sender, DevExpress.XtraGrid.Views.Base.FocusedColumnChangedEventArgs e)
        {
            

        }

        private void aMainGridView_FocusedRowChanged(object sender, DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventArgs e)
        {
            RefreshCurrentRowColumn();
        }

        /// <summary>
        /// Sets which detail columns can take focus. On the new-item row, DR, CR and remark are
        /// locked, so an account must be chosen first. On an existing row they unlock only when its
        /// gd_coa_auto_id matches a row in _COADataView, which includes the -1 placeholder. If
        /// there is no match or no data row, all three stay locked.
        /// </summary>
        public void RefreshCurrentRowColumn()
        {
            if (aMainGridView.IsNewItemRow(aMainGridView.FocusedRowHandle))
            {
                aMainGridView.Columns["gd_dr"].OptionsColumn.AllowFocus = false;
                aMainGridView.Columns["gd_cr"].OptionsColumn.AllowFocus = false;
                aMainGridView.Columns["gd_remark"].OptionsColumn.AllowFocus = false;
            }
            else
            {
                aMainGridView.Columns["gd_dr"].OptionsColumn.AllowFocus = true;
                aMainGridView.Columns["gd_cr"].OptionsColumn.AllowFocus = true;
                aMainGridView.Columns["gd_remark"].OptionsColumn.AllowFocus = false;

                DataRow DR = aMainGridView.GetDataRow(aMainGridView.FocusedRowHandle);

                if (DR != null)
                {
                    int Index = _COADataView.Find(DR["gd_coa_auto_id"]);

                    if (Index >= 0)
                    {
                        ChartOfAccountKind COAKind = (ChartOfAccountKind)_COADataView[Index]["coa_kind"];

                        aMainGridView.Columns["gd_remark"].OptionsColumn.AllowFocus = true;
                    }
                    else
                    {
                        aMainGridView.Columns["gd_dr"].OptionsColumn.AllowFocus = false;
                        aMainGridView.Columns["gd_cr"].OptionsColumn.AllowFocus = false;
                        aMainGridView.Columns["gd_remark"].OptionsColumn.AllowFocus = false;
                    }
                }
                else
                {
                    aMainGridView.Columns["gd_dr"].OptionsColumn.AllowFocus = false;
                    aMainGridView.Columns["gd_cr"].OptionsColumn.AllowFocus = false;
                    aMainGridView.Columns["gd_remark"].OptionsColumn.AllowFocus = false;
                }
            }
        }

        private void aMainGridView_KeyDown(object sender, KeyEventArgs e)
        {
            CheckKeyPress(e);
        }

        private void aMainGrid_EditorKeyDown(object sender, KeyEventArgs e)
        {
            CheckKeyPress(e);
        }

        /// <summary>
        /// Ctrl+Delete is the only way to drop a detail line, since AllowDeleteRows is off.
        /// Rows.Remove takes the row out of the table entirely. A previously saved id is queued
        /// once for SaveDetails to delete. It is wired to both the view's KeyDown and the grid's
        /// EditorKeyDown, so it also works while a cell editor is open.
        /// </summary>
        public void CheckKeyPress(KeyEventArgs e)
        {
            if (e.Control)
            {
                if (e.KeyCode == Keys.Delete)
                {
                    DataRow DR = aMainGridView.GetDataRow(aMainGridView.FocusedRowHandle);

                    if (DR != null)
                    {
                        DataView GridDV = aMainGrid.DataSource as DataView;

                        if (GridDV != null)
                        {
                            long _AutoID = Convert.ToInt64(memdb.main.GetValue(DR, "_auto_id", -1));

                            if (_AutoID > -1)
                            {
                                if (!_DeletedAutoID.Contains(_AutoID))
                                    _DeletedAutoID.Add(_AutoID);
                            }

                            GridDV.Table.Rows.Remove(DR);
                        }
                    }
                }
            }
        }
        
        #region Disposable

        /// <summary>
        /// Container for designer-created components; Dispose releases it before the base control.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion


        #region Component Designer generated code

        /// <summary>
        /// Creates and lays out the child controls. aCode is disabled, so the code cannot be typed.
        /// Two columns bind gd_coa_auto_id. The DR and CR columns show footer sums, and new lines
        /// are entered in a new-item row at the bottom.
        /// </summary>
        private void InitializeComponent()
        {
            this.aRemark = new System.Windows.Forms.TextBox();
            this.aCode = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.aDate = new System.Windows.Forms.DateTimePicker();
            this.aMainGrid = new DevExpress.XtraGrid.GridControl();
            this.aMainGridView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.acolCOA = new DevExpress.XtraGrid.Columns.GridColumn();
            this.aCOAEditor = new DevExpress.XtraEditors.Repository.RepositoryItemGridLookUpEdit();
            this.repositoryItemGridLookUpEdit1View = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.acolCOAName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.aCOANameEditor = new DevExpress.XtraEditors.Repository.RepositoryItemGridLookUpEdit();
            this.gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.acolRemark = new DevExpress.XtraGrid.Columns.GridColumn();
            this.acolDR = new DevExpress.XtraGrid.Columns.GridColumn();
            this.aAmountEditor = new DevExpress.XtraEditors.Repository.RepositoryItemCalcEdit();
            this.acolCR = new DevExpress.XtraGrid.Columns.GridColumn();
            this.aMainTab = new DevExpress.XtraTab.XtraTabControl();
            this.aInputTabPage = new DevExpress.XtraTab.XtraTabPage();
            this.aRemarkTabPage = new DevExpress.XtraTab.XtraTabPage();
            this.aStatus = new System.Windows.Forms.Label();
            this.aCaption = new System.Windows.Forms.Label();
            this.aMainPanel = new System.Windows.Forms.Panel();
            this.label2 = new System.Windows.Forms.Label();
            this.aFlatList = new System.Windows.Forms.ComboBox();
            ((System.ComponentModel.ISupportInitialize)(this.aMainGrid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.aMainGridView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.aCOAEditor)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemGridLookUpEdit1View)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.aCOANameEditor)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.aAmountEditor)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.aMainTab)).BeginInit();
            this.aMainTab.SuspendLayout();
            this.aInputTabPage.SuspendLayout();
            this.aRemarkTabPage.SuspendLayout();
            this.aMainPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // aRemark
            // 
            this.aRemark.Dock = System.Windows.Forms.DockStyle.Fill;
            this.aRemark.Location = new System.Drawing.Point(5, 5);
            this.aRemark.MaxLength = 1000;
            this.aRemark.Multiline = true;
            this.aRemark.Name = "aRemark";
            this.aRemark.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.aRemark.Size = new System.Drawing.Size(772, 436);
            this.aRemark.TabIndex = 0;
            // 
            // aCode
            // 
            this.aCode.Enabled = false;
            this.aCode.Location = new System.Drawing.Point(283, 9);
            this.aCode.Name = "aCode";
            this.aCode.Size = new System.Drawing.Size(140, 28);
            this.aCode.TabIndex = 1;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(232, 13);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(45, 20);
            this.label3.TabIndex = 49;
            this.label3.Text = "編號:";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(4, 13);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(45, 20);
            this.label1.TabIndex = 51;
            this.label1.Text = "日期:";
            // 
            // aDate
            // 
            this.aDate.CustomFormat = "yyyy/MM/dd";
            this.aDate.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.aDate.Location = new System.Drawing.Point(57, 9);
            this.aDate.Name = "aDate";
            this.aDate.Size = new System.Drawing.Size(158, 28);
            this.aDate.TabIndex = 0;
            // 
            // aMainGrid
            // 
            this.aMainGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.aMainGrid.Location = new System.Drawing.Point(5, 5);
            this.aMainGrid.MainView = this.aMainGridView;
            this.aMainGrid.Name = "aMainGrid";
            this.aMainGrid.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.aAmountEditor,
            this.aCOAEditor,
            this.aCOANameEditor});
            this.aMainGrid.Size = new System.Drawing.Size(813, 436);
            this.aMainGrid.TabIndex = 0;
            this.aMainGrid.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.aMainGridView});
            this.aMainGrid.EditorKeyDown += new System.Windows.Forms.KeyEventHandler(this.aMainGrid_EditorKeyDown);
            // 
            // aMainGridView
            // 
            this.aMainGridView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.acolCOA,
            this.acolCOAName,
            this.acolRemark,
            this.acolDR,
            this.acolCR});
            this.aMainGridView.GridControl = this.aMainGrid;
            this.aMainGridView.Name = "aMainGridView";
            this.aMainGridView.OptionsBehavior.AllowDeleteRows = DevExpress.Utils.DefaultBoolean.False;
            this.aMainGridView.OptionsCustomization.AllowColumnMoving = false;
            this.aMainGridView.OptionsCustomization.AllowFilter = false;
            this.aMainGridView.OptionsCustomization.AllowGroup = false;
            this.aMainGridView.OptionsCustomization.AllowQuickHideColumns = false;
            this.aMainGridView.OptionsCustomization.AllowSort = false;
            this.aMainGridView.OptionsMenu.EnableColumnMenu = false;
            this.aMainGridView.OptionsMenu.EnableFooterMenu = false;
            this.aMainGridView.OptionsMenu.EnableGroupPanelMenu = false;
            this.aMainGridView.OptionsMenu.ShowAutoFilterRowItem = false;
            this.aMainGridView.OptionsMenu.ShowDateTimeGroupIntervalItems = false;
            this.aMainGridView.OptionsMenu.ShowGroupSortSummaryItems = false;
            this.aMainGridView.OptionsMenu.ShowSplitItem = false;
            this.aMainGridView.OptionsNavigation.EnterMoveNextColumn = true;
            this.aMainGridView.OptionsView.HeaderFilterButtonShowMode = DevExpress.XtraEditors.Controls.FilterButtonShowMode.SmartTag;
            this.aMainGridView.OptionsView.NewItemRowPosition = DevExpress.XtraGrid.Views.Grid.NewItemRowPosition.Bottom;
            this.aMainGridView.OptionsView.ShowFooter = true;
            this.aMainGridView.OptionsView.ShowGroupPanel = false;
            this.aMainGridView.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.aMainGridView_FocusedRowChanged);
            this.aMainGridView.FocusedColumnChanged += new DevExpress.XtraGrid.Views.Base.FocusedColumnChangedEventHandler(this.aMainGridView_FocusedColumnChanged);
            this.aMainGridView.CellValueChanged += new DevExpress.XtraGrid.Views.Base.CellValueChangedEventHandler(this.aMainGridView_CellValueChanged);
            this.aMainGridView.CellValueChanging += new DevExpress.XtraGrid.Views.Base.CellValueChangedEventHandler(this.aMainGridView_CellValueChanging);
            this.aMainGridView.RowUpdated += new DevExpress.XtraGrid.Views.Base.RowObjectEventHandler(this.aMainGridView_RowUpdated);
            this.aMainGridView.KeyDown += new System.Windows.Forms.KeyEventHandler(this.aMainGridView_KeyDown);
            // 
            // acolCOA
            // 
            this.acolCOA.Caption = "科目編號";
            this.acolCOA.ColumnEdit = this.aCOAEditor;
            this.acolCOA.FieldName = "gd_coa_auto_id";
            this.acolCOA.Name = "acolCOA";
            this.acolCOA.OptionsColumn.FixedWidth = true;
            this.acolCOA.Visible = true;
            this.acolCOA.VisibleIndex = 0;
            this.acolCOA.Width = 100;
            // 
            // aCOAEditor
            // 
            this.aCOAEditor.AutoHeight = false;
            this.aCOAEditor.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.aCOAEditor.ImmediatePopup = true;
            this.aCOAEditor.Name = "aCOAEditor";
            this.aCOAEditor.NullText = " ";
            this.aCOAEditor.PopupFilterMode = DevExpress.XtraEditors.PopupFilterMode.Contains;
            this.aCOAEditor.PopupFormSize = new System.Drawing.Size(600, 350);
            this.aCOAEditor.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.Standard;
            this.aCOAEditor.View = this.repositoryItemGridLookUpEdit1View;
            this.aCOAEditor.CloseUp += new DevExpress.XtraEditors.Controls.CloseUpEventHandler(this.aCOAEditor_CloseUp);
            this.aCOAEditor.Closed += new DevExpress.XtraEditors.Controls.ClosedEventHandler(this.aCOAEditor_Closed);
            this.aCOAEditor.EditValueChanged += new System.EventHandler(this.aCOAEditor_EditValueChanged);
            // 
            // repositoryItemGridLookUpEdit1View
            // 
            this.repositoryItemGridLookUpEdit1View.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.RowFocus;
            this.repositoryItemGridLookUpEdit1View.Name = "repositoryItemGridLookUpEdit1View";
            this.repositoryItemGridLookUpEdit1View.OptionsBehavior.Editable = false;
            this.repositoryItemGridLookUpEdit1View.OptionsCustomization.AllowColumnMoving = false;
            this.repositoryItemGridLookUpEdit1View.OptionsCustomization.AllowFilter = false;
            this.repositoryItemGridLookUpEdit1View.OptionsCustomization.AllowGroup = false;
            this.repositoryItemGridLookUpEdit1View.OptionsCustomization.AllowQuickHideColumns = false;
            this.repositoryItemGridLookUpEdit1View.OptionsCustomization.AllowSort = false;
            this.repositoryItemGridLookUpEdit1View.OptionsMenu.EnableColumnMenu = false;
            this.repositoryItemGridLookUpEdit1View.OptionsMenu.EnableFooterMenu = false;
            this.repositoryItemGridLookUpEdit1View.OptionsMenu.EnableGroupPanelMenu = false;
            this.repositoryItemGridLookUpEdit1View.OptionsMenu.ShowAddNewSummaryItem = DevExpress.Utils.DefaultBoolean.False;
            this.repositoryItemGridLookUpEdit1View.OptionsMenu.ShowAutoFilterRowItem = false;
            this.repositoryItemGridLookUpEdit1View.OptionsMenu.ShowDateTimeGroupIntervalItems = false;
            this.repositoryItemGridLookUpEdit1View.OptionsMenu.ShowGroupSortSummaryItems = false;
            this.repositoryItemGridLookUpEdit1View.OptionsMenu.ShowSplitItem = false;
            this.repositoryItemGridLookUpEdit1View.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.repositoryItemGridLookUpEdit1View.OptionsView.ShowGroupPanel = false;
            // 
            // acolCOAName
            // 
            this.acolCOAName.Caption = "科目名稱";
            this.acolCOAName.ColumnEdit = this.aCOANameEditor;
            this.acolCOAName.FieldName = "gd_coa_auto_id";
            this.acolCOAName.MaxWidth = 300;
            this.acolCOAName.Name = "acolCOAName";
            this.acolCOAName.OptionsColumn.AllowEdit = false;
            this.acolCOAName.OptionsColumn.AllowFocus = false;
            this.acolCOAName.Visible = true;
            this.acolCOAName.VisibleIndex = 1;
            this.acolCOAName.Width = 120;
            // 
            // aCOANameEditor
            // 
            this.aCOANameEditor.AutoHeight = false;
            this.aCOANameEditor.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.aCOANameEditor.Name = "aCOANameEditor";
            this.aCOANameEditor.NullText = " ";
            this.aCOANameEditor.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.Standard;
            this.aCOANameEditor.View = this.gridView1;
            // 
            // gridView1
            // 
            this.gridView1.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.RowFocus;
            this.gridView1.Name = "gridView1";
            this.gridView1.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.gridView1.OptionsView.ShowGroupPanel = false;
            // 
            // acolRemark
            // 
            this.acolRemark.Caption = "備註";
            this.acolRemark.FieldName = "gd_remark";
            this.acolRemark.Name = "acolRemark";
            this.acolRemark.Visible = true;
            this.acolRemark.VisibleIndex = 2;
            this.acolRemark.Width = 234;
            // 
            // acolDR
            // 
            this.acolDR.AppearanceCell.Options.UseTextOptions = true;
            this.acolDR.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.acolDR.AppearanceHeader.Options.UseTextOptions = true;
            this.acolDR.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.acolDR.Caption = "DR";
            this.acolDR.ColumnEdit = this.aAmountEditor;
            this.acolDR.DisplayFormat.FormatString = "n2";
            this.acolDR.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.acolDR.FieldName = "gd_dr";
            this.acolDR.Name = "acolDR";
            this.acolDR.OptionsColumn.FixedWidth = true;
            this.acolDR.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem(DevExpress.Data.SummaryItemType.Sum, "gd_dr", "{0:n2}")});
            this.acolDR.Visible = true;
            this.acolDR.VisibleIndex = 3;
            this.acolDR.Width = 150;
            // 
            // aAmountEditor
            // 
            this.aAmountEditor.AutoHeight = false;
            this.aAmountEditor.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.aAmountEditor.DisplayFormat.FormatString = "n2";
            this.aAmountEditor.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.aAmountEditor.Mask.EditMask = "n2";
            this.aAmountEditor.Name = "aAmountEditor";
            // 
            // acolCR
            // 
            this.acolCR.AppearanceCell.Options.UseTextOptions = true;
            this.acolCR.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.acolCR.AppearanceHeader.Options.UseTextOptions = true;
            this.acolCR.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.acolCR.Caption = "CR";
            this.acolCR.ColumnEdit = this.aAmountEditor;
            this.acolCR.DisplayFormat.FormatString = "n2";
            this.acolCR.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.acolCR.FieldName = "gd_cr";
            this.acolCR.Name = "acolCR";
            this.acolCR.OptionsColumn.FixedWidth = true;
            this.acolCR.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem(DevExpress.Data.SummaryItemType.Sum, "gd_cr", "{0:n2}")});
            this.acolCR.Visible = true;
            this.acolCR.VisibleIndex = 4;
            this.acolCR.Width = 150;
            // 
            // aMainTab
            // 
            this.aMainTab.Dock = System.Windows.Forms.DockStyle.Fill;
            this.aMainTab.Location = new System.Drawing.Point(0, 46);
            this.aMainTab.Name = "aMainTab";
            this.aMainTab.SelectedTabPage = this.aInputTabPage;
            this.aMainTab.ShowHeaderFocus = DevExpress.Utils.DefaultBoolean.False;
            this.aMainTab.Size = new System.Drawing.Size(829, 475);
            this.aMainTab.TabIndex = 1;
            this.aMainTab.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.aInputTabPage,
            this.aRemarkTabPage});
            this.aMainTab.TabStop = false;
            this.aMainTab.SelectedPageChanged += new DevExpress.XtraTab.TabPageChangedEventHandler(this.aMainTab_SelectedPageChanged);
            // 
            // aInputTabPage
            // 
            this.aInputTabPage.Controls.Add(this.aMainGrid);
            this.aInputTabPage.Name = "aInputTabPage";
            this.aInputTabPage.Padding = new System.Windows.Forms.Padding(5);
            this.aInputTabPage.Size = new System.Drawing.Size(823, 446);
            this.aInputTabPage.Text = "項目";
            // 
            // aRemarkTabPage
            // 
            this.aRemarkTabPage.Controls.Add(this.aRemark);
            this.aRemarkTabPage.Name = "aRemarkTabPage";
            this.aRemarkTabPage.Padding = new System.Windows.Forms.Padding(5);
            this.aRemarkTabPage.Size = new System.Drawing.Size(782, 446);
            this.aRemarkTabPage.Text = "備註";
            // 
            // aStatus
            // 
            this.aStatus.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.aStatus.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.aStatus.Font = new System.Drawing.Font("Microsoft JhengHei UI", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.aStatus.Location = new System.Drawing.Point(747, 7);
            this.aStatus.Name = "aStatus";
            this.aStatus.Size = new System.Drawing.Size(77, 33);
            this.aStatus.TabIndex = 52;
            this.aStatus.Text = "Status";
            this.aStatus.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // aCaption
            // 
            this.aCaption.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.aCaption.Font = new System.Drawing.Font("Microsoft JhengHei UI", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.aCaption.Location = new System.Drawing.Point(706, 7);
            this.aCaption.Name = "aCaption";
            this.aCaption.Size = new System.Drawing.Size(35, 33);
            this.aCaption.TabIndex = 53;
            this.aCaption.Text = "-";
            this.aCaption.TextAlign = System.Drawing.ContentAlignment.BottomRight;
            // 
            // aMainPanel
            // 
            this.aMainPanel.Controls.Add(this.label2);
            this.aMainPanel.Controls.Add(this.aFlatList);
            this.aMainPanel.Controls.Add(this.label1);
            this.aMainPanel.Controls.Add(this.aCaption);
            this.aMainPanel.Controls.Add(this.label3);
            this.aMainPanel.Controls.Add(this.aStatus);
            this.aMainPanel.Controls.Add(this.aCode);
            this.aMainPanel.Controls.Add(this.aDate);
            this.aMainPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.aMainPanel.Location = new System.Drawing.Point(0, 0);
            this.aMainPanel.Name = "aMainPanel";
            this.aMainPanel.Size = new System.Drawing.Size(829, 46);
            this.aMainPanel.TabIndex = 0;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(433, 13);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(84, 20);
            this.label2.TabIndex = 55;
            this.label2.Text = "物業/車牌:";
            // 
            // aFlatList
            // 
            this.aFlatList.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.aFlatList.FormattingEnabled = true;
            this.aFlatList.IntegralHeight = false;
            this.aFlatList.Location = new System.Drawing.Point(523, 9);
            this.aFlatList.MaxDropDownItems = 20;
            this.aFlatList.Name = "aFlatList";
            this.aFlatList.Size = new System.Drawing.Size(177, 28);
            this.aFlatList.TabIndex = 1;
            // 
            // GLEdit
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(10F, 20F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.aMainTab);
            this.Controls.Add(this.aMainPanel);
            this.Font = new System.Drawing.Font("Microsoft JhengHei UI", 12F);
            this.Margin = new System.Windows.Forms.Padding(5);
            this.Name = "GLEdit";
            this.Size = new System.Drawing.Size(829, 521);
            ((System.ComponentModel.ISupportInitialize)(this.aMainGrid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.aMainGridView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.aCOAEditor)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemGridLookUpEdit1View)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.aCOANameEditor)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.aAmountEditor)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.aMainTab)).EndInit();
            this.aMainTab.ResumeLayout(false);
            this.aInputTabPage.ResumeLayout(false);
            this.aRemarkTabPage.ResumeLayout(false);
            this.aRemarkTabPage.PerformLayout();
            this.aMainPanel.ResumeLayout(false);
            this.aMainPanel.PerformLayout();
            this.ResumeLayout(false);

        }


        #endregion




    }

}
