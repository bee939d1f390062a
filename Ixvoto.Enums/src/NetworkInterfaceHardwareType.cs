/*
 * Interface hardware kinds; None is zero, the value of an unset field.
 */
namespace Ixvoto.Enums
{
    public enum NetworkInterfaceHardwareType
    {
        None,
        Native,
        LanAdapter,
        PcInterface
    }
}
