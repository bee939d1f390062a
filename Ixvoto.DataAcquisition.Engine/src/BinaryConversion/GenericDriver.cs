/*
 * Provides a universal driver whose anagraphics are created in the constructor, stamped with one
 * generation GUID shared by every instance, and marked with every driver part loaded.
 */
using System;
using Ixvoto.DataAcquisition.Engine.Drivers;

namespace BinaryConversion
{
    /// <summary>
    /// A universal driver with fully loaded default anagraphics.
    /// </summary>
    internal class GenericDriver : UniversalDriver
    {
        private static byte[] _generationGuidBytes;
        private static Guid _generationGuid;

        /// <summary>
        /// Builds the GUID once per type from a 16-byte array with only its last byte set, so each
        /// constructor call reuses the same value.
        /// </summary>
        static GenericDriver()
        {
            byte[] guidBytes = new byte[16];
            guidBytes[15] = 1;
            _generationGuidBytes = guidBytes;
            _generationGuid = new Guid(_generationGuidBytes);
        }

        public GenericDriver()
        {
            Anagraphics = new DalvatoModbusDriver();
            Anagraphics.GenerationGuid = _generationGuid;
            LoadedParts = DriverParts.All;
        }
    }
}
