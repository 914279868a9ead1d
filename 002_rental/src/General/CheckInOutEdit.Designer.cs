namespace rental.General
{
    partial class CheckInOutEdit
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CheckInOutEdit));
            this.aMainGroup = new System.Windows.Forms.GroupBox();
            this.aNo = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.aCheckIn = new memdb.controls.button();
            this.aCheckOut = new memdb.controls.button();
            this.aCancel = new memdb.controls.button();
            this.aMainGroup.SuspendLayout();
            this.SuspendLayout();
            // 
            // aMainGroup
            // 
            this.aMainGroup.Controls.Add(this.aCancel);
            this.aMainGroup.Controls.Add(this.aCheckOut);
            this.aMainGroup.Controls.Add(this.aCheckIn);
            this.aMainGroup.Controls.Add(this.aNo);
            this.aMainGroup.Controls.Add(this.label1);
            this.aMainGroup.Dock = System.Windows.Forms.DockStyle.Fill;
            this.aMainGroup.Location = new System.Drawing.Point(10, 5);
            this.aMainGroup.Name = "aMainGroup";
            this.aMainGroup.Size = new System.Drawing.Size(607, 72);
            this.aMainGroup.TabIndex = 0;
            this.aMainGroup.TabStop = false;
            this.aMainGroup.Text = "-";
            // 
            // aNo
            // 
            this.aNo.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.aNo.Location = new System.Drawing.Point(17, 27);
            this.aNo.Name = "aNo";
            this.aNo.Size = new System.Drawing.Size(240, 28);
            this.aNo.TabIndex = 0;
            // 
            // label1
            // 
            this.label1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(377, 31);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(16, 20);
            this.label1.TabIndex = 2;
            this.label1.Text = "-";
            // 
            // aCheckIn
            // 
            this.aCheckIn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.aCheckIn.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("aCheckIn.BackgroundImage")));
            this.aCheckIn.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.aCheckIn.Caption = "CheckIn";
            this.aCheckIn.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.aCheckIn.Font = new System.Drawing.Font("Microsoft JhengHei UI", 12F);
            this.aCheckIn.Key = null;
            this.aCheckIn.Location = new System.Drawing.Point(269, 22);
            this.aCheckIn.Name = "aCheckIn";
            this.aCheckIn.ShortcutKey = System.Windows.Forms.Keys.None;
            this.aCheckIn.Size = new System.Drawing.Size(107, 39);
            this.aCheckIn.TabIndex = 1;
            this.aCheckIn.TabStop = false;
            this.aCheckIn.Text = "CheckIn";
            this.aCheckIn.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.aCheckIn.UseVisualStyleBackColor = false;
            this.aCheckIn.WidthCount = 1;
            this.aCheckIn.Click += new System.EventHandler(this.aCheckIn_Click);
            // 
            // aCheckOut
            // 
            this.aCheckOut.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.aCheckOut.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("aCheckOut.BackgroundImage")));
            this.aCheckOut.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.aCheckOut.Caption = "Checkout";
            this.aCheckOut.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.aCheckOut.Font = new System.Drawing.Font("Microsoft JhengHei UI", 12F);
            this.aCheckOut.Key = null;
            this.aCheckOut.Location = new System.Drawing.Point(393, 22);
            this.aCheckOut.Name = "aCheckOut";
            this.aCheckOut.ShortcutKey = System.Windows.Forms.Keys.None;
            this.aCheckOut.Size = new System.Drawing.Size(107, 39);
            this.aCheckOut.TabIndex = 2;
            this.aCheckOut.TabStop = false;
            this.aCheckOut.Text = "Checkout";
            this.aCheckOut.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.aCheckOut.UseVisualStyleBackColor = false;
            this.aCheckOut.WidthCount = 1;
            this.aCheckOut.Click += new System.EventHandler(this.aCheckOut_Click);
            // 
            // aCancel
            // 
            this.aCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.aCancel.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("aCancel.BackgroundImage")));
            this.aCancel.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.aCancel.Caption = "取消";
            this.aCancel.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.aCancel.Font = new System.Drawing.Font("Microsoft JhengHei UI", 12F);
            this.aCancel.Key = null;
            this.aCancel.Location = new System.Drawing.Point(518, 22);
            this.aCancel.Name = "aCancel";
            this.aCancel.ShortcutKey = System.Windows.Forms.Keys.None;
            this.aCancel.Size = new System.Drawing.Size(79, 39);
            this.aCancel.TabIndex = 3;
            this.aCancel.TabStop = false;
            this.aCancel.Text = "取消";
            this.aCancel.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.aCancel.UseVisualStyleBackColor = false;
            this.aCancel.WidthCount = 1;
            this.aCancel.Click += new System.EventHandler(this.aCancel_Click);
            // 
            // CheckInOutEdit
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(10F, 20F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.aMainGroup);
            this.Font = new System.Drawing.Font("Microsoft JhengHei UI", 12F);
            this.Margin = new System.Windows.Forms.Padding(5);
            this.Name = "CheckInOutEdit";
            this.Padding = new System.Windows.Forms.Padding(10, 5, 10, 10);
            this.Size = new System.Drawing.Size(627, 87);
            this.aMainGroup.ResumeLayout(false);
            this.aMainGroup.PerformLayout();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.GroupBox aMainGroup;
        private System.Windows.Forms.TextBox aNo;
        private System.Windows.Forms.Label label1;
        private memdb.controls.button aCheckOut;
        private memdb.controls.button aCheckIn;
        private memdb.controls.button aCancel;
    }
}
