/*
 * Each value is spelled exactly as its constant's name. The tables come as two plain temperature
 * scales, then one pair per refrigerant (R22, R134A, R404A, R502, R717), one table ending in BAR
 * and one in FAHRENHEIT.
 */
namespace Ixvoto.DataAcquisition.Engine.Drivers
{
    /// <summary>
    /// Names of the EWCM 900 conversion tables in the operator's text, e.g. (EWCM_R22_BAR).
    /// </summary>
    internal static class EConstants
    {
        /// <summary>
        /// These two name only a scale, not a refrigerant.
        /// </summary>
        internal const string TEMPERATURE_FAHRENHEIT = "TEMPERATURE_FAHRENHEIT";

        internal const string TEMPERATURE_CELSIUS = "TEMPERATURE_CELSIUS";

        /// <summary>
        /// From here on, each refrigerant has its BAR table followed by its FAHRENHEIT table.
        /// </summary>
        internal const string EWCM_R22_BAR = "EWCM_R22_BAR";

        internal const string EWCM_R22_FAHRENHEIT = "EWCM_R22_FAHRENHEIT";

        internal const string EWCM_R134A_BAR = "EWCM_R134A_BAR";

        internal const string EWCM_R134A_FAHRENHEIT = "EWCM_R134A_FAHRENHEIT";

        internal const string EWCM_R404A_BAR = "EWCM_R404A_BAR";

        internal const string EWCM_R404A_FAHRENHEIT = "EWCM_R404A_FAHRENHEIT";

        internal const string EWCM_R502_BAR = "EWCM_R502_BAR";

        internal const string EWCM_R502_FAHRENHEIT = "EWCM_R502_FAHRENHEIT";

        internal const string EWCM_R717_BAR = "EWCM_R717_BAR";

        internal const string EWCM_R717_FAHRENHEIT = "EWCM_R717_FAHRENHEIT";
    }
}
