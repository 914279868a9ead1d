using System;
using System.Windows.Forms;

namespace rental.Master
{
    /// <summary>
    /// Editor of one car rent contract row (FlatCarContract and its renter); FlatEdit copies the
    /// values to and from the contract grid.
    /// </summary>
    public partial class FlatCarContractEdit : UserControl
    {
        public FlatCarContractEdit()
        {
            InitializeComponent();
        }

        public string RentName { get { return aRentName.Text; } set { aRentName.Text = value; } }
        public string Tel { get { return aTel.Text; } set { aTel.Text = value; } }
        public string Fax { get { return aFax.Text; } set { aFax.Text = value; } }
        public string Email { get { return aEmail.Text; } set { aEmail.Text = value; } }
        public string Address { get { return aAddress.Text; } set { aAddress.Text = value; } }
        public string Remark { get { return aRemark.Text; } set { aRemark.Text = value; } }
        public string Driver { get { return aDriver.Text; } set { aDriver.Text = value; } }
        public string SubDriver1 { get { return aSubDriver1.Text; } set { aSubDriver1.Text = value; } }
        public string SubDriver2 { get { return aSubDriver2.Text; } set { aSubDriver2.Text = value; } }
        public DateTime StartDate { get { return aStartDate.Value; } set { aStartDate.Value = value; } }
        public DateTime EndDate { get { return aEndDate.Value; } set { aEndDate.Value = value; } }

        /// <summary>
        /// Empties the texts; a new contract runs from today for one year.
        /// </summary>
        public void Clear()
        {
            RentName = Tel = Fax = Email = Address = Remark = Driver = SubDriver1 = SubDriver2 = "";
            StartDate = DateTime.Today;
            EndDate = DateTime.Today.AddYears(1).AddDays(-1);
        }
    }
}
