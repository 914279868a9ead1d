namespace rental.Master
{
    partial class CustomerEdit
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CustomerEdit));
            this.aEmail = new System.Windows.Forms.TextBox();
            this.label18 = new System.Windows.Forms.Label();
            this.label29 = new System.Windows.Forms.Label();
            this.aCustomerName = new System.Windows.Forms.TextBox();
            this.aFax = new System.Windows.Forms.TextBox();
            this.label9 = new System.Windows.Forms.Label();
            this.label65 = new System.Windows.Forms.Label();
            this.label19 = new System.Windows.Forms.Label();
            this.aTel1 = new System.Windows.Forms.TextBox();
            this.label20 = new System.Windows.Forms.Label();
            this.aCustomeOtherName = new System.Windows.Forms.TextBox();
            this.aAddress = new System.Windows.Forms.TextBox();
            this.label22 = new System.Windows.Forms.Label();
            this.aCustomeMainContact = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.aRemark = new System.Windows.Forms.TextBox();
            this.label23 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.aHKID = new System.Windows.Forms.TextBox();
            this.aTel2 = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.aOthers = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.aLogin = new System.Windows.Forms.TextBox();
            this.aPassword = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.aNoticeTel = new System.Windows.Forms.CheckBox();
            this.label7 = new System.Windows.Forms.Label();
            this.aNoticeSMS = new System.Windows.Forms.CheckBox();
            this.aNoticeWhatsapp = new System.Windows.Forms.CheckBox();
            this.aMarketing = new System.Windows.Forms.CheckBox();
            this.aCustomerType = new ListingCommand();
            this.label8 = new System.Windows.Forms.Label();
            this.aCode = new System.Windows.Forms.TextBox();
            this.aBarcode = new System.Windows.Forms.TextBox();
            this.label10 = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.aCustomerDetails = new CustomerDetailsEdit();
            this.aInfoTab = new DevExpress.XtraTab.XtraTabControl();
            this.aInfoTabPage = new DevExpress.XtraTab.XtraTabPage();
            this.aPhotoTabPage = new DevExpress.XtraTab.XtraTabPage();
            this.aImage = new rental.General.PhotoImageEdit();
            this.label12 = new System.Windows.Forms.Label();
            this.aDOB = new System.Windows.Forms.DateTimePicker();
            this.aGenderMale = new System.Windows.Forms.RadioButton();
            this.aGenderFemale = new System.Windows.Forms.RadioButton();
            ((System.ComponentModel.ISupportInitialize)(this.aInfoTab)).BeginInit();
            this.aInfoTab.SuspendLayout();
            this.aInfoTabPage.SuspendLayout();
            this.aPhotoTabPage.SuspendLayout();
            this.SuspendLayout();
            // 
            // aEmail
            // 
            this.aEmail.Location = new System.Drawing.Point(140, 190);
            this.aEmail.MaxLength = 50;
            this.aEmail.Name = "aEmail";
            this.aEmail.Size = new System.Drawing.Size(341, 28);
            this.aEmail.TabIndex = 9;
            // 
            // label18
            // 
            this.label18.AutoSize = true;
            this.label18.Location = new System.Drawing.Point(11, 21);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(119, 20);
            this.label18.TabIndex = 50;
            this.label18.Text = "登記名稱(中文):";
            // 
            // label29
            // 
            this.label29.AutoSize = true;
            this.label29.Location = new System.Drawing.Point(11, 193);
            this.label29.Name = "label29";
            this.label29.Size = new System.Drawing.Size(45, 20);
            this.label29.TabIndex = 62;
            this.label29.Text = "電郵:";
            // 
            // aCustomerName
            // 
            this.aCustomerName.Location = new System.Drawing.Point(140, 17);
            this.aCustomerName.MaxLength = 50;
            this.aCustomerName.Name = "aCustomerName";
            this.aCustomerName.Size = new System.Drawing.Size(138, 28);
            this.aCustomerName.TabIndex = 0;
            // 
            // aFax
            // 
            this.aFax.Location = new System.Drawing.Point(14, 332);
            this.aFax.MaxLength = 50;
            this.aFax.Name = "aFax";
            this.aFax.Size = new System.Drawing.Size(86, 28);
            this.aFax.TabIndex = 6;
            this.aFax.Visible = false;
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(11, 55);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(119, 20);
            this.label9.TabIndex = 53;
            this.label9.Text = "登記名稱(英文):";
            // 
            // label65
            // 
            this.label65.AutoSize = true;
            this.label65.Location = new System.Drawing.Point(20, 309);
            this.label65.Name = "label65";
            this.label65.Size = new System.Drawing.Size(45, 20);
            this.label65.TabIndex = 61;
            this.label65.Text = "傳真:";
            this.label65.Visible = false;
            // 
            // label19
            // 
            this.label19.AutoSize = true;
            this.label19.Location = new System.Drawing.Point(11, 123);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(125, 20);
            this.label19.TabIndex = 52;
            this.label19.Text = "緊急聯絡人電話:";
            // 
            // aTel1
            // 
            this.aTel1.Location = new System.Drawing.Point(140, 154);
            this.aTel1.MaxLength = 50;
            this.aTel1.Name = "aTel1";
            this.aTel1.Size = new System.Drawing.Size(138, 28);
            this.aTel1.TabIndex = 7;
            // 
            // label20
            // 
            this.label20.AutoSize = true;
            this.label20.Location = new System.Drawing.Point(11, 261);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(116, 20);
            this.label20.TabIndex = 51;
            this.label20.Text = "登記/通訊地址:";
            // 
            // aCustomeOtherName
            // 
            this.aCustomeOtherName.Location = new System.Drawing.Point(140, 51);
            this.aCustomeOtherName.MaxLength = 50;
            this.aCustomeOtherName.Name = "aCustomeOtherName";
            this.aCustomeOtherName.Size = new System.Drawing.Size(341, 28);
            this.aCustomeOtherName.TabIndex = 2;
            // 
            // aAddress
            // 
            this.aAddress.Location = new System.Drawing.Point(140, 258);
            this.aAddress.Multiline = true;
            this.aAddress.Name = "aAddress";
            this.aAddress.Size = new System.Drawing.Size(341, 109);
            this.aAddress.TabIndex = 11;
            // 
            // label22
            // 
            this.label22.AutoSize = true;
            this.label22.Location = new System.Drawing.Point(11, 160);
            this.label22.Name = "label22";
            this.label22.Size = new System.Drawing.Size(54, 20);
            this.label22.TabIndex = 49;
            this.label22.Text = "電話1:";
            // 
            // aCustomeMainContact
            // 
            this.aCustomeMainContact.Location = new System.Drawing.Point(140, 119);
            this.aCustomeMainContact.MaxLength = 50;
            this.aCustomeMainContact.Name = "aCustomeMainContact";
            this.aCustomeMainContact.Size = new System.Drawing.Size(341, 28);
            this.aCustomeMainContact.TabIndex = 6;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(19, 160);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(45, 20);
            this.label1.TabIndex = 63;
            this.label1.Text = "備註:";
            // 
            // aRemark
            // 
            this.aRemark.Location = new System.Drawing.Point(111, 160);
            this.aRemark.Multiline = true;
            this.aRemark.Name = "aRemark";
            this.aRemark.Size = new System.Drawing.Size(320, 72);
            this.aRemark.TabIndex = 7;
            // 
            // label23
            // 
            this.label23.AutoSize = true;
            this.label23.Location = new System.Drawing.Point(19, 25);
            this.label23.Name = "label23";
            this.label23.Size = new System.Drawing.Size(45, 20);
            this.label23.TabIndex = 66;
            this.label23.Text = "類別:";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(19, 93);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(164, 20);
            this.label2.TabIndex = 67;
            this.label2.Text = "身份證號碼/商業登記:";
            // 
            // aHKID
            // 
            this.aHKID.Location = new System.Drawing.Point(184, 89);
            this.aHKID.MaxLength = 50;
            this.aHKID.Name = "aHKID";
            this.aHKID.Size = new System.Drawing.Size(247, 28);
            this.aHKID.TabIndex = 2;
            // 
            // aTel2
            // 
            this.aTel2.Location = new System.Drawing.Point(344, 154);
            this.aTel2.MaxLength = 50;
            this.aTel2.Name = "aTel2";
            this.aTel2.Size = new System.Drawing.Size(137, 28);
            this.aTel2.TabIndex = 8;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(285, 158);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(54, 20);
            this.label3.TabIndex = 70;
            this.label3.Text = "電話2:";
            // 
            // aOthers
            // 
            this.aOthers.Location = new System.Drawing.Point(140, 224);
            this.aOthers.MaxLength = 50;
            this.aOthers.Name = "aOthers";
            this.aOthers.Size = new System.Drawing.Size(341, 28);
            this.aOthers.TabIndex = 10;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(11, 227);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(45, 20);
            this.label4.TabIndex = 72;
            this.label4.Text = "其他:";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(19, 242);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(77, 20);
            this.label5.TabIndex = 73;
            this.label5.Text = "登入名稱:";
            // 
            // aLogin
            // 
            this.aLogin.Location = new System.Drawing.Point(111, 238);
            this.aLogin.MaxLength = 50;
            this.aLogin.Name = "aLogin";
            this.aLogin.Size = new System.Drawing.Size(320, 28);
            this.aLogin.TabIndex = 8;
            // 
            // aPassword
            // 
            this.aPassword.Location = new System.Drawing.Point(111, 273);
            this.aPassword.MaxLength = 50;
            this.aPassword.Name = "aPassword";
            this.aPassword.PasswordChar = '*';
            this.aPassword.Size = new System.Drawing.Size(320, 28);
            this.aPassword.TabIndex = 9;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(19, 277);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(77, 20);
            this.label6.TabIndex = 75;
            this.label6.Text = "登入密碼:";
            // 
            // aNoticeTel
            // 
            this.aNoticeTel.AutoSize = true;
            this.aNoticeTel.Location = new System.Drawing.Point(134, 124);
            this.aNoticeTel.Name = "aNoticeTel";
            this.aNoticeTel.Size = new System.Drawing.Size(60, 24);
            this.aNoticeTel.TabIndex = 3;
            this.aNoticeTel.Text = "電話";
            this.aNoticeTel.UseVisualStyleBackColor = true;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(19, 126);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(109, 20);
            this.label7.TabIndex = 78;
            this.label7.Text = "到期提示方式:";
            // 
            // aNoticeSMS
            // 
            this.aNoticeSMS.AutoSize = true;
            this.aNoticeSMS.Location = new System.Drawing.Point(207, 124);
            this.aNoticeSMS.Name = "aNoticeSMS";
            this.aNoticeSMS.Size = new System.Drawing.Size(60, 24);
            this.aNoticeSMS.TabIndex = 4;
            this.aNoticeSMS.Text = "短訊";
            this.aNoticeSMS.UseVisualStyleBackColor = true;
            // 
            // aNoticeWhatsapp
            // 
            this.aNoticeWhatsapp.AutoSize = true;
            this.aNoticeWhatsapp.Location = new System.Drawing.Point(280, 124);
            this.aNoticeWhatsapp.Name = "aNoticeWhatsapp";
            this.aNoticeWhatsapp.Size = new System.Drawing.Size(101, 24);
            this.aNoticeWhatsapp.TabIndex = 5;
            this.aNoticeWhatsapp.Text = "whatsapp";
            this.aNoticeWhatsapp.UseVisualStyleBackColor = true;
            // 
            // aMarketing
            // 
            this.aMarketing.AutoSize = true;
            this.aMarketing.Location = new System.Drawing.Point(307, 154);
            this.aMarketing.Name = "aMarketing";
            this.aMarketing.Size = new System.Drawing.Size(124, 24);
            this.aMarketing.TabIndex = 6;
            this.aMarketing.Text = "接受推廣資訊";
            this.aMarketing.UseVisualStyleBackColor = true;
            this.aMarketing.Visible = false;
            // 
            // aCustomerType
            // 
            this.aCustomerType.Caption = "";
            this.aCustomerType.CheckSql = "";
            this.aCustomerType.CheckSqlList = ((System.Collections.Generic.List<string>)(resources.GetObject("aCustomerType.CheckSqlList")));
            this.aCustomerType.Font = new System.Drawing.Font("Microsoft JhengHei UI", 12F);
            this.aCustomerType.Location = new System.Drawing.Point(104, 16);
            this.aCustomerType.Margin = new System.Windows.Forms.Padding(5, 4, 5, 4);
            this.aCustomerType.Name = "aCustomerType";
            this.aCustomerType.SelectedValue = null;
            this.aCustomerType.ShowAmount = false;
            this.aCustomerType.Size = new System.Drawing.Size(299, 41);
            this.aCustomerType.TabIndex = 0;
            this.aCustomerType.Type = ListingType.Area;
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(284, 21);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(45, 20);
            this.label8.TabIndex = 80;
            this.label8.Text = "編號:";
            // 
            // aCode
            // 
            this.aCode.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.aCode.Location = new System.Drawing.Point(343, 17);
            this.aCode.MaxLength = 50;
            this.aCode.Name = "aCode";
            this.aCode.Size = new System.Drawing.Size(139, 28);
            this.aCode.TabIndex = 1;
            this.aCode.TextChanged += new System.EventHandler(this.aCode_TextChanged);
            // 
            // aBarcode
            // 
            this.aBarcode.Location = new System.Drawing.Point(107, 54);
            this.aBarcode.MaxLength = 50;
            this.aBarcode.Name = "aBarcode";
            this.aBarcode.Size = new System.Drawing.Size(324, 28);
            this.aBarcode.TabIndex = 1;
            this.aBarcode.Enter += new System.EventHandler(this.aBarcode_Enter);
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(19, 57);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(45, 20);
            this.label10.TabIndex = 83;
            this.label10.Text = "條碼:";
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Font = new System.Drawing.Font("Microsoft JhengHei UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.label11.Location = new System.Drawing.Point(113, 304);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(105, 17);
            this.label11.TabIndex = 10;
            this.label11.Text = "*留白不更改密碼";
            // 
            // aCustomerDetails
            // 
            this.aCustomerDetails.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.aCustomerDetails.Font = new System.Drawing.Font("Microsoft JhengHei UI", 12F);
            this.aCustomerDetails.Location = new System.Drawing.Point(5, 380);
            this.aCustomerDetails.Margin = new System.Windows.Forms.Padding(5);
            this.aCustomerDetails.Name = "aCustomerDetails";
            this.aCustomerDetails.Size = new System.Drawing.Size(944, 195);
            this.aCustomerDetails.TabIndex = 85;
            // 
            // aInfoTab
            // 
            this.aInfoTab.Appearance.Font = new System.Drawing.Font("Microsoft JhengHei UI", 12F);
            this.aInfoTab.Appearance.Options.UseFont = true;
            this.aInfoTab.AppearancePage.PageClient.Font = new System.Drawing.Font("Microsoft JhengHei UI", 12F);
            this.aInfoTab.AppearancePage.PageClient.Options.UseFont = true;
            this.aInfoTab.Location = new System.Drawing.Point(488, 4);
            this.aInfoTab.Name = "aInfoTab";
            this.aInfoTab.SelectedTabPage = this.aInfoTabPage;
            this.aInfoTab.Size = new System.Drawing.Size(453, 368);
            this.aInfoTab.TabIndex = 12;
            this.aInfoTab.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.aInfoTabPage,
            this.aPhotoTabPage});
            // 
            // aInfoTabPage
            // 
            this.aInfoTabPage.Appearance.PageClient.Font = new System.Drawing.Font("Microsoft JhengHei UI", 12F);
            this.aInfoTabPage.Appearance.PageClient.Options.UseFont = true;
            this.aInfoTabPage.Controls.Add(this.aMarketing);
            this.aInfoTabPage.Controls.Add(this.label23);
            this.aInfoTabPage.Controls.Add(this.label11);
            this.aInfoTabPage.Controls.Add(this.aRemark);
            this.aInfoTabPage.Controls.Add(this.aBarcode);
            this.aInfoTabPage.Controls.Add(this.label1);
            this.aInfoTabPage.Controls.Add(this.label10);
            this.aInfoTabPage.Controls.Add(this.aCustomerType);
            this.aInfoTabPage.Controls.Add(this.aHKID);
            this.aInfoTabPage.Controls.Add(this.label2);
            this.aInfoTabPage.Controls.Add(this.aLogin);
            this.aInfoTabPage.Controls.Add(this.aNoticeWhatsapp);
            this.aInfoTabPage.Controls.Add(this.label5);
            this.aInfoTabPage.Controls.Add(this.aNoticeSMS);
            this.aInfoTabPage.Controls.Add(this.label6);
            this.aInfoTabPage.Controls.Add(this.label7);
            this.aInfoTabPage.Controls.Add(this.aPassword);
            this.aInfoTabPage.Controls.Add(this.aNoticeTel);
            this.aInfoTabPage.Name = "aInfoTabPage";
            this.aInfoTabPage.Size = new System.Drawing.Size(447, 339);
            this.aInfoTabPage.Text = "其他資料";
            // 
            // aPhotoTabPage
            // 
            this.aPhotoTabPage.Controls.Add(this.aImage);
            this.aPhotoTabPage.Name = "aPhotoTabPage";
            this.aPhotoTabPage.Size = new System.Drawing.Size(447, 339);
            this.aPhotoTabPage.Text = "圖片";
            // 
            // aImage
            // 
            this.aImage.Dock = System.Windows.Forms.DockStyle.Fill;
            this.aImage.Font = new System.Drawing.Font("Microsoft JhengHei UI", 9.75F);
            this.aImage.Location = new System.Drawing.Point(0, 0);
            this.aImage.Margin = new System.Windows.Forms.Padding(4);
            this.aImage.Name = "aImage";
            this.aImage.Photo = null;
            this.aImage.Size = new System.Drawing.Size(447, 339);
            this.aImage.TabIndex = 0;
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(11, 89);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(77, 20);
            this.label12.TabIndex = 86;
            this.label12.Text = "出生日期:";
            // 
            // aDOB
            // 
            this.aDOB.CustomFormat = "yyyy/MM/dd";
            this.aDOB.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.aDOB.Location = new System.Drawing.Point(140, 85);
            this.aDOB.Name = "aDOB";
            this.aDOB.Size = new System.Drawing.Size(138, 28);
            this.aDOB.TabIndex = 3;
            // 
            // aGenderMale
            // 
            this.aGenderMale.AutoSize = true;
            this.aGenderMale.Checked = true;
            this.aGenderMale.Location = new System.Drawing.Point(308, 87);
            this.aGenderMale.Name = "aGenderMale";
            this.aGenderMale.Size = new System.Drawing.Size(43, 24);
            this.aGenderMale.TabIndex = 4;
            this.aGenderMale.TabStop = true;
            this.aGenderMale.Text = "男";
            this.aGenderMale.UseVisualStyleBackColor = true;
            // 
            // aGenderFemale
            // 
            this.aGenderFemale.AutoSize = true;
            this.aGenderFemale.Location = new System.Drawing.Point(369, 87);
            this.aGenderFemale.Name = "aGenderFemale";
            this.aGenderFemale.Size = new System.Drawing.Size(43, 24);
            this.aGenderFemale.TabIndex = 5;
            this.aGenderFemale.Text = "女";
            this.aGenderFemale.UseVisualStyleBackColor = true;
            // 
            // CustomerEdit
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(10F, 20F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.aGenderFemale);
            this.Controls.Add(this.aGenderMale);
            this.Controls.Add(this.aDOB);
            this.Controls.Add(this.label12);
            this.Controls.Add(this.aInfoTab);
            this.Controls.Add(this.aCode);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.aOthers);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.aTel2);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.aEmail);
            this.Controls.Add(this.label18);
            this.Controls.Add(this.label29);
            this.Controls.Add(this.aCustomerName);
            this.Controls.Add(this.aFax);
            this.Controls.Add(this.label9);
            this.Controls.Add(this.label65);
            this.Controls.Add(this.label19);
            this.Controls.Add(this.aTel1);
            this.Controls.Add(this.label20);
            this.Controls.Add(this.aCustomeOtherName);
            this.Controls.Add(this.aAddress);
            this.Controls.Add(this.label22);
            this.Controls.Add(this.aCustomeMainContact);
            this.Controls.Add(this.aCustomerDetails);
            this.Font = new System.Drawing.Font("Microsoft JhengHei UI", 12F);
            this.Margin = new System.Windows.Forms.Padding(5);
            this.Name = "CustomerEdit";
            this.Size = new System.Drawing.Size(950, 580);
            ((System.ComponentModel.ISupportInitialize)(this.aInfoTab)).EndInit();
            this.aInfoTab.ResumeLayout(false);
            this.aInfoTabPage.ResumeLayout(false);
            this.aInfoTabPage.PerformLayout();
            this.aPhotoTabPage.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.TextBox aEmail;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.Label label29;
        private System.Windows.Forms.TextBox aCustomerName;
        private System.Windows.Forms.TextBox aFax;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label label65;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.TextBox aTel1;
        private System.Windows.Forms.Label label20;
        private System.Windows.Forms.TextBox aCustomeOtherName;
        private System.Windows.Forms.TextBox aAddress;
        private System.Windows.Forms.Label label22;
        private System.Windows.Forms.TextBox aCustomeMainContact;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox aRemark;
        private ListingCommand aCustomerType;
        private System.Windows.Forms.Label label23;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox aHKID;
        private System.Windows.Forms.TextBox aTel2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox aOthers;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TextBox aLogin;
        private System.Windows.Forms.TextBox aPassword;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.CheckBox aNoticeTel;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.CheckBox aNoticeSMS;
        private System.Windows.Forms.CheckBox aNoticeWhatsapp;
        private System.Windows.Forms.CheckBox aMarketing;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.TextBox aCode;
        private System.Windows.Forms.TextBox aBarcode;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label label11;
        private CustomerDetailsEdit aCustomerDetails;
        private DevExpress.XtraTab.XtraTabControl aInfoTab;
        private DevExpress.XtraTab.XtraTabPage aInfoTabPage;
        private DevExpress.XtraTab.XtraTabPage aPhotoTabPage;
        private rental.General.PhotoImageEdit aImage;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.DateTimePicker aDOB;
        private System.Windows.Forms.RadioButton aGenderMale;
        private System.Windows.Forms.RadioButton aGenderFemale;
    }
}
