/*
 * Holds a modem's port, description and device id. The parameterless constructor leaves them
 * unset, and FAXModemInfo passes its three values to the other constructor.
 */
namespace Ixvoto.BusinessObjects
{
    /// <summary>
    /// A modem the router can dial through.
    /// </summary>
    public class ModemInfo
    {
        public ModemInfo()
        {
        }

        public ModemInfo(string port, string description, int deviceID)
        {
            Port = port;
            Description = description;
            DeviceID = deviceID;
        }

        public int DeviceID { get; set; }

        public string Description { get; set; }

        public string Port { get; set; }
    }
}
