/*
 * Exposes the parameters a device offers between a reading and a writing level: it lists them by
 * group, and reads or writes their values. The parameters, their groups and the pre- and
 * post-write programs are all fetched by one lazy call in the Parameters property, so nothing is
 * loaded until first needed. Reads and writes are queued as requests on the device, and their
 * results come back only through the ReadingTerminated and WritingTerminated events, tagged with
 * the operation id.
 */
using System;
using System.Collections.Generic;
using Ixvoto.Common;
using Ixvoto.DataAcquisition.Common;
using Ixvoto.DataAcquisition.Common.Interfaces;
using Ixvoto.DataAcquisition.Engine.DataModels;
using Ixvoto.DataAcquisition.Engine.Drivers;
using Ixvoto.DataAcquisition.Engine.Requests;

namespace Ixvoto.DataAcquisition.Engine.Operations
{
    /// <summary>
    /// Reads and writes the parameters a device offers between two access levels.
    /// </summary>
    public class ParameterOperationHandler : OperationHandler, IParameterOperationHandler
    {
        private readonly int _readingLevel;
        private readonly int _writingLevel;
        /// <summary>
        /// Null until Parameters is first read. The three fields below are filled by the same call,
        /// so they stay null until then too.
        /// </summary>
        private DataModelCollection _parameters;
        private EProgram _preWriteProgram;
        private EProgram _postWriteProgram;
        private string[] _groups;

        /// <summary>
        /// Raised from the read request's completion handler, not from StartValuesAcquisition
        /// itself.
        /// </summary>
        public event EventHandler<ParametersReadingEventArgs> ReadingTerminated;

        public event EventHandler<ParametersWritingEventArgs> WritingTerminated;

        public ParameterOperationHandler(int readingLevel, int writingLevel, int operationId, Device device)
            : base(operationId, device)
        {
            _readingLevel = readingLevel;
            _writingLevel = writingLevel;
        }

        public int ReadingLevel
        {
            get { return _readingLevel; }
        }

        public int WritingLevel
        {
            get { return _writingLevel; }
        }

        /// <summary>
        /// The parameters, read from the driver on first use; empty when the driver has none.
        /// </summary>
        internal DataModelCollection Parameters
        {
            get
            {
                // The result of TryGetParameters is not checked. If the call leaves _parameters
                // null, the next access calls it again.
                if (_parameters == null)
                {
                    OperationManager.TryGetParameters(_readingLevel, _writingLevel, out _parameters, out _preWriteProgram, out _postWriteProgram, out _groups);
                }
                return _parameters;
            }
        }

        /// <summary>
        /// The visible parameters of the group; all of them for a null or empty filter.
        /// </summary>
        public IList<IDaParameter> GetParameters(string parameterGroupFilter)
        {
            List<IDaParameter> result = new List<IDaParameter>();
            // Hidden parameters are dropped before any group test, and models that aren't
            // ParameterDataModel are skipped.
            foreach (IdCoreModel model in Parameters.ToList(UserVisibility.Visible))
            {
                ParameterDataModel parameter = model as ParameterDataModel;
                if (parameter == null)
                {
                    continue;
                }
                // With a filter, a parameter with no groups is never returned. For example, filter
                // "A" keeps a parameter in groups {"A","B"} but drops one whose groups are null.
                if (string.IsNullOrEmpty(parameterGroupFilter) || (parameter.ParameterGroups != null && parameter.ParameterGroups.Contains(parameterGroupFilter)))
                {
                    result.Add(parameter);
                }
            }
            return result;
        }

        public IList<string> GetParameterGroups()
        {
            // Reading Parameters here only forces the lazy load, which also fills _groups. The
            // list returned is a copy, so callers can't change _groups.
            DataModelCollection parameters = Parameters;
            return _groups == null ? new List<string>() : new List<string>(_groups);
        }

        /// <summary>
        /// Reads the parameters' values (and those of the parameters their limits refer to) and
        /// raises ReadingTerminated with the values and the ids that couldn't be read.
        /// </summary>
        public void StartValuesAcquisition(List<uint> parametersToBeRetrieved, bool includeReferenced)
        {
            DataModelCollection selected = new DataModelCollection();
            // Ids the device doesn't offer are dropped here, so they appear in neither the values
            // nor the errors of the event.
            foreach (uint id in parametersToBeRetrieved)
            {
                AddParameter(selected, id, includeReferenced);
            }
            ReadMemoryMapRequest read = new ReadMemoryMapRequest(OperationManager, Driver.MapParameterAddresses(selected), new MemoryMap(), PriorityQueueLevel.UserRequest);
            read.ReadingComplete += delegate(object sender, MemoryMapEventArgs e)
            {
                Dictionary<uint, IDataValue> values = new Dictionary<uint, IDataValue>();
                List<uint> errors = new List<uint>();
                // Each selected parameter ends up in exactly one of the two lists: in values when
                // a value can be extracted from the map, in errors otherwise.
                foreach (KeyValuePair<uint, IdCoreModel> item in selected)
                {
                    ParameterDataModel parameter = (ParameterDataModel)item.Value;
                    DataValue value = parameter.Specification.ExtractValue(e.MemoryMap, parameter);
                    if (value == null)
                    {
                        errors.Add(item.Key);
                    }
                    else
                    {
                        values.Add(item.Key, value);
                    }
                }
                if (ReadingTerminated != null)
                {
                    ReadingTerminated(this, new ParametersReadingEventArgs(OperationID, values, errors));
                }
            };
            // Returns as soon as the request is queued; the values arrive later through
            // ReadingTerminated.
            OperationManager.ForwardDamRequest(read);
        }

        /// <summary>
        /// Writes the values (between the driver's pre- and post-write programs) and raises
        /// WritingTerminated with the outcome of each parameter.
        /// </summary>
        public void StartValuesWriting(IDictionary<uint, IDataValue> dataValues)
        {
            // ids and pairs stay in step: ids[i] names the parameter whose coordinates and value
            // are pairs[i]. The write reply is matched back to ids by the same index.
            List<uint> ids = new List<uint>();
            List<Pair<AccessCoordinates, DataValue>> pairs = new List<Pair<AccessCoordinates, DataValue>>();
            Dictionary<uint, bool> statuses = new Dictionary<uint, bool>();
            foreach (KeyValuePair<uint, IDataValue> item in dataValues)
            {
                ParameterDataModel parameter = Parameters.ContainsKey(item.Key) ? Parameters[item.Key] as ParameterDataModel : null;
                DataValue value = item.Value as DataValue;
                // A value is marked false and not sent when its id is unknown, it isn't a
                // DataValue, its parameter has no access coordinates, or the parameter lacks the
                // Writable flag.
                if (parameter == null || value == null || parameter.Specification.ValueAccessCoordinates == null
                    || (parameter.Properties & ParameterProperties.Writable) != ParameterProperties.Writable)
                {
                    statuses[item.Key] = false;
                    continue;
                }
                ids.Add(item.Key);
                pairs.Add(new Pair<AccessCoordinates, DataValue>(parameter.Specification.ValueAccessCoordinates, value));
            }
            // The pre-write program runs synchronously before any write is queued. If it fails,
            // nothing is written, every accepted id is marked false, and WritingTerminated is
            // raised before this method returns.
            if (_preWriteProgram != null && !_preWriteProgram.Run(OperationManager.Workspace, AllowFieldAccess.Yes))
            {
                foreach (uint id in ids)
                {
                    statuses[id] = false;
                }
                RaiseWritingTerminated(statuses);
                return;
            }
            WriteDataValuesRequest write = new WriteDataValuesRequest(OperationManager, pairs, PriorityQueueLevel.UserRequest);
            write.WriteComplete += delegate(object sender, EventArgs<bool[]> e)
            {
                for (int index = 0; index < ids.Count; index++)
                {
                    statuses[ids[index]] = e.Value == null || !e.Value[index];
                }
                // The post-write program runs whatever the write outcome, its result is ignored,
                // and it runs before WritingTerminated is raised.
                if (_postWriteProgram != null)
                {
                    _postWriteProgram.Run(OperationManager.Workspace, AllowFieldAccess.Yes);
                }
                RaiseWritingTerminated(statuses);
            };
            OperationManager.ForwardDamRequest(write);
        }

        private void AddParameter(DataModelCollection selected, uint id, bool includeReferenced)
        {
            // Skipping ids already selected keeps out duplicates and stops references that loop
            // back from being added again.
            if (selected.ContainsKey(id) || !Parameters.ContainsKey(id))
            {
                return;
            }
            ParameterDataModel parameter = Parameters[id] as ParameterDataModel;
            if (parameter == null)
            {
                return;
            }
            selected.Add(id, parameter);
            if (includeReferenced)
            {
                // References are followed one level only, because the recursive call passes false.
                // If A refers to B and B refers to C, selecting A adds A and B but not C.
                foreach (uint referenced in parameter.Specification.GetReferencedParametersID())
                {
                    AddParameter(selected, referenced, false);
                }
            }
        }

        private void RaiseWritingTerminated(IDictionary<uint, bool> statuses)
        {
            if (WritingTerminated != null)
            {
                WritingTerminated(this, new ParametersWritingEventArgs(OperationID, statuses));
            }
        }
    }
}
