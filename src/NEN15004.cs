/*
 * Computes the results of a door-fan enclosure-integrity test. Ten raw flow readings are corrected
 * to a 20 °C reference, and their averages fix the leakage exponent N and coefficient K1. These
 * combine with agent-air mixture densities, column and bias pressures and a sharp interface height
 * into a predicted hold time, an interface height at a given time, and leakage areas. Every result
 * is recomputed on each get from base-class inputs and nothing is cached, so reading
 * HoldTimeInSeconds re-evaluates the corrected flows many times over. Comparing the agent's 20 °C
 * density with the constant air density picks between paired formulas throughout, and
 * IsContinuousMix picks between a closed form and a 100-step sum for the hold time. The class also
 * supplies the five target pressures as display strings, a fixed leak fraction of 0.5 and the
 * names shown on placards.
 */
using System;
using System.Linq;

namespace NorraDex
{
    [Serializable]
    public class NEN15004 : DoorFanTest, IDoorFanTest
    {

        #region Member Variables

        /// <summary>
        /// Read only by EffectiveLeakageAreaInMeters2, which uses the K1 and N formula only while
        /// this is true.
        /// </summary>
        bool _Is20cAnd1013bar = false;
        /// <summary>
        /// Raw bias readings in Pa, defaulting to 0. They are used only through
        /// BiasPressureDuringDischargeConditionsInPa, which takes their difference, so with both
        /// left at 0 the bias pressure and K4 are 0.
        /// </summary>
        double _BiasPressureDuringDischargeConditionsUpperPointInPa = 0d;
        double _BiasPressureDuringDischargeConditionsLowerPointInPa = 0d;
        double xxxxxxxxxxxxChangeMexxxxxxxxxxxxxxx;

        #endregion

        #region Public Fields

        public bool Is20cAnd1013bar
        {
            get { return _Is20cAnd1013bar; }
            set { _Is20cAnd1013bar = value; }
        }

        /// <summary>
        /// With no agent selected this returns 0, which makes every "agent heavier than air"
        /// comparison in the class false, so the lighter-than-air formulas are used.
        /// </summary>
        public double AgentDensityAt20cAnd1013BarInKgM3
        {
            get
            {
                // The agent's density at 20 °C, as the base class takes Density21 for the vapour
                // density at 21 °C.
                if (FireSupressionAgent == null)
                    return 0;
                else
                    return FireSupressionAgent.Density20;
            }
        }
        public double BiasPressureDuringDischargeConditionsUpperPointInPa
        {
            get { return _BiasPressureDuringDischargeConditionsUpperPointInPa; }
            set { _BiasPressureDuringDischargeConditionsUpperPointInPa = value; }
        }
        public double BiasPressureDuringDischargeConditionsLowerPointInPa
        {
            get { return _BiasPressureDuringDischargeConditionsLowerPointInPa; }
            set { _BiasPressureDuringDischargeConditionsLowerPointInPa = value; }
        }


        public override double BiasPressureDuringDischargeConditionsInPa
        {
            /// (3a) max - min (if specific Gravity is greater than air)
            /// (3b) min - max (if specific gravity is lower than air)
            get
            {
                double AirDensityInKgM3 = Constants.AirDensityAt20cAnd1013BarInKgM3;
                double AgentDensityInKgM3 = AgentDensityAt20cAnd1013BarInKgM3;
                double BiasPressureDuringDischargeConditionsLowerPointInPa = _BiasPressureDuringDischargeConditionsLowerPointInPa;
                double BiasPressureDuringDischargeConditionsUpperPointInPa = _BiasPressureDuringDischargeConditionsUpperPointInPa; // this is upper
                    
                // The sign follows the agent: with upper 2 Pa and lower 5 Pa, a heavier-than-air
                // agent gives 5 - 2 = 3 Pa and a lighter one 2 - 5 = -3 Pa. Equal densities fall
                // to the upper-minus-lower branch.
                double BiasPressureDuringDischargeConditionsInPa =
                    (AirDensityInKgM3 < AgentDensityInKgM3) ? // 3a
                    BiasPressureDuringDischargeConditionsLowerPointInPa - BiasPressureDuringDischargeConditionsUpperPointInPa :
                    BiasPressureDuringDischargeConditionsUpperPointInPa - BiasPressureDuringDischargeConditionsLowerPointInPa;
                return BiasPressureDuringDischargeConditionsInPa;
            }

        }

        #endregion

        #region Private Fields

        /// <summary>
        /// Divides the flow magnitude by the pressure magnitude raised to n, so the sign of a
        /// reading never matters. With the callers' Pf of 1.013 and n of 0.5, K0 is |Qf| / 1.0065.
        /// </summary>
        static double GetK0(double Qf, double Pf, double n)
        {
            double K0 = Math.Abs(Qf) / Math.Pow(Math.Abs(Pf), n);
            return K0;
        }

        /// <summary>
        /// Scales K0 by sqrt(Pc·Te / (Pt·Tc)) · (To / Te) · (Pt·293 / (1.013·To))^N, with each
        /// temperature turned into kelvin by adding 273. With all three temperatures at 20 °C and
        /// Pt equal to Pc = 1.013, every factor is 1 and K0 comes back unchanged. A zero Pt makes
        /// the square-root factor infinite and the power factor 0, so the result is NaN.
        /// </summary>
        static double GetCorrectedDepressurizationFlow(double K0, double Pc, double Pt, double Tc, double Te, double To, double N) //Correct Depressurize Air Flow Rate
        {
            // yes we do need to take absolute value again, due to GetK0 returning abs(Qf) for our gaueges, making the Pt for this calc negative (voodoo magic)
            Pt = Math.Abs(Pt);
            double PcOverPt = Pc * (Te + 273) / (Pt * (Tc + 273));
            double A = Math.Pow(PcOverPt, 0.5);
            double B = (To + 273) / (Te + 273);
            double C = Math.Pow(Pt * 293 / (1.013 * (To + 273)), N);
            return K0 * A * B * C;
        }

        /// <summary>
        /// Same shape as the depressurizing correction, with the inside and outside temperatures
        /// swapped between factors: sqrt(Pc·To / (Pt·Tc)) · (Te / To) · (Pt·293 / (1.013·Te))^N. Pt
        /// is not made positive here, so a negative pressure reading gives NaN from the fractional
        /// powers.
        /// </summary>
        static double GetCorrectedPressurizationFlow(double K0, double Pc, double Pt, double Tc, double Te, double To, double N) //Correct Pressurize Air Flow Rate
        {
            return K0 * Math.Pow(Pc * (To + 273) / (Pt * (Tc + 273)), 0.5) * ((Te + 273) / (To + 273)) * Math.Pow( Pt * 293 / (1.013 * (Te + 273)), N);
        }
        //IDoorFanTest Members

        public override double DepressurizingFlow1Corrected
        {
            // Each corrected-flow getter uses fixed reference values: Pc 1.013, Tc 20 °C, and N
            // fixed at 0.5. LeakageCharacteristicN is not used here because it reads these same
            // getters and would recurse.
            get
            {
                // stp
                double Pc = 1.013;
                double N = 0.5;

                double Pt = DepressurizationPressure1;
                // K0 is taken from the measured flow and Pc, so here it is |DepressurizationFlow1|
                // / sqrt(1.013). The measured pressure Pt enters only through the correction
                // factors.
                double K0 = GetK0(this.DepressurizationFlow1, Pc, N);
                double Tc = 20;
                double Te = this.TemperatureInsideZoneInCelcius;
                double To = this.TemperatureOutsideZoneInCelcius;
                return GetCorrectedDepressurizationFlow(K0, Pc, Pt, Tc, Te, To, N);
            }
        }

        /// <summary>
        /// Same steps as DepressurizingFlow1Corrected, applied to the second flow and pressure
        /// pair.
        /// </summary>
        public override double DepressurizingFlow2Corrected
        {
            get
            {
                // stp
                double Pc = 1.013;
                double N = 0.5;

                double Pt = DepressurizationPressure2;
                double K0 = GetK0(DepressurizationFlow2, Pc, N);
                double Tc = 20;
                double Te = this.TemperatureInsideZoneInCelcius;
                double To = this.TemperatureOutsideZoneInCelcius;
                return GetCorrectedDepressurizationFlow(K0, Pc, Pt, Tc, Te, To, N);
            }
        }

        /// <summary>
        /// Same steps for the third depressurizing pair.
        /// </summary>
        public override double DepressurizingFlow3Corrected
        {
            get
            {
                // stp
                double Pc = 1.013;
                double N = 0.5;

                double Pt = DepressurizationPressure3;
                double K0 = GetK0(DepressurizationFlow3, Pc, N);
                double Tc = 20;
                double Te = this.TemperatureInsideZoneInCelcius;
                double To = this.TemperatureOutsideZoneInCelcius;
                return GetCorrectedDepressurizationFlow(K0, Pc, Pt, Tc, Te, To, N);
            }
        }

        /// <summary>
        /// Same steps for the fourth depressurizing pair.
        /// </summary>
        public override double DepressurizingFlow4Corrected
        {
            get
            {
                // stp
                double Pc = 1.013;
                double N = 0.5;

                double Pt = DepressurizationPressure4;
                double K0 = GetK0(DepressurizationFlow4, Pc, N);
                double Tc = 20;
                double Te = this.TemperatureInsideZoneInCelcius;
                double To = this.TemperatureOutsideZoneInCelcius;
                return GetCorrectedDepressurizationFlow(K0, Pc, Pt, Tc, Te, To, N);
            }
        }

        /// <summary>
        /// Same steps for the fifth depressurizing pair.
        /// </summary>
        public override double DepressurizingFlow5Corrected
        {
            get
            {
                // stp
                double Pc = 1.013;
                double N = 0.5;

                double Pt = DepressurizationPressure5;
                double K0 = GetK0(DepressurizationFlow5, Pc, N);
                double Tc = 20;
                double Te = this.TemperatureInsideZoneInCelcius;
                double To = this.TemperatureOutsideZoneInCelcius;
                return GetCorrectedDepressurizationFlow(K0, Pc, Pt, Tc, Te, To, N);
            }
        }

        /// <summary>
        /// Uses the same fixed reference values as the depressurizing getters, but the result goes
        /// through the pressurization correction, which orders the temperature factors differently.
        /// </summary>
        public override double PressurizingFlow1Corrected
        {
            get
            {
                // stp
                double Pc = 1.013;
                double N = 0.5;

                double Pt = PressurizationPressure1;
                // The raw flow; GetK0 drops its sign, so only the pressure reading's sign can
                // affect the correction.
                double PreK0 = PressurizationFlow1;
                double K0 = GetK0(PreK0, Pc, N);
                double Tc = 20;
                double Te = this.TemperatureInsideZoneInCelcius;
                double To = this.TemperatureOutsideZoneInCelcius;
                return GetCorrectedPressurizationFlow(K0, Pc, Pt, Tc, Te, To, N);
            }
        }

        /// <summary>
        /// Same steps as PressurizingFlow1Corrected for the second pair; the third to fifth getters
        /// below repeat them for their own pairs.
        /// </summary>
        public override double PressurizingFlow2Corrected
        {
            get
            {
                // stp
                double Pc = 1.013;
                double N = 0.5;

                double Pt = PressurizationPressure2;
                double PreK0 = PressurizationFlow2;
                double K0 = GetK0(PreK0, Pc, N);
                double Tc = 20;
                double Te = this.TemperatureInsideZoneInCelcius;
                double To = this.TemperatureOutsideZoneInCelcius;
                return GetCorrectedPressurizationFlow(K0, Pc, Pt, Tc, Te, To, N);
            }
        }

        public override double PressurizingFlow3Corrected
        {
            get
            {
                // stp
                double Pc = 1.013;
                double N = 0.5;

                double Pt = PressurizationPressure3;
                double PreK0 = PressurizationFlow3;
                double K0 = GetK0(PreK0, Pc, N);
                double Tc = 20;
                double Te = this.TemperatureInsideZoneInCelcius;
                double To = this.TemperatureOutsideZoneInCelcius;
                return GetCorrectedPressurizationFlow(K0, Pc, Pt, Tc, Te, To, N);
            }
        }

        public override double PressurizingFlow4Corrected
        {
            get
            {
                // stp
                double Pc = 1.013;
                double N = 0.5;

                double Pt = PressurizationPressure4;
                double PreK0 = PressurizationFlow4;
                double K0 = GetK0(PreK0, Pc, N);
                double Tc = 20;
                double Te = this.TemperatureInsideZoneInCelcius;
                double To = this.TemperatureOutsideZoneInCelcius;
                return GetCorrectedPressurizationFlow(K0, Pc, Pt, Tc, Te, To, N);
            }
        }

        public override double PressurizingFlow5Corrected
        {
            get
            {
                // stp
                double Pc = 1.013;
                double N = 0.5;

                double Pt = PressurizationPressure5;
                double PreK0 = PressurizationFlow5;
                double K0 = GetK0(PreK0, Pc, N);
                double Tc = 20;
                double Te = this.TemperatureInsideZoneInCelcius;
                double To = this.TemperatureOutsideZoneInCelcius;
                return GetCorrectedPressurizationFlow(K0, Pc, Pt, Tc, Te, To, N);
            }
        }

        /// <summary>
        /// Blends agent and air densities by volume fraction at the design concentration. With an
        /// agent of 7 kg/m3, air of 1.2 kg/m3 and 8 %, the result is 7·0.08 + 1.2·0.92 = 1.664
        /// kg/m3. At 0 % it equals air and at 100 % the agent.
        /// </summary>
        public double AgentAirMixtureDensityInitialConcentration
        {
            /// (7b) 
            get
            {
                // stp
                double AgentStandardDensityInKgM3 = this.AgentDensityAt20cAnd1013BarInKgM3;
                double PercentAgentInDischarge = this.AgentDesignConcentrationPercent;
                double AirStandardDensityInKgM3 = Constants.AirDensityAt20cAnd1013BarInKgM3;
                double AgentAirMixtureDensityInitialConcentration =
                    AgentStandardDensityInKgM3 * (PercentAgentInDischarge / 100d) +
                    AirStandardDensityInKgM3 * ((100d - PercentAgentInDischarge) / 100d);
                return AgentAirMixtureDensityInitialConcentration;
            }
        }

        /// <summary>
        /// The same blend at the minimum final concentration.
        /// AgentAirMixtureFinalColumnPressureInPa uses it for continuous mixing, and
        /// AgentAirMixtureDensityInKgM3 exposes it.
        /// </summary>
        public double AgentAirMixtureDensityConcentration
        {
            /// (8) replace 100 with PercentAgentInDischarge
            get
            {
                // stp
                double AgentStandardDensityInKgM3 = this.AgentDensityAt20cAnd1013BarInKgM3;
                double PercentAgentInDischarge = this.MinimumCleanAgentFinalConcentrationPercent;
                double AirStandardDensityInKgM3 = Constants.AirDensityAt20cAnd1013BarInKgM3;
                double AgentAirMixtureDensityConcentration =
                    AgentStandardDensityInKgM3 * (PercentAgentInDischarge / 100d) +
                    AirStandardDensityInKgM3 * ((100d - PercentAgentInDischarge) / 100d);
                return AgentAirMixtureDensityConcentration;
            }
        }

        /// <summary>
        /// Multiplies g by the full protected height and the density gap; Math.Abs keeps the result
        /// positive for agents lighter than air too. With g 9.81, 3 m and a 1.664 mixture against
        /// 1.2 air: 9.81·3·0.464 ≈ 13.66 Pa. It is 0 when the mixture equals air, and
        /// LeakageCharacteristicK1InMeters3 then takes the log of 0.
        /// </summary>
        public double AgentAirMixtureInitialColumnPressureInPa
        {
            get
            {
                double GravitationalConstantInMetersPerSecondSquared = Constants.GravityInMSec2;
                double HeightOfProtectedSpaceInMeters = this.MaxProtectedHeightInMeters;
                double AgentAirMixtureDensityInitialConcentration = this.AgentAirMixtureDensityInitialConcentration;
                double AirStandardDensityInKgM3 = Constants.AirDensityAt20cAnd1013BarInKgM3;

                double AgentAirMixtureInitialColumnPressureInPa =
                    GravitationalConstantInMetersPerSecondSquared *
                    HeightOfProtectedSpaceInMeters *
                    Math.Abs(AgentAirMixtureDensityInitialConcentration - AirStandardDensityInKgM3 /* (7c) */);
                return AgentAirMixtureInitialColumnPressureInPa;
            }
        }

        public double EquivalentSharpInterfaceHeightInMeters
        {
            /// (5a) & (5b)
            get
            {
                double AirStandardDensityInKgM3 = Constants.AirDensityAt20cAnd1013BarInKgM3;
                double AgentDensityInKgM3 = this.AgentDensityAt20cAnd1013BarInKgM3;
                double EquivalentSharpInterfaceHeightInMeters;
                double MaxProtectedHeightInMeters = this.MaxProtectedHeightInMeters;
                double AgentDesignConcentrationPercent = this.AgentDesignConcentrationPercent;
                double MinimumCleanAgentFinalConcentrationInPercentageMeetingRequiredHoldTime =
                    this.MinimumCleanAgentFinalConcentrationPercent;
                
                        // (6)
                if (!this.IsContinuousMix & MinimumCleanAgentFinalConcentrationInPercentageMeetingRequiredHoldTime < 0.5 * AgentDesignConcentrationPercent)
                {
                    // When mixing is not continuous and the final concentration has fallen below
                    // half the design concentration, the interface height is the full protected
                    // height.
                    EquivalentSharpInterfaceHeightInMeters =
                        MaxProtectedHeightInMeters;
                }
                else
                {
                    // 9.5.6.1a H = MH - (MH - minimum protected height) * (Cd /2Cf )
                    if (AirStandardDensityInKgM3 < AgentDensityInKgM3)
                        EquivalentSharpInterfaceHeightInMeters =
                            MaxProtectedHeightInMeters
                            - ( MaxProtectedHeightInMeters - this.MinimumProtectedHeightInMeters ) * 
                            (
                                // Cd
                                AgentDesignConcentrationPercent /
                                // 2Cf
                                (2 * MinimumCleanAgentFinalConcentrationInPercentageMeetingRequiredHoldTime)
                            );
                    // 9.5.6.1b H = MH * (Cd /2Cf)
                    else
                        EquivalentSharpInterfaceHeightInMeters =
                            MaxProtectedHeightInMeters *
                            (
                                AgentDesignConcentrationPercent /
                                (2 * MinimumCleanAgentFinalConcentrationInPercentageMeetingRequiredHoldTime)
                            );
                }
                // In the other case the ratio Cd / (2·Cf) sets the height. With MH 4 m, minimum
                // height 1 m, Cd 8 % and Cf 6 %, the ratio is 8/12 ≈ 0.667. A heavier agent then
                // gives 4 - 3·0.667 = 2 m, and a lighter one 4·0.667 ≈ 2.67 m. A Cf of 0 under
                // continuous mixing divides by zero and gives a non-finite height.
                return EquivalentSharpInterfaceHeightInMeters;
            }
        }

        public double AgentAirMixtureFinalColumnPressureInPa
        {
            /// (7a)
            /// IF - IsContinuousMix:
            ///     P2 = (i) * MH * |emix(f) - 1.205|
            /// OR - !IsContinuousMix:
            ///    (5a) IF 1.205 > AgentDensity:
            ///     P2 = (i) * Speq(s) * |emix,0 - 1.205| 
            ///    (5b) IF AgentDenisty >= 1.205:
            ///     P2 = (i) * (MH - speq(s)) * |emix,0 - 1.205|
            ///             
            get
            {
                double AgentAirMixtureFinalColumnPressureInPa;
                double GravitationalConstantInMetersPerSecondSquared = Constants.GravityInMSec2;
                double EquivalentSharpInterfaceHeightInMeters = this.EquivalentSharpInterfaceHeightInMeters;
                double HeightOfProtectedSpaceInMeters = this.MaxProtectedHeightInMeters;
                
                // max height
                double AgentAirMixtureDensityConcentration_Final_Percent = this.AgentAirMixtureDensityConcentration;
                // percent height
                double AgentAirMixtureDensityInitialConcentration = this.AgentAirMixtureDensityInitialConcentration;

                double AirStandardDensityInKgM3 = Constants.AirDensityAt20cAnd1013BarInKgM3;
                double AgentDensityAt20cAnd1013BarInKgM3 = this.AgentDensityAt20cAnd1013BarInKgM3;

                // 9.2.5.2.2, 4.2.2.2.1
                if (this.IsContinuousMix)
                {
                    // With continuous mixing, the final-concentration mixture fills the full
                    // height. Otherwise the initial mixture acts over a partial column: the
                    // interface height H for an agent lighter than air, and MH - H for a heavier
                    // one, with equal densities taking the heavier branch. Using the interface
                    // example, a heavier agent gives g·(4 - 2)·|ρmix,0 - ρa|.
                    AgentAirMixtureFinalColumnPressureInPa
                        = GravitationalConstantInMetersPerSecondSquared * HeightOfProtectedSpaceInMeters * Math.Abs(AgentAirMixtureDensityConcentration_Final_Percent - AirStandardDensityInKgM3);
                }
                else
                {
                    // 9.5.6.1b
                    if (AirStandardDensityInKgM3 > AgentDensityAt20cAnd1013BarInKgM3) // air density is greater than agent density
                        AgentAirMixtureFinalColumnPressureInPa
                            = GravitationalConstantInMetersPerSecondSquared * EquivalentSharpInterfaceHeightInMeters * Math.Abs(AgentAirMixtureDensityInitialConcentration - AirStandardDensityInKgM3); 
                    // 9.5.6.1a
                    else // agent density is greater than air density
                        AgentAirMixtureFinalColumnPressureInPa
                            = GravitationalConstantInMetersPerSecondSquared * (HeightOfProtectedSpaceInMeters - EquivalentSharpInterfaceHeightInMeters) * Math.Abs(AgentAirMixtureDensityInitialConcentration - AirStandardDensityInKgM3);
                }
                return AgentAirMixtureFinalColumnPressureInPa;
            }
        }


        public double LeakageCharacteristicN
        {
            get
            {
                // Plain arithmetic means of the five corrected readings; each term re-runs its
                // correction getter.
                double AverageCorrectedPressurizingFlow = ((this.PressurizingFlow1Corrected + this.PressurizingFlow2Corrected + this.PressurizingFlow3Corrected + this.PressurizingFlow4Corrected + this.PressurizingFlow5Corrected) / 5);
                double AverageCorrectedDepressurizingFlow = ((this.DepressurizingFlow1Corrected + this.DepressurizingFlow2Corrected + this.DepressurizingFlow3Corrected + this.DepressurizingFlow4Corrected + this.DepressurizingFlow5Corrected) / 5);

                // N is the base-2 log of the ratio of the averaged corrected flows. Averages of
                // 0.2 and 0.1 give ln 2 / ln 2 = 1, and equal averages give 0. A zero average
                // makes the logarithm infinite and a NaN average carries through.
                double LeakageCharacteristicN = (
                    Math.Log(AverageCorrectedPressurizingFlow) - Math.Log(AverageCorrectedDepressurizingFlow)) / Math.Log(2);

                // this is to help people not break over this single line
                double CorrelationCoefficientPressurization = this.CorrelationCoefficientPressurization;
                double CorrelationCoefficientDepressurization = this.CorrelationCoefficientDepressurization;

                return LeakageCharacteristicN;
            }
        }

        public double CorrelationCoefficientDepressurization
        {
            get
            {

                // Despite their names, these two arrays hold the depressurizing corrected flows
                // and the depressurization pressures.
                double[] PressurizingFlowsCorrected = new double[] {
                    (this.DepressurizingFlow1Corrected),
                    (this.DepressurizingFlow2Corrected),
                    (this.DepressurizingFlow3Corrected),
                    (this.DepressurizingFlow4Corrected),
                    (this.DepressurizingFlow5Corrected)
                };

                double[] PressurizingFlowsInPa = new double[] {
                    (this.DepressurizationPressure1),
                    (this.DepressurizationPressure2),
                    (this.DepressurizationPressure3),
                    (this.DepressurizationPressure4),
                    (this.DepressurizationPressure5)
                };

                double PressurizationPressureaverage = PressurizingFlowsInPa.Average();
                double PressurizingFlowsCorrectedaverage = PressurizingFlowsCorrected.Average();

                double r = 0;  //Will contain the correlation coefficient
                double SumUpFlowsDifference = 0;
                double SummationOfDifferenceSquaredPasc = 0;
                double PascSummationOfDifferenceSquaredFlow = 0;

                // Pearson correlation over the five pairs. The loop accumulates the cross-product
                // and the two sums of squared deviations from the means, and r is their ratio,
                // between -1 and 1. Deviations are taken as mean minus value, which flips both
                // signs; the flips cancel in the product.
                for (int i = 0; i < 5; i++)
                {
                    double PressureDifference = PressurizationPressureaverage - PressurizingFlowsInPa[i];
                    double PressurizingFlowsCorrectedDifference = PressurizingFlowsCorrectedaverage - PressurizingFlowsCorrected[i];
                    SumUpFlowsDifference += (PressureDifference * PressurizingFlowsCorrectedDifference);
                    SummationOfDifferenceSquaredPasc += Math.Pow(PressureDifference, 2);
                    PascSummationOfDifferenceSquaredFlow += Math.Pow(PressurizingFlowsCorrectedDifference, 2);
                }
                // If all five pressures or all five flows are equal, numerator and denominator are
                // both 0 and r is NaN. If the depressurization pressures are stored as negative
                // values while the corrected flows are magnitudes, a perfect fit gives r = -1.
                r = SumUpFlowsDifference / Math.Sqrt(SummationOfDifferenceSquaredPasc * PascSummationOfDifferenceSquaredFlow);
                return r;
            }
        }


        public double CorrelationCoefficientPressurization
        {
            get
            {

                // Same computation as CorrelationCoefficientDepressurization, on the pressurizing
                // pairs. Pressures of 10, 20, 30, 40 and 50 Pa with corrected flows rising in
                // proportion give r = 1.
                double[] PressurizingFlowsCorrected = new double[] {
                    (this.PressurizingFlow1Corrected),
                    (this.PressurizingFlow2Corrected),
                    (this.PressurizingFlow3Corrected),
                    (this.PressurizingFlow4Corrected),
                    (this.PressurizingFlow5Corrected)
                };

                double[] PressurizingFlowsInPa = new double[] {
                    (this.PressurizationPressure1),
                    (this.PressurizationPressure2),
                    (this.PressurizationPressure3),
                    (this.PressurizationPressure4),
                    (this.PressurizationPressure5)
                };

                double PressurizationPressureaverage = PressurizingFlowsInPa.Average();
                double PressurizingFlowsCorrectedaverage = PressurizingFlowsCorrected.Average();

                double r = 0;  //Will contain the correlation coefficient
                double SumUpFlowsDifference = 0;
                double SummationOfDifferenceSquaredPasc = 0;
                double PascSummationOfDifferenceSquaredFlow = 0;

                for (int i = 0; i < 5; i++)
                {
                    double PressureDifference = PressurizationPressureaverage - PressurizingFlowsInPa[i];
                    double PressurizingFlowsCorrectedDifference = PressurizingFlowsCorrectedaverage - PressurizingFlowsCorrected[i];
                    SumUpFlowsDifference += (PressureDifference * PressurizingFlowsCorrectedDifference);
                    SummationOfDifferenceSquaredPasc += Math.Pow(PressureDifference, 2);
                    PascSummationOfDifferenceSquaredFlow += Math.Pow(PressurizingFlowsCorrectedDifference, 2);
                }
                r = SumUpFlowsDifference / Math.Sqrt(SummationOfDifferenceSquaredPasc * PascSummationOfDifferenceSquaredFlow);
                return r;
            }
        }

        public double LeakageCharacteristicK1InMeters3
        {
            // (9a) of P. 24
            get
            {
                double AverageCorrectedPressurizingFlow = ((this.PressurizingFlow1Corrected + this.PressurizingFlow2Corrected + this.PressurizingFlow3Corrected + this.PressurizingFlow4Corrected + this.PressurizingFlow5Corrected) / 5);
                double AverageCorrectedDepressurizingFlow = ((this.DepressurizingFlow1Corrected + this.DepressurizingFlow2Corrected + this.DepressurizingFlow3Corrected + this.DepressurizingFlow4Corrected + this.DepressurizingFlow5Corrected) / 5);

                double AgentAirMixtureInitialColumnPressureInPa = this.AgentAirMixtureInitialColumnPressureInPa;

                // K1 is the coefficient of the power law Q = K1·P^N. The line passes through the
                // averaged pressurizing flow at the initial column pressure P0 and the averaged
                // depressurizing flow at P0 / 2, with N as in LeakageCharacteristicN. With
                // averages 0.2 and 0.1 and P0 of 10 Pa, N is 1 and K1 = 0.2 / 10 = 0.02.
                double LeakageCharacteristicK1InMeters3 = Math.Exp(
                    (
                        Math.Log(AverageCorrectedDepressurizingFlow) * Math.Log(AgentAirMixtureInitialColumnPressureInPa) - Math.Log(AverageCorrectedPressurizingFlow) * (Math.Log(AgentAirMixtureInitialColumnPressureInPa) - Math.Log(2))
                    ) /
                    Math.Log(2));
                return LeakageCharacteristicK1InMeters3;
            }
        }

        public double CorrelationConstantK2InKgnM3
        {
            get
            {
                double AirStandardDensityInKgM3 = Constants.AirDensityAt20cAnd1013BarInKgM3;
                double N = this.LeakageCharacteristicN;
                double K1InMeters3 = this.LeakageCharacteristicK1InMeters3;

                // Scales K1 by (ρa / 2)^N; with N of 0.5 and air at 1.2 kg/m3 the factor is
                // sqrt(0.6) ≈ 0.775.
                double CorrelationConstantK2InKgnM3 =
                    Math.Pow(AirStandardDensityInKgM3 / 2, N) * K1InMeters3;
                return CorrelationConstantK2InKgnM3;
            }
        }

        public double SimplifyingConstantK3InMetersPerSecond2
        {
            //  page 25 (10a or 10b or 10c)
            get
            {
                double GravitationalConstantInMeterssSquared = Constants.GravityInMSec2;
                double AgentAirMixtureDensityInitialConcentration = this.AgentAirMixtureDensityInitialConcentration;
                double AirStandardDensityInKgM3 = Constants.AirDensityAt20cAnd1013BarInKgM3;
                double AgentDensityInKgM3 = this.AgentDensityAt20cAnd1013BarInKgM3;
                double N = this.LeakageCharacteristicN;
                // The ratio below is F / (1 - F) for a heavier agent and (1 - F) / F otherwise.
                // With the fixed F of 0.5 both are 1, so the branch does not change K3. An F of 0
                // or 1 would make one branch infinite.
                double LeakFraction = this.LeakFraction;

                // (10a)
                double AirStandardDensityOverAgentDensity =
                (AirStandardDensityInKgM3 < AgentDensityInKgM3) ?
                    LeakFraction / (1 - LeakFraction) :
                // (10b)
                    (1 - LeakFraction) / LeakFraction; ;

                // K3 = 2g·|ρmix,0 - ρa| / (ρmix,0 + ρa·ratio^(1/N)). With ratio 1, a 1.664 mixture
                // and 1.2 air: 2·9.81·0.464 / 2.864 ≈ 3.18 m/s².
                double R3InMetersPerSecondSquared = 2 * GravitationalConstantInMeterssSquared * Math.Abs(AgentAirMixtureDensityInitialConcentration - AirStandardDensityInKgM3) / (AgentAirMixtureDensityInitialConcentration + AirStandardDensityInKgM3 * Math.Pow(AirStandardDensityOverAgentDensity, 1d / N));
                // (10c) is implemented in (1){}(2)
                return R3InMetersPerSecondSquared;

            }
        }

        public double SimplifyingConstantK4InPaMeter3Kg
        {
            // page 25 (11a) or (11b)
            get
            {
                double AirStandardDensityInKgM3 = Constants.AirDensityAt20cAnd1013BarInKgM3;
                double AgentDensityInKgM3 = this.AgentDensityAt20cAnd1013BarInKgM3;
                double AgentAirMixtureDensityInitialConcentration = this.AgentAirMixtureDensityInitialConcentration;
                double BiasPressureDuringDischargeConditionsInPa = this.BiasPressureDuringDischargeConditionsInPa;
                double N = this.LeakageCharacteristicN;
                double LeakFraction = this.LeakFraction;

                // (11a)
                double AirStandardDensityOverAgentDensity =
                (AirStandardDensityInKgM3 < AgentDensityInKgM3) ?
                    LeakFraction / (1 - LeakFraction) :
                // (11b)
                    (1 - LeakFraction) / LeakFraction; ;

                // K4 has the same denominator as K3, with twice the bias pressure on top, so it
                // takes the bias pressure's sign. A 3 Pa bias with the numbers above gives 6 /
                // 2.864 ≈ 2.09, and a zero bias gives 0.
                double R4InPa = 2 * BiasPressureDuringDischargeConditionsInPa / (AgentAirMixtureDensityInitialConcentration + AirStandardDensityInKgM3 * Math.Pow(AirStandardDensityOverAgentDensity, 1d / N));
                // (11c) is implemented in (1){}(2)
                return R4InPa;
            }
        }

        public override double HoldTimeInSeconds
        {
            // (1){}(2)

            get
            {
                double ProtectedZoneVolumeInM3 = this.ProtectedZoneVolumeInM3;
                double HeightOfProtectedSpaceInMeters = this.MaxProtectedHeightInMeters;
                double EquivalentSharpInterfaceHeightInMeters = this.EquivalentSharpInterfaceHeightInMeters;
                double LeakFraction = this.LeakFraction;
                double CorrelationConstantInKgnperM3 = (this.CorrelationConstantK2InKgnM3);
                double SimplifyingConstantInMetersPerSecondSquared = this.SimplifyingConstantK3InMetersPerSecond2;
                double SimplifyingConstantInPaMeter3Kg = this.SimplifyingConstantK4InPaMeter3Kg;
                double N = this.LeakageCharacteristicN;

                double GravitationalConstantInMeterssSquared = Constants.GravityInMSec2;
                double BiasPressureInPa = this.BiasPressureDuringDischargeConditionsInPa;
                double AgentDensityInKgM3 = this.AgentDensityAt20cAnd1013BarInKgM3;
                double AirStandardDensityInKgM3 = Constants.AirDensityAt20cAnd1013BarInKgM3;

                double AgentVaporDensityAt21C = AgentVaporDensityAt21CelciusInKgM3;

                double t = 0;

                // page 25 (1) we don't use Mix Percent because that's already mixed up in the way we grab the Density
                double AgentAirMixtureDensityInitialConcentrationAndFinal = DoorFanTest.GetAgentAirMixtureDensity(AgentDesignConcentrationPercent, AgentVaporDensityAt21C, false);
                double MinimumCleanAgent = DoorFanTest.GetAgentAirMixtureDensity(MinimumCleanAgentFinalConcentrationPercent, AgentVaporDensityAt21C, false);
                // This is both the step count of the continuous-mix sum and its divisor, so
                // changing it changes the step width and the averaging together.
                double NumberOfFunctionSweeps = 100; // 100 sweeps through
                // Without continuous mixing the hold time has a closed form: t = V / MH · ((K3·MH
                // + K4)^(1-N) - (K3·h + K4)^(1-N)) / ((1-N)·K2·F'·K3). For a heavier agent h is H
                // and F' is F; otherwise h is MH - H and F' is 1 - F. With V 100 m3, MH 4 m, H 2
                // m, K3 3.178, K4 2.095, N 0.5, K2 0.01 and F 0.5: (3.848 - 2.907) / 0.007945 · 25
                // ≈ 2961 s. An N of 1 gives 0 / 0.
                double t1, t2;

                if (!this.IsContinuousMix)
                {
                    // (6) carried into (1)
                    if (AirStandardDensityInKgM3 < AgentDensityInKgM3)
                    {
                        // (1)(a)
                        t1 = Math.Pow(SimplifyingConstantInMetersPerSecondSquared * HeightOfProtectedSpaceInMeters + SimplifyingConstantInPaMeter3Kg, (1 - (N))) -
                             Math.Pow(SimplifyingConstantInMetersPerSecondSquared * EquivalentSharpInterfaceHeightInMeters + SimplifyingConstantInPaMeter3Kg, (1 - (N)));
                        // (2)(a)  where t22 = speq(s) or EquivalentSharpInterfaceHeightInMeters
                        t2 = (1 - N) * CorrelationConstantInKgnperM3 * LeakFraction * SimplifyingConstantInMetersPerSecondSquared;
                        // (2a) / (1 a)
                        t = ProtectedZoneVolumeInM3 / HeightOfProtectedSpaceInMeters * (t1 / t2);
                    }
                    else // (6) carried into (1)
                    {
                        // (1)(b)  where t11 = HeightOfProtectedSpaceInMeters, t2 = EquivalentSharpInterfaceHeightInMeters
                        t1 = Math.Pow(SimplifyingConstantInMetersPerSecondSquared * HeightOfProtectedSpaceInMeters + SimplifyingConstantInPaMeter3Kg, (1 - N)) - Math.Pow(SimplifyingConstantInMetersPerSecondSquared * (HeightOfProtectedSpaceInMeters - EquivalentSharpInterfaceHeightInMeters) + SimplifyingConstantInPaMeter3Kg, (1 - N));
                        // (2)(b)  where t22 = (1-speq(s)) or (1-EquivalentSharpInterfaceHeightInMeters)
                        t2 = (1 - (N)) * CorrelationConstantInKgnperM3 * (1 - LeakFraction) * SimplifyingConstantInMetersPerSecondSquared;
                        // (2b) / (1 b)
                        t = ProtectedZoneVolumeInM3 / HeightOfProtectedSpaceInMeters * (t1 / t2);
                    }


                }
                else // continuous mix
                {
                    // ------------------------- As it is now, this is how we loop through the equation without using the integral
                    double MassDelta = (AgentAirMixtureDensityInitialConcentrationAndFinal - MinimumCleanAgent) / NumberOfFunctionSweeps;
                    // Continuous mixing is integrated numerically. t walks the mixture density
                    // down from the design value by one hundredth of the density drop per sweep.
                    // This is a left-endpoint sum of 100 points that never evaluates the
                    // minimum-concentration density itself.
                    double RollingTotal = 0;
                    // Overwrites the local copy only; 0.5 matches what the LeakFraction property
                    // returns.
                    LeakFraction = .5;

                    // we set this value for the logic after it so we can spit it out in out for loop
                    t = AgentAirMixtureDensityInitialConcentrationAndFinal;

                    for (int i = 0; i < NumberOfFunctionSweeps; i++)
                    {
                        if (AirStandardDensityInKgM3 < AgentDensityInKgM3)
                        {
                            // The integrand is ((2g·MH·Δρ^((N+1)/N) + 2·Pb·Δρ^(1/N)) / (ρ +
                            // ρa·ratio^(1/N)))^(-N), with Δρ = ρ - ρa here and ρa - ρ in the
                            // lighter branch. If the density crosses air density, Δρ turns
                            // negative and the fractional powers give NaN. At exactly air density
                            // t1 is 0 and the term is infinite.
                            t1 = (2 * GravitationalConstantInMeterssSquared * HeightOfProtectedSpaceInMeters * Math.Pow((t - AirStandardDensityInKgM3), ((N + 1) / N))) + (2 * BiasPressureInPa * Math.Pow((t - AirStandardDensityInKgM3), (1 / N)));
                            t2 = (t + (AirStandardDensityInKgM3 * Math.Pow((LeakFraction / (1 - LeakFraction)), (1 / N))));
                            t2 = Math.Pow(t1 / t2, -N);
                            RollingTotal += t2;
                        }
                        else
                        {
                            t1 = (2 * GravitationalConstantInMeterssSquared * HeightOfProtectedSpaceInMeters * Math.Pow((AirStandardDensityInKgM3 - t), ((N + 1) / N))) + (2 * BiasPressureInPa * Math.Pow((AirStandardDensityInKgM3 - t), (1 / N)));
                            t2 = (t + (AirStandardDensityInKgM3 * Math.Pow(((1 - LeakFraction) / LeakFraction), (1 / N))));
                            t2 = Math.Pow(t1 / t2, -N);
                            RollingTotal += t2;
                        }
                        t = t - MassDelta;
                    }

                    if (AirStandardDensityInKgM3 < AgentDensityInKgM3)
                    {
                        // The average of the sampled terms, times the density range applied below,
                        // approximates the integral. It is scaled by V / (F·K2), or by V / ((1 -
                        // F)·K2) for a lighter agent. Equal design and minimum densities make the
                        // range 0, so t is 0 when the terms are finite.
                        t = ProtectedZoneVolumeInM3 / (LeakFraction * CorrelationConstantInKgnperM3) * (RollingTotal / NumberOfFunctionSweeps);
                    }
                    else
                    {
                        t = ProtectedZoneVolumeInM3 / ((1 - LeakFraction) * CorrelationConstantInKgnperM3) * (RollingTotal / NumberOfFunctionSweeps);
                    }
                    t = t * Math.Abs(AgentAirMixtureDensityInitialConcentrationAndFinal - MinimumCleanAgent);
                    // ----------------------- End Prototype Loop
                }
                return t;
            }
        }

        public double EffectiveLeakageAreaInMeters2
        {
            //(12) Annex E (because Section 9.2.5.3 doesn't reference this anywhere else but in Figure C2)
            get
            {
                double EffectiveLeakageAreaInMeters2;
                // if measurements were taken in stp conditions (below is Figure C2)
                if (this._Is20cAnd1013bar)
                {

                    double LeakageCharacteristicK1 = this.LeakageCharacteristicK1InMeters3;
                    double ReferencePressureInPa = this.ReferencePressureForEquivalentLeakageAreaInPa;
                    double LeakageCharacteristicN = this.LeakageCharacteristicN;

                    // Only the 20 °C and 1013 bar case is computed from the fit: 0.7762·K1·10^(N -
                    // 0.5). With N of 0.5 the area is 0.7762·K1; with N of 0.65 it is 10^0.15 ≈
                    // 1.41 times that.
                    EffectiveLeakageAreaInMeters2 = 0.7762 * LeakageCharacteristicK1 * Math.Pow(ReferencePressureInPa , LeakageCharacteristicN - .5);
                }
                else
                {
                    EffectiveLeakageAreaInMeters2 = this.xxxxxxxxxxxxChangeMexxxxxxxxxxxxxxx;
                }
                return EffectiveLeakageAreaInMeters2;
            }
        }

        public override double EquivalentLeakageAreaInM2
        {
            get
            {
                double EffectiveLeakageAreaInMeters2 = this.EffectiveLeakageAreaInMeters2;
                // Dividing by 0.61 turns an effective area of 0.061 m² into an equivalent area of
                // 0.1 m².
                double EquivalentLeakageAreaInM2 = EffectiveLeakageAreaInMeters2 / .61;
                return EquivalentLeakageAreaInM2;
            }
        }

        public override double LeakFraction
        {
            // (13)(9.5.3.3)
            get
            {
                // Fixed at 0.5, which makes the leak-fraction ratio in K3, K4 and the
                // continuous-mix sum equal 1.
                double TheLimitingLeakFraction = .5;
                return TheLimitingLeakFraction;
            }
        }


        public double ReferencePressureForEquivalentLeakageAreaInPa
        {
            get { return 10; }
        }

        //-------------- IDoorFanTest Members Impemented (start)
        public override double AgentAirMixtureDensityInKgM3
        {
            get
            {
                // Exposes the final-concentration blend, not the initial one used for the column
                // pressures.
                return this.AgentAirMixtureDensityConcentration;
            }
        }

        public override double LowerLeakageAreaInMeters2
        {
            // 9.5.3.3.2-b  "A lower leakage area guess of 0m2" and thus this is our implementation
            get { return 0; }
        }

        public override double PreTestEstimateLeakageArea
        {
            //9.5.3.3.1-d  "An upper guess of leakage area" which we implement as 0
            get { return 0; }
        }
        //-------------- IDoorFanTest Members Impemented (finish)

        double TargetPressureStepSize
        {
            // Splits the range from the floor to the 50 Pa ceiling into four equal steps, so the
            // five targets run from floor to ceiling inclusive.
            get { return (this.TargetPressureCeiling - this.TargetPressureFloor) / 4; }
        }

        double TargetPressureCeiling
        {
            //Eq(10) since 20 < Q/101 < 140 (we assume Q/101=1,  Q=101m3/min) and 20 < P/50 < 500 then PressurizationTargetPressure will range between 30pa and 60pa
            get { return 50; }
        }

        double TargetPressureFloor
        {
            // 20% of 50 
            get
            {
                // The floor follows the magnitude of the fan-test bias pressure: above 3 Pa it is
                // 30, above 1 Pa up to 3 Pa it is ten times the bias, and at 1 Pa or less it is
                // 10, so the cases join at 1 and 3 Pa. A 2 Pa bias gives a floor of 20 and targets
                // of 20, 27.5, 35, 42.5 and 50. No bias gives 10, 20, 30, 40 and 50.
                if (Math.Abs(this.BiasPressureDuringFanTestConditionsInPa) > 3)
                    return 30;
                else if (Math.Abs(this.BiasPressureDuringFanTestConditionsInPa) > 1)
                    return Math.Abs(this.BiasPressureDuringFanTestConditionsInPa) * 10;
                else
                    return 10;
            }

        }

        /// <summary>
        /// Prefixes a minus sign to the matching pressurization string, so "27.5 pa" becomes "-27.5
        /// pa". The number is formatted with the current culture, so a comma decimal separator can
        /// appear.
        /// </summary>
        public override string DepressurizationTargetPressure1
        {
            // 20% of 50 
            get { return "-" + this.PressurizationTargetPressure1; }
        }

        public override string DepressurizationTargetPressure2
        {
            // (20% + 30%) of 50 ie: TargetPressureFloor + (StepSize * 1)
            get { return "-" + this.PressurizationTargetPressure2; }
        }

        public override string DepressurizationTargetPressure3
        {
            // (20% + 60%) of 50 ie: TargetPressureFloor + (StepSize + StepSize)
            get { return "-" + this.PressurizationTargetPressure3; }
        }

        public override string DepressurizationTargetPressure4
        {
            // (20% + 90%) of 50 ie: TargetPressureFloor + (StepSize * 3)
            get { return "-" + this.PressurizationTargetPressure4; }
        }

        public override string DepressurizationTargetPressure5
        {
            //Eq(10) since 20 < Q/101 < 140 (we assume Q/101=1,  Q=101m3/min) and 20 < P/50 < 500 then DepressurizatoinTargetPressure will range between -30pa and -60pa
            get { return "-" + this.PressurizationTargetPressure5; }
        }

        public override string PressurizationTargetPressure1
        {
            // 20% of 50 
            get { return this.TargetPressureFloor + " pa"; }
        }

        public override string PressurizationTargetPressure2
        {
            // (20% + 30%) of 50 ie: TargetPressureFloor + (StepSize * 1)
            get { return (this.TargetPressureFloor + (this.TargetPressureStepSize * 1)) + " pa"; }
        }

        public override string PressurizationTargetPressure3
        {
            // (20% + 60%) of 50 ie: TargetPressureFloor + (StepSize + StepSize)
            get { return (this.TargetPressureFloor + (this.TargetPressureStepSize * 2)) + " pa"; }
        }

        public override string PressurizationTargetPressure4
        {
            // (20% + 90%) of 50 ie: TargetPressureFloor + (StepSize * 3)
            get { return (this.TargetPressureFloor + (this.TargetPressureStepSize * 3)) + " pa"; }
        }

        public override string PressurizationTargetPressure5
        {
            //Eq(10) since 20 < Q/101 < 140 (we assume Q/101=1,  Q=101m3/min) and 20 < P/50 < 500 then PressurizationTargetPressure will range between 30pa and 60pa
            get { return this.TargetPressureCeiling + " pa"; }
        }

        /// <summary>
        /// Returns the fixed value 999999 for every H.
        /// </summary>
        public override double HoldTimeAtHeight(double H)
        {
            // may not be called for this test protocol
            return 999999;
        }

        /// <summary>
        /// Interface height at time t of a descending interface: HoldTimeInSeconds (1)(a) or
        /// (1)(b) solved for the interface height.
        /// </summary>
        public override double HeightAtTime(double t)
        {
            double HeightOfProtectedSpaceInMeters = this.MaxProtectedHeightInMeters;
            double SimplifyingConstantInMetersPerSecondSquared = this.SimplifyingConstantK3InMetersPerSecond2;
            double SimplifyingConstantInPaMeter3Kg = this.SimplifyingConstantK4InPaMeter3Kg;
            double N = this.LeakageCharacteristicN;
            bool IsAgentHeavierThanAir = Constants.AirDensityAt20cAnd1013BarInKgM3 < this.AgentDensityAt20cAnd1013BarInKgM3;
            // (2)(a) or (2)(b)
            double t2 = (1 - N) * this.CorrelationConstantK2InKgnM3 * (IsAgentHeavierThanAir ? this.LeakFraction : 1 - this.LeakFraction) * SimplifyingConstantInMetersPerSecondSquared;
            // t1 is how far the (1-N) power term has fallen after t seconds; this is the
            // closed-form hold-time equation from HoldTimeInSeconds solved for that term.
            double t1 = t * t2 * HeightOfProtectedSpaceInMeters / this.ProtectedZoneVolumeInM3;
            // At t = 0 the term is (K3·MH + K4)^(1-N) again, so HeightTerm is MH; a heavier agent
            // then returns MH and a lighter one 0. With the HoldTimeInSeconds example, t = 2961 s
            // brings HeightTerm to 2 m. Once t1 exceeds the first power term the base is negative,
            // and Math.Pow returns NaN unless 1/(1-N) is a whole number.
            double HeightTerm = (Math.Pow(Math.Pow(SimplifyingConstantInMetersPerSecondSquared * HeightOfProtectedSpaceInMeters + SimplifyingConstantInPaMeter3Kg, 1 - N) - t1, 1 / (1 - N)) - SimplifyingConstantInPaMeter3Kg) / SimplifyingConstantInMetersPerSecondSquared;
            // (1)(a) holds the interface height in the K3 term, (1)(b) the height above it.
            return IsAgentHeavierThanAir ? HeightTerm : HeightOfProtectedSpaceInMeters - HeightTerm;
        }

        /// <summary>
        /// All five Pafc flags return true here.
        /// </summary>
        public override bool Pafc1Enable
        {
            get { return true; }
        }

        public override bool Pafc2Enable
        {
            get { return true; }
        }

        public override bool Pafc3Enable
        {
            get { return true; }
        }

        public override bool Pafc4Enable
        {
            get { return true; }
        }

        public override bool Pafc5Enable
        {
            get { return true; }
        }

        /// <summary>
        /// The column pressure of the agent-air mixture at the start of the hold time.
        /// </summary>
        public override double ColumnPressureOfCleanAgentInPa
        {
            get { return this.AgentAirMixtureInitialColumnPressureInPa; }
        }

        public override double MaxAcceptableLeakageAreaInM3
        {
            get { return 0; }
        }

        public override string ShortName
        {
            get { return "ISO 14520 / EN 15004"; }
        }

        public override string NameOnPlacard
        {
            get { return "ISO 14520-1:2006 / EN 15004-1:2008, Annex E, Enclosure Integrity Procedure"; }
        }

        public override string PlacardEnd
        {
            get { return "To assure the sealing integrity of this room, NFPA 2001, 2004 edition, Section 4-4 requires an annual inspection and possible retesting of this room. Next inspection due one year from Test Date."; }
        }

        public override string LongName
        {
            get { return "ISO 14520-1:2006 / EN15004-1-2008 Section"; }
        }

        public override string PublisherName
        {
            get { return "ISO/EN"; }
        }

        public override string PublisherAbbreviation
        {
            get { return "ISO/EN"; }
        }

        public override string RetestPassage
        {
            get { return "ISO 14520-1:2006 / EN15004-1-2008 Section 9.2.4.1"; }
        }

        #endregion

    }
}
