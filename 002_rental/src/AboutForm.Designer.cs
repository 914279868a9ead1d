namespace rental
{
    partial class AboutForm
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
            this.aProduct = new System.Windows.Forms.Label();
            this.aVersion = new System.Windows.Forms.Label();
            this.aRegister = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.aCompany = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.aSerial = new System.Windows.Forms.TextBox();
            this.aSave = new System.Windows.Forms.Button();
            this.aClose = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // aProduct
            // 
            this.aProduct.Font = new System.Drawing.Font("Microsoft JhengHei UI", 14F, System.Drawing.FontStyle.Bold);
            this.aProduct.Location = new System.Drawing.Point(24, 18);
            this.aProduct.Name = "aProduct";
            this.aProduct.Size = new System.Drawing.Size(420, 30);
            this.aProduct.TabIndex = 10;
            // 
            // aVersion
            // 
            this.aVersion.Location = new System.Drawing.Point(24, 52);
            this.aVersion.Name = "aVersion";
            this.aVersion.Size = new System.Drawing.Size(420, 24);
            this.aVersion.TabIndex = 11;
            // 
            // aRegister
            // 
            this.aRegister.Location = new System.Drawing.Point(24, 80);
            this.aRegister.Name = "aRegister";
            this.aRegister.Size = new System.Drawing.Size(420, 24);
            this.aRegister.TabIndex = 12;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(24, 123);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(77, 20);
            this.label1.TabIndex = 13;
            this.label1.Text = "公司名稱:";
            // 
            // aCompany
            // 
            this.aCompany.Location = new System.Drawing.Point(107, 120);
            this.aCompany.MaxLength = 255;
            this.aCompany.Name = "aCompany";
            this.aCompany.Size = new System.Drawing.Size(337, 28);
            this.aCompany.TabIndex = 0;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(24, 163);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(61, 20);
            this.label2.TabIndex = 14;
            this.label2.Text = "序號:";
            // 
            // aSerial
            // 
            this.aSerial.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.aSerial.Location = new System.Drawing.Point(107, 160);
            this.aSerial.MaxLength = 255;
            this.aSerial.Name = "aSerial";
            this.aSerial.Size = new System.Drawing.Size(337, 28);
            this.aSerial.TabIndex = 1;
            // 
            // aSave
            // 
            this.aSave.Location = new System.Drawing.Point(224, 206);
            this.aSave.Name = "aSave";
            this.aSave.Size = new System.Drawing.Size(105, 32);
            this.aSave.TabIndex = 2;
            this.aSave.Text = "儲存";
            this.aSave.UseVisualStyleBackColor = true;
            this.aSave.Click += new System.EventHandler(this.aSave_Click);
            // 
            // aClose
            // 
            this.aClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.aClose.Location = new System.Drawing.Point(339, 206);
            this.aClose.Name = "aClose";
            this.aClose.Size = new System.Drawing.Size(105, 32);
            this.aClose.TabIndex = 3;
            this.aClose.Text = "關閉";
            this.aClose.UseVisualStyleBackColor = true;
            // 
            // AboutForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(10F, 20F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.aClose;
            this.ClientSize = new System.Drawing.Size(470, 256);
            this.Controls.Add(this.aProduct);
            this.Controls.Add(this.aVersion);
            this.Controls.Add(this.aRegister);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.aCompany);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.aSerial);
            this.Controls.Add(this.aSave);
            this.Controls.Add(this.aClose);
            this.Font = new System.Drawing.Font("Microsoft JhengHei UI", 12F);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AboutForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "關於我們";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label aProduct;
        private System.Windows.Forms.Label aVersion;
        private System.Windows.Forms.Label aRegister;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox aCompany;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox aSerial;
        private System.Windows.Forms.Button aSave;
        private System.Windows.Forms.Button aClose;
    }
}
