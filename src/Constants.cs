/*
 * Shared physical constants: two air densities in kilograms per cubic metre, and gravity.
 */
namespace NorraDex
{
    public class Constants
    {
        public const double AirDensityAt21CelciusInKgM3 = 1.202;
        public const double AirDensityAt20cAnd1013BarInKgM3 = 1.205;
        public const double GravityInMSec2 = 9.81;
    }

}
