namespace rental.Master
{
    partial class CourseSearchPanel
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CourseSearchPanel));
            this.aCourseCode = new System.Windows.Forms.TextBox();
            this.label8 = new System.Windows.Forms.Label();
            this.label18 = new System.Windows.Forms.Label();
            this.aCourseName = new System.Windows.Forms.TextBox();
            this.aSearch = new memdb.controls.button();
            this.label22 = new System.Windows.Forms.Label();
            this.aCoachName = new System.Windows.Forms.TextBox();
            this.aCoachCode = new System.Windows.Forms.TextBox();
            this.label10 = new System.Windows.Forms.Label();
            this.aCoachTel = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.aDateRange = new rental.General.DateRangeSearch();
            this.label2 = new System.Windows.Forms.Label();
            this.aCustomDateTime = new System.Windows.Forms.ComboBox();
            this.SuspendLayout();
            // 
            // aCourseCode
            // 
            this.aCourseCode.Location = new System.Drawing.Point(99, 12);
            this.aCourseCode.MaxLength = 50;
            this.aCourseCode.Name = "aCourseCode";
            this.aCourseCode.Size = new System.Drawing.Size(138, 28);
            this.aCourseCode.TabIndex = 0;
            this.aCourseCode.KeyDown += new System.Windows.Forms.KeyEventHandler(this.OnKeyDown);
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(16, 16);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(77, 20);
            this.label8.TabIndex = 96;
            this.label8.Text = "課程編號:";
            // 
            // label18
            // 
            this.label18.AutoSize = true;
            this.label18.Location = new System.Drawing.Point(247, 16);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(77, 20);
            this.label18.TabIndex = 95;
            this.label18.Text = "課程名稱:";
            // 
            // aCourseName
            // 
            this.aCourseName.Location = new System.Drawing.Point(330, 12);
            this.aCourseName.MaxLength = 50;
            this.aCourseName.Name = "aCourseName";
            this.aCourseName.Size = new System.Drawing.Size(138, 28);
            this.aCourseName.TabIndex = 1;
            this.aCourseName.KeyDown += new System.Windows.Forms.KeyEventHandler(this.OnKeyDown);
            // 
            // aSearch
            // 
            this.aSearch.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("aSearch.BackgroundImage")));
            this.aSearch.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.aSearch.Caption = "尋找";
            this.aSearch.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.aSearch.Font = new System.Drawing.Font("Microsoft JhengHei UI", 12F);
            this.aSearch.Image = global::rental.Properties.Resources.query;
            this.aSearch.Key = null;
            this.aSearch.Location = new System.Drawing.Point(715, 11);
            this.aSearch.Name = "aSearch";
            this.aSearch.ShortcutKey = System.Windows.Forms.Keys.None;
            this.aSearch.Size = new System.Drawing.Size(93, 30);
            this.aSearch.TabIndex = 7;
            this.aSearch.TabStop = false;
            this.aSearch.Text = "尋找";
            this.aSearch.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.aSearch.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.aSearch.UseVisualStyleBackColor = false;
            this.aSearch.WidthCount = 1;
            this.aSearch.Click += new System.EventHandler(this.aSearch_Click);
            // 
            // label22
            // 
            this.label22.AutoSize = true;
            this.label22.Location = new System.Drawing.Point(247, 51);
            this.label22.Name = "label22";
            this.label22.Size = new System.Drawing.Size(77, 20);
            this.label22.TabIndex = 94;
            this.label22.Text = "導師名稱:";
            // 
            // aCoachName
            // 
            this.aCoachName.Location = new System.Drawing.Point(330, 47);
            this.aCoachName.MaxLength = 50;
            this.aCoachName.Name = "aCoachName";
            this.aCoachName.Size = new System.Drawing.Size(138, 28);
            this.aCoachName.TabIndex = 4;
            this.aCoachName.KeyDown += new System.Windows.Forms.KeyEventHandler(this.OnKeyDown);
            // 
            // aCoachCode
            // 
            this.aCoachCode.Location = new System.Drawing.Point(99, 47);
            this.aCoachCode.MaxLength = 50;
            this.aCoachCode.Name = "aCoachCode";
            this.aCoachCode.Size = new System.Drawing.Size(138, 28);
            this.aCoachCode.TabIndex = 3;
            this.aCoachCode.KeyDown += new System.Windows.Forms.KeyEventHandler(this.OnKeyDown);
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(16, 51);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(77, 20);
            this.label10.TabIndex = 97;
            this.label10.Text = "導師編號:";
            // 
            // aCoachTel
            // 
            this.aCoachTel.Location = new System.Drawing.Point(557, 47);
            this.aCoachTel.MaxLength = 50;
            this.aCoachTel.Name = "aCoachTel";
            this.aCoachTel.Size = new System.Drawing.Size(138, 28);
            this.aCoachTel.TabIndex = 5;
            this.aCoachTel.KeyDown += new System.Windows.Forms.KeyEventHandler(this.OnKeyDown);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(474, 51);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(77, 20);
            this.label1.TabIndex = 99;
            this.label1.Text = "導師電話:";
            // 
            // aDateRange
            // 
            this.aDateRange.Font = new System.Drawing.Font("Microsoft JhengHei UI", 12F);
            this.aDateRange.Location = new System.Drawing.Point(11, 79);
            this.aDateRange.Margin = new System.Windows.Forms.Padding(5);
            this.aDateRange.Month = -1;
            this.aDateRange.Name = "aDateRange";
            this.aDateRange.Size = new System.Drawing.Size(736, 39);
            this.aDateRange.TabIndex = 6;
            this.aDateRange.Year = -1;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(474, 16);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(77, 20);
            this.label2.TabIndex = 101;
            this.label2.Text = "自訂時間:";
            // 
            // aCustomDateTime
            // 
            this.aCustomDateTime.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.aCustomDateTime.FormattingEnabled = true;
            this.aCustomDateTime.IntegralHeight = false;
            this.aCustomDateTime.Location = new System.Drawing.Point(557, 12);
            this.aCustomDateTime.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.aCustomDateTime.MaxDropDownItems = 10;
            this.aCustomDateTime.Name = "aCustomDateTime";
            this.aCustomDateTime.Size = new System.Drawing.Size(138, 28);
            this.aCustomDateTime.TabIndex = 2;
            // 
            // CourseSearchPanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(10F, 20F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.aCustomDateTime);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.aDateRange);
            this.Controls.Add(this.aCoachTel);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.aSearch);
            this.Controls.Add(this.label10);
            this.Controls.Add(this.aCoachCode);
            this.Controls.Add(this.aCourseCode);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.label18);
            this.Controls.Add(this.aCourseName);
            this.Controls.Add(this.aCoachName);
            this.Controls.Add(this.label22);
            this.Font = new System.Drawing.Font("Microsoft JhengHei UI", 12F);
            this.Margin = new System.Windows.Forms.Padding(5);
            this.Name = "CourseSearchPanel";
            this.Size = new System.Drawing.Size(851, 127);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private memdb.controls.button aSearch;
        private System.Windows.Forms.TextBox aCourseCode;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.TextBox aCourseName;
        private System.Windows.Forms.Label label22;
        private System.Windows.Forms.TextBox aCoachName;
        private System.Windows.Forms.TextBox aCoachCode;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.TextBox aCoachTel;
        private System.Windows.Forms.Label label1;
        private rental.General.DateRangeSearch aDateRange;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ComboBox aCustomDateTime;
    }
}
