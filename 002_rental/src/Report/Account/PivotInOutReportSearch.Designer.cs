namespace rental.Report.Account
{
    partial class PivotInOutReportSearch
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.aType = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.aYear = new memdb.controls.numberinput();
            this.label3 = new System.Windows.Forms.Label();
            this.aMonth = new System.Windows.Forms.ComboBox();
            this.aOwnerCaption = new System.Windows.Forms.Label();
            this.aOwner = new System.Windows.Forms.ComboBox();
            this.aSearch = new memdb.controls.button();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(6, 10);
            this.label1.Name = "label1";
            this.label1.TabIndex = 0;
            this.label1.Text = "類別:";
            // 
            // aType
            // 
            this.aType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.aType.Location = new System.Drawing.Point(52, 6);
            this.aType.Name = "aType";
            this.aType.Size = new System.Drawing.Size(100, 28);
            this.aType.TabIndex = 1;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(162, 10);
            this.label2.Name = "label2";
            this.label2.TabIndex = 2;
            this.label2.Text = "年:";
            // 
            // aYear
            // 
            this.aYear.AllowDecimal = false;
            this.aYear.Location = new System.Drawing.Point(192, 6);
            this.aYear.Name = "aYear";
            this.aYear.Size = new System.Drawing.Size(70, 28);
            this.aYear.TabIndex = 3;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(272, 10);
            this.label3.Name = "label3";
            this.label3.TabIndex = 4;
            this.label3.Text = "月:";
            // 
            // aMonth
            // 
            this.aMonth.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.aMonth.Location = new System.Drawing.Point(302, 6);
            this.aMonth.Name = "aMonth";
            this.aMonth.Size = new System.Drawing.Size(70, 28);
            this.aMonth.TabIndex = 5;
            // 
            // aOwnerCaption
            // 
            this.aOwnerCaption.AutoSize = true;
            this.aOwnerCaption.Location = new System.Drawing.Point(382, 10);
            this.aOwnerCaption.Name = "aOwnerCaption";
            this.aOwnerCaption.TabIndex = 6;
            this.aOwnerCaption.Text = "業主:";
            // 
            // aOwner
            // 
            this.aOwner.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.aOwner.Location = new System.Drawing.Point(428, 6);
            this.aOwner.Name = "aOwner";
            this.aOwner.Size = new System.Drawing.Size(150, 28);
            this.aOwner.TabIndex = 7;
            // 
            // aSearch
            // 
            this.aSearch.Location = new System.Drawing.Point(592, 4);
            this.aSearch.Name = "aSearch";
            this.aSearch.Size = new System.Drawing.Size(88, 31);
            this.aSearch.TabIndex = 8;
            this.aSearch.Caption = "尋找";
            this.aSearch.Image = global::rental.Properties.Resources.query;
            this.aSearch.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.aSearch.Click += new System.EventHandler(this.aSearch_Click);
            // 
            // PivotInOutReportSearch
            // 
            this.Controls.Add(this.label1);
            this.Controls.Add(this.aType);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.aYear);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.aMonth);
            this.Controls.Add(this.aOwnerCaption);
            this.Controls.Add(this.aOwner);
            this.Controls.Add(this.aSearch);
            this.AutoScaleDimensions = new System.Drawing.SizeF(10F, 20F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Font = new System.Drawing.Font("Microsoft JhengHei UI", 12F);
            this.Margin = new System.Windows.Forms.Padding(5);
            this.Name = "PivotInOutReportSearch";
            this.Size = new System.Drawing.Size(1000, 42);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ComboBox aType;
        private System.Windows.Forms.Label label2;
        private memdb.controls.numberinput aYear;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.ComboBox aMonth;
        private System.Windows.Forms.Label aOwnerCaption;
        private System.Windows.Forms.ComboBox aOwner;
        private memdb.controls.button aSearch;
    }
}
