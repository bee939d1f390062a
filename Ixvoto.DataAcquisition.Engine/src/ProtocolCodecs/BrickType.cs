namespace Ixvoto.DataAcquisition.Engine.ProtocolCodecs
{
    using System;

    /// <summary>
    /// flags indicating what a pattern brick requires
    /// </summary>
    [Flags]
    public enum BrickType
    {
        DataPatternRequired = 1,
        ValidationPatternRequired = 2,
        DataExtractionRequired = 4,
        /// <summary>
        /// DataExtractionRequired is not part of AllPatterns.
        /// </summary>
        AllPatterns = DataPatternRequired | ValidationPatternRequired,
    }

    public delegate bool CustomCommandBrickBuilderFunc(CustomPatternBrick brick, string test);
}
