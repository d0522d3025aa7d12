/*
 * Round-trips a test through an .fst file. One form sets the standard, the agent, a height in a
 * switched unit and a company name, then saves to two files. Two later forms open the second file,
 * once through OpenFile and once through the constructor that takes a path. The files sit in
 * Program.CurrentDirectory, and ProgramData.ProgramPreferences carries the recent-files list
 * between forms; after being cleared, it is filled again with the same list.
 */
using System.IO;
using System.Linq;
using System.Windows.Forms;
using NorraDex.Controls;
using Xunit;

namespace NorraDex.Tests
{
    /// <summary>
    /// Saving a test to an .fst file and opening it again.
    /// </summary>
    public class FileTests
    {
        public FileTests()
        {
            TestSetup.Start();
        }

        /// <summary>
        /// Checks all that the first form set: the Nfpa2012 class and combo text, the agent, the
        /// height in metres and as shown, the company, a title without the unsaved mark, and the
        /// file at the head of the recent list.
        /// </summary>
        private static void AssertShowsTheSavedTest(IntegrityTestForm form, string path)
        {
            DoorFanTest test = form.FstFile.FanTest;
            Assert.IsType<Nfpa2012>(test);
            Assert.Equal("Nfpa2012", TestSetup.Find<ComboBox>(form, "standardComboBox").Text);
            Assert.Equal("HFC-227ea", ((FireSupressionAgent)TestSetup.Find<ComboBox>(form, "agentComboBox").SelectedItem).Name);
            Assert.Equal(3.048, test.MaxProtectedHeightInMeters, 9);
            Assert.Equal(7, test.AgentDesignConcentrationPercent);
            TextBox company = TestSetup.Find<TextBox>(form, "CompanyName");
            TestSetup.Show(company);
            Assert.Equal("Acme", company.Text);
            NumericTextBoxWithUOM height = TestSetup.Find<NumericTextBoxWithUOM>(form, "MaxProtectedHeightInMeters");
            Assert.Equal("Inch", height.UomName);
            // The height was stored as 3.048 m and shows as 120 in, so the box's chosen unit is
            // saved with the file.
            Assert.Equal(120, height.DisplayedValue, 6);
            Assert.Equal("Enclosure Integrity Test - " + path, form.Text);
            Assert.Equal(path, ProgramData.ProgramPreferences.RecentFiles.First());
        }

        [Fact]
        public void ASavedTestComesBackWholeFromOpenAndFromTheCommandLine()
        {
            string path = Path.Combine(Program.CurrentDirectory, "zone1.fst");
            string other = Path.Combine(Program.CurrentDirectory, "zone2.fst");
            using (var form = new IntegrityTestForm())
            {
                form.Show();
                Assert.Equal("Enclosure Integrity Test", form.Text);
                TestSetup.Choose(form, "standardComboBox", "Nfpa2012");
                TestSetup.Choose(form, "agentComboBox", "HFC-227ea");
                NumericTextBoxWithUOM height = TestSetup.Find<NumericTextBoxWithUOM>(form, "MaxProtectedHeightInMeters");
                TestSetup.Type(height, "10");
                // Moves the height box from feet to its next unit, Inch, which the saved file must
                // keep.
                height.NextUom();
                TextBox company = TestSetup.Find<TextBox>(form, "CompanyName");
                TestSetup.Show(company);
                company.Text = "Acme";

                // Saving other and then path leaves path as the most recent file; the title shows
                // the path with no "*".
                form.SaveFile(other);
                form.SaveFile(path);
                Assert.Equal("Enclosure Integrity Test - " + path, form.Text);
                // Any change after a save appends "*" to the title.
                TestSetup.Type(height, "121");
                Assert.Equal("Enclosure Integrity Test - " + path + "*", form.Text);
            }
            Assert.Equal(new[] { path, other }, ProgramData.ProgramPreferences.RecentFiles);

            using (var form = new IntegrityTestForm())
            {
                form.Show();
                form.OpenFile(path);
                AssertShowsTheSavedTest(form, path);
                // The form listens to the opened test: a change shows in the title.
                TestSetup.Type(TestSetup.Find<NumericTextBoxWithUOM>(form, "PressurizationFlow1"), "5");
                Assert.EndsWith("*", form.Text);
            }

            // With preferences cleared, the path constructor must open the file and bring back the
            // same recent list, with no duplicate entry for the reopened file.
            ProgramData.ProgramPreferences = null;
            using (var form = new IntegrityTestForm(path))
            {
                form.Show();
                AssertShowsTheSavedTest(form, path);
                Assert.Equal(new[] { path, other }, ProgramData.ProgramPreferences.RecentFiles);
            }
        }
    }
}
