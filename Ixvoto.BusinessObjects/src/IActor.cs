namespace Ixvoto.BusinessObjects
{
    /// <summary>
    /// Something that acts on the system by itself, such as a scheduler or the system forcing a
    /// user to log out.
    /// </summary>
    public interface IActor
    {
    }
}
