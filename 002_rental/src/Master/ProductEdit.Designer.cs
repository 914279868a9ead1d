namespace rental.Master
{
    partial class ProductEdit
    {
        /// <summary>
        /// 設計工具所需的變數。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清除任何使用中的資源。
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 元件設計工具產生的程式碼

        /// <summary>
        /// 此為設計工具支援所需的方法 - 請勿使用程式碼編輯器
        /// 修改這個方法的內容。
        /// </summary>
        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.aCode = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.aBarCode = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.aName = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.aType = new System.Windows.Forms.ComboBox();
            this.label5 = new System.Windows.Forms.Label();
            this.aPrice1 = new memdb.controls.numberinput();
            this.label6 = new System.Windows.Forms.Label();
            this.aPrice2 = new memdb.controls.numberinput();
            this.label7 = new System.Windows.Forms.Label();
            this.aPrice3 = new memdb.controls.numberinput();
            this.label8 = new System.Windows.Forms.Label();
            this.aPrice4 = new memdb.controls.numberinput();
            this.aIsCoupon = new System.Windows.Forms.CheckBox();
            this.label9 = new System.Windows.Forms.Label();
            this.aCouponCount = new memdb.controls.numberinput();
            this.label10 = new System.Windows.Forms.Label();
            this.aCouponDays = new memdb.controls.numberinput();
            this.label11 = new System.Windows.Forms.Label();
            this.aRemark = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(21, 16);
            this.label1.Name = "label1";
            this.label1.Text = "編號:";
            // 
            // aCode
            // 
            this.aCode.MaxLength = 50;
            this.aCode.Location = new System.Drawing.Point(100, 13);
            this.aCode.Name = "aCode";
            this.aCode.Size = new System.Drawing.Size(150, 28);
            this.aCode.TabIndex = 0;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(270, 16);
            this.label2.Name = "label2";
            this.label2.Text = "條碼:";
            // 
            // aBarCode
            // 
            this.aBarCode.MaxLength = 255;
            this.aBarCode.Location = new System.Drawing.Point(330, 13);
            this.aBarCode.Name = "aBarCode";
            this.aBarCode.Size = new System.Drawing.Size(180, 28);
            this.aBarCode.TabIndex = 1;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(21, 51);
            this.label3.Name = "label3";
            this.label3.Text = "名稱:";
            // 
            // aName
            // 
            this.aName.MaxLength = 255;
            this.aName.Location = new System.Drawing.Point(100, 48);
            this.aName.Name = "aName";
            this.aName.Size = new System.Drawing.Size(410, 28);
            this.aName.TabIndex = 2;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(21, 86);
            this.label4.Name = "label4";
            this.label4.Text = "類別:";
            // 
            // aType
            // 
            this.aType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.aType.Location = new System.Drawing.Point(100, 83);
            this.aType.Name = "aType";
            this.aType.Size = new System.Drawing.Size(150, 28);
            this.aType.TabIndex = 3;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(21, 121);
            this.label5.Name = "label5";
            this.label5.Text = "價格 1:";
            // 
            // aPrice1
            // 
            this.aPrice1.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.aPrice1.Location = new System.Drawing.Point(100, 118);
            this.aPrice1.Name = "aPrice1";
            this.aPrice1.Size = new System.Drawing.Size(120, 28);
            this.aPrice1.TabIndex = 4;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(271, 121);
            this.label6.Name = "label6";
            this.label6.Text = "價格 2:";
            // 
            // aPrice2
            // 
            this.aPrice2.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.aPrice2.Location = new System.Drawing.Point(350, 118);
            this.aPrice2.Name = "aPrice2";
            this.aPrice2.Size = new System.Drawing.Size(120, 28);
            this.aPrice2.TabIndex = 5;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(21, 156);
            this.label7.Name = "label7";
            this.label7.Text = "價格 3:";
            // 
            // aPrice3
            // 
            this.aPrice3.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.aPrice3.Location = new System.Drawing.Point(100, 153);
            this.aPrice3.Name = "aPrice3";
            this.aPrice3.Size = new System.Drawing.Size(120, 28);
            this.aPrice3.TabIndex = 6;
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(271, 156);
            this.label8.Name = "label8";
            this.label8.Text = "價格 4:";
            // 
            // aPrice4
            // 
            this.aPrice4.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.aPrice4.Location = new System.Drawing.Point(350, 153);
            this.aPrice4.Name = "aPrice4";
            this.aPrice4.Size = new System.Drawing.Size(120, 28);
            this.aPrice4.TabIndex = 7;
            // 
            // aIsCoupon
            // 
            this.aIsCoupon.AutoSize = true;
            this.aIsCoupon.Location = new System.Drawing.Point(21, 191);
            this.aIsCoupon.Name = "aIsCoupon";
            this.aIsCoupon.TabIndex = 8;
            this.aIsCoupon.Text = "套票";
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(100, 191);
            this.label9.Name = "label9";
            this.label9.Text = "堂數:";
            // 
            // aCouponCount
            // 
            this.aCouponCount.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.aCouponCount.Location = new System.Drawing.Point(160, 188);
            this.aCouponCount.Name = "aCouponCount";
            this.aCouponCount.Size = new System.Drawing.Size(80, 28);
            this.aCouponCount.TabIndex = 9;
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(271, 191);
            this.label10.Name = "label10";
            this.label10.Text = "有效日數:";
            // 
            // aCouponDays
            // 
            this.aCouponDays.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.aCouponDays.Location = new System.Drawing.Point(360, 188);
            this.aCouponDays.Name = "aCouponDays";
            this.aCouponDays.Size = new System.Drawing.Size(80, 28);
            this.aCouponDays.TabIndex = 10;
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(21, 226);
            this.label11.Name = "label11";
            this.label11.Text = "備註:";
            // 
            // aRemark
            // 
            this.aRemark.Multiline = true;
            this.aRemark.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.aRemark.Location = new System.Drawing.Point(100, 223);
            this.aRemark.Name = "aRemark";
            this.aRemark.Size = new System.Drawing.Size(410, 80);
            this.aRemark.TabIndex = 11;
            // 
            // ProductEdit
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(10F, 20F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.label1);
            this.Controls.Add(this.aCode);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.aBarCode);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.aName);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.aType);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.aPrice1);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.aPrice2);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.aPrice3);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.aPrice4);
            this.Controls.Add(this.aIsCoupon);
            this.Controls.Add(this.label9);
            this.Controls.Add(this.aCouponCount);
            this.Controls.Add(this.label10);
            this.Controls.Add(this.aCouponDays);
            this.Controls.Add(this.label11);
            this.Controls.Add(this.aRemark);
            this.Font = new System.Drawing.Font("Microsoft JhengHei UI", 12F);
            this.Margin = new System.Windows.Forms.Padding(5);
            this.Name = "ProductEdit";
            this.Size = new System.Drawing.Size(530, 320);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox aCode;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox aBarCode;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox aName;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.ComboBox aType;
        private System.Windows.Forms.Label label5;
        private memdb.controls.numberinput aPrice1;
        private System.Windows.Forms.Label label6;
        private memdb.controls.numberinput aPrice2;
        private System.Windows.Forms.Label label7;
        private memdb.controls.numberinput aPrice3;
        private System.Windows.Forms.Label label8;
        private memdb.controls.numberinput aPrice4;
        private System.Windows.Forms.CheckBox aIsCoupon;
        private System.Windows.Forms.Label label9;
        private memdb.controls.numberinput aCouponCount;
        private System.Windows.Forms.Label label10;
        private memdb.controls.numberinput aCouponDays;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.TextBox aRemark;
    }
}
