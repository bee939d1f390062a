/*
 * Describes an RVD item of the Initialization kind that carries two EProgram values, RvdEnable and
 * RvdDisable. Both are archived under their own property ids and are stored and returned without
 * change.
 */
using System;
using Ixvoto.DataAcquisition.Engine.Binarization;
using System.Xml.Serialization;
using Ixvoto.BusinessObjects;

namespace Ixvoto.DataAcquisition.Engine.Drivers
{
    [Serializable]
    [ArchiveType(35041)]
    public class RvdInitializationItemSpecification : RVDItemSpecification
    {
        #region Constants
        private const uint RVD_ENABLE_PID   = 10;
        private const uint RVD_DISABLE_PID  = 11;
        #endregion

        #region PrivateMembers
        private EProgram _rvdEnable;
        private EProgram _rvdDisable;
        #endregion

        #region Constructors
        public RvdInitializationItemSpecification() {}
        #endregion

        [ArchiveProperty(RVD_ENABLE_PID)]
        public EProgram RvdEnable
        {
            get { return _rvdEnable; }
            set { _rvdEnable = value; }
        }

        [ArchiveProperty(RVD_DISABLE_PID)]
        public EProgram RvdDisable
        {
            get { return _rvdDisable; }
            set { _rvdDisable = value; }
        }

        #region VirtualResourceDriverInterfaceMembers
        [XmlIgnore]
        public override InternalRVDType InternalType
        {
            // Fixed kind, ignored by XML serialisation.
            get { return InternalRVDType.Initialization; }
        }
        #endregion
    }
}
