using System;
using System.Xml.Serialization;
using Ixvoto.DataAcquisition.Engine.Binarization;
using Ixvoto.DataAcquisition.Engine.ProtocolCodecs;

namespace Ixvoto.DataAcquisition.Engine.Drivers
{
    /// <summary>
    /// One step of a driver's detection: the command that asks the device to identify itself, and
    /// the check of its reply. A satisfied rule may also yield an identity code of the device.
    /// </summary>
    [Serializable]
    [XmlInclude(typeof(StandardDetectionRule))]
    [ArchiveType(20101u)]
    public abstract class DetectionRule
    {
        private const uint IDENTITY_CODE_CLASS_PID = 100;
        private const uint IDENTITY_CODE_TYPE_PID = 101;

        protected DetectionRule()
        {
        }

        /// <summary>
        /// The kind of identity code the rule yields; NotAnIdentityCode for none.
        /// </summary>
        [ArchiveProperty(IDENTITY_CODE_CLASS_PID)]
        public IdentityCodeClass IdentityCodeClass { get; set; }

        /// <summary>
        /// The IdentityCode type built from the reply.
        /// </summary>
        [ArchiveProperty(IDENTITY_CODE_TYPE_PID)]
        public Type IdentityCodeType { get; set; }

        /// <summary>
        /// The identification command for a device at these coordinates.
        /// </summary>
        public CommandCodec GenerateIdentificationCommand(NetworkCoordinates networkCoordinates)
        {
            return SpecializedGenerateIdentificationCommand(networkCoordinates);
        }

        protected abstract CommandCodec SpecializedGenerateIdentificationCommand(NetworkCoordinates networkCoordinates);

        /// <summary>
        /// True when the decoded reply satisfies the rule.
        /// </summary>
        public abstract bool IsSatisfied(byte[] receivedData, EWorkspace workspace);

        /// <summary>
        /// The identity code the decoded reply carries; null when the rule yields none.
        /// </summary>
        public abstract IdentityCode AsIdentityCode(byte[] receivedData, EWorkspace workspace);
    }
}
