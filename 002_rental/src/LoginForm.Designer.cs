namespace rental
{
    partial class LoginForm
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
            this.aLogin = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.aPassword = new System.Windows.Forms.TextBox();
            this.aRegister = new System.Windows.Forms.Label();
            this.aOk = new System.Windows.Forms.Button();
            this.aCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(30, 27);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(77, 20);
            this.label1.TabIndex = 10;
            this.label1.Text = "登入名稱:";
            // 
            // aLogin
            // 
            this.aLogin.Location = new System.Drawing.Point(113, 24);
            this.aLogin.MaxLength = 50;
            this.aLogin.Name = "aLogin";
            this.aLogin.Size = new System.Drawing.Size(220, 28);
            this.aLogin.TabIndex = 0;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(30, 67);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(45, 20);
            this.label2.TabIndex = 11;
            this.label2.Text = "密碼:";
            // 
            // aPassword
            // 
            this.aPassword.Location = new System.Drawing.Point(113, 64);
            this.aPassword.MaxLength = 255;
            this.aPassword.Name = "aPassword";
            this.aPassword.PasswordChar = '*';
            this.aPassword.Size = new System.Drawing.Size(220, 28);
            this.aPassword.TabIndex = 1;
            // 
            // aRegister
            // 
            this.aRegister.Location = new System.Drawing.Point(30, 105);
            this.aRegister.Name = "aRegister";
            this.aRegister.Size = new System.Drawing.Size(303, 24);
            this.aRegister.TabIndex = 12;
            this.aRegister.Text = "";
            // 
            // aOk
            // 
            this.aOk.Location = new System.Drawing.Point(113, 140);
            this.aOk.Name = "aOk";
            this.aOk.Size = new System.Drawing.Size(105, 32);
            this.aOk.TabIndex = 2;
            this.aOk.Text = "登入";
            this.aOk.UseVisualStyleBackColor = true;
            this.aOk.Click += new System.EventHandler(this.aOk_Click);
            // 
            // aCancel
            // 
            this.aCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.aCancel.Location = new System.Drawing.Point(228, 140);
            this.aCancel.Name = "aCancel";
            this.aCancel.Size = new System.Drawing.Size(105, 32);
            this.aCancel.TabIndex = 3;
            this.aCancel.Text = "取消";
            this.aCancel.UseVisualStyleBackColor = true;
            // 
            // LoginForm
            // 
            this.AcceptButton = this.aOk;
            this.AutoScaleDimensions = new System.Drawing.SizeF(10F, 20F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.aCancel;
            this.ClientSize = new System.Drawing.Size(370, 192);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.aLogin);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.aPassword);
            this.Controls.Add(this.aRegister);
            this.Controls.Add(this.aOk);
            this.Controls.Add(this.aCancel);
            this.Font = new System.Drawing.Font("Microsoft JhengHei UI", 12F);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "LoginForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "登入";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox aLogin;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox aPassword;
        private System.Windows.Forms.Label aRegister;
        private System.Windows.Forms.Button aOk;
        private System.Windows.Forms.Button aCancel;
    }
}
