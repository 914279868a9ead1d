/*
 * Provides one payment row: a pick from a bound list, or a fixed read-only name when the list is
 * disabled, plus a whole-number amount, a remark, and search and delete buttons. Clicks and edits
 * on the child controls are re-raised as this control's own events with the control as sender.
 * List, amount and remark changes are muted while Loading is true. RefreshLocation recomputes the
 * horizontal layout after any change to size, list width, button visibility or list enabled state.
 */
using System;
using System.Data;
using System.Windows.Forms;

namespace rental.General
{
    public partial class PaymentItemControl : UserControl
    {
        public PaymentItemControl()
        {
            InitializeComponent();
        }

        #region Event

        /// <summary>
        /// Each event starts with an empty handler, so raising it with no subscribers needs no null
        /// check.
        /// </summary>
        public event EventHandler SearchClick = delegate { };

        public event EventHandler DeleteClick = delegate { };

        public event EventHandler AmountChanged = delegate { };

        public event EventHandler RemarkChanged = delegate { };

        public event EventHandler ListChanged = delegate { };

        #endregion Event

        /// <summary>
        /// While true, the change handlers below swallow child edits; InitList sets it only around
        /// binding, and callers may set it to fill the row silently.
        /// </summary>
        public bool Loading = false;

        #region Public Function

        /// <summary>
        /// Loading is raised during binding because setting DataSource and the members selects an
        /// item and would otherwise raise ListChanged.
        /// </summary>
        public void InitList(DataView pDataView, string pDisplayField, string pValueField)
        {
            this.Loading = true;
            aList.DataSource = pDataView;
            aList.DisplayMember = pDisplayField;
            aList.ValueMember = pValueField;
            this.Loading = false;
        }
        #endregion Public Function

        #region Public Property

        public decimal ListAutoID
        {
            get { return Common.GetComboID(aList, -1L); }
            // The list's ids are longs (the getter reads them as long), so the value is set as one.
            set { aList.SelectedValue = Convert.ToInt64(value); }
        }
        public decimal Amount
        {
            get { return aAmount.GetValue(); }
            set { aAmount.SetValue(value.ToString(), "n0"); }
        }
        public string Remark
        {
            get { return aRemark.Text; }
            set { aRemark.Text = value; }
        }

        public int ListWidth
        {
            get {return aList.Width;}
            set { 
                aList.Width = value;
                aListValue.Width = value;
                RefreshLocation();
            }
        }

        private bool _SearchVisible = true;
        public bool SearchVisible
        {
            get {return _SearchVisible;}
            set { 
                _SearchVisible = value;
                aSearch.Visible = _SearchVisible;
                aDelete.Visible = _SearchVisible;
                RefreshLocation();
            }
        }

        public bool ListEnabled
        {
            get { return aList.Enabled; }
            set
            {
                aList.Enabled = value;
                // The read-only box sits at the same spot as the list, so disabling the list shows
                // the name given to SetCustomListInfo in its place.
                aListValue.Visible = !value;
                RefreshLocation();
            }
        }

        /// <summary>
        /// Only a boxed long in the Tag counts, so after Clear or before SetCustomListInfo the
        /// default is returned.
        /// </summary>
        public long GetCustomListAutoID(long pDefault = -1)
        {
            long lr = pDefault;

            if (aListValue.Tag is long)
            {
                lr = (long)aListValue.Tag;
            }

            return lr;
        }

        public void SetCustomListInfo(long pAutoID, string pListName)
        {
            aListValue.Text = pListName;
            aListValue.Tag = pAutoID;
        }
        #endregion Public Property

        #region Private Function

        /// <summary>
        /// With pClearMethod true the visible chooser is also reset: the list goes to its first
        /// entry, or the custom name is blanked. Setting Amount and Remark here raises
        /// AmountChanged and RemarkChanged unless Loading is set.
        /// </summary>
        public void Clear(bool pClearMethod = false)
        {
            if (pClearMethod)
            {
                if (ListEnabled == true)
                {
                    aList.SelectedIndex = 0;
                }
                else
                {
                    aListValue.Text = "";
                }
            }

            aList.Tag = null;
            aListValue.Tag = null;
            Amount = 0;
            Remark = "";
        }

        private void aSearch_Click(object sender, EventArgs e)
        {
            SearchClick(this, new EventArgs());
        }
        #endregion Private Function

        /// <summary>
        /// Each box starts 10 pixels after the previous one, and the remark fills the remaining
        /// width. With the designer sizes, list right 130 gives amount left 140, amount right 213
        /// gives remark left 223, and search left 351 gives a remark width of 351 - 223 - 10 = 118.
        /// </summary>
        public void RefreshLocation()
        {
            aAmount.Left = this.aList.Right + 10;
            aRemark.Left = this.aAmount.Right + 10;
            aListValue.Width = aList.Width;

            if (_SearchVisible == true)
            {
                aRemark.Width = this.aSearch.Left - this.aRemark.Left - 10;
            }
            else
            {
                // With the buttons hidden the remark stretches to where the delete button's right
                // edge lies.
                aRemark.Width = this.aDelete.Right - this.aRemark.Left;
            }
        }

        private void aList_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.Loading == true) return;
            this.ListChanged(this, new EventArgs());
        }

        private void aAmount_TextChanged(object sender, EventArgs e)
        {
            if (this.Loading == true) return;
            this.AmountChanged(this, new EventArgs());
        }

        private void aRemark_TextChanged(object sender, EventArgs e)
        {
            if (this.Loading == true) return;
            this.RemarkChanged(this, new EventArgs());
        }

        private void PaymentItemControl_SizeChanged(object sender, EventArgs e)
        {
            RefreshLocation();
        }

        private void aDelete_Click(object sender, EventArgs e)
        {
            this.DeleteClick(this, new EventArgs());
        }         
    }
}
