namespace NorraDex
{
    partial class PreferencesForm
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
            this.preferencesTable = new System.Windows.Forms.TableLayoutPanel();
            this.lockUomCheckBox = new System.Windows.Forms.CheckBox();
            this.standardComboBox = new System.Windows.Forms.ComboBox();
            this.saveLocationTextBox = new System.Windows.Forms.TextBox();
            this.browseButton = new System.Windows.Forms.Button();
            this.okButton = new System.Windows.Forms.Button();
            this.cancelButton = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // preferencesTable
            // 
            this.preferencesTable.AutoSize = true;
            this.preferencesTable.ColumnCount = 3;
            this.preferencesTable.Dock = System.Windows.Forms.DockStyle.Fill;
            this.preferencesTable.Name = "preferencesTable";
            // 
            // lockUomCheckBox
            // 
            this.lockUomCheckBox.AutoSize = true;
            this.lockUomCheckBox.Name = "lockUomCheckBox";
            this.lockUomCheckBox.Text = "Lock units";
            // 
            // standardComboBox
            // 
            this.standardComboBox.DisplayMember = "Name";
            this.standardComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.standardComboBox.Name = "standardComboBox";
            this.standardComboBox.Width = 200;
            // 
            // saveLocationTextBox
            // 
            this.saveLocationTextBox.Name = "saveLocationTextBox";
            this.saveLocationTextBox.Width = 300;
            // 
            // browseButton
            // 
            this.browseButton.AutoSize = true;
            this.browseButton.Name = "browseButton";
            this.browseButton.Text = "Browse...";
            this.browseButton.Click += new System.EventHandler(this.browseButton_Click);
            // 
            // okButton
            // 
            this.okButton.Name = "okButton";
            this.okButton.Text = "OK";
            this.okButton.Click += new System.EventHandler(this.okButton_Click);
            // 
            // cancelButton
            // 
            this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Text = "Cancel";
            // 
            // PreferencesForm
            // 
            this.AcceptButton = this.okButton;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.cancelButton;
            this.ClientSize = new System.Drawing.Size(560, 400);
            this.Controls.Add(this.preferencesTable);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "PreferencesForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Preferences";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.TableLayoutPanel preferencesTable;
        private System.Windows.Forms.CheckBox lockUomCheckBox;
        private System.Windows.Forms.ComboBox standardComboBox;
        private System.Windows.Forms.TextBox saveLocationTextBox;
        private System.Windows.Forms.Button browseButton;
        private System.Windows.Forms.Button okButton;
        private System.Windows.Forms.Button cancelButton;
    }
}
