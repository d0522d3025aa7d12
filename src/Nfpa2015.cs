/*
 * Computes the 2015 procedure from fan test points. Each point's pressurization and
 * depressurization readings are averaged, with pressures taken relative to the fan-test bias. A
 * power law Q = K·Pⁿ is fitted from points 1 and 2, and from points 3 and 4 for lower leaks, and
 * leakage areas follow at a 10 Pa reference. The leak fraction and the constants k2, k3 and k4
 * give a closed-form hold time that HeightAtTime inverts, while continuous mix instead integrates
 * numerically over mixture density. The pressure labels and enable flags match the points the math
 * reads, and nothing is cached.
 */
using System;
using System.Linq;

namespace NorraDex
{
    [Serializable]
    public class Nfpa2015 : DoorFanTest, IDoorFanTest
    {
        #region Math
        /// <summary>
        /// 1.271 × 10^(n − 0.5) × K1; with n = 0.5 the power term is 1, so K1 = 0.1 gives 0.1271
        /// m².
        /// </summary>
        public override double EquivalentLeakageAreaInM2
        {
            get
            {
                double referencePressureDifference = this.ReferencePressureDifferenceForEquivalentLeakageAreaInPa;
                double leakageExponent = this.LeakageExponentN;
                double leakageConstant = this.LeakageConstantK1inMeters3;

                double result = 1.271 * Math.Pow(referencePressureDifference, leakageExponent - 0.5) * leakageConstant;
                return result;
            }
        }

        /// <summary>
        /// Same form using the lower-leak exponent and constant, which come from points 3 and 4.
        /// </summary>
        public override double LowerLeakageAreaInMeters2
        {
            get
            {
                double referencePressureDifference = this.ReferencePressureDifferenceForEquivalentLeakageAreaInPa;
                double leakageExponent = this.LeakageExponentNForLowerLeaks;
                double leakageConstant = this.LeakageConstantForLowerLeaksInMeters3;

                double result = 1.271 * Math.Pow(referencePressureDifference, leakageExponent - 0.5) * leakageConstant;
                return result;
            }
        }


        /// <summary>
        /// K1 = Q1 / P1ⁿ from the averaged point-1 readings, e.g. Q1 = 0.5 m³/s, P1 = 10 Pa and n =
        /// 0.5 give 0.5 / 3.162 ≈ 0.158.
        /// </summary>
        public double LeakageConstantK1inMeters3
        {
            get
            {
                double averageFlow = this.AverageFlowAtPrimaryTestPointInMeters3s;
                double averagePressure = this.AveragePressureAtPrimaryTestPointInPa;
                double leakageExponent = this.LeakageExponentN;

                double result = averageFlow / Math.Pow(averagePressure, leakageExponent);
                return result;
            }
        }

        /// <summary>
        /// Lower-leak counterpart of K1, built from point 3 and the lower-leak exponent.
        /// </summary>
        public double LeakageConstantForLowerLeaksInMeters3
        {
            get
            {
                double averageFlow = this.AverageFlowAtThirdTestPointInMeters3s;
                double averagePressure = this.AveragePressureAtThirdTestPointInPa;
                double leakageExponent = this.LeakageExponentNForLowerLeaks;

                double result = averageFlow / Math.Pow(averagePressure, leakageExponent);
                return result;
            }
        }

        /// <summary>
        /// Returns K1 unchanged, so LeakFraction's IsBCLA branch reads as lower over total;
        /// FlowExponentForTotalLeaks does the same for n.
        /// </summary>
        public double LeakageConstantForTotalLeaksInMeters3
        {
            get
            {
                return this.LeakageConstantK1inMeters3;
            }
        }

        public double FlowExponentForTotalLeaks
        {
            get
            {
                return this.LeakageExponentN;
            }
        }

        /// <summary>
        /// Both branches use LeakFraction, k2 and n. Only the descending branch uses k3 and k4, and
        /// only continuous mix reads the density range and the discharge bias directly.
        /// </summary>
        public override double HoldTimeInSeconds
        {
            get
            {
                double protectedZoneVolume = this.ProtectedZoneVolumeInM3;
                double maximumProtectedHeight = this.MaxProtectedHeightInMeters;
                double minimumProtectedHeight = this.MinimumProtectedHeightInMeters;
                // The leak fraction is 0.5 unless BCLA applies.
                double leakFraction = this.LeakFraction;
                double variableK2 = this.IntermediateVariablek2InKgM3;
                double constantK3 = this.SimplifyingConstantk3InMetersPerSecond2;
                double constantK4 = this.SimplifyingConstantk4InPaMeters3kg;
                double leakageExponent = this.LeakageExponentN;
                double g = Constants.GravityInMSec2;
                double p_dis_bias = this.BiasPressureDuringDischargeConditionsInPa;
                // The agent vapour density is compared with air only to decide the direction of
                // the difference.
                double agentVaporDensity = this.AgentVaporDensityAt21CelciusInKgM3;
                double density_ag;
                // Start density, from the design or installed concentration, and the density at
                // the minimum final concentration bound the continuous-mix integration.
                double density_ag_0 = this.AgentAirMixtureDensityInKgM3;
                double density_ag_t300 = GetAgentAirMixtureDensity(this.MinimumCleanAgentFinalConcentrationPercent, this.AgentVaporDensityAt21CelciusInKgM3, true);
                double density_aa = Constants.AirDensityAt21CelciusInKgM3;


                double holdTime;
                if (this.IsContinuousMix)
                {
                    // A 100-step left Riemann sum of R^(−n) over mixture density. Example:
                    // densities 1.6 and 1.4 give stepSize 0.002 and samples at 1.600, 1.598 and so
                    // on down to 1.402.
                    int steps = 100;
                    double stepSize = (density_ag_0 - density_ag_t300) / steps;
                    double sum = 0.0;
                    density_ag = density_ag_0;
                    for (int i = 0; i < steps; i++)
                    {
                        double differenceInDensities;
                        if (density_aa > agentVaporDensity)
                        {
                            differenceInDensities = Math.Abs(density_aa - density_ag);
                        }
                        else
                        {
                            differenceInDensities = Math.Abs(density_ag - density_aa);
                        }

                        // P = 2g·Hmax·Δρ^((n+1)/n) + 2·bias·Δρ^(1/n) and Q = ρ_ag +
                        // ρ_aa·(F/(1−F))^(1/n), where Δρ is the size of the mixture–air
                        // difference; at n = 0.5 the exponents become 3 and 2.
                        double equationP = (2 * g * maximumProtectedHeight * (Math.Pow(differenceInDensities, ((leakageExponent + 1.0) / leakageExponent)))) + (((2 * p_dis_bias) * (Math.Pow(differenceInDensities, 1.0 / leakageExponent))));
                        double equationQ = density_ag + density_aa * (Math.Pow(leakFraction / (1 - leakFraction), 1 / leakageExponent));
                        double equationR = equationP / equationQ;
                        

                        // R is computed before this decrement, so each sample uses the density at
                        // the start of its step.
                        density_ag -= stepSize;
                        sum += Math.Pow(equationR, -1.0 * leakageExponent);

                        
                    }
                       
                    // Sample mean times the density span approximates the integral, scaled by
                    // V/(F·k2). The span uses Math.Abs and stepSize carries its own sign, so a
                    // final density above the start still steps toward it and the width stays
                    // positive.
                    holdTime = (protectedZoneVolume / (leakFraction * variableK2)) * (sum / steps);
                    holdTime *= Math.Abs(density_ag_0 - density_ag_t300);
                    
                }
                else
                {
                    // Same expression as HoldTimeAtHeight evaluated at the minimum protected
                    // height; n = 1 makes the (1−n) divisor zero.
                    double part2 = (protectedZoneVolume / maximumProtectedHeight);
                    double part3 = ((Math.Pow(maximumProtectedHeight * constantK3 + constantK4, 1 - leakageExponent) - Math.Pow(minimumProtectedHeight * constantK3 + constantK4, 1 - leakageExponent)))/((1-leakageExponent)*variableK2*leakFraction*constantK3);
                    holdTime = part2 * part3; // p.33 of English Metric
                }
                return holdTime;
            }
        }

        /// <summary>
        /// k2 = K1·(ρa/2)ⁿ; at n = 0.5 this is K1·√(ρa/2).
        /// </summary>
        public double IntermediateVariablek2InKgM3
        {
            get
            {
                double leakageConstant = this.LeakageConstantK1inMeters3;
                double airDensityNFPA = Constants.AirDensityAt21CelciusInKgM3;
                double leakageExponent = this.LeakageExponentN;

                double result = leakageConstant * Math.Pow(airDensityNFPA / 2.0, leakageExponent);
                return result;
            }
        }

        /// <summary>
        /// 2g|ρ0 − ρa| / (ρ0 + ρa·(F/(1−F))^(1/n)), with ρ0 the linear start density; at F = 0.5
        /// the denominator is ρ0 + ρa. The absolute value keeps k3 non-negative for agents lighter
        /// than air.
        /// </summary>
        public double SimplifyingConstantk3InMetersPerSecond2
        {
            get
            {
                double graviticConstantNFPA = Constants.GravityInMSec2;
                double densityAgent1013 = this.AgentAirMixtureDensityAtDischargeTimeStart21cAnd1013BarInKgMeters3;
                double airDensityNFPA = Constants.AirDensityAt21CelciusInKgM3;
                double leakFraction = this.LeakFraction;
                double leakageExponent = this.LeakageExponentN;

                double result = 2.0 * graviticConstantNFPA * (Math.Abs(densityAgent1013 - airDensityNFPA)) / (densityAgent1013 + (airDensityNFPA) * (Math.Pow(leakFraction / (1 - leakFraction), 1 / leakageExponent)));
                return result;
            }
        }

        /// <summary>
        /// k4 shares k3's denominator and uses the magnitude of the discharge bias, so −5 Pa and +5
        /// Pa give the same k4.
        /// </summary>
        public double SimplifyingConstantk4InPaMeters3kg
        {
            get
            {
                double biasPressureDischargeConditions = this.BiasPressureDuringDischargeConditionsInPa;
                double densityAgent1013 = this.AgentAirMixtureDensityAtDischargeTimeStart21cAnd1013BarInKgMeters3;
                double airDensityNFPA = Constants.AirDensityAt21CelciusInKgM3;
                double leakFraction = this.LeakFraction;
                double leakageExponent = this.LeakageExponentN;

                double result = 2.0 * Math.Abs(biasPressureDischargeConditions) / (densityAgent1013 + airDensityNFPA * Math.Pow(leakFraction / (1 - leakFraction), (1.0 / leakageExponent)));
                return result;
            }
        }

        /// <summary>
        /// With CantReach50Pascal set, n is fixed at 0.5 and point 2 is never read. Otherwise n =
        /// ln(Q1/Q2)/ln(P1/P2); e.g. flows 0.2 and 0.4 at 10 and 50 Pa give ln 0.5 / ln 0.2 ≈
        /// 0.431. Equal pressures make the denominator zero.
        /// </summary>
        public double LeakageExponentN
        {
            get
            {
                double result;
                if (this.CantReach50Pascal)
                {
                    result = 0.5;
                }
                else
                {
                    double averageFlow1 = this.AverageFlowAtPrimaryTestPointInMeters3s;
                    double averageFlow2 = this.AverageFlowAtSecondaryTestPointInMeters3s;
                    double averagePressure1 = this.AveragePressureAtPrimaryTestPointInPa;
                    double averagePressure2 = this.AveragePressureAtSecondaryTestPointInPa;


                    result = Math.Log(averageFlow1 / averageFlow2) / Math.Log(averagePressure1 / averagePressure2);
                }
                return result;
            }
        }

        /// <summary>
        /// Same fit on points 3 and 4; CantReach50Pascal fixes it at 0.5 too, matching Pafc4Enable
        /// being false then.
        /// </summary>
        public double LeakageExponentNForLowerLeaks
        {
            get
            {
                double result;
                if (this.CantReach50Pascal)
                {
                    result = 0.5;
                }
                else
                {
                    double averageFlow1 = this.AverageFlowAtThirdTestPointInMeters3s;
                    double averageFlow2 = this.AverageFlowAtFourthTestPointInMeters3s;
                    double averagePressure1 = this.AveragePressureAtThirdTestPointInPa;
                    double averagePressure2 = this.AveragePressureAtFourthTestPointInPa;


                    result = Math.Log(averageFlow1 / averageFlow2) / Math.Log(averagePressure1 / averagePressure2);
                }
                return result;
            }
        }

        /// <summary>
        /// Each reading is taken relative to the fan-test bias before its magnitude, so both
        /// directions add a positive pressure. Example: bias 2, pressurization 12 and
        /// depressurization −8 give (10 + 10)/2 = 10 Pa.
        /// </summary>
        public double AveragePressureAtPrimaryTestPointInPa
        {
            get
            {
                double pressurizationPressure = this.PressurizationPressure1;
                double depressurizationPressure = this.DepressurizationPressure1;
                double p_biasConditions = this.BiasPressureDuringFanTestConditionsInPa;

                double result = (Math.Abs(pressurizationPressure - p_biasConditions) + Math.Abs(depressurizationPressure - p_biasConditions)) / 2.0;
                return result;
            }
        }

        /// <summary>
        /// Points 2, 3 and 4 repeat the point-1 rule with their own readings.
        /// </summary>
        public double AveragePressureAtSecondaryTestPointInPa
        {
            get
            {
                double pressurizationPressure = this.PressurizationPressure2;
                double depressurizationPressure = this.DepressurizationPressure2;
                double p_biasConditions = this.BiasPressureDuringFanTestConditionsInPa;

                double result = (Math.Abs(pressurizationPressure - p_biasConditions) + Math.Abs(depressurizationPressure - p_biasConditions)) / 2.0;
                return result;
            }
        }

        public double AveragePressureAtThirdTestPointInPa
        {
            get
            {
                double pressurizationPressure = this.PressurizationPressure3;
                double depressurizationPressure = this.DepressurizationPressure3;
                double p_biasConditions = this.BiasPressureDuringFanTestConditionsInPa;

                double result = (Math.Abs(pressurizationPressure - p_biasConditions) + Math.Abs(depressurizationPressure - p_biasConditions)) / 2.0;
                return result;
            }
        }

        public double AveragePressureAtFourthTestPointInPa
        {
            get
            {
                double pressurizationPressure = this.PressurizationPressure4;
                double depressurizationPressure = this.DepressurizationPressure4;
                double p_biasConditions = this.BiasPressureDuringFanTestConditionsInPa;

                double result = (Math.Abs(pressurizationPressure - p_biasConditions) + Math.Abs(depressurizationPressure - p_biasConditions)) / 2.0;
                return result;
            }
        }

        /// <summary>
        /// Built from the linear start density, whereas ColumnPressureOfCleanAgentInPa uses
        /// AgentAirMixtureDensityInKgM3.
        /// </summary>
        public double InitialAgentAirMixtureColumnPressureInPa
        {
            get
            {
                double graviticConst = Constants.GravityInMSec2;
                double maxProtectedHeight = this.MaxProtectedHeightInMeters;
                double agentMixtureDensity = this.AgentAirMixtureDensityAtDischargeTimeStart21cAnd1013BarInKgMeters3;
                double airDensityNFPA = Constants.AirDensityAt21CelciusInKgM3;

                double result = graviticConst * maxProtectedHeight * (agentMixtureDensity - airDensityNFPA);
                return result;
            }
        }


        /// <summary>
        /// LeakFraction hard-codes the same 10 as the base of its power, so changing this value
        /// alone would make the IsBCLA fraction disagree with the two area properties.
        /// </summary>
        public double ReferencePressureDifferenceForEquivalentLeakageAreaInPa
        {
            get
            {
                double result = 10;
                return result;
            }
        }

        /// <summary>
        /// Flows are averaged with their signs, unlike pressures, so one direction entered as
        /// negative would cancel instead of adding.
        /// </summary>
        public double AverageFlowAtPrimaryTestPointInMeters3s
        {
            get
            {
                double pressurizationFlow = this.PressurizationFlow1;
                double depressurizationFlow = this.DepressurizationFlow1;

                double result = (pressurizationFlow + depressurizationFlow) / 2.0;

                return result;
            }
        }

        public double AverageFlowAtSecondaryTestPointInMeters3s
        {
            get
            {
                double pressurizationFlow = this.PressurizationFlow2;
                double depressurizationFlow = this.DepressurizationFlow2;

                double result = (pressurizationFlow + depressurizationFlow) / 2.0;

                return result;
            }
        }

        public double AverageFlowAtThirdTestPointInMeters3s
        {
            get
            {
                double pressurizationFlow = this.PressurizationFlow3;
                double depressurizationFlow = this.DepressurizationFlow3;

                double result = (pressurizationFlow + depressurizationFlow) / 2.0;

                return result;
            }
        }

        public double AverageFlowAtFourthTestPointInMeters3s
        {
            get
            {
                double pressurizationFlow = this.PressurizationFlow4;
                double depressurizationFlow = this.DepressurizationFlow4;

                double result = (pressurizationFlow + depressurizationFlow) / 2.0;

                return result;
            }
        }

        /// <summary>
        /// Linear blend by volume fraction: agentDensity·c/100 + airDensity·(100 − c)/100, e.g.
        /// 7.0, 7% and 1.2 give 0.49 + 1.116 = 1.606 kg/m³; this value feeds k3, k4 and
        /// InitialAgentAirMixtureColumnPressureInPa.
        /// </summary>
        public double AgentAirMixtureDensityAtDischargeTimeStart21cAnd1013BarInKgMeters3
        {
            get
            {
                double agentDensity = this.AgentVaporDensityAt21CelciusInKgM3;
                double designConcentration = this.AgentDesignConcentrationPercent;
                if (this.UseInstalledConcentration)
                    designConcentration = this.InstalledConcentrationPercent;
                double airDensityNFPA = Constants.AirDensityAt21CelciusInKgM3;

                double result = agentDensity * (designConcentration / 100.0) + airDensityNFPA * ((100.0 - designConcentration) / 100.0);
                return result;
            }
        }

        /// <summary>
        /// Same blend at the minimum final concentration, reading the density directly from
        /// FireSupressionAgent.Density21.
        /// </summary>
        public double AgentAirMixtureDensityAtDischargeEndIn21cAnd1013BarInKgMeters3
        {
            get
            {
                double result = FireSupressionAgent.Density21 * (this.MinimumCleanAgentFinalConcentrationPercent / 100.0) + Constants.AirDensityAt21CelciusInKgM3 * ((100.0 - this.MinimumCleanAgentFinalConcentrationPercent) / 100.0);
                return result;
            }
        }

        /// <summary>
        /// An agent vapour lighter than air returns 0.5 even with IsBCLA set. Otherwise IsBCLA
        /// gives (K_lower/K1)·10^(n_lower − n), which equals LowerLeakageAreaInMeters2 /
        /// EquivalentLeakageAreaInM2 since the 1.271 and the 0.5 cancel; e.g. 0.04 / 0.1 with equal
        /// exponents gives 0.4. The result feeds F/(1−F), which divides by zero at F = 1.
        /// </summary>
        public override double LeakFraction
        {
            get
            {
                if (AgentVaporDensityAt21CelciusInKgM3 < Constants.AirDensityAt21CelciusInKgM3)
                {
                    return 0.5;
                }
                else if (this.IsBCLA)
                {
                    double leakageConstant = this.LeakageConstantForLowerLeaksInMeters3;
                    double k1 = this.LeakageConstantForTotalLeaksInMeters3;
                    double leakageExponent = this.LeakageExponentNForLowerLeaks;
                    double flowExponent = this.FlowExponentForTotalLeaks;

                    double result = leakageConstant / k1 * Math.Pow(10, leakageExponent - flowExponent);
                    return result;
                }
                else
                {
                    return 0.5;
                }

            }
        }
        #endregion

        #region TestGraph
        /// <summary>
        /// Uses the GetAgentAirMixtureDensity value, not the linear start density that k3 and k4
        /// use.
        /// </summary>
        public override double ColumnPressureOfCleanAgentInPa
        {
            get
            {
                double graviticConst = Constants.GravityInMSec2;
                double maxProtectedHeight = this.MaxProtectedHeightInMeters;
                double agentMixtureDensity = this.AgentAirMixtureDensityInKgM3;
                double airDensityNFPA = Constants.AirDensityAt21CelciusInKgM3;

                double result = graviticConst * maxProtectedHeight * (agentMixtureDensity - airDensityNFPA);
                return result;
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
        /// (V/Hmax)·((Hmax·k3 + k4)^(1−n) − (H·k3 + k4)^(1−n)) / ((1−n)·k2·F·k3): zero at H = Hmax
        /// and increasing as H falls, with V/Hmax acting as the floor area.
        /// </summary>
        public override double HoldTimeAtHeight(double H)
        {
            double T_h;
            double protectedZoneVolume = this.ProtectedZoneVolumeInM3;
            double maximumProtectedHeight = this.MaxProtectedHeightInMeters;
            double leakFraction = this.LeakFraction;
            double variableK2 = this.IntermediateVariablek2InKgM3;
            double constantK3 = this.SimplifyingConstantk3InMetersPerSecond2;
            double constantK4 = this.SimplifyingConstantk4InPaMeters3kg;
            double leakageExponent = this.LeakageExponentN;

            double part2 = (protectedZoneVolume / maximumProtectedHeight);
            double part3 = ((Math.Pow(maximumProtectedHeight * constantK3 + constantK4, 1 - leakageExponent) - Math.Pow(H * constantK3 + constantK4, 1 - leakageExponent)));
            double part4 = ((1 - leakageExponent) * variableK2 * leakFraction * constantK3);
            T_h = part2 * part3 / part4; // p.33 of English Metric


            return T_h;
        }

        public override double HeightAtTime(double t)
        {
            double protectedZoneVolume = this.ProtectedZoneVolumeInM3;
            double maximumProtectedHeight = this.MaxProtectedHeightInMeters;
            double leakFraction = this.LeakFraction;
            double variableK2 = this.IntermediateVariablek2InKgM3;
            double constantK3 = this.SimplifyingConstantk3InMetersPerSecond2;
            double constantK4 = this.SimplifyingConstantk4InPaMeters3kg;
            double leakageExponent = this.LeakageExponentN;
            // HoldTimeAtHeight solved for H: the interface starts at the max height at t = 0.
            double part4 = ((1 - leakageExponent) * variableK2 * leakFraction * constantK3);
            // Once t pushes remaining below zero, a non-integer 1/(1−n) makes Math.Pow return NaN;
            // at n = 0.5 the exponent is 2 and the curve turns back upward instead.
            double remaining = Math.Pow(maximumProtectedHeight * constantK3 + constantK4, 1 - leakageExponent) - t / (protectedZoneVolume / maximumProtectedHeight) * part4;
            return (Math.Pow(remaining, 1.0 / (1 - leakageExponent)) - constantK4) / constantK3;
        }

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

        public override double MaxAcceptableLeakageAreaInM3
        {
            get { return 0; }
        }
        #endregion

        #region Pressures
        /// <summary>
        /// Each depressurization label is the same point's pressurization label with a leading
        /// minus, e.g. "-10pa (Total leakage)"; for points 3 to 5 the minus goes onto whatever the
        /// base class returns.
        /// </summary>
        public override string DepressurizationTargetPressure1
        {
            get
            {
                return "-" + PressurizationTargetPressure1;
            }
        }
        public override string DepressurizationTargetPressure2
        {
            get
            {
                return "-" + PressurizationTargetPressure2;
            }
        }
        public override string DepressurizationTargetPressure3
        {
            get
            {
                return "-" + PressurizationTargetPressure3;
            }
        }
        public override string DepressurizationTargetPressure4
        {
            get
            {
                return "-" + PressurizationTargetPressure4;
            }
        }
        public override string DepressurizationTargetPressure5
        {
            get
            {
                return "-" + PressurizationTargetPressure5;
            }
        }
        /// <summary>
        /// Points 1 and 2 are the 10 and 50 Pa readings behind K1 and n; with IsBCLA, points 3 and
        /// 4 are the 10 and 50 Pa lower-leak readings.
        /// </summary>
        public override string PressurizationTargetPressure1
        {
            get
            {
                if (IsBCLA)
                    return "10pa (Total leakage)";
                else
                    return "10pa";
            }
        }
        public override string PressurizationTargetPressure2
        {
            get
            {
                if (this.IsBCLA)
                    return "50pa (Total leakage)";
                else
                    return "50pa";
            }
        }
        public override string PressurizationTargetPressure3
        {
            get
            {
                if (this.IsBCLA)
                    return "10pa (BCLA)";
                else
                    return base.PressurizationTargetPressure3;
            }
        }
        public override string PressurizationTargetPressure4
        {
            get
            {
                if (this.IsBCLA)
                    return "50pa (BCLA)";
                else
                    return base.PressurizationTargetPressure4;
            }
        }

        /// <summary>
        /// Point 1 is always enabled. Point 2 is off when CantReach50Pascal forces n = 0.5, point 3
        /// is on only with IsBCLA, and point 4 needs both IsBCLA and a reachable 50 Pa.
        /// </summary>
        public override bool Pafc1Enable
        {
            get { return true; }
        }
        public override bool Pafc2Enable
        {
            get
            {
                if (this.CantReach50Pascal)
                    return false;
                else
                    return true;
            }
        }
        public override bool Pafc3Enable
        {
            get
            {
                if (this.IsBCLA)
                    return true;
                else
                    return false;
            }
        }

        public override bool Pafc4Enable
        {
            get
            {
                if (this.CantReach50Pascal)
                    return false;
                else
                {
                    if (this.IsBCLA)
                        return true;
                    else
                        return false;
                }
            }
        }
        #endregion

        #region Publisher info
        public override string ShortName
        {
            get { return "NFPA 2001:2015"; }
        }

        public override string NameOnPlacard
        {
            get { return "NFPA 2001, 2015 edition, Annex C, Enclosure Integrity Procedure"; }
        }

        public override string PlacardEnd
        {
            get { return "To assure the sealing integrity of this room, NFPA 2001, 2015 edition, Section 7.4 requires an annual inspection and possible retesting of this room. Next inspection due one year from Test Date."; }
        }

        public override string LongName
        {
            get { return "NFPA 2001:2015 Edition, Annex C, Enclosure Integrity Procedure"; }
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
            get { return "NFPA 2001:2015 Edition, Section 7.4"; }
        }
        #endregion

    }

}
