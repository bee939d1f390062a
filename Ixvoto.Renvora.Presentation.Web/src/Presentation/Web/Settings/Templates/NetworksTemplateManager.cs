namespace Ixvoto.Presentation.Web.Settings
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Xml;
    using Ixvoto.Enums;

    /// <summary>
    /// Reads the device naming templates of the site's /Templates/ folder. A template file is
    /// <![CDATA[<DeviceTemplate><Resource Code="0" Type="DigitalSensor" Delay="5" Name="Door" /></DeviceTemplate>]]>,
    /// one Resource element for each resource it names.
    /// </summary>
    public static class NetworksTemplateManager
    {
        #region Constants

        private const string TEMPLATE_EXTENSION = ".xml";

        #endregion

        #region Methods

        /// <summary>
        /// The templates of the folder (names only), in the order of their file names, so that a
        /// position in the list stays the same between requests. None when the folder is missing.
        /// </summary>
        public static IList<NetworksDeviceTemplate> GetAll(string templateFolder)
        {
            List<NetworksDeviceTemplate> templates = new List<NetworksDeviceTemplate>();
            if (!Directory.Exists(templateFolder))
            {
                return templates;
            }
            string[] files = Directory.GetFiles(templateFolder, "*" + TEMPLATE_EXTENSION);
            Array.Sort(files, StringComparer.OrdinalIgnoreCase);
            foreach (string file in files)
            {
                NetworksDeviceTemplate template = new NetworksDeviceTemplate();
                template.FileName = Path.GetFileNameWithoutExtension(file);
                templates.Add(template);
            }
            return templates;
        }

        /// <summary>
        /// The whole template of the file, with its resources.
        /// </summary>
        public static NetworksDeviceTemplate LoadFromFile(string fileName)
        {
            XmlDocument document = new XmlDocument();
            document.Load(fileName);

            NetworksDeviceTemplate template = new NetworksDeviceTemplate();
            template.FileName = Path.GetFileNameWithoutExtension(fileName);
            foreach (XmlElement element in document.DocumentElement.GetElementsByTagName("Resource"))
            {
                NetworksResourceTemplate resource = new NetworksResourceTemplate();
                resource.Code = element.GetAttribute("Code");
                resource.Type = (ResourceType)Enum.Parse(typeof(ResourceType), element.GetAttribute("Type"), true);
                resource.Delay = XmlConvert.ToInt32(element.GetAttribute("Delay"));
                resource.Name = element.GetAttribute("Name");
                template.Resources.Add(resource);
            }
            return template;
        }

        #endregion
    }
}
