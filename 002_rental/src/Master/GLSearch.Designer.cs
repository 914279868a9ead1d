namespace rental.Master
{
    partial class GLSearch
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
            this.aYear = new memdb.controls.numberinput();
            this.label2 = new System.Windows.Forms.Label();
            this.aMonth = new System.Windows.Forms.ComboBox();
            this.label3 = new System.Windows.Forms.Label();
            this.aCode = new System.Windows.Forms.TextBox();
            this.aSearch = new memdb.controls.button();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(6, 10);
            this.label1.Name = "label1";
            this.label1.TabIndex = 0;
            this.label1.Text = "年:";
            // 
            // aYear
            // 
            this.aYear.Location = new System.Drawing.Point(36, 6);
            this.aYear.Name = "aYear";
            this.aYear.Size = new System.Drawing.Size(70, 28);
            this.aYear.TabIndex = 1;
            this.aYear.AllowDecimal = false;
            this.aYear.KeyDown += new System.Windows.Forms.KeyEventHandler(this.OnKeyDown);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(120, 10);
            this.label2.Name = "label2";
            this.label2.TabIndex = 2;
            this.label2.Text = "月:";
            // 
            // aMonth
            // 
            this.aMonth.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.aMonth.Location = new System.Drawing.Point(150, 6);
            this.aMonth.Name = "aMonth";
            this.aMonth.Size = new System.Drawing.Size(70, 28);
            this.aMonth.TabIndex = 3;
            this.aMonth.SelectedIndexChanged += new System.EventHandler(this.aMonth_SelectedIndexChanged);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(234, 10);
            this.label3.Name = "label3";
            this.label3.TabIndex = 4;
            this.label3.Text = "編號:";
            // 
            // aCode
            // 
            this.aCode.Location = new System.Drawing.Point(284, 6);
            this.aCode.Name = "aCode";
            this.aCode.Size = new System.Drawing.Size(130, 28);
            this.aCode.TabIndex = 5;
            this.aCode.KeyDown += new System.Windows.Forms.KeyEventHandler(this.OnKeyDown);
            // 
            // aSearch
            // 
            this.aSearch.Location = new System.Drawing.Point(430, 4);
            this.aSearch.Name = "aSearch";
            this.aSearch.Size = new System.Drawing.Size(88, 31);
            this.aSearch.TabIndex = 6;
            this.aSearch.Caption = "尋找";
            this.aSearch.Text = "尋找";
            this.aSearch.Image = global::rental.Properties.Resources.query;
            this.aSearch.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.aSearch.Click += new System.EventHandler(this.aSearch_Click);
            // 
            // GLSearch
            // 
            this.Controls.Add(this.label1);
            this.Controls.Add(this.aYear);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.aMonth);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.aCode);
            this.Controls.Add(this.aSearch);
            this.AutoScaleDimensions = new System.Drawing.SizeF(10F, 20F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Font = new System.Drawing.Font("Microsoft JhengHei UI", 12F);
            this.Margin = new System.Windows.Forms.Padding(5);
            this.Name = "GLSearch";
            this.Size = new System.Drawing.Size(1000, 42);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label label1;
        private memdb.controls.numberinput aYear;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ComboBox aMonth;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox aCode;
        private memdb.controls.button aSearch;
    }
}
