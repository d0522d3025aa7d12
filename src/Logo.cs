/*
 * A fixed-size splash panel. InitializeComponent builds a three-column, ten-row grid of labels and
 * one picture. The constructor then fills it: it blanks the name text, builds a multi-line contact
 * block, shows the license text, and lists each test standard flagged for display. ReassignFonts
 * rereads only the license text.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using NorraDex.Data;
using NorraDex.Properties;

namespace NorraDex
{
    public class Logo : UserControl
    {
        #region Designer Code
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        public Label lblProgramName;
        private Label label3;
        private Label label2;
        private Label lblLicensedTo;
        private Label lblFstAddress;
        private Label lblStandardsSupported;
        private PictureBox pictureBox1;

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

        private void InitializeComponent()
        {
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.lblProgramName = new System.Windows.Forms.Label();
            this.lblLicensedTo = new System.Windows.Forms.Label();
            this.lblFstAddress = new System.Windows.Forms.Label();
            this.lblStandardsSupported = new System.Windows.Forms.Label();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 3;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
            this.tableLayoutPanel1.Controls.Add(this.label2, 1, 2);
            this.tableLayoutPanel1.Controls.Add(this.label3, 1, 5);
            this.tableLayoutPanel1.Controls.Add(this.lblProgramName, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.lblLicensedTo, 1, 6);
            this.tableLayoutPanel1.Controls.Add(this.lblFstAddress, 2, 9);
            this.tableLayoutPanel1.Controls.Add(this.lblStandardsSupported, 0, 9);
            this.tableLayoutPanel1.Controls.Add(this.pictureBox1, 2, 8);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 10;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 32F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 28F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 34F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 19F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 39F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 59F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 14F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(1008, 506);
            this.tableLayoutPanel1.TabIndex = 1;
            // 
            // label2
            // 
            this.label2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.label2.AutoSize = true;
            this.tableLayoutPanel1.SetColumnSpan(this.label2, 3);
            this.label2.Font = new System.Drawing.Font("Bell MT", 18F);
            this.label2.Location = new System.Drawing.Point(3, 168);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(1002, 27);
            this.label2.TabIndex = 2;
            this.label2.Text = "Clean Agent Enclosure Integrity Test and Report";
            this.label2.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // label3
            // 
            this.label3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F);
            this.label3.Location = new System.Drawing.Point(339, 230);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(330, 16);
            this.label3.TabIndex = 2;
            this.label3.Text = "Licensed to:";
            this.label3.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // lblProgramName
            // 
            this.lblProgramName.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.lblProgramName.AutoSize = true;
            this.tableLayoutPanel1.SetColumnSpan(this.lblProgramName, 3);
            this.lblProgramName.Font = new System.Drawing.Font("Poor Richard", 72F, System.Drawing.FontStyle.Bold);
            this.lblProgramName.Image = global::NorraDex.Properties.Resources.eit_intl_header;
            this.lblProgramName.Location = new System.Drawing.Point(3, 32);
            this.lblProgramName.Name = "lblProgramName";
            this.lblProgramName.Size = new System.Drawing.Size(1002, 108);
            this.lblProgramName.TabIndex = 1;
            this.lblProgramName.Text = "EIT Quick Test Intl.";
            this.lblProgramName.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblLicensedTo
            // 
            this.lblLicensedTo.AutoSize = true;
            this.lblLicensedTo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblLicensedTo.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F);
            this.lblLicensedTo.Location = new System.Drawing.Point(339, 248);
            this.lblLicensedTo.Name = "lblLicensedTo";
            this.tableLayoutPanel1.SetRowSpan(this.lblLicensedTo, 4);
            this.lblLicensedTo.Size = new System.Drawing.Size(330, 258);
            this.lblLicensedTo.TabIndex = 3;
            this.lblLicensedTo.Text = "Sample Vendor";
            this.lblLicensedTo.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // lblFstAddress
            // 
            this.lblFstAddress.AutoSize = true;
            this.lblFstAddress.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblFstAddress.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F);
            this.lblFstAddress.Location = new System.Drawing.Point(675, 346);
            this.lblFstAddress.Name = "lblFstAddress";
            this.lblFstAddress.Size = new System.Drawing.Size(330, 160);
            this.lblFstAddress.TabIndex = 4;
            this.lblFstAddress.Text = "label4";
            this.lblFstAddress.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // lblStandardsSupported
            // 
            this.lblStandardsSupported.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lblStandardsSupported.AutoSize = true;
            this.lblStandardsSupported.Location = new System.Drawing.Point(3, 493);
            this.lblStandardsSupported.Name = "lblStandardsSupported";
            this.lblStandardsSupported.Size = new System.Drawing.Size(35, 13);
            this.lblStandardsSupported.TabIndex = 5;
            this.lblStandardsSupported.Text = "label1";
            // 
            // pictureBox1
            // 
            this.pictureBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pictureBox1.Image = global::NorraDex.Properties.Resources.NorraDexnology;
            this.pictureBox1.Location = new System.Drawing.Point(675, 290);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(330, 53);
            this.pictureBox1.TabIndex = 6;
            this.pictureBox1.TabStop = false;
            // 
            // Logo
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanel1);
            this.Name = "Logo";
            this.Size = new System.Drawing.Size(1008, 506);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);

        }

        public void ResassignFonts()
        {

        }



        private System.ComponentModel.IContainer components = null;
        #endregion

        public Logo()
        {
            InitializeComponent();

            Dock = DockStyle.Fill;
            // A single space replaces the designer text, so only the label's Image shows in the
            // header row.
            lblProgramName.Text = " ";
            lblFstAddress.Text = "";
            lblFstAddress.Text += "P.O. Box 100" ;
            lblFstAddress.Text += Environment.NewLine + "Anytown, ST 00000 USA";
            lblFstAddress.Text += Environment.NewLine + "Phone 555-0100, 555-0101"; 
            lblFstAddress.Text += Environment.NewLine + "FAX 555-0102";
            lblFstAddress.Text += Environment.NewLine + "mail@samplevendor.example";

            lblLicensedTo.Text = Program.License.LogoText;

            DataSet data = ProgramData.FstDatabase;

            lblStandardsSupported.Text = "Standards Supported:";
            
            // Rows are cast to the typed TestStandardRow, so the TestStandard table must hold rows
            // of that type. Each row with ShowTestType set adds one line under the heading.
            foreach (NorraDexDS.TestStandardRow testStandardRow in data.Tables["TestStandard"].Rows)
            {
                if (testStandardRow.ShowTestType)
                {
                    lblStandardsSupported.Text += Environment.NewLine + testStandardRow.Name;
                }
            }
        }

        public void ReassignFonts()
        {
            // Any exception while reading the license text is swallowed, and the label keeps its
            // previous text.
            try
            {
                lblLicensedTo.Text = Program.License.LogoText;
            }
            catch (Exception)
            {
            }
        }
    }
}
