/*
 * Builds the main window's tabs in code and binds their controls to the current FstFile, its
 * DoorFanTest, and a NEN15004 view of that test. Most edits flow through a binding into the test.
 * The file's or the test's PropertyChanged then reaches FstFile_PropertyChanged, which marks the
 * file changed and reads every binding again, or rebinds everything when the test object is
 * replaced. _Refreshing is raised while the form writes into its own controls, so those writes are
 * not counted as edits. Before a save, each number box's unit and displayed value are copied into
 * the file by reflection.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Runtime.Serialization.Formatters.Binary;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using NorraDex.Controls;
using NorraDex.Data;

namespace NorraDex
{
    /// <summary>
    /// The main window. It holds one FstFile at a time; its controls are bound to the file's
    /// DoorFanTest through fanTestBindingSource, which follows FstFile.FanTest.
    /// </summary>
    public partial class IntegrityTestForm : Form
    {
        /// <summary>
        /// Replaced only through SetFstFile, which moves the event handlers from the old file to
        /// the new one.
        /// </summary>
        private FstFile _FstFile;
        /// <summary>
        /// Every binding to the test and the file. Their setters notify only their own property,
        /// and many values are computed from others, so all of them are read again after each
        /// change.
        /// </summary>
        private List<Binding> _Bindings = new List<Binding>();
        /// <summary>
        /// Every number box, with the name of its FstFile unit and display value pair, or null.
        /// </summary>
        private Dictionary<NumericTextBoxWithUOM, string> _NumberBoxes = new Dictionary<NumericTextBoxWithUOM, string>();
        /// <summary>
        /// The rows shown only for NEN15004.
        /// </summary>
        private List<Control> _NenControls = new List<Control>();
        private FlowLayoutPanel _TestTypePanel;
        private NumericTextBoxWithUOM _InstalledAgentBox;
        private NumericTextBoxWithUOM _MaxProtectedHeightBox;
        /// <summary>
        /// The result boxes, named after the test's property each shows.
        /// </summary>
        private List<NumericTextBoxWithUOM> _ResultBoxes = new List<NumericTextBoxWithUOM>();
        private Label _ResultHoldTimeConditionLabel = new Label { AutoSize = true };
        private Label _ResultTestTypeLabel = new Label { AutoSize = true };
        /// <summary>
        /// Set while the form writes the test into its controls, so that the changes this causes
        /// are not taken for the user's.
        /// </summary>
        private bool _Refreshing;

        /// <summary>
        /// Order matters: preferences must be loaded before boxes read their units, and every tab
        /// must be built before NewFile. SetFstFile walks _NumberBoxes, and ShowFanTest uses
        /// _InstalledAgentBox and _TestTypePanel, which would still be null otherwise.
        /// </summary>
        public IntegrityTestForm()
        {
            InitializeComponent();
            if (ProgramData.ProgramPreferences == null)
            {
                ProgramData.LoadPreferenceFile();
            }
            tabHome.Controls.Add(new Logo());
            standardComboBox.DisplayMember = "Name";
            // Rows are listed by their Name column; ShowFanTest later picks one by its ID.
            standardComboBox.Items.AddRange(ProgramData.FstDatabase.TestStandard.ToArray());
            agentComboBox.Items.AddRange(ProgramData.FireSupressionAgents.ToArray());
            BuildJobTab();
            BuildEnclosureTab();
            BuildFanTestTab();
            BuildResultsTab();
            ShowRecentFiles();
            NewFile();
        }

        /// <summary>
        /// Opens the .fst file given on the command line.
        /// </summary>
        public IntegrityTestForm(string fileNameWithPath) : this()
        {
            // The this() call has already shown a new file, which this replaces.
            OpenFile(fileNameWithPath);
        }

        public FstFile FstFile
        {
            get { return _FstFile; }
        }

        #region Building the tabs

        /// <summary>
        /// The file's job details, three to a row, and the room volume calculator.
        /// </summary>
        private void BuildJobTab()
        {
            string[] textFields = { "JobID", "TestDateTime", "Tester", "CompanyName", "CompanyAddress", "CompanyPhone", "CompanyFax",
                "CompanyEmail", "CompanyContact", "TestSiteName", "TestSiteAddress", "TestSitePhone", "TestSiteFax", "TestSiteEmail",
                "TestSiteContact", "ZoneNameNumber", "ZoneLocation", "ZoneDescription", "HighHazardDescription", "HighHazardHeight",
                "AhjName", "AhjTitle", "AhjCompany", "AhjAddress", "AhjPhone", "AhjFax", "AhjEmail", "OA1Name", "OA1Title", "OA1Company",
                "OA2Name", "OA2Title", "OA2Company", "OA3Name", "OA3Title", "OA3Copmany", "OA4Name", "OA4Title", "OA4Company",
                "PretestComments", "TechnicalJudgement", "IsTanksDisconnected", "IsFreeReturnAirFlowPath", "IsAcOff",
                "IsPanelDischargeMode", "IsDampersActive", "IsOutsidePressureTubeConnected" };
            // Fields go three to a row, as label and field pairs. E.g. i = 4 puts its label in
            // column 2 and its field in column 3 of row 1.
            for (int i = 0; i < textFields.Length; i++)
            {
                string name = textFields[i];
                // E.g. "OA1Name" becomes "Witness 1Name" and then "Witness 1 Name", and
                // "CompanyAddress" becomes "Company Address". The label turns "Copmany" into
                // "Company", while the binding keeps the property name as it is.
                string text = Regex.Replace(name.Replace("OA", "Witness ").Replace("Copmany", "Company"), "(?<=[a-z0-9])(?=[A-Z])", " ");
                Control field;
                if (name == "TestDateTime")
                {
                    field = new DateTimePicker { Name = name };
                    Bind(field, "Value", fstFileBindingSource, name, false);
                }
                else if (name.StartsWith("Is"))
                {
                    // The label text is "Is Ac Off" for IsAcOff; Substring(3) drops "Is ", and the
                    // side label is blanked because the check box carries the text.
                    var checkBox = new CheckBox { Name = name, Text = text.Substring(3), AutoSize = true };
                    Bind(checkBox, "Checked", fstFileBindingSource, name, false);
                    // The pretest checks raise no notification of their own.
                    checkBox.CheckedChanged += JobField_Changed;
                    field = checkBox;
                    text = "";
                }
                else
                {
                    field = new TextBox { Name = name, Width = 200 };
                    Bind(field, "Text", fstFileBindingSource, name, false);
                }
                // Every field also reports its changes here, but only changes while the field has
                // the focus count as edits.
                field.TextChanged += JobField_Changed;
                jobTable.Controls.Add(new Label { Text = text, AutoSize = true, Anchor = AnchorStyles.Left }, i % 3 * 2, i / 3);
                jobTable.Controls.Add(field, i % 3 * 2 + 1, i / 3);
            }
            string[] headers = { "", "Length", "Width", "Height", "Volume" };
            for (int column = 0; column < headers.Length; column++)
            {
                volumeTable.Controls.Add(new Label { Text = headers[column], AutoSize = true }, column, 0);
            }
            // The section label is placed at column 0, and the four boxes then fill the free cells
            // to its right, Length to Volume. Each box's pair name is e.g. "Length1", and Volume
            // boxes are read-only.
            for (int section = 1; section <= 3; section++)
            {
                volumeTable.Controls.Add(new Label { Text = "Section " + section, AutoSize = true }, 0, section);
                foreach (string dimension in new[] { "Length", "Width", "Height", "Volume" })
                {
                    volumeTable.Controls.Add(AddNumber(fstFileBindingSource, dimension + section + "StandardValue",
                        dimension == "Volume" ? UomEnum.Volume : UomEnum.Length, dimension + section, dimension == "Volume"));
                }
            }
            // Row 4 sits under the three sections: the button spans columns 1 and 2, and the total
            // goes in the Volume column.
            volumeTable.Controls.Add(useVolumeButton, 1, 4);
            volumeTable.SetColumnSpan(useVolumeButton, 2);
            volumeTable.Controls.Add(new Label { Text = "Total", AutoSize = true, Anchor = AnchorStyles.Right }, 3, 4);
            volumeTable.Controls.Add(AddNumber(fstFileBindingSource, "VolumeSumStandardValue", UomEnum.Volume, "VolumeSum", true), 4, 4);
        }

        private void BuildEnclosureTab()
        {
            AddRow(enclosureTable, "Standard", standardComboBox);
            AddRow(enclosureTable, "Agent", agentComboBox);
            AddRow(enclosureTable, "Design concentration %", AddPercent("AgentDesignConcentrationPercent", false));
            AddRow(enclosureTable, "Minimum final concentration %", AddPercent("MinimumCleanAgentFinalConcentrationPercent", false));
            // Starts as a weight box; ShowInstalledAgentCategory switches it to volume for agents
            // measured by volume.
            _InstalledAgentBox = AddNumber(fanTestBindingSource, "InstalledConcentrationAmount", UomEnum.Weight, "InstalledAgent", false);
            AddRow(enclosureTable, "Installed agent amount", _InstalledAgentBox, AddCheckBox(fanTestBindingSource, "UseInstalledConcentration", "Use installed concentration"));
            AddRow(enclosureTable, "Installed concentration %", AddPercent("InstalledConcentrationPercent", true));
            AddRow(enclosureTable, "Protected zone volume", AddNumber(fanTestBindingSource, "ProtectedZoneVolumeInM3", UomEnum.Volume, "ProtectedZoneVolume", false));
            _MaxProtectedHeightBox = AddNumber(fanTestBindingSource, "MaxProtectedHeightInMeters", UomEnum.Length, "MaxProtectedHeight", false);
            // AddRow returns the row's label, so the tooltip shows over the label, not the box.
            toolTip1.SetToolTip(AddRow(enclosureTable, "Maximum protected height", _MaxProtectedHeightBox), ProgramData.MaximumFloodedHeightTooltip);
            toolTip1.SetToolTip(AddRow(enclosureTable, "Minimum protected height", AddNumber(fanTestBindingSource, "MinimumProtectedHeightInMeters", UomEnum.Length, "MinProtectedHeight", false)), ProgramData.MinimumProtectedHeightTooltip);
            AddRow(enclosureTable, "Temperature inside the zone", AddNumber(fanTestBindingSource, "TemperatureInsideZoneInCelcius", UomEnum.Temperature, "TemperatureInsideZone", false));
            AddRow(enclosureTable, "Temperature outside the zone", AddNumber(fanTestBindingSource, "TemperatureOutsideZoneInCelcius", UomEnum.Temperature, "TemperatureOutsideZone", false));
            AddRow(enclosureTable, "Bias pressure during the fan test", AddNumber(fanTestBindingSource, "BiasPressureDuringFanTestConditionsInPa", UomEnum.Pressure, "BiasPressureDuringFanTestConditions", false),
                AddChoice("IsAirDirectionInFanTestConditions", "In", "IsAirDirectionOutFanTestConditions", "Out"));
            AddRow(enclosureTable, "Bias pressure during discharge", AddNumber(fanTestBindingSource, "BiasPressureDuringDischargeConditionsInPa", UomEnum.Pressure, "BiasPressureDuringDischargeConditions", false),
                AddChoice("IsAirDirectionInDischargeConditions", "In", "IsAirDirectionOutDischargeConditions", "Out"));
            // These two boxes bind to nenBindingSource and have no pair name, so no unit or
            // display value is saved for them.
            NumericTextBoxWithUOM upperPoint = AddNumber(nenBindingSource, "BiasPressureDuringDischargeConditionsUpperPointInPa", UomEnum.Pressure, null, false);
            NumericTextBoxWithUOM lowerPoint = AddNumber(nenBindingSource, "BiasPressureDuringDischargeConditionsLowerPointInPa", UomEnum.Pressure, null, false);
            CheckBox is20cAnd1013bar = AddCheckBox(nenBindingSource, "Is20cAnd1013bar", "Readings at 20 °C and 1.013 bar");
            // The boxes and their row labels are listed together, so RefreshTest hides or shows
            // the whole row when the test is or is not a NEN15004.
            _NenControls.AddRange(new Control[] { upperPoint, lowerPoint, is20cAnd1013bar,
                AddRow(enclosureTable, "Discharge bias at the upper point", upperPoint),
                AddRow(enclosureTable, "Discharge bias at the lower point", lowerPoint),
                AddRow(enclosureTable, "", is20cAnd1013bar) });
            AddRow(enclosureTable, "", AddCheckBox(fanTestBindingSource, "IsBCLA", "BCLA"), AddLabel("HoldTimeConditionText"));
            // Hidden by RefreshTest unless the test's ShowTestType is true.
            _TestTypePanel = AddChoice("IsContinuousMix", "Continuous mixing", "IsDescendingInterface", "Descending interface");
            AddRow(enclosureTable, "", _TestTypePanel, AddLabel("TestTypeText"));
            CheckBox cannotReach50Pa = AddCheckBox(fanTestBindingSource, "CantReach50Pascal", "Cannot reach 50 Pa");
            // Read-only binding: the test decides when the box may be ticked.
            Bind(cannotReach50Pa, "Enabled", fanTestBindingSource, "CannotReach50PACheckBoxEnable", true);
            AddRow(enclosureTable, "", cannotReach50Pa);
        }

        private void BuildFanTestTab()
        {
            string[] headers = { "", "Target", "Pressure", "Flow", "Flow ring", "Leakage area", "Target", "Pressure", "Flow", "Flow ring", "Leakage area" };
            for (int column = 0; column < headers.Length; column++)
            {
                fanTestTable.Controls.Add(new Label { Text = headers[column], AutoSize = true }, column, 1);
            }
            fanTestTable.Controls.Add(new Label { Text = "Pressurization", AutoSize = true }, 1, 0);
            fanTestTable.Controls.Add(new Label { Text = "Depressurization", AutoSize = true }, 6, 0);
            // Points 1 to 5 go on table rows 2 to 6, under the two header rows. Each row has 11
            // controls: the point label plus five per direction, matching the table's 11 columns.
            for (int point = 1; point <= 5; point++)
            {
                var row = new List<Control> { new Label { Text = point.ToString(), AutoSize = true } };
                foreach (string direction in new[] { "Pressurization", "Depressurization" })
                {
                    row.Add(AddLabel(direction + "TargetPressure" + point));
                    row.Add(AddNumber(fanTestBindingSource, direction + "Pressure" + point, UomEnum.Pressure, direction + "Pressure" + point, false));
                    row.Add(AddNumber(fanTestBindingSource, direction + "Flow" + point, UomEnum.Flow, direction + "Flow" + point, false));
                    var flowRing = new TextBox { Name = direction + "FlowRing" + point, Width = 60 };
                    Bind(flowRing, "Text", fanTestBindingSource, flowRing.Name, false);
                    row.Add(flowRing);
                    row.Add(AddNumber(fanTestBindingSource, direction + "LeakageArea" + point, UomEnum.Area, direction + "LeakageArea" + point, true));
                }
                for (int column = 0; column < row.Count; column++)
                {
                    // Every control of the point's row, its number label included, is enabled or
                    // disabled together by the test's Pafc<point>Enable value.
                    Bind(row[column], "Enabled", fanTestBindingSource, "Pafc" + point + "Enable", true);
                    fanTestTable.Controls.Add(row[column], column, point + 1);
                }
            }
        }

        private void BuildResultsTab()
        {
            AddRow(resultsTable, "Standard", longNameLabel);
            resultsTable.SetColumnSpan(longNameLabel, 2);
            AddRow(resultsTable, "Hold time condition", _ResultHoldTimeConditionLabel);
            AddRow(resultsTable, "Test type", _ResultTestTypeLabel);
            AddRow(resultsTable, "Equivalent leakage area", AddResult("EquivalentLeakageAreaInM2", UomEnum.Area, "EquivalentLeakageArea"));
            AddRow(resultsTable, "Lower leakage area", AddResult("LowerLeakageAreaInMeters2", UomEnum.Area, null));
            AddRow(resultsTable, "Leak fraction", leakFractionTextBox);
            AddRow(resultsTable, "Column pressure", AddResult("ColumnPressureOfCleanAgentInPa", UomEnum.Pressure, null));
            AddRow(resultsTable, "Hold time", AddResult("HoldTimeInSeconds", UomEnum.Time, "HoldTime"));
            toolTip1.SetToolTip(AddRow(resultsTable, "Maximum allowable leakage area", AddResult("MaximumAllowableLeakageArea", UomEnum.Area, "MaximumAllowableLeakageArea")), ProgramData.PretestEstimateTooltip);
            AddRow(resultsTable, "Interface height", resultsGrid);
            resultsTable.SetColumnSpan(resultsGrid, 2);
        }

        /// <summary>
        /// Result boxes have no binding source; ShowResults fills them through the property named
        /// by the box's Name.
        /// </summary>
        private NumericTextBoxWithUOM AddResult(string propertyName, UomEnum category, string pairName)
        {
            NumericTextBoxWithUOM box = AddNumber(null, propertyName, category, pairName, true);
            _ResultBoxes.Add(box);
            return box;
        }

        /// <summary>
        /// Adds a label and the controls to the next row of the table, and returns the label.
        /// </summary>
        internal static Label AddRow(TableLayoutPanel table, string text, params Control[] controls)
        {
            // Post-increment: the row used is the count before this call, so the first call uses
            // row 0. With a three-column table, at most two controls fit after the label.
            int row = table.RowCount++;
            var label = new Label { Text = text, AutoSize = true, Anchor = AnchorStyles.Left };
            table.Controls.Add(label, 0, row);
            for (int i = 0; i < controls.Length; i++)
            {
                table.Controls.Add(controls[i], i + 1, row);
            }
            return label;
        }

        private Binding Bind(Control control, string controlProperty, BindingSource source, string dataMember, bool readOnly)
        {
            // Formatting is on. A read-only binding never writes back, while an editable one
            // writes on every property change of the control, e.g. each keystroke in a text box.
            Binding binding = control.DataBindings.Add(controlProperty, source, dataMember, true,
                readOnly ? DataSourceUpdateMode.Never : DataSourceUpdateMode.OnPropertyChanged);
            _Bindings.Add(binding);
            return binding;
        }

        /// <summary>
        /// A number box for the test's property, in standard units, shown in the preferred unit of
        /// its category. pairName names its unit and display value pair in FstFile, if it has one.
        /// </summary>
        private NumericTextBoxWithUOM AddNumber(BindingSource source, string propertyName, UomEnum category, string pairName, bool readOnly)
        {
            var box = new NumericTextBoxWithUOM { Name = propertyName, UnitOfMeasureCategory = category, ReadOnly = readOnly, Width = 110 };
            box.SetUom(ProgramData.ProgramPreferences);
            if (source != null)
            {
                Bind(box, "StandardValue", source, propertyName, readOnly);
            }
            // A new box is a fresh key, so Add cannot meet a duplicate; a null pair name marks a
            // box with no saved unit.
            _NumberBoxes.Add(box, pairName);
            return box;
        }

        /// <summary>
        /// A box for a percentage of the test; the value reaches the test when the box is left.
        /// </summary>
        private NumericTextBox AddPercent(string propertyName, bool readOnly)
        {
            var box = new NumericTextBox { Name = propertyName, ReadOnly = readOnly, TextAlign = HorizontalAlignment.Right };
            // DataBindings[0] is this binding because the box is new and has no other.
            box.DataBindings.Add("Text", fanTestBindingSource, propertyName, true, readOnly ? DataSourceUpdateMode.Never : DataSourceUpdateMode.OnValidation);
            _Bindings.Add(box.DataBindings[0]);
            return box;
        }

        private CheckBox AddCheckBox(BindingSource source, string propertyName, string text)
        {
            var checkBox = new CheckBox { Name = propertyName, Text = text, AutoSize = true };
            Bind(checkBox, "Checked", source, propertyName, false);
            return checkBox;
        }

        /// <summary>
        /// A label showing a text the test computes.
        /// </summary>
        private Label AddLabel(string propertyName)
        {
            var label = new Label { Name = propertyName, AutoSize = true, Anchor = AnchorStyles.Left };
            Bind(label, "Text", fanTestBindingSource, propertyName, true);
            return label;
        }

        /// <summary>
        /// Two radio buttons for a pair of the test's properties of which one is true.
        /// </summary>
        private FlowLayoutPanel AddChoice(string firstPropertyName, string firstText, string secondPropertyName, string secondText)
        {
            var panel = new FlowLayoutPanel { AutoSize = true, Margin = new Padding(0) };
            foreach (var choice in new[] { new[] { firstPropertyName, firstText }, new[] { secondPropertyName, secondText } })
            {
                // Each button binds its Checked to its own property; the test keeps the pair
                // consistent, and RefreshTest reads both back.
                var radioButton = new RadioButton { Name = choice[0], Text = choice[1], AutoSize = true };
                Bind(radioButton, "Checked", fanTestBindingSource, choice[0], false);
                panel.Controls.Add(radioButton);
            }
            return panel;
        }

        #endregion

        #region The test

        private void NewFile()
        {
            var fstFile = new FstFile();
            // A new file starts with the preferences' default standard.
            fstFile.TestStandardID = ProgramData.ProgramPreferences.DefaultTestStandardId;
            SetFstFile(fstFile);
        }

        /// <summary>
        /// Shows the file, each number in the unit the file names for it.
        /// </summary>
        private void SetFstFile(FstFile fstFile)
        {
            // Detaching first stops changes to the old file from marking or refreshing the form.
            if (_FstFile != null)
            {
                _FstFile.PropertyChanged -= FstFile_PropertyChanged;
                _FstFile.BeforeSave -= FstFile_BeforeSave;
            }
            _FstFile = fstFile;
            _Refreshing = true;
            try
            {
                fstFileBindingSource.DataSource = fstFile;
            }
            finally
            {
                _Refreshing = false;
            }
            ShowFanTest();
            // Each pair name must have a matching "<pair>UomName" property on FstFile, or
            // GetProperty returns null and the call throws.
            foreach (var box in _NumberBoxes.Where(b => b.Value != null))
            {
                box.Key.UomName = (string)typeof(FstFile).GetProperty(box.Value + "UomName").GetValue(fstFile);
            }
            // Subscribing only after the file is shown, and clearing HasUnsavedChanges, keeps the
            // load itself from counting as an edit.
            _FstFile.PropertyChanged += FstFile_PropertyChanged;
            _FstFile.BeforeSave += FstFile_BeforeSave;
            _FstFile.HasUnsavedChanges = false;
            Text = _FstFile.FormTitleText;
        }

        /// <summary>
        /// Reads a test saved with FstFile.Save. Its events were not saved, so the form listens to
        /// its test itself.
        /// </summary>
        public void OpenFile(string fileNameWithPath)
        {
            FstFile fstFile;
            using (Stream stream = new FileStream(fileNameWithPath, FileMode.Open, FileAccess.Read, FileShare.Read))
            {
                // If reading fails, the exception leaves the current file shown and no recent
                // entry is added.
                fstFile = (FstFile)new BinaryFormatter().Deserialize(stream);
            }
            // Set after reading, so the file saves back to where it was opened from.
            fstFile.FileNameWithPath = fileNameWithPath;
            SetFstFile(fstFile);
            fstFile.FanTest.PropertyChanged += FstFile_PropertyChanged;
            AddRecentFile(fileNameWithPath);
        }

        public void SaveFile(string fileNameWithPath)
        {
            // The path is set before Save, so the save goes to the chosen file and the title shows
            // its name.
            _FstFile.FileNameWithPath = fileNameWithPath;
            _FstFile.Save();
            Text = _FstFile.FormTitleText;
            AddRecentFile(fileNameWithPath);
        }

        /// <summary>
        /// Puts each number's unit and displayed value into its pair in the file.
        /// </summary>
        private void FstFile_BeforeSave(object sender, EventArgs e)
        {
            _Refreshing = true;
            try
            {
                foreach (var box in _NumberBoxes.Where(b => b.Value != null))
                {
                    // The value goes to "<pair>DisplayValue", or to "<pair>AmountValue" when
                    // FstFile has no DisplayValue property for that pair. One of the two must
                    // exist.
                    typeof(FstFile).GetProperty(box.Value + "UomName").SetValue(_FstFile, box.Key.UomName);
                    (typeof(FstFile).GetProperty(box.Value + "DisplayValue") ?? typeof(FstFile).GetProperty(box.Value + "AmountValue"))
                        .SetValue(_FstFile, box.Key.DisplayedValue);
                }
            }
            finally
            {
                _Refreshing = false;
            }
        }

        /// <summary>
        /// Puts the file first in the preferences' recent files, once.
        /// </summary>
        private void AddRecentFile(string fileNameWithPath)
        {
            ProgramPreferences preferences = ProgramData.ProgramPreferences;
            if (preferences.RecentFiles == null)
            {
                preferences.RecentFiles = new List<string>();
            }
            // Removing first keeps each path once. E.g. [a, b, c] with b opened becomes [b, a, c];
            // a new path d becomes [d, a, b, c].
            preferences.RecentFiles.Remove(fileNameWithPath);
            preferences.RecentFiles.Insert(0, fileNameWithPath);
            ProgramData.SavePreferenceFile(preferences);
            ShowRecentFiles();
        }

        private void ShowRecentFiles()
        {
            // Rebuilt from scratch each time, in the preferences' order.
            recentToolStripMenuItem.DropDownItems.Clear();
            foreach (string fileNameWithPath in ProgramData.ProgramPreferences.RecentFiles ?? new List<string>())
            {
                // The item's text is the full path, so the click opens exactly that file.
                recentToolStripMenuItem.DropDownItems.Add(fileNameWithPath, null, (sender, e) => OpenFile(((ToolStripItem)sender).Text));
            }
        }

        private void MarkChanged()
        {
            _FstFile.HasUnsavedChanges = true;
            Text = _FstFile.FormTitleText;
        }

        /// <summary>
        /// Points the controls at the file's current test, which a change of standard replaces.
        /// </summary>
        private void ShowFanTest()
        {
            _Refreshing = true;
            try
            {
                DoorFanTest fanTest = _FstFile.FanTest;
                fanTestBindingSource.DataSource = fanTest;
                // When the test is not a NEN15004, the source gets the type instead, so its
                // bindings keep their shape but hold no object; the NEN rows are hidden then.
                nenBindingSource.DataSource = fanTest is NEN15004 ? (object)fanTest : typeof(NEN15004);
                // Both selections are set while _Refreshing is raised, so the combo handlers
                // ignore them. No match leaves the box with no selection.
                standardComboBox.SelectedItem = ProgramData.FstDatabase.TestStandard.FirstOrDefault(row => row.ID == _FstFile.TestStandardID);
                agentComboBox.SelectedItem = ProgramData.FireSupressionAgents.FirstOrDefault(a => a.Name == fanTest.FireSupressionAgent.Name);
                ShowInstalledAgentCategory();
            }
            finally
            {
                _Refreshing = false;
            }
            // Called after the finally, because RefreshTest clears _Refreshing itself and would
            // end this method's guard early if nested inside it.
            RefreshTest();
        }

        /// <summary>
        /// Reads every value of the test again, but for the box the user is typing in.
        /// </summary>
        private void RefreshTest()
        {
            _Refreshing = true;
            try
            {
                // Skipping the focused control keeps a half-typed value, e.g. "1.", from being
                // replaced by the test's formatted value mid-edit.
                foreach (Binding binding in _Bindings.Where(b => !b.Control.ContainsFocus))
                {
                    binding.ReadValue();
                }
                _TestTypePanel.Visible = _FstFile.FanTest.ShowTestType;
                foreach (Control control in _NenControls)
                {
                    control.Visible = _FstFile.FanTest is NEN15004;
                }
                // Results are computed only when their tab is shown;
                // tabControl1_SelectedIndexChanged computes them on arrival.
                if (tabControl1.SelectedTab == tabResults)
                {
                    ShowResults();
                }
            }
            finally
            {
                _Refreshing = false;
            }
        }

        /// <summary>
        /// Computes the results, and the interface height from 0 to the hold time in the unit of
        /// the maximum height's box.
        /// </summary>
        private void ShowResults()
        {
            DoorFanTest test = _FstFile.FanTest;
            longNameLabel.Text = test.LongName;
            _ResultHoldTimeConditionLabel.Text = test.HoldTimeConditionText;
            _ResultTestTypeLabel.Text = test.TestTypeText;
            leakFractionTextBox.Text = test.LeakFraction.ToString();
            foreach (NumericTextBoxWithUOM box in _ResultBoxes)
            {
                // Each box's Name must be a DoorFanTest property that returns a double, or the
                // unboxing cast throws.
                box.StandardValue = (double)typeof(DoorFanTest).GetProperty(box.Name).GetValue(test);
            }
            double holdTime = test.HoldTimeInSeconds;
            double factor = _MaxProtectedHeightBox.UnitOfMeasure.ConversionFactor;
            var points = new List<GraphPoint>();
            // Points are evenly spaced from 0 to the hold time. E.g. a hold time of 600 s with 11
            // points gives times 0, 60, … 600. Heights are divided by the shown unit's factor; 3 m
            // with a factor of 0.3048 reads about 9.84.
            for (int i = 0; i < _FstFile.GraphDataPointCount; i++)
            {
                double time = holdTime * i / (_FstFile.GraphDataPointCount - 1);
                points.Add(new GraphPoint(time, test.HeightAtTime(time) / factor, test.MinimumProtectedHeightInMeters / factor,
                    test.MaxProtectedHeightInMeters / factor, _MaxProtectedHeightBox.UnitOfMeasure.DisplayLabel));
            }
            // The same list is kept on the file and shown in the grid.
            _FstFile.DataPoints = points;
            resultsGrid.DataSource = points;
        }

        private void useVolumeButton_Click(object sender, EventArgs e)
        {
            // Goes through the test's own setter, so its change notification marks the file and
            // refreshes the form.
            _FstFile.FanTest.ProtectedZoneVolumeInM3 = _FstFile.VolumeSumStandardValue;
        }

        private void tabControl1_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (tabControl1.SelectedTab == tabResults)
            {
                ShowResults();
            }
        }

        /// <summary>
        /// The installed agent is a volume for an agent whose category is "Volume", else a weight.
        /// </summary>
        private void ShowInstalledAgentCategory()
        {
            UomEnum category = _FstFile.FanTest.FireSupressionAgent.UomCategoryName == "Volume" ? UomEnum.Volume : UomEnum.Weight;
            // The box's units are reset only when the category really changes, so a unit the user
            // picked survives a change to another agent of the same category.
            if (_InstalledAgentBox.UnitOfMeasureCategory != category)
            {
                _InstalledAgentBox.UnitOfMeasureCategory = category;
                _InstalledAgentBox.SetUom(ProgramData.ProgramPreferences);
            }
        }

        private void FstFile_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Changes the form causes itself, while loading or refreshing, are not edits.
            if (_Refreshing)
            {
                return;
            }
            MarkChanged();
            // ShowFanTest reads the values of the new test itself.
            if (sender == _FstFile && e.PropertyName == "FanTest")
            {
                ShowFanTest();
            }
            else
            {
                RefreshTest();
            }
        }

        /// <summary>
        /// A job field the user changes, which is the one that has the focus; the form also fills
        /// the fields when their tab is first shown.
        /// </summary>
        private void JobField_Changed(object sender, EventArgs e)
        {
            // Only the focused field counts, so values the bindings write into fields are not
            // taken as edits.
            if (!_Refreshing && _FstFile != null && ((Control)sender).ContainsFocus)
            {
                MarkChanged();
            }
        }

        private void standardComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            var testStandard = standardComboBox.SelectedItem as NorraDexDS.TestStandardRow;
            // Only a user's pick of a different standard reaches the file. The selection
            // ShowFanTest makes is ignored under _Refreshing, and picking the current standard
            // again changes nothing.
            if (!_Refreshing && _FstFile != null && testStandard != null && testStandard.ID != _FstFile.TestStandardID)
            {
                _FstFile.TestStandardID = testStandard.ID;
            }
        }

        /// <summary>
        /// Choosing another agent also takes its name and its default design concentration.
        /// </summary>
        private void agentComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            var agent = agentComboBox.SelectedItem as FireSupressionAgent;
            // Agents are matched by name, so picking the agent the test already has neither resets
            // its design concentration nor marks the file changed.
            if (_Refreshing || _FstFile == null || agent == null || agent.Name == _FstFile.FanTest.FireSupressionAgent.Name)
            {
                return;
            }
            _FstFile.FanTest.FireSupressionAgent = agent;
            _FstFile.SupressionAgentID = agent.Name;
            _FstFile.FanTest.AgentDesignConcentrationPercent = agent.DefaultDesignConcentration;
            ShowInstalledAgentCategory();
        }

        #endregion

        private void newToolStripMenuItem_Click(object sender, EventArgs e)
        {
            NewFile();
        }

        private void openToolStripMenuItem_Click(object sender, EventArgs e)
        {
            using (var dialog = new OpenFileDialog { Filter = FileFilter, InitialDirectory = ProgramData.ProgramPreferences.DefaultSaveLocation })
            {
                if (dialog.ShowDialog(this) == DialogResult.OK)
                {
                    OpenFile(dialog.FileName);
                }
            }
        }

        private void saveToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // A file with no path yet goes through Save As so the user picks one.
            if (_FstFile.FileNameWithPath == "")
            {
                saveAsToolStripMenuItem_Click(sender, e);
            }
            else
            {
                SaveFile(_FstFile.FileNameWithPath);
            }
        }

        private void saveAsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            using (var dialog = new SaveFileDialog { Filter = FileFilter, InitialDirectory = ProgramData.ProgramPreferences.DefaultSaveLocation })
            {
                if (dialog.ShowDialog(this) == DialogResult.OK)
                {
                    SaveFile(dialog.FileName);
                }
            }
        }

        /// <summary>
        /// Preferences chosen in the dialog apply at once to every number box.
        /// </summary>
        private void preferencesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            using (var dialog = new PreferencesForm())
            {
                if (dialog.ShowDialog(this) == DialogResult.OK)
                {
                    // SetUom reads the preferences again, so every box, editable or result,
                    // switches to the newly preferred units.
                    foreach (NumericTextBoxWithUOM box in _NumberBoxes.Keys)
                    {
                        box.SetUom(ProgramData.ProgramPreferences);
                    }
                }
            }
        }

        private const string FileFilter = "Enclosure integrity tests (*.fst)|*.fst";

        private void exitToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
