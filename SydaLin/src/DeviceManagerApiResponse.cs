/*
 * Holds the four result fields that DeviceManagerApi writes back to a COM caller: an error flag, a
 * short message, detail text, and a response code that is empty on success. The caller creates the
 * object and passes it in, and the API changes it in place, so values from one call stay until the
 * next call overwrites them.
 */
using System;
using System.Runtime.InteropServices;


namespace SydaLin
{
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("c06f0cff-c5ee-4737-943b-76192bc4fe4e")]
    [ComVisible(true)]
    public class DeviceManagerApiResponse : IDeviceManagerApiResponse
    {
        public DeviceManagerApiResponse ()
    {
    }

    private Boolean _isError;
    public bool IsError
    {
        get
        {
            return _isError;
        }
        set
        {
            _isError = value;
        }
    }


        private String  _message;
        public String Message
        {
            get
            {
                return _message;
            }
            set
            {
                _message = value;
            }
        }

        private String  _detailedMessage;
        public String  DetailedMessage 
        {
            get
           {
              return _detailedMessage;
            }
            set
            {
               _detailedMessage = value;
            }
        }
        
        private String _responseCode;
        public String  ResponseCode
        {
            get
            {
                return _responseCode;
            }
            set
            {
                _responseCode = value;
            }
        }
    }
}
