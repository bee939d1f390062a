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

        /// <summary>
        /// The image files the public items show, each once, in item order: under root when root is
        /// given (each missing file is handed to onMissing, and the result is then null), else the
        /// bare image names.
        /// </summary>
        public List<string> GetRequiredImagesFilenames(string root, Action<string> onMissing)
        {
            List<string> names = new List<string>();
            foreach (RVDItemSpecification item in Items)
            {
                PublicRVDItem publicItem = item as PublicRVDItem;
                if (publicItem == null) continue;
                foreach (string image in new string[] { publicItem.OnOrDownImage, publicItem.OffOrUpImage })
                {
                    if (!string.IsNullOrEmpty(image) && !names.Contains(image)) names.Add(image);
                }
            }
            if (root == null) return names;
            List<string> files = new List<string>();
            bool allFound = true;
            foreach (string name in names)
            {
                string file = System.IO.Path.Combine(root, name);
                if (!System.IO.File.Exists(file))
                {
                    allFound = false;
                    if (onMissing != null) onMissing(file);
                }
                files.Add(file);
            }
            return allFound ? files : null;
        }
    }
}
