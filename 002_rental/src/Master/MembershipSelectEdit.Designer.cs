namespace rental.Master
{
    partial class MembershipSelectEdit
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
            this.aMembership = new System.Windows.Forms.ComboBox();
            this.aDescription = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.aStartDate = new System.Windows.Forms.DateTimePicker();
            this.label3 = new System.Windows.Forms.Label();
            this.aEndDate = new System.Windows.Forms.DateTimePicker();
            this.label4 = new System.Windows.Forms.Label();
            this.aPrice = new memdb.controls.numberinput();
            this.label5 = new System.Windows.Forms.Label();
            this.aRemark = new System.Windows.Forms.TextBox();
            this.aOk = new memdb.controls.button();
            this.aCancel = new memdb.controls.button();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(21, 16);
            this.label1.Name = "label1";
            this.label1.Text = "會籍:";
            // 
            // aMembership
            // 
            this.aMembership.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.aMembership.Location = new System.Drawing.Point(115, 13);
            this.aMembership.Name = "aMembership";
            this.aMembership.Size = new System.Drawing.Size(250, 28);
            this.aMembership.TabIndex = 0;
            this.aMembership.SelectedIndexChanged += new System.EventHandler(this.aMembership_SelectedIndexChanged);
            // 
            // aDescription
            // 
            this.aDescription.AutoSize = true;
            this.aDescription.Location = new System.Drawing.Point(115, 48);
            this.aDescription.Name = "aDescription";
            this.aDescription.Size = new System.Drawing.Size(330, 20);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(21, 81);
            this.label2.Name = "label2";
            this.label2.Text = "開始日期:";
            // 
            // aStartDate
            // 
            this.aStartDate.CustomFormat = "yyyy/MM/dd";
            this.aStartDate.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.aStartDate.Location = new System.Drawing.Point(115, 78);
            this.aStartDate.Name = "aStartDate";
            this.aStartDate.Size = new System.Drawing.Size(150, 28);
            this.aStartDate.TabIndex = 1;
            this.aStartDate.ValueChanged += new System.EventHandler(this.aStartDate_ValueChanged);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(21, 116);
            this.label3.Name = "label3";
            this.label3.Text = "結束日期:";
            // 
            // aEndDate
            // 
            this.aEndDate.CustomFormat = "yyyy/MM/dd";
            this.aEndDate.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.aEndDate.Location = new System.Drawing.Point(115, 113);
            this.aEndDate.Name = "aEndDate";
            this.aEndDate.Size = new System.Drawing.Size(150, 28);
            this.aEndDate.TabIndex = 2;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(21, 151);
            this.label4.Name = "label4";
            this.label4.Text = "價格:";
            // 
            // aPrice
            // 
            this.aPrice.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.aPrice.Location = new System.Drawing.Point(115, 148);
            this.aPrice.Name = "aPrice";
            this.aPrice.Size = new System.Drawing.Size(150, 28);
            this.aPrice.TabIndex = 3;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(21, 186);
            this.label5.Name = "label5";
            this.label5.Text = "備註:";
            // 
            // aRemark
            // 
            this.aRemark.Location = new System.Drawing.Point(115, 183);
            this.aRemark.Name = "aRemark";
            this.aRemark.Size = new System.Drawing.Size(330, 28);
            this.aRemark.TabIndex = 4;
            // 
            // aOk
            // 
            this.aOk.Caption = "確定";
            this.aOk.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.aOk.Key = null;
            this.aOk.Location = new System.Drawing.Point(245, 225);
            this.aOk.Name = "aOk";
            this.aOk.Size = new System.Drawing.Size(100, 36);
            this.aOk.ShortcutKey = System.Windows.Forms.Keys.None;
            this.aOk.TabStop = false;
            this.aOk.TabIndex = 5;
            this.aOk.Text = "確定";
            this.aOk.UseVisualStyleBackColor = false;
            this.aOk.WidthCount = 1;
            this.aOk.Click += new System.EventHandler(this.aOk_Click);
            // 
            // aCancel
            // 
            this.aCancel.Caption = "取消";
            this.aCancel.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.aCancel.Key = null;
            this.aCancel.Location = new System.Drawing.Point(350, 225);
            this.aCancel.Name = "aCancel";
            this.aCancel.Size = new System.Drawing.Size(100, 36);
            this.aCancel.ShortcutKey = System.Windows.Forms.Keys.None;
            this.aCancel.TabStop = false;
            this.aCancel.TabIndex = 6;
            this.aCancel.Text = "取消";
            this.aCancel.UseVisualStyleBackColor = false;
            this.aCancel.WidthCount = 1;
            this.aCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            // 
            // MembershipSelectEdit
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(10F, 20F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.label1);
            this.Controls.Add(this.aMembership);
            this.Controls.Add(this.aDescription);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.aStartDate);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.aEndDate);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.aPrice);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.aRemark);
            this.Controls.Add(this.aOk);
            this.Controls.Add(this.aCancel);
            this.Font = new System.Drawing.Font("Microsoft JhengHei UI", 12F);
            this.Margin = new System.Windows.Forms.Padding(5);
            this.Name = "MembershipSelectEdit";
            this.Size = new System.Drawing.Size(470, 275);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ComboBox aMembership;
        private System.Windows.Forms.Label aDescription;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.DateTimePicker aStartDate;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.DateTimePicker aEndDate;
        private System.Windows.Forms.Label label4;
        private memdb.controls.numberinput aPrice;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TextBox aRemark;
        private memdb.controls.button aOk;
        private memdb.controls.button aCancel;
    }
}
