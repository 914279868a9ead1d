namespace rental.Master
{
    partial class ChangeKeyForm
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ChangeKeyForm));
            this.aLockerCaption = new System.Windows.Forms.Label();
            this.aOldLocker = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.aNewLocker = new System.Windows.Forms.TextBox();
            this.aChangeKey = new memdb.controls.button();
            this.aCancel = new memdb.controls.button();
            this.aNewLockerStatus = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // aLockerCaption
            // 
            this.aLockerCaption.AutoSize = true;
            this.aLockerCaption.Location = new System.Drawing.Point(44, 29);
            this.aLockerCaption.Name = "aLockerCaption";
            this.aLockerCaption.Size = new System.Drawing.Size(109, 20);
            this.aLockerCaption.TabIndex = 68;
            this.aLockerCaption.Text = "已借用儲物櫃:";
            // 
            // aOldLocker
            // 
            this.aOldLocker.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.aOldLocker.Location = new System.Drawing.Point(155, 26);
            this.aOldLocker.MaxLength = 50;
            this.aOldLocker.Name = "aOldLocker";
            this.aOldLocker.ReadOnly = true;
            this.aOldLocker.Size = new System.Drawing.Size(198, 28);
            this.aOldLocker.TabIndex = 1;
            this.aOldLocker.TabStop = false;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(44, 72);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(109, 20);
            this.label1.TabIndex = 70;
            this.label1.Text = "新借用儲物櫃:";
            // 
            // aNewLocker
            // 
            this.aNewLocker.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.aNewLocker.Location = new System.Drawing.Point(155, 69);
            this.aNewLocker.MaxLength = 50;
            this.aNewLocker.Name = "aNewLocker";
            this.aNewLocker.Size = new System.Drawing.Size(198, 28);
            this.aNewLocker.TabIndex = 0;
            this.aNewLocker.KeyDown += new System.Windows.Forms.KeyEventHandler(this.aNewLocker_KeyDown);
            // 
            // aChangeKey
            // 
            this.aChangeKey.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("aChangeKey.BackgroundImage")));
            this.aChangeKey.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.aChangeKey.Caption = "轉儲物櫃";
            this.aChangeKey.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.aChangeKey.Font = new System.Drawing.Font("Microsoft JhengHei UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.aChangeKey.Key = null;
            this.aChangeKey.Location = new System.Drawing.Point(89, 161);
            this.aChangeKey.Name = "aChangeKey";
            this.aChangeKey.ShortcutKey = System.Windows.Forms.Keys.None;
            this.aChangeKey.Size = new System.Drawing.Size(112, 28);
            this.aChangeKey.TabIndex = 2;
            this.aChangeKey.TabStop = false;
            this.aChangeKey.Text = "轉儲物櫃";
            this.aChangeKey.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.aChangeKey.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.aChangeKey.UseVisualStyleBackColor = false;
            this.aChangeKey.WidthCount = 1;
            this.aChangeKey.Click += new System.EventHandler(this.aChangeKey_Click);
            // 
            // aCancel
            // 
            this.aCancel.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("aCancel.BackgroundImage")));
            this.aCancel.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.aCancel.Caption = "取消";
            this.aCancel.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.aCancel.Font = new System.Drawing.Font("Microsoft JhengHei UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.aCancel.Key = null;
            this.aCancel.Location = new System.Drawing.Point(214, 161);
            this.aCancel.Name = "aCancel";
            this.aCancel.ShortcutKey = System.Windows.Forms.Keys.None;
            this.aCancel.Size = new System.Drawing.Size(112, 28);
            this.aCancel.TabIndex = 3;
            this.aCancel.TabStop = false;
            this.aCancel.Text = "取消";
            this.aCancel.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.aCancel.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.aCancel.UseVisualStyleBackColor = false;
            this.aCancel.WidthCount = 1;
            this.aCancel.Click += new System.EventHandler(this.aCancel_Click);
            // 
            // aNewLockerStatus
            // 
            this.aNewLockerStatus.Location = new System.Drawing.Point(155, 109);
            this.aNewLockerStatus.Name = "aNewLockerStatus";
            this.aNewLockerStatus.Size = new System.Drawing.Size(198, 26);
            this.aNewLockerStatus.TabIndex = 73;
            this.aNewLockerStatus.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // ChangeKeyForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(10F, 20F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(415, 211);
            this.Controls.Add(this.aNewLockerStatus);
            this.Controls.Add(this.aCancel);
            this.Controls.Add(this.aChangeKey);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.aNewLocker);
            this.Controls.Add(this.aLockerCaption);
            this.Controls.Add(this.aOldLocker);
            this.Font = new System.Drawing.Font("Microsoft JhengHei UI", 12F);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Margin = new System.Windows.Forms.Padding(5);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ChangeKeyForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "轉儲物櫃";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label aLockerCaption;
        private System.Windows.Forms.TextBox aOldLocker;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox aNewLocker;
        private memdb.controls.button aChangeKey;
        private memdb.controls.button aCancel;
        private System.Windows.Forms.Label aNewLockerStatus;
    }
}
