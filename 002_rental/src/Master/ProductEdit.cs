/*
 * ProductEdit is a user control that edits one row of the Product table, and its static handlers
 * build the product list, the product picker and the edit dialog around it. The list and the
 * picker both use GetProduct, which turns a ProductEditSearch into a parameterized query, and
 * CreateGrid, which binds a grid to that query and reloads it whenever the search fires.
 * ShowEditForm creates a fresh control, loads the given row if there is one, and shows it in an
 * editform. The form's save button runs OnSaveData, which calls IsValid and then SaveData and sets
 * DialogResult.OK only when the write succeeds, so callers reload their grid only after a real
 * save.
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
    /// Products (Product): code, bar code, name, type, four price levels and the coupon
    /// settings; listing, picker and edit dialog.
    /// </summary>
    public partial class ProductEdit : UserControl
    {
        /// <summary>
        /// Null means a new product. LoadData sets it, and its _auto_id decides whether SaveData
        /// updates or inserts, and which row IsValid leaves out of the duplicate-code check.
        /// </summary>
        public DataRow CurrentDataRow = null;

        public ProductEdit()
        {
            InitializeComponent();
            // Types come from Listings rows of the ProductType kind. A blank row with id -1 is put
            // first so a product can have no type; LoadData selects it through its -1 default when
            // pro_type_auto_id is missing.
            DataTable _Type = ParamQuery.Fill("select _auto_id, lst_name from [Listings] where lst_type = @0 order by lst_index, lst_name", (int)ListingType.ProductType);
            DataRow _Row = _Type.NewRow();
            _Row["_auto_id"] = -1L;
            _Row["lst_name"] = "";
            _Type.Rows.InsertAt(_Row, 0);
            aType.DataSource = new DataView(_Type);
            aType.DisplayMember = "lst_name";
            aType.ValueMember = "_auto_id";
            foreach (memdb.controls.numberinput _Number in Numbers) _Number.SetValue("0", "n0");
        }

        /// <summary>
        /// A new array is built on each access. LoadData pairs it by index with its _Fields array,
        /// so the order price 1 to 4, coupon count, coupon days must stay the same in both places.
        /// </summary>
        private memdb.controls.numberinput[] Numbers { get { return new memdb.controls.numberinput[] { aPrice1, aPrice2, aPrice3, aPrice4, aCouponCount, aCouponDays }; } }

        public void LoadData(DataRow pDataRow)
        {
            CurrentDataRow = pDataRow;
            // Code, name and remark are read from the row directly; the other columns go through
            // GetValue with a default.
            aCode.Text = pDataRow["pro_code"].ToString();
            aBarCode.Text = memdb.main.GetValue(pDataRow, "pro_barcode", "").ToString();
            aName.Text = pDataRow["pro_name"].ToString();
            aType.SelectedValue = Convert.ToInt64(memdb.main.GetValue(pDataRow, "pro_type_auto_id", -1L));
            string[] _Fields = { "pro_price1", "pro_price2", "pro_price3", "pro_price4", "pro_coupon_count", "pro_coupon_days" };
            for (int i = 0; i < _Fields.Length; i++) Numbers[i].SetValue(memdb.main.GetValue(pDataRow, _Fields[i], 0).ToString(), "n0");
            // Any stored value above 0 checks the box, while SaveData only ever writes 1 or 0.
            aIsCoupon.Checked = Convert.ToInt32(memdb.main.GetValue(pDataRow, "pro_iscoupon", 0)) > 0;
            aRemark.Text = pDataRow["pro_remark"].ToString();
        }

        public bool IsValid()
        {
            // The name is required. The code may be empty, but when given,
            // CheckProductCodeDuplicate must not find it on another product; the current row's id,
            // or -1 for a new one, is passed so the row does not clash with itself.
            long _AutoID = CurrentDataRow == null ? -1 : Convert.ToInt64(CurrentDataRow["_auto_id"]);
            if (string.IsNullOrEmpty(aName.Text))
            {
                Common.ShowMessage("請輸入名稱！", IxraFen.General.Message.MessageType.Error);
                return false;
            }
            if (!string.IsNullOrEmpty(aCode.Text) && Common.CheckProductCodeDuplicate(aCode.Text, _AutoID, true))
                return false;
            return true;
        }

        public bool SaveData(ref long pNewAutoID)
        {
            long _AutoID = CurrentDataRow == null ? -1 : Convert.ToInt64(CurrentDataRow["_auto_id"]);
            // The order here is the @0..@12 numbering of both statements below. The insert uses
            // @0..@11 and writes pro_enabled = 1; the update uses @12 as the key. Coupon count and
            // days are converted to int, and prices are passed as GetValue returns them.
            object[] _Values =
            {
                aCode.Text, aBarCode.Text, aName.Text, Common.GetComboID(aType, -1), aRemark.Text,
                aPrice1.GetValue(), aPrice2.GetValue(), aPrice3.GetValue(), aPrice4.GetValue(),
                aIsCoupon.Checked ? 1 : 0, Convert.ToInt32(aCouponCount.GetValue()), Convert.ToInt32(aCouponDays.GetValue()), _AutoID
            };
            // -1 marks a new product, so ParamQuery.Insert is used and its return value, where -1
            // means failure, becomes both the new id and the result.
            if (_AutoID == -1)
            {
                pNewAutoID = ParamQuery.Insert(@"insert into [Product] (pro_code, pro_barcode, pro_name, pro_type_auto_id, pro_remark, pro_price1, pro_price2, pro_price3, pro_price4
                                                    , pro_iscoupon, pro_coupon_count, pro_coupon_days, pro_enabled)
                                                values (@0, @1, @2, @3, @4, @5, @6, @7, @8, @9, @10, @11, 1)", _Values);
                return pNewAutoID != -1;
            }
            // On update the existing id is handed back, and the result is whatever
            // ParamQuery.Execute reports.
            pNewAutoID = _AutoID;
            return ParamQuery.Execute(@"update [Product] set pro_code = @0, pro_barcode = @1, pro_name = @2, pro_type_auto_id = @3, pro_remark = @4
                                            , pro_price1 = @5, pro_price2 = @6, pro_price3 = @7, pro_price4 = @8
                                            , pro_iscoupon = @9, pro_coupon_count = @10, pro_coupon_days = @11
                                        where _auto_id = @12", _Values);
        }

        #region static procedure

        private static DataTable GetProduct(ProductEditSearch pSearch, bool pEnabledOnly)
        {
            List<string> _Where = new List<string>();
            List<object> _Values = new List<object>();
            // Each filter's placeholder is numbered from _Values.Count, so the type clause gets
            // the next free index after the AddLike calls. For example, if only the code and name
            // filters add values (@0, @1), the type becomes @2.
            ParamQuery.AddLike(_Where, _Values, "pro_code", pSearch.ProductCode);
            ParamQuery.AddLike(_Where, _Values, "pro_barcode", pSearch.ProductBarCode);
            ParamQuery.AddLike(_Where, _Values, "pro_name", pSearch.ItemName);
            // A TypeAutoID of 0 or less, including the blank -1 entry, applies no type filter.
            if (pSearch.TypeAutoID > 0)
            {
                _Where.Add(" pro_type_auto_id = @" + _Values.Count);
                _Values.Add(pSearch.TypeAutoID);
            }
            if (pEnabledOnly) _Where.Add(" pro_enabled = 1 ");
            // With no conditions the where clause is left out and every product is listed.
            string _WhereText = _Where.Count > 0 ? " where " + string.Join(" and ", _Where.ToArray()) : "";
            DataTable _Table = ParamQuery.Fill(@"select Product.*, Listings.lst_name from [Product]
                                                    left join [Listings] on Listings._auto_id = Product.pro_type_auto_id
                                                    " + _WhereText + " order by pro_code, pro_name", _Values.ToArray());
            // These expression columns are true only when the stored value is exactly 1; they feed
            // the grid's check-box columns.
            _Table.Columns.Add("iscoupon", typeof(bool), "pro_iscoupon = 1");
            _Table.Columns.Add("enabled", typeof(bool), "pro_enabled = 1");
            return _Table;
        }

        private static grid CreateGrid(ProductEditSearch pSearch, bool pEnabledOnly)
        {
            grid _Grid = new grid();
            // Each reload runs the query again with the current search values. The first load
            // happens before the columns are added, and later searches reload through OnSearch.
            _Grid.ReloadDataRequest += (sender2, e2) => _Grid.SetDataTable(new DataView(GetProduct(pSearch, pEnabledOnly)));
            _Grid.ReloadData();
            pSearch.OnSearch += (sender2, e2) => _Grid.ReloadData();
            _Grid.StartAddColumn();
            _Grid.AddColumn("編號", "pro_code", 100);
            _Grid.AddColumn("條碼", "pro_barcode", 130);
            _Grid.AddColumn("名稱", "pro_name", 180);
            _Grid.AddColumn("類別", "lst_name", 100);
            for (int i = 1; i <= 4; i++)
                _Grid.AddColumn("價格 " + i, "pro_price" + i, 80, typeof(decimal), DataGridViewContentAlignment.MiddleRight, Common.PriceFormat);
            _Grid.AddColumn("套票", "iscoupon", 60, typeof(bool), DataGridViewContentAlignment.MiddleCenter, "");
            // The enabled column appears only in the full listing, because the picker already
            // shows enabled products alone.
            if (!pEnabledOnly) _Grid.AddColumn("可用", "enabled", 60, typeof(bool), DataGridViewContentAlignment.MiddleCenter, "");
            _Grid.AddColumn("備註", "pro_remark", -1);
            _Grid.EndAddColumn();
            return _Grid;
        }

        /// <summary>
        /// The caption comes from the clicked button; e is not read, the desk passes null.
        /// </summary>
        public static void OnShowListing(object sender, ButtonClickArgs e)
        {
            ProductEditSearch _Search = new ProductEditSearch();
            grid _Grid = CreateGrid(_Search, false);
            _Grid.DataRowClicked += (sender2, e2) =>
            {
                // Clicking a row opens the editor only for users with the product-edit key, and
                // the grid reloads only when that dialog returns OK.
                if (!Common.CheckUserKey("product-edit")) return;
                if (_Grid.GetDataRow() != null && ShowEditForm(_Grid.GetDataRow()))
                    _Grid.ReloadData();
            };

            using (General.EditForm _ListForm = new General.EditForm())
            {
                _ListForm.ButtonPanelDockStyle = DockStyle.Top;
                _ListForm.Width = 960;
                _ListForm.Height = 600;
                // sender must be a memdb.controls.button; any other sender makes this cast throw.
                _ListForm.Text = ((memdb.controls.button)sender).Caption;
                // Each button is enabled according to its user key. The handlers find the grid
                // through e.ContentControl, which AddContent supplies.
                _ListForm.AddButton("加入", "add", Keys.F2, true, OnAdd, null, Common.CheckUserKey("product-add"), "");
                _ListForm.AddButton("更改", "edit", Keys.F3, true, OnEdit, null, Common.CheckUserKey("product-edit"), "");
                _ListForm.AddButton("刪除", "delete", Keys.F4, true, OnDelete, null, Common.CheckUserKey("product-delete"), "");
                _ListForm.AddButton("停用/可用", "lock", Keys.F5, true, OnEnabled, null, Common.CheckUserKey("product-enabled"), "");
                _ListForm.AddButton("說明", "help", Keys.F1, true, null, null, true, "");
                _ListForm.AddButton("關閉", "cancel", Keys.F12, true, (sender2, e2) => _ListForm.Close(), null, true, "");
                _ListForm.RefreshButton();
                _ListForm.AddContent(_Grid, false);
                _ListForm.AddSearch(_Search);
                _ListForm.ShowDialog();
            }
        }

        /// <summary>
        /// Picks an enabled product, searched first with the given code, bar code and name; when
        /// something was typed and exactly one product matches, it is returned without the list.
        /// The member and date are those of the sale the product is picked for. Returns null when
        /// the picker is closed.
        /// </summary>
        public static DataRow OnShowSelectionListing(long pCustomerAutoID, DateTime pDate, string pCode, string pBarCode, string pName)
        {
            ProductEditSearch _Search = new ProductEditSearch();
            _Search.ProductCode = pCode;
            _Search.ProductBarCode = pBarCode;
            _Search.ItemName = pName;
            // The shortcut query runs only when at least one filter was given. It lists enabled
            // products only, and any result count other than one falls through to the picker.
            if (!string.IsNullOrEmpty(pCode) || !string.IsNullOrEmpty(pBarCode) || !string.IsNullOrEmpty(pName))
            {
                DataTable _Found = GetProduct(_Search, true);
                if (_Found.Rows.Count == 1) return _Found.Rows[0];
            }

            DataRow _Result = null;
            grid _Grid = CreateGrid(_Search, true);
            // CreateGrid has already filled the grid with the passed code, bar code and name
            // before ClearData is called on the search.
            _Search.ClearData();
            _Grid.DataRowClicked += (sender2, e2) =>
            {
                if (_Grid.GetDataRow() != null)
                {
                    _Result = _Grid.GetDataRow();
                    // A row click stores the row and closes the hosting form with OK, so
                    // ShowDialog below returns OK.
                    _Grid.FindForm().DialogResult = DialogResult.OK;
                }
            };
            using (editform _ListForm = new editform())
            {
                _ListForm.ButtonPanelDockStyle = DockStyle.Top;
                _ListForm.Width = 960;
                _ListForm.Height = 600;
                _ListForm.Text = "選擇貨品";
                _ListForm.AddButton("選擇", "edit", Keys.F2, true, (sender2, e2) =>
                {
                    _Result = _Grid.GetDataRow();
                    if (_Result != null) _ListForm.DialogResult = DialogResult.OK;
                }, null, true, "");
                _ListForm.AddButton("關閉", "cancel", Keys.F12, true, (sender2, e2) => _ListForm.Close(), null, true, "");
                _ListForm.RefreshButton();
                _ListForm.AddContent(_Grid, false);
                _ListForm.AddSearch(_Search);
                // Closing by any other means discards the row, so null is returned.
                if (_ListForm.ShowDialog() != DialogResult.OK) _Result = null;
            }
            return _Result;
        }

        public static void OnAdd(object sender, ButtonClickArgs e)
        {
            // A null row opens an empty editor for a new product.
            grid _Grid = e.ContentControl as grid;
            if (_Grid != null && ShowEditForm(null)) _Grid.ReloadData();
        }

        public static void OnEdit(object sender, ButtonClickArgs e)
        {
            grid _Grid = e.ContentControl as grid;
            if (_Grid != null && _Grid.GetDataRow() != null && ShowEditForm(_Grid.GetDataRow())) _Grid.ReloadData();
        }

        /// <summary>
        /// A product that has been sold or charged is not deleted.
        /// </summary>
        public static void OnDelete(object sender, ButtonClickArgs e)
        {
            grid _Grid = e.ContentControl as grid;
            if (_Grid == null || _Grid.GetDataRow() == null) return;
            // DeleteRecord gets the table, the id and two count queries with a {0} slot, on
            // CustomerProduct and FlatExpense; the grid reloads only when it returns true.
            long _AutoID = Convert.ToInt64(_Grid.GetDataRow()["_auto_id"]);
            if (Common.DeleteRecord("Product", _AutoID,
                "select count(*) from CustomerProduct where cpro_pro_auto_id = {0}",
                "select count(*) from FlatExpense where exp_pro_auto_id = {0}"))
            {
                _Grid.ReloadData();
            }
        }

        public static void OnEnabled(object sender, ButtonClickArgs e)
        {
            grid _Grid = e.ContentControl as grid;
            if (_Grid == null || _Grid.GetDataRow() == null) return;
            DataRow _Row = _Grid.GetDataRow();
            // A missing pro_enabled counts as 1 and becomes 0; any value other than 1 becomes 1.
            int _Enabled = Convert.ToInt32(memdb.main.GetValue(_Row, "pro_enabled", 1)) == 1 ? 0 : 1;
            if (ParamQuery.Execute("update [Product] set pro_enabled = @0 where _auto_id = @1", _Enabled, Convert.ToInt64(_Row["_auto_id"])))
                _Grid.ReloadData();
        }

        public static bool ShowEditForm(DataRow pDataRow)
        {
            ProductEdit _Edit = new ProductEdit();
            if (pDataRow != null) _Edit.LoadData(pDataRow);
            using (editform _EditForm = new editform())
            {
                _EditForm.ButtonPanelDockStyle = DockStyle.Bottom;
                _EditForm.Text = "貨品資料";
                _EditForm.AddButton("說明", "help", Keys.F1, true, null, null, true, "");
                // Save runs OnSaveData with this control as e.ContentControl. Only that handler
                // sets OK, so closing without saving makes this method return false.
                _EditForm.AddButton("儲存", "save", Keys.F4, false, OnSaveData, null, true, "");
                _EditForm.AddButton("關閉", "cancel", Keys.F12, false, (sender2, e2) => _EditForm.Close(), null, true, "");
                _EditForm.RefreshButton();
                _EditForm.AddContent(_Edit, true);
                return _EditForm.ShowDialog() == DialogResult.OK;
            }
        }

        public static void OnSaveData(object sender, ButtonClickArgs e)
        {
            ProductEdit _Edit = e.ContentControl as ProductEdit;
            if (_Edit != null && _Edit.IsValid())
            {
                long _NewAutoID = -1;
                // The new id is not used here; success alone sets DialogResult.OK.
                if (_Edit.SaveData(ref _NewAutoID)) e.MainForm.DialogResult = DialogResult.OK;
            }
        }
        #endregion
    }
}
