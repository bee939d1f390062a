namespace Ixvoto.DataAcquisition.Engine.Drivers
{
    /// <summary>
    /// this interface must be implemented by all element compilable in the drivercompiler to add
    /// a key for the spin
    /// </summary>
    public interface ICompilable
    {
        /// <summary>
        /// Key that will be used to indicate which is the target of the
        /// </summary>
        string KeyForStorage { get; }
    }
}
