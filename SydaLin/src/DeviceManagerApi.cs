/*
 * Exposes three device operations to COM clients: building a firmware package file from a HEX
 * image, writing such a package to a device reached through a numbered COM port, and formatting
 * the device on a port. Each method casts the caller's response object to DeviceManagerApiResponse
 * and fills it with provisional values. At the first step that fails, it overwrites IsError,
 * Message, DetailedMessage and ResponseCode and returns; otherwise it writes a success message at
 * the end. Failures inside the wrapped steps are reported through that object, not rethrown.
 * During WriteFwx, progress from the device proxy is relayed to COM event sinks through
 * OperationProgressEvent.
 */
using System;
using System.Linq;
using System.Runtime.InteropServices;
using Ixvoto.DeviceManager.Business;

namespace SydaLin
{
    /// <summary>
    /// With ClassInterfaceType.None no class interface is generated, so clients reach the methods
    /// only through IDeviceManagerApi. ComSourceInterfaces publishes IDeviceManagerApiEvents as the
    /// outgoing event interface.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]	
    [Guid("a3792f0d-3bef-40be-be61-e1ba7fe0b11b")]
    [ComVisible(true)]
    [ComSourceInterfaces(typeof(IDeviceManagerApiEvents))]  
    public class DeviceManagerApi : IDeviceManagerApi
    {
             
           /// <summary>
           /// Loads the HEX image, no larger than hexFileLimitInBytes. It then checks the extended
           /// start address only when the extended area is enabled, builds the package and saves
           /// it. Each stage has its own response code, ERRGENFWX00001 to 00004, so a caller can
           /// tell which stage failed even where two stages share the same Message. The int
           /// arguments are narrowed by casts to UInt16 or Byte; in an unchecked context an
           /// out-of-range value is truncated, so a release of 300 becomes 44.
           /// </summary>
           public void GenerateFwxFile(String hexInputFullFilePath, String fwxOutputFullFilePath, Boolean extendedAreaEnabled, int extendedAreaStartAddress, int familiyUShort, int releaseByte, int ICFUShort, int driverUShort, int encryptionByte, String microProcessorType, int bootLoaderSizeInt, int hexFileLimitInBytes, Object responseObject)
        {
            // The cast throws InvalidCastException if the caller passes any other object, before
            // any response field is set.
            DeviceManagerApiResponse responsesObject = (DeviceManagerApiResponse)responseObject;
            // These are provisional values; every return path below overwrites all four response
            // fields.
            responsesObject.IsError = false;
            responsesObject.Message = "GenerateFwxFile Called";
            responsesObject.DetailedMessage = string.Format("hexFileInput: {0} fwxFileOutput: {1} extendedAreaEnabled: {2} extendedAreaStartAddress: {3} familiyUShort: {4} releaseByte: {5}           ICF: {6}              driver: {7}               encryption: {8}", hexInputFullFilePath, fwxOutputFullFilePath, extendedAreaEnabled, extendedAreaStartAddress, familiyUShort, releaseByte, ICFUShort, driverUShort, encryptionByte);
            byte[] inputHex = null;
            try
            {
                inputHex = DeviceApplicationPackage.LoadHEX(hexInputFullFilePath, hexFileLimitInBytes);
            }
            catch (Exception exception)
            {
                responsesObject.IsError = true;
                responsesObject.Message = ("Error reading from input file " + hexInputFullFilePath);
                responsesObject.DetailedMessage = exception.Message;
                responsesObject.ResponseCode = "ERRGENFWX00001";
                return;
            }
            
            // This runs whether or not the extended area is enabled, because the constructor
            // always receives the first three elements as the page, MSB and LSB bytes.
            byte[] calculatedExtendedAreaStartAddressPageMSBLSB = DeviceApplicationPackage.CalculateExtendedAreaStartAddressPageMSBLSB(extendedAreaStartAddress);

            if (extendedAreaEnabled == true)
            {
                // The check is made against the loaded image. A false result stops here with
                // ERRGENFWX00002, before any package is built.
                if (DeviceApplicationPackage.ValidateExtendedApplicationAreaStartAddress(extendedAreaStartAddress, inputHex) == false)
                {
                    responsesObject.IsError = true;
                    responsesObject.Message = "EXTENDED AREA START ADDRESS IS TOO SMALL";
                    responsesObject.DetailedMessage = "";
                    responsesObject.ResponseCode = "ERRGENFWX00002";
                    return; 
                }
            }

            DeviceApplicationPackage fwxPackage = null;
            try
            {
                fwxPackage = new DeviceApplicationPackage((UInt16)familiyUShort, (Byte)releaseByte, (UInt16)ICFUShort, (UInt16)driverUShort, (Byte)encryptionByte, inputHex, microProcessorType, bootLoaderSizeInt,
                                                      extendedAreaEnabled,
                                                      calculatedExtendedAreaStartAddressPageMSBLSB[0],
                                                      calculatedExtendedAreaStartAddressPageMSBLSB[1],
                                                      calculatedExtendedAreaStartAddressPageMSBLSB[2]);
            }
            catch (Exception exception)
            {
                responsesObject.IsError = true;
                responsesObject.Message = "Failed to create application package";
                responsesObject.DetailedMessage = exception.Message;
                responsesObject.ResponseCode = "ERRGENFWX00003";
                return;
            }

            try
            {
                fwxPackage.Save(fwxOutputFullFilePath);
            }
            catch (Exception exception)
            {
                responsesObject.IsError = true;
                responsesObject.Message = "Failed to create application package";
                responsesObject.DetailedMessage = exception.Message;
                responsesObject.ResponseCode = "ERRGENFWX00004";
                return;
            }
            responsesObject.IsError = false;
            responsesObject.Message = "File succesfully saved to " + fwxOutputFullFilePath;
            responsesObject.DetailedMessage = "File succesfully saved to " + fwxOutputFullFilePath;
            // An empty ResponseCode is what marks success in every method of this class.
            responsesObject.ResponseCode = ""; 
            return;
        }

        /// <summary>
        /// Loads a package file and opens a proxy on the named port. It then clears the
        /// application-enabled state in the header, writes the application data, and only after
        /// that writes the application header. When the target is the network interface, it next
        /// validates the upgrade over the serial link and writes the not-enabled header again. Each
        /// step that fails stops the sequence, with codes ERRWRTMFK00001 to 00006 marking the step.
        /// </summary>
        public void WriteFwx(String fwxInputFullFilePath, int comPortNumber, Boolean writeFirmwareToNetworkInterface, string deviceAddress, int deviceBaudRate, int deviceParity, int deviceProtocol, Object responseObject)
        {
            // The port name is built by concatenation, so 3 gives "COM3". No range check is
            // applied.
            string deviceComPort = "COM" + comPortNumber;
            DeviceManagerApiResponse responsesObject = (DeviceManagerApiResponse)responseObject;
            responsesObject.IsError = false;
            responsesObject.Message = "GenerateFwxFile Called";
            responsesObject.DetailedMessage = string.Format("fwxFileInput: {0} writeFirmwareToNetworkInterface: {1}", fwxInputFullFilePath, writeFirmwareToNetworkInterface);

            DeviceApplicationPackage fwxApplicationPackage = null;
            try
            {
                fwxApplicationPackage = new DeviceApplicationPackage(fwxInputFullFilePath);
            }
            catch (Exception exception)
            {
                responsesObject.IsError = true;
                responsesObject.Message = ("Error reading from input file " + fwxInputFullFilePath);
                responsesObject.DetailedMessage = exception.Message;
                responsesObject.ResponseCode = "ERRWRTMFK00001";
                return;
            }

            // Rebuilds the integer start address from the three bytes stored in the package. It is
            // computed even for a non-extended package, and it is split back into bytes again
            // before the header write.
            int extendedAreaStartAddress = DeviceApplicationPackage.calculateExtendedAreaStartAddressFromBytes(fwxApplicationPackage.ExtendedAreaStartAddressPage,
                                                                                                                fwxApplicationPackage.ExtendedAreaStartAddressMSB,
                                                                                                                fwxApplicationPackage.ExtendedAreaStartAddressLSB); 
    

            MultiFunctionKeyProxy mfkProxy = null;
            try
            {
                mfkProxy = new MultiFunctionKeyProxy(deviceComPort);
            }
            catch (Exception exception)
            {
                 responsesObject.IsError = true;
                 responsesObject.Message = "Error instantiating MFK proxy on port COM" + comPortNumber;
                 responsesObject.DetailedMessage = exception.Message;
                 responsesObject.ResponseCode = "ERRWRTMFK00002";
                 return;
            }

            if (mfkProxy == null)
            {
                responsesObject.IsError = true;
                responsesObject.Message = "Error instantiating MFK proxy on port COM" + comPortNumber;
                responsesObject.DetailedMessage ="Object Created is null";
                responsesObject.ResponseCode = "ERRWRTMFK00003";
                
            }
            else
            {   

                // The handler is attached before the first write, so progress from every later
                // proxy call is forwarded to OperationProgressEvent.
                mfkProxy.ProgressNotification += new MultiFunctionKeyProxy.ProgressNotificationEventHandler(mfkProxy_ProgressNotification);
                try
                {
                    // The header flag is written before any application data. If this fails, the
                    // method stops with ERRWRTMFK00004 and no payload has been sent.
                    mfkProxy.WriteHeaderApplicationNotEnabled(writeFirmwareToNetworkInterface);
                }
                catch (Exception exception)
                {
                    responsesObject.IsError = true;
                    responsesObject.Message = "Error in Write Header of flag 'ApplicationNotEnabled'";
                    responsesObject.DetailedMessage = exception.Message;
                    responsesObject.ResponseCode = "ERRWRTMFK00004";
                    return;                    
                }

                try
                {
                    byte[] dataToWrite;
                    //normal application
                    if (fwxApplicationPackage.ExtendedAreaEnabled == false)
                    {
                        dataToWrite = mfkProxy.CreateApplicationDataToWrite(fwxApplicationPackage.Encryption, fwxApplicationPackage.Payload,
                                                                                        fwxApplicationPackage.MicroProcessorType,
                                                                                        fwxApplicationPackage.BootLoaderSize);

                        mfkProxy.WriteApplicationData(dataToWrite, writeFirmwareToNetworkInterface);
                    }
                    //extended application
                    else
                    {
                        byte[] crc;
                        byte[] extendedAreaData;

                        // In extended mode the proxy returns both the area data and its CRC
                        // through out parameters, and both are passed to the extended write
                        // together with the start address.
                        mfkProxy.CreateApplicationDataToWriteExtendedMode(fwxApplicationPackage.Encryption, fwxApplicationPackage.Payload,
                                                                                                 fwxApplicationPackage.MicroProcessorType,
                                                                                                 fwxApplicationPackage.BootLoaderSize,
                                                                                                 (UInt32)extendedAreaStartAddress,
                                                                                                 out extendedAreaData, out crc);
                
                        mfkProxy.WriteApplicationDataExtendedMode(extendedAreaData, (UInt32)extendedAreaStartAddress, crc, writeFirmwareToNetworkInterface);
                    }
                }
                catch (Exception exception)
                {
                    responsesObject.IsError = true;
                    responsesObject.Message = "Error in Write Application Data";
                    responsesObject.DetailedMessage = exception.Message;
                    responsesObject.ResponseCode = "ERRWRTMFK00005";
                    return;
                }

                
                try
                {
                    // The integer address is split back into page, MSB and LSB bytes so the header
                    // carries the same three values that were stored in the package.
                    byte[] calculatedExtendedAreaStartAddressPageMSBLSB = DeviceApplicationPackage.CalculateExtendedAreaStartAddressPageMSBLSB(extendedAreaStartAddress);
                    mfkProxy.WriteApplicationHeader(fwxApplicationPackage.ICF, fwxApplicationPackage.Family, fwxApplicationPackage.Release, fwxApplicationPackage.Encryption,  fwxApplicationPackage.Driver, fwxApplicationPackage.ExtendedAreaEnabled, 
                                            calculatedExtendedAreaStartAddressPageMSBLSB[0], calculatedExtendedAreaStartAddressPageMSBLSB[1], calculatedExtendedAreaStartAddressPageMSBLSB[2], 
                                            writeFirmwareToNetworkInterface);

                    // Validation talks to the device at deviceAddress with the given baud rate.
                    // The parity and protocol ints are cast straight to the proxy's enum types, so
                    // a value with no matching member passes through unchanged.
                    if (writeFirmwareToNetworkInterface)
                    {
                        Boolean validateApplicationUpgradeSucceeded = false;

                        try
                        {
                            try
                            {
                                DeviceProxy currendDevice = DeviceManagerSession.Instance.CurrentDevice;
                                validateApplicationUpgradeSucceeded = NetworkInterfaceProxy.ValidateApplicationUpgrade(fwxApplicationPackage.Family, fwxApplicationPackage.Release, 
                                                                                             deviceComPort, deviceAddress, deviceBaudRate,
                                                                                             (NetworkInterfaceProxy.ValidateApplicationUpgradeParityType)deviceParity,
                                                                                             (NetworkInterfaceProxy.ValidateApplicationUpgradeProtocolType)deviceProtocol);
                            }
                            catch (Exception ex)
                            {
                                throw ex;
                            }
                                                                             
                        }
                        finally
                        {
                            // Because this is in a finally block, the not-enabled header is
                            // written again whether validation returned or threw. An exception
                            // thrown here replaces any exception from validation.
                            mfkProxy.WriteHeaderApplicationNotEnabled(writeFirmwareToNetworkInterface);
                        }

                        if (validateApplicationUpgradeSucceeded == false)
                        {
                            // A failed validation is turned into an exception so it reaches the
                            // outer catch and is reported as ERRWRTMFK00006, the same code as a
                            // failed header write.
                            throw new DeviceManagerModel.ApplicationUpgradeFailed();
                        }

                       
                    }
                }
                catch (Exception exception)
                {
                    responsesObject.IsError = true;
                    responsesObject.Message = "Error in Write Application Header";
                    responsesObject.DetailedMessage = exception.Message;
                    responsesObject.ResponseCode = "ERRWRTMFK00006";
                    return;
                }

                
                // This point is reached only after the data write, the header write and, where
                // requested, a successful validation.
                String message = "WriteSuccessful";
                responsesObject.IsError = false;
                responsesObject.Message = message;
                responsesObject.DetailedMessage = message;
                responsesObject.ResponseCode = "";
                return;
            }

        }

        /// <summary>
        /// Asks the proxy to format the device. A false return maps to ERRFMTMFK00001, the two
        /// proxy exceptions to 00002 and 00003, and any other exception to 00004. Only the last of
        /// these copies the exception text into DetailedMessage.
        /// </summary>
        public void FormatMfk(int comPortNumber, Object responseObject)
        {
            DeviceManagerApiResponse responsesObject = (DeviceManagerApiResponse)responseObject;
            responsesObject.IsError = false;
            responsesObject.Message = "GenerateFwxFile Called";
            responsesObject.DetailedMessage = string.Format("comPortNumber: {0}", comPortNumber);

            MultiFunctionKeyProxy mfkProxy = new MultiFunctionKeyProxy("COM" + comPortNumber);

            try
            {
                 Boolean result = mfkProxy.Format();
                 if (result == false)
                 {
                    String message = "Format did not succeed";
                    responsesObject.IsError = true;
                    responsesObject.Message = message;
                    responsesObject.DetailedMessage = message;
                    responsesObject.ResponseCode = "ERRFMTMFK00001";
                    return;
                
                 }
            }
            catch (MultiFunctionKeyProxy.UnableToCommunicateWithDeviceException)
            {
                String message = "Unable To Communicate With Device Exception";
                responsesObject.IsError = true;
                responsesObject.Message = message;
                responsesObject.DetailedMessage = message;
                responsesObject.ResponseCode = "ERRFMTMFK00002";
                return;
            }
            catch (MultiFunctionKeyProxy.UnableToOpenComPortException)
            {
                String message = "Unable To Open Com Port Exception";
                responsesObject.IsError = true;
                responsesObject.Message = message;
                responsesObject.DetailedMessage = message;
                responsesObject.ResponseCode = "ERRFMTMFK00003";
                return;
            }
            catch (Exception exception)
            {
                String message = "Unable To Format Mfk";
                responsesObject.IsError = true;
                responsesObject.Message = message;
                responsesObject.DetailedMessage = exception.Message;
                responsesObject.ResponseCode = "ERRFMTMFK00004";
                return;
            }

            String returnMessage =  "Mfk Successfully Formatted";
            responsesObject.IsError = false;
            responsesObject.Message = returnMessage;
            responsesObject.DetailedMessage = returnMessage;
            responsesObject.ResponseCode = "";
            return;
        
        
        
        
        }





        /// <summary>
        /// Turns each proxy progress callback into one text line. For example, percent 40 at
        /// address 4096 produces "40 %  address: 4096".
        /// </summary>
        private void mfkProxy_ProgressNotification(int percent, UInt16 address)
        {
            this.NotifyOperationProgress(percent + " %  address: " + address);
        }
       
		
		
		/// <summary>
		/// COM connects this event to the sink method whose name matches it, OperationProgressEvent
		/// with DispId 1 in IDeviceManagerApiEvents.
		/// </summary>
		public event EventDelegate OperationProgressEvent;

        /// <summary>
        /// The delegate type is hidden from COM; clients see only the event through the source
        /// interface.
        /// </summary>
        [ComVisible(false)]
        public delegate void EventDelegate(String message);

        private void NotifyOperationProgress(String message)
        {
            // With no subscriber the message is dropped and no exception is raised.
            if (OperationProgressEvent != null)
            {
                OperationProgressEvent(message);
            }
        }
    } 

    /// <summary>
    /// A dispatch-only interface, so late-bound and scripting clients receive events through
    /// IDispatch by DispId.
    /// </summary>
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [Guid("47C976E0-C208-4740-AC42-41212D3C34F0")]
    [ComVisible(true)] 
    public interface IDeviceManagerApiEvents
    {

        [DispId(1)]
        void OperationProgressEvent(String message);

    }
}
