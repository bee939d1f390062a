/*
 * Reuses all NetCommandsProcessor behaviour, passing the write collection to it unchanged, and
 * only overrides MainSheetName so that the processor uses the "Enhanced Net Commands" sheet.
 */
using Ixvoto.DataAcquisition.Common;
using Ixvoto.DataAcquisition.DriverGenerator.Excel;
using Ixvoto.DataAcquisition.Engine.Drivers;

namespace Ixvoto.DataAcquisition.DriverGenerator.Processors
{
    public class EnhancedNetCommandsProcessor : NetCommandsProcessor
    {
        public EnhancedNetCommandsProcessor(SerializableDictionary<string, WriteSpecification> writeCollection)
            : base(writeCollection)
        {
        }

        protected override string MainSheetName
        {
            get { return "Enhanced Net Commands"; }
        }
    }
}
