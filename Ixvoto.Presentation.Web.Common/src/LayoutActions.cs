namespace Ixvoto.Presentation.Web.Common
{
    /// <summary>
    /// What the layout page asks the layout persister to do with a layout page, by the action
    /// number the service takes (0 create, 1 update, 2 delete, 3 duplicate).
    /// </summary>
    public enum LayoutActions
    {
        Save = 0,
        Modify = 1,
        Delete = 2,
        Duplicate = 3
    }
}
