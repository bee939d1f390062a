using System;
using System.Xml.Serialization;
using Ixvoto.DataAcquisition.Common;
using Ixvoto.DataAcquisition.Engine.DataModels;
using Ixvoto.DataAcquisition.Engine.Binarization;
using Ixvoto.DataAcquisition.Common.Interfaces;
using Ixvoto.DataAcquisition.Engine;
using Ixvoto.DataAcquisition.Engine.Drivers;
using System.Xml.Schema;

namespace Ixvoto.DataAcquisition.Engine.Drivers
{
    /// <summary>
    /// Base class for extraction of RVD data.
    /// </summary>
    [Serializable]
    [XmlInclude(typeof(BufferDisplayPrereadSpecification))]
    [XmlInclude(typeof(PublicRVDItem))]
    [ArchiveType(35000u)]
    [XmlInclude(typeof(RVDRefresherItemSpecification))]
    [XmlInclude(typeof(RvdInitializationItemSpecification))]
    public abstract class RVDItemSpecification : IDataModelCommonProperties, ICompilable
    {
        /// <summary>
        /// PID for archiving _existence.
        /// </summary>
        private const uint EXISTENCE_PID = 1;
        /// <summary>
        /// PID for archiving _id.
        /// </summary>
        private const uint ID_PID = 2;
        /// <summary>
        /// PID for archiving _label.
        /// </summary>
        private const uint LABEL_PID = 3;

        /// <summary>
        /// Key to indicate if the RVD Item must be displayed or not 
        /// </summary>
        private ECondition _existence;
        /// <summary>
        /// id (Unique)
        /// </summary>
        private uint _id;
        /// <summary>
        /// Label  (Unique)
        /// </summary>
        private string _label;

        /// <summary>
        /// Get the internal type of RVD Item
        /// </summary>
        [XmlIgnore]
        public abstract InternalRVDType InternalType { get; }

        /// <summary>
        /// Protected Default constructor
        /// </summary>
        protected RVDItemSpecification()
        { }

        #region Public properties

        /// <summary>
        /// Public property Id
        /// </summary>
        [ArchiveProperty(ID_PID)]
        public uint Id
        {
            get { return _id; }
            set { _id = value; }
        }

        /// <summary>
        /// Public property Label
        /// </summary>
        [ArchiveProperty(LABEL_PID)]
        public string Label
        {
            get { return _label; }
            set { _label = value; }
        }

        /// <summary>
        /// Label used when logging time status in RVD.
        /// </summary>
        [XmlIgnore]
        public string KeyForStorage
        {
            // Returns the same value as Label, so renaming the label changes the storage key.
            get { return _label; }
        }

        /// <summary>
        /// property Existence
        /// </summary>
        [ArchiveProperty(EXISTENCE_PID)]
        public ECondition Existence
        {
            get { return _existence; }
            set { _existence = value; }
        }

        #endregion

        /// <summary>
        /// Add to set the list of addresses that are used to allow detection of RVD items.
        /// </summary>
        /// <param name="addresses"></param>
        public void AddDetectionAddresses(MemoryAddressCollection addresses)
        {
            // Throws if Existence was never set.
            _existence.AddAddresses(addresses);
        }

        /// <summary>
        /// Extract the detection of RVD
        /// </summary>
        /// <param name="addItem">Indicates if the Item must be added</param>
        /// <param name="workspace">Current WorkSpace</param>
        /// <returns>Indicates whether or not the operation is a success.</returns>
        public bool ExtractRVDItem(out bool addItem, EWorkspace workspace)
        {
            addItem = false;
            // A condition that cannot be solved counts as failure, not as absence; addItem then
            // stays false.
            System.Nullable<bool> exist = Existence.SolveAsBoolean(workspace);
            if (!exist.HasValue)
            {
                return false;
            }
            // True means the item exists and should be shown; false with a true return means it is
            // hidden on purpose.
            addItem = exist.Value;
            return true;
        }
    }
}
