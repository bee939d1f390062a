using System;
using Ixvoto.DataAcquisition.DriverGenerator.Common;
using Ixvoto.Constants;
namespace Ixvoto.DataAcquisition.DriverGenerator.Processors
{
    /// <summary>
    /// This class defines a mapping between a type and any of the possible client classifications.
    /// </summary>
    public class ClientClassificationMap
    {
        /// <summary>
        /// Matched as a literal signature in both version maps, unlike the other entries which come
        /// from settings.
        /// </summary>
        private const string COMMAND = "RTCCommand";
        private string m_typename;
        /// <summary>
        /// Null for NetCommand entries, which have no resource type.
        /// </summary>
        private ResourceType? m_restype;
        private ClientClassification m_classification;
        /// <summary>
        /// Defines an instance of the mapping class
        /// </summary>
        /// <param name="typeSignature">Type signature of the mapping</param>
        /// <param name="resourceType">to be used if not net command</param>
        /// <param name="clientClassification">to be assigned to the mapping</param>
        public ClientClassificationMap(string typeSignature, ResourceType? resourceType, ClientClassification clientClassification)
        {
            m_typename = typeSignature;
            m_restype = resourceType;
            m_classification = clientClassification;
        }
        /// <summary>
        /// The collection of maps associated with this version
        /// </summary>
        /// <param name="version">Version dependent mapping</param>
        /// <returns></returns>
        public static ClientClassificationMap[] Map(P0435Version version)
        {
            switch (version)
            {
                case P0435Version.V3_16: return m_map3;
                case P0435Version.V4_1: return m_map4;
                // Any version other than the two listed throws, so a new version needs both its
                // own map and a case here.
                default: throw new Exception(Properties.Resources.EXCEPTION_UnmatchedVersion);
            }
        }
        /// <summary>
        /// Version independent comparison of type classification input to RTC.
        /// </summary>
        /// <param name="version">Version independent comparison</param>
        /// <param name="classificationString">Type signature to be compared</param>
        /// <returns>True, is _Command type</returns>
        public static bool IsRTC(P0435Version version, string classificationString)
        {
            switch (version)
            {
                // Both versions compare against the same setting; the switch only rejects unknown
                // versions.
                case P0435Version.V3_16: return classificationString == Properties.Settings.Default.SubscriptionType;
                case P0435Version.V4_1: return classificationString == Properties.Settings.Default.SubscriptionType;
                default: throw new Exception(Properties.Resources.EXCEPTION_UnmatchedVersion);
            }
        }
        /// <summary>
        /// The mapping type signature
        /// </summary>
        public string TypeSignature { get { return m_typename; } }
        /// <summary>
        /// Mapping resource type or nullable if not resource type.
        /// </summary>
        public ResourceType? ResourceType { get { return m_restype; } }
        /// <summary>
        /// Client classification of the mapping.
        /// </summary>
        public ClientClassification ClientClassification { get { return m_classification; } }
        /// <summary>
        /// Static field initializers run in textual order, but these arrays depend only on settings
        /// and COMMAND, which is already set as a constant.
        /// </summary>
        static private ClientClassificationMap[] m_map3 =
            new ClientClassificationMap[]
                {
                    new ClientClassificationMap(Properties.Settings.Default.P0435RTC3,Ixvoto.Constants.ResourceType.RestrictedTerminatorCapacity,ClientClassification.Resource),
                    new ClientClassificationMap(Properties.Settings.Default.P0435CTC3,Ixvoto.Constants.ResourceType.ClientTerminatorCapacity,ClientClassification.Resource),
                    new ClientClassificationMap("Ixvoto.DataAcquisition.Drivers.Common.Resource.ResourcesD_BP",Ixvoto.Constants.ResourceType.DataBlockPrecisionCapacity,ClientClassification.Resource),
                    new ClientClassificationMap("Ixvoto.DataAcquisition.Drivers.Common.Resource.ResourcesD_BS",Ixvoto.Constants.ResourceType.DataBlockScalerCapacity,ClientClassification.Resource),
                    new ClientClassificationMap(COMMAND,null,ClientClassification.NetCommand),
                    new ClientClassificationMap(Properties.Settings.Default.SubscriptionType,null,ClientClassification.NetCommand),
                };
        static private ClientClassificationMap[] m_map4 =
            new ClientClassificationMap[]
                {
                    new ClientClassificationMap(Properties.Settings.Default.P0435RTC3,Ixvoto.Constants.ResourceType.RestrictedTerminatorCapacity,ClientClassification.Resource),
                    new ClientClassificationMap("Ixvoto.DataAcquisition.Drivers.Common.Resource.ResourcesACT",Ixvoto.Constants.ResourceType.RestrictedTerminatorCapacity,ClientClassification.Resource),
                    new ClientClassificationMap("Ixvoto.DataAcquisition.Drivers.Common.Resource.ResourcesACT",Ixvoto.Constants.ResourceType.ClientTerminatorCapacity,ClientClassification.Resource),
                    new ClientClassificationMap(Properties.Settings.Default.P0435CTC3,Ixvoto.Constants.ResourceType.ClientTerminatorCapacity,ClientClassification.Resource),
                    new ClientClassificationMap("Ixvoto.DataAcquisition.Drivers.Common.Resource.ResourcesD_BP",Ixvoto.Constants.ResourceType.DataBlockPrecisionCapacity,ClientClassification.Resource),
                    new ClientClassificationMap("Ixvoto.DataAcquisition.Drivers.Common.Resource.ResourcesD_BS",Ixvoto.Constants.ResourceType.DataBlockScalerCapacity,ClientClassification.Resource),
                    new ClientClassificationMap(COMMAND,null,ClientClassification.NetCommand),
                    new ClientClassificationMap(Properties.Settings.Default.CommandBlock,null,ClientClassification.NetCommand),
                    new ClientClassificationMap(Properties.Settings.Default.SubscriptionType,null,ClientClassification.NetCommand),
                    new ClientClassificationMap(Properties.Settings.Default.AttributeType,null,ClientClassification.Resource),
                };
    }
}
