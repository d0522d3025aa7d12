/*
 * Builds a door-fan enclosure-integrity calculation on top of DoorFanTest. Pressurization and
 * depressurization readings at up to four test points are averaged, with pressures taken relative
 * to the bias pressure. Each pair of points is fitted to Q = K·ΔP^n. Those fits yield leakage
 * areas, a leak fraction and the constants k2, k3 and k4, which the hold-time and height methods
 * combine with volume, heights and mixture densities. Points one and two describe total leakage,
 * and points three and four, enabled only in BCLA mode, describe lower leakage; the flag and label
 * overrides tell the test screens which points to run.
 */
using System;
using NorraDex.Data;

namespace NorraDex
{
    /// <summary>
    /// The class declares no fields of its own, so every result is recomputed from the inherited
    /// inputs each time it is read.
    /// </summary>
    [Serializable]
    public class Nfpa2012 : DoorFanTest, IDoorFanTest
    {

        /// <summary>
        /// Scales the total-leakage constant to an area at the 10 Pa reference. With n = 0.5 the
        /// power term is 1, so K1 = 0.0316 gives 1.271 × 0.0316 ≈ 0.040 m².
        /// </summary>
        public override double EquivalentLeakageAreaInM2
        {
            get
            {
                double dRef = ReferencePressureDifferenceForEquivalentLeakageAreaInPa;
                double n = LeakageExponentN;
                double k1 = LeakageConstantK1inMeters3;
                double result = 1.271 * Math.Pow(dRef, n - 0.5) * k1;

                return result;
            }
        }

        /// <summary>
        /// Same form as the equivalent area, but fed by the lower-leak exponent and constant from
        /// points three and four.
        /// </summary>
        public override double LowerLeakageAreaInMeters2 // BCLA, LOW
        {
            get
            {
                double dRef = ReferencePressureDifferenceForEquivalentLeakageAreaInPa;
                double n = LeakageExponentNForLowerLeaks;
                double k33 = LeakageConstantForLowerLeaksInMeters3;
                double result = 1.271 * Math.Pow(dRef, n - 0.5) * k33;

                return result;
            }
        }

        /// <summary>
        /// Solves Q = K·ΔP^n at the primary point: 0.1 m³/s at 10 Pa with n = 0.5 gives 0.1 / 3.162
        /// ≈ 0.0316.
        /// </summary>
        public double LeakageConstantK1inMeters3
        {
            get
            {
                double qAvg = AverageFlowAtPrimaryTestPointInMeters3s;
                double dPAvg = AveragePressureAtPrimaryTestPointInPa;
                double n = LeakageExponentN;

                double k1 = qAvg / Math.Pow(dPAvg, n);

                return k1;
            }
        }

        public double LeakageConstantForLowerLeaksInMeters3 // BCLA
        {
            get
            {
                double qAvg = AverageFlowAtThirdTestPointInMeters3s;
                double dPAvg = AveragePressureAtThirdTestPointInPa;
                double n = LeakageExponentNForLowerLeaks;

                double k1 = qAvg / Math.Pow(dPAvg, n);

                return k1;
            }
        }

        /// <summary>
        /// These aliases of K1 and n let LeakFraction read as lower leaks against total leaks.
        /// </summary>
        public double LeakageConstantForTotalLeaksInMeters3 // total
        {
            get
            {
                return LeakageConstantK1inMeters3;
            }
        }

        public double FlowExponentForTotalLeaks // TOTAL
        {
            get { return LeakageExponentN; }
        }

        /// <summary>
        /// IsContinuousMix chooses between two models. Without it, the time is the HoldTimeAtHeight
        /// closed form with the plane at the minimum protected height. With it, the time is a
        /// numerical integral over the fall in mixture density, from the starting mixture down to
        /// the density at the minimum final concentration.
        /// </summary>
        public override double HoldTimeInSeconds
        {
            get
            {
                /// equation 7.4.6.1.
                /// parameters taken from the appendix.

                // volume of whole compartment
                double volume = ProtectedZoneVolumeInM3;
                // height
                double h = MaxProtectedHeightInMeters;
                double hmin = MinimumProtectedHeightInMeters;
                // leak fraction
                double f = LeakFraction;
                double k2 = IntermediateVariablek2InKgM3;
                double k3 = SimplifyingConstantk3InMetersPerSecond2;
                double k4 = SimplifyingConstantk4InPaMeters3kg;
                double n = LeakageExponentN;

                // gravitational acceleration
                double g = Constants.GravityInMSec2;
                // bias
                double p0 = BiasPressureDuringDischargeConditionsInPa;
                double rho0dot = AgentVaporDensityAt21CelciusInKgM3;
                double rho0tildedot = Constants.AirDensityAt21CelciusInKgM3; // density of air

                   // Used for CONSTANT CONCENTRATION COMPUTATION
                double rhoan = AgentAirMixtureDensityInKgM3;
                // End density for the continuous-mix integral, taken at the minimum final
                // concentration; rhoan uses the design or installed concentration instead.
                double rhoa = DoorFanTest.GetAgentAirMixtureDensity(this.MinimumCleanAgentFinalConcentrationPercent,
                                                                    this.AgentVaporDensityAt21CelciusInKgM3,true);
                double num_slices = 100;

                double answer;

                if (IsContinuousMix) // test CONTINUOUS, MIX concentration
                {
                    // density at height of leakage area.
                    double rho;
                    double p; // pressure at leakage height
                    // Density step per slice. It is negative when the end density exceeds the
                    // start, so the loop then walks upward; for example, 1.608 and 1.500 give
                    // 0.00108 per slice.
                    double dRho = (rhoan - rhoa) / num_slices;
                    double integral = 0; // value of integral
                    double rhoa2 = rhoan; // initilize cuz have to use in loop.

                    // Left-rectangle sum: the first slice is evaluated at rhoan and the last at
                    // rhoan − 99·dRho, never at rhoa itself.
                    for (int i=0; i<num_slices; i++)
                    {
                        // Either branch yields the absolute difference between air density and the
                        // current slice density.
                        if (rho0tildedot > rho0dot)
                        {
                            rho = Math.Abs(rho0tildedot - rhoa2);
                        }
                        else
                        {
                            rho = Math.Abs(rhoa2 - rho0tildedot);
                        }

                        p = 2.0 * g * h * Math.Pow(rho, (n + 1.0) / n) + 2.0 * p0 * Math.Pow(rho, (1 / n));
                        double rhoMix = rhoa2 + rho0tildedot*Math.Pow((f/(1-f)),1/n);
                        
                        // The density is stepped only after p and rhoMix are computed, so the term
                        // added next still belongs to this slice.
                        rhoa2 -= dRho;
                        integral += Math.Pow(p/rhoMix, -1.0 * n);
                    }
                    // Multiplying the slice mean by the span |rhoan − rhoa| turns it into the
                    // integral over density; a zero span gives zero.
                    answer = (volume / (f * k2)) * (integral / num_slices);
                    answer *= Math.Abs(rhoan - rhoa);
                }
                else
                {
                    // Closed form between h and hmin. It divides by (1 − n), so an exponent of
                    // exactly 1 gives no finite result.
                    answer = volume / h * ((Math.Pow((k3 * h + k4), (1.0 - n)) - Math.Pow((k3 * hmin + k4), (1.0 - n))) / ((1 - n) * k2 * f * k3));
                }

                return answer;
            }
        }

        /// <summary>
        /// Folds air density into K1: 0.0316 × (1.202 / 2)^0.5 ≈ 0.0245.
        /// </summary>
        public double IntermediateVariablek2InKgM3
        {
            get
            {
                double k1 = LeakageConstantK1inMeters3;
                double rho = Constants.AirDensityAt21CelciusInKgM3;
                double n = LeakageExponentN;
                // Air density 1.202 kg/m3 is used throughout this class.
                double k2 = k1 * Math.Pow((rho / 2.0), n);

                return k2;
            }
        }

        public double SimplifyingConstantk3InMetersPerSecond2
        {
            get
            {
                double g = Constants.GravityInMSec2;
                double rhoa = AgentAirMixtureDensityAtDischargeTimeStart21cAnd1013BarInKgMeters3;
                double rho0 = Constants.AirDensityAt21CelciusInKgM3;
                double f = LeakFraction;
                double n = LeakageExponentN;
                // The denominator weights air by (f/(1−f))^(1/n), which is 1 at f = 0.5. With
                // mixture 1.608 and air 1.202, this gives 19.62 × 0.406 / 2.81 ≈ 2.83.
                double k3 = (2.0) * g * Math.Abs(rhoa - rho0) / (rhoa + rho0 * Math.Pow((f / (1 - f)), 1.0 / n));

                return k3;
            }
        }

        public double SimplifyingConstantk4InPaMeters3kg
        {
            get
            {
                double p0 = BiasPressureDuringDischargeConditionsInPa;
                double rhoa = AgentAirMixtureDensityAtDischargeTimeStart21cAnd1013BarInKgMeters3;
                double rho0 = Constants.AirDensityAt21CelciusInKgM3;
                double f = LeakFraction;
                double n = LeakageExponentN;
                // Shares k3's denominator. The absolute value makes a negative bias count the same
                // as a positive one.
                double k4 = (2.0) * Math.Abs(p0) / (rhoa + rho0 * Math.Pow((f / (1 - f)), 1.0 / n));

                return k4;
            }
        }
        
        /// <summary>
        /// Exponent from two points: flows 0.1 and 0.2236 at 10 and 50 Pa give ln(0.447)/ln(0.2) ≈
        /// 0.5. When 50 Pa cannot be reached, only one point exists, so 0.5 is assumed and
        /// Pafc2Enable is false. Equal pressures at both points make the denominator ln 1 = 0.
        /// </summary>
        public double LeakageExponentN
        {
            get
            {
                if (CantReach50Pascal)
                {
                    return 0.5;
                }

                double qAvg1 = AverageFlowAtPrimaryTestPointInMeters3s;
                double qAvg2 = AverageFlowAtSecondaryTestPointInMeters3s;
                double dPAvg1 = AveragePressureAtPrimaryTestPointInPa;
                double dPAvg2 = AveragePressureAtSecondaryTestPointInPa;

                double n = (Math.Log(qAvg1 / qAvg2) / Math.Log(dPAvg1 / dPAvg2));

                return n;
            }
        }

        /// <summary>
        /// Same fit on points three and four, with the same 0.5 fallback.
        /// </summary>
        public double LeakageExponentNForLowerLeaks
        {
            get
            {
                if (CantReach50Pascal)
                {
                    return 0.5;
                }

                double qAvg1 = AverageFlowAtThirdTestPointInMeters3s;
                double qAvg2 = AverageFlowAtFourthTestPointInMeters3s;
                double dPAvg1 = AveragePressureAtThirdTestPointInPa;
                double dPAvg2 = AveragePressureAtFourthTestPointInPa;

                double n = (Math.Log(qAvg1 / qAvg2) / Math.Log(dPAvg1 / dPAvg2));

                return n;
            }
        }

        /// <summary>
        /// Each reading is taken relative to the bias pressure and the magnitudes are averaged.
        /// Readings 10.5 and −9.5 with bias 0.5 give (10 + 10)/2 = 10 Pa.
        /// </summary>
        public double AveragePressureAtPrimaryTestPointInPa
        {
            get
            {
                double phx1 = PressurizationPressure1;
                double dhx1 = DepressurizationPressure1;
                double p0 = BiasPressureDuringFanTestConditionsInPa;

                double dPAvg1 = (Math.Abs(phx1 - p0) + Math.Abs(dhx1 - p0)) / 2;
                return dPAvg1;
            }
        }

        /// <summary>
        /// Same averaging for the second pair; the third and fourth pairs below repeat it.
        /// </summary>
        public double AveragePressureAtSecondaryTestPointInPa
        {
            get
            {
                double phx2 = PressurizationPressure2;              
                double dhx2 = DepressurizationPressure2;
                double p0 = BiasPressureDuringFanTestConditionsInPa;

                double dPAvg2 = (Math.Abs(phx2 - p0) + Math.Abs(dhx2 - p0)) / 2;
                return dPAvg2;
            }
        }
        
        public double AveragePressureAtThirdTestPointInPa // BCLA
        {
            get
            {
                double phx1 = PressurizationPressure3;
                double dhx1 = DepressurizationPressure3;
                double p0 = BiasPressureDuringFanTestConditionsInPa;
                double dPAvg1 = (Math.Abs(phx1 - p0) + Math.Abs(dhx1 - p0)) / 2;
                return dPAvg1;
            }
        }

        public double AveragePressureAtFourthTestPointInPa
        {
            get
            {
                double phx1 = PressurizationPressure4;
                double dhx1 = DepressurizationPressure4;
                double p0 = BiasPressureDuringFanTestConditionsInPa;
                double dPAvg1 = (Math.Abs(phx1 - p0) + Math.Abs(dhx1 - p0)) / 2;
                return dPAvg1;
            }
        }

        /// <summary>
        /// Column pressure of the starting mixture against air; it is negative for a mixture
        /// lighter than air. Example: 9.81 × 3 m × (1.608 − 1.202) ≈ 11.9 Pa.
        /// </summary>
        public double InitialAgentAirMixtureColumnPressureInPa
        {
            get
            {
                double g = Constants.GravityInMSec2;
                double h = MaxProtectedHeightInMeters;
                double rhoa = AgentAirMixtureDensityAtDischargeTimeStart21cAnd1013BarInKgMeters3;
                double rho0 = Constants.AirDensityAt21CelciusInKgM3;
                double pa = g * h * (rhoa - rho0);
                return pa;
            }
        }

        public double ReferencePressureDifferenceForEquivalentLeakageAreaInPa
        {
            get
            {
                double dRef = 10.0; // pascals
                return dRef;
            }
        }

        /// <summary>
        /// Flows are averaged with their signs kept, unlike the pressures, which are averaged as
        /// magnitudes.
        /// </summary>
        public double AverageFlowAtPrimaryTestPointInMeters3s
        {
            get
            {
                double q1 = PressurizationFlow1;
                double q2 = DepressurizationFlow1;
                double qAvg = (q1 + q2) / 2;

                return qAvg;
            }
        }

        public double AverageFlowAtSecondaryTestPointInMeters3s
        {
            get
            {
                double q1 = PressurizationFlow2;
                double q2 = DepressurizationFlow2;
                double qAvg = (q1 + q2) / 2;

                return qAvg;
            }
        }

        public double AverageFlowAtThirdTestPointInMeters3s // BCLA
        {
            get
            {
                double q1 = PressurizationFlow3;
                double q2 = DepressurizationFlow3;
                double qAvg = (q1 + q2) / 2;

                return qAvg;
            }
        }

        public double AverageFlowAtFourthTestPointInMeters3s
        {
            get
            {
                double q1 = PressurizationFlow4;
                double q2 = DepressurizationFlow4;
                double qAvg = (q1 + q2) / 2;

                return qAvg;
            }
        }

        /// <summary>
        /// Volume-fraction mix at discharge start, feeding k3, k4 and the initial column pressure.
        /// Example: 7.0 kg/m³ agent at 7% gives 0.49 + 1.202 × 0.93 ≈ 1.608.
        /// </summary>
        public double AgentAirMixtureDensityAtDischargeTimeStart21cAnd1013BarInKgMeters3
        {
            get
            {
                double rhodot = AgentVaporDensityAt21CelciusInKgM3;
                double r = AgentDesignConcentrationPercent;
                if (UseInstalledConcentration)
                    r = InstalledConcentrationPercent;
                double rho0 = Constants.AirDensityAt21CelciusInKgM3;
                double rhoan = rhodot * (r / 100.0) + rho0 * ((100 - r) / 100);

                return rhoan;
            }
        }

        /// <summary>
        /// At the door: in kg/m3
        /// </summary>
        public double AgentAirMixtureDensityAtDischargeEndIn21cAnd1013BarInKgMeters3
        {
            // Uses the agent's Density21 and the minimum final concentration, rather than
            // AgentVaporDensityAt21CelciusInKgM3 and the design concentration.
            get
            {
                // Mix by volume fraction, as AgentAirMixtureDensityInKgM3 does.
                double rho = FireSupressionAgent.Density21 * (MinimumCleanAgentFinalConcentrationPercent / 100.0) + Constants.AirDensityAt21CelciusInKgM3 * ((100 - MinimumCleanAgentFinalConcentrationPercent) / 100.0);
                return rho;
            }
        }

        /// <summary>
        /// An even 0.5 split is used for an agent lighter than air or outside BCLA mode. In BCLA
        /// mode the fraction is lower-leak flow over total flow at 10 Pa, since K3·10^n3 /
        /// (K1·10^n1) = (K3/K1)·10^(n3−n1). For example, K3/K1 = 0.4 with equal exponents gives
        /// 0.4.
        /// </summary>
        public override double LeakFraction // ussually we start with 50% total area
        {
            get
            {
                if (AgentVaporDensityAt21CelciusInKgM3 < Constants.AirDensityAt21CelciusInKgM3)
                {
                    return 0.5;
                }
                // start with total area, do test, see if low or high, calc leak fraction
                else if (IsBCLA)
                {
                    double k3 = LeakageConstantForLowerLeaksInMeters3;
                    double k1 = LeakageConstantForTotalLeaksInMeters3;
                    double n3 = LeakageExponentNForLowerLeaks;
                    double n1 = FlowExponentForTotalLeaks;

                    double f = (k3 / k1) * Math.Pow(10, (n3 - n1));

                    return f;
                }
                else
                {
                   return 0.5;
                }
            }
        }

        /// <summary>
        /// Same as the initial column pressure, but using the mixture density from
        /// GetAgentAirMixtureDensity.
        /// </summary>
        public override double ColumnPressureOfCleanAgentInPa
        {
            get
            {
                double g = Constants.GravityInMSec2;
                double h = MaxProtectedHeightInMeters;
                double rhoa = AgentAirMixtureDensityInKgM3;
                double rho0 = Constants.AirDensityAt21CelciusInKgM3;
                double p = g * h * (rhoa - rho0);
                return p;
            }
        }

        public override double PreTestEstimateLeakageArea
        {
            get
            {
                return 0;
            }
        }

        /// <summary>
        /// Time for the interface to descend from h to plane H. H = h gives zero, and lower planes
        /// take longer while n is below 1 and k3 is positive.
        /// </summary>
        public override double HoldTimeAtHeight(double H)
        {
            /// equation 7.4.6.1.
            /// parameters taken from the appendix.

            // volume of whole compartment
            double volume = ProtectedZoneVolumeInM3;
            // height
            double h = MaxProtectedHeightInMeters;
            double hPlane = H;
            // leak fraction
            double f = LeakFraction;
            double k2 = IntermediateVariablek2InKgM3;
            double k3 = SimplifyingConstantk3InMetersPerSecond2;
            double k4 = SimplifyingConstantk4InPaMeters3kg;
            double n = LeakageExponentN;

            double answer = volume/h * ((Math.Pow((k3 * h + k4), (1.0 - n)) - Math.Pow((k3 * hPlane + k4), (1.0 - n))) / ((1 - n) * k2 * f * k3));
            return answer;
        }

        /// <summary>
        /// Inverse of HoldTimeAtHeight: it subtracts the elapsed share from (k3·h + k4)^(1−n),
        /// raises the remainder to 1/(1−n), then removes k4 and divides by k3. So t = 0 returns h.
        /// </summary>
        public override double HeightAtTime(double t)
        {
            double volume = ProtectedZoneVolumeInM3;
            double h = MaxProtectedHeightInMeters;
            double f = LeakFraction;
            double k2 = IntermediateVariablek2InKgM3;
            double k3 = SimplifyingConstantk3InMetersPerSecond2;
            double k4 = SimplifyingConstantk4InPaMeters3kg;
            double n = LeakageExponentN;
            // HoldTimeAtHeight solved for the plane height: the interface starts at h at t = 0.
            double remaining = Math.Pow((k3 * h + k4), (1.0 - n)) - t * h / volume * ((1 - n) * k2 * f * k3);
            return (Math.Pow(remaining, 1.0 / (1.0 - n)) - k4) / k3;
        }

        /// <summary>
        /// Also serves as the starting density rhoan in the continuous-mix hold time.
        /// </summary>
        public override double AgentAirMixtureDensityInKgM3
        {
            get
            {
                double r = AgentDesignConcentrationPercent;
                if (UseInstalledConcentration)
                    r = InstalledConcentrationPercent;
                return DoorFanTest.GetAgentAirMixtureDensity(r, AgentVaporDensityAt21CelciusInKgM3, true);
            }
        }

        public override double MaxAcceptableLeakageAreaInM3
        {
            get
            {
                return 0;
            }
        }

        /// <summary>
        /// Each depressurization label is its pressurization label with a leading minus, e.g. -10pa
        /// (Total leakage) in BCLA mode.
        /// </summary>
        public override string DepressurizationTargetPressure1
        {
            get { return "-" + PressurizationTargetPressure1; }
        }

        public override string DepressurizationTargetPressure2
        {
            get { return "-" + PressurizationTargetPressure2; }
        }

        public override string DepressurizationTargetPressure3
        {
            get { return "-" + PressurizationTargetPressure3; }
        }

        public override string DepressurizationTargetPressure4
        {
            get { return "-" + PressurizationTargetPressure4; }
        }

        public override string DepressurizationTargetPressure5
        {
            get { return "-" + PressurizationTargetPressure5; }
        }

        /// <summary>
        /// Points one and two always get total-leakage wording in BCLA mode. Points three and four
        /// get BCLA labels only in that mode and otherwise use the base labels.
        /// </summary>
        public override string PressurizationTargetPressure1
        {
            get {
                if (IsBCLA) { return "10pa (Total leakage)"; }
                else return "10pa";
            }
        }

        public override string PressurizationTargetPressure2
        {
            get
            {
                if (IsBCLA) { return "50pa (Total leakage)"; }
                else return "50pa";
            }
        }

        public override string PressurizationTargetPressure3
        {
            get
            {
                if (IsBCLA) { return "10pa (BCLA)"; }
                else return base.PressurizationTargetPressure3;
            }
        }

        public override string PressurizationTargetPressure4
        {
            get
            {
                if (IsBCLA) { return "50pa (BCLA)"; }
                else return base.PressurizationTargetPressure4;
            }
        }

        /// <summary>
        /// These flags match the fits: point 1 always, point 2 when 50 Pa is reachable, point 3 in
        /// BCLA mode, and point 4 in BCLA mode when 50 Pa is reachable.
        /// </summary>
        public override bool Pafc1Enable
        {
            get { return true; }
        }

        public override bool Pafc2Enable
        {
            get
            {
                if (CantReach50Pascal) { return false; }
                else return true;
            }
        }

        public override bool Pafc3Enable // BCLA 10 pa
        {
            get
            {
                return IsBCLA;
            }
        }

        public override bool Pafc4Enable // BCLA 50 pa
        {
            get
            {
                if (CantReach50Pascal) { return false; }
                else return IsBCLA;
            }
        }
        
        public override string ShortName
        {
            get 
            {
                return "NFPA 2001:2012";
            }
        }

        public override string NameOnPlacard
        {
            get
            {
                return "NFPA 2001, 2012 edition, Annex C, Enclosure Integrity Procedure";
            }
        }

        public override string PlacardEnd
        {
            get { return "To assure the sealing integrity of this room, NFPA 2001, 2012 edition, Section 7.4 requires an annual inspection and possible retesting of this room. Next inspection due one year from Test Date."; }
        }


        public override string LongName
        {
            get 
            {
                return "NFPA 2001:2012 Edition, Annex C, Enclosure Integrity Procedure";
            }
        }

        public override string PublisherName
        {
            get 
            {
                return "National Fire Protection Association";
            }
        }

        public override string PublisherAbbreviation
        {
            get
            {
                return "NFPA";
            }
        }

        public override string RetestPassage
        {
            get { return "NFPA 2001:2012 Edition, Section 7.4"; }
        }
    }
}
