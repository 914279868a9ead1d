/*
 * Collects the filters for invoice-type listings in a user control whose rows the caller switches
 * on or off. Most Show/Hide methods set a flag and call RefreshHeight, which shows or hides the
 * row panels and resizes the control. The constructor fills the area, group and source lists with
 * an "all" entry first, and sets the date pickers to the current month. Most filter properties
 * read a field only while its flag is set, and otherwise return an empty string or -1. Clicking
 * search or pressing Enter raises OnSearch, and GetFilterString turns the visible filled fields
 * into one caption line.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using rental.Master.DB;

namespace rental.Master
{
    /// <summary>
    /// Search panel of the invoice, receivable and contract listings and of the invoice reports.
    /// Its rows (customer, contract, flat, car, report, year-month, date) are shown or hidden by
    /// the caller; the panel's height follows the visible rows. Fields are kept after a search, so
    /// every reload re-queries with the current filters.
    /// </summary>
    public partial class InvoiceSearchPanel : UserControl
    {
        /// <summary>
        /// The empty delegate lets aSearch_Click raise the event without a null check, even when no
        /// handler is attached.
        /// </summary>
        public event EventHandler OnSearch = delegate { };

        public InvoiceSearchPanel()
        {
            InitializeComponent();
            // Each list goes through SetList, so a fresh panel starts on "所有" and filters nothing
            // until the user picks an entry.
            SetList(aArea, Common.DBController.Fill("select _auto_id, blg_name as name from [Building] order by blg_name"));
            SetList(aGroup, Common.DBController.Fill("select _auto_id, grp_name as name from [AccountGroup] order by _auto_id"));
            // The listing type is passed as the value of @0, so only contract-source listings are
            // loaded.
            SetList(aSource, ParamQuery.Fill("select _auto_id, lst_name as name from [Listings] where lst_type = @0 order by lst_index, lst_name", (int)ListingType.ContractSource));
            aDate.InitDate();
            // The date defaults take their time from Common.DBController, not from the local
            // clock, and .Date drops the time of day.
            DateTime _Today = Common.DBController.GetSystemDateTime().Date;
            aStartDate.Value = new DateTime(_Today.Year, _Today.Month, 1);
            // This gives the last day of the month: AddMonths(1) moves the 1st to the 1st of the
            // next month, and AddDays(-1) steps back, so a 30-day month ends on the 30th.
            aEndDate.Value = aStartDate.Value.AddMonths(1).AddDays(-1);
            aStartYearMonth.Value = aStartDate.Value;
            aEndYearMonth.Value = aStartDate.Value;
            // Running this once here makes the height match the default rows before any Show/Hide
            // call.
            RefreshHeight();
        }

        /// <summary>
        /// Binds a list whose first entry "所有" has id -1, the value every *AutoID property
        /// returns for "all".
        /// </summary>
        private static void SetList(ComboBox pCombo, DataTable pTable)
        {
            // NewRow takes the schema of the table it is given, so the query must return columns
            // named _auto_id and name.
            DataRow _Row = pTable.NewRow();
            _Row["_auto_id"] = -1L;
            _Row["name"] = "所有";
            // Inserting at index 0 makes "所有" the first entry, which the combo selects by default
            // once it is bound.
            pTable.Rows.InsertAt(_Row, 0);
            pCombo.DataSource = new DataView(pTable);
            pCombo.DisplayMember = "name";
            pCombo.ValueMember = "_auto_id";
        }

        // The rows the caller asked for. Control.Visible reads false until the form is shown, so
        // the filters below test these flags instead.
        private bool _Customer = false, _Contract = false, _Flat = true, _Car = false, _Report = false, _YearMonth = false;
        /// <summary>
        /// By default only the flat row, the invoice code field and the expense group are on. The
        /// other rows appear only when their Show method is called.
        /// </summary>
        private bool _InvoiceCode = true, _Group = true, _DateShown = false;

        /// <summary>
        /// The invoice code and group flags toggle single fields inside a row, so they do not add
        /// to the height. The height is the sum of the shown row panels, but never less than the
        /// search button's bottom plus 5, so the button stays inside the control even when no row
        /// is shown.
        /// </summary>
        private void RefreshHeight()
        {
            aCustomerPanel.Visible = _Customer;
            aContractPanel.Visible = _Contract;
            aFlatPanel.Visible = _Flat;
            aCarPanel.Visible = _Car;
            aReportPanel.Visible = _Report;
            aYearMonthPanel.Visible = _YearMonth;
            aDatePanel.Visible = _DateShown;
            aInvoiceCodeCaption.Visible = aInvoiceCode.Visible = _InvoiceCode;
            aGroupCaption.Visible = aGroup.Visible = _Group;
            // _Shown and _Panels are parallel arrays: a new row must go in at the same index in
            // both.
            bool[] _Shown = { _Customer, _Contract, _Flat, _Car, _Report, _YearMonth, _DateShown };
            Control[] _Panels = { aCustomerPanel, aContractPanel, aFlatPanel, aCarPanel, aReportPanel, aYearMonthPanel, aDatePanel };
            int _Height = 0;
            for (int i = 0; i < _Panels.Length; i++)
            {
                if (_Shown[i]) _Height += _Panels[i].Height;
            }
            // For example, a flat panel of 30 and a date panel of 40 give 70; if aSearch.Bottom is
            // 80, the height becomes 85.
            this.Height = Math.Max(_Height, aSearch.Bottom + 5);
        }

        #region 顯示
        public void HideFlatGroup() { _Flat = false; RefreshHeight(); }
        /// <summary>
        /// Showing the car row also hides the flat row, so the flat filters return their empty
        /// values.
        /// </summary>
        public void ShowCarGroup() { _Flat = false; _Car = true; RefreshHeight(); }
        public void AddAllDate() { _DateShown = true; RefreshHeight(); }
        public void HideReceiptCode() { _InvoiceCode = false; RefreshHeight(); }

        /// <summary>
        /// Shows the member fields; pShowContract also shows the contract's reference and source.
        /// </summary>
        public void ShowCustomerGroup(bool pShowContract)
        {
            _Customer = true;
            // With pShowContract false, the contract row is hidden again even if an earlier call
            // had shown it.
            _Contract = pShowContract;
            RefreshHeight();
        }

        public void ShowReportGroup() { _Report = true; RefreshHeight(); }
        public void ShowReportYearMonthGroup() { _YearMonth = true; RefreshHeight(); }
        /// <summary>
        /// Only the controls change here and no flag does, so the height is not recalculated and
        /// EndYearMonth still reads the hidden picker.
        /// </summary>
        public void HideReportEndYear() { aEndYearMonthCaption.Visible = false; aEndYearMonth.Visible = false; }
        public void HideExpenseGroup() { _Group = false; RefreshHeight(); }
        public void SetDateCaption(string pCaption) { aDateCaption.Text = pCaption; }

        /// <summary>
        /// Of the flat and owner filters only the year-month row's owner stays.
        /// </summary>
        public void ShowOwner2Only()
        {
            _Flat = false;
            _Group = false;
            RefreshHeight();
        }

        public void SetUpOtherList(string pCaption, DataView pList, string pDisplayMember, string pValueMember)
        {
            aOtherCaption.Text = pCaption;
            // DisplayMember and ValueMember are set before DataSource, so the combo binds with the
            // right columns from the start.
            aOther.DisplayMember = pDisplayMember;
            aOther.ValueMember = pValueMember;
            aOther.DataSource = pList;
            aOtherCaption.Visible = true;
            aOther.Visible = true;
        }

        public void LoadOwner(EventType pType)
        {
            // The owner table is loaded once for three combos. The first two get copies because
            // SetList inserts its "所有" row into the table it receives; a shared table would get
            // three such rows.
            DataTable _Table = Common.DBController.Fill("select _auto_id, own_name as name from [Owner] order by own_name");
            SetList(aOwner, _Table.Copy());
            SetList(aOwner2, _Table.Copy());
            SetList(aOwner3, _Table);
        }
        #endregion

        #region 條件
        /// <summary>
        /// While the field is hidden this returns an empty string, so text typed before the row was
        /// hidden is ignored.
        /// </summary>
        public string InvoiceCode { get { return _InvoiceCode ? aInvoiceCode.Text : ""; } }
        public string CustomerCode { get { return _Customer ? aCustomerCode.Text : ""; } }
        public string CustomerName { get { return _Customer ? aCustomerName.Text : ""; } }
        public string CustomerTel { get { return _Customer ? aCustomerTel.Text : ""; } }
        public string CustomerEmail { get { return _Customer ? aCustomerEmail.Text : ""; } }
        public string RefNo { get { return _Contract ? aRefNo.Text : ""; } }
        /// <summary>
        /// -1 is the fallback passed to GetComboID, the same id that SetList gives the "所有" entry.
        /// </summary>
        public long SourceAutoID { get { return _Contract ? Common.GetComboID(aSource, -1) : -1; } }

        public long AreaAutoID { get { return _Flat ? Common.GetComboID(aArea, -1) : -1; } }
        public string Floor { get { return _Flat ? aFloor.Text : ""; } }
        public string Block { get { return _Flat ? aBlock.Text : ""; } }
        public string Number { get { return _Flat ? aNumber.Text : ""; } }
        public string Code { get { return _Flat ? aCode.Text : ""; } }
        public string Contract { get { return _Flat ? aContract.Text : ""; } }
        public long OwnerAutoID { get { return _Flat ? Common.GetComboID(aOwner, -1) : -1; } }

        public string Code3 { get { return _Car ? aCode3.Text : ""; } }
        public long OwnerAutoID3 { get { return _Car ? Common.GetComboID(aOwner3, -1) : -1; } }

        public string InvoiceCode2 { get { return _Report ? aInvoiceCode2.Text : ""; } }
        public string Cheque { get { return _Report ? aCheque.Text : ""; } }
        /// <summary>
        /// StartDate and EndDate are read whatever the flags say; .Date drops any time part.
        /// </summary>
        public DateTime StartDate { get { return aStartDate.Value.Date; } }
        public DateTime EndDate { get { return aEndDate.Value.Date; } }

        /// <summary>
        /// The first day of the chosen month.
        /// </summary>
        public DateTime StartYearMonth { get { return new DateTime(aStartYearMonth.Value.Year, aStartYearMonth.Value.Month, 1); } }
        /// <summary>
        /// Like StartYearMonth, any day the picker holds maps to the 1st of its month.
        /// </summary>
        public DateTime EndYearMonth { get { return new DateTime(aEndYearMonth.Value.Year, aEndYearMonth.Value.Month, 1); } }
        public long GroupAutoID { get { return _Group ? Common.GetComboID(aGroup, -1) : -1; } }
        /// <summary>
        /// No flag is checked here, so this returns the chosen owner whether or not its row is
        /// shown.
        /// </summary>
        public long OwnerAutoID2 { get { return Common.GetComboID(aOwner2, -1); } }

        public int Year { get { return aDate.Year; } }
        public int Month { get { return aDate.Month; } }
        public bool IsUseDateRange { get { return aDate.IsUseDateRange; } }

        /// <summary>
        /// The property is hidden from the designer's property grid because it exposes a child
        /// control rather than a value.
        /// </summary>
        [Browsable(false)]
        public rental.Master.DateRangeControl DateRange { get { return aDate.DateRange; } }

        /// <summary>
        /// The filters in use, for the heading of a printed report.
        /// </summary>
        public string GetFilterString()
        {
            List<string> _List = new List<string>();
            // Each row panel's controls are walked in collection order, and each input is paired
            // with the last Label before it. The output therefore depends on every caption coming
            // ahead of its field.
            foreach (Control _Panel in new Control[] { aCustomerPanel, aContractPanel, aFlatPanel, aCarPanel, aReportPanel, aYearMonthPanel })
            {
                if (!_Panel.Visible) continue;
                Label _Caption = null;
                foreach (Control _Control in _Panel.Controls)
                {
                    if (_Control is Label) { _Caption = (Label)_Control; continue; }
                    // Inputs are skipped when they are hidden or when their caption is hidden or
                    // missing.
                    if (!_Control.Visible || _Caption == null || !_Caption.Visible) continue;
                    string _Text = _Control.Text;
                    // A date picker is formatted with its own CustomFormat, so the text matches
                    // what the picker displays.
                    if (_Control is DateTimePicker) _Text = ((DateTimePicker)_Control).Value.ToString(((DateTimePicker)_Control).CustomFormat);
                    // Blank fields and combos left on "所有" are dropped. For example, caption C
                    // with text T adds "C T".
                    if (!string.IsNullOrEmpty(_Text) && _Text != "所有") _List.Add(_Caption.Text + " " + _Text);
                }
            }
            return string.Join("  ", _List.ToArray());
        }

        public void ClearData()
        {
            // Only text boxes are cleared; combos and date pickers keep their current selection.
            foreach (TextBox _Text in new TextBox[] { aInvoiceCode, aCustomerCode, aCustomerName, aCustomerTel, aCustomerEmail, aRefNo, aFloor, aBlock, aNumber, aCode, aContract, aCode3, aInvoiceCode2, aCheque })
            {
                _Text.Text = "";
            }
        }
        #endregion

        private void aSearch_Click(object sender, EventArgs e)
        {
            OnSearch(this, new EventArgs());
        }

        private void OnKeyDown(object sender, KeyEventArgs e)
        {
            // Enter in any field wired to this handler goes through the same click path as the
            // search button.
            if (e.KeyCode == Keys.Return) aSearch.PerformClick();
        }
    }
}
