namespace Ixvoto.Common
{
    /// <summary>
    /// An object that can copy itself with all the objects it owns.
    /// </summary>
    public interface IDeepCloneable<T>
    {
        T DeepClone();
    }
}
