/*
 * Checks that preferences picked in the dialog apply at once to the open form's boxes, to the lock
 * on units and to the standard of a new file. It also checks that they reach the preferences file:
 * clearing ProgramData.ProgramPreferences and calling LoadPreferenceFile reads back the chosen
 * values, while the untouched flow unit keeps its default.
 */
using System.Linq;
using System.Windows.Forms;
using NorraDex.Controls;
using Xunit;

namespace NorraDex.Tests
{
    /// <summary>
    /// File > Preferences..., its dialog and the preferences file.
    /// </summary>
    public class PreferencesTests
    {
        public PreferencesTests()
        {
            TestSetup.Start();
        }

        /// <summary>
        /// Opens File > Preferences..., lets the user's part act on the dialog, then clicks OK.
        /// </summary>
        private static void ChoosePreferences(IntegrityTestForm form, System.Action<PreferencesForm> choose)
        {
            // The timer starts before the menu click and polls every 100 ms for a visible
            // PreferencesForm. Stop comes first in the tick, so choose and the OK click run once.
            var timer = new Timer { Interval = 100 };
            timer.Tick += (sender, e) =>
            {
                PreferencesForm dialog = Application.OpenForms.OfType<PreferencesForm>().SingleOrDefault();
                if (dialog != null && dialog.Visible)
                {
                    timer.Stop();
                    choose(dialog);
                    TestSetup.Find<Button>(dialog, "okButton").PerformClick();
                }
            };
            timer.Start();
            TestSetup.Field<ToolStripMenuItem>(form, "preferencesToolStripMenuItem").PerformClick();
        }

        [Fact]
        public void PreferencesChosenInTheDialogApplyAtOnceAndAreReadBack()
        {
            using (var form = new IntegrityTestForm())
            {
                form.Show();
                NumericTextBoxWithUOM height = TestSetup.Find<NumericTextBoxWithUOM>(form, "MaxProtectedHeightInMeters");
                NumericTextBoxWithUOM temperature = TestSetup.Find<NumericTextBoxWithUOM>(form, "TemperatureInsideZoneInCelcius");
                // Length boxes show feet before the dialog is used.
                Assert.Equal("ft", height.UnitOfMeasure.DisplayLabel);

                ChoosePreferences(form, dialog =>
                {
                    TestSetup.Choose(dialog, "LengthComboBox", "Meter");
                    TestSetup.Choose(dialog, "TemperatureComboBox", "Celsius");
                    TestSetup.Choose(dialog, "standardComboBox", "Nfpa2015");
                    TestSetup.Find<CheckBox>(dialog, "lockUomCheckBox").Checked = true;
                });

                // The new length and temperature units show in boxes that were already open.
                Assert.Equal("m", height.UnitOfMeasure.DisplayLabel);
                Assert.Equal("°C", temperature.UnitOfMeasure.DisplayLabel);
                // Locked units: a click on the unit label leaves the unit as it is.
                typeof(Control).GetMethod("OnClick", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
                    .Invoke(height.Controls.OfType<Label>().Single(), new object[] { System.EventArgs.Empty });
                // OnClick is protected on Control, hence the reflection call on the unit label;
                // with units locked the name stays Meter.
                Assert.Equal("Meter", height.UomName);
                // New creates a file on the preferred standard, Nfpa2015.
                TestSetup.Field<ToolStripMenuItem>(form, "newToolStripMenuItem").PerformClick();
                Assert.IsType<Nfpa2015>(form.FstFile.FanTest);
            }

            ProgramData.ProgramPreferences = null;
            ProgramData.LoadPreferenceFile();
            ProgramPreferences preferences = ProgramData.ProgramPreferences;
            Assert.Equal("Meter", preferences.LengthDefaultUomName);
            Assert.Equal("Celsius", preferences.TemperatureDefaultUomName);
            // The flow unit was not changed in the dialog and keeps ft³/min; Nfpa2015 is stored by
            // its ID "3".
            Assert.Equal("ft³/min", preferences.FlowDefaultUomname);
            Assert.Equal("3", preferences.DefaultTestStandardId);
            Assert.True(preferences.LockUOM);
        }
    }
}
