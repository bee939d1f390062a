/*
 * Delegate that returns string blocks and passes a remainder string out.
 */
namespace Ixvoto.DataAcquisition.DriverGenerator.Conditions
{
    public delegate string[] BlocksBuilder(string next, out string remainder);
}
