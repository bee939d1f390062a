/*
 * Archivable description of a network command a driver offers. It holds an id, a label, the
 * ordered ids of the write operations it runs, an existence condition, a description entry, a
 * resource id and the tool it is compatible with. Each property is tied to a fixed archive
 * property id, so those numbers must stay unchanged for archived data to map back to the same
 * properties. The storage key is the decimal text of Id, and dictionary linking is never skipped.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using Ixvoto.DataAcquisition.Engine.Binarization;
using Ixvoto.DataAcquisition.Common;
using Ixvoto.DataAcquisition.Engine.Proxies;

namespace Ixvoto.DataAcquisition.Engine.Drivers
{
    /// <summary>
    /// A network command a driver offers: the write operations it runs in order (by their ids)
    /// and the condition under which the device has it.
    /// </summary>
    [Serializable]
    [ArchiveType(23000)]
    public class NetCommandSpecification : IDataModelCommonProperties, ICompilable, ITranslatableSpecification, ITraceableSpecification, IExistenceCondition, IToolCompatible
    {
        private const uint ID_PID = 1;
        private const uint LABEL_PID = 2;
        private const uint COMMANDS_SEQUENCE_PID = 3;
        private const uint EXISTENCE_CONDITION_PID = 4;
        private const uint DESCRIPTION_PID = 5;
        private const uint RESOURCE_ID_PID = 6;
        private const uint COMPATIBLE_WITH_PID = 7;

        public NetCommandSpecification()
        {
            // A new command starts with an empty operation list instead of null. The public setter
            // can still replace it, including with null.
            CommandsSequence = new List<string>();
        }

        [ArchiveProperty(ID_PID)]
        public uint Id { get; set; }

        [ArchiveProperty(LABEL_PID)]
        public string Label { get; set; }

        [ArchiveProperty(COMMANDS_SEQUENCE_PID)]
        public List<string> CommandsSequence { get; set; }

        [ArchiveProperty(EXISTENCE_CONDITION_PID)]
        public ECondition ExistenceCondition { get; set; }

        [ArchiveProperty(DESCRIPTION_PID)]
        public DictionaryEntry Description { get; set; }

        [ArchiveProperty(RESOURCE_ID_PID)]
        public ResourceIdProxy ResourceId { get; set; }

        [ArchiveProperty(COMPATIBLE_WITH_PID)]
        public Tool CompatibleWith { get; set; }

        [XmlIgnore]
        public string KeyForStorage
        {
            get { return Id.ToString(); }
        }

        [XmlIgnore]
        public bool SkipDictionaryLinking
        {
            get { return false; }
        }
    }
}
