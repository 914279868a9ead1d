namespace rental.Master
{
    partial class DateFromToForm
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
            this.aCaption = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.aStartDate = new System.Windows.Forms.DateTimePicker();
            this.label2 = new System.Windows.Forms.Label();
            this.aEndDate = new System.Windows.Forms.DateTimePicker();
            this.aOk = new memdb.controls.button();
            this.aCancel = new memdb.controls.button();
            this.SuspendLayout();
            // 
            // aCaption
            // 
            this.aCaption.AutoSize = true;
            this.aCaption.Location = new System.Drawing.Point(21, 15);
            this.aCaption.Name = "aCaption";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(21, 53);
            this.label1.Name = "label1";
            this.label1.Text = "開始日期:";
            // 
            // aStartDate
            // 
            this.aStartDate.CustomFormat = "yyyy/MM/dd";
            this.aStartDate.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.aStartDate.Location = new System.Drawing.Point(115, 50);
            this.aStartDate.Name = "aStartDate";
            this.aStartDate.Size = new System.Drawing.Size(150, 28);
            this.aStartDate.TabIndex = 0;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(21, 88);
            this.label2.Name = "label2";
            this.label2.Text = "結束日期:";
            // 
            // aEndDate
            // 
            this.aEndDate.CustomFormat = "yyyy/MM/dd";
            this.aEndDate.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.aEndDate.Location = new System.Drawing.Point(115, 85);
            this.aEndDate.Name = "aEndDate";
            this.aEndDate.Size = new System.Drawing.Size(150, 28);
            this.aEndDate.TabIndex = 1;
            // 
            // aOk
            // 
            this.aOk.Caption = "確定";
            this.aOk.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.aOk.Key = null;
            this.aOk.Location = new System.Drawing.Point(60, 130);
            this.aOk.Name = "aOk";
            this.aOk.Size = new System.Drawing.Size(100, 36);
            this.aOk.ShortcutKey = System.Windows.Forms.Keys.None;
            this.aOk.TabStop = false;
            this.aOk.TabIndex = 2;
            this.aOk.Text = "確定";
            this.aOk.UseVisualStyleBackColor = false;
            this.aOk.WidthCount = 1;
            this.aOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            // 
            // aCancel
            // 
            this.aCancel.Caption = "取消";
            this.aCancel.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.aCancel.Key = null;
            this.aCancel.Location = new System.Drawing.Point(165, 130);
            this.aCancel.Name = "aCancel";
            this.aCancel.Size = new System.Drawing.Size(100, 36);
            this.aCancel.ShortcutKey = System.Windows.Forms.Keys.None;
            this.aCancel.TabStop = false;
            this.aCancel.TabIndex = 3;
            this.aCancel.Text = "取消";
            this.aCancel.UseVisualStyleBackColor = false;
            this.aCancel.WidthCount = 1;
            this.aCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            // 
            // DateFromToForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(10F, 20F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(300, 185);
            this.Controls.Add(this.aCaption);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.aStartDate);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.aEndDate);
            this.Controls.Add(this.aOk);
            this.Controls.Add(this.aCancel);
            this.Font = new System.Drawing.Font("Microsoft JhengHei UI", 12F);
            this.Margin = new System.Windows.Forms.Padding(5);
            this.Name = "DateFromToForm";
            this.AcceptButton = this.aOk;
            this.CancelButton = this.aCancel;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "日期";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label aCaption;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.DateTimePicker aStartDate;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.DateTimePicker aEndDate;
        private memdb.controls.button aOk;
        private memdb.controls.button aCancel;
    }
}
