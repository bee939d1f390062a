using System;
using Ixvoto.DataAcquisition.Common;
using Ixvoto.DataAcquisition.Engine.Binarization;

namespace Ixvoto.DataAcquisition.Engine.Drivers
{
    /// <summary>
    /// The parameters part of a driver: the parameters by id, the programs run before and after
    /// writing them, and the names of the parameter groups.
    /// </summary>
    [Serializable]
    [ArchiveType(TypeCodes.PARAMETERS_BODY)]
    [ArchiveType(21010, typeof(SerializableDictionary<uint, ParameterSpecification>))]
    public class ParametersBody
    {
        private const uint PARAMETERS_PID = 1;
        private const uint PRE_WRITE_PROGRAM_PID = 2;
        private const uint POST_WRITE_PROGRAM_PID = 3;
        private const uint GROUPS_PID = 4;

        public ParametersBody()
        {
            Parameters = new SerializableDictionary<uint, ParameterSpecification>();
        }

        [ArchiveProperty(PARAMETERS_PID)]
        public SerializableDictionary<uint, ParameterSpecification> Parameters { get; set; }

        [ArchiveProperty(PRE_WRITE_PROGRAM_PID)]
        public EProgram PreWriteProgram { get; set; }

        [ArchiveProperty(POST_WRITE_PROGRAM_PID)]
        public EProgram PostWriteProgram { get; set; }

        [ArchiveProperty(GROUPS_PID)]
        public string[] Groups { get; set; }
    }
}
