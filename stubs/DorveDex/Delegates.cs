// Stand-in for the QUARORO routing COM server: the event delegates of its type library that the
// project subscribes (same names and signatures as the interop part 003).
namespace DorveDex
{
    public delegate void _IQuaroroControlEvents_RoutingOperationCompletedEventHandler(int nTaskID, short nRouterType, short nStatus);

    public delegate void _IConfigEvents_EvAutodetectCompletedEventHandler();
}
