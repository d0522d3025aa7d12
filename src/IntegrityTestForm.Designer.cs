namespace NorraDex
{
    partial class IntegrityTestForm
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
            this.components = new System.ComponentModel.Container();
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.fileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.newToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.openToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.saveToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.saveAsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.recentToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.preferencesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.exitToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabHome = new System.Windows.Forms.TabPage();
            this.tabJob = new System.Windows.Forms.TabPage();
            this.jobTable = new System.Windows.Forms.TableLayoutPanel();
            this.volumeTable = new System.Windows.Forms.TableLayoutPanel();
            this.useVolumeButton = new System.Windows.Forms.Button();
            this.fstFileBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.tabEnclosure = new System.Windows.Forms.TabPage();
            this.enclosureTable = new System.Windows.Forms.TableLayoutPanel();
            this.standardComboBox = new System.Windows.Forms.ComboBox();
            this.agentComboBox = new System.Windows.Forms.ComboBox();
            this.tabFanTest = new System.Windows.Forms.TabPage();
            this.fanTestTable = new System.Windows.Forms.TableLayoutPanel();
            this.tabResults = new System.Windows.Forms.TabPage();
            this.resultsTable = new System.Windows.Forms.TableLayoutPanel();
            this.longNameLabel = new System.Windows.Forms.Label();
            this.leakFractionTextBox = new System.Windows.Forms.TextBox();
            this.resultsGrid = new System.Windows.Forms.DataGridView();
            this.fanTestBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.nenBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.menuStrip1.SuspendLayout();
            this.tabControl1.SuspendLayout();
            this.SuspendLayout();
            // 
            // menuStrip1
            // 
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fileToolStripMenuItem});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new System.Drawing.Size(1024, 24);
            this.menuStrip1.TabIndex = 0;
            // 
            // fileToolStripMenuItem
            // 
            this.fileToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.newToolStripMenuItem,
            this.openToolStripMenuItem,
            this.saveToolStripMenuItem,
            this.saveAsToolStripMenuItem,
            this.recentToolStripMenuItem,
            this.preferencesToolStripMenuItem,
            this.exitToolStripMenuItem});
            this.fileToolStripMenuItem.Name = "fileToolStripMenuItem";
            this.fileToolStripMenuItem.Text = "&File";
            // 
            // newToolStripMenuItem
            // 
            this.newToolStripMenuItem.Name = "newToolStripMenuItem";
            this.newToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.N)));
            this.newToolStripMenuItem.Text = "&New";
            this.newToolStripMenuItem.Click += new System.EventHandler(this.newToolStripMenuItem_Click);
            // 
            // openToolStripMenuItem
            // 
            this.openToolStripMenuItem.Name = "openToolStripMenuItem";
            this.openToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.O)));
            this.openToolStripMenuItem.Text = "&Open...";
            this.openToolStripMenuItem.Click += new System.EventHandler(this.openToolStripMenuItem_Click);
            // 
            // saveToolStripMenuItem
            // 
            this.saveToolStripMenuItem.Name = "saveToolStripMenuItem";
            this.saveToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.S)));
            this.saveToolStripMenuItem.Text = "&Save";
            this.saveToolStripMenuItem.Click += new System.EventHandler(this.saveToolStripMenuItem_Click);
            // 
            // saveAsToolStripMenuItem
            // 
            this.saveAsToolStripMenuItem.Name = "saveAsToolStripMenuItem";
            this.saveAsToolStripMenuItem.Text = "Save &As...";
            this.saveAsToolStripMenuItem.Click += new System.EventHandler(this.saveAsToolStripMenuItem_Click);
            // 
            // recentToolStripMenuItem
            // 
            this.recentToolStripMenuItem.Name = "recentToolStripMenuItem";
            this.recentToolStripMenuItem.Text = "&Recent";
            // 
            // preferencesToolStripMenuItem
            // 
            this.preferencesToolStripMenuItem.Name = "preferencesToolStripMenuItem";
            this.preferencesToolStripMenuItem.Text = "&Preferences...";
            this.preferencesToolStripMenuItem.Click += new System.EventHandler(this.preferencesToolStripMenuItem_Click);
            // 
            // exitToolStripMenuItem
            // 
            this.exitToolStripMenuItem.Name = "exitToolStripMenuItem";
            this.exitToolStripMenuItem.Text = "E&xit";
            this.exitToolStripMenuItem.Click += new System.EventHandler(this.exitToolStripMenuItem_Click);
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabHome);
            this.tabControl1.Controls.Add(this.tabJob);
            this.tabControl1.Controls.Add(this.tabEnclosure);
            this.tabControl1.Controls.Add(this.tabFanTest);
            this.tabControl1.Controls.Add(this.tabResults);
            this.tabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl1.Location = new System.Drawing.Point(0, 24);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(1024, 544);
            this.tabControl1.TabIndex = 1;
            this.tabControl1.SelectedIndexChanged += new System.EventHandler(this.tabControl1_SelectedIndexChanged);
            // 
            // tabHome
            // 
            this.tabHome.Name = "tabHome";
            this.tabHome.Text = "Home";
            this.tabHome.UseVisualStyleBackColor = true;
            // 
            // tabJob
            // 
            this.tabJob.AutoScroll = true;
            this.tabJob.Controls.Add(this.volumeTable);
            this.tabJob.Controls.Add(this.jobTable);
            this.tabJob.Name = "tabJob";
            this.tabJob.Text = "Job";
            this.tabJob.UseVisualStyleBackColor = true;
            // 
            // jobTable
            // 
            this.jobTable.AutoSize = true;
            this.jobTable.ColumnCount = 6;
            this.jobTable.Dock = System.Windows.Forms.DockStyle.Top;
            this.jobTable.Name = "jobTable";
            // 
            // volumeTable
            // 
            this.volumeTable.AutoSize = true;
            this.volumeTable.ColumnCount = 5;
            this.volumeTable.Dock = System.Windows.Forms.DockStyle.Top;
            this.volumeTable.Name = "volumeTable";
            // 
            // useVolumeButton
            // 
            this.useVolumeButton.AutoSize = true;
            this.useVolumeButton.Name = "useVolumeButton";
            this.useVolumeButton.Text = "Use as the protected zone volume";
            this.useVolumeButton.Click += new System.EventHandler(this.useVolumeButton_Click);
            // 
            // fstFileBindingSource
            // 
            this.fstFileBindingSource.DataSource = typeof(NorraDex.FstFile);
            // 
            // tabEnclosure
            // 
            this.tabEnclosure.Controls.Add(this.enclosureTable);
            this.tabEnclosure.Name = "tabEnclosure";
            this.tabEnclosure.Text = "Enclosure";
            this.tabEnclosure.UseVisualStyleBackColor = true;
            // 
            // enclosureTable
            // 
            this.enclosureTable.AutoScroll = true;
            this.enclosureTable.ColumnCount = 3;
            this.enclosureTable.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 260F));
            this.enclosureTable.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 200F));
            this.enclosureTable.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.enclosureTable.Dock = System.Windows.Forms.DockStyle.Fill;
            this.enclosureTable.Name = "enclosureTable";
            // 
            // standardComboBox
            // 
            this.standardComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.standardComboBox.Name = "standardComboBox";
            this.standardComboBox.Width = 190;
            this.standardComboBox.SelectedIndexChanged += new System.EventHandler(this.standardComboBox_SelectedIndexChanged);
            // 
            // agentComboBox
            // 
            this.agentComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.agentComboBox.Name = "agentComboBox";
            this.agentComboBox.Width = 190;
            this.agentComboBox.SelectedIndexChanged += new System.EventHandler(this.agentComboBox_SelectedIndexChanged);
            // 
            // tabFanTest
            // 
            this.tabFanTest.Controls.Add(this.fanTestTable);
            this.tabFanTest.Name = "tabFanTest";
            this.tabFanTest.Text = "Fan Test";
            this.tabFanTest.UseVisualStyleBackColor = true;
            // 
            // fanTestTable
            // 
            this.fanTestTable.AutoSize = true;
            this.fanTestTable.ColumnCount = 11;
            this.fanTestTable.Dock = System.Windows.Forms.DockStyle.Top;
            this.fanTestTable.Name = "fanTestTable";
            // 
            // tabResults
            // 
            this.tabResults.Controls.Add(this.resultsTable);
            this.tabResults.Name = "tabResults";
            this.tabResults.Text = "Results";
            this.tabResults.UseVisualStyleBackColor = true;
            // 
            // resultsTable
            // 
            this.resultsTable.ColumnCount = 3;
            this.resultsTable.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 260F));
            this.resultsTable.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 200F));
            this.resultsTable.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.resultsTable.Dock = System.Windows.Forms.DockStyle.Fill;
            this.resultsTable.Name = "resultsTable";
            // 
            // longNameLabel
            // 
            this.longNameLabel.AutoSize = true;
            this.longNameLabel.Name = "longNameLabel";
            // 
            // leakFractionTextBox
            // 
            this.leakFractionTextBox.Name = "leakFractionTextBox";
            this.leakFractionTextBox.ReadOnly = true;
            this.leakFractionTextBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // resultsGrid
            // 
            this.resultsGrid.AllowUserToAddRows = false;
            this.resultsGrid.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.resultsGrid.Name = "resultsGrid";
            this.resultsGrid.ReadOnly = true;
            this.resultsGrid.Size = new System.Drawing.Size(700, 200);
            // 
            // fanTestBindingSource
            // 
            this.fanTestBindingSource.DataSource = typeof(NorraDex.DoorFanTest);
            // 
            // nenBindingSource
            // 
            this.nenBindingSource.DataSource = typeof(NorraDex.NEN15004);
            // 
            // IntegrityTestForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1024, 568);
            this.Controls.Add(this.tabControl1);
            this.Controls.Add(this.menuStrip1);
            this.MainMenuStrip = this.menuStrip1;
            this.Name = "IntegrityTestForm";
            this.Text = "Enclosure Integrity Test";
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.tabControl1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.ToolStripMenuItem fileToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem newToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem openToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem saveToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem saveAsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem recentToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem preferencesToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem exitToolStripMenuItem;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tabHome;
        private System.Windows.Forms.TabPage tabJob;
        private System.Windows.Forms.TableLayoutPanel jobTable;
        private System.Windows.Forms.TableLayoutPanel volumeTable;
        private System.Windows.Forms.Button useVolumeButton;
        private System.Windows.Forms.BindingSource fstFileBindingSource;
        private System.Windows.Forms.TabPage tabEnclosure;
        private System.Windows.Forms.TableLayoutPanel enclosureTable;
        private System.Windows.Forms.ComboBox standardComboBox;
        private System.Windows.Forms.ComboBox agentComboBox;
        private System.Windows.Forms.TabPage tabFanTest;
        private System.Windows.Forms.TableLayoutPanel fanTestTable;
        private System.Windows.Forms.TabPage tabResults;
        private System.Windows.Forms.TableLayoutPanel resultsTable;
        private System.Windows.Forms.Label longNameLabel;
        private System.Windows.Forms.TextBox leakFractionTextBox;
        private System.Windows.Forms.DataGridView resultsGrid;
        private System.Windows.Forms.BindingSource fanTestBindingSource;
        private System.Windows.Forms.BindingSource nenBindingSource;
        private System.Windows.Forms.ToolTip toolTip1;
    }
}
