using System;
using System.Globalization;
using System.IO;
using System.Xml;

namespace Ixvoto.Presentation.Common
{
    /// <summary>
    /// Reads which RVD mask serves a device model from the file ConfigurationTypes.xml in the RVD
    /// root folder: one ConfigurationType element a model (attributes MicroFamily and PoliCode),
    /// naming the mask folder under the root (FwMaskFolder), the mask file in it (ModelFileName)
    /// and the code the service decodes its display with (FactoryCode). The service reads the mask
    /// itself from RootFolder/FwMaskFolder/ModelFileName.
    /// </summary>
    public class ConfigurationTypeReader
    {
        /// <summary>
        /// Name of the file in the RVD root folder.
        /// </summary>
        public const string CONFIGURATION_FILE = "ConfigurationTypes.xml";

        /// <summary>
        /// Mask folder of a model the file doesn't name: the common resources, which hold no mask.
        /// </summary>
        public const string NO_MASK_FOLDER = "RESOURCES";

        /// <summary>
        /// Fills FwMaskFolder, ModelFileName and FactoryCode of the device from the entry of its
        /// family and model; with no entry (or no file) FwMaskFolder is NO_MASK_FOLDER.
        /// </summary>
        public RvdDeviceInfo ReadConfiguration(RvdDeviceInfo rvdDeviceInfo, string rootFolder)
        {
            rvdDeviceInfo.FwMaskFolder = NO_MASK_FOLDER;
            string file = Path.Combine(rootFolder ?? string.Empty, CONFIGURATION_FILE);
            if (!File.Exists(file))
            {
                return rvdDeviceInfo;
            }

            XmlDocument document = new XmlDocument();
            document.Load(file);
            foreach (XmlNode node in document.DocumentElement.SelectNodes("ConfigurationType"))
            {
                if (ReadInt(node, "MicroFamily") == rvdDeviceInfo.MicroFamily && ReadInt(node, "PoliCode") == rvdDeviceInfo.PoliCode)
                {
                    rvdDeviceInfo.FwMaskFolder = node.Attributes["FwMaskFolder"].Value;
                    rvdDeviceInfo.ModelFileName = node.Attributes["ModelFileName"].Value;
                    rvdDeviceInfo.FactoryCode = node.Attributes["FactoryCode"] == null ? null : node.Attributes["FactoryCode"].Value;
                    break;
                }
            }
            return rvdDeviceInfo;
        }

        private static int ReadInt(XmlNode node, string name)
        {
            XmlAttribute attribute = node.Attributes[name];
            return attribute == null ? -1 : Convert.ToInt32(attribute.Value, CultureInfo.InvariantCulture);
        }
    }
}
