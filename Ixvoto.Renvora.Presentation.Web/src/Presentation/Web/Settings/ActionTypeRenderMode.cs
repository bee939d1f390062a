/*
 * Lists six render modes for an action type, numbered from singleRouteType (0) to noAction (5).
 */
namespace Ixvoto.Presentation.Web.Settings
{
    public enum ActionTypeRenderMode
    {
        singleRouteType = 0,
        sendMessageToReceiver = 1,
        relay = 2,
        popup = 3,
        print = 4,
        noAction = 5
    }
}
