/*
 * A small modal dialog that shows a fixed date and lets the user pick an hour and minute for it.
 * ShowForm sets the date, then the time, and opens the form. On OK it returns the stored date
 * combined with the chosen time; on cancel or close it returns null.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace rental.Master
{
    public class TimeSelectForm : Form
    {
        private Label label16;
        private DevExpress.XtraEditors.TimeEdit aTime;
        private Button aCancel;
        private Button aOk;
        private Label aDateCaption;
        private Label aDate;

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Holds only the date part. It is today until Date is set.
        /// </summary>
        private DateTime _Date = DateTime.Now.Date;

        public TimeSelectForm()
        {
            InitializeComponent();
        }

        public DateTime Date {
            get {
                return _Date;
            }
            set {
                // The time of day is dropped, so both the label and the later combination use
                // midnight of the given day.
                _Date = value.Date;
                aDate.Text = _Date.ToString("yyyy/MM/dd");
            }
        }

        public DateTime Time {
            // Combines the stored date with the editor's hour and minute, with seconds always
            // zero. For example, 5 March with the editor at 14:37:52 gives 5 March 14:37:00. The
            // setter passes the full DateTime to the editor, but only its hour and minute are read
            // back.
            get { return new DateTime(_Date.Year, _Date.Month, _Date.Day, aTime.Time.Hour, aTime.Time.Minute, 0); }
            set { aTime.Time = value; }
        }

        private void aOk_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.OK;
        }

        private void aCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
        }

        public static DateTime? ShowForm(DateTime pDateTime)
        {
            DateTime? _Result = null;
            using (var _Form = new TimeSelectForm())
            {
                _Form.Date = pDateTime.Date;
                _Form.Time = pDateTime;
                if(_Form.ShowDialog() == DialogResult.OK)
                {
                    _Result = _Form.Time;
                }
            }
            return _Result;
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

        #region Windows Form 設計工具產生的程式碼

        /// <summary>
        /// 此為設計工具支援所需的方法 - 請勿使用程式碼編輯器修改
        /// 這個方法的內容。
        /// </summary>
        private void InitializeComponent()
        {
            this.label16 = new System.Windows.Forms.Label();
            this.aTime = new DevExpress.XtraEditors.TimeEdit();
            this.aCancel = new System.Windows.Forms.Button();
            this.aOk = new System.Windows.Forms.Button();
            this.aDateCaption = new System.Windows.Forms.Label();
            this.aDate = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.aTime.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.Location = new System.Drawing.Point(28, 54);
            this.label16.Margin = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(45, 20);
            this.label16.TabIndex = 165;
            this.label16.Text = "時間:";
            // 
            // aTime
            // 
            this.aTime.EditValue = new System.DateTime(2017, 11, 2, 0, 0, 0, 0);
            this.aTime.Location = new System.Drawing.Point(83, 51);
            this.aTime.Margin = new System.Windows.Forms.Padding(5);
            this.aTime.Name = "aTime";
            this.aTime.Properties.Appearance.Font = new System.Drawing.Font("Microsoft JhengHei UI", 12F);
            this.aTime.Properties.Appearance.Options.UseFont = true;
            this.aTime.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.aTime.Properties.DisplayFormat.FormatString = "HH:mm";
            this.aTime.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            this.aTime.Properties.Mask.EditMask = "HH:mm";
            this.aTime.Size = new System.Drawing.Size(89, 26);
            this.aTime.TabIndex = 1;
            // 
            // aCancel
            // 
            this.aCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.aCancel.Location = new System.Drawing.Point(228, 117);
            this.aCancel.Name = "aCancel";
            this.aCancel.Size = new System.Drawing.Size(88, 33);
            this.aCancel.TabIndex = 3;
            this.aCancel.Text = "關閉";
            this.aCancel.UseVisualStyleBackColor = true;
            this.aCancel.Click += new System.EventHandler(this.aCancel_Click);
            // 
            // aOk
            // 
            this.aOk.Location = new System.Drawing.Point(134, 117);
            this.aOk.Name = "aOk";
            this.aOk.Size = new System.Drawing.Size(88, 33);
            this.aOk.TabIndex = 2;
            this.aOk.Text = "確定";
            this.aOk.UseVisualStyleBackColor = true;
            this.aOk.Click += new System.EventHandler(this.aOk_Click);
            // 
            // aDateCaption
            // 
            this.aDateCaption.AutoSize = true;
            this.aDateCaption.Location = new System.Drawing.Point(28, 19);
            this.aDateCaption.Margin = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.aDateCaption.Name = "aDateCaption";
            this.aDateCaption.Size = new System.Drawing.Size(45, 20);
            this.aDateCaption.TabIndex = 168;
            this.aDateCaption.Text = "日期:";
            // 
            // aDate
            // 
            this.aDate.AutoSize = true;
            this.aDate.Location = new System.Drawing.Point(83, 19);
            this.aDate.Margin = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.aDate.Name = "aDate";
            this.aDate.Size = new System.Drawing.Size(16, 20);
            this.aDate.TabIndex = 0;
            this.aDate.Text = "-";
            // 
            // TimeSelectForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(10F, 20F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.aCancel;
            this.ClientSize = new System.Drawing.Size(337, 162);
            this.Controls.Add(this.aDate);
            this.Controls.Add(this.aDateCaption);
            this.Controls.Add(this.aOk);
            this.Controls.Add(this.aCancel);
            this.Controls.Add(this.label16);
            this.Controls.Add(this.aTime);
            this.Font = new System.Drawing.Font("Microsoft JhengHei UI", 12F);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Margin = new System.Windows.Forms.Padding(5);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "TimeSelectForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "選擇時間";
            ((System.ComponentModel.ISupportInitialize)(this.aTime.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
