/*
 * Delegate that returns a string and updates an int passed by reference.
 */
namespace Ixvoto.DataAcquisition.DriverGenerator.Conditions
{
    public delegate string FlowFinalizer(string arg, string[] blocks, ref int flowReference);
}
