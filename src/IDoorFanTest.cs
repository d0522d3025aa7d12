/*
 * Declares the inputs of a door fan test: the agent and its design and installed concentration,
 * bias pressures for discharge and fan-test conditions, five pressurization and five
 * depressurization flow and pressure readings, air-direction and mode flags, heights, volume and
 * temperatures. Nfpa2004 and Nfpa2015 both list it next to DoorFanTest, whose members supply these
 * properties. With no access modifier the interface is internal.
 */
namespace NorraDex
{
    interface IDoorFanTest
    {
        double AgentDesignConcentrationPercent { get; set; }
        /// <summary>
        /// Nfpa2004 treats a negative discharge bias as zero, while Nfpa2015 uses its magnitude in
        /// k4.
        /// </summary>
        double BiasPressureDuringDischargeConditionsInPa { get; set; }
        double BiasPressureDuringFanTestConditionsInPa { get; set; }
        /// <summary>
        /// Reading N of each list pairs with the pressurization and depressurization entries of the
        /// same N; Nfpa2015 averages each pair into one test point.
        /// </summary>
        double DepressurizationFlow1 { get; set; }
        double DepressurizationFlow2 { get; set; }
        double DepressurizationFlow3 { get; set; }
        double DepressurizationFlow4 { get; set; }
        double DepressurizationFlow5 { get; set; }
        double DepressurizationPressure1 { get; set; }
        double DepressurizationPressure2 { get; set; }
        double DepressurizationPressure3 { get; set; }
        double DepressurizationPressure4 { get; set; }
        double DepressurizationPressure5 { get; set; }
        FireSupressionAgent FireSupressionAgent { get; set; }
        bool IsAirDirectionInDischargeConditions { get; set; }
        bool IsAirDirectionInFanTestConditions { get; set; }
        bool IsAirDirectionOutDischargeConditions { get; set; }
        bool IsAirDirectionOutFanTestConditions { get; set; }
        bool IsBCLA { get; set; }
        bool IsContinuousMix { get; set; }
        bool IsDescendingInterface { get; set; }
        double MaxProtectedHeightInMeters { get; set; }
        double MinimumCleanAgentFinalConcentrationPercent { get; set; }
        double MinimumProtectedHeightInMeters { get; set; }
        string Name { get; set; }
        double PressurizationFlow1 { get; set; }
        double PressurizationFlow2 { get; set; }
        double PressurizationFlow3 { get; set; }
        double PressurizationFlow4 { get; set; }
        double PressurizationFlow5 { get; set; }
        double PressurizationPressure1 { get; set; }
        double PressurizationPressure2 { get; set; }
        double PressurizationPressure3 { get; set; }
        double PressurizationPressure4 { get; set; }
        double PressurizationPressure5 { get; set; }
        double ProtectedZoneVolumeInM3 { get; set; }
        bool ShowTestType { get; set; }
        double TemperatureInsideZoneInCelcius { get; set; }
        double TemperatureOutsideZoneInCelcius { get; set; }
        double InstalledConcentrationAmount { get; set; }
    }
}
