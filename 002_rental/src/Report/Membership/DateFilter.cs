/*
 * A search bar control with text boxes for customer code, name, phone and coach name, plus a date
 * range that a checkbox turns on or off. Reports call Init, read the properties for a first load,
 * and subscribe to OnSearch. Clicking the search button, or pressing Enter in any text box, raises
 * OnSearch and then empties the text boxes. The Hide methods and SetCaption move the panels and
 * the button so the visible parts stay side by side.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using rental.Master;
using Microsoft.VisualBasic;

namespace rental.Report.Membership
{
    public class DateFilter : System.Windows.Forms.UserControl
    {
        private memdb.controls.button aSearch;
        private rental.Master.DateRangeControl aDate;
        private System.Windows.Forms.TextBox aCustomerTel;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox aCustomerName;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox aCoachName;
        private System.Windows.Forms.Label aCoachCaption;
        private System.Windows.Forms.TextBox aCustomerCode;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.CheckBox aUseDate;
        private System.Windows.Forms.Panel aCustomerPanel;
        private System.Windows.Forms.Panel aDatePanel;

        /// <summary>
        /// It starts as an empty delegate, so raising it with no subscribers does not hit a null.
        /// </summary>
        public event EventHandler OnSearch = delegate { };
        private System.ComponentModel.IContainer components = null;

        public DateFilter()
        {
            InitializeComponent();

            // Brings the range's read-only state in line with the checkbox, which the designer
            // sets to checked.
            RefreshDateEnabled();
        }

        /// <summary>
        /// Sets the range from the first to the last day of the month, using the database's date
        /// rather than the local clock. The last day is the start plus one month minus one day, so
        /// the 1st to the 30th for a 30-day month.
        /// </summary>
        public void Init()
        {
            var _Now = Common.DBController.GetSystemDateTime().Date;
            aDate.StartDate = new DateTime(_Now.Year, _Now.Month, 1);
            aDate.EndDate = aDate.StartDate.AddMonths(1).AddDays(-1);
        }

        public bool UseDateCheckBoxEnabled
        {
            get { return aUseDate.Enabled; }
            set { aUseDate.Enabled = value; }
        }

        /// <summary>
        /// The date panel moves into the space the hidden panel leaves, and the button is placed 10
        /// pixels to its right.
        /// </summary>
        public void HideCustomerPanel()
        {
            aCustomerPanel.Visible = false;
            aDatePanel.Left = aCustomerPanel.Left;
            this.aSearch.Left = aDatePanel.Right + 10;
        }

        public void HideCoach()
        {
            aCoachCaption.Visible = false;
            aCoachName.Visible = false;
        }

        /// <summary>
        /// The search button takes the hidden date panel's left position.
        /// </summary>
        public void HideDateRange()
        {
            aDatePanel.Visible = false;
            this.aSearch.Left = aDatePanel.Left;
        }

        /// <summary>
        /// Only the text boxes are emptied; the dates and the checkbox keep their values.
        /// </summary>
        public void Clear()
        {
            this.aCustomerCode.Text = "";
            this.aCustomerName.Text = "";
            this.aCustomerTel.Text = "";
            this.aCoachName.Text = "";
        }

        public string CustomerCode
        {
            get { return this.aCustomerCode.Text; }
            set { this.aCustomerCode.Text = value; }
        }

        public string CustomerName
        {
            get { return this.aCustomerName.Text; }
            set { this.aCustomerName.Text = value; }
        }

        public string CustomerTel
        {
            get { return this.aCustomerTel.Text; }
            set { this.aCustomerTel.Text = value; }
        }

        public string CoachName
        {
            get { return this.aCoachName.Text; }
            set { this.aCoachName.Text = value; }
        }

        public bool UseDate
        {
            get { return aUseDate.Checked; }
            set { aUseDate.Checked = value; }
        }

        public DateTime StartDate
        {
            get { return aDate.StartDate; }
            // The setter drops the time of day. The getter returns whatever the range control
            // holds.
            set { aDate.StartDate = value.Date; }
        }

        public DateTime EndDate
        {
            get { return aDate.EndDate; }
            set { aDate.EndDate = value.Date; }
        }

        /// <summary>
        /// Handlers run before Clear, so they read the typed criteria. The next search starts blank
        /// unless the user types again.
        /// </summary>
        private void aSearch_Click(object sender, EventArgs e)
        {
            OnSearch(this, new EventArgs());
            Clear();
        }

        /// <summary>
        /// Wired to the KeyDown event of all four text boxes. PerformClick sends Enter down the
        /// same path as a button click.
        /// </summary>
        private void OnKeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                this.aSearch.PerformClick();
            }
        }

        private void aUseDate_CheckedChanged(object sender, EventArgs e)
        {
            RefreshDateEnabled();
        }

        /// <summary>
        /// Unchecking the box makes the range read-only; checking it makes the range editable
        /// again.
        /// </summary>
        public void RefreshDateEnabled()
        {
            this.aDate.Readonly = !aUseDate.Checked;
        }

        /// <summary>
        /// Clicking the range's caption toggles the checkbox only while it is enabled. The toggle
        /// fires CheckedChanged, which calls RefreshDateEnabled.
        /// </summary>
        private void aDate_CaptionClicked(object sender, EventArgs e)
        {
            if (UseDateCheckBoxEnabled) aUseDate.Checked = !aUseDate.Checked;
        }

        /// <summary>
        /// The new caption can change the range control's width. The panel is resized to 5 pixels
        /// past its right edge, and the button is moved 5 pixels past the panel.
        /// </summary>
        public void SetCaption(string pCaption)
        {
            aDate.SetCaption(pCaption);
            this.aDatePanel.Width = aDate.Right + 5;
            this.aSearch.Left = this.aDatePanel.Right + 5;
        }



        /// <summary>
        /// Releases the components container only on an explicit dispose, then lets the base class
        /// release the child controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DateFilter));
            this.aSearch = new memdb.controls.button();
            this.aCustomerTel = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.aCustomerName = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.aCoachName = new System.Windows.Forms.TextBox();
            this.aCoachCaption = new System.Windows.Forms.Label();
            this.aCustomerCode = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.aUseDate = new System.Windows.Forms.CheckBox();
            this.aCustomerPanel = new System.Windows.Forms.Panel();
            this.aDatePanel = new System.Windows.Forms.Panel();
            this.aDate = new rental.Master.DateRangeControl();
            this.aCustomerPanel.SuspendLayout();
            this.aDatePanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // aSearch
            // 
            this.aSearch.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("aSearch.BackgroundImage")));
            this.aSearch.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.aSearch.Caption = "尋找";
            this.aSearch.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.aSearch.Font = new System.Drawing.Font("Microsoft JhengHei UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.aSearch.Image = rental.Properties.Resources.query;
            this.aSearch.Key = null;
            this.aSearch.Location = new System.Drawing.Point(866, 6);
            this.aSearch.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.aSearch.Name = "aSearch";
            this.aSearch.ShortcutKey = System.Windows.Forms.Keys.None;
            this.aSearch.Size = new System.Drawing.Size(83, 31);
            this.aSearch.TabIndex = 2;
            this.aSearch.Text = "尋找";
            this.aSearch.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.aSearch.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.aSearch.UseVisualStyleBackColor = false;
            this.aSearch.WidthCount = 1;
            this.aSearch.Click += new System.EventHandler(this.aSearch_Click);
            // 
            // aCustomerTel
            // 
            this.aCustomerTel.Font = new System.Drawing.Font("Microsoft JhengHei UI", 12F);
            this.aCustomerTel.Location = new System.Drawing.Point(86, 39);
            this.aCustomerTel.Name = "aCustomerTel";
            this.aCustomerTel.Size = new System.Drawing.Size(132, 28);
            this.aCustomerTel.TabIndex = 2;
            this.aCustomerTel.KeyDown += new System.Windows.Forms.KeyEventHandler(this.OnKeyDown);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("Microsoft JhengHei UI", 12F);
            this.label3.Location = new System.Drawing.Point(3, 43);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(77, 20);
            this.label3.TabIndex = 66;
            this.label3.Text = "會員電話:";
            // 
            // aCustomerName
            // 
            this.aCustomerName.Font = new System.Drawing.Font("Microsoft JhengHei UI", 12F);
            this.aCustomerName.Location = new System.Drawing.Point(310, 4);
            this.aCustomerName.Name = "aCustomerName";
            this.aCustomerName.Size = new System.Drawing.Size(132, 28);
            this.aCustomerName.TabIndex = 1;
            this.aCustomerName.KeyDown += new System.Windows.Forms.KeyEventHandler(this.OnKeyDown);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new System.Drawing.Font("Microsoft JhengHei UI", 12F);
            this.label4.Location = new System.Drawing.Point(227, 8);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(77, 20);
            this.label4.TabIndex = 67;
            this.label4.Text = "會員名稱:";
            // 
            // aCoachName
            // 
            this.aCoachName.Font = new System.Drawing.Font("Microsoft JhengHei UI", 12F);
            this.aCoachName.Location = new System.Drawing.Point(310, 39);
            this.aCoachName.Name = "aCoachName";
            this.aCoachName.Size = new System.Drawing.Size(132, 28);
            this.aCoachName.TabIndex = 3;
            this.aCoachName.KeyDown += new System.Windows.Forms.KeyEventHandler(this.OnKeyDown);
            // 
            // aCoachCaption
            // 
            this.aCoachCaption.AutoSize = true;
            this.aCoachCaption.Font = new System.Drawing.Font("Microsoft JhengHei UI", 12F);
            this.aCoachCaption.Location = new System.Drawing.Point(227, 43);
            this.aCoachCaption.Name = "aCoachCaption";
            this.aCoachCaption.Size = new System.Drawing.Size(77, 20);
            this.aCoachCaption.TabIndex = 68;
            this.aCoachCaption.Text = "導師名稱:";
            // 
            // aCustomerCode
            // 
            this.aCustomerCode.Font = new System.Drawing.Font("Microsoft JhengHei UI", 12F);
            this.aCustomerCode.Location = new System.Drawing.Point(86, 4);
            this.aCustomerCode.Name = "aCustomerCode";
            this.aCustomerCode.Size = new System.Drawing.Size(132, 28);
            this.aCustomerCode.TabIndex = 0;
            this.aCustomerCode.KeyDown += new System.Windows.Forms.KeyEventHandler(this.OnKeyDown);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Microsoft JhengHei UI", 12F);
            this.label2.Location = new System.Drawing.Point(3, 8);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(77, 20);
            this.label2.TabIndex = 65;
            this.label2.Text = "會員編號:";
            // 
            // aUseDate
            // 
            this.aUseDate.AutoSize = true;
            this.aUseDate.Checked = true;
            this.aUseDate.CheckState = System.Windows.Forms.CheckState.Checked;
            this.aUseDate.Location = new System.Drawing.Point(7, 11);
            this.aUseDate.Name = "aUseDate";
            this.aUseDate.Size = new System.Drawing.Size(15, 14);
            this.aUseDate.TabIndex = 4;
            this.aUseDate.UseVisualStyleBackColor = true;
            this.aUseDate.CheckedChanged += new System.EventHandler(this.aUseDate_CheckedChanged);
            // 
            // aCustomerPanel
            // 
            this.aCustomerPanel.Controls.Add(this.label2);
            this.aCustomerPanel.Controls.Add(this.aCustomerCode);
            this.aCustomerPanel.Controls.Add(this.aCustomerTel);
            this.aCustomerPanel.Controls.Add(this.aCoachCaption);
            this.aCustomerPanel.Controls.Add(this.label3);
            this.aCustomerPanel.Controls.Add(this.aCoachName);
            this.aCustomerPanel.Controls.Add(this.aCustomerName);
            this.aCustomerPanel.Controls.Add(this.label4);
            this.aCustomerPanel.Location = new System.Drawing.Point(4, 5);
            this.aCustomerPanel.Name = "aCustomerPanel";
            this.aCustomerPanel.Size = new System.Drawing.Size(449, 73);
            this.aCustomerPanel.TabIndex = 0;
            // 
            // aDatePanel
            // 
            this.aDatePanel.Controls.Add(this.aUseDate);
            this.aDatePanel.Controls.Add(this.aDate);
            this.aDatePanel.Location = new System.Drawing.Point(453, 5);
            this.aDatePanel.Name = "aDatePanel";
            this.aDatePanel.Size = new System.Drawing.Size(407, 72);
            this.aDatePanel.TabIndex = 1;
            // 
            // aDate
            // 
            this.aDate.EndDate = new System.DateTime(2018, 3, 28, 9, 29, 59, 425);
            this.aDate.Font = new System.Drawing.Font("Microsoft JhengHei UI", 12F);
            this.aDate.Location = new System.Drawing.Point(17, -2);
            this.aDate.Margin = new System.Windows.Forms.Padding(5);
            this.aDate.Name = "aDate";
            this.aDate.Readonly = false;
            this.aDate.Size = new System.Drawing.Size(388, 43);
            this.aDate.StartDate = new System.DateTime(2018, 3, 28, 9, 29, 59, 431);
            this.aDate.TabIndex = 0;
            this.aDate.CaptionClicked += new System.EventHandler(this.aDate_CaptionClicked);
            // 
            // DateFilter
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(10F, 20F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.aDatePanel);
            this.Controls.Add(this.aCustomerPanel);
            this.Controls.Add(this.aSearch);
            this.Font = new System.Drawing.Font("Microsoft JhengHei UI", 12F);
            this.Margin = new System.Windows.Forms.Padding(5);
            this.Name = "DateFilter";
            this.Size = new System.Drawing.Size(974, 80);
            this.aCustomerPanel.ResumeLayout(false);
            this.aCustomerPanel.PerformLayout();
            this.aDatePanel.ResumeLayout(false);
            this.aDatePanel.PerformLayout();
            this.ResumeLayout(false);

        }


}
}
