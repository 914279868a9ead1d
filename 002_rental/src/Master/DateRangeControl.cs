/*
 * Lays out a caption label, a start date picker, a dash and an end date picker in one row inside a
 * user control. SetCaption changes the caption and then RefreshLayout moves each child to sit 3
 * pixels after the one before, resizing the control to match. Caption clicks reach hosts through
 * CaptionClicked.
 */
using System;
using System.Windows.Forms;

namespace rental.Master
{
    /// <summary>
    /// A clickable caption and two date pickers, "from - to". The control's width follows its
    /// caption, so hosts read Right after SetCaption to place what comes next.
    /// </summary>
    public class DateRangeControl : UserControl
    {
        private Label aCaption;
        private DateTimePicker aStartDate;
        private Label label1;
        private DateTimePicker aEndDate;

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Starts with an empty handler, so raising the event needs no null check when no host
        /// subscribes.
        /// </summary>
        public event EventHandler CaptionClicked = delegate { };

        public DateRangeControl()
        {
            InitializeComponent();
        }

        public DateTime StartDate
        {
            get { return aStartDate.Value; }
            set { aStartDate.Value = value; }
        }

        public DateTime EndDate
        {
            get { return aEndDate.Value; }
            set { aEndDate.Value = value; }
        }

        /// <summary>
        /// Read-only only locks the two pickers; the caption stays clickable.
        /// </summary>
        public bool Readonly
        {
            // Only the start picker is read, since the setter always changes both pickers
            // together.
            get { return !aStartDate.Enabled; }
            set
            {
                aStartDate.Enabled = !value;
                aEndDate.Enabled = !value;
            }
        }

        public void SetCaption(string pCaption)
        {
            aCaption.Text = pCaption;
            RefreshLayout();
        }

        /// <summary>
        /// The caption auto-sizes, so its Right moves with the text; for example, a caption ending
        /// at 49 puts the start picker at 52, and it ends at 192.
        /// </summary>
        private void RefreshLayout()
        {
            aStartDate.Left = aCaption.Right + 3;
            label1.Left = aStartDate.Right + 3;
            aEndDate.Left = label1.Right + 3;
            this.Width = aEndDate.Right + 3;
        }

        private void aCaption_Click(object sender, EventArgs e)
        {
            CaptionClicked(this, e);
        }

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
            this.aCaption = new System.Windows.Forms.Label();
            this.aStartDate = new System.Windows.Forms.DateTimePicker();
            this.label1 = new System.Windows.Forms.Label();
            this.aEndDate = new System.Windows.Forms.DateTimePicker();
            this.SuspendLayout();
            // 
            // aCaption
            // 
            this.aCaption.AutoSize = true;
            this.aCaption.Cursor = System.Windows.Forms.Cursors.Hand;
            this.aCaption.Location = new System.Drawing.Point(3, 9);
            this.aCaption.Name = "aCaption";
            this.aCaption.TabIndex = 2;
            this.aCaption.Text = "日期:";
            this.aCaption.Click += new System.EventHandler(this.aCaption_Click);
            // 
            // aStartDate
            // 
            this.aStartDate.CustomFormat = "yyyy/MM/dd";
            this.aStartDate.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.aStartDate.Location = new System.Drawing.Point(52, 5);
            this.aStartDate.Name = "aStartDate";
            this.aStartDate.Size = new System.Drawing.Size(140, 28);
            this.aStartDate.TabIndex = 0;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(195, 9);
            this.label1.Name = "label1";
            this.label1.TabIndex = 3;
            this.label1.Text = "-";
            // 
            // aEndDate
            // 
            this.aEndDate.CustomFormat = "yyyy/MM/dd";
            this.aEndDate.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.aEndDate.Location = new System.Drawing.Point(212, 5);
            this.aEndDate.Name = "aEndDate";
            this.aEndDate.Size = new System.Drawing.Size(140, 28);
            this.aEndDate.TabIndex = 1;
            // 
            // DateRangeControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(10F, 20F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.aEndDate);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.aStartDate);
            this.Controls.Add(this.aCaption);
            this.Font = new System.Drawing.Font("Microsoft JhengHei UI", 12F);
            this.Margin = new System.Windows.Forms.Padding(5);
            this.Name = "DateRangeControl";
            this.Size = new System.Drawing.Size(355, 38);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
