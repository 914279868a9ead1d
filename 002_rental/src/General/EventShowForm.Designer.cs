namespace rental.General
{
    partial class EventShowForm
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

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.aDate = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.aCode = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.aStatus = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.aRemark = new System.Windows.Forms.TextBox();
            this.aDone = new System.Windows.Forms.Button();
            this.aCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(20, 20);
            this.label1.Name = "label1";
            this.label1.TabIndex = 0;
            this.label1.Text = "日期:";
            // 
            // aDate
            // 
            this.aDate.AutoSize = true;
            this.aDate.Location = new System.Drawing.Point(110, 20);
            this.aDate.Name = "aDate";
            this.aDate.TabIndex = 1;
            this.aDate.Text = "-";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(20, 52);
            this.label2.Name = "label2";
            this.label2.TabIndex = 2;
            this.label2.Text = "物業號:";
            // 
            // aCode
            // 
            this.aCode.AutoSize = true;
            this.aCode.Location = new System.Drawing.Point(110, 52);
            this.aCode.Name = "aCode";
            this.aCode.TabIndex = 3;
            this.aCode.Text = "-";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(20, 84);
            this.label3.Name = "label3";
            this.label3.TabIndex = 4;
            this.label3.Text = "狀態:";
            // 
            // aStatus
            // 
            this.aStatus.AutoSize = true;
            this.aStatus.Location = new System.Drawing.Point(110, 84);
            this.aStatus.Name = "aStatus";
            this.aStatus.TabIndex = 5;
            this.aStatus.Text = "-";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(20, 116);
            this.label4.Name = "label4";
            this.label4.TabIndex = 6;
            this.label4.Text = "備註:";
            // 
            // aRemark
            // 
            this.aRemark.Location = new System.Drawing.Point(110, 114);
            this.aRemark.Multiline = true;
            this.aRemark.Name = "aRemark";
            this.aRemark.ReadOnly = true;
            this.aRemark.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.aRemark.Size = new System.Drawing.Size(340, 120);
            this.aRemark.TabIndex = 7;
            // 
            // aDone
            // 
            this.aDone.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.aDone.Location = new System.Drawing.Point(186, 250);
            this.aDone.Name = "aDone";
            this.aDone.Size = new System.Drawing.Size(150, 33);
            this.aDone.TabIndex = 8;
            this.aDone.Text = "完成事件";
            // 
            // aCancel
            // 
            this.aCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.aCancel.Location = new System.Drawing.Point(342, 250);
            this.aCancel.Name = "aCancel";
            this.aCancel.Size = new System.Drawing.Size(108, 33);
            this.aCancel.TabIndex = 9;
            this.aCancel.Text = "關閉";
            // 
            // EventShowForm
            // 
            this.Controls.Add(this.label1);
            this.Controls.Add(this.aDate);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.aCode);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.aStatus);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.aRemark);
            this.Controls.Add(this.aDone);
            this.Controls.Add(this.aCancel);
            this.AutoScaleDimensions = new System.Drawing.SizeF(10F, 20F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(470, 300);
            this.Font = new System.Drawing.Font("Microsoft JhengHei UI", 12F);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Margin = new System.Windows.Forms.Padding(5);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "EventShowForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "事件資料";
            this.CancelButton = this.aCancel;
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label aDate;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label aCode;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label aStatus;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox aRemark;
        private System.Windows.Forms.Button aDone;
        private System.Windows.Forms.Button aCancel;
    }
}
