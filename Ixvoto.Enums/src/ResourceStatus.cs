/*
 * Resource status where None is -1, so an unset field's zero reads as Active.
 */
namespace Ixvoto.Enums
{
    public enum ResourceStatus
    {
        None = -1,
        Active = 0,
        OffLine = 1
    }
}
