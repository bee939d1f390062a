/*
 * Delegate mapping a test string, parent item and tree node to a string.
 */
namespace Ixvoto.DataAcquisition.DriverGenerator.Conditions
{
    public delegate string RpnBuilderFunc(string test, RpnBuilderItem parentOp, RpnBuilderTreeNode tree);
}
