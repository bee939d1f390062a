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

        public CompilerVersion()
        {
        }

        /// <summary>
        /// A version seeded from the given one (a part it lacks stays 0).
        /// </summary>
        public CompilerVersion(Version version)
        {
            Major = Math.Max(version.Major, 0);
            Minor = Math.Max(version.Minor, 0);
            Build = Math.Max(version.Build, 0);
            Revision = Math.Max(version.Revision, 0);
        }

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
