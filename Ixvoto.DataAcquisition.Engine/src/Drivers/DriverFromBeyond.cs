using System;

namespace Ixvoto.DataAcquisition.Engine.Drivers
{
    /// <summary>
    /// The built-in driver of devices another engine serves: it has no detection rules, so a scan
    /// never picks it; remote devices come already configured.
    /// </summary>
    internal class DriverFromBeyond : UniversalDriver
    {
        private static DriverFromBeyond _instance;

        private DriverFromBeyond()
        {
            byte[] guidBytes = new byte[16];
            guidBytes[15] = 2;
            Anagraphics = new Anagraphics();
            Anagraphics.GenerationGuid = new Guid(guidBytes);
            Anagraphics.DetectionSequence = new DetectionSequence();
            LoadedParts = DriverParts.All;
        }

        internal static DriverFromBeyond Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new DriverFromBeyond();
                }
                return _instance;
            }
        }
    }
}
