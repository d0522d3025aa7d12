/*
 * Drives the real main window through TestSetup. Each test opens an IntegrityTestForm, types into
 * its named boxes or picks from its combo boxes, then checks both the controls and the DoorFanTest
 * held by form.FstFile. Values are typed in the unit each box shows by default and asserted in the
 * model's metric units, so the tests cover the conversions as well as the wiring between boxes and
 * the test object. Each test disposes its form through using, and the constructor prepares the
 * shared program state first.
 */
using System.Linq;
using System.Windows.Forms;
using NorraDex.Controls;
using Xunit;

namespace NorraDex.Tests
{
    /// <summary>
    /// The Enclosure and Fan Test tabs of the main window.
    /// </summary>
    public class EntryTests
    {
        public EntryTests()
        {
            // xUnit builds a new instance of the class for each test, so this runs before every
            // test; the forms below rely on the program data that Start loads.
            TestSetup.Start();
        }

        [Fact]
        public void ANumberTypedInTheUnitShownReachesTheTestInStandardUnits()
        {
            using (var form = new IntegrityTestForm())
            {
                form.Show();
                // The numbers are typed in the boxes' default units, not in metric ones.
                TestSetup.Type(TestSetup.Find<NumericTextBoxWithUOM>(form, "MaxProtectedHeightInMeters"), "10");
                TestSetup.Type(TestSetup.Find<NumericTextBoxWithUOM>(form, "TemperatureInsideZoneInCelcius"), "68");
                TestSetup.Type(TestSetup.Find<NumericTextBoxWithUOM>(form, "PressurizationPressure1"), "10");
                TestSetup.Type(TestSetup.Find<NumericTextBoxWithUOM>(form, "PressurizationFlow1"), "100");

                DoorFanTest test = form.FstFile.FanTest;
                // With the default units, 10 ft becomes 10 × 0.3048 = 3.048 m, 68 °F becomes (68 −
                // 32) × 5 / 9 = 20 °C, and 100 ft³/min becomes 100 × 0.00047194745 m³/s.
                Assert.Equal(3.048, test.MaxProtectedHeightInMeters, 9);
                Assert.Equal(20, test.TemperatureInsideZoneInCelcius, 9);
                Assert.Equal(100 * 0.00047194745, test.PressurizationFlow1, 12);
                // The point's leakage area follows the readings: 1.271 × Q / √10 at 0 °C on both sides.
                NumericTextBoxWithUOM area = TestSetup.Find<NumericTextBoxWithUOM>(form, "PressurizationLeakageArea1");
                // The √(293 / 273) factor is the 20 °C typed above against 0 °C, both in kelvin;
                // the area box is read in standard units, not as displayed.
                Assert.Equal(1.271 * 100 * 0.00047194745 * System.Math.Sqrt(293.0 / 273.0) / System.Math.Sqrt(10), area.StandardValue, 9);
            }
        }

        [Fact]
        public void ANumberBoxKeepsWhatTheUserTypesAndSmallNumbersWhole()
        {
            using (var form = new IntegrityTestForm())
            {
                form.Show();
                NumericTextBoxWithUOM height = TestSetup.Find<NumericTextBoxWithUOM>(form, "MaxProtectedHeightInMeters");
                NumericTextBox text = height.Controls.OfType<NumericTextBox>().Single();
                // A value this small must survive the trip into the model and back to the text
                // without losing digits to formatting.
                TestSetup.Type(height, "0.0000123456789");
                Assert.Equal(0.0000123456789, double.Parse(text.Text), 15);

                TestSetup.Type(height, "12");
                text.Focus();
                // With the inner text box focused, a lone "." is left as typed rather than
                // rewritten, while the model takes it as 0.
                TestSetup.Type(height, ".");
                Assert.Equal(".", text.Text);
                Assert.Equal(0, form.FstFile.FanTest.MaxProtectedHeightInMeters);
            }
        }

        [Fact]
        public void ANumberBoxWithAUnitTheDataDoesNotHoldIgnoresKeysAndLabelClicks()
        {
            using (var form = new IntegrityTestForm())
            {
                form.Show();
                NumericTextBoxWithUOM height = TestSetup.Find<NumericTextBoxWithUOM>(form, "MaxProtectedHeightInMeters");
                // As opening a file that names such a unit does.
                height.UomName = "Furlong";
                // Neither typing nor NextUom may act on a unit that is not in the data: the unit
                // name ends up empty and the height stays at 0.
                TestSetup.Type(height, "5");
                height.NextUom();

                Assert.Equal("", height.UomName);
                Assert.Equal(0, form.FstFile.FanTest.MaxProtectedHeightInMeters);
            }
        }

        [Fact]
        public void ChoosingAnAgentSetsItsNameConcentrationsAndInstalledAmountUnit()
        {
            using (var form = new IntegrityTestForm())
            {
                form.Show();
                ComboBox agents = TestSetup.Find<ComboBox>(form, "agentComboBox");
                // Setting SelectedItem goes through the combo box's selection handling, as a
                // user's pick would; Single throws unless exactly one agent has the name.
                agents.SelectedItem = ProgramData.FireSupressionAgents.Single(a => a.Name == "HFC-227ea");

                DoorFanTest test = form.FstFile.FanTest;
                Assert.Equal("HFC-227ea", test.FireSupressionAgent.Name);
                Assert.Equal("HFC-227ea", form.FstFile.SupressionAgentID);
                // The agent's defaults fill the test: a 7% design concentration and a final
                // concentration of 5.95, which is 0.85 × 7, also shown as "5.95" in its text box.
                Assert.Equal(7, test.AgentDesignConcentrationPercent);
                Assert.Equal(5.95, test.MinimumCleanAgentFinalConcentrationPercent, 9);
                Assert.Equal("5.95", TestSetup.Find<TextBox>(form, "MinimumCleanAgentFinalConcentrationPercent").Text);
                NumericTextBoxWithUOM installed = TestSetup.Find<NumericTextBoxWithUOM>(form, "InstalledConcentrationAmount");
                // HFC-227ea's installed amount is a weight; after switching to IG-541 the same box
                // moves to the volume category and shows ft³.
                Assert.Equal(UomEnum.Weight, installed.UnitOfMeasureCategory);

                agents.SelectedItem = ProgramData.FireSupressionAgents.Single(a => a.Name == "IG-541");
                Assert.Equal(40, test.AgentDesignConcentrationPercent);
                Assert.Equal(UomEnum.Volume, installed.UnitOfMeasureCategory);
                Assert.Equal("ft³", installed.UomName);
            }
        }

        [Fact]
        public void SwitchingTheStandardKeepsTheReadingsAndShowsTheNewStandardsRows()
        {
            using (var form = new IntegrityTestForm())
            {
                form.Show();
                // A new form starts on Nfpa2004.
                Assert.IsType<Nfpa2004>(form.FstFile.FanTest);
                CheckBox bcla = TestSetup.Find<CheckBox>(form, "IsBCLA");
                TestSetup.Show(bcla);
                bcla.Checked = true;
                TestSetup.Type(TestSetup.Find<NumericTextBoxWithUOM>(form, "DepressurizationFlow1"), "250");
                // Under Nfpa2004 with BCLA on, the second point is open, the third is closed and
                // the 50 Pa checkbox is unavailable.
                Assert.True(TestSetup.Find<NumericTextBoxWithUOM>(form, "PressurizationPressure2").Enabled);
                Assert.False(TestSetup.Find<NumericTextBoxWithUOM>(form, "PressurizationPressure3").Enabled);
                Assert.False(TestSetup.Find<CheckBox>(form, "CantReach50Pascal").Enabled);

                // Switching to Nfpa2012 replaces the DoorFanTest object, yet IsBCLA and the flow
                // must carry over: stored as 250 × 0.00047194745 m³/s and still shown as 250
                // ft³/min.
                TestSetup.Choose(form, "standardComboBox", "Nfpa2012");

                DoorFanTest test = form.FstFile.FanTest;
                Assert.IsType<Nfpa2012>(test);
                Assert.True(test.IsBCLA);
                Assert.Equal(250 * 0.00047194745, test.DepressurizationFlow1, 12);
                Assert.Equal(250, TestSetup.Find<NumericTextBoxWithUOM>(form, "DepressurizationFlow1").DisplayedValue, 6);
                // Nfpa2012 with BCLA opens points up to the fourth and enables the 50 Pa checkbox.
                // It labels the third target for BCLA at 10 Pa and hides the 20 °C and 1.013 bar
                // option that NEN15004 shows.
                Assert.True(TestSetup.Find<NumericTextBoxWithUOM>(form, "PressurizationPressure4").Enabled);
                Assert.False(TestSetup.Find<NumericTextBoxWithUOM>(form, "PressurizationPressure5").Enabled);
                Assert.True(TestSetup.Find<CheckBox>(form, "CantReach50Pascal").Enabled);
                Assert.Equal("10pa (BCLA)", TestSetup.Find<Label>(form, "PressurizationTargetPressure3").Text);
                TestSetup.Show(bcla);
                Assert.False(TestSetup.Find<CheckBox>(form, "Is20cAnd1013bar").Visible);

                TestSetup.Choose(form, "standardComboBox", "NEN15004");
                TestSetup.Show(bcla);
                Assert.True(TestSetup.Find<CheckBox>(form, "Is20cAnd1013bar").Visible);
                // A NEN15004-only box typed as 4 reaches the NEN15004 test unchanged, so its
                // default unit matches the stored pascals.
                TestSetup.Type(TestSetup.Find<NumericTextBoxWithUOM>(form, "BiasPressureDuringDischargeConditionsLowerPointInPa"), "4");
                Assert.Equal(4, ((NEN15004)form.FstFile.FanTest).BiasPressureDuringDischargeConditionsLowerPointInPa);
            }
        }
    }
}
