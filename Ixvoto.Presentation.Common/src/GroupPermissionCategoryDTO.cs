namespace Ixvoto.Presentation.Common
{
    /// <summary>
    /// A category of group permissions, as the accounts manager lists it.
    /// </summary>
    public class GroupPermissionCategoryDTO
    {
    }
}
