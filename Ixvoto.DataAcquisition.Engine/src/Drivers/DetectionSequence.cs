/*
 * Ordered list of detection rules that also records how the rules combine, And unless set
 * otherwise, and archives that setting under property id 1. RemoveAny drops rules by their
 * identity code class flags.
 */
using System;
using System.Collections.Generic;
using Ixvoto.DataAcquisition.Engine.ProtocolCodecs;
using System.Xml.Serialization;
using Ixvoto.DataAcquisition.Engine.Binarization;

namespace Ixvoto.DataAcquisition.Engine.Drivers
{
    [Serializable, ArchiveType(20100)]
    public class DetectionSequence : List<DetectionRule>
    {
        #region V6 Properties

        private const UInt32 DETECTION_SEQUENCE_TYPE_PID = 1;
        private const int DEFAULT_CAPACITY = 2;
        private DetectionSequenceType _sequenceType;
        #endregion

        public DetectionSequence() : this(DEFAULT_CAPACITY)
        {
        }

        public DetectionSequence(int capacity)
            : base(capacity)
        {
            _sequenceType = DetectionSequenceType.And;
        }

        public void RemoveAny(IdentityCodeClass idClass)
        {
            // The index moves on only when nothing was removed, since RemoveAt shifts the next
            // rule into the current slot.
            for (int index = 0; index < this.Count; /* noop */)
            {
                DetectionRule rule = this[index];
                // A rule is removed when its class holds every bit of idClass, extra bits allowed;
                // an idClass of zero therefore removes all rules.
                if ((rule.IdentityCodeClass & idClass) == idClass)
                {
                    RemoveAt(index);
                }
                else
                {
                    index++;
                }
            }
        }

        [ArchiveProperty(DETECTION_SEQUENCE_TYPE_PID)]
        public DetectionSequenceType SequenceType
        {
            get { return _sequenceType; }
            set { _sequenceType = value; }
        }    
    }
}
