/*
 * Session lifecycle states; zero, an unset field's value, is CreatedAndNotOpened.
 */
namespace Ixvoto.Enums
{
    public enum SessionState
    {
        CreatedAndNotOpened,
        Opened,
        Closed
    }
}
