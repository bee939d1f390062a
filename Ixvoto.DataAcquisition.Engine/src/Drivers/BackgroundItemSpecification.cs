/*
 * Describes a remote-display item whose type is always background, adding only a horizontal and a
 * vertical offset to what the base item archives.
 */
using System;
using System.Xml.Serialization;
using Ixvoto.DataAcquisition.Common.Interfaces;
using Ixvoto.DataAcquisition.Engine.Binarization;

namespace Ixvoto.DataAcquisition.Engine.Drivers
{
    /// <summary>
    /// The background image of a remote display, drawn at an offset.
    /// </summary>
    [Serializable]
    [ArchiveType(35021u)]
    public class BackgroundItemSpecification : PublicRVDItem
    {
        private const uint X_OFFSET_PID = 100;
        private const uint Y_OFFSET_PID = 101;

        /// <summary>
        /// Offsets are signed ints, so negative values are allowed.
        /// </summary>
        [ArchiveProperty(X_OFFSET_PID)]
        public int XOffset { get; set; }

        [ArchiveProperty(Y_OFFSET_PID)]
        public int YOffset { get; set; }

        public BackgroundItemSpecification()
        { }

        [XmlIgnore]
        public override RVDType RVDType
        {
            // Fixed by the class rather than archived, hence XmlIgnore.
            get { return Common.Interfaces.RVDType.Background; }
        }
    }
}
