namespace Ixvoto.DataAcquisition.DriverGenerator.Processors
{
    /// <summary>
    /// Tells whether a client row becomes a resource or a network command; the network command type
    /// then depends on the protocol.
    /// </summary>
    public enum ClientClassification
    {
        /// <summary>
        /// Classifies the client as a <see cref="Ixvoto.DataAcquisition.Engine.Drivers.Resource">Resource</see>.
        /// </summary>
        Resource,

        /// <summary>
        /// Classifies the client as a <see cref="Ixvoto.DataAcquisition.Engine.Drivers.NetModBusCommand">NetModBusCommand</see> or as a <see cref="Ixvoto.DataAcquisition.Engine.Drivers.NetCommand">NetCommand</see>.
        /// </summary>
        NetCommand
    }
}
