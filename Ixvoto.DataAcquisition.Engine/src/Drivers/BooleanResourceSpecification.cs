using System;
using Ixvoto.DataAcquisition.Engine.Binarization;
using Ixvoto.DataAcquisition.Engine.DataModels;

namespace Ixvoto.DataAcquisition.Engine.Drivers
{
    /// <summary>
    /// A resource holding a boolean.
    /// </summary>
    [Serializable]
    [ArchiveType(22001)]
    public class BooleanResourceSpecification : ResourceSpecification
    {
        public BooleanResourceSpecification()
            : base()
        {
        }

        public override DataValue GetEmptyDataValue(sbyte? formatFixer)
        {
            return new BooleanDataValue();
        }

        /// <summary>
        /// A condition gives a boolean as it is, and a number as true when it isn't zero.
        /// </summary>
        protected override DataValue ValueConditionCast(DataValue value)
        {
            if (value is BooleanDataValue)
            {
                return value;
            }
            bool? asBoolean = value.AsBoolean;
            if (!asBoolean.HasValue)
            {
                return null;
            }
            BooleanDataValue result = new BooleanDataValue();
            result.SetValue(asBoolean.Value);
            return result;
        }
    }
}
