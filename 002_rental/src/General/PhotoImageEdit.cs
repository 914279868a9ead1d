/*
 * Lets the user view, load or clear one photo and tracks whether it differs from the saved one.
 * The host calls SetOrignalImage with the stored photo to reset Changed, then reads Photo and
 * Changed when saving. SetFileSizeLimit and SetReadonly adjust the load check and the buttons.
 * Loading rejects a file over the limit before decoding it, and only a successful decode sets
 * Changed.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using MessageType = IxraFen.General.Message.MessageType;

namespace rental.General
{
    /// <summary>
    /// Shows a photo and lets the user load one from a file (within the size limit) or clear it.
    /// Changed tells the host whether the user altered the photo since SetOrignalImage.
    /// </summary>
    public class PhotoImageEdit : UserControl
    {
        private PictureBox aPicture;
        private Panel aCommandPanel;
        private memdb.controls.button aLoad;
        private memdb.controls.button aClear;

        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Only compared with null in aClear_Click, where it decides whether clearing counts as a
        /// change.
        /// </summary>
        private Image _OriginalImage = null;
        private bool _Changed = false;
        /// <summary>
        /// In MB; the setting img_cust_size_limit is kept within 1 to 5.
        /// </summary>
        private int _FileSizeLimit = 1;

        public PhotoImageEdit()
        {
            InitializeComponent();
        }

        public Image Photo
        {
            get { return aPicture.Image; }
            // Setting Photo leaves Changed as it is; only SetOrignalImage, loading and clearing
            // alter the flag.
            set { aPicture.Image = value; }
        }

        public bool Changed
        {
            get { return _Changed; }
        }

        public void SetFileSizeLimit(int pLimit)
        {
            _FileSizeLimit = pLimit;
        }

        /// <summary>
        /// Marks the given image as the saved one, so the photo counts as unchanged again.
        /// </summary>
        public void SetOrignalImage(Image pImage)
        {
            _OriginalImage = pImage;
            _Changed = false;
        }

        public void SetReadonly(bool pReadonly)
        {
            // Read-only disables just the two buttons; Photo can still be set in code.
            aLoad.Enabled = !pReadonly;
            aClear.Enabled = !pReadonly;
        }

        private void aLoad_Click(object sender, EventArgs e)
        {
            using (OpenFileDialog _Dialog = new OpenFileDialog())
            {
                _Dialog.Filter = "Image Files|*.jpg;*.jpeg;*.png;*.bmp;*.gif";
                if (_Dialog.ShowDialog() == DialogResult.OK)
                {
                    // The limit is in MB, so a limit of 1 allows files up to 1,048,576 bytes and
                    // anything larger is refused before the file is read.
                    if (new FileInfo(_Dialog.FileName).Length > _FileSizeLimit * 1024L * 1024L)
                    {
                        Common.ShowMessage(string.Format("相片不可大於 {0} MB！", _FileSizeLimit), MessageType.Error);
                        return;
                    }
                    try
                    {
                        // Read into memory so the file is not kept locked while the photo is shown.
                        aPicture.Image = Image.FromStream(new MemoryStream(File.ReadAllBytes(_Dialog.FileName)));
                        // Set only after the decode succeeds; a failed read keeps the previous
                        // photo and flag.
                        _Changed = true;
                    }
                    catch (Exception)
                    {
                        Common.ShowMessage("不能讀取相片！", MessageType.Error);
                    }
                }
            }
        }

        /// <summary>
        /// Loading into a control with no saved photo and then clearing it sets Changed back to
        /// false, since nothing saved is being removed.
        /// </summary>
        private void aClear_Click(object sender, EventArgs e)
        {
            aPicture.Image = null;
            // Clearing counts as a change only when there was a saved photo to remove.
            _Changed = _OriginalImage != null;
        }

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
            this.aPicture = new System.Windows.Forms.PictureBox();
            this.aCommandPanel = new System.Windows.Forms.Panel();
            this.aLoad = new memdb.controls.button();
            this.aClear = new memdb.controls.button();
            ((System.ComponentModel.ISupportInitialize)(this.aPicture)).BeginInit();
            this.aCommandPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // aPicture
            // 
            this.aPicture.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.aPicture.Dock = System.Windows.Forms.DockStyle.Fill;
            this.aPicture.Location = new System.Drawing.Point(0, 0);
            this.aPicture.Name = "aPicture";
            this.aPicture.Size = new System.Drawing.Size(400, 260);
            this.aPicture.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.aPicture.TabIndex = 0;
            this.aPicture.TabStop = false;
            // 
            // aCommandPanel
            // 
            this.aCommandPanel.Controls.Add(this.aClear);
            this.aCommandPanel.Controls.Add(this.aLoad);
            this.aCommandPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.aCommandPanel.Location = new System.Drawing.Point(0, 260);
            this.aCommandPanel.Name = "aCommandPanel";
            this.aCommandPanel.Size = new System.Drawing.Size(400, 40);
            this.aCommandPanel.TabIndex = 1;
            // 
            // aLoad
            // 
            this.aLoad.Caption = "載入相片";
            this.aLoad.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.aLoad.Key = null;
            this.aLoad.Location = new System.Drawing.Point(3, 3);
            this.aLoad.Name = "aLoad";
            this.aLoad.ShortcutKey = System.Windows.Forms.Keys.None;
            this.aLoad.Size = new System.Drawing.Size(110, 34);
            this.aLoad.TabIndex = 0;
            this.aLoad.Text = "載入相片";
            this.aLoad.UseVisualStyleBackColor = false;
            this.aLoad.WidthCount = 1;
            this.aLoad.Click += new System.EventHandler(this.aLoad_Click);
            // 
            // aClear
            // 
            this.aClear.Caption = "清除相片";
            this.aClear.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.aClear.Key = null;
            this.aClear.Location = new System.Drawing.Point(118, 3);
            this.aClear.Name = "aClear";
            this.aClear.ShortcutKey = System.Windows.Forms.Keys.None;
            this.aClear.Size = new System.Drawing.Size(110, 34);
            this.aClear.TabIndex = 1;
            this.aClear.Text = "清除相片";
            this.aClear.UseVisualStyleBackColor = false;
            this.aClear.WidthCount = 1;
            this.aClear.Click += new System.EventHandler(this.aClear_Click);
            // 
            // PhotoImageEdit
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.aPicture);
            this.Controls.Add(this.aCommandPanel);
            this.Name = "PhotoImageEdit";
            this.Size = new System.Drawing.Size(400, 300);
            ((System.ComponentModel.ISupportInitialize)(this.aPicture)).EndInit();
            this.aCommandPanel.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
