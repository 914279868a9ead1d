namespace rental.General
{
    partial class FileGridControl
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

        #region Component Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FileGridControl));
            this.aMainGrid = new memdb.controls.grid();
            this.aCommandPanel = new System.Windows.Forms.Panel();
            this.aSaveAsFile = new memdb.controls.button();
            this.aDeleteFile = new memdb.controls.button();
            this.aOpenFile = new memdb.controls.button();
            this.aAddFolder = new memdb.controls.button();
            this.aAddFile = new memdb.controls.button();
            this.aCommandPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // aMainGrid
            // 
            this.aMainGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.aMainGrid.Font = new System.Drawing.Font("Microsoft JhengHei UI", 12F);
            this.aMainGrid.Location = new System.Drawing.Point(0, 0);
            this.aMainGrid.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.aMainGrid.Name = "aMainGrid";
            this.aMainGrid.ShowGroupingColor = false;
            this.aMainGrid.Size = new System.Drawing.Size(724, 336);
            this.aMainGrid.TabIndex = 0;
            this.aMainGrid.DataRowClicked += new System.EventHandler(this.aMainGrid_DataRowClicked);
            // 
            // aCommandPanel
            // 
            this.aCommandPanel.Controls.Add(this.aSaveAsFile);
            this.aCommandPanel.Controls.Add(this.aDeleteFile);
            this.aCommandPanel.Controls.Add(this.aOpenFile);
            this.aCommandPanel.Controls.Add(this.aAddFolder);
            this.aCommandPanel.Controls.Add(this.aAddFile);
            this.aCommandPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.aCommandPanel.Location = new System.Drawing.Point(0, 336);
            this.aCommandPanel.Name = "aCommandPanel";
            this.aCommandPanel.Size = new System.Drawing.Size(724, 40);
            this.aCommandPanel.TabIndex = 1;
            // 
            // aSaveAsFile
            // 
            this.aSaveAsFile.BackgroundImage = (System.Drawing.Image)resources.GetObject("aSaveAsFile.BackgroundImage");
            this.aSaveAsFile.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.aSaveAsFile.Caption = "另存檔案";
            this.aSaveAsFile.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.aSaveAsFile.Font = new System.Drawing.Font("Microsoft JhengHei UI", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.aSaveAsFile.ImageIndex = 1;
            this.aSaveAsFile.Key = null;
            this.aSaveAsFile.Location = new System.Drawing.Point(460, 5);
            this.aSaveAsFile.Name = "aSaveAsFile";
            this.aSaveAsFile.ShortcutKey = System.Windows.Forms.Keys.None;
            this.aSaveAsFile.Size = new System.Drawing.Size(99, 30);
            this.aSaveAsFile.TabIndex = 4;
            this.aSaveAsFile.Text = "另存檔案";
            this.aSaveAsFile.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.aSaveAsFile.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.aSaveAsFile.UseVisualStyleBackColor = false;
            this.aSaveAsFile.WidthCount = 1;
            this.aSaveAsFile.Click += new System.EventHandler(this.aSaveAsFile_Click);
            // 
            // aDeleteFile
            // 
            this.aDeleteFile.BackgroundImage = (System.Drawing.Image)resources.GetObject("aDeleteFile.BackgroundImage");
            this.aDeleteFile.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.aDeleteFile.Caption = "刪除檔案";
            this.aDeleteFile.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.aDeleteFile.Font = new System.Drawing.Font("Microsoft JhengHei UI", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.aDeleteFile.ImageIndex = 1;
            this.aDeleteFile.Key = null;
            this.aDeleteFile.Location = new System.Drawing.Point(355, 5);
            this.aDeleteFile.Name = "aDeleteFile";
            this.aDeleteFile.ShortcutKey = System.Windows.Forms.Keys.None;
            this.aDeleteFile.Size = new System.Drawing.Size(99, 30);
            this.aDeleteFile.TabIndex = 3;
            this.aDeleteFile.Text = "刪除檔案";
            this.aDeleteFile.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.aDeleteFile.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.aDeleteFile.UseVisualStyleBackColor = false;
            this.aDeleteFile.WidthCount = 1;
            this.aDeleteFile.Click += new System.EventHandler(this.aDeleteFile_Click);
            // 
            // aOpenFile
            // 
            this.aOpenFile.BackgroundImage = (System.Drawing.Image)resources.GetObject("aOpenFile.BackgroundImage");
            this.aOpenFile.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.aOpenFile.Caption = "開啟檔案";
            this.aOpenFile.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.aOpenFile.Font = new System.Drawing.Font("Microsoft JhengHei UI", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.aOpenFile.ImageIndex = 1;
            this.aOpenFile.Key = null;
            this.aOpenFile.Location = new System.Drawing.Point(250, 5);
            this.aOpenFile.Name = "aOpenFile";
            this.aOpenFile.ShortcutKey = System.Windows.Forms.Keys.None;
            this.aOpenFile.Size = new System.Drawing.Size(99, 30);
            this.aOpenFile.TabIndex = 2;
            this.aOpenFile.Text = "開啟檔案";
            this.aOpenFile.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.aOpenFile.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.aOpenFile.UseVisualStyleBackColor = false;
            this.aOpenFile.WidthCount = 1;
            this.aOpenFile.Click += new System.EventHandler(this.aOpenFile_Click);
            // 
            // aAddFolder
            // 
            this.aAddFolder.BackgroundImage = (System.Drawing.Image)resources.GetObject("aAddFolder.BackgroundImage");
            this.aAddFolder.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.aAddFolder.Caption = "匯入文件夾";
            this.aAddFolder.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.aAddFolder.Font = new System.Drawing.Font("Microsoft JhengHei UI", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.aAddFolder.ImageIndex = 1;
            this.aAddFolder.Key = null;
            this.aAddFolder.Location = new System.Drawing.Point(109, 5);
            this.aAddFolder.Name = "aAddFolder";
            this.aAddFolder.ShortcutKey = System.Windows.Forms.Keys.None;
            this.aAddFolder.Size = new System.Drawing.Size(125, 30);
            this.aAddFolder.TabIndex = 1;
            this.aAddFolder.Text = "匯入文件夾";
            this.aAddFolder.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.aAddFolder.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.aAddFolder.UseVisualStyleBackColor = false;
            this.aAddFolder.WidthCount = 1;
            this.aAddFolder.Click += new System.EventHandler(this.aAddFolder_Click);
            // 
            // aAddFile
            // 
            this.aAddFile.BackgroundImage = (System.Drawing.Image)resources.GetObject("aAddFile.BackgroundImage");
            this.aAddFile.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.aAddFile.Caption = "新增檔案";
            this.aAddFile.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.aAddFile.Font = new System.Drawing.Font("Microsoft JhengHei UI", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.aAddFile.ImageIndex = 1;
            this.aAddFile.Key = null;
            this.aAddFile.Location = new System.Drawing.Point(4, 5);
            this.aAddFile.Name = "aAddFile";
            this.aAddFile.ShortcutKey = System.Windows.Forms.Keys.None;
            this.aAddFile.Size = new System.Drawing.Size(99, 30);
            this.aAddFile.TabIndex = 0;
            this.aAddFile.Text = "新增檔案";
            this.aAddFile.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.aAddFile.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.aAddFile.UseVisualStyleBackColor = false;
            this.aAddFile.WidthCount = 1;
            this.aAddFile.Click += new System.EventHandler(this.aAddFile_Click);
            // 
            // FileGridControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(10F, 20F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.aMainGrid);
            this.Controls.Add(this.aCommandPanel);
            this.Font = new System.Drawing.Font("Microsoft JhengHei UI", 12F);
            this.Margin = new System.Windows.Forms.Padding(5);
            this.Name = "FileGridControl";
            this.Size = new System.Drawing.Size(724, 376);
            this.aCommandPanel.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        private memdb.controls.grid aMainGrid;
        private System.Windows.Forms.Panel aCommandPanel;
        private memdb.controls.button aSaveAsFile;
        private memdb.controls.button aDeleteFile;
        private memdb.controls.button aOpenFile;
        private memdb.controls.button aAddFolder;
        private memdb.controls.button aAddFile;
    }
}
