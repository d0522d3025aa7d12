/*
 * Computes the 2004 procedure from fan test results. Leakage areas from both directions are
 * averaged, scaled by 0.61 to a total area and split into a lower area, either by halving it or,
 * with IsBCLA set, from the test-point-2 readings. The leak fraction, the mixture density and the
 * discharge bias feed the constants C3 and C4, which give the hold time as a square-root
 * expression in height. Column pressure and the fan-test bias also set the target pressure ranges,
 * and the labels and enable flags follow which test points the math reads. Each property
 * recomputes from its inputs on every read.
 */
using System;
using System.Linq;

namespace NorraDex
{
    [Serializable]
    public class Nfpa2004 : DoorFanTest, IDoorFanTest
    {
        /// <summary>
        /// Gravity times maximum height times the excess of mixture density over air density; it
        /// goes negative for a mixture lighter than air and feeds both target pressure ranges
        /// below.
        /// </summary>
        public override double ColumnPressureOfCleanAgentInPa
        {
            get
            {
                double graviticConstant = Constants.GravityInMSec2; //4.15.2.1.1
                double maximumProtectedHeight = this.MaxProtectedHeightInMeters;
                double agentMixtureDensity = this.AgentAirMixtureDensityInKgM3;
                double airDensityNFPA = Constants.AirDensityAt21CelciusInKgM3;

                double result = graviticConstant * maximumProtectedHeight * (agentMixtureDensity - airDensityNFPA);
                return result;
            }
        }

        /// <summary>
        /// Always false, so the cannot-reach-50-Pa option stays disabled under this standard.
        /// </summary>
        public override bool CannotReach50PACheckBoxEnable
        {
            get { return false; }
        }


        /// <summary>
        /// Mean magnitude of the two directions' areas at test point 2, e.g. −0.03 and 0.05 m² give
        /// 0.04 m²; only the IsBCLA branch of LowerLeakageAreaInMeters2 reads it.
        /// </summary>
        public double BelowCeilingLeakageAreaInM2
        {
            get
            {
                double depressurizationLeakageArea2 = this.DepressurizationLeakageArea2;
                double pressurizationLeakageArea2 = this.PressurizationLeakageArea2;
                double result = (Math.Abs(depressurizationLeakageArea2) + Math.Abs(pressurizationLeakageArea2)) / 2.0;
                return result;
            }
        }

        /// <summary>
        /// Same averaging at test point 1; Math.Abs keeps a negative reading in one direction from
        /// cancelling the other, e.g. 0.09 and −0.11 give 0.10 m².
        /// </summary>
        public override double EquivalentLeakageAreaInM2
        {
            get
            {
                double depressurizationLeakageArea1 = this.DepressurizationLeakageArea1;
                double pressurizationLeakageArea1 = this.PressurizationLeakageArea1;
                double result = (Math.Abs(depressurizationLeakageArea1) + Math.Abs(pressurizationLeakageArea1)) / 2.0;
                return result;
            }
        }

        /// <summary>
        /// Total area is 0.61 times the equivalent area, e.g. 0.10 → 0.061 m²; hold time and leak
        /// fraction both use this scaled value.
        /// </summary>
        public double TotalLeakageAreaInM2
        {
            get
            {
                double result = 0.61 * this.EquivalentLeakageAreaInM2;
                return result;
            }
        }

        /// <summary>
        /// Without IsBCLA the lower area is half the total, so LeakFraction is exactly 0.5; with
        /// IsBCLA the same 0.61 factor is applied to the below-ceiling area and cancels in
        /// LeakFraction.
        /// </summary>
        public override double LowerLeakageAreaInMeters2
        {
            get
            {
                double result;
                if (this.IsBCLA)
                {
                    result = 0.61 * this.BelowCeilingLeakageAreaInM2;
                }
                else
                {
                    result = this.TotalLeakageAreaInM2 / 2.0;
                }
                return result;
            }
        }

        /// <summary>
        /// With IsBCLA this reduces to BelowCeilingLeakageAreaInM2 / EquivalentLeakageAreaInM2,
        /// e.g. 0.04 / 0.10 = 0.4. A zero total area gives NaN or infinity, not an exception, since
        /// this is double division.
        /// </summary>
        public override double LeakFraction
        {
            get
            {
                double lowerLeakageArea = this.LowerLeakageAreaInMeters2;
                double totalLeakageArea = this.TotalLeakageAreaInM2;
                double result = lowerLeakageArea / totalLeakageArea;
                return result;
            }
        }

        /// <summary>
        /// The installed concentration replaces the design concentration when
        /// UseInstalledConcentration is set, and column pressure, C3 and C4 all follow that choice.
        /// </summary>
        public override double AgentAirMixtureDensityInKgM3
        {
            get            
            {
                double concentrationAmount = this.AgentDesignConcentrationPercent;
                if (this.UseInstalledConcentration)
                    concentrationAmount = this.InstalledConcentrationPercent;
                return GetAgentAirMixtureDensity(concentrationAmount, this.AgentVaporDensityAt21CelciusInKgM3, true);                
            }
        }

        /// <summary>
        /// At F = 0.5 the factor (F/(1−F))² is 1, so C3 = 2g(ρm − ρa)/(ρm + ρa). As F approaches 1
        /// the denominator grows without bound and C3 tends to zero.
        /// </summary>
        private double HoldTimeEquationC3
        {
            get
            {
                double graviticConst = Constants.GravityInMSec2;
                double agentAirMixtureDensity = this.AgentAirMixtureDensityInKgM3;
                double airDensityNFPA = Constants.AirDensityAt21CelciusInKgM3;
                double leakFraction = this.LeakFraction;

                double result = 2.0 * graviticConst * (agentAirMixtureDensity - airDensityNFPA) /
                                (agentAirMixtureDensity + airDensityNFPA * Math.Pow((leakFraction / (1 - leakFraction)), 2));
                return result;
            }
        }

        private double HoldTimeEquationC4
        {
            get
            {
                double biasPressureDuringDischarge = this.BiasPressureDuringDischargeConditionsInPa;
                // A negative bias is treated as zero, so C4 is never negative.
                if (biasPressureDuringDischarge < 0)
                    biasPressureDuringDischarge = 0;
                double agentAirMixtureDensity = this.AgentAirMixtureDensityInKgM3;

                double result = 2.0 * biasPressureDuringDischarge / agentAirMixtureDensity;
                return result;
            }
        }

        public override double HoldTimeInSeconds
        {
            get
            {
                double protectedHeightInMeters;
                // Continuous mix scales the maximum height by final over initial concentration,
                // e.g. 5 / 7 × 3 m ≈ 2.14 m; otherwise the minimum protected height is used. The
                // divisor follows UseInstalledConcentration like the mixture density.
                if (this.IsContinuousMix)
                {
                    if (this.UseInstalledConcentration)
                        protectedHeightInMeters = ((this.MinimumCleanAgentFinalConcentrationPercent / this.InstalledConcentrationPercent) * this.MaxProtectedHeightInMeters);
                    else
                        protectedHeightInMeters = ((this.MinimumCleanAgentFinalConcentrationPercent / this.AgentDesignConcentrationPercent) * this.MaxProtectedHeightInMeters);
                }
                else
                    protectedHeightInMeters = this.MinimumProtectedHeightInMeters;

                // HoldTimeAtHeight is zero at the maximum height and grows as the target height
                // drops.
                double result = this.HoldTimeAtHeight(protectedHeightInMeters);

                return result;
            }
         }      

        /// <summary>
        /// Column pressure minus fan-test bias, floored at 10; the high end is 30% above it.
        /// Example: column 12 Pa and bias 3 Pa give 9 → 10, so the range is 10 to 13 Pa.
        /// </summary>
        public double LowEndTargetPressureDepressurizing
        {
            get
            {                
                double result = ColumnPressureOfCleanAgentInPa - BiasPressureDuringFanTestConditionsInPa;
                if (result < 10)
                    return 10;
                else
                    return result;
            }
        }
        public double HighEndTargetPressureDepressurizing
        {
            get
            {
                return LowEndTargetPressureDepressurizing * 1.30;
            }
        }

        /// <summary>
        /// The bias is added here instead: 12 + 3 = 15 Pa, so the range is 15 to 19.5 Pa.
        /// </summary>
        public double LowEndTargetPressurePressurizing
        {
            get
            {
                double result = ColumnPressureOfCleanAgentInPa + BiasPressureDuringFanTestConditionsInPa;
                if (result < 10)
                    return 10;
                else
                    return result;
            }
        }

        public double HighEndTargetPressurePressurizing
        {
            get
            {
                return LowEndTargetPressurePressurizing * 1.30;
            }
        }


        #region TestGraph
        public override double PreTestEstimateLeakageArea
        {
            get
            {
                double result = 0;
                return result;
            }
        }
        
        public override double HeightAtTime(double t)
        {
            double bottomHeight = 0;
            return bottomHeight;
        }

        /// <summary>
        /// 2·floorArea·(√(C3·Hmax + C4) − √(C3·H + C4)) / (C3·F·totalArea): zero at H = Hmax and
        /// rising as H falls. With F unchanged, doubling the total leakage area halves it. Every
        /// input is re-read from its property on each call.
        /// </summary>
        public override double HoldTimeAtHeight(double H)
        {
            double c3 = HoldTimeEquationC3;
            double c4 = HoldTimeEquationC4;
            double leakFraction = LeakFraction;
            double floorArea = ProtectedZoneFloorAreaInM2;
            double maxHeight = MaxProtectedHeightInMeters;
            double totalLeakageArea = TotalLeakageAreaInM2;
            double result = 2 * floorArea * ((Math.Sqrt(c3 * maxHeight + c4) - Math.Sqrt(c3 * H + c4)) / (c3 * leakFraction * totalLeakageArea));
            return result;
        }
        #endregion

        public override double MaxAcceptableLeakageAreaInM3
        {
            get { return 0; }
        }
        

        #region Info
        /// <summary>
        /// Formats "low - high", each rounded to one decimal, e.g. "15 - 19.5"; number formatting
        /// follows the current culture.
        /// </summary>
        public string targetPressurizationPressure
        {
            get
            {
                return Math.Round(this.LowEndTargetPressurePressurizing, 1) + " - " + Math.Round(this.HighEndTargetPressurePressurizing, 1);
            }
        }

        public string targetDepressurizationPressure
        {
            get
            {
                return Math.Round(this.LowEndTargetPressureDepressurizing, 1) + " - " + Math.Round(this.HighEndTargetPressureDepressurizing, 1);
            }
        }

        /// <summary>
        /// With IsBCLA, point 1 carries the range marked as total leakage and point 2 the same
        /// range marked "(BCLA)", matching the two areas averaged above.
        /// </summary>
        public override string DepressurizationTargetPressure1
        {
            get
            {
                if (this.IsBCLA)
                {
                    return this.targetDepressurizationPressure + " (Total leakage)";
                }
                else
                {
                    return this.targetDepressurizationPressure ;
                }
            }
        }

        public override string PressurizationTargetPressure1
        {
            get
            {
                if (this.IsBCLA)
                {
                    return this.targetPressurizationPressure + " (Total leakage)";
                }
                else {
                    return this.targetPressurizationPressure ;
                }
            }
        }

        /// <summary>
        /// Without IsBCLA the base text is used, and Pafc2Enable is false.
        /// </summary>
        public override string DepressurizationTargetPressure2
        {
            get
            {
                if (this.IsBCLA)
                {
                    return this.targetDepressurizationPressure + " (BCLA)";
                }
                else
                {
                    return base.DepressurizationTargetPressure2;
                }
            }
        }

        public override string PressurizationTargetPressure2
        {
            get
            {
                if (this.IsBCLA)
                {
                    return this.targetPressurizationPressure + " (BCLA)";
                }
                else
                {
                    return base.PressurizationTargetPressure2;
                }
            }
        }

        /// <summary>
        /// Point 1 is always enabled; point 2 is enabled only with IsBCLA, the only case in which
        /// its area affects the result.
        /// </summary>
        public override bool Pafc1Enable
        {
            get { return true; }
        }

        public override bool Pafc2Enable
        {
            get
            {
                if (this.IsBCLA)
                    return true;
                else
                    return false;
            }
        }


        public override string ShortName
        {
            get { return "NFPA 2001/2004"; }
        }

        public override string NameOnPlacard
        {
            get { return "NFPA 2001, 2004 edition, Appendix C, Enclosure Integrity Procedure"; }
        }

        public override string PlacardEnd
        {
            get { return "To assure the sealing integrity of this room, NFPA 2001, 2004 Edition Section 6.4 requires an annual inspection and possible retesting of this room. Next inspection due one year from Test Date."; }
        }

        public override string LongName
        {
            get { return "NFPA 2001:2004 Edition, Annex C, Enclosure Integrity Procedure"; }
        }

        public override string PublisherName
        {
            get { return "National Fire Protection Association"; }
        }

        public override string PublisherAbbreviation
        {
            get { return "NFPA"; }
        }

        public override string RetestPassage
        {
            get { return "NFPA 2001:2004 Edition, Section 6.4"; }
        }

        #endregion

    }
   
}
