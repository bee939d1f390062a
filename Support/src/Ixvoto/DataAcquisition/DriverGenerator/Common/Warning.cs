using Ixvoto.DataAcquisition.Common;

namespace Ixvoto.DataAcquisition.DriverGenerator.Common
{
    /// <summary>
    /// warning
    /// </summary>
    public class Warning : Notification
    {
        private const string TypeName = "WARNING";

        /// <summary>
        /// warning
        /// </summary>
        /// <param name="notificationDescription">notification description</param>
        public Warning(string notificationDescription)
            : base(notificationDescription)
        {
        }

        /// <summary>
        /// warning
        /// </summary>
        /// <param name="notificationDescription">notification description</param>
        /// <param name="arg">arguments</param>
        public Warning(string notificationDescription, params string[] arg)
            : base(notificationDescription, arg)
        {
        }

        /// <summary>
        /// true if the notification indicates an error
        /// </summary>
        public override bool IsError
        {
            // A warning is reported but never counts as an error.
            get { return false; }
        }

        /// <summary>
        /// description for type
        /// </summary>
        protected override string TypeDescription
        {
            // Label printed for this notification type.
            get { return Support.StringTable.ReadString(213829); }
        }
    }
}
