/*
 * Archives a type code index through its value and type. Both properties read and write the
 * wrapped TypeCodeIndex directly instead of keeping copies in the proxy.
 */
using System;
using Ixvoto.BusinessObjects;
using Ixvoto.Constants;
using Ixvoto.DataAcquisition.Engine.Binarization;

namespace Ixvoto.DataAcquisition.Engine.Proxies
{
    /// <summary>
    /// Proxy of a type code index.
    /// </summary>
    [Serializable]
    [ArchiveType(40013)]
    public sealed class TypeCodeIndexProxy
    {
        private const uint VALUE_PID = 1;
        private const uint TYPE_PID = 2;

        private TypeCodeIndex _index;

        public TypeCodeIndexProxy()
        {
            // Starts from an index with a null value, which the archived Value and Type then fill
            // in.
            _index = new TypeCodeIndex((string)null);
        }

        public TypeCodeIndexProxy(TypeCodeIndex index)
        {
            _index = index;
        }

        public TypeCodeIndex Index
        {
            get { return _index; }
        }

        [ArchiveProperty(VALUE_PID)]
        public string Value
        {
            get { return _index.Value; }
            set { _index.Value = value; }
        }

        [ArchiveProperty(TYPE_PID)]
        public TypeCodeIndexType Type
        {
            get { return _index.Type; }
            set { _index.Type = value; }
        }
    }
}
