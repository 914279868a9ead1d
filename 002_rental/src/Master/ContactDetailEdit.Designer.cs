namespace rental.Master
{
    partial class ContactDetailEdit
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
            this.aCustomerName = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.aContact = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.aDepartment = new System.Windows.Forms.ComboBox();
            this.label3 = new System.Windows.Forms.Label();
            this.aTel1 = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.aTel2 = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.aFax = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.aEmail = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.aAddress = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // aCustomerName
            // 
            this.aCustomerName.AutoSize = true;
            this.aCustomerName.Location = new System.Drawing.Point(8, 8);
            this.aCustomerName.Name = "aCustomerName";
            this.aCustomerName.TabIndex = 0;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(8, 44);
            this.label1.Name = "label1";
            this.label1.TabIndex = 1;
            this.label1.Text = "聯絡人:";
            // 
            // aContact
            // 
            this.aContact.Location = new System.Drawing.Point(118, 40);
            this.aContact.Name = "aContact";
            this.aContact.Size = new System.Drawing.Size(300, 28);
            this.aContact.TabIndex = 2;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(8, 78);
            this.label2.Name = "label2";
            this.label2.TabIndex = 3;
            this.label2.Text = "部門:";
            // 
            // aDepartment
            // 
            this.aDepartment.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.aDepartment.Location = new System.Drawing.Point(118, 74);
            this.aDepartment.Name = "aDepartment";
            this.aDepartment.Size = new System.Drawing.Size(300, 28);
            this.aDepartment.TabIndex = 4;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(8, 112);
            this.label3.Name = "label3";
            this.label3.TabIndex = 5;
            this.label3.Text = "電話 1:";
            // 
            // aTel1
            // 
            this.aTel1.Location = new System.Drawing.Point(118, 108);
            this.aTel1.Name = "aTel1";
            this.aTel1.Size = new System.Drawing.Size(300, 28);
            this.aTel1.TabIndex = 6;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(8, 146);
            this.label4.Name = "label4";
            this.label4.TabIndex = 7;
            this.label4.Text = "電話 2:";
            // 
            // aTel2
            // 
            this.aTel2.Location = new System.Drawing.Point(118, 142);
            this.aTel2.Name = "aTel2";
            this.aTel2.Size = new System.Drawing.Size(300, 28);
            this.aTel2.TabIndex = 8;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(8, 180);
            this.label5.Name = "label5";
            this.label5.TabIndex = 9;
            this.label5.Text = "傳真:";
            // 
            // aFax
            // 
            this.aFax.Location = new System.Drawing.Point(118, 176);
            this.aFax.Name = "aFax";
            this.aFax.Size = new System.Drawing.Size(300, 28);
            this.aFax.TabIndex = 10;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(8, 214);
            this.label6.Name = "label6";
            this.label6.TabIndex = 11;
            this.label6.Text = "電郵:";
            // 
            // aEmail
            // 
            this.aEmail.Location = new System.Drawing.Point(118, 210);
            this.aEmail.Name = "aEmail";
            this.aEmail.Size = new System.Drawing.Size(300, 28);
            this.aEmail.TabIndex = 12;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(8, 248);
            this.label7.Name = "label7";
            this.label7.TabIndex = 13;
            this.label7.Text = "地址:";
            // 
            // aAddress
            // 
            this.aAddress.Location = new System.Drawing.Point(118, 244);
            this.aAddress.Name = "aAddress";
            this.aAddress.Size = new System.Drawing.Size(300, 28);
            this.aAddress.TabIndex = 14;
            // 
            // ContactDetailEdit
            // 
            this.Controls.Add(this.aCustomerName);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.aContact);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.aDepartment);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.aTel1);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.aTel2);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.aFax);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.aEmail);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.aAddress);
            this.AutoScaleDimensions = new System.Drawing.SizeF(10F, 20F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Font = new System.Drawing.Font("Microsoft JhengHei UI", 12F);
            this.Margin = new System.Windows.Forms.Padding(5);
            this.Name = "ContactDetailEdit";
            this.Size = new System.Drawing.Size(430, 285);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label aCustomerName;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox aContact;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ComboBox aDepartment;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox aTel1;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox aTel2;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TextBox aFax;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.TextBox aEmail;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.TextBox aAddress;
    }
}
