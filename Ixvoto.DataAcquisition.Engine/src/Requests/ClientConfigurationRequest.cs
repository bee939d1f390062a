using System.Text;
using Ixvoto.DataAcquisition.Engine.DataModels;
using Ixvoto.DataAcquisition.Engine.Drivers;
using Ixvoto.DataAcquisition.Common;
using BinaryConversion;

namespace Ixvoto.DataAcquisition.Engine.Requests
{
    /// <summary>
    /// This AtomicRequest performs the client detection to assert client balance at startup and device power-up 
    /// or communication recovery
    /// </summary>
    public class ClientConfigurationRequest : ClientDetectionRequest
    {
        ///<summary>
        ///  <see cref="P:ClientConfigurationRequest.OperationDescription"/>
        ///  </summary>
        protected override string OperationDescription
        {
            get{return T.Engine.GetString(SRK.ClientDetection);}
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="T:ClientDetectionRequest"/> class.
        /// </summary>
        /// <param name="device">The device whose client is being detected</param>
        public ClientConfigurationRequest(Device device)
            : base(device)
        {
        }

        /// <summary>
        /// Performs the specialized actions deriving from the memory map acquired during the performing of 
        /// the operation
        /// </summary>
        /// <param name="memoryMap">The memory map acquired from the device</param>
        /// <returns>The request reply</returns>
        protected override DamReply ManageMemoryMap(MemoryMap memoryMap)
        {
            // Unlike verification, this applies the detected map to the device itself, so the
            // client state is overwritten rather than compared.
            this.ParentDevice.ApplyDetectedMemoryMap(memoryMap);

            // The configuration reply carries the updated device, so the change is published once
            // this reply is applied.
            ConfigurationReply updateDeviceReply = new ConfigurationReply(this.ParentNetworkInterface, this.ParentDevice);
            return updateDeviceReply;
        }
    }
}
