/*
 * Archivable wrapper around a ResourceId: its properties read and write the wrapped object
 * directly, so archive loading fills that object field by field. The type code index is archived
 * through TypeCodeIndexProxy, while an older integer form is still accepted on load but has no
 * getter.
 */
using System;
using System.Xml.Serialization;
using Ixvoto.DataAcquisition.Engine.Binarization;

namespace Ixvoto.DataAcquisition.Engine.Proxies
{
    [Serializable]
    [ArchiveType(40012)]
    public sealed class ResourceIdProxy
    {
        #region V6 archives PIDs
        private const uint TYPE_CODE_PID = 1;
        private const uint TYPE_CODE_INDEX_LEGACY_PID = 2;
        private const uint TIEBREAKER_PID = 3;
        private const uint TYPE_CODE_INDEX_PROXY_PID = 4;
        #endregion

        private Ixvoto.BusinessObjects.ResourceId _resourceId;

        public ResourceIdProxy()
        {
            // The setters dereference the wrapped id, so archive loading needs this placeholder,
            // built from dummy constants, for the archived values to overwrite.
            _resourceId = new Ixvoto.BusinessObjects.ResourceId(Consts.DUMMY_RESOURCE_ID, Ixvoto.DataAcquisition.Common.Consts.DUMMY_RESOURCE_TYPE_CODE_INDEX); 
        }

        public ResourceIdProxy(Ixvoto.BusinessObjects.ResourceId resourceId)
        {
            // The given object is wrapped, not copied, so changes through the proxy reach the
            // caller's object; with null, the TypeCode, Tiebreaker and index accessors throw while
            // ToString returns a constant.
            _resourceId = resourceId;
        }

        public override string ToString()
        {
            if (_resourceId != null) 
            {
                return _resourceId.ToString();
            } 
            else 
            {
                return Consts.EMBEDDED_DEVICE2_TYPE_CODE;
            }
        }

        [System.Xml.Serialization.XmlIgnore]
        public Ixvoto.BusinessObjects.ResourceId ResourceId
        {
            get { return _resourceId; }
        }

        [ArchiveProperty(TYPE_CODE_PID)]
        public string TypeCode
        {
            get
            {
                return _resourceId.TypeCode;
            }
            set
            {
                _resourceId.TypeCode = value;
            }
        }

        [XmlIgnore, ArchiveProperty(TYPE_CODE_INDEX_LEGACY_PID, true)]
        public int? TypeCodeIndexLegacy 
        {
            // Old archives hold the index as a plain int: a value becomes a new TypeCodeIndex, and
            // null clears the index.
            set
            {
                if (value != null)
                {
                    _resourceId.Index = new BusinessObjects.TypeCodeIndex((int)value);
                } 
                else 
                {
                    _resourceId.Index = null;
                }
            }
        }

        [ArchiveProperty(TIEBREAKER_PID)]
        public int? Tiebreaker
        {
            get
            {
                return _resourceId.Tiebreaker;
            }
            set
            {
                _resourceId.Tiebreaker = value;
            }
        }

        [ArchiveProperty(TYPE_CODE_INDEX_PROXY_PID)]
        public TypeCodeIndexProxy TypeCodeIndex
        {
            // Returns null when no index is set; setting null clears the index, otherwise the
            // proxy's Index is stored.
            get
            {
                if (_resourceId.Index != null)
                {
                    return new TypeCodeIndexProxy(_resourceId.Index);
                }
                return null;
            }
            set
            {
                if (value == null)
                {
                    _resourceId.Index = null;
                } else {
                    _resourceId.Index = value.Index;
                }
            }
        }
    }
}
