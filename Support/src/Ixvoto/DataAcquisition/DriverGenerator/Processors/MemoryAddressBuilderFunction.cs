using Ixvoto.DataAcquisition.Engine.Drivers;

namespace Ixvoto.DataAcquisition.DriverGenerator.Processors
{
    /// <summary>
    /// Defines a custom step by which <see cref="MemoryAddress"/>es are created.
    /// </summary>
    /// <param name="address">The address being parsed from the string that needs further processing to become a memory address.</param>
    /// <param name="index">The index of the data type associated with this legacy type.</param>
    /// <returns>A brand new memory address with proper information about the data type retrieved through the specified index.</returns>
    public delegate MemoryAddress MemoryAddressBuilderFunction(uint address, uint index);
}
