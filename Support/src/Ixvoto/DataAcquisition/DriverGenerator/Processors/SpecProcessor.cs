using Ixvoto.DataAcquisition.DriverGenerator.Common;
using Ixvoto.DataAcquisition.DriverGenerator.Excel;
using Ixvoto.DataAcquisition.Engine.Drivers;

namespace Ixvoto.DataAcquisition.DriverGenerator.Processors
{
    /// <summary>
    /// To generically process a certain spec.
    /// </summary>
    /// <typeparam name="T">The specific type.</typeparam>
    /// <param name="sheet">The sheet being processed.</param>
    /// <param name="itemId">The id to write to.</param>
    /// <param name="spec">The specification to process.</param>
    public delegate Error SpecProcessor<T>(ExcelSheet sheet, string itemId, T spec) where T : RVDItemSpecification;
}
