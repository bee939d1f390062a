using System;

namespace Ixvoto.Compact.ZipManager
{
    /// <summary>
    /// A report of a ZipManager.
    /// </summary>
    public class ZipManagerEventArgs : EventArgs
    {
        public ZipManagerEventArgs(ZipManagerEventType eventType)
        {
            EventType = eventType;
        }

        public ZipManagerEventType EventType { get; private set; }
    }
}
