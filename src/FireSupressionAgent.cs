using System;

namespace NorraDex
{
    /// <summary>
    /// A clean agent from the SupressionAgent table. It is saved inside .fst files with the test
    /// that uses it. A new agent has no name: it is the blank entry of the agent list.
    /// </summary>
    [Serializable]
    public class FireSupressionAgent
    {
        public string Name { get; set; }
        /// <summary>
        /// Vapour density at 20 °C and 1.013 bar, in kg/m³.
        /// </summary>
        public double Density20 { get; set; }
        /// <summary>
        /// Vapour density at 21 °C, in kg/m³.
        /// </summary>
        public double Density21 { get; set; }
        /// <summary>
        /// Specific volume s = SpecificVolumeConstant + SpecificVolumeTemperatureFactor × T, in
        /// m³/kg with T in °C.
        /// </summary>
        public double SpecificVolumeConstant { get; set; }
        public double SpecificVolumeTemperatureFactor { get; set; }
        public double DefaultDesignConcentration { get; set; }
        public string StandardName { get; set; }
        /// <summary>
        /// "Volume" for an agent whose installed amount is a volume; otherwise it is a weight.
        /// </summary>
        public string UomCategoryName { get; set; }

        /// <summary>
        /// The agent's name, as lists show it; "" for the blank entry.
        /// </summary>
        public override string ToString()
        {
            return Name ?? "";
        }
    }
}
