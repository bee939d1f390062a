using System;
using Ixvoto.DataAcquisition.Common;
using Ixvoto.DataAcquisition.Engine.Binarization;

namespace Ixvoto.DataAcquisition.Engine.Drivers
{
    /// <summary>
    /// A write operation of a driver: the program that builds the value, where it is written,
    /// and the condition under which writing is allowed.
    /// </summary>
    [Serializable]
    [ArchiveType(24000)]
    public partial class WriteSpecification : ICompilable, IValueAccessCoordinatesProperty
    {
        private const uint ID_PID = 1;
        private const uint VALUE_BUILDING_PROGRAM_PID = 2;
        private const uint VALUE_ACCESS_COORDINATES_PID = 3;
        private const uint ACCESS_CONDITION_PID = 4;

        public WriteSpecification()
        {
        }

        [ArchiveProperty(ID_PID)]
        public string Id { get; set; }

        [ArchiveProperty(VALUE_BUILDING_PROGRAM_PID)]
        public EProgram ValueBuildingProgram { get; set; }

        [ArchiveProperty(VALUE_ACCESS_COORDINATES_PID)]
        public AccessCoordinates ValueAccessCoordinates { get; set; }

        [ArchiveProperty(ACCESS_CONDITION_PID)]
        public ECondition AccessCondition { get; set; }

        public string KeyForStorage
        {
            get { return Id; }
        }
    }
}
