/*
 * Parameterless handler delegate type, kept out of COM by ComVisible(false).
 */
namespace DAMSERVERLib
{
    using System.Runtime.InteropServices;

    [ComVisible(false)]
    public delegate void _IDAMEvents_EvDemoTimeoutEventHandler();
}
