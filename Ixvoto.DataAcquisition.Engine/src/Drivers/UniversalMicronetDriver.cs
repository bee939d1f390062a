using System;
using Ixvoto.Constants;

namespace Ixvoto.DataAcquisition.Engine.Drivers
{
    /// <summary>
    /// This driver type references the Micronet driver using a GUID.
    /// </summary>
    public class UniversalMicronetDriver : UniversalDriver
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="T:UniversalMicronetDriver"/> class.
        /// </summary>
        public UniversalMicronetDriver()
            : base()
        {
            // The anagraphics are created here so the driver is usable without loading any parts.
            this.Anagraphics = new UniversalMicronetAnagraphics();
            this.Anagraphics.GenerationGuid = generationGuid;

            // Marking all parts loaded lets callers that check IsAnagraphicsLoaded accept this
            // driver without loading anything.
            this.LoadedParts = DriverParts.All;
        }

        /// <summary>
        /// Both static fields share one Guid value across all instances, built from this byte
        /// array.
        /// </summary>
        private static byte[] generationGuidBytes = new byte[16];
        private static Guid generationGuid = new Guid(generationGuidBytes);
    }
}
