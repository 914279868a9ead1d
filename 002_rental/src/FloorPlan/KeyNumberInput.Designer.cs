namespace rental.FloorPlan
{
    partial class KeyNumberInput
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
            this.aCaption = new System.Windows.Forms.Label();
            this.aPrice = new memdb.controls.numberinput();
            this.aDeposit = new memdb.controls.numberinput();
            this.SuspendLayout();
            // 
            // aCaption
            // 
            this.aCaption.Location = new System.Drawing.Point(0, 3);
            this.aCaption.Name = "aCaption";
            this.aCaption.Size = new System.Drawing.Size(160, 24);
            this.aCaption.TabIndex = 0;
            this.aCaption.Text = "-";
            this.aCaption.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // aPrice
            // 
            this.aPrice.Location = new System.Drawing.Point(166, 1);
            this.aPrice.Name = "aPrice";
            this.aPrice.Size = new System.Drawing.Size(70, 28);
            this.aPrice.TabIndex = 1;
            this.aPrice.TextChanged += new System.EventHandler(this.OnInputTextChanged);
            // 
            // aDeposit
            // 
            this.aDeposit.Location = new System.Drawing.Point(240, 1);
            this.aDeposit.Name = "aDeposit";
            this.aDeposit.Size = new System.Drawing.Size(75, 28);
            this.aDeposit.TabIndex = 2;
            this.aDeposit.TextChanged += new System.EventHandler(this.OnInputTextChanged);
            // 
            // KeyNumberInput
            // 
            this.Controls.Add(this.aCaption);
            this.Controls.Add(this.aPrice);
            this.Controls.Add(this.aDeposit);
            this.AutoScaleDimensions = new System.Drawing.SizeF(10F, 20F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Font = new System.Drawing.Font("Microsoft JhengHei UI", 12F);
            this.Name = "KeyNumberInput";
            this.Size = new System.Drawing.Size(316, 30);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label aCaption;
        private memdb.controls.numberinput aPrice;
        private memdb.controls.numberinput aDeposit;
    }
}
