/*
 * A user control that edits one text template record: name, content, remark, an order number and a
 * read-only description panel on the right. Each field is exposed as a property, so a hosting
 * dialog can fill it from a data row before showing it and read it back when saving. It does no
 * loading or saving itself.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace rental.Master
{
    public class TemplateEdit : UserControl
    {
        private Label label9;
        private memdb.controls.numberinput aIndex;
        private TextBox aRemark;
        private Label label29;
        private TextBox aName;
        private Label label3;
        private TextBox aContent;
        private Label label1;
        private Label aDescription;

        /// <summary> 
        /// 設計工具所需的變數。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        public TemplateEdit()
        {
            InitializeComponent();
        }

        public string Caption
        {
            get { return aName.Text; }
            set { aName.Text = value; }
        }

        public string Content
        {
            get { return aContent.Text; }
            set { aContent.Text = value; }
        }

        public string Remark
        {
            get { return aRemark.Text; }
            set { aRemark.Text = value; }
        }

        /// <summary>
        /// Index passes through the number input as text. The setter hands over the decimal's
        /// string form with the "n0" format, and the getter returns whatever GetValue produces from
        /// the current input.
        /// </summary>
        public decimal Index {
            get { return aIndex.GetValue(); }
            set { aIndex.SetValue(value.ToString(), "n0"); }
        }

        /// <summary>
        /// This replaces the whole text of the description label, which shows "-" until it is
        /// called.
        /// </summary>
        public void SetDescription(string pDescription)
        {
            aDescription.Text = pDescription;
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
            this.label9 = new System.Windows.Forms.Label();
            this.aIndex = new memdb.controls.numberinput();
            this.aRemark = new System.Windows.Forms.TextBox();
            this.label29 = new System.Windows.Forms.Label();
            this.aName = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.aContent = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.aDescription = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(214, 20);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(45, 20);
            this.label9.TabIndex = 58;
            this.label9.Text = "次序:";
            // 
            // aIndex
            // 
            this.aIndex.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.aIndex.Location = new System.Drawing.Point(265, 16);
            this.aIndex.Name = "aIndex";
            this.aIndex.Size = new System.Drawing.Size(73, 28);
            this.aIndex.TabIndex = 1;
            this.aIndex.Text = "0";
            this.aIndex.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // aRemark
            // 
            this.aRemark.Location = new System.Drawing.Point(68, 311);
            this.aRemark.Multiline = true;
            this.aRemark.Name = "aRemark";
            this.aRemark.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.aRemark.Size = new System.Drawing.Size(466, 136);
            this.aRemark.TabIndex = 3;
            this.aRemark.WordWrap = false;
            // 
            // label29
            // 
            this.label29.AutoSize = true;
            this.label29.Location = new System.Drawing.Point(17, 314);
            this.label29.Name = "label29";
            this.label29.Size = new System.Drawing.Size(45, 20);
            this.label29.TabIndex = 57;
            this.label29.Text = "備註:";
            // 
            // aName
            // 
            this.aName.Location = new System.Drawing.Point(68, 16);
            this.aName.Name = "aName";
            this.aName.Size = new System.Drawing.Size(140, 28);
            this.aName.TabIndex = 0;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(17, 20);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(45, 20);
            this.label3.TabIndex = 54;
            this.label3.Text = "名稱:";
            // 
            // aContent
            // 
            this.aContent.Location = new System.Drawing.Point(68, 51);
            this.aContent.Multiline = true;
            this.aContent.Name = "aContent";
            this.aContent.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.aContent.Size = new System.Drawing.Size(466, 254);
            this.aContent.TabIndex = 2;
            this.aContent.WordWrap = false;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(17, 50);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(41, 20);
            this.label1.TabIndex = 60;
            this.label1.Text = "內容";
            // 
            // aDescription
            // 
            this.aDescription.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.aDescription.Font = new System.Drawing.Font("Microsoft JhengHei UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.aDescription.Location = new System.Drawing.Point(548, 17);
            this.aDescription.Name = "aDescription";
            this.aDescription.Size = new System.Drawing.Size(193, 430);
            this.aDescription.TabIndex = 4;
            this.aDescription.Text = "-";
            // 
            // TemplateEdit
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(10F, 20F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.aDescription);
            this.Controls.Add(this.aContent);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.label9);
            this.Controls.Add(this.aIndex);
            this.Controls.Add(this.aRemark);
            this.Controls.Add(this.label29);
            this.Controls.Add(this.aName);
            this.Controls.Add(this.label3);
            this.Font = new System.Drawing.Font("Microsoft JhengHei UI", 12F);
            this.Margin = new System.Windows.Forms.Padding(5);
            this.Name = "TemplateEdit";
            this.Size = new System.Drawing.Size(751, 466);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
