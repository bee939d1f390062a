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
    /// Class specialized for manage public RVD item
    /// </summary>
    [Serializable]
    [XmlInclude(typeof(GraphicItemSpecification))]
    [XmlInclude(typeof(BackgroundItemSpecification))]
    [XmlInclude(typeof(ButtonItemSpecification))]
    [ArchiveType(35020u)]
    [XmlInclude(typeof(GeneralInfoSpecification))]
    public abstract class PublicRVDItem : RVDItemSpecification
    {
        /// <summary>
        /// archive PID used to (de)serialize public OnOrDown image.
        /// </summary>
        private const uint ON_OR_DOWN_IMAGE_PID = 10;
        /// <summary>
        /// archive PID used to (de)serialize public BlinkOrUp image.
        /// </summary>
        private const uint BLINK_OR_UP_IMAGE_PID = 11;
        /// <summary>
        /// archive PID used to (de)serialize public xPos.
        /// </summary>
        private const uint XPOS_PID = 12;
        /// <summary>
        /// archive PID used to (de)serialize public yPos.
        /// </summary>
        private const uint YPOS_PID = 13;

        /// <summary>
        /// XPos
        /// </summary>
        private int _xPos;
        /// <summary>
        /// YPos
        /// </summary>
        private int _yPos;
        /// <summary>
        /// Image associated to the On or Down state
        /// </summary>
        private string _onOrDownImage;
        /// <summary>
        /// Image associated to the Blink or Up state
        /// </summary>
        private string _blinkOrUpImage;

        /// <summary>
        /// Get the RVDType
        /// </summary>
        [XmlIgnore]
        public abstract RVDType RVDType { get; }

        /// <summary>
        /// Protected Constructor
        /// </summary>
        protected PublicRVDItem()
        { }

        #region Public properties

        /// <summary>
        /// Public property XPos
        /// </summary>
        [ArchiveProperty(XPOS_PID)]
        public int XPos
        {
            get { return _xPos; }
            set { _xPos = value; }
        }

        /// <summary>
        /// Public property YPos
        /// </summary>
        [ArchiveProperty(YPOS_PID)]
        public int YPos
        {
            get { return _yPos; }
            set { _yPos = value; }
        }

        /// <summary>
        /// Public property OnOrDownImage
        /// </summary>
        [ArchiveProperty(ON_OR_DOWN_IMAGE_PID)]
        public string OnOrDownImage
        {
            get { return _onOrDownImage; }
            set { _onOrDownImage = value; }
        }

        /// <summary>
        /// Public property OffOrUpImage
        /// </summary>
        [ArchiveProperty(BLINK_OR_UP_IMAGE_PID)]
        public string OffOrUpImage
        {
            // The property is named OffOrUp but stores and archives the blink or up image under
            // BLINK_OR_UP_IMAGE_PID.
            get { return _blinkOrUpImage;}
            set { _blinkOrUpImage = value; }
        }

        /// <summary>
        /// Get the type of Public RVDItem
        /// </summary>
        [XmlIgnore]
        public override InternalRVDType InternalType
        {
            // Every public item reports Public; subclasses differ only through RVDType.
            get { return InternalRVDType.Public; }
        }

        #endregion
    }
}
