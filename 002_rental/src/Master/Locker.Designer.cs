namespace rental.Master
{
    partial class Locker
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
            this.aNo = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.aRemark = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(21, 16);
            this.label1.Name = "label1";
            this.label1.Text = "儲物櫃號碼:";
            // 
            // aNo
            // 
            this.aNo.MaxLength = 50;
            this.aNo.Location = new System.Drawing.Point(130, 13);
            this.aNo.Name = "aNo";
            this.aNo.Size = new System.Drawing.Size(150, 28);
            this.aNo.TabIndex = 0;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(21, 51);
            this.label2.Name = "label2";
            this.label2.Text = "備註:";
            // 
            // aRemark
            // 
            this.aRemark.Multiline = true;
            this.aRemark.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.aRemark.Location = new System.Drawing.Point(130, 48);
            this.aRemark.Name = "aRemark";
            this.aRemark.Size = new System.Drawing.Size(330, 100);
            this.aRemark.TabIndex = 1;
            // 
            // Locker
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(10F, 20F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.label1);
            this.Controls.Add(this.aNo);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.aRemark);
            this.Font = new System.Drawing.Font("Microsoft JhengHei UI", 12F);
            this.Margin = new System.Windows.Forms.Padding(5);
            this.Name = "Locker";
            this.Size = new System.Drawing.Size(480, 165);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox aNo;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox aRemark;
    }
}
