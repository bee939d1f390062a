/*
 * Declares the dual COM interface through which clients call the three device operations, either
 * by early binding or through IDispatch. Each method returns nothing; results come back in the
 * response object, which is marshalled as an interface pointer and then cast to
 * DeviceManagerApiResponse.
 */
using System;
using System.Runtime.InteropServices;

namespace SydaLin
{
    [ComVisible(true)]
    [Guid("a9bed5a7-7118-4ff3-9ce5-0b95b8278fc8")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IDeviceManagerApi
    {
        void GenerateFwxFile(String hexInputFullFilePath, String fwxOutputFullFilePath, Boolean extendedAreaEnabled, int extendedAreaStartAddress, int familiyUShort, int releaseByte, int ICFUShort, int driverUShort, int encryptionByte, String microProcessorType, int bootLoaderSizeInt, int hexFileLimitInBytes, [MarshalAs(UnmanagedType.Interface)] Object responseObject);

        void WriteFwx(String fwxInputFullFilePath, int comPortNumber, Boolean writeFirmwareToNetworkInterface, string deviceAddress, int deviceBaudRate, int deviceParity, int deviceProtocol, [MarshalAs(UnmanagedType.Interface)] Object responseObject);

        void FormatMfk(int comPortNumber, [MarshalAs(UnmanagedType.Interface)] Object responseObject);
    }
}
