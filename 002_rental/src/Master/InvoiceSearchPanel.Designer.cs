namespace rental.Master
{
    partial class InvoiceSearchPanel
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
            this.aCustomerPanel = new System.Windows.Forms.Panel();
            this.label1 = new System.Windows.Forms.Label();
            this.aCustomerCode = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.aCustomerName = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.aCustomerTel = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.aCustomerEmail = new System.Windows.Forms.TextBox();
            this.aContractPanel = new System.Windows.Forms.Panel();
            this.label5 = new System.Windows.Forms.Label();
            this.aRefNo = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.aSource = new System.Windows.Forms.ComboBox();
            this.aFlatPanel = new System.Windows.Forms.Panel();
            this.label7 = new System.Windows.Forms.Label();
            this.aArea = new System.Windows.Forms.ComboBox();
            this.label8 = new System.Windows.Forms.Label();
            this.aFloor = new System.Windows.Forms.TextBox();
            this.label9 = new System.Windows.Forms.Label();
            this.aBlock = new System.Windows.Forms.TextBox();
            this.label10 = new System.Windows.Forms.Label();
            this.aNumber = new System.Windows.Forms.TextBox();
            this.label11 = new System.Windows.Forms.Label();
            this.aCode = new System.Windows.Forms.TextBox();
            this.label12 = new System.Windows.Forms.Label();
            this.aContract = new System.Windows.Forms.TextBox();
            this.label13 = new System.Windows.Forms.Label();
            this.aOwner = new System.Windows.Forms.ComboBox();
            this.aCarPanel = new System.Windows.Forms.Panel();
            this.label14 = new System.Windows.Forms.Label();
            this.aCode3 = new System.Windows.Forms.TextBox();
            this.label15 = new System.Windows.Forms.Label();
            this.aOwner3 = new System.Windows.Forms.ComboBox();
            this.aReportPanel = new System.Windows.Forms.Panel();
            this.label16 = new System.Windows.Forms.Label();
            this.aInvoiceCode2 = new System.Windows.Forms.TextBox();
            this.label17 = new System.Windows.Forms.Label();
            this.aCheque = new System.Windows.Forms.TextBox();
            this.label18 = new System.Windows.Forms.Label();
            this.aStartDate = new System.Windows.Forms.DateTimePicker();
            this.label19 = new System.Windows.Forms.Label();
            this.aEndDate = new System.Windows.Forms.DateTimePicker();
            this.aYearMonthPanel = new System.Windows.Forms.Panel();
            this.aDateCaption = new System.Windows.Forms.Label();
            this.aStartYearMonth = new System.Windows.Forms.DateTimePicker();
            this.aEndYearMonthCaption = new System.Windows.Forms.Label();
            this.aEndYearMonth = new System.Windows.Forms.DateTimePicker();
            this.aGroupCaption = new System.Windows.Forms.Label();
            this.aGroup = new System.Windows.Forms.ComboBox();
            this.aOwner2Caption = new System.Windows.Forms.Label();
            this.aOwner2 = new System.Windows.Forms.ComboBox();
            this.aOtherCaption = new System.Windows.Forms.Label();
            this.aOther = new System.Windows.Forms.ComboBox();
            this.aDatePanel = new System.Windows.Forms.Panel();
            this.aDate = new rental.General.DateRangeSearch();
            this.aInvoiceCodeCaption = new System.Windows.Forms.Label();
            this.aInvoiceCode = new System.Windows.Forms.TextBox();
            this.aSearchPanel = new System.Windows.Forms.Panel();
            this.aSearch = new memdb.controls.button();
            this.aCustomerPanel.SuspendLayout();
            this.aContractPanel.SuspendLayout();
            this.aFlatPanel.SuspendLayout();
            this.aCarPanel.SuspendLayout();
            this.aReportPanel.SuspendLayout();
            this.aYearMonthPanel.SuspendLayout();
            this.aDatePanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(5, 10);
            this.label1.Name = "label1";
            this.label1.Text = "會員編號:";
            // 
            // aCustomerCode
            // 
            this.aCustomerCode.Location = new System.Drawing.Point(92, 6);
            this.aCustomerCode.Name = "aCustomerCode";
            this.aCustomerCode.Size = new System.Drawing.Size(110, 28);
            this.aCustomerCode.MaxLength = 50;
            this.aCustomerCode.KeyDown += new System.Windows.Forms.KeyEventHandler(this.OnKeyDown);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(212, 10);
            this.label2.Name = "label2";
            this.label2.Text = "名稱:";
            // 
            // aCustomerName
            // 
            this.aCustomerName.Location = new System.Drawing.Point(267, 6);
            this.aCustomerName.Name = "aCustomerName";
            this.aCustomerName.Size = new System.Drawing.Size(110, 28);
            this.aCustomerName.MaxLength = 50;
            this.aCustomerName.KeyDown += new System.Windows.Forms.KeyEventHandler(this.OnKeyDown);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(387, 10);
            this.label3.Name = "label3";
            this.label3.Text = "電話:";
            // 
            // aCustomerTel
            // 
            this.aCustomerTel.Location = new System.Drawing.Point(442, 6);
            this.aCustomerTel.Name = "aCustomerTel";
            this.aCustomerTel.Size = new System.Drawing.Size(110, 28);
            this.aCustomerTel.MaxLength = 50;
            this.aCustomerTel.KeyDown += new System.Windows.Forms.KeyEventHandler(this.OnKeyDown);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(562, 10);
            this.label4.Name = "label4";
            this.label4.Text = "電郵:";
            // 
            // aCustomerEmail
            // 
            this.aCustomerEmail.Location = new System.Drawing.Point(617, 6);
            this.aCustomerEmail.Name = "aCustomerEmail";
            this.aCustomerEmail.Size = new System.Drawing.Size(150, 28);
            this.aCustomerEmail.MaxLength = 50;
            this.aCustomerEmail.KeyDown += new System.Windows.Forms.KeyEventHandler(this.OnKeyDown);
            // 
            // aCustomerPanel
            // 
            this.aCustomerPanel.Controls.Add(this.label1);
            this.aCustomerPanel.Controls.Add(this.aCustomerCode);
            this.aCustomerPanel.Controls.Add(this.label2);
            this.aCustomerPanel.Controls.Add(this.aCustomerName);
            this.aCustomerPanel.Controls.Add(this.label3);
            this.aCustomerPanel.Controls.Add(this.aCustomerTel);
            this.aCustomerPanel.Controls.Add(this.label4);
            this.aCustomerPanel.Controls.Add(this.aCustomerEmail);
            this.aCustomerPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.aCustomerPanel.Name = "aCustomerPanel";
            this.aCustomerPanel.Size = new System.Drawing.Size(880, 40);
            this.aCustomerPanel.Visible = false;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(5, 10);
            this.label5.Name = "label5";
            this.label5.Text = "參考編號:";
            // 
            // aRefNo
            // 
            this.aRefNo.Location = new System.Drawing.Point(92, 6);
            this.aRefNo.Name = "aRefNo";
            this.aRefNo.Size = new System.Drawing.Size(110, 28);
            this.aRefNo.MaxLength = 50;
            this.aRefNo.KeyDown += new System.Windows.Forms.KeyEventHandler(this.OnKeyDown);
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(212, 10);
            this.label6.Name = "label6";
            this.label6.Text = "來源:";
            // 
            // aSource
            // 
            this.aSource.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.aSource.Location = new System.Drawing.Point(267, 6);
            this.aSource.Name = "aSource";
            this.aSource.Size = new System.Drawing.Size(150, 28);
            // 
            // aContractPanel
            // 
            this.aContractPanel.Controls.Add(this.label5);
            this.aContractPanel.Controls.Add(this.aRefNo);
            this.aContractPanel.Controls.Add(this.label6);
            this.aContractPanel.Controls.Add(this.aSource);
            this.aContractPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.aContractPanel.Name = "aContractPanel";
            this.aContractPanel.Size = new System.Drawing.Size(880, 40);
            this.aContractPanel.Visible = false;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(5, 10);
            this.label7.Name = "label7";
            this.label7.Text = "區域:";
            // 
            // aArea
            // 
            this.aArea.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.aArea.Location = new System.Drawing.Point(60, 6);
            this.aArea.Name = "aArea";
            this.aArea.Size = new System.Drawing.Size(150, 28);
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(220, 10);
            this.label8.Name = "label8";
            this.label8.Text = "樓層:";
            // 
            // aFloor
            // 
            this.aFloor.Location = new System.Drawing.Point(275, 6);
            this.aFloor.Name = "aFloor";
            this.aFloor.Size = new System.Drawing.Size(70, 28);
            this.aFloor.MaxLength = 50;
            this.aFloor.KeyDown += new System.Windows.Forms.KeyEventHandler(this.OnKeyDown);
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(355, 10);
            this.label9.Name = "label9";
            this.label9.Text = "座數:";
            // 
            // aBlock
            // 
            this.aBlock.Location = new System.Drawing.Point(410, 6);
            this.aBlock.Name = "aBlock";
            this.aBlock.Size = new System.Drawing.Size(70, 28);
            this.aBlock.MaxLength = 50;
            this.aBlock.KeyDown += new System.Windows.Forms.KeyEventHandler(this.OnKeyDown);
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(490, 10);
            this.label10.Name = "label10";
            this.label10.Text = "單位:";
            // 
            // aNumber
            // 
            this.aNumber.Location = new System.Drawing.Point(545, 6);
            this.aNumber.Name = "aNumber";
            this.aNumber.Size = new System.Drawing.Size(70, 28);
            this.aNumber.MaxLength = 50;
            this.aNumber.KeyDown += new System.Windows.Forms.KeyEventHandler(this.OnKeyDown);
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(5, 45);
            this.label11.Name = "label11";
            this.label11.Text = "物業號:";
            // 
            // aCode
            // 
            this.aCode.Location = new System.Drawing.Point(76, 41);
            this.aCode.Name = "aCode";
            this.aCode.Size = new System.Drawing.Size(110, 28);
            this.aCode.MaxLength = 50;
            this.aCode.KeyDown += new System.Windows.Forms.KeyEventHandler(this.OnKeyDown);
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(196, 45);
            this.label12.Name = "label12";
            this.label12.Text = "合約:";
            // 
            // aContract
            // 
            this.aContract.Location = new System.Drawing.Point(251, 41);
            this.aContract.Name = "aContract";
            this.aContract.Size = new System.Drawing.Size(110, 28);
            this.aContract.MaxLength = 50;
            this.aContract.KeyDown += new System.Windows.Forms.KeyEventHandler(this.OnKeyDown);
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(371, 45);
            this.label13.Name = "label13";
            this.label13.Text = "業主:";
            // 
            // aOwner
            // 
            this.aOwner.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.aOwner.Location = new System.Drawing.Point(426, 41);
            this.aOwner.Name = "aOwner";
            this.aOwner.Size = new System.Drawing.Size(150, 28);
            // 
            // aFlatPanel
            // 
            this.aFlatPanel.Controls.Add(this.label7);
            this.aFlatPanel.Controls.Add(this.aArea);
            this.aFlatPanel.Controls.Add(this.label8);
            this.aFlatPanel.Controls.Add(this.aFloor);
            this.aFlatPanel.Controls.Add(this.label9);
            this.aFlatPanel.Controls.Add(this.aBlock);
            this.aFlatPanel.Controls.Add(this.label10);
            this.aFlatPanel.Controls.Add(this.aNumber);
            this.aFlatPanel.Controls.Add(this.label11);
            this.aFlatPanel.Controls.Add(this.aCode);
            this.aFlatPanel.Controls.Add(this.label12);
            this.aFlatPanel.Controls.Add(this.aContract);
            this.aFlatPanel.Controls.Add(this.label13);
            this.aFlatPanel.Controls.Add(this.aOwner);
            this.aFlatPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.aFlatPanel.Name = "aFlatPanel";
            this.aFlatPanel.Size = new System.Drawing.Size(880, 75);
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Location = new System.Drawing.Point(5, 10);
            this.label14.Name = "label14";
            this.label14.Text = "車位號:";
            // 
            // aCode3
            // 
            this.aCode3.Location = new System.Drawing.Point(76, 6);
            this.aCode3.Name = "aCode3";
            this.aCode3.Size = new System.Drawing.Size(110, 28);
            this.aCode3.MaxLength = 50;
            this.aCode3.KeyDown += new System.Windows.Forms.KeyEventHandler(this.OnKeyDown);
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Location = new System.Drawing.Point(196, 10);
            this.label15.Name = "label15";
            this.label15.Text = "業主:";
            // 
            // aOwner3
            // 
            this.aOwner3.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.aOwner3.Location = new System.Drawing.Point(251, 6);
            this.aOwner3.Name = "aOwner3";
            this.aOwner3.Size = new System.Drawing.Size(150, 28);
            // 
            // aCarPanel
            // 
            this.aCarPanel.Controls.Add(this.label14);
            this.aCarPanel.Controls.Add(this.aCode3);
            this.aCarPanel.Controls.Add(this.label15);
            this.aCarPanel.Controls.Add(this.aOwner3);
            this.aCarPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.aCarPanel.Name = "aCarPanel";
            this.aCarPanel.Size = new System.Drawing.Size(880, 40);
            this.aCarPanel.Visible = false;
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.Location = new System.Drawing.Point(5, 10);
            this.label16.Name = "label16";
            this.label16.Text = "收據編號:";
            // 
            // aInvoiceCode2
            // 
            this.aInvoiceCode2.Location = new System.Drawing.Point(92, 6);
            this.aInvoiceCode2.Name = "aInvoiceCode2";
            this.aInvoiceCode2.Size = new System.Drawing.Size(110, 28);
            this.aInvoiceCode2.MaxLength = 50;
            this.aInvoiceCode2.KeyDown += new System.Windows.Forms.KeyEventHandler(this.OnKeyDown);
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.Location = new System.Drawing.Point(212, 10);
            this.label17.Name = "label17";
            this.label17.Text = "支票號碼:";
            // 
            // aCheque
            // 
            this.aCheque.Location = new System.Drawing.Point(299, 6);
            this.aCheque.Name = "aCheque";
            this.aCheque.Size = new System.Drawing.Size(110, 28);
            this.aCheque.MaxLength = 50;
            this.aCheque.KeyDown += new System.Windows.Forms.KeyEventHandler(this.OnKeyDown);
            // 
            // label18
            // 
            this.label18.AutoSize = true;
            this.label18.Location = new System.Drawing.Point(419, 10);
            this.label18.Name = "label18";
            this.label18.Text = "日期:";
            // 
            // aStartDate
            // 
            this.aStartDate.CustomFormat = "yyyy/MM/dd";
            this.aStartDate.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.aStartDate.Location = new System.Drawing.Point(474, 6);
            this.aStartDate.Name = "aStartDate";
            this.aStartDate.Size = new System.Drawing.Size(120, 28);
            // 
            // label19
            // 
            this.label19.AutoSize = true;
            this.label19.Location = new System.Drawing.Point(604, 10);
            this.label19.Name = "label19";
            this.label19.Text = "至";
            // 
            // aEndDate
            // 
            this.aEndDate.CustomFormat = "yyyy/MM/dd";
            this.aEndDate.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.aEndDate.Location = new System.Drawing.Point(635, 6);
            this.aEndDate.Name = "aEndDate";
            this.aEndDate.Size = new System.Drawing.Size(120, 28);
            // 
            // aReportPanel
            // 
            this.aReportPanel.Controls.Add(this.label16);
            this.aReportPanel.Controls.Add(this.aInvoiceCode2);
            this.aReportPanel.Controls.Add(this.label17);
            this.aReportPanel.Controls.Add(this.aCheque);
            this.aReportPanel.Controls.Add(this.label18);
            this.aReportPanel.Controls.Add(this.aStartDate);
            this.aReportPanel.Controls.Add(this.label19);
            this.aReportPanel.Controls.Add(this.aEndDate);
            this.aReportPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.aReportPanel.Name = "aReportPanel";
            this.aReportPanel.Size = new System.Drawing.Size(880, 40);
            this.aReportPanel.Visible = false;
            // 
            // aDateCaption
            // 
            this.aDateCaption.AutoSize = true;
            this.aDateCaption.Location = new System.Drawing.Point(5, 10);
            this.aDateCaption.Name = "aDateCaption";
            this.aDateCaption.Text = "日期:";
            // 
            // aStartYearMonth
            // 
            this.aStartYearMonth.CustomFormat = "yyyy/MM";
            this.aStartYearMonth.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.aStartYearMonth.Location = new System.Drawing.Point(60, 6);
            this.aStartYearMonth.Name = "aStartYearMonth";
            this.aStartYearMonth.Size = new System.Drawing.Size(100, 28);
            // 
            // aEndYearMonthCaption
            // 
            this.aEndYearMonthCaption.AutoSize = true;
            this.aEndYearMonthCaption.Location = new System.Drawing.Point(170, 10);
            this.aEndYearMonthCaption.Name = "aEndYearMonthCaption";
            this.aEndYearMonthCaption.Text = "至";
            // 
            // aEndYearMonth
            // 
            this.aEndYearMonth.CustomFormat = "yyyy/MM";
            this.aEndYearMonth.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.aEndYearMonth.Location = new System.Drawing.Point(201, 6);
            this.aEndYearMonth.Name = "aEndYearMonth";
            this.aEndYearMonth.Size = new System.Drawing.Size(100, 28);
            // 
            // aGroupCaption
            // 
            this.aGroupCaption.AutoSize = true;
            this.aGroupCaption.Location = new System.Drawing.Point(311, 10);
            this.aGroupCaption.Name = "aGroupCaption";
            this.aGroupCaption.Text = "類別:";
            // 
            // aGroup
            // 
            this.aGroup.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.aGroup.Location = new System.Drawing.Point(366, 6);
            this.aGroup.Name = "aGroup";
            this.aGroup.Size = new System.Drawing.Size(110, 28);
            // 
            // aOwner2Caption
            // 
            this.aOwner2Caption.AutoSize = true;
            this.aOwner2Caption.Location = new System.Drawing.Point(486, 10);
            this.aOwner2Caption.Name = "aOwner2Caption";
            this.aOwner2Caption.Text = "業主:";
            // 
            // aOwner2
            // 
            this.aOwner2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.aOwner2.Location = new System.Drawing.Point(541, 6);
            this.aOwner2.Name = "aOwner2";
            this.aOwner2.Size = new System.Drawing.Size(130, 28);
            // 
            // aOtherCaption
            // 
            this.aOtherCaption.AutoSize = true;
            this.aOtherCaption.Location = new System.Drawing.Point(681, 10);
            this.aOtherCaption.Name = "aOtherCaption";
            this.aOtherCaption.Text = "";
            this.aOtherCaption.Visible = false;
            // 
            // aOther
            // 
            this.aOther.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.aOther.Location = new System.Drawing.Point(781, 6);
            this.aOther.Name = "aOther";
            this.aOther.Size = new System.Drawing.Size(130, 28);
            this.aOther.Visible = false;
            // 
            // aYearMonthPanel
            // 
            this.aYearMonthPanel.Controls.Add(this.aDateCaption);
            this.aYearMonthPanel.Controls.Add(this.aStartYearMonth);
            this.aYearMonthPanel.Controls.Add(this.aEndYearMonthCaption);
            this.aYearMonthPanel.Controls.Add(this.aEndYearMonth);
            this.aYearMonthPanel.Controls.Add(this.aGroupCaption);
            this.aYearMonthPanel.Controls.Add(this.aGroup);
            this.aYearMonthPanel.Controls.Add(this.aOwner2Caption);
            this.aYearMonthPanel.Controls.Add(this.aOwner2);
            this.aYearMonthPanel.Controls.Add(this.aOtherCaption);
            this.aYearMonthPanel.Controls.Add(this.aOther);
            this.aYearMonthPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.aYearMonthPanel.Name = "aYearMonthPanel";
            this.aYearMonthPanel.Size = new System.Drawing.Size(880, 40);
            this.aYearMonthPanel.Visible = false;
            // 
            // aDate
            // 
            this.aDate.Location = new System.Drawing.Point(0, 0);
            this.aDate.Name = "aDate";
            this.aDate.Size = new System.Drawing.Size(736, 39);
            // 
            // aInvoiceCodeCaption
            // 
            this.aInvoiceCodeCaption.AutoSize = true;
            this.aInvoiceCodeCaption.Location = new System.Drawing.Point(740, 10);
            this.aInvoiceCodeCaption.Name = "aInvoiceCodeCaption";
            this.aInvoiceCodeCaption.Text = "收據:";
            // 
            // aInvoiceCode
            // 
            this.aInvoiceCode.Location = new System.Drawing.Point(795, 6);
            this.aInvoiceCode.Name = "aInvoiceCode";
            this.aInvoiceCode.Size = new System.Drawing.Size(100, 28);
            this.aInvoiceCode.MaxLength = 50;
            this.aInvoiceCode.KeyDown += new System.Windows.Forms.KeyEventHandler(this.OnKeyDown);
            // 
            // aDatePanel
            // 
            this.aDatePanel.Controls.Add(this.aDate);
            this.aDatePanel.Controls.Add(this.aInvoiceCodeCaption);
            this.aDatePanel.Controls.Add(this.aInvoiceCode);
            this.aDatePanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.aDatePanel.Name = "aDatePanel";
            this.aDatePanel.Size = new System.Drawing.Size(880, 40);
            this.aDatePanel.Visible = false;
            // 
            // aSearch
            // 
            this.aSearch.Caption = "尋找";
            this.aSearch.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.aSearch.Key = null;
            this.aSearch.Location = new System.Drawing.Point(3, 5);
            this.aSearch.Name = "aSearch";
            this.aSearch.ShortcutKey = System.Windows.Forms.Keys.None;
            this.aSearch.Size = new System.Drawing.Size(93, 34);
            this.aSearch.TabStop = false;
            this.aSearch.Text = "尋找";
            this.aSearch.UseVisualStyleBackColor = false;
            this.aSearch.WidthCount = 1;
            this.aSearch.Click += new System.EventHandler(this.aSearch_Click);
            // 
            // aSearchPanel
            // 
            this.aSearchPanel.Controls.Add(this.aSearch);
            this.aSearchPanel.Dock = System.Windows.Forms.DockStyle.Right;
            this.aSearchPanel.Name = "aSearchPanel";
            this.aSearchPanel.Size = new System.Drawing.Size(100, 75);
            // 
            // InvoiceSearchPanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(10F, 20F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.aDatePanel);
            this.Controls.Add(this.aYearMonthPanel);
            this.Controls.Add(this.aReportPanel);
            this.Controls.Add(this.aCarPanel);
            this.Controls.Add(this.aFlatPanel);
            this.Controls.Add(this.aContractPanel);
            this.Controls.Add(this.aCustomerPanel);
            this.Controls.Add(this.aSearchPanel);
            this.Font = new System.Drawing.Font("Microsoft JhengHei UI", 12F);
            this.Margin = new System.Windows.Forms.Padding(5);
            this.Name = "InvoiceSearchPanel";
            this.Size = new System.Drawing.Size(980, 75);
            this.aCustomerPanel.ResumeLayout(false);
            this.aCustomerPanel.PerformLayout();
            this.aContractPanel.ResumeLayout(false);
            this.aContractPanel.PerformLayout();
            this.aFlatPanel.ResumeLayout(false);
            this.aFlatPanel.PerformLayout();
            this.aCarPanel.ResumeLayout(false);
            this.aCarPanel.PerformLayout();
            this.aReportPanel.ResumeLayout(false);
            this.aReportPanel.PerformLayout();
            this.aYearMonthPanel.ResumeLayout(false);
            this.aYearMonthPanel.PerformLayout();
            this.aDatePanel.ResumeLayout(false);
            this.aDatePanel.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.Panel aCustomerPanel;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox aCustomerCode;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox aCustomerName;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox aCustomerTel;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox aCustomerEmail;
        private System.Windows.Forms.Panel aContractPanel;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TextBox aRefNo;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.ComboBox aSource;
        private System.Windows.Forms.Panel aFlatPanel;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.ComboBox aArea;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.TextBox aFloor;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.TextBox aBlock;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.TextBox aNumber;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.TextBox aCode;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.TextBox aContract;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.ComboBox aOwner;
        private System.Windows.Forms.Panel aCarPanel;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.TextBox aCode3;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.ComboBox aOwner3;
        private System.Windows.Forms.Panel aReportPanel;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.TextBox aInvoiceCode2;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.TextBox aCheque;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.DateTimePicker aStartDate;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.DateTimePicker aEndDate;
        private System.Windows.Forms.Panel aYearMonthPanel;
        private System.Windows.Forms.Label aDateCaption;
        private System.Windows.Forms.DateTimePicker aStartYearMonth;
        private System.Windows.Forms.Label aEndYearMonthCaption;
        private System.Windows.Forms.DateTimePicker aEndYearMonth;
        private System.Windows.Forms.Label aGroupCaption;
        private System.Windows.Forms.ComboBox aGroup;
        private System.Windows.Forms.Label aOwner2Caption;
        private System.Windows.Forms.ComboBox aOwner2;
        private System.Windows.Forms.Label aOtherCaption;
        private System.Windows.Forms.ComboBox aOther;
        private System.Windows.Forms.Panel aDatePanel;
        private rental.General.DateRangeSearch aDate;
        private System.Windows.Forms.Label aInvoiceCodeCaption;
        private System.Windows.Forms.TextBox aInvoiceCode;
        private System.Windows.Forms.Panel aSearchPanel;
        private memdb.controls.button aSearch;
    }
}
