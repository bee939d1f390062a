/*
 * Declares the dual COM interface for the four read-write result fields that
 * DeviceManagerApiResponse implements.
 */
using System;
using System.Runtime.InteropServices;

namespace SydaLin
{
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    [Guid("44be4ae9-e611-43db-8bca-198e99f33df3")]
    [ComVisible(true)]
    public interface IDeviceManagerApiResponse
    {
        Boolean IsError { get; set; }
        String  Message { get; set; }
        String  DetailedMessage { get; set; }
        String  ResponseCode { get; set; }
    }
}
