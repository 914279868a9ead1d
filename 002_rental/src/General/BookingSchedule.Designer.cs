namespace rental.General
{
    partial class BookingSchedule
    {
        private System.ComponentModel.IContainer components = null;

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
            this.aTopPanel = new System.Windows.Forms.Panel();
            this.aDatePrevious = new memdb.controls.button();
            this.aDate = new System.Windows.Forms.DateTimePicker();
            this.aDateNext = new memdb.controls.button();
            this.aDateCaption = new System.Windows.Forms.Label();
            this.aCoachPrevious = new memdb.controls.button();
            this.aCoachNext = new memdb.controls.button();
            this.aGrid = new System.Windows.Forms.DataGridView();
            this.aTopPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // aTopPanel
            // 
            this.aTopPanel.Controls.Add(this.aCoachNext);
            this.aTopPanel.Controls.Add(this.aCoachPrevious);
            this.aTopPanel.Controls.Add(this.aDateCaption);
            this.aTopPanel.Controls.Add(this.aDateNext);
            this.aTopPanel.Controls.Add(this.aDate);
            this.aTopPanel.Controls.Add(this.aDatePrevious);
            this.aTopPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.aTopPanel.Location = new System.Drawing.Point(0, 0);
            this.aTopPanel.Name = "aTopPanel";
            this.aTopPanel.Size = new System.Drawing.Size(640, 44);
            this.aTopPanel.TabIndex = 0;
            // 
            // aDatePrevious
            // 
            this.aDatePrevious.Caption = "<";
            this.aDatePrevious.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.aDatePrevious.Key = null;
            this.aDatePrevious.Location = new System.Drawing.Point(3, 4);
            this.aDatePrevious.Name = "aDatePrevious";
            this.aDatePrevious.ShortcutKey = System.Windows.Forms.Keys.None;
            this.aDatePrevious.Size = new System.Drawing.Size(40, 34);
            this.aDatePrevious.TabIndex = 0;
            this.aDatePrevious.TabStop = false;
            this.aDatePrevious.Text = "<";
            this.aDatePrevious.UseVisualStyleBackColor = false;
            this.aDatePrevious.WidthCount = 1;
            this.aDatePrevious.Click += new System.EventHandler(this.aDatePrevious_Click);
            // 
            // aDate
            // 
            this.aDate.CustomFormat = "yyyy/MM/dd";
            this.aDate.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.aDate.Location = new System.Drawing.Point(46, 7);
            this.aDate.Name = "aDate";
            this.aDate.Size = new System.Drawing.Size(140, 28);
            this.aDate.TabIndex = 1;
            this.aDate.ValueChanged += new System.EventHandler(this.aDate_ValueChanged);
            // 
            // aDateNext
            // 
            this.aDateNext.Caption = ">";
            this.aDateNext.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.aDateNext.Key = null;
            this.aDateNext.Location = new System.Drawing.Point(189, 4);
            this.aDateNext.Name = "aDateNext";
            this.aDateNext.ShortcutKey = System.Windows.Forms.Keys.None;
            this.aDateNext.Size = new System.Drawing.Size(40, 34);
            this.aDateNext.TabIndex = 2;
            this.aDateNext.TabStop = false;
            this.aDateNext.Text = ">";
            this.aDateNext.UseVisualStyleBackColor = false;
            this.aDateNext.WidthCount = 1;
            this.aDateNext.Click += new System.EventHandler(this.aDateNext_Click);
            // 
            // aDateCaption
            // 
            this.aDateCaption.AutoSize = true;
            this.aDateCaption.Location = new System.Drawing.Point(235, 11);
            this.aDateCaption.Name = "aDateCaption";
            this.aDateCaption.TabIndex = 5;
            this.aDateCaption.Text = "-";
            // 
            // aCoachPrevious
            // 
            this.aCoachPrevious.Caption = "< 導師";
            this.aCoachPrevious.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.aCoachPrevious.Key = null;
            this.aCoachPrevious.Location = new System.Drawing.Point(330, 4);
            this.aCoachPrevious.Name = "aCoachPrevious";
            this.aCoachPrevious.ShortcutKey = System.Windows.Forms.Keys.None;
            this.aCoachPrevious.Size = new System.Drawing.Size(90, 34);
            this.aCoachPrevious.TabIndex = 3;
            this.aCoachPrevious.TabStop = false;
            this.aCoachPrevious.Text = "< 導師";
            this.aCoachPrevious.UseVisualStyleBackColor = false;
            this.aCoachPrevious.WidthCount = 1;
            this.aCoachPrevious.Click += new System.EventHandler(this.aCoachPrevious_Click);
            // 
            // aCoachNext
            // 
            this.aCoachNext.Caption = "導師 >";
            this.aCoachNext.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.aCoachNext.Key = null;
            this.aCoachNext.Location = new System.Drawing.Point(425, 4);
            this.aCoachNext.Name = "aCoachNext";
            this.aCoachNext.ShortcutKey = System.Windows.Forms.Keys.None;
            this.aCoachNext.Size = new System.Drawing.Size(90, 34);
            this.aCoachNext.TabIndex = 4;
            this.aCoachNext.TabStop = false;
            this.aCoachNext.Text = "導師 >";
            this.aCoachNext.UseVisualStyleBackColor = false;
            this.aCoachNext.WidthCount = 1;
            this.aCoachNext.Click += new System.EventHandler(this.aCoachNext_Click);
            // 
            // aGrid
            // 
            this.aGrid.AllowUserToAddRows = false;
            this.aGrid.AllowUserToDeleteRows = false;
            this.aGrid.AllowUserToResizeRows = false;
            this.aGrid.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.aGrid.BackgroundColor = System.Drawing.Color.White;
            this.aGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.aGrid.Location = new System.Drawing.Point(0, 44);
            this.aGrid.Name = "aGrid";
            this.aGrid.ReadOnly = true;
            this.aGrid.RowHeadersWidth = 80;
            this.aGrid.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
            this.aGrid.Size = new System.Drawing.Size(640, 396);
            this.aGrid.TabIndex = 1;
            this.aGrid.CellMouseUp += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.aGrid_CellMouseUp);
            this.aGrid.KeyUp += new System.Windows.Forms.KeyEventHandler(this.aGrid_KeyUp);
            // 
            // BookingSchedule
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(10F, 20F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.aGrid);
            this.Controls.Add(this.aTopPanel);
            this.Font = new System.Drawing.Font("Microsoft JhengHei UI", 12F);
            this.Margin = new System.Windows.Forms.Padding(5);
            this.Name = "BookingSchedule";
            this.Size = new System.Drawing.Size(640, 440);
            this.aTopPanel.ResumeLayout(false);
            this.aTopPanel.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Panel aTopPanel;
        private memdb.controls.button aDatePrevious;
        private System.Windows.Forms.DateTimePicker aDate;
        private memdb.controls.button aDateNext;
        private System.Windows.Forms.Label aDateCaption;
        private memdb.controls.button aCoachPrevious;
        private memdb.controls.button aCoachNext;
        private System.Windows.Forms.DataGridView aGrid;
    }
}
