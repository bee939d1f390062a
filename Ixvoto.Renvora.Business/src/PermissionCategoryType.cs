namespace Ixvoto.Renvora.Business
{
    /// <summary>
    /// The permission categories (OperationsObjectsCategories id) the account settings page names.
    /// </summary>
    public enum PermissionCategoryType
    {
        General = 1
    }
}
