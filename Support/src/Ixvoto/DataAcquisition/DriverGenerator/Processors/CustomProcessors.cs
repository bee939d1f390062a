using Ixvoto.DataAcquisition.Engine.Drivers;

namespace Ixvoto.DataAcquisition.DriverGenerator.Processors
{
    /// <summary>
    /// Defines a custom step in the processing of limits (forced to double-assignment) associated with a Renvora parameter.
    /// </summary>
    /// <param name="item">The item to decorate with custom properties of any type.</param>
    /// <param name="driver">The driver instance being created by the P0435 Compiler (useful for referencing protocol-specific initialization info).</param>
    /// <returns>True to keep the item, false to discard it from the rest of the processing.</returns>
    public delegate bool CustomLimitProcessor(string item, Limitations driver);
}
