namespace Ixvoto.Presentation.Common
{
    /// <summary>
    /// The three levels a grid can show.
    /// </summary>
    public enum GridLevel
    {
        One,
        Two,
        Three,
    }
}
