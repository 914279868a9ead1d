namespace rental.Master
{
    partial class UserSecurity
    {
        /// <summary> 
        /// 設計工具所需的變數。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// 清除任何使用中的資源。
        /// </summary>
        /// <param name="disposing">如果應該處置 Managed 資源則為 true，否則為 false。</param>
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
        /// 此為設計工具支援所需的方法 - 請勿使用程式碼編輯器修改
        /// 這個方法的內容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UserSecurity));
            this.aMainTreeView = new System.Windows.Forms.TreeView();
            this.aCheckState = new System.Windows.Forms.ImageList(this.components);
            this.SuspendLayout();
            // 
            // aMainTreeView
            // 
            this.aMainTreeView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.aMainTreeView.Font = new System.Drawing.Font("Microsoft JhengHei UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.aMainTreeView.ImageIndex = 0;
            this.aMainTreeView.ImageList = this.aCheckState;
            this.aMainTreeView.Location = new System.Drawing.Point(0, 0);
            this.aMainTreeView.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.aMainTreeView.Name = "aMainTreeView";
            this.aMainTreeView.SelectedImageIndex = 0;
            this.aMainTreeView.Size = new System.Drawing.Size(484, 329);
            this.aMainTreeView.TabIndex = 0;
            this.aMainTreeView.BeforeCheck += new System.Windows.Forms.TreeViewCancelEventHandler(this.aMainTreeView_BeforeCheck);
            this.aMainTreeView.AfterCheck += new System.Windows.Forms.TreeViewEventHandler(this.aMainTreeView_AfterCheck);
            this.aMainTreeView.BeforeCollapse += new System.Windows.Forms.TreeViewCancelEventHandler(this.aMainTreeView_BeforeCollapse);
            this.aMainTreeView.Click += new System.EventHandler(this.aMainTreeView_Click);
            // 
            // aCheckState
            // 
            this.aCheckState.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("aCheckState.ImageStream")));
            this.aCheckState.TransparentColor = System.Drawing.Color.Transparent;
            this.aCheckState.Images.Add("checked", global::rental.Properties.Resources.GetCheckBoxImage(true));
            this.aCheckState.Images.Add("unchecked", global::rental.Properties.Resources.GetCheckBoxImage(false));
            // 
            // UserSecurity
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 17F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.aMainTreeView);
            this.Font = new System.Drawing.Font("Microsoft JhengHei UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.Margin = new System.Windows.Forms.Padding(4);
            this.Name = "UserSecurity";
            this.Size = new System.Drawing.Size(484, 329);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
