/*
 * Login outcome codes: zero means success and each failure has its own bit, so several can be
 * combined with bitwise or.
 */
using System;

namespace Ixvoto.Enums
{
    [Flags]
    public enum AuthenticationResults
    {
        Succeded = 0x000,
        AlreadyLoggedIn = 0x001,
        WrongUsername = 0x002,
        WrongPassword = 0x004,
        DisabledUser = 0x008,
        NoSessionAvailable = 0x010,
        Error = 0x020,

        Ok = Succeded,
        /// <summary>
        /// Failed equals WrongPassword only, so comparing with Failed misses WrongUsername or any
        /// other failure bit.
        /// </summary>
        Failed = WrongPassword,
        // Names the web login pages use.
        Successful = Succeded,
        Success = Succeded,
        UnknownError = Error
    }
}
