/*
 * Checks start-up and the data file. After TestSetup.Start, the agents, the license state and the
 * main window's license and standards labels come from the loaded data. SaveDatabase writes the
 * database so that LoadDatabase reads back the same standards and units.
 */
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace NorraDex.Tests
{
    public class StartTests
    {
        [Fact]
        public void StartLoadsTheDataAndShowsTheLogoUnlicensed()
        {
            TestSetup.Start();

            // Seven agent entries, the first with no name.
            Assert.Equal(7, ProgramData.FireSupressionAgents.Count);
            Assert.Null(ProgramData.FireSupressionAgents[0].Name);
            Assert.Contains(ProgramData.FireSupressionAgents, a => a.Name == "IG-541" && a.UomCategoryName == "Volume" && a.Density20 == 1.417);
            // No license is present, so the form's label starts with UNLICENSED.
            Assert.False(Program.IsValidLicense);
            using (var form = new IntegrityTestForm())
            {
                Assert.NotNull(ProgramData.ProgramPreferences);
                Label licensedTo = TestSetup.Find<Label>(form, "lblLicensedTo");
                Assert.StartsWith("UNLICENSED", licensedTo.Text);
                string standards = TestSetup.Find<Label>(form, "lblStandardsSupported").Text;
                // The standards label lists one standard per line after its heading.
                Assert.Equal(new[] { "Standards Supported:", "Nfpa2004", "Nfpa2012", "Nfpa2015", "NEN15004" },
                    standards.Split('\n').Select(s => s.Trim()).ToArray());
            }
        }

        [Fact]
        public void SaveDatabaseWritesTheDataFileBack()
        {
            TestSetup.Start();
            // Save, then load from the written file: the four standards and the Feet row, with its
            // 0.3048 factor in the Length category, must come back.
            ProgramData.SaveDatabase();
            // The data stays in memory after the save.
            Assert.Equal(4, ProgramData.FstDatabase.TestStandard.Rows.Count);
            ProgramData.LoadDatabase();

            Assert.Equal(4, ProgramData.FstDatabase.TestStandard.Rows.Count);
            Assert.Equal(0.3048, ProgramData.FstDatabase.UnitOfMeasure.Single(u => u.Name == "Feet").ConversionFactor);
            Assert.Equal("Length", ProgramData.FstDatabase.UnitOfMeasure.Single(u => u.Name == "Feet").UnitOfMeasureCategoryRow.Name);
        }
    }
}
