/*
 * Supervisor manager kinds, with the same values 0 to 2 as ManagerType's first three members.
 */
namespace Ixvoto.Enums
{
    public enum SupervisorManagerType
    {
        None,
        RenvoraProxy,
        CompactProxy
    }
}
