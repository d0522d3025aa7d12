/*
 * Compares the Results tab with the standards' hold-time and leakage-area formulas, worked out
 * here in SI units from the readings that StandardsTests.Fill sets. Each test picks a standard
 * through the combo box and fills the new FanTest. It then reads the hold time and the equivalent
 * leakage area from their boxes in standard units. One theory also checks the results grid and the
 * form's data points.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using NorraDex.Controls;
using Xunit;

namespace NorraDex.Tests
{
    /// <summary>
    /// The Results tab, against the standards' formulas worked out here for the readings of
    /// StandardsTests.Fill: 100 m³, 3 m high, 1 m protected, 20 °C, no bias, a leak fraction of 0.5,
    /// and flows of 0.05·P^0.6 m³/s (1.5 times that when pressurizing) at 10 and 50 Pa.
    /// </summary>
    public class ResultsTests
    {
        /// <summary>
        /// Gravity in m/s², as used in the formulas below.
        /// </summary>
        private const double G = 9.81;

        public ResultsTests()
        {
            TestSetup.Start();
        }

        /// <summary>
        /// Matches Fill: 0.05 × P^0.6 m³/s, times 1.5 when pressurizing; at 10 Pa that is about
        /// 0.199 m³/s depressurizing.
        /// </summary>
        private static double Flow(double pressure, bool pressurizing)
        {
            return (pressurizing ? 1.5 : 1) * 0.05 * Math.Pow(pressure, 0.6);
        }

        /// <summary>
        /// The results shown for the agent's test on the standard, with the hold time first.
        /// </summary>
        private static double[] ShownResults(IntegrityTestForm form, string testStandardName, string agentName, Action<DoorFanTest> change = null)
        {
            // The standard is chosen first because that swaps form.FstFile.FanTest for a new
            // object, which Fill then fills; change runs last so it can override Fill's values.
            TestSetup.Choose(form, "standardComboBox", testStandardName);
            DoorFanTest test = StandardsTests.Fill(form.FstFile.FanTest, agentName);
            if (change != null)
            {
                change(test);
            }
            TestSetup.Show(TestSetup.Find<NumericTextBoxWithUOM>(form, "HoldTimeInSeconds"));
            return new[] { TestSetup.Find<NumericTextBoxWithUOM>(form, "HoldTimeInSeconds").StandardValue,
                TestSetup.Find<NumericTextBoxWithUOM>(form, "EquivalentLeakageAreaInM2").StandardValue };
        }

        [Fact]
        public void Nfpa2004ResultsFollowAnnexC2004()
        {
            using (var form = new IntegrityTestForm())
            {
                form.Show();
                double[] shown = ShownResults(form, "Nfpa2004", "HFC-227ea");

                // Nfpa2004 averages the pressurizing and depressurizing areas at 10 Pa, each 1.271
                // × Q / √10.
                double area = (1.271 * Flow(10, true) / Math.Sqrt(10) + 1.271 * Flow(10, false) / Math.Sqrt(10)) / 2;
                // Mixture density at 7% agent: 0.07 × 7.278 + 0.93 × 1.202 kg/m³.
                double mixture = 0.07 * 7.278 + 0.93 * 1.202;
                double c3 = 2 * G * (mixture - 1.202) / (mixture + 1.202);
                // 100 / 3 is the floor area from 100 m³ over 3 m; 0.5 is the leak fraction and
                // 0.61 the discharge coefficient. The heights run from 3 m down to 1 m.
                double holdTime = 2 * (100 / 3.0) * (Math.Sqrt(c3 * 3) - Math.Sqrt(c3 * 1)) / (c3 * 0.5 * 0.61 * area);
                Assert.Equal(area, shown[1], 9);
                Assert.Equal(holdTime, shown[0], 6);
            }
        }

        [Theory]
        [InlineData("Nfpa2012")]
        [InlineData("Nfpa2015")]
        public void NfpaResultsFollowTheFlowExponentFitAndTheInterfaceHeightForm(string testStandardName)
        {
            using (var form = new IntegrityTestForm())
            {
                form.Show();
                double[] shown = ShownResults(form, testStandardName, "HFC-227ea");

                // Both points scale as P^0.6, so the fitted exponent is exactly 0.6, whatever the
                // 1.5 factor.
                double n = Math.Log(Flow(10, true) / Flow(50, true)) / Math.Log(10.0 / 50);
                // K1 comes from the mean of both directions' flows at 10 Pa.
                double k1 = (Flow(10, true) + Flow(10, false)) / 2 / Math.Pow(10, n);
                double mixture = 0.07 * 7.278 + 0.93 * 1.202;
                // K2 scales K1 by (1.202 / 2)^n.
                double k2 = k1 * Math.Pow(1.202 / 2, n);
                double k3 = 2 * G * (mixture - 1.202) / (mixture + 1.202);
                // The hold time integrates from 3 m down to 1 m with the exponent 1 − n = 0.4.
                double holdTime = 100 / 3.0 * (Math.Pow(k3 * 3, 1 - n) - Math.Pow(k3 * 1, 1 - n)) / ((1 - n) * k2 * 0.5 * k3);
                Assert.Equal(0.6, n, 9);
                Assert.Equal(1.271 * Math.Pow(10, n - 0.5) * k1, shown[1], 9);
                Assert.Equal(holdTime, shown[0], 6);

                // There is one grid row and one data point per GraphDataPointCount. The points run
                // from the top height to the minimum, with the last at the hold time.
                DataGridView grid = TestSetup.Find<DataGridView>(form, "resultsGrid");
                var points = form.FstFile.DataPoints;
                Assert.Equal(form.FstFile.GraphDataPointCount, grid.Rows.Count);
                Assert.Equal(form.FstFile.GraphDataPointCount, points.Count);
                // In the unit of the maximum height's box, feet by default.
                Assert.Equal(3 / 0.3048, points[0].HeightNumber, 9);
                // 3 m is about 9.843 ft and 1 m about 3.281 ft.
                Assert.Equal(1 / 0.3048, points.Last().HeightNumber, 6);
                Assert.Equal(holdTime, points.Last().TimeInSeconds, 6);
                Assert.Equal("ft", points[0].HeightUom);
            }
        }

        [Fact]
        public void Nen15004ResultsFollowAnnexEForALighterAgentAt20CAnd1013Bar()
        {
            using (var form = new IntegrityTestForm())
            {
                form.Show();
                double[] shown = ShownResults(form, "NEN15004", "IG-100", test => ((NEN15004)test).Is20cAnd1013bar = true);

                // At 20 °C inside and out the corrected flows are the readings over √1.013.
                double pressurizing = new[] { 10, 50, 10, 50, 50 }.Average(p => Flow(p, true)) / Math.Sqrt(1.013);
                double depressurizing = new[] { 10, 50, 10, 50, 50 }.Average(p => Flow(p, false)) / Math.Sqrt(1.013);
                // The flows are averaged over all five points. Pressurizing is 1.5 times
                // depressurizing at every point, so n = ln 1.5 / ln 2 ≈ 0.585.
                double n = Math.Log(pressurizing / depressurizing) / Math.Log(2);
                // IG-100 at 40%: 0.40 × 1.165 + 0.60 × 1.205 kg/m³, lighter than air, hence the
                // absolute differences.
                double mixture = 0.40 * 1.165 + 0.60 * 1.205;
                double columnPressure = G * 3 * Math.Abs(mixture - 1.205);
                // K1 fits the two averaged flows around the column pressure G × 3 × |ρmix −
                // 1.205|.
                double k1 = Math.Exp((Math.Log(depressurizing) * Math.Log(columnPressure) - Math.Log(pressurizing) * (Math.Log(columnPressure) - Math.Log(2))) / Math.Log(2));
                double k2 = Math.Pow(1.205 / 2, n) * k1;
                double k3 = 2 * G * Math.Abs(mixture - 1.205) / (mixture + 1.205);
                // (5b): the interface rises to the height times the design over twice the final concentration.
                double interfaceHeight = 3 * 40.0 / (2 * 34);
                // The interface height is 3 × 40 / 68 ≈ 1.765 m, so the integral's lower bound is
                // 3 − 1.765 ≈ 1.235 m instead of the 1 m minimum.
                double holdTime = 100 / 3.0 * (Math.Pow(k3 * 3, 1 - n) - Math.Pow(k3 * (3 - interfaceHeight), 1 - n)) / ((1 - n) * k2 * 0.5 * k3);
                // The NEN15004 area takes 0.7762 at the 10 Pa reference and divides by 0.61.
                Assert.Equal(0.7762 * k1 * Math.Pow(10, n - 0.5) / 0.61, shown[1], 9);
                Assert.Equal(holdTime, shown[0], 6);
            }
        }
    }
}
