namespace rental.Master
{
    partial class FlatCarContractEdit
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
            this.label1 = new System.Windows.Forms.Label();
            this.aRentName = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.aTel = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.aFax = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.aEmail = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.aStartDate = new System.Windows.Forms.DateTimePicker();
            this.label6 = new System.Windows.Forms.Label();
            this.aEndDate = new System.Windows.Forms.DateTimePicker();
            this.label7 = new System.Windows.Forms.Label();
            this.aDriver = new System.Windows.Forms.TextBox();
            this.label8 = new System.Windows.Forms.Label();
            this.aSubDriver1 = new System.Windows.Forms.TextBox();
            this.label9 = new System.Windows.Forms.Label();
            this.aSubDriver2 = new System.Windows.Forms.TextBox();
            this.label10 = new System.Windows.Forms.Label();
            this.aAddress = new System.Windows.Forms.TextBox();
            this.label11 = new System.Windows.Forms.Label();
            this.aRemark = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(8, 12);
            this.label1.Name = "label1";
            this.label1.TabIndex = 0;
            this.label1.Text = "租客名稱:";
            // 
            // aRentName
            // 
            this.aRentName.Location = new System.Drawing.Point(118, 8);
            this.aRentName.Name = "aRentName";
            this.aRentName.Size = new System.Drawing.Size(220, 28);
            this.aRentName.TabIndex = 1;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(8, 46);
            this.label2.Name = "label2";
            this.label2.TabIndex = 2;
            this.label2.Text = "電話:";
            // 
            // aTel
            // 
            this.aTel.Location = new System.Drawing.Point(118, 42);
            this.aTel.Name = "aTel";
            this.aTel.Size = new System.Drawing.Size(220, 28);
            this.aTel.TabIndex = 3;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(8, 80);
            this.label3.Name = "label3";
            this.label3.TabIndex = 4;
            this.label3.Text = "傳真:";
            // 
            // aFax
            // 
            this.aFax.Location = new System.Drawing.Point(118, 76);
            this.aFax.Name = "aFax";
            this.aFax.Size = new System.Drawing.Size(220, 28);
            this.aFax.TabIndex = 5;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(8, 114);
            this.label4.Name = "label4";
            this.label4.TabIndex = 6;
            this.label4.Text = "電郵:";
            // 
            // aEmail
            // 
            this.aEmail.Location = new System.Drawing.Point(118, 110);
            this.aEmail.Name = "aEmail";
            this.aEmail.Size = new System.Drawing.Size(220, 28);
            this.aEmail.TabIndex = 7;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(8, 148);
            this.label5.Name = "label5";
            this.label5.TabIndex = 8;
            this.label5.Text = "開始日期:";
            // 
            // aStartDate
            // 
            this.aStartDate.CustomFormat = "yyyy/MM/dd";
            this.aStartDate.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.aStartDate.Location = new System.Drawing.Point(118, 144);
            this.aStartDate.Name = "aStartDate";
            this.aStartDate.Size = new System.Drawing.Size(220, 28);
            this.aStartDate.TabIndex = 9;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(8, 182);
            this.label6.Name = "label6";
            this.label6.TabIndex = 10;
            this.label6.Text = "結束日期:";
            // 
            // aEndDate
            // 
            this.aEndDate.CustomFormat = "yyyy/MM/dd";
            this.aEndDate.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.aEndDate.Location = new System.Drawing.Point(118, 178);
            this.aEndDate.Name = "aEndDate";
            this.aEndDate.Size = new System.Drawing.Size(220, 28);
            this.aEndDate.TabIndex = 11;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(348, 12);
            this.label7.Name = "label7";
            this.label7.TabIndex = 12;
            this.label7.Text = "司機:";
            // 
            // aDriver
            // 
            this.aDriver.Location = new System.Drawing.Point(458, 8);
            this.aDriver.Name = "aDriver";
            this.aDriver.Size = new System.Drawing.Size(220, 28);
            this.aDriver.TabIndex = 13;
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(348, 46);
            this.label8.Name = "label8";
            this.label8.TabIndex = 14;
            this.label8.Text = "副司機 1:";
            // 
            // aSubDriver1
            // 
            this.aSubDriver1.Location = new System.Drawing.Point(458, 42);
            this.aSubDriver1.Name = "aSubDriver1";
            this.aSubDriver1.Size = new System.Drawing.Size(220, 28);
            this.aSubDriver1.TabIndex = 15;
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(348, 80);
            this.label9.Name = "label9";
            this.label9.TabIndex = 16;
            this.label9.Text = "副司機 2:";
            // 
            // aSubDriver2
            // 
            this.aSubDriver2.Location = new System.Drawing.Point(458, 76);
            this.aSubDriver2.Name = "aSubDriver2";
            this.aSubDriver2.Size = new System.Drawing.Size(220, 28);
            this.aSubDriver2.TabIndex = 17;
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(348, 114);
            this.label10.Name = "label10";
            this.label10.TabIndex = 18;
            this.label10.Text = "地址:";
            // 
            // aAddress
            // 
            this.aAddress.Location = new System.Drawing.Point(458, 110);
            this.aAddress.Name = "aAddress";
            this.aAddress.Size = new System.Drawing.Size(220, 62);
            this.aAddress.TabIndex = 19;
            this.aAddress.Multiline = true;
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(348, 182);
            this.label11.Name = "label11";
            this.label11.TabIndex = 20;
            this.label11.Text = "備註:";
            // 
            // aRemark
            // 
            this.aRemark.Location = new System.Drawing.Point(458, 178);
            this.aRemark.Name = "aRemark";
            this.aRemark.Size = new System.Drawing.Size(220, 62);
            this.aRemark.TabIndex = 21;
            this.aRemark.Multiline = true;
            // 
            // FlatCarContractEdit
            // 
            this.Controls.Add(this.label1);
            this.Controls.Add(this.aRentName);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.aTel);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.aFax);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.aEmail);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.aStartDate);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.aEndDate);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.aDriver);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.aSubDriver1);
            this.Controls.Add(this.label9);
            this.Controls.Add(this.aSubDriver2);
            this.Controls.Add(this.label10);
            this.Controls.Add(this.aAddress);
            this.Controls.Add(this.label11);
            this.Controls.Add(this.aRemark);
            this.AutoScaleDimensions = new System.Drawing.SizeF(10F, 20F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Font = new System.Drawing.Font("Microsoft JhengHei UI", 12F);
            this.Margin = new System.Windows.Forms.Padding(5);
            this.Name = "FlatCarContractEdit";
            this.Size = new System.Drawing.Size(690, 250);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox aRentName;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox aTel;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox aFax;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox aEmail;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.DateTimePicker aStartDate;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.DateTimePicker aEndDate;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.TextBox aDriver;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.TextBox aSubDriver1;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.TextBox aSubDriver2;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.TextBox aAddress;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.TextBox aRemark;
    }
}
