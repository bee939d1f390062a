namespace Ixvoto.Common
{
    /// <summary>
    /// A routine with no arguments and no result.
    /// </summary>
    public delegate void Procedure();

    /// <summary>
    /// A routine with one argument and no result.
    /// </summary>
    public delegate void Procedure<T>(T argument);
}
