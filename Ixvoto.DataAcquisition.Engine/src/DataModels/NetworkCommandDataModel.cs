/*
 * Models one network command of a device from its driver's command specification. Its write
 * operations come from looking up the command's sequence of ids in the driver's acquisition body.
 * Its arguments come from scanning each write's value-building program for the variables it reads
 * that the body also declares as write arguments. Nothing is cached: every call to
 * GetCommandArgumentCollection, and so every read of IsExtended, rebuilds the list from the
 * driver.
 */
using System;
using System.Collections.Generic;
using Ixvoto.DataAcquisition.Common.Interfaces;
using Ixvoto.DataAcquisition.Engine.Drivers;
using Ixvoto.DataAcquisition.Engine.Operations;

namespace Ixvoto.DataAcquisition.Engine.DataModels
{
    /// <summary>
    /// A network command of a device: the write operations its driver runs for it, in order.
    /// Its arguments are the driver's write arguments its operations' programs read.
    /// </summary>
    public class NetworkCommandDataModel : IdCoreModel, IDaNetworkCommand, ITranslatable
    {
        /// <summary>
        /// Kept so WriteOperations can read the command sequence later; the constructor copies only
        /// id, label, resource id and description out of it.
        /// </summary>
        private readonly NetCommandSpecification _specification;

        public NetworkCommandDataModel(Device parentDevice, NetCommandSpecification specification)
            : base(parentDevice)
        {
            _specification = specification;
            Id = specification.Id;
            Label = specification.Label;
            // Resource id and description are optional in the specification; when absent, the
            // inherited properties keep their defaults.
            if (specification.ResourceId != null)
            {
                ResourceId = specification.ResourceId.ResourceId;
            }
            if (specification.Description != null)
            {
                Description = specification.Description.ToTranslatableDescription();
            }
        }

        internal NetCommandSpecification Specification
        {
            get { return _specification; }
        }

        /// <summary>
        /// True when the command takes arguments.
        /// </summary>
        public bool IsExtended
        {
            // Builds the whole argument collection just to count it, so each read walks every
            // write program again.
            get { return GetCommandArgumentCollection().ArgumentList.Count > 0; }
        }

        public INetCommandOperationHandler GetNetworkCommandOperationHandler(int opId)
        {
            // A new handler on each call, bound to the caller's operation id, this command's
            // device and this command.
            return new NetCommandOperationHandler(opId, ParentDevice, this);
        }

        public ICommandArgumentCollection GetCommandArgumentCollection()
        {
            CommandArgumentCollection collection = new CommandArgumentCollection();
            AutoAcquisitionBody body = ParentDevice.DriverDefinition.AutoAcquisitionBody;
            List<string> added = new List<string>();
            // Writes are taken in command order and variables in program order, so arguments come
            // out in order of first use. Example: write A reads x then y, write B reads y then z,
            // and only x and z are write arguments; the result is x, z.
            foreach (WriteSpecification write in WriteOperations(body))
            {
                foreach (string variable in ReadVariables(write.ValueBuildingProgram))
                {
                    WriteArgumentSpecification argument;
                    // The added list keeps an argument read by several writes, or several times in
                    // one program, from entering twice; variables that are not write arguments are
                    // skipped.
                    if (!added.Contains(variable) && body.WriteArguments.TryGetValue(variable, out argument))
                    {
                        added.Add(variable);
                        collection.Add(new CommandArgument(argument, ParentDevice.Workspace));
                    }
                }
            }
            return collection;
        }

        /// <summary>
        /// The write operations of the command, in order; ids the driver lacks are left out.
        /// </summary>
        internal List<WriteSpecification> WriteOperations(AutoAcquisitionBody body)
        {
            List<WriteSpecification> operations = new List<WriteSpecification>();
            // A null body gives an empty list, which also keeps GetCommandArgumentCollection from
            // reaching the body's WriteArguments.
            if (body == null || _specification.CommandsSequence == null)
            {
                return operations;
            }
            foreach (string id in _specification.CommandsSequence)
            {
                WriteSpecification write;
                // An id repeated in the sequence adds its write again, so the same operation
                // appears more than once.
                if (body.WriteOperations.TryGetValue(id, out write))
                {
                    operations.Add(write);
                }
            }
            return operations;
        }

        /// <summary>
        /// Lazily yields the id of every variable-get item in the program's conditions, duplicates
        /// included; null programs, condition lists, conditions and expressions yield nothing.
        /// </summary>
        private static IEnumerable<string> ReadVariables(EProgram program)
        {
            if (program == null || program.ConditionList == null)
            {
                yield break;
            }
            foreach (ECondition condition in program.ConditionList)
            {
                if (condition == null || condition.Expression == null)
                {
                    continue;
                }
                foreach (RpnItem item in condition.Expression)
                {
                    RpnVariableGet get = item as RpnVariableGet;
                    if (get != null)
                    {
                        yield return get.VariableId;
                    }
                }
            }
        }
    }
}
