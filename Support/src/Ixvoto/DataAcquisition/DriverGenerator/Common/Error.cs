/*
 * Notification subtype that marks a message as an error: IsError is fixed to true and left out of
 * XML serialization, and TypeDescription returns the constant "ERROR" label. Each constructor
 * passes its arguments unchanged to the base.
 */
using System;

namespace Ixvoto.DataAcquisition.DriverGenerator.Common
{
    [Serializable()]
    public class Error : Notification
    {
        private const string ERROR_DESCRIPTION = "ERROR";

        public Error() : base() { }

        public Error(string notificationDescription) : base(notificationDescription) { }

        public Error(string notificationDescription, params string[] arg)
            : base(notificationDescription, arg) { }

        [System.Xml.Serialization.XmlIgnore]
        public override bool IsError
        {
            get
            {
                return true;
            }
        }

        protected override string TypeDescription
        {
            get { return ERROR_DESCRIPTION; }
        }
    }
}
