namespace Ixvoto.BusinessObjects
{
    /// <summary>
    /// What the licence allows.
    /// </summary>
    public class LicencePermissions
    {
    }
}
