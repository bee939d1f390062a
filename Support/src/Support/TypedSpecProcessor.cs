using Ixvoto.DataAcquisition.DriverGenerator.Common;
using Ixvoto.DataAcquisition.DriverGenerator.Excel;
using Ixvoto.DataAcquisition.Engine.Drivers;

namespace Support
{
    internal partial class TypedSpecProcessor<RVDItemSpecificationSubClass>
    {
        /// <summary>
        /// Hands the specification to the actor with its own type.
        /// </summary>
        public override Error ValidateSpec(ExcelSheet itemsSheet, string itemIdString, RVDItemSpecification item)
        {
            return _actorObject(itemsSheet, itemIdString, (RVDItemSpecificationSubClass)item);
        }
    }
}
