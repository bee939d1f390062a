using System;
using Ixvoto.BusinessObjects;
using Ixvoto.DataAcquisition.Common;
using Ixvoto.DataAcquisition.Engine.Binarization;
using Ixvoto.DataAcquisition.Engine.Proxies;

namespace Ixvoto.DataAcquisition.Engine.Drivers
{
    /// <summary>
    /// A driver's reference to a dictionary text: the entry's code, and an index shown beside
    /// the translated text.
    /// </summary>
    [Serializable]
    [ArchiveType(25000u)]
    [ArchiveType(25101u, typeof(SerializableDictionary<DataModels.DataValue, DictionaryEntry>))]
    public class DictionaryEntry
    {
        private const uint ENTRY_PID = 1;
        private const uint ENTRY_INDEX_LEGACY_PID = 2;
        private const uint INDEX_PROXY_PID = 3;

        private string _entry;
        private TypeCodeIndex _index;

        public DictionaryEntry()
        {
        }

        public DictionaryEntry(string entry, TypeCodeIndex index)
        {
            _entry = entry;
            _index = index;
        }

        [ArchiveProperty(ENTRY_PID)]
        public string Entry
        {
            get { return _entry; }
            set { _entry = value; }
        }

        /// <summary>
        /// Read from old archives only, where the index was a number.
        /// </summary>
        /// <summary>
        /// The index of the entry (archived through IndexProxy).
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public TypeCodeIndex Index
        {
            get { return _index; }
            set { _index = value; }
        }

        [ArchiveProperty(ENTRY_INDEX_LEGACY_PID, true)]
        public int? EntryIndexLegacy
        {
            set { _index = value.HasValue ? new TypeCodeIndex(value.Value) : null; }
        }

        [ArchiveProperty(INDEX_PROXY_PID)]
        public TypeCodeIndexProxy IndexProxy
        {
            get { return _index == null ? null : new TypeCodeIndexProxy(_index); }
            set { _index = value == null ? null : value.Index; }
        }

        public TranslatableDescription ToTranslatableDescription()
        {
            return new TranslatableDescription(_entry, _index == null ? null : _index.Value);
        }

        public override string ToString()
        {
            return ToTranslatableDescription().ToString();
        }
    }
}
