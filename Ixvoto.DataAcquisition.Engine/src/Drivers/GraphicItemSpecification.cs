/*
 * Describes a remote display graphic item. It adds two archived conditions to the position,
 * images, id, label and existence condition it inherits from PublicRVDItem and
 * RVDItemSpecification, and reports GraphicItem as its RVD type.
 */
using System;
using System.Xml.Serialization;
using Ixvoto.DataAcquisition.Common.Interfaces;
using Ixvoto.DataAcquisition.Engine.Binarization;

namespace Ixvoto.DataAcquisition.Engine.Drivers
{
    /// <summary>
    /// A graphic item of a remote display: on while OnCondition holds, blinking while BlinkCondition holds.
    /// </summary>
    [Serializable]
    [ArchiveType(35022u)]
    public class GraphicItemSpecification : PublicRVDItem
    {
        /// <summary>
        /// PIDs 100 and 101 stay clear of the base classes' PIDs 1 to 3 and 10 to 13, which share
        /// the same archive.
        /// </summary>
        private const uint ON_CONDITION_PID = 100;
        private const uint BLINK_CONDITION_PID = 101;

        [ArchiveProperty(ON_CONDITION_PID)]
        public ECondition OnCondition { get; set; }

        [ArchiveProperty(BLINK_CONDITION_PID)]
        public ECondition BlinkCondition { get; set; }

        public GraphicItemSpecification()
        { }

        [XmlIgnore]
        public override RVDType RVDType
        {
            get { return Common.Interfaces.RVDType.GraphicItem; }
        }
    }
}
