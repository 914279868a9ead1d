/*
 * A modal-style wait dialog with a message label and a cancel button, and no control box. Message
 * can be read or written from any thread. Off the UI thread it goes through Invoke, which blocks
 * the caller until the UI thread has run the access. Cancel asks for confirmation, then raises
 * OnCancel before setting DialogResult, so handlers run while the form is still open.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace rental.Master
{
    public class WaitingForm : Form
    {
        private System.Windows.Forms.Label aMessage;
        private System.Windows.Forms.Button aCancel;

        /// <summary>
        /// This starts as an empty delegate, so raising it needs no null check.
        /// </summary>
        public event EventHandler OnCancel = delegate { };

        /// <summary> 
        /// 設計工具所需的變數。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        public WaitingForm()
        {
            InitializeComponent();
        }

        public string Message
        {
            get {
                if(this.InvokeRequired)
                {
                    // A local captured by the lambda. Invoke is synchronous, so the local holds
                    // the label text by the time it is returned.
                    string _Message = "";
                    this.Invoke(new Action(() => {
                        _Message = aMessage.Text;
                    }));
                    return _Message;
                }
                else
                {
                    return aMessage.Text;
                }
            }
            set
            {
                if (this.InvokeRequired)
                {
                    this.Invoke(new Action(()=> {
                        aMessage.Text = value;
                    }));
                }
                else
                {
                    aMessage.Text = value;
                }
            }
        }

        private void aCancel_Click(object sender, EventArgs e)
        {
            // Declining the confirmation leaves the form open and raises nothing.
            if(Common.ShowMessage("是否確定取消？", IxraFen.General.Message.MessageType.Question)==DialogResult.OK)
            {
                OnCancel(this, new EventArgs());
                // Setting DialogResult closes the form when it is shown modally.
                DialogResult = DialogResult.Cancel;
            }
        }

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
            this.aMessage = new System.Windows.Forms.Label();
            this.aCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // aMessage
            // 
            this.aMessage.Font = new System.Drawing.Font("Microsoft JhengHei UI", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.aMessage.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.aMessage.Location = new System.Drawing.Point(2, 9);
            this.aMessage.Margin = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.aMessage.Name = "aMessage";
            this.aMessage.Padding = new System.Windows.Forms.Padding(0, 10, 0, 0);
            this.aMessage.Size = new System.Drawing.Size(455, 78);
            this.aMessage.TabIndex = 0;
            this.aMessage.Text = "-";
            this.aMessage.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // aCancel
            // 
            this.aCancel.Location = new System.Drawing.Point(165, 96);
            this.aCancel.Name = "aCancel";
            this.aCancel.Size = new System.Drawing.Size(129, 37);
            this.aCancel.TabIndex = 1;
            this.aCancel.Text = "取消";
            this.aCancel.UseVisualStyleBackColor = true;
            this.aCancel.Click += new System.EventHandler(this.aCancel_Click);
            // 
            // WaitingForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(10F, 20F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(459, 148);
            this.ControlBox = false;
            this.Controls.Add(this.aCancel);
            this.Controls.Add(this.aMessage);
            this.Font = new System.Drawing.Font("Microsoft JhengHei UI", 12F);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Margin = new System.Windows.Forms.Padding(5);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "WaitingForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "WaitingForm";
            this.ResumeLayout(false);

        }

        #endregion
    }
}
