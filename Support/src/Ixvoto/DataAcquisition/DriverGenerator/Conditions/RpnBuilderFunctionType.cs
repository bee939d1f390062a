/*
 * Four function kinds; StandardFunction, listed first, is the default value.
 */
namespace Ixvoto.DataAcquisition.DriverGenerator.Conditions
{
    public enum RpnBuilderFunctionType
    {
        StandardFunction,
        CustomLookup,
        CustomAccessCoords,
        NotAllowed,
    }
}
