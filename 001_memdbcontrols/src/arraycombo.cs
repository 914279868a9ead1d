#region USING

using System;
using System.Data;
using System.Windows.Forms;

#endregion

namespace memdb.controls
{
    /// <summary>
    /// ComboBox over a list of Display/Value items; bind it with DisplayMember "Display" and
    /// ValueMember "Value".
    /// </summary>
    public class arraycombo : ComboBox
    {
        private DataTable _Items = new DataTable();

        public arraycombo()
        {
            _Items.Columns.Add("Display", typeof(string));
            _Items.Columns.Add("Value", typeof(object));
        }

        /// <summary>
        /// Empties the list; pRefresh binds the emptied list at once.
        /// </summary>
        public void ClearValue(bool pRefresh)
        {
            _Items.Rows.Clear();
            if (pRefresh) RefreshDataSource();
        }

        /// <summary>
        /// Adds one item for each value of the enum, shown as pCaption gives it.
        /// </summary>
        public void AddEnum<T>(Func<T, string> pCaption)
        {
            foreach (T _Value in Enum.GetValues(typeof(T)))
            {
                _Items.Rows.Add(pCaption(_Value), _Value);
            }
        }

        /// <summary>
        /// Binds the list; the first item is selected.
        /// </summary>
        public void RefreshDataSource()
        {
            string _Display = this.DisplayMember;
            string _Value = this.ValueMember;
            this.DataSource = null;
            this.DataSource = _Items;
            this.DisplayMember = _Display;
            this.ValueMember = _Value;
        }

        /// <summary>
        /// The selected item's value, or pDefault when nothing is selected.
        /// </summary>
        public object GetSelectedValue(object pDefault)
        {
            if (this.SelectedIndex < 0) return pDefault;
            return ((DataRowView)this.SelectedItem)["Value"];
        }
    }
}
