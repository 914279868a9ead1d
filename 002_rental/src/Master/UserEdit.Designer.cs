namespace rental.Master
{
    partial class UserEdit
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
            this.aName = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.aPassword = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.aEnabled = new System.Windows.Forms.CheckBox();
            this.aSecurity = new rental.Master.UserSecurity();
            this.aCheckAll = new System.Windows.Forms.Button();
            this.aUnCheckAll = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(20, 19);
            this.label1.Name = "label1";
            this.label1.TabIndex = 52;
            this.label1.Text = "登入名稱:";
            // 
            // aLogin
            // 
            this.aLogin.Location = new System.Drawing.Point(130, 16);
            this.aLogin.Name = "aLogin";
            this.aLogin.Size = new System.Drawing.Size(200, 28);
            this.aLogin.TabIndex = 0;
            this.aLogin.MaxLength = 50;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(20, 59);
            this.label2.Name = "label2";
            this.label2.TabIndex = 53;
            this.label2.Text = "名稱:";
            // 
            // aName
            // 
            this.aName.Location = new System.Drawing.Point(130, 56);
            this.aName.Name = "aName";
            this.aName.Size = new System.Drawing.Size(200, 28);
            this.aName.TabIndex = 1;
            this.aName.MaxLength = 255;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(20, 99);
            this.label3.Name = "label3";
            this.label3.TabIndex = 54;
            this.label3.Text = "密碼:";
            // 
            // aPassword
            // 
            this.aPassword.Location = new System.Drawing.Point(130, 96);
            this.aPassword.Name = "aPassword";
            this.aPassword.Size = new System.Drawing.Size(200, 28);
            this.aPassword.TabIndex = 2;
            this.aPassword.MaxLength = 255;
            this.aPassword.PasswordChar = '*';
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(20, 139);
            this.label4.Name = "label4";
            this.label4.TabIndex = 55;
            this.label4.Text = "狀態:";
            // 
            // aEnabled
            // 
            this.aEnabled.Location = new System.Drawing.Point(130, 136);
            this.aEnabled.Name = "aEnabled";
            this.aEnabled.Size = new System.Drawing.Size(200, 28);
            this.aEnabled.TabIndex = 3;
            this.aEnabled.Text = "可用";
            this.aEnabled.UseVisualStyleBackColor = true;
            // 
            // aSecurity
            // 
            this.aSecurity.Location = new System.Drawing.Point(350, 16);
            this.aSecurity.Name = "aSecurity";
            this.aSecurity.Size = new System.Drawing.Size(484, 390);
            this.aSecurity.TabIndex = 4;
            // 
            // aCheckAll
            // 
            this.aCheckAll.Location = new System.Drawing.Point(130, 180);
            this.aCheckAll.Name = "aCheckAll";
            this.aCheckAll.Size = new System.Drawing.Size(100, 32);
            this.aCheckAll.TabIndex = 5;
            this.aCheckAll.Text = "全選";
            this.aCheckAll.UseVisualStyleBackColor = true;
            this.aCheckAll.Click += new System.EventHandler(this.aCheckAll_Click);
            // 
            // aUnCheckAll
            // 
            this.aUnCheckAll.Location = new System.Drawing.Point(240, 180);
            this.aUnCheckAll.Name = "aUnCheckAll";
            this.aUnCheckAll.Size = new System.Drawing.Size(100, 32);
            this.aUnCheckAll.TabIndex = 6;
            this.aUnCheckAll.Text = "全不選";
            this.aUnCheckAll.UseVisualStyleBackColor = true;
            this.aUnCheckAll.Click += new System.EventHandler(this.aUnCheckAll_Click);
            // 
            // UserEdit
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(10F, 20F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.label1);
            this.Controls.Add(this.aLogin);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.aName);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.aPassword);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.aEnabled);
            this.Controls.Add(this.aSecurity);
            this.Controls.Add(this.aCheckAll);
            this.Controls.Add(this.aUnCheckAll);
            this.Font = new System.Drawing.Font("Microsoft JhengHei UI", 12F);
            this.Margin = new System.Windows.Forms.Padding(5, 5, 5, 5);
            this.Name = "UserEdit";
            this.Size = new System.Drawing.Size(860, 430);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox aLogin;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox aName;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox aPassword;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.CheckBox aEnabled;
        private rental.Master.UserSecurity aSecurity;
        private System.Windows.Forms.Button aCheckAll;
        private System.Windows.Forms.Button aUnCheckAll;
    }
}
