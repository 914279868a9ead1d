using System;
using System.Windows.Forms;

namespace rental.FloorPlan
{
    /// <summary>
    /// One row of the rent panel: a caption with a rent and a deposit input. AutoID is the key the
    /// row's prices are kept under; OnValueChange is raised when either input changes.
    /// </summary>
    public partial class KeyNumberInput : UserControl
    {
        public event EventHandler OnValueChange = delegate { };

        public KeyNumberInput()
        {
            InitializeComponent();
        }

        public long AutoID { get; set; } = -1;

        public string Caption
        {
            get { return aCaption.Text; }
            set { aCaption.Text = value; }
        }

        public decimal Price
        {
            get { return aPrice.GetValue(); }
            set { aPrice.Text = value.ToString("0.####"); }
        }

        public decimal Deposit
        {
            get { return aDeposit.GetValue(); }
            set { aDeposit.Text = value.ToString("0.####"); }
        }

        private void OnInputTextChanged(object sender, EventArgs e)
        {
            OnValueChange(this, EventArgs.Empty);
        }
    }
}
