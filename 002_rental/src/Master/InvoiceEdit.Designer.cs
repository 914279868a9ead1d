namespace rental.Master
{
    partial class InvoiceEdit
    {
        /// <summary>
        /// 設計工具所需的變數。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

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
            this.aPaidDate = new System.Windows.Forms.DateTimePicker();
            this.label3 = new System.Windows.Forms.Label();
            this.aBarCode = new System.Windows.Forms.TextBox();
            this.aFlatCaption = new System.Windows.Forms.Label();
            this.aFlat = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.aCustomerCode = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.aCustomerName = new System.Windows.Forms.TextBox();
            this.aFindCustomer = new memdb.controls.button();
            this.label7 = new System.Windows.Forms.Label();
            this.aMethod = new System.Windows.Forms.ComboBox();
            this.label8 = new System.Windows.Forms.Label();
            this.aBank = new System.Windows.Forms.ComboBox();
            this.label9 = new System.Windows.Forms.Label();
            this.aCheque = new System.Windows.Forms.TextBox();
            this.label10 = new System.Windows.Forms.Label();
            this.aBankPrefix = new System.Windows.Forms.TextBox();
            this.label11 = new System.Windows.Forms.Label();
            this.aBankCode = new System.Windows.Forms.TextBox();
            this.label12 = new System.Windows.Forms.Label();
            this.aRemark = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.aSelectAll = new memdb.controls.button();
            this.aUnSelectAll = new memdb.controls.button();
            this.aItemDelete = new memdb.controls.button();
            this.aExpense = new rental.Master.ExpenseGridControl();
            this.label13 = new System.Windows.Forms.Label();
            this.aTotalDue = new memdb.controls.numberinput();
            this.label14 = new System.Windows.Forms.Label();
            this.aOpenBalance = new memdb.controls.numberinput();
            this.label15 = new System.Windows.Forms.Label();
            this.aPaidAmount = new memdb.controls.numberinput();
            this.aPaymentGroup = new System.Windows.Forms.GroupBox();
            this.aPayment1 = new rental.General.PaymentItemControl();
            this.aPayment2 = new rental.General.PaymentItemControl();
            this.aPayment3 = new rental.General.PaymentItemControl();
            this.aPayment4 = new rental.General.PaymentItemControl();
            this.aPayment5 = new rental.General.PaymentItemControl();
            this.aPayment6 = new rental.General.PaymentItemControl();
            this.aCommissionGroup = new System.Windows.Forms.GroupBox();
            this.aCommission1 = new rental.General.PaymentItemControl();
            this.aCommission2 = new rental.General.PaymentItemControl();
            this.aCommission3 = new rental.General.PaymentItemControl();
            this.aCommission4 = new rental.General.PaymentItemControl();
            this.aCommission5 = new rental.General.PaymentItemControl();
            this.label16 = new System.Windows.Forms.Label();
            this.aTotalDueCaption = new System.Windows.Forms.Label();
            this.label17 = new System.Windows.Forms.Label();
            this.aCommissionTotalCaption = new System.Windows.Forms.Label();
            this.label18 = new System.Windows.Forms.Label();
            this.aCommissionBalanceCaption = new System.Windows.Forms.Label();
            this.aPaymentGroup.SuspendLayout();
            this.aCommissionGroup.SuspendLayout();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(10, 15);
            this.label1.Name = "label1";
            this.label1.Text = "收據編號:";
            // 
            // aCode
            // 
            this.aCode.Location = new System.Drawing.Point(92, 12);
            this.aCode.Name = "aCode";
            this.aCode.ReadOnly = true;
            this.aCode.Size = new System.Drawing.Size(140, 28);
            this.aCode.TabStop = false;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(245, 15);
            this.label2.Name = "label2";
            this.label2.Text = "繳款日期:";
            // 
            // aPaidDate
            // 
            this.aPaidDate.CustomFormat = "yyyy/MM/dd";
            this.aPaidDate.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.aPaidDate.Location = new System.Drawing.Point(327, 12);
            this.aPaidDate.Name = "aPaidDate";
            this.aPaidDate.Size = new System.Drawing.Size(140, 28);
            this.aPaidDate.TabIndex = 0;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(480, 15);
            this.label3.Name = "label3";
            this.label3.Text = "條碼:";
            // 
            // aBarCode
            // 
            this.aBarCode.Location = new System.Drawing.Point(530, 12);
            this.aBarCode.MaxLength = 255;
            this.aBarCode.Name = "aBarCode";
            this.aBarCode.Size = new System.Drawing.Size(140, 28);
            this.aBarCode.TabIndex = 1;
            // 
            // aFlatCaption
            // 
            this.aFlatCaption.AutoSize = true;
            this.aFlatCaption.Location = new System.Drawing.Point(683, 15);
            this.aFlatCaption.Name = "aFlatCaption";
            this.aFlatCaption.Text = "物業:";
            // 
            // aFlat
            // 
            this.aFlat.Location = new System.Drawing.Point(733, 12);
            this.aFlat.Name = "aFlat";
            this.aFlat.ReadOnly = true;
            this.aFlat.Size = new System.Drawing.Size(140, 28);
            this.aFlat.TabStop = false;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(10, 50);
            this.label5.Name = "label5";
            this.label5.Text = "會員編號:";
            // 
            // aCustomerCode
            // 
            this.aCustomerCode.Location = new System.Drawing.Point(92, 47);
            this.aCustomerCode.MaxLength = 50;
            this.aCustomerCode.Name = "aCustomerCode";
            this.aCustomerCode.Size = new System.Drawing.Size(140, 28);
            this.aCustomerCode.TabIndex = 2;
            this.aCustomerCode.KeyDown += new System.Windows.Forms.KeyEventHandler(this.OnSearchKeyDown);
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(245, 50);
            this.label6.Name = "label6";
            this.label6.Text = "會員名稱:";
            // 
            // aCustomerName
            // 
            this.aCustomerName.Location = new System.Drawing.Point(327, 47);
            this.aCustomerName.MaxLength = 255;
            this.aCustomerName.Name = "aCustomerName";
            this.aCustomerName.Size = new System.Drawing.Size(200, 28);
            this.aCustomerName.TabIndex = 3;
            this.aCustomerName.KeyDown += new System.Windows.Forms.KeyEventHandler(this.OnSearchKeyDown);
            // 
            // aFindCustomer
            // 
            this.aFindCustomer.Caption = "尋找";
            this.aFindCustomer.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.aFindCustomer.Key = null;
            this.aFindCustomer.Location = new System.Drawing.Point(537, 44);
            this.aFindCustomer.Name = "aFindCustomer";
            this.aFindCustomer.ShortcutKey = System.Windows.Forms.Keys.None;
            this.aFindCustomer.Size = new System.Drawing.Size(93, 34);
            this.aFindCustomer.TabIndex = 4;
            this.aFindCustomer.TabStop = false;
            this.aFindCustomer.Text = "尋找";
            this.aFindCustomer.UseVisualStyleBackColor = false;
            this.aFindCustomer.WidthCount = 1;
            this.aFindCustomer.Click += new System.EventHandler(this.aFindCustomer_Click);
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(10, 85);
            this.label7.Name = "label7";
            this.label7.Text = "付款方法:";
            // 
            // aMethod
            // 
            this.aMethod.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.aMethod.Location = new System.Drawing.Point(92, 82);
            this.aMethod.Name = "aMethod";
            this.aMethod.Size = new System.Drawing.Size(140, 28);
            this.aMethod.TabIndex = 5;
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(245, 85);
            this.label8.Name = "label8";
            this.label8.Text = "銀行:";
            // 
            // aBank
            // 
            this.aBank.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.aBank.Location = new System.Drawing.Point(327, 82);
            this.aBank.Name = "aBank";
            this.aBank.Size = new System.Drawing.Size(140, 28);
            this.aBank.TabIndex = 6;
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(480, 85);
            this.label9.Name = "label9";
            this.label9.Text = "支票號碼:";
            // 
            // aCheque
            // 
            this.aCheque.Location = new System.Drawing.Point(562, 82);
            this.aCheque.MaxLength = 255;
            this.aCheque.Name = "aCheque";
            this.aCheque.Size = new System.Drawing.Size(110, 28);
            this.aCheque.TabIndex = 7;
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(683, 85);
            this.label10.Name = "label10";
            this.label10.Text = "銀行編號:";
            // 
            // aBankPrefix
            // 
            this.aBankPrefix.Location = new System.Drawing.Point(765, 82);
            this.aBankPrefix.MaxLength = 50;
            this.aBankPrefix.Name = "aBankPrefix";
            this.aBankPrefix.Size = new System.Drawing.Size(60, 28);
            this.aBankPrefix.TabIndex = 8;
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(835, 85);
            this.label11.Name = "label11";
            this.label11.Text = "號碼:";
            // 
            // aBankCode
            // 
            this.aBankCode.Location = new System.Drawing.Point(885, 82);
            this.aBankCode.MaxLength = 50;
            this.aBankCode.Name = "aBankCode";
            this.aBankCode.Size = new System.Drawing.Size(110, 28);
            this.aBankCode.TabIndex = 9;
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(10, 120);
            this.label12.Name = "label12";
            this.label12.Text = "備註:";
            // 
            // aRemark
            // 
            this.aRemark.Location = new System.Drawing.Point(92, 117);
            this.aRemark.Name = "aRemark";
            this.aRemark.Size = new System.Drawing.Size(903, 28);
            this.aRemark.TabIndex = 10;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(10, 157);
            this.label4.Name = "label4";
            this.label4.Text = "收費項目:";
            this.label4.Click += new System.EventHandler(this.label4_Click);
            // 
            // aSelectAll
            // 
            this.aSelectAll.Caption = "全選";
            this.aSelectAll.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.aSelectAll.Key = null;
            this.aSelectAll.Location = new System.Drawing.Point(92, 149);
            this.aSelectAll.Name = "aSelectAll";
            this.aSelectAll.ShortcutKey = System.Windows.Forms.Keys.None;
            this.aSelectAll.Size = new System.Drawing.Size(93, 34);
            this.aSelectAll.TabStop = false;
            this.aSelectAll.Text = "全選";
            this.aSelectAll.WidthCount = 1;
            this.aSelectAll.Click += new System.EventHandler(this.aSelectAll_Click);
            // 
            // aUnSelectAll
            // 
            this.aUnSelectAll.Caption = "全不選";
            this.aUnSelectAll.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.aUnSelectAll.Key = null;
            this.aUnSelectAll.Location = new System.Drawing.Point(190, 149);
            this.aUnSelectAll.Name = "aUnSelectAll";
            this.aUnSelectAll.ShortcutKey = System.Windows.Forms.Keys.None;
            this.aUnSelectAll.Size = new System.Drawing.Size(93, 34);
            this.aUnSelectAll.TabStop = false;
            this.aUnSelectAll.Text = "全不選";
            this.aUnSelectAll.WidthCount = 1;
            this.aUnSelectAll.Click += new System.EventHandler(this.aUnSelectAll_Click);
            // 
            // aItemDelete
            // 
            this.aItemDelete.Caption = "刪除項目";
            this.aItemDelete.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.aItemDelete.Key = null;
            this.aItemDelete.Location = new System.Drawing.Point(288, 149);
            this.aItemDelete.Name = "aItemDelete";
            this.aItemDelete.ShortcutKey = System.Windows.Forms.Keys.None;
            this.aItemDelete.Size = new System.Drawing.Size(110, 34);
            this.aItemDelete.TabStop = false;
            this.aItemDelete.Text = "刪除項目";
            this.aItemDelete.WidthCount = 1;
            this.aItemDelete.Click += new System.EventHandler(this.aItemDelete_Click);
            // 
            // aExpense
            // 
            this.aExpense.Location = new System.Drawing.Point(10, 186);
            this.aExpense.Name = "aExpense";
            this.aExpense.Size = new System.Drawing.Size(985, 220);
            this.aExpense.TabIndex = 11;
            this.aExpense.ItemChanged += new System.EventHandler(this.aExpense_ItemChanged);
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(10, 418);
            this.label13.Name = "label13";
            this.label13.Text = "應付總額:";
            // 
            // aTotalDue
            // 
            this.aTotalDue.Location = new System.Drawing.Point(92, 415);
            this.aTotalDue.Name = "aTotalDue";
            this.aTotalDue.ReadOnly = true;
            this.aTotalDue.Size = new System.Drawing.Size(140, 28);
            this.aTotalDue.TabStop = false;
            this.aTotalDue.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Location = new System.Drawing.Point(245, 418);
            this.label14.Name = "label14";
            this.label14.Text = "上期結欠:";
            // 
            // aOpenBalance
            // 
            this.aOpenBalance.Location = new System.Drawing.Point(327, 415);
            this.aOpenBalance.Name = "aOpenBalance";
            this.aOpenBalance.ReadOnly = true;
            this.aOpenBalance.Size = new System.Drawing.Size(140, 28);
            this.aOpenBalance.TabStop = false;
            this.aOpenBalance.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.aOpenBalance.TextChanged += new System.EventHandler(this.OnRefreshTotal);
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Location = new System.Drawing.Point(480, 418);
            this.label15.Name = "label15";
            this.label15.Text = "已付金額:";
            // 
            // aPaidAmount
            // 
            this.aPaidAmount.Location = new System.Drawing.Point(562, 415);
            this.aPaidAmount.Name = "aPaidAmount";
            this.aPaidAmount.ReadOnly = true;
            this.aPaidAmount.Size = new System.Drawing.Size(140, 28);
            this.aPaidAmount.TabStop = false;
            this.aPaidAmount.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // aPaymentGroup
            // 
            this.aPaymentGroup.Controls.Add(this.aPayment1);
            this.aPaymentGroup.Controls.Add(this.aPayment2);
            this.aPaymentGroup.Controls.Add(this.aPayment3);
            this.aPaymentGroup.Controls.Add(this.aPayment4);
            this.aPaymentGroup.Controls.Add(this.aPayment5);
            this.aPaymentGroup.Controls.Add(this.aPayment6);
            this.aPaymentGroup.Location = new System.Drawing.Point(10, 452);
            this.aPaymentGroup.Name = "aPaymentGroup";
            this.aPaymentGroup.Size = new System.Drawing.Size(485, 265);
            this.aPaymentGroup.TabStop = false;
            this.aPaymentGroup.Text = "付款";
            // 
            // aPayment1 .. aPayment6
            // 
            this.aPayment1.Location = new System.Drawing.Point(10, 28);
            this.aPayment1.Name = "aPayment1";
            this.aPayment1.Size = new System.Drawing.Size(446, 38);
            this.aPayment1.TabIndex = 12;
            this.aPayment1.AmountChanged += new System.EventHandler(this.OnPaymentAmountChanged);
            this.aPayment1.ListChanged += new System.EventHandler(this.OnPaymentListChanged);
            this.aPayment2.Location = new System.Drawing.Point(10, 66);
            this.aPayment2.Name = "aPayment2";
            this.aPayment2.Size = new System.Drawing.Size(446, 38);
            this.aPayment2.TabIndex = 13;
            this.aPayment2.AmountChanged += new System.EventHandler(this.OnPaymentAmountChanged);
            this.aPayment2.ListChanged += new System.EventHandler(this.OnPaymentListChanged);
            this.aPayment3.Location = new System.Drawing.Point(10, 104);
            this.aPayment3.Name = "aPayment3";
            this.aPayment3.Size = new System.Drawing.Size(446, 38);
            this.aPayment3.TabIndex = 14;
            this.aPayment3.AmountChanged += new System.EventHandler(this.OnPaymentAmountChanged);
            this.aPayment3.ListChanged += new System.EventHandler(this.OnPaymentListChanged);
            this.aPayment4.Location = new System.Drawing.Point(10, 142);
            this.aPayment4.Name = "aPayment4";
            this.aPayment4.Size = new System.Drawing.Size(446, 38);
            this.aPayment4.TabIndex = 15;
            this.aPayment4.AmountChanged += new System.EventHandler(this.OnPaymentAmountChanged);
            this.aPayment4.ListChanged += new System.EventHandler(this.OnPaymentListChanged);
            this.aPayment5.Location = new System.Drawing.Point(10, 180);
            this.aPayment5.Name = "aPayment5";
            this.aPayment5.Size = new System.Drawing.Size(446, 38);
            this.aPayment5.TabIndex = 16;
            this.aPayment5.AmountChanged += new System.EventHandler(this.OnPaymentAmountChanged);
            this.aPayment5.ListChanged += new System.EventHandler(this.OnPaymentListChanged);
            this.aPayment6.Location = new System.Drawing.Point(10, 218);
            this.aPayment6.Name = "aPayment6";
            this.aPayment6.Size = new System.Drawing.Size(446, 38);
            this.aPayment6.TabIndex = 17;
            this.aPayment6.AmountChanged += new System.EventHandler(this.OnPaymentAmountChanged);
            this.aPayment6.ListChanged += new System.EventHandler(this.OnPaymentListChanged);
            // 
            // aCommissionGroup
            // 
            this.aCommissionGroup.Controls.Add(this.aCommission1);
            this.aCommissionGroup.Controls.Add(this.aCommission2);
            this.aCommissionGroup.Controls.Add(this.aCommission3);
            this.aCommissionGroup.Controls.Add(this.aCommission4);
            this.aCommissionGroup.Controls.Add(this.aCommission5);
            this.aCommissionGroup.Controls.Add(this.label16);
            this.aCommissionGroup.Controls.Add(this.aTotalDueCaption);
            this.aCommissionGroup.Controls.Add(this.label17);
            this.aCommissionGroup.Controls.Add(this.aCommissionTotalCaption);
            this.aCommissionGroup.Controls.Add(this.label18);
            this.aCommissionGroup.Controls.Add(this.aCommissionBalanceCaption);
            this.aCommissionGroup.Location = new System.Drawing.Point(510, 452);
            this.aCommissionGroup.Name = "aCommissionGroup";
            this.aCommissionGroup.Size = new System.Drawing.Size(485, 265);
            this.aCommissionGroup.TabStop = false;
            this.aCommissionGroup.Text = "導師佣金";
            // 
            // aCommission1 .. aCommission5
            // 
            this.aCommission1.Location = new System.Drawing.Point(10, 28);
            this.aCommission1.Name = "aCommission1";
            this.aCommission1.Size = new System.Drawing.Size(446, 38);
            this.aCommission1.TabIndex = 18;
            this.aCommission1.SearchClick += new System.EventHandler(this.OnCommissionSearchClick);
            this.aCommission1.ListChanged += new System.EventHandler(this.OnCommissionListChanged);
            this.aCommission1.DeleteClick += new System.EventHandler(this.OnCommisstionDeleteClick);
            this.aCommission1.AmountChanged += new System.EventHandler(this.OnCommissionAmountChanged);
            this.aCommission2.Location = new System.Drawing.Point(10, 66);
            this.aCommission2.Name = "aCommission2";
            this.aCommission2.Size = new System.Drawing.Size(446, 38);
            this.aCommission2.TabIndex = 19;
            this.aCommission2.SearchClick += new System.EventHandler(this.OnCommissionSearchClick);
            this.aCommission2.ListChanged += new System.EventHandler(this.OnCommissionListChanged);
            this.aCommission2.DeleteClick += new System.EventHandler(this.OnCommisstionDeleteClick);
            this.aCommission2.AmountChanged += new System.EventHandler(this.OnCommissionAmountChanged);
            this.aCommission3.Location = new System.Drawing.Point(10, 104);
            this.aCommission3.Name = "aCommission3";
            this.aCommission3.Size = new System.Drawing.Size(446, 38);
            this.aCommission3.TabIndex = 20;
            this.aCommission3.SearchClick += new System.EventHandler(this.OnCommissionSearchClick);
            this.aCommission3.ListChanged += new System.EventHandler(this.OnCommissionListChanged);
            this.aCommission3.DeleteClick += new System.EventHandler(this.OnCommisstionDeleteClick);
            this.aCommission3.AmountChanged += new System.EventHandler(this.OnCommissionAmountChanged);
            this.aCommission4.Location = new System.Drawing.Point(10, 142);
            this.aCommission4.Name = "aCommission4";
            this.aCommission4.Size = new System.Drawing.Size(446, 38);
            this.aCommission4.TabIndex = 21;
            this.aCommission4.SearchClick += new System.EventHandler(this.OnCommissionSearchClick);
            this.aCommission4.ListChanged += new System.EventHandler(this.OnCommissionListChanged);
            this.aCommission4.DeleteClick += new System.EventHandler(this.OnCommisstionDeleteClick);
            this.aCommission4.AmountChanged += new System.EventHandler(this.OnCommissionAmountChanged);
            this.aCommission5.Location = new System.Drawing.Point(10, 180);
            this.aCommission5.Name = "aCommission5";
            this.aCommission5.Size = new System.Drawing.Size(446, 38);
            this.aCommission5.TabIndex = 22;
            this.aCommission5.SearchClick += new System.EventHandler(this.OnCommissionSearchClick);
            this.aCommission5.ListChanged += new System.EventHandler(this.OnCommissionListChanged);
            this.aCommission5.DeleteClick += new System.EventHandler(this.OnCommisstionDeleteClick);
            this.aCommission5.AmountChanged += new System.EventHandler(this.OnCommissionAmountChanged);
            // 
            // label16 / aTotalDueCaption
            // 
            this.label16.AutoSize = true;
            this.label16.Location = new System.Drawing.Point(15, 230);
            this.label16.Name = "label16";
            this.label16.Text = "總額:";
            this.aTotalDueCaption.Location = new System.Drawing.Point(60, 230);
            this.aTotalDueCaption.Name = "aTotalDueCaption";
            this.aTotalDueCaption.Size = new System.Drawing.Size(90, 20);
            this.aTotalDueCaption.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label17 / aCommissionTotalCaption
            // 
            this.label17.AutoSize = true;
            this.label17.Location = new System.Drawing.Point(165, 230);
            this.label17.Name = "label17";
            this.label17.Text = "佣金:";
            this.aCommissionTotalCaption.Location = new System.Drawing.Point(210, 230);
            this.aCommissionTotalCaption.Name = "aCommissionTotalCaption";
            this.aCommissionTotalCaption.Size = new System.Drawing.Size(90, 20);
            this.aCommissionTotalCaption.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label18 / aCommissionBalanceCaption
            // 
            this.label18.AutoSize = true;
            this.label18.Location = new System.Drawing.Point(315, 230);
            this.label18.Name = "label18";
            this.label18.Text = "餘額:";
            this.aCommissionBalanceCaption.Location = new System.Drawing.Point(360, 230);
            this.aCommissionBalanceCaption.Name = "aCommissionBalanceCaption";
            this.aCommissionBalanceCaption.Size = new System.Drawing.Size(90, 20);
            this.aCommissionBalanceCaption.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // InvoiceEdit
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(10F, 20F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.label1);
            this.Controls.Add(this.aCode);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.aPaidDate);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.aBarCode);
            this.Controls.Add(this.aFlatCaption);
            this.Controls.Add(this.aFlat);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.aCustomerCode);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.aCustomerName);
            this.Controls.Add(this.aFindCustomer);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.aMethod);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.aBank);
            this.Controls.Add(this.label9);
            this.Controls.Add(this.aCheque);
            this.Controls.Add(this.label10);
            this.Controls.Add(this.aBankPrefix);
            this.Controls.Add(this.label11);
            this.Controls.Add(this.aBankCode);
            this.Controls.Add(this.label12);
            this.Controls.Add(this.aRemark);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.aSelectAll);
            this.Controls.Add(this.aUnSelectAll);
            this.Controls.Add(this.aItemDelete);
            this.Controls.Add(this.aExpense);
            this.Controls.Add(this.label13);
            this.Controls.Add(this.aTotalDue);
            this.Controls.Add(this.label14);
            this.Controls.Add(this.aOpenBalance);
            this.Controls.Add(this.label15);
            this.Controls.Add(this.aPaidAmount);
            this.Controls.Add(this.aPaymentGroup);
            this.Controls.Add(this.aCommissionGroup);
            this.Font = new System.Drawing.Font("Microsoft JhengHei UI", 12F);
            this.Margin = new System.Windows.Forms.Padding(5);
            this.Name = "InvoiceEdit";
            this.Size = new System.Drawing.Size(1005, 727);
            this.aPaymentGroup.ResumeLayout(false);
            this.aCommissionGroup.ResumeLayout(false);
            this.aCommissionGroup.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox aCode;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.DateTimePicker aPaidDate;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox aBarCode;
        private System.Windows.Forms.Label aFlatCaption;
        private System.Windows.Forms.TextBox aFlat;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TextBox aCustomerCode;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.TextBox aCustomerName;
        private memdb.controls.button aFindCustomer;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.ComboBox aMethod;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.ComboBox aBank;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.TextBox aCheque;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.TextBox aBankPrefix;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.TextBox aBankCode;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.TextBox aRemark;
        private System.Windows.Forms.Label label4;
        private memdb.controls.button aSelectAll;
        private memdb.controls.button aUnSelectAll;
        private memdb.controls.button aItemDelete;
        private rental.Master.ExpenseGridControl aExpense;
        private System.Windows.Forms.Label label13;
        private memdb.controls.numberinput aTotalDue;
        private System.Windows.Forms.Label label14;
        private memdb.controls.numberinput aOpenBalance;
        private System.Windows.Forms.Label label15;
        private memdb.controls.numberinput aPaidAmount;
        private System.Windows.Forms.GroupBox aPaymentGroup;
        private rental.General.PaymentItemControl aPayment1;
        private rental.General.PaymentItemControl aPayment2;
        private rental.General.PaymentItemControl aPayment3;
        private rental.General.PaymentItemControl aPayment4;
        private rental.General.PaymentItemControl aPayment5;
        private rental.General.PaymentItemControl aPayment6;
        private System.Windows.Forms.GroupBox aCommissionGroup;
        private rental.General.PaymentItemControl aCommission1;
        private rental.General.PaymentItemControl aCommission2;
        private rental.General.PaymentItemControl aCommission3;
        private rental.General.PaymentItemControl aCommission4;
        private rental.General.PaymentItemControl aCommission5;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.Label aTotalDueCaption;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.Label aCommissionTotalCaption;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.Label aCommissionBalanceCaption;
    }
}
