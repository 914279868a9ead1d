namespace rental.Report
{
    partial class FlatOutstandingButtonSearch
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FlatOutstandingButtonSearch));
            this.aInvoiceEdit = new memdb.controls.button();
            this.aInvoiceList = new memdb.controls.button();
            this.aCommandPanel = new System.Windows.Forms.Panel();
            this.aContractEdit = new memdb.controls.button();
            this.aTemplate = new rental.Master.TemplateListControl();
            this.aCommandPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // aInvoiceEdit
            // 
            this.aInvoiceEdit.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("aInvoiceEdit.BackgroundImage")));
            this.aInvoiceEdit.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.aInvoiceEdit.Caption = "繳款";
            this.aInvoiceEdit.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.aInvoiceEdit.Font = new System.Drawing.Font("Microsoft JhengHei UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.aInvoiceEdit.Key = null;
            this.aInvoiceEdit.Location = new System.Drawing.Point(3, 12);
            this.aInvoiceEdit.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.aInvoiceEdit.Name = "aInvoiceEdit";
            this.aInvoiceEdit.ShortcutKey = System.Windows.Forms.Keys.F3;
            this.aInvoiceEdit.Size = new System.Drawing.Size(110, 56);
            this.aInvoiceEdit.TabIndex = 0;
            this.aInvoiceEdit.Text = "繳款 F3";
            this.aInvoiceEdit.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.aInvoiceEdit.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.aInvoiceEdit.UseVisualStyleBackColor = false;
            this.aInvoiceEdit.WidthCount = 1;
            this.aInvoiceEdit.Click += new System.EventHandler(this.aInvoiceEdit_Click);
            // 
            // aInvoiceList
            // 
            this.aInvoiceList.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("aInvoiceList.BackgroundImage")));
            this.aInvoiceList.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.aInvoiceList.Caption = "繳款記錄";
            this.aInvoiceList.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.aInvoiceList.Font = new System.Drawing.Font("Microsoft JhengHei UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.aInvoiceList.Key = null;
            this.aInvoiceList.Location = new System.Drawing.Point(119, 12);
            this.aInvoiceList.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.aInvoiceList.Name = "aInvoiceList";
            this.aInvoiceList.ShortcutKey = System.Windows.Forms.Keys.F4;
            this.aInvoiceList.Size = new System.Drawing.Size(110, 56);
            this.aInvoiceList.TabIndex = 1;
            this.aInvoiceList.Text = "繳款記錄 F4";
            this.aInvoiceList.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.aInvoiceList.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.aInvoiceList.UseVisualStyleBackColor = false;
            this.aInvoiceList.WidthCount = 1;
            this.aInvoiceList.Click += new System.EventHandler(this.aInvoiceList_Click);
            // 
            // aCommandPanel
            // 
            this.aCommandPanel.Controls.Add(this.aContractEdit);
            this.aCommandPanel.Controls.Add(this.aInvoiceList);
            this.aCommandPanel.Controls.Add(this.aInvoiceEdit);
            this.aCommandPanel.Dock = System.Windows.Forms.DockStyle.Left;
            this.aCommandPanel.Location = new System.Drawing.Point(0, 0);
            this.aCommandPanel.Name = "aCommandPanel";
            this.aCommandPanel.Size = new System.Drawing.Size(361, 78);
            this.aCommandPanel.TabIndex = 0;
            this.aCommandPanel.Paint += new System.Windows.Forms.PaintEventHandler(this.aCommandPanel_Paint);
            // 
            // aContractEdit
            // 
            this.aContractEdit.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("aContractEdit.BackgroundImage")));
            this.aContractEdit.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.aContractEdit.Caption = "合約管理";
            this.aContractEdit.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.aContractEdit.Font = new System.Drawing.Font("Microsoft JhengHei UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.aContractEdit.Key = null;
            this.aContractEdit.Location = new System.Drawing.Point(235, 12);
            this.aContractEdit.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.aContractEdit.Name = "aContractEdit";
            this.aContractEdit.ShortcutKey = System.Windows.Forms.Keys.F5;
            this.aContractEdit.Size = new System.Drawing.Size(110, 56);
            this.aContractEdit.TabIndex = 2;
            this.aContractEdit.Text = "合約管理 F5";
            this.aContractEdit.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.aContractEdit.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.aContractEdit.UseVisualStyleBackColor = false;
            this.aContractEdit.WidthCount = 1;
            this.aContractEdit.Click += new System.EventHandler(this.aContractEdit_Click);
            // 
            // aTemplate
            // 
            this.aTemplate.Dock = System.Windows.Forms.DockStyle.Fill;
            this.aTemplate.Font = new System.Drawing.Font("Microsoft JhengHei UI", 12F);
            this.aTemplate.Location = new System.Drawing.Point(361, 0);
            this.aTemplate.Margin = new System.Windows.Forms.Padding(5);
            this.aTemplate.Name = "aTemplate";
            this.aTemplate.Size = new System.Drawing.Size(415, 78);
            this.aTemplate.TabIndex = 1;
            this.aTemplate.TemplateClick += new System.EventHandler<rental.Master.TemplateListControl.TemplateClickArgs>(this.aTemplate_TemplateClick);
            // 
            // FlatOutstandingButtonSearch
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(10F, 20F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.aTemplate);
            this.Controls.Add(this.aCommandPanel);
            this.Font = new System.Drawing.Font("Microsoft JhengHei UI", 12F);
            this.Margin = new System.Windows.Forms.Padding(5);
            this.Name = "FlatOutstandingButtonSearch";
            this.Size = new System.Drawing.Size(776, 78);
            this.aCommandPanel.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private memdb.controls.button aInvoiceList;
        private memdb.controls.button aInvoiceEdit;
        private rental.Master.TemplateListControl aTemplate;
        private System.Windows.Forms.Panel aCommandPanel;
        private memdb.controls.button aContractEdit;
    }
}
