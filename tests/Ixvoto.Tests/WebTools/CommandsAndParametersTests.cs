using System;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.Linq;
using Ixvoto.Business;
using Ixvoto.BusinessObjects;
using Ixvoto.Enums;
using Ixvoto.Renvora.Common;
using Ixvoto.Tests.Service;
using Xunit;

namespace Ixvoto.Tests.WebTools
{
    /// <summary>
    /// The command and parameter pages (Commands, Parameters02) through the calls they make: the
    /// command manager as the web application sets it up, handing on to the running service.
    /// </summary>
    public class CommandsAndParametersTests : IClassFixture<RenvoraServiceHost>
    {
        // The LAN adapter and the first controller of stubs/DAMSERVERLib/DAMSERVER.network.xml.
        private const string Serial = "12001";

        public CommandsAndParametersTests(RenvoraServiceHost host)
        {
            CommandManager.Type = ManagerType.WEB;
        }

        private static NetworkDTO Network(string interfacePort, out Collection<InstrumentDTO> selected)
        {
            NetworkDTO network = new NetworkDTO { InterfacePort = interfacePort, Name = "LAN" };
            // The controller at address 1, and an address where the network has no device.
            network.Instruments.Add(new InstrumentDTO { NetworkAddress = "0:1", Name = "EWPLUS 974", MicroFamily = 20, ModelCode = 2, FwRelease = 5, CommandResult = string.Empty });
            network.Instruments.Add(new InstrumentDTO { NetworkAddress = "0:9", Name = "Missing", CommandResult = string.Empty });
            selected = new Collection<InstrumentDTO>(network.Instruments.ToList());
            return network;
        }

        /// <summary>
        /// The page maps the result codes: 2 done, 0 cancelled, 1 failed.
        /// </summary>
        [Fact]
        public void ACommandSentToTheSelectedDevicesComesBackWithEachDevicesResult()
        {
            Assert.NotNull(CommandManager.Instance.GetNetworkStructure());
            Collection<InstrumentDTO> selected;
            NetworkDTO network = Network(Serial, out selected);

            // "1-1": power on, as the page's list value splits it.
            Stopwatch watch = Stopwatch.StartNew();
            CommandManager.Instance.ExecuteNetworkCommand(ref network, selected, "1-1".Split('-'));

            // Both devices answer at once, so the call does not wait out the 30 s command timeout.
            Assert.True(watch.Elapsed < TimeSpan.FromSeconds(15), watch.Elapsed.ToString());

            Assert.Equal("2", network.Instruments[0].CommandResult);
            Assert.Equal("1", network.Instruments[1].CommandResult);
        }

        [Fact]
        public void ACommandToAnInterfaceTheServiceDoesNotKnowFailsAsAServiceError()
        {
            Collection<InstrumentDTO> selected;
            NetworkDTO network = Network("99999", out selected);

            Assert.Throws<ServiceProxyException>(() => CommandManager.Instance.ExecuteNetworkCommand(ref network, selected, "1-1".Split('-')));
        }

        [Fact]
        public void TheParameterListIsReadAndAWrittenValueIsReadBackFormatted()
        {
            DataAcquisitionManager.Type = ManagerType.WEB;
            DataAcquisitionManager.Instance.SetClientInformations(new ClientInfoDTO { SessionClientId = "webtools", LanguageClientId = 44 });
            Parameters setPoint = CommandManager.Instance.ReadParameters(12001, 1, 20, 2, 5, "webtools").Single(p => p.ParamLabel == "SP");

            Assert.True(CommandManager.Instance.WriteParameterValueFormatted(12001, 1, 20, 2, 5, setPoint.ParamID, "-17", setPoint.ParamType, setPoint.ParamDecPos, 44, "webtools"));
            Assert.Equal(-17.0, Convert.ToDouble(CommandManager.Instance.ReadParameterValueFormatted(12001, 1, 20, 2, 5, setPoint)));

            CommandManager.Instance.WriteParameterValueFormatted(12001, 1, 20, 2, 5, setPoint.ParamID, "-18", setPoint.ParamType, setPoint.ParamDecPos, 44, "webtools");
        }
    }
}
