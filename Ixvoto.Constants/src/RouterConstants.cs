/*
 * Holds shared constants for router configuration: an address separator character and default
 * client identifier, email address and phone number values.
 */
using System;

namespace Ixvoto.Constants
{
    /// <summary>
    /// This class contains constants used for configuration of routers.
    /// </summary>
    public class RouterConstants
    {
        #region Router Addresses Builder

        /// <summary>
        /// Code 29 is a non-printing control character; readonly instead of const because a const
        /// initializer cannot call Convert.ToChar.
        /// </summary>
        public static readonly char ADDRESS_SEPARATOR = Convert.ToChar(29);

        #endregion Router Addresses Builder

        #region Ixvoto Identifiers

        public const string DEFAULT_CLIENT_ID = "localhost.localdomain";

        #endregion

        #region Default addresses
        public const string DEFAULT_EMAIL_ADDRESS = "change@email.address";
        public const string DEFAULT_PHONE_NUMBER = "+390000000";
        #endregion
    }
}
