using System;
using Ixvoto.BusinessObjects;
using Ixvoto.Constants;
using Ixvoto.DataAcquisition.Common.Interfaces;
using Ixvoto.DataAcquisition.Engine.Drivers;

namespace Ixvoto.DataAcquisition.Engine.DataModels
{
    /// <summary>
    /// An argument of a network command, as its driver's write argument describes it; the limits
    /// are solved on the device's workspace.
    /// </summary>
    public class CommandArgument : ISingleCommandArgument
    {
        private readonly WriteArgumentSpecification _specification;
        private readonly EWorkspace _workspace;

        public CommandArgument(WriteArgumentSpecification specification, EWorkspace workspace)
        {
            _specification = specification;
            _workspace = workspace;
        }

        public string Id
        {
            get { return _specification.Id; }
        }

        public DataValueType ValueType
        {
            get { return _specification.ValueType; }
        }

        /// <summary>
        /// Null when the argument has no lower limit or it can't be solved.
        /// </summary>
        public IReadableDataValue LowLimit
        {
            get { return _specification.LowBound == null ? null : _specification.LowBound.Solve(_workspace); }
        }

        public IReadableDataValue HighLimit
        {
            get { return _specification.HighBound == null ? null : _specification.HighBound.Solve(_workspace); }
        }

        public IWritableDataValue EmptyValue
        {
            get { return _specification.GetEmptyDataValue(); }
        }

        public TranslatableDescription Description
        {
            get { return _specification.Description == null ? null : _specification.Description.ToTranslatableDescription(); }
        }
    }
}
