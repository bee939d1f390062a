/*
 * Two-state values: Enabled equals On (1), Disabled equals Off (0), and Transparent equals None
 * (-1).
 */
namespace Ixvoto.Enums
{
    public enum StateResourceStatus
    {
        None = -1,
        Off = 0,
        On = 1,
        NotApplicable = 2,

        Transparent = None,
        Enabled = On,
        Disabled = Off
    }
}
