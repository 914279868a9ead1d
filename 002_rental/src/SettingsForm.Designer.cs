namespace rental
{
    partial class SettingsForm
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
            this.aTab = new System.Windows.Forms.TabControl();
            this.aPageCompany = new System.Windows.Forms.TabPage();
            this.aCompanyPanel = new System.Windows.Forms.TableLayoutPanel();
            this.aPageNumber = new System.Windows.Forms.TabPage();
            this.aNumberPanel = new System.Windows.Forms.TableLayoutPanel();
            this.aPageAccount = new System.Windows.Forms.TabPage();
            this.aAccountPanel = new System.Windows.Forms.TableLayoutPanel();
            this.aPageColor = new System.Windows.Forms.TabPage();
            this.aColorPanel = new System.Windows.Forms.TableLayoutPanel();
            this.aPageText = new System.Windows.Forms.TabPage();
            this.aTextPanel = new System.Windows.Forms.TableLayoutPanel();
            this.aPageLink = new System.Windows.Forms.TabPage();
            this.aLinkPanel = new System.Windows.Forms.TableLayoutPanel();
            this.aPageListing = new System.Windows.Forms.TabPage();
            this.aListingPanel = new System.Windows.Forms.TableLayoutPanel();
            this.aButtonPanel = new System.Windows.Forms.Panel();
            this.aOk = new System.Windows.Forms.Button();
            this.aCancel = new System.Windows.Forms.Button();
            this.aTab.SuspendLayout();
            this.aPageCompany.SuspendLayout();
            this.aPageNumber.SuspendLayout();
            this.aPageAccount.SuspendLayout();
            this.aPageColor.SuspendLayout();
            this.aPageText.SuspendLayout();
            this.aPageLink.SuspendLayout();
            this.aPageListing.SuspendLayout();
            this.aButtonPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // aTab
            // 
            this.aTab.Controls.Add(this.aPageCompany);
            this.aTab.Controls.Add(this.aPageNumber);
            this.aTab.Controls.Add(this.aPageAccount);
            this.aTab.Controls.Add(this.aPageColor);
            this.aTab.Controls.Add(this.aPageText);
            this.aTab.Controls.Add(this.aPageLink);
            this.aTab.Controls.Add(this.aPageListing);
            this.aTab.Dock = System.Windows.Forms.DockStyle.Fill;
            this.aTab.Location = new System.Drawing.Point(0, 0);
            this.aTab.Name = "aTab";
            this.aTab.SelectedIndex = 0;
            this.aTab.Size = new System.Drawing.Size(784, 513);
            this.aTab.TabIndex = 0;
            // 
            // aPageCompany
            // 
            this.aPageCompany.Controls.Add(this.aCompanyPanel);
            this.aPageCompany.Location = new System.Drawing.Point(4, 29);
            this.aPageCompany.Name = "aPageCompany";
            this.aPageCompany.Padding = new System.Windows.Forms.Padding(3);
            this.aPageCompany.Size = new System.Drawing.Size(776, 480);
            this.aPageCompany.TabIndex = 0;
            this.aPageCompany.Text = "公司資料";
            this.aPageCompany.UseVisualStyleBackColor = true;
            // 
            // aCompanyPanel
            // 
            this.aCompanyPanel.AutoScroll = true;
            this.aCompanyPanel.ColumnCount = 2;
            this.aCompanyPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.AutoSize));
            this.aCompanyPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.aCompanyPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.aCompanyPanel.GrowStyle = System.Windows.Forms.TableLayoutPanelGrowStyle.AddRows;
            this.aCompanyPanel.Location = new System.Drawing.Point(3, 3);
            this.aCompanyPanel.Name = "aCompanyPanel";
            this.aCompanyPanel.Size = new System.Drawing.Size(770, 474);
            this.aCompanyPanel.TabIndex = 0;
            // 
            // aPageNumber
            // 
            this.aPageNumber.Controls.Add(this.aNumberPanel);
            this.aPageNumber.Location = new System.Drawing.Point(4, 29);
            this.aPageNumber.Name = "aPageNumber";
            this.aPageNumber.Padding = new System.Windows.Forms.Padding(3);
            this.aPageNumber.Size = new System.Drawing.Size(776, 480);
            this.aPageNumber.TabIndex = 1;
            this.aPageNumber.Text = "編號及打印";
            this.aPageNumber.UseVisualStyleBackColor = true;
            // 
            // aNumberPanel
            // 
            this.aNumberPanel.AutoScroll = true;
            this.aNumberPanel.ColumnCount = 2;
            this.aNumberPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.AutoSize));
            this.aNumberPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.aNumberPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.aNumberPanel.GrowStyle = System.Windows.Forms.TableLayoutPanelGrowStyle.AddRows;
            this.aNumberPanel.Location = new System.Drawing.Point(3, 3);
            this.aNumberPanel.Name = "aNumberPanel";
            this.aNumberPanel.Size = new System.Drawing.Size(770, 474);
            this.aNumberPanel.TabIndex = 0;
            // 
            // aPageAccount
            // 
            this.aPageAccount.Controls.Add(this.aAccountPanel);
            this.aPageAccount.Location = new System.Drawing.Point(4, 29);
            this.aPageAccount.Name = "aPageAccount";
            this.aPageAccount.Padding = new System.Windows.Forms.Padding(3);
            this.aPageAccount.Size = new System.Drawing.Size(776, 480);
            this.aPageAccount.TabIndex = 2;
            this.aPageAccount.Text = "會計";
            this.aPageAccount.UseVisualStyleBackColor = true;
            // 
            // aAccountPanel
            // 
            this.aAccountPanel.AutoScroll = true;
            this.aAccountPanel.ColumnCount = 2;
            this.aAccountPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.AutoSize));
            this.aAccountPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.aAccountPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.aAccountPanel.GrowStyle = System.Windows.Forms.TableLayoutPanelGrowStyle.AddRows;
            this.aAccountPanel.Location = new System.Drawing.Point(3, 3);
            this.aAccountPanel.Name = "aAccountPanel";
            this.aAccountPanel.Size = new System.Drawing.Size(770, 474);
            this.aAccountPanel.TabIndex = 0;
            // 
            // aPageColor
            // 
            this.aPageColor.Controls.Add(this.aColorPanel);
            this.aPageColor.Location = new System.Drawing.Point(4, 29);
            this.aPageColor.Name = "aPageColor";
            this.aPageColor.Padding = new System.Windows.Forms.Padding(3);
            this.aPageColor.Size = new System.Drawing.Size(776, 480);
            this.aPageColor.TabIndex = 3;
            this.aPageColor.Text = "顏色";
            this.aPageColor.UseVisualStyleBackColor = true;
            // 
            // aColorPanel
            // 
            this.aColorPanel.AutoScroll = true;
            this.aColorPanel.ColumnCount = 2;
            this.aColorPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.AutoSize));
            this.aColorPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.aColorPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.aColorPanel.GrowStyle = System.Windows.Forms.TableLayoutPanelGrowStyle.AddRows;
            this.aColorPanel.Location = new System.Drawing.Point(3, 3);
            this.aColorPanel.Name = "aColorPanel";
            this.aColorPanel.Size = new System.Drawing.Size(770, 474);
            this.aColorPanel.TabIndex = 0;
            // 
            // aPageText
            // 
            this.aPageText.Controls.Add(this.aTextPanel);
            this.aPageText.Location = new System.Drawing.Point(4, 29);
            this.aPageText.Name = "aPageText";
            this.aPageText.Padding = new System.Windows.Forms.Padding(3);
            this.aPageText.Size = new System.Drawing.Size(776, 480);
            this.aPageText.TabIndex = 4;
            this.aPageText.Text = "文字";
            this.aPageText.UseVisualStyleBackColor = true;
            // 
            // aTextPanel
            // 
            this.aTextPanel.AutoScroll = true;
            this.aTextPanel.ColumnCount = 2;
            this.aTextPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.AutoSize));
            this.aTextPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.aTextPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.aTextPanel.GrowStyle = System.Windows.Forms.TableLayoutPanelGrowStyle.AddRows;
            this.aTextPanel.Location = new System.Drawing.Point(3, 3);
            this.aTextPanel.Name = "aTextPanel";
            this.aTextPanel.Size = new System.Drawing.Size(770, 474);
            this.aTextPanel.TabIndex = 0;
            // 
            // aPageLink
            // 
            this.aPageLink.Controls.Add(this.aLinkPanel);
            this.aPageLink.Location = new System.Drawing.Point(4, 29);
            this.aPageLink.Name = "aPageLink";
            this.aPageLink.Padding = new System.Windows.Forms.Padding(3);
            this.aPageLink.Size = new System.Drawing.Size(776, 480);
            this.aPageLink.TabIndex = 5;
            this.aPageLink.Text = "連結";
            this.aPageLink.UseVisualStyleBackColor = true;
            // 
            // aLinkPanel
            // 
            this.aLinkPanel.AutoScroll = true;
            this.aLinkPanel.ColumnCount = 2;
            this.aLinkPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.AutoSize));
            this.aLinkPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.aLinkPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.aLinkPanel.GrowStyle = System.Windows.Forms.TableLayoutPanelGrowStyle.AddRows;
            this.aLinkPanel.Location = new System.Drawing.Point(3, 3);
            this.aLinkPanel.Name = "aLinkPanel";
            this.aLinkPanel.Size = new System.Drawing.Size(770, 474);
            this.aLinkPanel.TabIndex = 0;
            // 
            // aPageListing
            // 
            this.aPageListing.Controls.Add(this.aListingPanel);
            this.aPageListing.Location = new System.Drawing.Point(4, 29);
            this.aPageListing.Name = "aPageListing";
            this.aPageListing.Padding = new System.Windows.Forms.Padding(3);
            this.aPageListing.Size = new System.Drawing.Size(776, 480);
            this.aPageListing.TabIndex = 6;
            this.aPageListing.Text = "選擇設定";
            this.aPageListing.UseVisualStyleBackColor = true;
            // 
            // aListingPanel
            // 
            this.aListingPanel.AutoScroll = true;
            this.aListingPanel.ColumnCount = 2;
            this.aListingPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.AutoSize));
            this.aListingPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.aListingPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.aListingPanel.GrowStyle = System.Windows.Forms.TableLayoutPanelGrowStyle.AddRows;
            this.aListingPanel.Location = new System.Drawing.Point(3, 3);
            this.aListingPanel.Name = "aListingPanel";
            this.aListingPanel.Size = new System.Drawing.Size(770, 474);
            this.aListingPanel.TabIndex = 0;
            // 
            // aButtonPanel
            // 
            this.aButtonPanel.Controls.Add(this.aOk);
            this.aButtonPanel.Controls.Add(this.aCancel);
            this.aButtonPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.aButtonPanel.Location = new System.Drawing.Point(0, 513);
            this.aButtonPanel.Name = "aButtonPanel";
            this.aButtonPanel.Size = new System.Drawing.Size(784, 48);
            this.aButtonPanel.TabIndex = 1;
            // 
            // aOk
            // 
            this.aOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.aOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.aOk.Location = new System.Drawing.Point(554, 8);
            this.aOk.Name = "aOk";
            this.aOk.Size = new System.Drawing.Size(105, 32);
            this.aOk.TabIndex = 0;
            this.aOk.Text = "儲存";
            this.aOk.UseVisualStyleBackColor = true;
            // 
            // aCancel
            // 
            this.aCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.aCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.aCancel.Location = new System.Drawing.Point(667, 8);
            this.aCancel.Name = "aCancel";
            this.aCancel.Size = new System.Drawing.Size(105, 32);
            this.aCancel.TabIndex = 1;
            this.aCancel.Text = "關閉";
            this.aCancel.UseVisualStyleBackColor = true;
            // 
            // SettingsForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(10F, 20F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.aCancel;
            this.ClientSize = new System.Drawing.Size(784, 561);
            this.Controls.Add(this.aTab);
            this.Controls.Add(this.aButtonPanel);
            this.Font = new System.Drawing.Font("Microsoft JhengHei UI", 12F);
            this.MinimizeBox = false;
            this.Name = "SettingsForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "其他設定";
            this.aTab.ResumeLayout(false);
            this.aPageCompany.ResumeLayout(false);
            this.aPageNumber.ResumeLayout(false);
            this.aPageAccount.ResumeLayout(false);
            this.aPageColor.ResumeLayout(false);
            this.aPageText.ResumeLayout(false);
            this.aPageLink.ResumeLayout(false);
            this.aPageListing.ResumeLayout(false);
            this.aButtonPanel.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.TabControl aTab;
        private System.Windows.Forms.TabPage aPageCompany;
        private System.Windows.Forms.TableLayoutPanel aCompanyPanel;
        private System.Windows.Forms.TabPage aPageNumber;
        private System.Windows.Forms.TableLayoutPanel aNumberPanel;
        private System.Windows.Forms.TabPage aPageAccount;
        private System.Windows.Forms.TableLayoutPanel aAccountPanel;
        private System.Windows.Forms.TabPage aPageColor;
        private System.Windows.Forms.TableLayoutPanel aColorPanel;
        private System.Windows.Forms.TabPage aPageText;
        private System.Windows.Forms.TableLayoutPanel aTextPanel;
        private System.Windows.Forms.TabPage aPageLink;
        private System.Windows.Forms.TableLayoutPanel aLinkPanel;
        private System.Windows.Forms.TabPage aPageListing;
        private System.Windows.Forms.TableLayoutPanel aListingPanel;
        private System.Windows.Forms.Panel aButtonPanel;
        private System.Windows.Forms.Button aOk;
        private System.Windows.Forms.Button aCancel;
    }
}
