/*
 * NotEvaluated is first, so it is the default, distinct from Unrecognized.
 */
namespace Ixvoto.DataAcquisition.DriverGenerator.Common
{
    public enum P0435Version
    {
        NotEvaluated, Unrecognized, V3_16, V4_1
    }
}
