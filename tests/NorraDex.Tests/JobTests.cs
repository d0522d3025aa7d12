/*
 * Checks the Job tab. The company name and the AC-off checkbox go straight into the FstFile. The
 * two-room volume calculator multiplies each room's sizes and sums the two volumes, and
 * useVolumeButton copies that sum into the test's protected volume.
 */
using System.Windows.Forms;
using NorraDex.Controls;
using Xunit;

namespace NorraDex.Tests
{
    /// <summary>
    /// The Job tab: the file's details and the volume calculator.
    /// </summary>
    public class JobTests
    {
        public JobTests()
        {
            TestSetup.Start();
        }

        [Fact]
        public void JobDetailsAndTheVolumeCalculatorReachTheFileAndTheTest()
        {
            using (var form = new IntegrityTestForm())
            {
                form.Show();
                TextBox company = TestSetup.Find<TextBox>(form, "CompanyName");
                TestSetup.Show(company);
                company.Text = "Acme";
                TestSetup.Find<CheckBox>(form, "IsAcOff").Checked = true;
                Assert.Equal("Acme", form.FstFile.CompanyName);
                Assert.True(form.FstFile.IsAcOff);

                // Pairs of box name and value; each box is set to Meter first, so the typed
                // numbers are already metric.
                string[] dimensions = { "Length1", "5", "Width1", "4", "Height1", "3", "Length2", "2", "Width2", "2", "Height2", "2.5" };
                for (int i = 0; i < dimensions.Length; i += 2)
                {
                    NumericTextBoxWithUOM box = TestSetup.Find<NumericTextBoxWithUOM>(form, dimensions[i] + "StandardValue");
                    box.UomName = "Meter";
                    TestSetup.Type(box, dimensions[i + 1]);
                }
                // 5 × 4 × 3 = 60 m³ for the first room, plus 2 × 2 × 2.5 = 10 m³ for the second,
                // gives 70 m³.
                Assert.Equal(60, TestSetup.Find<NumericTextBoxWithUOM>(form, "Volume1StandardValue").StandardValue, 9);
                Assert.Equal(70, TestSetup.Find<NumericTextBoxWithUOM>(form, "VolumeSumStandardValue").StandardValue, 9);

                TestSetup.Find<Button>(form, "useVolumeButton").PerformClick();
                // The button writes both the model and the protected volume box.
                Assert.Equal(70, form.FstFile.FanTest.ProtectedZoneVolumeInM3, 9);
                Assert.Equal(70, TestSetup.Find<NumericTextBoxWithUOM>(form, "ProtectedZoneVolumeInM3").StandardValue, 9);
            }
        }
    }
}
