using System;
using System.Data;
using System.Windows.Forms;
using memdb.controls;

namespace rental.Master
{
    /// <summary>
    /// Editor of one FlatContact row (contact, department, phones, fax, email, address).
    /// </summary>
    public partial class ContactDetailEdit : UserControl
    {
        public ContactDetailEdit()
        {
            InitializeComponent();
            aDepartment.ValueMember = "_auto_id";
            aDepartment.DisplayMember = "lst_name";
            aDepartment.DataSource = rental.Master.DB.ParamQuery.Fill("select _auto_id, lst_name from [Listings] where lst_type = @0 order by lst_index, lst_name", (int)ListingType.Deparment);
        }

        /// <summary>
        /// Shows the row in a dialog and writes the input back into it on save; returns true
        /// then. Nothing is written to the database here. pResult is left as passed in.
        /// </summary>
        public static bool ShowEditForm(DataRow pRow, string pCaption, string pCustomerName, string pCompany, ref long pResult)
        {
            bool _Result = false;
            ContactDetailEdit _Edit = new ContactDetailEdit();
            _Edit.aCustomerName.Text = string.IsNullOrEmpty(pCompany) ? pCustomerName : pCustomerName + " / " + pCompany;
            using (editform _Form = new editform())
            {
                _Form.Text = pCaption;
                _Form.ButtonPanelDockStyle = DockStyle.Bottom;
                _Form.AddButton("儲存", "save", Keys.F4, false, (s, e) => { _Form.DialogResult = DialogResult.OK; }, null);
                _Form.AddButton("關閉", "cancel", Keys.F12, false, (s, e) => { _Form.DialogResult = DialogResult.Cancel; }, null);
                _Form.RefreshButton();
                _Form.AddContent(_Edit);
                // The row is shown once the form has bound the department list.
                _Form.Shown += (s, e) =>
                {
                    _Edit.aContact.Text = pRow["flc_contact"].ToString();
                    _Edit.aDepartment.SelectedValue = Convert.ToInt64(memdb.main.GetValue(pRow, "flc_depart_auto_id", -1L));
                    _Edit.aTel1.Text = pRow["flc_tel1"].ToString();
                    _Edit.aTel2.Text = pRow["flc_tel2"].ToString();
                    _Edit.aFax.Text = pRow["flc_fax"].ToString();
                    _Edit.aEmail.Text = pRow["flc_email"].ToString();
                    _Edit.aAddress.Text = pRow["flc_address"].ToString();
                };
                if (_Form.ShowDialog() == DialogResult.OK)
                {
                    pRow["flc_contact"] = _Edit.aContact.Text;
                    pRow["flc_depart_auto_id"] = Common.GetComboID(_Edit.aDepartment, -1);
                    pRow["lst_name"] = _Edit.aDepartment.Text;
                    pRow["flc_tel1"] = _Edit.aTel1.Text;
                    pRow["flc_tel2"] = _Edit.aTel2.Text;
                    pRow["flc_fax"] = _Edit.aFax.Text;
                    pRow["flc_email"] = _Edit.aEmail.Text;
                    pRow["flc_address"] = _Edit.aAddress.Text;
                    _Result = true;
                }
            }
            return _Result;
        }
    }
}
