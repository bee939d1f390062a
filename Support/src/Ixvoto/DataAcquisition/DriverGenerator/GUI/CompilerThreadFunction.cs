using Ixvoto.DataAcquisition.DriverGenerator.Common;
using Ixvoto.DataAcquisition.DriverGenerator.Processors;

namespace Ixvoto.DataAcquisition.DriverGenerator.GUI
{
    /// <summary>
    /// Defines a thread class for a new driver generation.
    /// </summary>
    /// <param name="configuration">The generator <see cref="CompilerConfiguration">configuration</see>.</param>
    public delegate void CompilerThreadFunction(CompilerConfiguration configuration);
}
