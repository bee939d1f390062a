/*
 * Handler delegate matching _IMSAEvents.EvLinkLost, which takes only an int handle.
 */
namespace DAMSERVERLib
{
    using System.Runtime.InteropServices;

    [ComVisible(false)]
    public delegate void _IMSAEvents_EvLinkLostEventHandler(int handle);
}
