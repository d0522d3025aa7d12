/*
 * Tests the DoorFanTest classes without the form. FilledTest builds an FstFile on a standard ID,
 * which decides the FanTest class, and Fill sets the same room, temperatures, agent and five fan
 * readings on it. The tests check that HeightAtTime and HoldTimeAtHeight invert each other, and
 * that an unknown standard class falls back to Nfpa2004. They also cover the NEN15004 branches for
 * agents heavier or lighter than air, discharge bias, continuous mixing and the 20 °C and 1.013
 * bar area.
 */
using System;
using System.Linq;
using Xunit;

namespace NorraDex.Tests
{
    /// <summary>
    /// Fill is public and static so ResultsTests can fill the form's own test the same way.
    /// </summary>
    public class StandardsTests
    {
        public StandardsTests()
        {
            TestSetup.Start();
        }

        /// <summary>
        /// A test on the standard of that ID, filled in the way the form fills it: 100 m³, 3 m
        /// high, 1 m protected, at 20 °C, with the agent of that name at its default concentration
        /// and fan readings at 10 and 50 Pa (1.5 times the flow when pressurizing).
        /// </summary>
        public static DoorFanTest FilledTest(string testStandardId, string agentName)
        {
            var file = new FstFile();
            // Setting the ID makes FanTest the class of that standard, so Fill works on it.
            file.TestStandardID = testStandardId;
            return Fill(file.FanTest, agentName);
        }

        public static DoorFanTest Fill(DoorFanTest test, string agentName)
        {
            // Single throws unless exactly one agent has the name.
            FireSupressionAgent agent = ProgramData.FireSupressionAgents.Single(a => a.Name == agentName);
            test.FireSupressionAgent = agent;
            test.AgentDesignConcentrationPercent = agent.DefaultDesignConcentration;
            test.ProtectedZoneVolumeInM3 = 100;
            test.MaxProtectedHeightInMeters = 3;
            test.MinimumProtectedHeightInMeters = 1;
            test.TemperatureInsideZoneInCelcius = 20;
            test.TemperatureOutsideZoneInCelcius = 20;
            // Each point has the same pressure in both directions. The depressurizing flow is 0.05
            // × P^0.6 and the pressurizing flow 1.5 times it, so at 50 Pa these are about 0.52 and
            // 0.78 m³/s.
            double[] pressures = { 10, 50, 10, 50, 50 };
            for (int i = 0; i < 5; i++)
            {
                double flow = 0.05 * Math.Pow(pressures[i], 0.6);
                // The properties carry the point number 1 to 5 in their names, so reflection sets
                // them in one loop; a missing name gives a null PropertyInfo and the call then
                // throws.
                typeof(DoorFanTest).GetProperty("PressurizationPressure" + (i + 1)).SetValue(test, pressures[i]);
                typeof(DoorFanTest).GetProperty("DepressurizationPressure" + (i + 1)).SetValue(test, pressures[i]);
                typeof(DoorFanTest).GetProperty("PressurizationFlow" + (i + 1)).SetValue(test, 1.5 * flow);
                typeof(DoorFanTest).GetProperty("DepressurizationFlow" + (i + 1)).SetValue(test, flow);
            }
            return test;
        }

        [Theory]
        [InlineData("2")]
        [InlineData("3")]
        public void HeightAtTimeInvertsHoldTimeAtHeightForTheNfpaEditions(string testStandardId)
        {
            DoorFanTest test = FilledTest(testStandardId, "HFC-227ea");

            // At time 0 the interface is at the top, 3 m.
            Assert.Equal(3, test.HeightAtTime(0), 9);
            // 1.7 m lies between the 3 m top and the 1 m minimum, so the inverse must give back
            // 1.7 m; the hold time itself is the time to reach the 1 m minimum.
            double holdTime = test.HoldTimeAtHeight(1.7);
            Assert.True(holdTime > 0);
            Assert.Equal(1.7, test.HeightAtTime(holdTime), 9);
            Assert.Equal(test.HoldTimeInSeconds, test.HoldTimeAtHeight(1), 9);
            // The mixture at the end of the discharge is mixed by volume fraction.
            double endDensity = (double)test.GetType().GetProperty("AgentAirMixtureDensityAtDischargeEndIn21cAnd1013BarInKgMeters3").GetValue(test);
            Assert.Equal(DoorFanTest.GetAgentAirMixtureDensity(test.MinimumCleanAgentFinalConcentrationPercent, test.FireSupressionAgent.Density21), endDensity, 9);
        }

        [Fact]
        public void AStandardOfAnUnknownClassGetsAnNfpa2004Test()
        {
            // Adds a standard with ID "5" whose class name "Other" matches no test class; the four
            // values fill the row's columns in order.
            var row = ProgramData.FstDatabase.TestStandard.NewRow();
            row.ItemArray = new object[] { "5", "Other", "Other", false };
            ProgramData.FstDatabase.TestStandard.Rows.Add(row);
            var file = new FstFile();
            file.TestStandardID = "5";

            // The unmatched class falls back to Nfpa2004, while the test keeps the row's name.
            Assert.IsType<Nfpa2004>(file.FanTest);
            Assert.Equal("Other", file.FanTest.Name);
        }

        [Theory]
        [InlineData("FK-5-1-12")]
        [InlineData("IG-100")]
        public void HeightAtTimeInvertsTheDescendingInterfaceHoldTimeOfNen15004(string agentName)
        {
            var test = (NEN15004)FilledTest("4", agentName);
            // In the descending-interface form, the hold time ends at
            // EquivalentSharpInterfaceHeightInMeters, so that is where the inverse must land.
            test.IsDescendingInterface = true;

            Assert.True(test.HoldTimeInSeconds > 0);
            Assert.True(test.AgentAirMixtureFinalColumnPressureInPa > 0);
            Assert.Equal(test.EquivalentSharpInterfaceHeightInMeters, test.HeightAtTime(test.HoldTimeInSeconds), 9);
        }

        [Fact]
        public void Nen15004TakesTheHeavierThanAirBranchesFromTheAgentsDensityAt20C()
        {
            var heavy = (NEN15004)FilledTest("4", "HFC-227ea");
            var light = (NEN15004)FilledTest("4", "IG-100");
            // Both tests get an upper bias of 2 Pa, a lower bias of 5 Pa and continuous mixing.
            foreach (NEN15004 test in new[] { heavy, light })
            {
                test.BiasPressureDuringDischargeConditionsUpperPointInPa = 2;
                test.BiasPressureDuringDischargeConditionsLowerPointInPa = 5;
                test.IsContinuousMix = true;
            }

            // HFC-227ea's 20 °C density is 7.305 kg/m³, apart from the 7.278 used at 21 °C.
            Assert.Equal(7.305, heavy.AgentDensityAt20cAnd1013BarInKgM3);
            // The discharge bias is lower minus upper, 5 − 2 = 3 Pa, for the heavier agent, and
            // upper minus lower, 2 − 5 = −3 Pa, for the lighter one.
            Assert.Equal(3, heavy.BiasPressureDuringDischargeConditionsInPa, 9);
            Assert.Equal(-3, light.BiasPressureDuringDischargeConditionsInPa, 9);
            double heavyHoldTime = heavy.HoldTimeInSeconds;
            Assert.True(heavyHoldTime > 0);
            // The same agent taken as lighter than air gives another hold time.
            heavy.FireSupressionAgent = new FireSupressionAgent { Name = "HFC-227ea", Density20 = 1.0, Density21 = 7.278 };
            Assert.NotEqual(heavyHoldTime, heavy.HoldTimeInSeconds);
        }

        [Fact]
        public void Nen15004K4IsTheDischargeBiasOverTheMixtureAndAirDensityTerm()
        {
            var test = (NEN15004)FilledTest("4", "HFC-227ea");
            // With no discharge bias, K4 is exactly 0.
            Assert.Equal(0, test.SimplifyingConstantK4InPaMeter3Kg);

            // With a 4 Pa lower bias, K4 becomes 2 × 4 over the initial mixture density plus the
            // air term.
            test.BiasPressureDuringDischargeConditionsLowerPointInPa = 4;
            // A leak fraction of 0.5 makes the air density term 1.205 × 1^(1/N).
            Assert.Equal(2 * 4 / (test.AgentAirMixtureDensityInitialConcentration + 1.205), test.SimplifyingConstantK4InPaMeter3Kg, 12);
        }

        [Theory]
        [InlineData("HFC-227ea")]
        [InlineData("IG-100")]
        public void Nen15004ContinuousMixingHoldsHalfAsLongWithTwiceTheLeakage(string agentName)
        {
            var test = (NEN15004)FilledTest("4", agentName);
            // Under continuous mixing the hold time is inversely proportional to the leakage.
            test.IsContinuousMix = true;
            double holdTime = test.HoldTimeInSeconds;
            Assert.True(holdTime > 0);

            // Twice the flow at every point doubles K1 and K2 and leaves N as it was.
            for (int point = 1; point <= 5; point++)
            {
                foreach (string direction in new[] { "Pressurization", "Depressurization" })
                {
                    var flow = typeof(DoorFanTest).GetProperty(direction + "Flow" + point);
                    // Reads each flow, doubles it and writes it back through reflection.
                    flow.SetValue(test, 2 * (double)flow.GetValue(test));
                }
            }
            Assert.Equal(holdTime / 2, test.HoldTimeInSeconds, 9);
        }

        [Fact]
        public void Nen15004EquivalentLeakageAreaAt20CAnd1013BarIsTakenAtTheTenPascalReference()
        {
            var test = (NEN15004)FilledTest("4", "HFC-227ea");
            // The 20 °C and 1.013 bar option switches the area to the form taken at the 10 Pa
            // reference.
            test.Is20cAnd1013bar = true;

            double k1 = test.LeakageCharacteristicK1InMeters3;
            double n = test.LeakageCharacteristicN;
            // Requires a positive K1 and an exponent above 0.5 before comparing.
            Assert.True(k1 > 0 && n > 0.5);
            // The expected area is 0.7762 × K1 × 10^(n − 0.5) / 0.61 m².
            Assert.Equal(0.7762 * k1 * Math.Pow(10, n - 0.5) / 0.61, test.EquivalentLeakageAreaInM2, 12);
        }
    }
}
