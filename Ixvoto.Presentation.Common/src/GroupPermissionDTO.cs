namespace Ixvoto.Presentation.Common
{
    /// <summary>
    /// A permission of a group, as the accounts manager lists it.
    /// </summary>
    public class GroupPermissionDTO
    {
    }
}
