using Ixvoto.DataAcquisition.Common;

namespace Ixvoto.DataAcquisition.DriverGenerator.Processors
{
    /// <summary>
    /// The tool set and resource name of items that every tool may use.
    /// </summary>
    public static class ToolConstants
    {
        public const Tool ANY_ID = Tool.All;
        public const string ANY_NAME = "ANY";
    }
}
