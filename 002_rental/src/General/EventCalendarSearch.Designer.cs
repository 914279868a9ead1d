namespace rental.General
{
    partial class EventCalendarSearch
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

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

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.aPrevious = new memdb.controls.button();
            this.aDate = new System.Windows.Forms.Label();
            this.aNext = new memdb.controls.button();
            this.aCurrent = new memdb.controls.button();
            this.SuspendLayout();
            // 
            // aPrevious
            // 
            this.aPrevious.Location = new System.Drawing.Point(6, 5);
            this.aPrevious.Name = "aPrevious";
            this.aPrevious.Size = new System.Drawing.Size(50, 33);
            this.aPrevious.TabIndex = 0;
            this.aPrevious.Caption = "<";
            this.aPrevious.Click += new System.EventHandler(this.aPrevious_Click);
            // 
            // aDate
            // 
            this.aDate.Font = new System.Drawing.Font("Microsoft JhengHei UI", 14F, System.Drawing.FontStyle.Bold);
            this.aDate.Location = new System.Drawing.Point(60, 5);
            this.aDate.Name = "aDate";
            this.aDate.Size = new System.Drawing.Size(180, 33);
            this.aDate.TabIndex = 1;
            this.aDate.Text = "-";
            this.aDate.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // aNext
            // 
            this.aNext.Location = new System.Drawing.Point(244, 5);
            this.aNext.Name = "aNext";
            this.aNext.Size = new System.Drawing.Size(50, 33);
            this.aNext.TabIndex = 2;
            this.aNext.Caption = ">";
            this.aNext.Click += new System.EventHandler(this.aNext_Click);
            // 
            // aCurrent
            // 
            this.aCurrent.Location = new System.Drawing.Point(310, 5);
            this.aCurrent.Name = "aCurrent";
            this.aCurrent.Size = new System.Drawing.Size(200, 33);
            this.aCurrent.TabIndex = 3;
            this.aCurrent.Caption = "[今天]";
            this.aCurrent.Click += new System.EventHandler(this.aCurrent_Click);
            // 
            // EventCalendarSearch
            // 
            this.Controls.Add(this.aPrevious);
            this.Controls.Add(this.aDate);
            this.Controls.Add(this.aNext);
            this.Controls.Add(this.aCurrent);
            this.AutoScaleDimensions = new System.Drawing.SizeF(10F, 20F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Font = new System.Drawing.Font("Microsoft JhengHei UI", 12F);
            this.Margin = new System.Windows.Forms.Padding(5);
            this.Name = "EventCalendarSearch";
            this.Size = new System.Drawing.Size(1000, 43);
            this.ResumeLayout(false);
        }

        #endregion

        private memdb.controls.button aPrevious;
        private System.Windows.Forms.Label aDate;
        private memdb.controls.button aNext;
        private memdb.controls.button aCurrent;
    }
}
