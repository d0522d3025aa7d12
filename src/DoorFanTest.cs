/*
 * Models a door-fan enclosure test: it stores five pressurizing and five depressurizing readings,
 * bias pressures, temperatures, zone geometry and agent data, and derives temperature-corrected
 * flows and per-point leakage areas from them. Derived classes supply the hold time, leakage
 * results and the display names. GetMaximumAllowableLeakageArea picks a derived class from Name,
 * copies this instance's settings into a fresh instance, seeds its pressures, and raises its flows
 * step by step until the derived hold time falls inside a fixed window. Depressurizing pressures
 * always read as negative and pressurizing pressures as positive. The sign of each bias pressure
 * follows an air-direction flag. Most setters raise PropertyChanged so bound views refresh.
 */
using System;
using System.ComponentModel;

namespace NorraDex
{
    /// <summary>
    /// The base for each test standard; it holds raw inputs and shared formulas, and derived
    /// classes implement the abstract results below.
    /// </summary>
    [Serializable]
    public abstract class DoorFanTest : INotifyPropertyChanged
    {
        #region Fields

        /// <summary>
        /// Set through the property, which also resets the minimum final concentration to 85% of
        /// this value.
        /// </summary>
        private double _AgentDesignConcentrationPercent;
        private double _AgentVaporDensityAt21CelciusInKgM3;
        /// <summary>
        /// Stored with whatever sign was assigned; the property getters take the sign from the
        /// matching air-direction flag instead.
        /// </summary>
        private double _BiasPressureDuringDischargeConditionsInPa;
        private double _BiasPressureDuringFanTestConditionsInPa;

        /// <summary>
        /// The ring strings are only stored and announced through PropertyChanged; no calculation
        /// in this class reads them.
        /// </summary>
        private string _DepressurizationFlowRing1;
        private string _DepressurizationFlowRing2;
        private string _DepressurizationFlowRing3;
        private string _DepressurizationFlowRing4;
        private string _DepressurizationFlowRing5;
        private string _PressurizationFlowRing1;
        private string _PressurizationFlowRing2;
        private string _PressurizationFlowRing3;
        private string _PressurizationFlowRing4;
        private string _PressurizationFlowRing5;
        /// <summary>
        /// Raw depressurizing pressures; their getters return the negated magnitude, so 10 and -10
        /// both read as -10.
        /// </summary>
        private double _DepressurizationPressure1;
        private double _DepressurizationPressure2;
        private double _DepressurizationPressure3;
        private double _DepressurizationPressure4;
        private double _DepressurizationPressure5;
        private double _DepressurizationFlow1;
        private double _DepressurizationFlow2;
        private double _DepressurizationFlow3;
        private double _DepressurizationFlow4;
        private double _DepressurizationFlow5;
        /// <summary>
        /// Raw pressurizing pressures; their getters return the magnitude, so -50 and 50 both read
        /// as 50.
        /// </summary>
        private double _PressurizationPressure1;
        private double _PressurizationPressure2;
        private double _PressurizationPressure3;
        private double _PressurizationPressure4;
        private double _PressurizationPressure5;
        private double _PressurizationFlow1;
        private double _PressurizationFlow2;
        private double _PressurizationFlow3;
        private double _PressurizationFlow4;
        private double _PressurizationFlow5;
        private bool _IsBCLA;
        /// <summary>
        /// Backs both IsContinuousMix and its inverse IsDescendingInterface, so the two cannot
        /// disagree.
        /// </summary>
        private bool _IsContinuousMix;
        /// <summary>
        /// One field per condition backs both the In and Out direction properties; In is read as
        /// the negation of Out.
        /// </summary>
        private bool _IsAirDirectionOutDischargeConditions;
        private bool _IsAirDirectionOutTestConditions;
        private double _MaxProtectedHeightInMeters;
        private double _MinimumProtectedHeightInMeters;
        private double _ProtectedZoneVolumeInM3;
        private double _MinimumCleanAgentFinalConcentrationPercent;
        /// <summary>
        /// The two temperatures feed GetCorrectedFlow, with their roles swapped between
        /// pressurizing and depressurizing points.
        /// </summary>
        private double _TemperatureInsideZoneInCelcius;
        private double _TemperatureOutsideZoneInCelcius;
        /// <summary>
        /// Agent amount used by InstalledConcentrationPercent, read as a volume or as grams
        /// depending on the agent's unit category.
        /// </summary>
        private double _InstalledConcentrationAmount;
        private bool _UseInstalledConcentration;

        #endregion

        #region Abstract Methods

        /// <summary>
        /// Implemented by each derived standard; this class never calls these two methods itself.
        /// </summary>
        public abstract double HeightAtTime(double t);
        public abstract double HoldTimeAtHeight(double H);
        
        /// <summary>
        /// Density of the agent-air mixture, in kg/m3
        /// </summary>
        public abstract double AgentAirMixtureDensityInKgM3 { get; }

        /// <summary>
        /// Column pressure of the clean agent, in pascals
        /// </summary>
        public abstract double ColumnPressureOfCleanAgentInPa { get; }

        /// <summary>
        /// Aka NFPA Leakage Area
        /// </summary>
        public abstract double MaxAcceptableLeakageAreaInM3 { get; }

        /// <summary>
        /// Aka the EQLA
        /// </summary>
        public abstract double EquivalentLeakageAreaInM2 { get; }

        /// <summary>
        /// Aka THOLD
        /// </summary>
        public abstract double HoldTimeInSeconds { get; }

        /// <summary>
        /// The Leak Fraction (LF)
        /// </summary>
        public abstract double LeakFraction { get; }

        /// <summary>
        /// The Lower Leakage Area (LLA)
        /// </summary>
        public abstract double LowerLeakageAreaInMeters2 { get; }

        /// <summary>
        /// Display texts for the derived standard; each subclass returns its own strings.
        /// </summary>
        public abstract string ShortName { get; }
        public abstract string NameOnPlacard { get; }
        public abstract string PlacardEnd { get; }
        public abstract string LongName { get; }

        public abstract string PublisherName { get; }
        public abstract string PublisherAbbreviation { get; }
        public abstract string RetestPassage { get; }

        #endregion

        #region Virtual Properties

        /// <summary>
        /// Per-point enable flags that default to off; a derived standard overrides the points it
        /// uses.
        /// </summary>
        public virtual bool Pafc1Enable
        {
            get { return false; }
        }

        public virtual bool Pafc2Enable
        {
            get { return false; }
        }

        public virtual bool Pafc3Enable
        {
            get { return false; }
        }

        public virtual bool Pafc4Enable
        {
            get { return false; }
        }

        public virtual bool Pafc5Enable
        {
            get { return false; }
        }

        /// <summary>
        /// Defaults to enabled, unlike the per-point flags above.
        /// </summary>
        public virtual bool CannotReach50PACheckBoxEnable
        {
            get { return true; }
        }

        /// <summary>
        /// Target pressure texts default to "N/A" until a derived standard overrides them.
        /// </summary>
        public virtual string PressurizationTargetPressure1
        {
            get { return "N/A"; }
        }

        public virtual string PressurizationTargetPressure2
        {
            get { return "N/A"; }
        }

        public virtual string PressurizationTargetPressure3
        {
            get { return "N/A"; }
        }

        public virtual string PressurizationTargetPressure4
        {
            get { return "N/A"; }
        }

        public virtual string PressurizationTargetPressure5
        {
            get { return "N/A"; }
        }

        public virtual string DepressurizationTargetPressure1
        {
            get { return "N/A"; }
        }

        public virtual string DepressurizationTargetPressure2
        {
            get { return "N/A"; }
        }

        public virtual string DepressurizationTargetPressure3
        {
            get { return "N/A"; }
        }

        public virtual string DepressurizationTargetPressure4
        {
            get { return "N/A"; }
        }

        public virtual string DepressurizationTargetPressure5
        {
            get { return "N/A"; }
        }

        /// <summary>
        /// Gets the max leakage area, using pre-test estimation values if requested
        /// </summary>
        public double GetMaximumAllowableLeakageArea(bool estimate)
        {
            // Holds the scratch instance; the search below changes only its values, never this
            // object's readings.
            var testMethod = default(DoorFanTest);
            // Name must be non-null: the switch would fall to the default case, but the ToUpper
            // calls further down would throw.
            string name = this.Name;
            // The match is exact and case-sensitive, so any other spelling falls to the default
            // and builds an Nfpa2004.
            switch (name)
            {
                case "Nfpa2004":
                    testMethod = new Nfpa2004();
                    break;
                case "Nfpa2012":
                    testMethod = new Nfpa2012();
                    break;
                case "NEN15004":
                    testMethod = new NEN15004();
                    break;
                default:
                    testMethod = new Nfpa2004();
                    break;
            }

            testMethod.AgentDesignConcentrationPercent = this.AgentDesignConcentrationPercent;
            // An estimate zeroes both bias pressures. Zero takes the setter's "In" branch, and the
            // getter then yields a zero that GetDataPointLeakageArea treats as no bias.
            if (!estimate)
            {
                testMethod.BiasPressureDuringDischargeConditionsInPa = this.BiasPressureDuringDischargeConditionsInPa;
                testMethod.BiasPressureDuringFanTestConditionsInPa = this.BiasPressureDuringFanTestConditionsInPa;
            }
            else
            {
                testMethod.BiasPressureDuringDischargeConditionsInPa = 0;
                testMethod.BiasPressureDuringFanTestConditionsInPa = 0;
            }

            testMethod.FireSupressionAgent = this.FireSupressionAgent;
            testMethod.IsBCLA = this.IsBCLA;
            testMethod.IsContinuousMix = this.IsContinuousMix;
            testMethod.IsDescendingInterface = this.IsDescendingInterface;
            testMethod.UseInstalledConcentration = this.UseInstalledConcentration;
            testMethod.MaxProtectedHeightInMeters = this.MaxProtectedHeightInMeters;
            testMethod.MinimumCleanAgentFinalConcentrationPercent = this.MinimumCleanAgentFinalConcentrationPercent;
            testMethod.MinimumProtectedHeightInMeters = this.MinimumProtectedHeightInMeters;
            testMethod.InstalledConcentrationAmount = this.InstalledConcentrationAmount;
            testMethod.ProtectedZoneVolumeInM3 = this.ProtectedZoneVolumeInM3;
            if (!estimate)
            {
                // Real readings use the measured temperatures, so the corrected flows differ from
                // the raw flows.
                testMethod.TemperatureInsideZoneInCelcius = this.TemperatureInsideZoneInCelcius;
                testMethod.TemperatureOutsideZoneInCelcius = this.TemperatureOutsideZoneInCelcius;
            }
            else
            {
                // An estimate uses 20 °C on both sides, so GetCorrectedFlow's ratio is
                // sqrt(293/293) = 1 and each corrected flow equals the raw flow.
                testMethod.TemperatureInsideZoneInCelcius = 20;
                testMethod.TemperatureOutsideZoneInCelcius = 20;
            }

            // Name is copied so the scratch instance reports the same standard as this one.
            testMethod.Name = this.Name;
            if (!estimate)
            {
                testMethod.IsAirDirectionInDischargeConditions = this.IsAirDirectionInDischargeConditions;
                testMethod.IsAirDirectionInFanTestConditions = this.IsAirDirectionInFanTestConditions;
                testMethod.IsAirDirectionOutDischargeConditions = this.IsAirDirectionOutDischargeConditions;
                testMethod.IsAirDirectionOutFanTestConditions = this.IsAirDirectionOutFanTestConditions;
            }

            //seed values
            if (name.ToUpper() == "NFPA2004")
                testMethod.DepressurizationPressure1 = (this as Nfpa2004).LowEndTargetPressureDepressurizing;
            else
                testMethod.DepressurizationPressure1 = 10;

            // Only NFPA2012 seeds point 2 at 50; every standard seeds points 3 to 5 at 30, 40 and
            // 50.
            if (name.ToUpper() == "NFPA2012")
            {
                testMethod.DepressurizationPressure2 = 50;
                testMethod.DepressurizationPressure3 = 30;
                testMethod.DepressurizationPressure4 = 40;
                testMethod.DepressurizationPressure5 = 50;
            }
            else
            {
                testMethod.DepressurizationPressure2 = 20;
                testMethod.DepressurizationPressure3 = 30;
                testMethod.DepressurizationPressure4 = 40;
                testMethod.DepressurizationPressure5 = 50;    
            }
               

            // Tries up to 1,000,000 steps. Point k's flow is i times k × 0.0001, so point 5 always
            // carries five times point 1's flow. If no step lands in the window, the values from i
            // = 999999 remain, for example 99.9999 on point 1.
            for (int i = 0; i < 1000000; i++)
            {
                testMethod.DepressurizationFlow1 = i * .0001;
                testMethod.DepressurizationFlow2 = i * .0002;
                testMethod.DepressurizationFlow3 = i * .0003;
                testMethod.DepressurizationFlow4 = i * .0004;
                testMethod.DepressurizationFlow5 = i * .0005;

                // Copies the negative depressurizing readings; the pressurizing getter returns
                // their magnitude, so both sides see the same absolute pressures.
                testMethod.PressurizationPressure1 = testMethod.DepressurizationPressure1;
                testMethod.PressurizationPressure2 = testMethod.DepressurizationPressure2;
                testMethod.PressurizationPressure3 = testMethod.DepressurizationPressure3;
                testMethod.PressurizationPressure4 = testMethod.DepressurizationPressure4;
                testMethod.PressurizationPressure5 = testMethod.DepressurizationPressure5;

                testMethod.PressurizationFlow1 = testMethod.DepressurizationFlow1;
                testMethod.PressurizationFlow2 = testMethod.DepressurizationFlow2;
                testMethod.PressurizationFlow3 = testMethod.DepressurizationFlow3;
                testMethod.PressurizationFlow4 = testMethod.DepressurizationFlow4;
                testMethod.PressurizationFlow5 = testMethod.DepressurizationFlow5;

                // The single & evaluates both comparisons, so the derived HoldTimeInSeconds getter
                // runs twice per step. The loop stops at the first step strictly between 555 and
                // 605.
                if (testMethod.HoldTimeInSeconds > 555 & testMethod.HoldTimeInSeconds < 605)
                { break; }
            }

            // Only point 1's depressurizing leakage area is returned, computed from the flows left
            // after the search.
            double computedLeakage = testMethod.DepressurizationLeakageArea1;

            // In estimate mode, an area exactly equal to this literal returns 0; every other value
            // is returned unchanged.
            if(estimate & computedLeakage==(4.019214713524949))
                return 0;
            else
                return computedLeakage;
        }
        #endregion

        #region Methods
        /// <summary>
        /// This function computes the density of the agent-air mixture
        /// C is the desired percentage (0-100) of agent gas in the air
        /// Vd is the density of the agent vapor at 21C
        /// Is21 selects an air density of 1.202, otherwise 1.205 is used
        /// </summary>
        public static double GetAgentAirMixtureDensity(double C, double Vd, bool Is21 = true)
        {
            // Is21 selects which of the two air-density constants fills the non-agent share of the
            // mix.
            double d;
            if (Is21)
                d = Constants.AirDensityAt21CelciusInKgM3;
            else
                d = Constants.AirDensityAt20cAnd1013BarInKgM3;

            // This is a weighted average by volume share. For example, C = 10 and Vd = 6.0 give
            // 0.6 + 0.9 × d.
            var value = (Vd * (C / 100.0)) + ((d) * ((100.0 - C) / 100.0));

            return value;
        }

        /// <summary>
        /// Scales the flow by sqrt((TL + 273) / (TF + 273)). For example, Qu = 1, TL = 30 and TF =
        /// 20 give sqrt(303/293) ≈ 1.0169. A TF of -273 divides by zero.
        /// </summary>
        private static double GetCorrectedFlow(double Qu, double TL, double TF)
        {
            return Qu * (Math.Pow((((TL + 273.0) / (TF + 273.0))), 0.5));
        }
        #region Flows

        /// <summary>
        /// Pressurizing points use the inside temperature as TL and the outside temperature as TF.
        /// </summary>
        public virtual double PressurizingFlow1Corrected
        {
            get
            {
                double Qu = this.PressurizationFlow1;
                double TL = this.TemperatureInsideZoneInCelcius;
                double TF = this.TemperatureOutsideZoneInCelcius;

                return GetCorrectedFlow(Qu, TL, TF);
            }
        }

        /// <summary>
        /// Depressurizing points swap the roles, so outside is TL and inside is TF.
        /// </summary>
        public virtual double DepressurizingFlow1Corrected
        {
            get
            {
                double Qu = this.DepressurizationFlow1;
                double TL = TemperatureOutsideZoneInCelcius;
                double TF = TemperatureInsideZoneInCelcius;

                return GetCorrectedFlow(Qu, TL, TF);
            }
        }

        public virtual double PressurizingFlow2Corrected
        {
            get
            {
                double Qu = this.PressurizationFlow2;
                double TL = this.TemperatureInsideZoneInCelcius;
                double TF = this.TemperatureOutsideZoneInCelcius;

                return GetCorrectedFlow(Qu, TL, TF);
            }
        }

        public virtual double DepressurizingFlow2Corrected
        {
            get
            {
                double Qu = this.DepressurizationFlow2;
                double TL = TemperatureOutsideZoneInCelcius;
                double TF = TemperatureInsideZoneInCelcius;

                return GetCorrectedFlow(Qu, TL, TF);
            }
        }

        public virtual double PressurizingFlow3Corrected
        {
            get
            {
                double Qu = this.PressurizationFlow3;
                double TL = this.TemperatureInsideZoneInCelcius;
                double TF = this.TemperatureOutsideZoneInCelcius;

                return GetCorrectedFlow(Qu, TL, TF);
            }
        }

        public virtual double DepressurizingFlow3Corrected
        {
            get
            {
                double Qu = this.DepressurizationFlow3;
                double TL = TemperatureOutsideZoneInCelcius;
                double TF = TemperatureInsideZoneInCelcius;

                return GetCorrectedFlow(Qu, TL, TF);
            }
        }

        public virtual double PressurizingFlow4Corrected
        {
            get
            {
                double Qu = this.PressurizationFlow4;
                double TL = this.TemperatureInsideZoneInCelcius;
                double TF = this.TemperatureOutsideZoneInCelcius;

                return GetCorrectedFlow(Qu, TL, TF);
            }
        }

        public virtual double DepressurizingFlow4Corrected
        {
            get
            {
                double Qu = this.DepressurizationFlow4;
                double TL = TemperatureOutsideZoneInCelcius;
                double TF = TemperatureInsideZoneInCelcius;

                return GetCorrectedFlow(Qu, TL, TF);
            }
        }

        public virtual double PressurizingFlow5Corrected
        {
            get
            {
                double Qu = this.PressurizationFlow5;
                double TL = this.TemperatureInsideZoneInCelcius;
                double TF = this.TemperatureOutsideZoneInCelcius;

                return GetCorrectedFlow(Qu, TL, TF);
            }
        }

        public virtual double DepressurizingFlow5Corrected
        {
            get
            {
                double Qu = this.DepressurizationFlow5;
                double TL = TemperatureOutsideZoneInCelcius;
                double TF = TemperatureInsideZoneInCelcius;

                return GetCorrectedFlow(Qu, TL, TF);
            }
        }
        #endregion

        #region Leakage Area Methods

        /*
             * Pm - test pressure (Pa)
             * Pst - bias pressure (Pa)
             * Qc - corrected Fan Flow
             * */
        public static double GetDataPointLeakageArea(double Pm, double Pst, double Qc)
        {
            // Pm / sqrt(|Pm|) equals sign(Pm) × sqrt(|Pm|). Pm = -25 and Qc = 0.2 give 1.271 × 0.2
            // / -5 = -0.0508, which the final Abs turns into 0.0508. With Pst = 4, the denominator
            // is |-5 - 2| = 7, so the result is 0.0363.
            double enclosureLeakage = 0;
            if (Pst == 0)
                enclosureLeakage = 1.271 * Qc / ((Pm / Math.Sqrt(Math.Abs(Pm))));
            else
                enclosureLeakage = 1.271 * Qc / (Math.Abs(Pm / Math.Sqrt(Math.Abs(Pm)) - Pst / Math.Sqrt(Math.Abs(Pst))));

            // A Pm of 0 makes 0/0, so the area comes back as 0. If Pm equals a non-zero Pst, the
            // denominator is zero and a positive Qc yields infinity rather than NaN.
            if (Double.IsNaN(enclosureLeakage))
                return 0.0;
            else
                return Math.Abs(enclosureLeakage);
        }
        #endregion

        #region Leakage Area
        /// <summary>
        /// K101
        /// EA101
        /// </summary>
        public virtual double PressurizationLeakageArea1
        {
            get
            {
                double Pm = this.PressurizationPressure1;
                double Pst = BiasPressureDuringFanTestConditionsInPa;
                double Qc = this.PressurizingFlow1Corrected;

                return GetDataPointLeakageArea(Pm, Pst, Qc);
            }
        }

        public virtual double DepressurizationLeakageArea1
        {
            get
            {
                // The getter makes Pm negative, so the signs Pm and Pst carry decide the magnitude
                // of the denominator.
                double Pm = DepressurizationPressure1;
                double Pst = BiasPressureDuringFanTestConditionsInPa;
                double Qc = this.DepressurizingFlow1Corrected;

                return GetDataPointLeakageArea(Pm, Pst, Qc);
            }
        }

        /// <summary>
        /// K501
        /// EA501
        /// </summary>
        public virtual double PressurizationLeakageArea2
        {
            get
            {
                double Pm = this.PressurizationPressure2;
                double Pst = BiasPressureDuringFanTestConditionsInPa;
                double Qc = this.PressurizingFlow2Corrected;

                return GetDataPointLeakageArea(Pm, Pst, Qc);
            }
        }

        public virtual double DepressurizationLeakageArea2
        {
            get
            {
                double Pm = this.DepressurizationPressure2;
                double Pst = BiasPressureDuringFanTestConditionsInPa;
                double Qc = this.DepressurizingFlow2Corrected;

                return GetDataPointLeakageArea(Pm, Pst, Qc);
            }
        }

        /// <summary>
        /// K102
        /// EA102
        /// </summary>
        public virtual double PressurizationLeakageArea3
        {
            get
            {
                double Pm = this.PressurizationPressure3;
                double Pst = BiasPressureDuringFanTestConditionsInPa;
                double Qc = this.PressurizingFlow3Corrected;

                return GetDataPointLeakageArea(Pm, Pst, Qc);
            }
        }

        public virtual double DepressurizationLeakageArea3
        {
            get
            {
                double Pm = this.DepressurizationPressure3;
                double Pst = BiasPressureDuringFanTestConditionsInPa;
                double Qc = this.DepressurizingFlow3Corrected;

                return GetDataPointLeakageArea(Pm, Pst, Qc);
            }
        }

        /// <summary>
        /// K502
        /// EA502
        /// </summary>
        public virtual double PressurizationLeakageArea4
        {
            get
            {
                double Pm = this.PressurizationPressure4;
                double Pst = BiasPressureDuringFanTestConditionsInPa;
                double Qc = this.PressurizingFlow4Corrected;

                return GetDataPointLeakageArea(Pm, Pst, Qc);
            }
        }

        public virtual double DepressurizationLeakageArea4
        {
            get
            {
                double Pm = this.DepressurizationPressure4;
                double Pst = BiasPressureDuringFanTestConditionsInPa;
                double Qc = this.DepressurizingFlow4Corrected;

                return GetDataPointLeakageArea(Pm, Pst, Qc);
            }
        }

        /// <summary>
        /// K103
        /// EA103
        /// </summary>
        public virtual double PressurizationLeakageArea5
        {
            get
            {
                double Pm = this.PressurizationPressure5;
                double Pst = BiasPressureDuringFanTestConditionsInPa;
                double Qc = this.PressurizingFlow5Corrected;

                return GetDataPointLeakageArea(Pm, Pst, Qc);
            }
        }

        public virtual double DepressurizationLeakageArea5
        {
            get
            {
                double Pm = this.DepressurizationPressure5;
                double Pst = BiasPressureDuringFanTestConditionsInPa;
                double Qc = this.DepressurizingFlow5Corrected;

                return Math.Abs(GetDataPointLeakageArea(Pm, Pst, Qc));
            }
        }

        #endregion

        #region LeakageArea/HoldTime

        /// <summary>
        /// Aka the K101
        /// </summary>
        public virtual double PreTestEstimateLeakageArea
        {
            get
            {
                // Each read builds a new scratch instance and reruns the search loop, so it is
                // costly to read often.
                return GetMaximumAllowableLeakageArea(true);
            }
        }

        public virtual double MaximumAllowableLeakageArea
        {
            get
            {
                // Uses the measured bias pressures, temperatures and directions rather than the
                // estimate defaults.
                return GetMaximumAllowableLeakageArea(false);
            }
        }

        #endregion

        #endregion

        #region Properties

        /// <summary>
        /// Changing a ring only raises its own PropertyChanged event; no derived value depends on
        /// it here.
        /// </summary>
        public string DepressurizationFlowRing1
        {
            get
            {
                return _DepressurizationFlowRing1;
            }
            set
            {
                _DepressurizationFlowRing1 = value;
                OnPropertyChanged("DepressurizationFlowRing1");
            }
        }

        public string DepressurizationFlowRing2
        {
            get
            {
                return _DepressurizationFlowRing2;
            }
            set
            {
                _DepressurizationFlowRing2 = value;
                OnPropertyChanged("DepressurizationFlowRing2");
            }
        }

        public string DepressurizationFlowRing3
        {
            get
            {
                return _DepressurizationFlowRing3;
            }
            set
            {
                _DepressurizationFlowRing3 = value;
                OnPropertyChanged("DepressurizationFlowRing3");
            }
        }

        public string DepressurizationFlowRing4
        {
            get
            {
                return _DepressurizationFlowRing4;
            }
            set
            {
                _DepressurizationFlowRing4 = value;
                OnPropertyChanged("DepressurizationFlowRing4");
            }
        }

        public string DepressurizationFlowRing5
        {
            get
            {
                return _DepressurizationFlowRing5;
            }
            set
            {
                _DepressurizationFlowRing5 = value;
                OnPropertyChanged("DepressurizationFlowRing5");
            }
        }

        public string PressurizationFlowRing1
        {
            get
            {
                return _PressurizationFlowRing1;
            }
            set
            {
                _PressurizationFlowRing1 = value;
                OnPropertyChanged("PressurizationFlowRing1");
            }
        }

        public string PressurizationFlowRing2
        {
            get
            {
                return _PressurizationFlowRing2;
            }
            set
            {
                _PressurizationFlowRing2 = value;
                OnPropertyChanged("PressurizationFlowRing2");
            }
        }

        public string PressurizationFlowRing3
        {
            get
            {
                return _PressurizationFlowRing3;
            }
            set
            {
                _PressurizationFlowRing3 = value;
                OnPropertyChanged("PressurizationFlowRing3");
            }
        }

        public string PressurizationFlowRing4
        {
            get
            {
                return _PressurizationFlowRing4;
            }
            set
            {
                _PressurizationFlowRing4 = value;
                OnPropertyChanged("PressurizationFlowRing4");
            }
        }

        public string PressurizationFlowRing5
        {
            get
            {
                return _PressurizationFlowRing5;
            }
            set
            {
                _PressurizationFlowRing5 = value;
                OnPropertyChanged("PressurizationFlowRing5");
            }
        }


        public double DepressurizationPressure1
        {
            get
            {
                // The result is never positive, whatever sign was stored.
                return Math.Abs(_DepressurizationPressure1) * -1.0;
            }
            set
            {
                _DepressurizationPressure1 = value;
                OnPropertyChanged("DepressurizationPressure1");
                // Only point 1 also announces its leakage area; points 2 to 5 raise only the
                // pressure event.
                OnPropertyChanged("DepressurizationLeakageArea1");
            }
        }

        public double DepressurizationPressure2
        {
            get
            {
                return Math.Abs(_DepressurizationPressure2) * -1.0;
            }
            set
            {
                _DepressurizationPressure2 = value;
                OnPropertyChanged("DepressurizationPressure2");
            }
        }

        public double DepressurizationPressure3
        {
            get
            {
                return Math.Abs(_DepressurizationPressure3) * -1.0;
            }
            set
            {
                _DepressurizationPressure3 = value;
                OnPropertyChanged("DepressurizationPressure3");
            }
        }

        public double DepressurizationPressure4
        {
            get
            {
                return Math.Abs(_DepressurizationPressure4) * -1.0;
            }
            set
            {
                _DepressurizationPressure4 = value;
                OnPropertyChanged("DepressurizationPressure4");
            }
        }

        public double DepressurizationPressure5
        {
            get
            {
                return Math.Abs(_DepressurizationPressure5) * -1.0;
            }
            set
            {
                _DepressurizationPressure5 = value;
                OnPropertyChanged("DepressurizationPressure5");
            }
        }

        public double DepressurizationFlow1
        {
            get
            {
                return _DepressurizationFlow1;
            }
            set
            {
                _DepressurizationFlow1 = value;
                OnPropertyChanged("DepressurizationFlow1");
            }
        }

        public double DepressurizationFlow2
        {
            get
            {
                return _DepressurizationFlow2;
            }
            set
            {
                _DepressurizationFlow2 = value;
                OnPropertyChanged("DepressurizationFlow2");
            }
        }

        public double DepressurizationFlow3
        {
            get
            {
                return _DepressurizationFlow3;
            }
            set
            {
                _DepressurizationFlow3 = value;
                OnPropertyChanged("DepressurizationFlow3");
            }
        }

        public double DepressurizationFlow4
        {
            get
            {
                return _DepressurizationFlow4;
            }
            set
            {
                _DepressurizationFlow4 = value;
                OnPropertyChanged("DepressurizationFlow4");
            }
        }

        public double DepressurizationFlow5
        {
            get
            {
                return _DepressurizationFlow5;
            }
            set
            {
                _DepressurizationFlow5 = value;
                OnPropertyChanged("DepressurizationFlow5");
            }
        }

        public double PressurizationPressure1
        {
            get
            {
                // Both signs read as positive, which is what the search loop relies on when it
                // copies the negative depressurizing values.
                return Math.Abs(_PressurizationPressure1);
            }
            set
            {
                _PressurizationPressure1 = value;
                OnPropertyChanged("PressurizationPressure1");
            }
        }

        public double PressurizationPressure2
        {
            get
            {
                return Math.Abs(_PressurizationPressure2);
            }
            set
            {
                _PressurizationPressure2 = value;
                OnPropertyChanged("PressurizationPressure2");
            }
        }

        public double PressurizationPressure3
        {
            get
            {
                return Math.Abs(_PressurizationPressure3);
            }
            set
            {
                _PressurizationPressure3 = value;
                OnPropertyChanged("PressurizationPressure3");
            }
        }

        public double PressurizationPressure4
        {
            get
            {
                return Math.Abs(_PressurizationPressure4);
            }
            set
            {
                _PressurizationPressure4 = value;
                OnPropertyChanged("PressurizationPressure4");
            }
        }

        public double PressurizationPressure5
        {
            get
            {
                return Math.Abs(_PressurizationPressure5);
            }
            set
            {
                _PressurizationPressure5 = value;
                OnPropertyChanged("PressurizationPressure5");
            }
        }

        public double PressurizationFlow1
        {
            get
            {
                return _PressurizationFlow1;
            }
            set
            {
                _PressurizationFlow1 = value;
                OnPropertyChanged("PressurizationFlow1");
            }
        }

        public double PressurizationFlow2
        {
            get
            {
                return _PressurizationFlow2;
            }
            set
            {
                _PressurizationFlow2 = value;
                OnPropertyChanged("PressurizationFlow2");
            }
        }

        public double PressurizationFlow3
        {
            get
            {
                return _PressurizationFlow3;
            }
            set
            {
                _PressurizationFlow3 = value;
                OnPropertyChanged("PressurizationFlow3");
            }
        }

        public double PressurizationFlow4
        {
            get
            {
                return _PressurizationFlow4;
            }
            set
            {
                _PressurizationFlow4 = value;
                OnPropertyChanged("PressurizationFlow4");
            }
        }

        public double PressurizationFlow5
        {
            get
            {
                return _PressurizationFlow5;
            }
            set
            {
                _PressurizationFlow5 = value;
                OnPropertyChanged("PressurizationFlow5");
            }
        }

        /// <summary>
        /// Raises events for MinimumCleanAgentFinalConcentrationPercent and then for itself.
        /// </summary>
        public double AgentDesignConcentrationPercent
        {
            get
            {
                return _AgentDesignConcentrationPercent;
            }
            set
            {
                _AgentDesignConcentrationPercent = value;

                //we always have a 15% safety factor
                MinimumCleanAgentFinalConcentrationPercent = AgentDesignConcentrationPercent * .85;

                OnPropertyChanged("AgentDesignConcentrationPercent");

            }
        }

        public double AgentVaporDensityAt21CelciusInKgM3
        {
            get
            {
                // With no agent set, the density reads as 0; otherwise it reads the agent's
                // Density21.
                if (FireSupressionAgent == null)
                    return 0;
                else
                    return FireSupressionAgent.Density21;

            }
        }

        public virtual double BiasPressureDuringDischargeConditionsInPa
        {
            get 
            {
                // The flag, not the stored sign, decides the result. A stored -12.5 reads as -12.5
                // while the flag says In, and as 12.5 once it says Out.
                if (IsAirDirectionOutDischargeConditions)
                    return Math.Abs(_BiasPressureDuringDischargeConditionsInPa);
                else
                    return (Math.Abs(_BiasPressureDuringDischargeConditionsInPa) * -1.0);
            }
            set
            {
                _BiasPressureDuringDischargeConditionsInPa = value;
                // Only a strictly positive value sets Out; zero or a negative value sets In.
                if (value > 0)
                    IsAirDirectionOutDischargeConditions = true;
                else
                    IsAirDirectionInDischargeConditions = true;

                // Raises change events for both direction properties and the pressure, because any
                // of the three may now show differently.
                OnBiasPressureDuringDischargeConditionsChanged();
            }
        }

        public double BiasPressureDuringFanTestConditionsInPa
        {
            get
            {
                // Works like the discharge-condition getter, with its own direction flag.
                if (IsAirDirectionOutFanTestConditions)
                    return Math.Abs(_BiasPressureDuringFanTestConditionsInPa);
                else
                    return (Math.Abs(_BiasPressureDuringFanTestConditionsInPa) * -1.0);
            }
            set
            {
                _BiasPressureDuringFanTestConditionsInPa = value;
                if (value > 0)
                    IsAirDirectionOutFanTestConditions = true;
                else
                    IsAirDirectionInFanTestConditions = true;

                OnBiasPressureDuringFanTestConditionsChanged();
            }
        }

        public bool IsAirDirectionOutDischargeConditions
        {
            get
            {
                return _IsAirDirectionOutDischargeConditions;
            }
            set
            {
                _IsAirDirectionOutDischargeConditions = value;
                OnBiasPressureDuringDischargeConditionsChanged();
            }
        }

        /// <summary>
        /// An inverse view of the Out field; setting In to true stores false in Out.
        /// </summary>
        public bool IsAirDirectionInDischargeConditions
        {
            get
            {
                return !_IsAirDirectionOutDischargeConditions;
            }
            set
            {
                _IsAirDirectionOutDischargeConditions = !value;
                OnBiasPressureDuringDischargeConditionsChanged();
            }
        }

        public bool IsAirDirectionOutFanTestConditions
        {
            get
            {
                return _IsAirDirectionOutTestConditions;
            }
            set
            {
                _IsAirDirectionOutTestConditions = value;
                OnBiasPressureDuringFanTestConditionsChanged();
            }
        }

        public bool IsAirDirectionInFanTestConditions
        {
            get
            {
                return !_IsAirDirectionOutTestConditions;
            }
            // Writes the inverted value into the shared field, then announces all three fan-test
            // properties.
            set
            {
                _IsAirDirectionOutTestConditions = !value;
                OnBiasPressureDuringFanTestConditionsChanged();
            }
        }

        public bool IsBCLA
        {
            get
            {
                return _IsBCLA;
            }
            set
            {
                _IsBCLA = value;
                OnPropertyChanged("IsBCLA");
            }
        }


        public bool IsContinuousMix
        {
            get
            {
                return _IsContinuousMix;
            }
            set
            {
                _IsContinuousMix = value;
                OnPropertyChanged("IsContinuousMix");
            }
        }

        public double MaxProtectedHeightInMeters
        {
            get
            {
                return _MaxProtectedHeightInMeters;
            }
            set
            {
                _MaxProtectedHeightInMeters = value;
                OnPropertyChanged("MaxProtectedHeightInMeters");
            }
        }

        public double MinimumProtectedHeightInMeters
        {
            get
            {
                return _MinimumProtectedHeightInMeters;
            }
            // Unlike most setters, this one and the two temperature setters raise no
            // PropertyChanged event.
            set
            {
                _MinimumProtectedHeightInMeters = value;
            }
        }

        public double ProtectedZoneFloorAreaInM2
        {
            get
            {
                // Floor area is volume divided by max height; a zero height gives infinity, or NaN
                // if the volume is also zero.
                return _ProtectedZoneVolumeInM3 / _MaxProtectedHeightInMeters;
            }
        }

        public double ProtectedZoneVolumeInM3
        {
            get
            {
                return _ProtectedZoneVolumeInM3;
            }
            set
            {
                _ProtectedZoneVolumeInM3 = value;
                OnPropertyChanged("ProtectedZoneVolumeInM3");
            }
        }

        public double TemperatureInsideZoneInCelcius
        {
            get
            {
                return _TemperatureInsideZoneInCelcius;
            }
            set
            {
                _TemperatureInsideZoneInCelcius = value;
            }
        }

        public double TemperatureOutsideZoneInCelcius
        {
            get
            {
                return _TemperatureOutsideZoneInCelcius;
            }
            set
            {
                _TemperatureOutsideZoneInCelcius = value;
            }
        }
        public double InstalledConcentrationAmount
        {
            get
            {
                return _InstalledConcentrationAmount;
            }
            set
            {
                _InstalledConcentrationAmount = value;
                OnPropertyChanged("InstalledConcentrationAmount");
            }
        }

        #region GetConcentrations

        public double InstalledConcentrationPercent
        {
            get
            {
                double result;

                // FireSupressionAgent must be non-null here. Only the exact text "Volume" selects
                // the volume formula; any other category is treated as a weight in grams.
                if (this.FireSupressionAgent.UomCategoryName == "Volume")
                    result = GetConcentrationByVolume(InstalledConcentrationAmount);
                else
                    result = GetConcentrationByWeight(InstalledConcentrationAmount);

                return result;
            }
        }

        private double GetConcentrationByVolume(double agentVolume)
        {
            double result = 0;
            double V = this.ProtectedZoneVolumeInM3;
            double T = this.TemperatureInsideZoneInCelcius;

            double SA =

                this.FireSupressionAgent.SpecificVolumeConstant
                + (T * this.FireSupressionAgent.SpecificVolumeTemperatureFactor);

            double C = this.AgentDesignConcentrationPercent;
            // The result equals 100 × (1 - e^(-a/V)). For example, an agent volume of 0.1 × V
            // gives e^0.1 ≈ 1.10517 and about 9.516%.
            var num=Math.Pow(Math.E,agentVolume/V);
            result = ((100.0 * num) - 100) / num;
            return result;
        }

        private double GetConcentrationByWeight(double weightInGrams)
        {
            // A zero weight returns 0 at once, before any division or iteration.
            if (weightInGrams == 0)
                return 0.0;

            // Converts grams to kilograms before applying the specific volume SA.
            double Wa = weightInGrams / 1000.0;
            double V=this.ProtectedZoneVolumeInM3;
            double T = this.TemperatureInsideZoneInCelcius;

            double SA =

                this.FireSupressionAgent.SpecificVolumeConstant
                + (T * this.FireSupressionAgent.SpecificVolumeTemperatureFactor);

            double C = this.AgentDesignConcentrationPercent;
            // This is the first step of a fixed-point iteration on C = (100 - C) × k, where k = SA
            // × Wa / V, starting from the design concentration. A zero volume makes the result
            // infinite, so the loop is skipped and infinity is returned.
            double result = (100.0 - C) * (SA * Wa) / V;

            // The loop ends when two successive values agree to two decimals. With k = 0.1 and a
            // start of 8, it steps 9.2, 9.08, 9.092, 9.0908 and returns 9.0908, close to the limit
            // 100k / (1 + k).
            while (Math.Round(result, 2) != Math.Round(C, 2) & !double.IsInfinity(result))
            {
                C = result;
                result = (100.0 - C) * (SA * Wa) / V;
                // If a step turns infinite, the last finite value is kept and returned.
                if (double.IsInfinity(result)) { result = C; break; }
            }

            return result;
        }

        #endregion

        public bool UseInstalledConcentration
        {
            get
            {
                return _UseInstalledConcentration;

            }
            set
            {
                _UseInstalledConcentration = value;

                OnPropertyChanged("UseInstalledConcentration");
            }
        }
        public double MinimumCleanAgentFinalConcentrationPercent
        {
            get
            {
                return _MinimumCleanAgentFinalConcentrationPercent;
            }
            set
            {
                _MinimumCleanAgentFinalConcentrationPercent = value;
                OnPropertyChanged("MinimumCleanAgentFinalConcentrationPercent");
            }
        }

        #endregion

        #region Event Handling
        /// <summary>
        /// fires when either air direction changes or the bias pressure changes
        /// throws a property changed event to make sure the proper string will show
        /// </summary>
        private void OnBiasPressureDuringDischargeConditionsChanged()
        {
            OnPropertyChanged("IsAirDirectionOutDischargeConditions");
            OnPropertyChanged("IsAirDirectionInDischargeConditions");
            OnPropertyChanged("BiasPressureDuringDischargeConditionsInPa");
        }

        private void OnBiasPressureDuringFanTestConditionsChanged()
        {
            OnPropertyChanged("IsAirDirectionOutFanTestConditions");
            OnPropertyChanged("IsAirDirectionInFanTestConditions");
            OnPropertyChanged("BiasPressureDuringFanTestConditionsInPa");
        }

        private void OnHoldTimeChanged()
        {
            OnPropertyChanged("HoldTimeInSeconds");
        }

        /// <summary>
        /// Keeps event subscribers out of serialization, since the class itself is Serializable.
        /// </summary>
        [field: NonSerializedAttribute()]
        public event PropertyChangedEventHandler PropertyChanged;

        private void OnPropertyChanged(string propertyName)
        {
            // With no subscribers, the notification is simply skipped.
            if (PropertyChanged != null)
            {
                PropertyChangedEventArgs e = new PropertyChangedEventArgs(propertyName);
                PropertyChanged(this, e);
            }
        }
        #endregion

        private FireSupressionAgent _FireSupressionAgent;
        public FireSupressionAgent FireSupressionAgent
        {
            get
            {
                return _FireSupressionAgent;
            }
            set
            {
                _FireSupressionAgent = value;
                OnPropertyChanged("FireSupressionAgent");
            }
        }

        /// <summary>
        /// Starts each test with a default agent so the agent-based getters have an object to read.
        /// </summary>
        public DoorFanTest()
        {
            this.FireSupressionAgent = new FireSupressionAgent();
        }

        public bool IsDescendingInterface
        {
            get
            {
                return !_IsContinuousMix;
            }
            // Writes the IsContinuousMix field inverted, but only announces IsDescendingInterface;
            // TestTypeText and IsContinuousMix raise no event.
            set
            {
                _IsContinuousMix = !value;
                OnPropertyChanged("IsDescendingInterface");
            }
        }

        private bool _ShowTestType;
        public bool ShowTestType
        {
            get
            {
                return _ShowTestType;
            }
            set
            {
                _ShowTestType = value;
                OnPropertyChanged("ShowTestType");
            }
        }

        private string _Name;
        public string Name
        {
            get
            {
                return _Name;
            }
            set
            {
                _Name = value;
                OnPropertyChanged("Name");
            }
        }

        public string HoldTimeConditionText
        {
            get
            {
                // The wording follows IsBCLA alone.
                if (IsBCLA)
                    return "Below Ceiling Leakage (BCLA)";
                else
                    return "Total Zone Leakage";
            }
        }

        public string TestTypeText
        {
            get
            {
                // Continuous mixing and descending interface are the two states of one field, so
                // exactly one wording applies.
                if (IsContinuousMix)
                    return "Continuous Mixing";
                else
                    return "Descending Interface";
            }
        }

        private bool _CantReach50Pascal;
        /// <summary>
        /// A plain flag with change notification; nothing in this class reads it.
        /// </summary>
        public bool CantReach50Pascal
        {
            get
            {
                return _CantReach50Pascal;
            }
            set
            {
                _CantReach50Pascal = value;
                OnPropertyChanged("CantReach50Pascal");
            }
        }


    }
}
