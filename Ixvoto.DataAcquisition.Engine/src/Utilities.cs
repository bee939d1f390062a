using System;

namespace Ixvoto.DataAcquisition.Engine
{
    /// <summary>
    /// Small arithmetic helpers of the engine.
    /// </summary>
    internal static class Utilities
    {
        /// <summary>
        /// The value, capped at the limit.
        /// </summary>
        internal static uint NoMoreThan(uint value, uint limit)
        {
            return Math.Min(value, limit);
        }
    }
}
