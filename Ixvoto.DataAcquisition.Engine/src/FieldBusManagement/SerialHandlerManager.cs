/*
 * Keeps the serial handler and port settings in step with each field bus access. Update first
 * picks the handler singleton for the access's routing protocol. It then reconfigures the port
 * through that handler, but only when the settings differ from the last ones applied. The order
 * matters because the settings are applied by the handler just chosen.
 */
using System;

using System.IO.Ports;
using Ixvoto.DataAcquisition.Common;
using Ixvoto.BusinessObjects;

namespace Ixvoto.DataAcquisition.Engine.FieldBusManagement
{
    public class SerialHandlerManager
    {
        public SerialHandlerManager() { }

        public void Update(FieldBusAccess fba, SerialPort port)
        {
            UpdateHandler(fba.RoutingProtocol);
            UpdateSettings(fba.SerialSettings, port);
        }

        private void UpdateHandler(RoutingProtocol protocol)
        {
            // The current handler is kept when one has already been chosen for the requested
            // protocol.
            if (Handler != null && protocol == Protocol)
                return;

            switch (protocol)
            {
                case RoutingProtocol.MicronetNative:
                case RoutingProtocol.MicronetModbus:
                    Handler = MicronetSerialHandler.Instance;
                    break;
                case RoutingProtocol.PCIModbus:
                    Handler = PCISerialHandler.Instance;
                    break;
                case RoutingProtocol.SMIModbus:
                    Handler = SMISerialHandler.Instance;
                    break;
                case RoutingProtocol.StandardModbus:
                    Handler = ModbusSerialHandler.Instance;
                    break;
                // Any other protocol throws before Protocol is assigned, so the previous handler
                // and protocol stay in place.
                default:
                    throw new NotImplementedException();
            }
            Protocol = protocol;
        }

        private void UpdateSettings(SerialPortSettings settings, SerialPort port)
        {
            // The first call always applies the settings; after that they are reapplied whenever
            // either Equals call reports a difference.
            if (Settings == null || !Settings.Equals(settings) || !settings.Equals(Settings))
            {
                Settings = settings;
                // Handler is set by this point, since UpdateHandler throws rather than leave it
                // null.
                Handler.ConfigureSerial(port, settings);
            }
        }

        public SerialHandler Handler { get; private set; }
        private RoutingProtocol Protocol { get; set; }
        private SerialPortSettings Settings { get; set; }
    }
}
