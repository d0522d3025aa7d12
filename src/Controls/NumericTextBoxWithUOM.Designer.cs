namespace NorraDex.Controls
{
    partial class NumericTextBoxWithUOM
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
            this.lblUom = new System.Windows.Forms.Label();
            this.numericTextBox1 = new NumericTextBox();
            this.SuspendLayout();
            // 
            // lblUom
            // 
            this.lblUom.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblUom.AutoSize = true;
            this.lblUom.Location = new System.Drawing.Point(53, 3);
            this.lblUom.Margin = new System.Windows.Forms.Padding(0);
            this.lblUom.Name = "lblUom";
            this.lblUom.Size = new System.Drawing.Size(32, 13);
            this.lblUom.TabIndex = 1;
            this.lblUom.Text = "yards";
            this.lblUom.Click += new System.EventHandler(this.lblUom_Click);
            // 
            // numericTextBox1
            // 
            this.numericTextBox1.AllowSpace = false;
            this.numericTextBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.numericTextBox1.Location = new System.Drawing.Point(0, 0);
            this.numericTextBox1.Margin = new System.Windows.Forms.Padding(0);
            this.numericTextBox1.Name = "numericTextBox1";
            this.numericTextBox1.Size = new System.Drawing.Size(53, 20);
            this.numericTextBox1.TabIndex = 0;
            this.numericTextBox1.Text = "0";
            this.numericTextBox1.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.numericTextBox1.Enter += new System.EventHandler(this.numericTextBox1_Enter);
            this.numericTextBox1.KeyDown += new System.Windows.Forms.KeyEventHandler(this.numericTextBox1_KeyDown);
            this.numericTextBox1.KeyUp += new System.Windows.Forms.KeyEventHandler(this.numericTextBox1_KeyUp);
            this.numericTextBox1.Leave += new System.EventHandler(this.numericTextBox1_Leave);
            this.numericTextBox1.Validating += new System.ComponentModel.CancelEventHandler(this.numericTextBox1_Validating);
            // 
            // NumericTextBoxWithUOM
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.lblUom);
            this.Controls.Add(this.numericTextBox1);
            this.Name = "NumericTextBoxWithUOM";
            this.Size = new System.Drawing.Size(85, 20);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private NumericTextBox numericTextBox1;
        private System.Windows.Forms.Label lblUom;
    }
}
