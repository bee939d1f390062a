using System;
using System.Collections.Generic;
using Ixvoto.DataAcquisition.Engine.Binarization;

namespace Ixvoto.DataAcquisition.Engine.Drivers
{
    /// <summary>
    /// The remote display part of a driver: its items, the program run before discovering them,
    /// and whether the driver carries the images part.
    /// </summary>
    [Serializable]
    [ArchiveType(TypeCodes.RVD_BODY)]
    [ArchiveType(35100, typeof(List<RVDItemSpecification>))]
    public class RVDBody
    {
        private const uint ITEMS_PID = 1;
        private const uint PRE_DISCOVERY_PROGRAM_PID = 2;
        private const uint IMAGES_BODY_PRESENCE_PID = 3;

        public RVDBody()
        {
            Items = new List<RVDItemSpecification>();
        }

        [ArchiveProperty(ITEMS_PID)]
        public List<RVDItemSpecification> Items { get; set; }

        [ArchiveProperty(PRE_DISCOVERY_PROGRAM_PID)]
        public EProgram PreDiscoveryProgram { get; set; }

        [ArchiveProperty(IMAGES_BODY_PRESENCE_PID)]
        public bool ImagesBodyPresence { get; set; }
    }
}
