/*
 * Numeric TextBox that keeps its text parseable as a decimal. Right-aligned with IME disabled, it
 * pads failed parses back to "0" or to empty when AllowEmpty is set, rounds to whole numbers when
 * AllowDecimal is false, and toggles the sign on '-'. GetValue and SetValue read and write the
 * text through Decimal.TryParse with NumberStyles.Any in the current culture.
 */
#region USING

using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Globalization;

#endregion

namespace memdb.controls
{
    public class numberinput : TextBox
    {
        #region VAR

        private string _Text = "0";
        private IContainer components = null;

        #endregion

        public numberinput()
        {
            InitializeComponent();
            this.AllowDecimal = true;
            this.AllowEmpty = false;

            this.TextAlign = HorizontalAlignment.Right;
            this.ImeMode = ImeMode.Disable;
            // Runs from base.OnTextChanged, so it sees the text before the override's parse
            // fallback below.
            this.TextChanged += (sender, e) =>
            {
                if (!this.AllowDecimal)
                {
                    if (this.AllowEmpty &&
                        string.IsNullOrEmpty(this.Text))
                        return;

                    // Math.Round rounds half to even: "12.6" becomes "13", "12.5" becomes "12",
                    // and unparseable text becomes "0".
                    this.Text = Math.Round(GetValue(), 0).ToString();
                }
            };
        }

        public bool AllowDecimal { set; get; }
        public bool AllowEmpty { set; get; }

        /// <summary>
        /// Returns 0 when the text does not parse, including when it is empty.
        /// </summary>
        public decimal GetValue()
        {
            decimal dValue = 0;
            if (Decimal.TryParse(Text, System.Globalization.NumberStyles.Any, null, out dValue))
            {
            }

            return dValue;
        }

        public void SetValue(string pValue, string pFormat)
        {
            decimal dValue = 0;
            if (Decimal.TryParse(pValue, System.Globalization.NumberStyles.Any, null, out dValue))
            {
            }
            // A value that does not parse is formatted as 0, so SetValue("abc", "N2") shows "0.00"
            // in a culture using '.' as the decimal point.
            this.Text = dValue.ToString(pFormat);
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
        }

        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            if (e.KeyChar == '-')
            {
                // Marking the key handled keeps '-' from being typed; instead the sign is toggled,
                // so "12" becomes "-12" and "-12" becomes "12".
                e.Handled = true;
                if (this.Text.IndexOf("-") >= 0)
                    this.Text = this.Text.Replace("-", "");
                else
                    this.Text = "-" + this.Text.Replace("-", "");
            }
            else base.OnKeyPress(e);
        }

        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);

            decimal d = 0;
            string s = this.Text.Trim();

            //숫자 체크를 실패할 경우
            if (!Decimal.TryParse(s, System.Globalization.NumberStyles.Any, null, out d))
            {
                // Blank or whitespace-only text stays empty only when AllowEmpty is set; any other
                // text that fails to parse is reset to "0", which triggers another TextChanged
                // that then parses.
                if (this.AllowEmpty)
                {
                    if (string.IsNullOrEmpty(s)) base.Text = "";
                    else base.Text = "0";
                }
                else
                {
                    base.Text = "0";
                }
            }
        }

        #region Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion
    }
}
