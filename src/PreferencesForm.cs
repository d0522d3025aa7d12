/*
 * Builds a preferences dialog whose rows are added at run time: one drop-down of unit names for
 * each UomEnum category, then the lock check box, the standard list, the save folder and the
 * buttons. Each category's drop-down is named after the category and is paired by reflection with
 * a ProgramPreferences property named after it, so the constructor and the OK handler must build
 * the same names to find both. OK copies the controls back into the shared
 * ProgramData.ProgramPreferences object; Cancel closes through the designer's DialogResult without
 * writing anything.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace NorraDex
{
    /// <summary>
    /// The user's preferences: the default unit of each category, whether units are locked, the
    /// default standard and the default save folder. OK saves them to preferences.eit.
    /// </summary>
    public partial class PreferencesForm : Form
    {
        public PreferencesForm()
        {
            InitializeComponent();
            ProgramPreferences preferences = ProgramData.ProgramPreferences;
            foreach (UomEnum category in Enum.GetValues(typeof(UomEnum)))
            {
                var comboBox = new ComboBox { Name = category + "ComboBox", DropDownStyle = ComboBoxStyle.DropDownList, Width = 200 };
                // Items are unit name strings whose Category text equals the enum name, ordered by
                // SequenceNumber.
                comboBox.Items.AddRange(ProgramData.FstDatabase.UnitOfMeasure.Where(u => u.Category == category.ToString())
                    .OrderBy(u => u.SequenceNumber).Select(u => u.Name).ToArray());
                // Each category needs a matching preference property, or GetValue is called on a
                // null PropertyInfo.
                comboBox.SelectedItem = DefaultUomNameProperty(category).GetValue(preferences);
                IntegrityTestForm.AddRow(preferencesTable, category.ToString(), comboBox);
            }
            lockUomCheckBox.Checked = preferences.LockUOM;
            IntegrityTestForm.AddRow(preferencesTable, "", lockUomCheckBox);
            standardComboBox.Items.AddRange(ProgramData.FstDatabase.TestStandard.ToArray());
            // FirstOrDefault gives null when no row has the stored ID, leaving no standard
            // selected.
            standardComboBox.SelectedItem = ProgramData.FstDatabase.TestStandard.FirstOrDefault(row => row.ID == preferences.DefaultTestStandardId);
            IntegrityTestForm.AddRow(preferencesTable, "Default standard", standardComboBox);
            saveLocationTextBox.Text = preferences.DefaultSaveLocation;
            IntegrityTestForm.AddRow(preferencesTable, "Default save folder", saveLocationTextBox, browseButton);
            IntegrityTestForm.AddRow(preferencesTable, "", okButton, cancelButton);
        }

        /// <summary>
        /// The preference that holds the category's default unit name, such as
        /// LengthDefaultUomName.
        /// </summary>
        private static PropertyInfo DefaultUomNameProperty(UomEnum category)
        {
            // IgnoreCase lets the enum name's casing differ from the property name's.
            return typeof(ProgramPreferences).GetProperty(category + "DefaultUomName", BindingFlags.Public | BindingFlags.Instance | BindingFlags.IgnoreCase);
        }

        private void browseButton_Click(object sender, EventArgs e)
        {
            using (var dialog = new FolderBrowserDialog { SelectedPath = saveLocationTextBox.Text })
            {
                if (dialog.ShowDialog(this) == DialogResult.OK)
                {
                    saveLocationTextBox.Text = dialog.SelectedPath;
                }
            }
        }

        private void okButton_Click(object sender, EventArgs e)
        {
            ProgramPreferences preferences = ProgramData.ProgramPreferences;
            foreach (UomEnum category in Enum.GetValues(typeof(UomEnum)))
            {
                // The drop-down is found by the Name given in the constructor; its selection is
                // written as is, even null.
                DefaultUomNameProperty(category).SetValue(preferences, ((ComboBox)preferencesTable.Controls[category + "ComboBox"]).SelectedItem);
            }
            preferences.LockUOM = lockUomCheckBox.Checked;
            // With no standard selected, the previous ID is kept.
            if (standardComboBox.SelectedItem != null)
            {
                preferences.DefaultTestStandardId = ((Data.NorraDexDS.TestStandardRow)standardComboBox.SelectedItem).ID;
            }
            preferences.DefaultSaveLocation = saveLocationTextBox.Text;
            ProgramData.SavePreferenceFile(preferences);
            // Setting DialogResult closes the modal dialog once the file is saved.
            DialogResult = DialogResult.OK;
        }
    }
}
