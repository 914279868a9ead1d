namespace rental.General
{
    partial class PaymentItemControl
    {
        /// <summary> 
        /// 設計工具所需的變數。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// 清除任何使用中的資源。
        /// </summary>
        /// <param name="disposing">如果應該處置受控資源則為 true，否則為 false。</param>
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
            System.ComponentModel.ComponentResourceManager resources_ = new System.ComponentModel.ComponentResourceManager(typeof(PaymentItemControl));
            this.aAmount = new memdb.controls.numberinput();
            this.aRemark = new System.Windows.Forms.TextBox();
            this.aList = new System.Windows.Forms.ComboBox();
            this.aSearch = new memdb.controls.button();
            this.aDelete = new memdb.controls.button();
            this.aListValue = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // aAmount
            // 
            this.aAmount.AllowDecimal = false;
            this.aAmount.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.aAmount.Location = new System.Drawing.Point(140, 5);
            this.aAmount.Margin = new System.Windows.Forms.Padding(5);
            this.aAmount.Name = "aAmount";
            this.aAmount.Size = new System.Drawing.Size(73, 28);
            this.aAmount.TabIndex = 2;
            this.aAmount.Text = "0";
            this.aAmount.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.aAmount.TextChanged += new System.EventHandler(this.aAmount_TextChanged);
            // 
            // aRemark
            // 
            this.aRemark.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.aRemark.Location = new System.Drawing.Point(223, 5);
            this.aRemark.Margin = new System.Windows.Forms.Padding(5);
            this.aRemark.Name = "aRemark";
            this.aRemark.Size = new System.Drawing.Size(120, 28);
            this.aRemark.TabIndex = 3;
            this.aRemark.TextChanged += new System.EventHandler(this.aRemark_TextChanged);
            // 
            // aList
            // 
            this.aList.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.aList.FormattingEnabled = true;
            this.aList.Location = new System.Drawing.Point(5, 5);
            this.aList.Margin = new System.Windows.Forms.Padding(5);
            this.aList.Name = "aList";
            this.aList.Size = new System.Drawing.Size(125, 28);
            this.aList.TabIndex = 0;
            this.aList.SelectedIndexChanged += new System.EventHandler(this.aList_SelectedIndexChanged);
            // 
            // aSearch
            // 
            this.aSearch.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.aSearch.BackgroundImage = ((System.Drawing.Image)(resources_.GetObject("aSearch.BackgroundImage")));
            this.aSearch.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.aSearch.Caption = "尋找";
            this.aSearch.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.aSearch.Font = new System.Drawing.Font("Microsoft JhengHei UI", 12F);
            this.aSearch.Key = null;
            this.aSearch.Location = new System.Drawing.Point(351, 4);
            this.aSearch.Name = "aSearch";
            this.aSearch.ShortcutKey = System.Windows.Forms.Keys.None;
            this.aSearch.Size = new System.Drawing.Size(61, 30);
            this.aSearch.TabIndex = 4;
            this.aSearch.TabStop = false;
            this.aSearch.Text = "尋找";
            this.aSearch.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.aSearch.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.aSearch.UseVisualStyleBackColor = false;
            this.aSearch.WidthCount = 1;
            this.aSearch.Click += new System.EventHandler(this.aSearch_Click);
            // 
            // aDelete
            // 
            this.aDelete.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.aDelete.BackgroundImage = ((System.Drawing.Image)(resources_.GetObject("aDelete.BackgroundImage")));
            this.aDelete.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.aDelete.Caption = "X";
            this.aDelete.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.aDelete.Font = new System.Drawing.Font("Microsoft JhengHei UI", 12F);
            this.aDelete.Key = null;
            this.aDelete.Location = new System.Drawing.Point(416, 4);
            this.aDelete.Name = "aDelete";
            this.aDelete.ShortcutKey = System.Windows.Forms.Keys.None;
            this.aDelete.Size = new System.Drawing.Size(25, 30);
            this.aDelete.TabIndex = 5;
            this.aDelete.TabStop = false;
            this.aDelete.Text = "X";
            this.aDelete.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.aDelete.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.aDelete.UseVisualStyleBackColor = false;
            this.aDelete.WidthCount = 1;
            this.aDelete.Click += new System.EventHandler(this.aDelete_Click);
            // 
            // aListValue
            // 
            this.aListValue.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.aListValue.Location = new System.Drawing.Point(5, 5);
            this.aListValue.Margin = new System.Windows.Forms.Padding(5);
            this.aListValue.Name = "aListValue";
            this.aListValue.ReadOnly = true;
            this.aListValue.Size = new System.Drawing.Size(59, 28);
            this.aListValue.TabIndex = 1;
            this.aListValue.Visible = false;
            // 
            // PaymentItemControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(10F, 20F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.aListValue);
            this.Controls.Add(this.aDelete);
            this.Controls.Add(this.aSearch);
            this.Controls.Add(this.aAmount);
            this.Controls.Add(this.aRemark);
            this.Controls.Add(this.aList);
            this.Font = new System.Drawing.Font("Microsoft JhengHei UI", 12F);
            this.Margin = new System.Windows.Forms.Padding(5);
            this.Name = "PaymentItemControl";
            this.Size = new System.Drawing.Size(446, 38);
            this.SizeChanged += new System.EventHandler(this.PaymentItemControl_SizeChanged);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private memdb.controls.numberinput aAmount;
        private System.Windows.Forms.TextBox aRemark;
        private System.Windows.Forms.ComboBox aList;
        private memdb.controls.button aSearch;
        private memdb.controls.button aDelete;
        private System.Windows.Forms.TextBox aListValue;
    }
}
