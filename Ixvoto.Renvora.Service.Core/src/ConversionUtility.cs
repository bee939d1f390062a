/*
 * Stateless conversions between the plant's business objects and the types sent to service
 * clients. Each method hands its argument to a single converter call and returns that result
 * unchanged. Null input, copying and depth of copy are therefore whatever DTOConverter,
 * PhysicalNetworkConverter or LayoutConverter do. No state is held here, so calls may come in any
 * order.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Ixvoto.BusinessObjects;
using Ixvoto.Renvora.Service.Common;
using Ixvoto.Renvora.Service.Common.BusinessObjects;
using Ixvoto.Renvora.Service.Common.Layout.DTOs.ForService;

namespace Ixvoto.Renvora.Service.Core
{
    /// <summary>
    /// Turns the business objects of the plant into the service objects its clients receive
    /// (…2Service) and back (…FromService). Members of the same name are copied by
    /// DTOConverter; networks and layouts, which the two sides hold in another shape, by
    /// PhysicalNetworkConverter and LayoutConverter.
    /// </summary>
    public static class ConversionUtility
    {
        public static PhysicalNetwork4Service[] ConvertPhysicalNetworks2Service(IList<PhysicalNetwork> networks)
        {
            return PhysicalNetworkConverter.ToService(networks);
        }

        public static IList<PhysicalNetwork> ConvertPhysicalNetworksFromService(PhysicalNetwork4Service[] networks)
        {
            return PhysicalNetworkConverter.FromService(networks);
        }

        public static NetworkStructureDTO4Service ConvertNetworkStructureDTO2Service(NetworkStructureDTO networkStructure)
        {
            return DTOConverter.Convert<NetworkStructureDTO4Service>(networkStructure);
        }

        /// <summary>
        /// The whole collection type is the conversion target, so one DTOConverter call yields the
        /// new collection rather than converting item by item here.
        /// </summary>
        public static Collection<ModemInfo4Service> ConvertModemInfoCollection2Service(Collection<ModemInfo> modemsInfo)
        {
            return DTOConverter.Convert<Collection<ModemInfo4Service>>(modemsInfo);
        }

        public static Collection<FAXModemInfo4Service> ConvertFaxModemInfoCollection2Service(Collection<FAXModemInfo> modemsInfo)
        {
            return DTOConverter.Convert<Collection<FAXModemInfo4Service>>(modemsInfo);
        }

        /// <summary>
        /// SMSModemInfo4Service adds ServiceCenter to the ModemInfo4Service members.
        /// </summary>
        public static Collection<SMSModemInfo4Service> ConvertSmsModemInfoCollection2Service(Collection<SMSModemInfo> modemsInfo)
        {
            return DTOConverter.Convert<Collection<SMSModemInfo4Service>>(modemsInfo);
        }

        /// <summary>
        /// One way only: a PollDTO from LayoutDataManager.ReadValues carries a layout object's id
        /// and its value as invariant-culture text, empty while none is collected.
        /// </summary>
        public static Poll4Service ConvertLayoutPoll2Service(PollDTO poll)
        {
            return DTOConverter.Convert<Poll4Service>(poll);
        }

        public static LayoutImage4Service ConvertLayoutImage2Service(LayoutImage image)
        {
            return DTOConverter.Convert<LayoutImage4Service>(image);
        }

        /// <summary>
        /// Images, unlike layouts, go back through DTOConverter too.
        /// </summary>
        public static LayoutImage ConvertLayoutImageFromService(LayoutImage4Service image)
        {
            return DTOConverter.Convert<LayoutImage>(image);
        }

        public static Layout4Service ConvertLayout2Service(Layout layout)
        {
            // The namespace is written out, so this call binds to the ForService LayoutConverter.
            return Ixvoto.Renvora.Service.Common.Layout.DTOs.ForService.LayoutConverter.ToService(layout);
        }

        public static Layout ConvertLayoutFromService(Layout4Service layout)
        {
            return Ixvoto.Renvora.Service.Common.Layout.DTOs.ForService.LayoutConverter.FromService(layout);
        }
    }
}
