namespace rental.Master
{
    partial class MembershipEdit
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
            this.label1 = new System.Windows.Forms.Label();
            this.aName = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.aPrice = new memdb.controls.numberinput();
            this.label3 = new System.Windows.Forms.Label();
            this.aPriceLevel = new System.Windows.Forms.ComboBox();
            this.label4 = new System.Windows.Forms.Label();
            this.aDays = new memdb.controls.numberinput();
            this.label5 = new System.Windows.Forms.Label();
            this.aWeeks = new memdb.controls.numberinput();
            this.label6 = new System.Windows.Forms.Label();
            this.aMonths = new memdb.controls.numberinput();
            this.label7 = new System.Windows.Forms.Label();
            this.aYears = new memdb.controls.numberinput();
            this.label8 = new System.Windows.Forms.Label();
            this.aDescription = new System.Windows.Forms.TextBox();
            this.label9 = new System.Windows.Forms.Label();
            this.aRemark = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(20, 19);
            this.label1.Name = "label1";
            this.label1.TabIndex = 52;
            this.label1.Text = "名稱:";
            // 
            // aName
            // 
            this.aName.Location = new System.Drawing.Point(130, 16);
            this.aName.Name = "aName";
            this.aName.Size = new System.Drawing.Size(300, 28);
            this.aName.TabIndex = 0;
            this.aName.MaxLength = 255;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(20, 59);
            this.label2.Name = "label2";
            this.label2.TabIndex = 53;
            this.label2.Text = "價錢:";
            // 
            // aPrice
            // 
            this.aPrice.Location = new System.Drawing.Point(130, 56);
            this.aPrice.Name = "aPrice";
            this.aPrice.Size = new System.Drawing.Size(120, 28);
            this.aPrice.TabIndex = 1;
            this.aPrice.AllowDecimal = true;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(20, 99);
            this.label3.Name = "label3";
            this.label3.TabIndex = 54;
            this.label3.Text = "價格等級:";
            // 
            // aPriceLevel
            // 
            this.aPriceLevel.Location = new System.Drawing.Point(130, 96);
            this.aPriceLevel.Name = "aPriceLevel";
            this.aPriceLevel.Size = new System.Drawing.Size(120, 28);
            this.aPriceLevel.TabIndex = 2;
            this.aPriceLevel.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(20, 139);
            this.label4.Name = "label4";
            this.label4.TabIndex = 55;
            this.label4.Text = "日數:";
            // 
            // aDays
            // 
            this.aDays.Location = new System.Drawing.Point(130, 136);
            this.aDays.Name = "aDays";
            this.aDays.Size = new System.Drawing.Size(80, 28);
            this.aDays.TabIndex = 3;
            this.aDays.AllowDecimal = false;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(20, 179);
            this.label5.Name = "label5";
            this.label5.TabIndex = 56;
            this.label5.Text = "週數:";
            // 
            // aWeeks
            // 
            this.aWeeks.Location = new System.Drawing.Point(130, 176);
            this.aWeeks.Name = "aWeeks";
            this.aWeeks.Size = new System.Drawing.Size(80, 28);
            this.aWeeks.TabIndex = 4;
            this.aWeeks.AllowDecimal = false;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(20, 219);
            this.label6.Name = "label6";
            this.label6.TabIndex = 57;
            this.label6.Text = "月數:";
            // 
            // aMonths
            // 
            this.aMonths.Location = new System.Drawing.Point(130, 216);
            this.aMonths.Name = "aMonths";
            this.aMonths.Size = new System.Drawing.Size(80, 28);
            this.aMonths.TabIndex = 5;
            this.aMonths.AllowDecimal = false;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(20, 259);
            this.label7.Name = "label7";
            this.label7.TabIndex = 58;
            this.label7.Text = "年數:";
            // 
            // aYears
            // 
            this.aYears.Location = new System.Drawing.Point(130, 256);
            this.aYears.Name = "aYears";
            this.aYears.Size = new System.Drawing.Size(80, 28);
            this.aYears.TabIndex = 6;
            this.aYears.AllowDecimal = false;
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(20, 299);
            this.label8.Name = "label8";
            this.label8.TabIndex = 59;
            this.label8.Text = "描述:";
            // 
            // aDescription
            // 
            this.aDescription.Location = new System.Drawing.Point(130, 296);
            this.aDescription.Name = "aDescription";
            this.aDescription.Size = new System.Drawing.Size(300, 60);
            this.aDescription.TabIndex = 7;
            this.aDescription.Multiline = true;
            this.aDescription.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(20, 369);
            this.label9.Name = "label9";
            this.label9.TabIndex = 60;
            this.label9.Text = "備註:";
            // 
            // aRemark
            // 
            this.aRemark.Location = new System.Drawing.Point(130, 366);
            this.aRemark.Name = "aRemark";
            this.aRemark.Size = new System.Drawing.Size(300, 60);
            this.aRemark.TabIndex = 8;
            this.aRemark.Multiline = true;
            this.aRemark.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            // 
            // MembershipEdit
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(10F, 20F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.label1);
            this.Controls.Add(this.aName);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.aPrice);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.aPriceLevel);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.aDays);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.aWeeks);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.aMonths);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.aYears);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.aDescription);
            this.Controls.Add(this.label9);
            this.Controls.Add(this.aRemark);
            this.Font = new System.Drawing.Font("Microsoft JhengHei UI", 12F);
            this.Margin = new System.Windows.Forms.Padding(5, 5, 5, 5);
            this.Name = "MembershipEdit";
            this.Size = new System.Drawing.Size(460, 450);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox aName;
        private System.Windows.Forms.Label label2;
        private memdb.controls.numberinput aPrice;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.ComboBox aPriceLevel;
        private System.Windows.Forms.Label label4;
        private memdb.controls.numberinput aDays;
        private System.Windows.Forms.Label label5;
        private memdb.controls.numberinput aWeeks;
        private System.Windows.Forms.Label label6;
        private memdb.controls.numberinput aMonths;
        private System.Windows.Forms.Label label7;
        private memdb.controls.numberinput aYears;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.TextBox aDescription;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.TextBox aRemark;
    }
}
