using System;

namespace DeviceManagerModel
{
    /// <summary>
    /// The device did not report the family and release of the application just written.
    /// </summary>
    public class ApplicationUpgradeFailed : ApplicationException
    {
        public ApplicationUpgradeFailed() { }
    }
}
