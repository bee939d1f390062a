using System;
using Ixvoto.DataAcquisition.Engine.Binarization;

namespace Ixvoto.DataAcquisition.Engine.Drivers
{
    /// <summary>
    /// Version of the driver generator that compiled a driver.
    /// </summary>
    [Serializable]
    [ArchiveType(20050)]
    public class CompilerVersion
    {
        private const uint MAJOR_PID = 1;
        private const uint MINOR_PID = 2;
        private const uint BUILD_PID = 3;
        private const uint REVISION_PID = 4;

        [ArchiveProperty(MAJOR_PID)]
        public int Major { get; set; }

        [ArchiveProperty(MINOR_PID)]
        public int Minor { get; set; }

        [ArchiveProperty(BUILD_PID)]
        public int Build { get; set; }

        [ArchiveProperty(REVISION_PID)]
        public int Revision { get; set; }

        public override string ToString()
        {
            return Major + "." + Minor + "." + Build + "." + Revision;
        }
    }
}
