
namespace Ixvoto.DataAcquisition.Common.Interfaces
{
    /// <summary>
    /// Defines resource codes for resource virtual representation of errors.
    /// </summary>
    public static class VirtualResourceCodes
    {
        #region No Link Critical Error

        /// <summary>
        /// The type code for the no link critical error resource.
        /// </summary>
        public const string NO_LINK_TYPE_CODE = "ALM00300";

        /// <summary>
        /// The label placeholder for the no link critical error resource.
        /// </summary>
        public const string NO_LINK_LABEL = "NLK";

        /// <summary>
        /// The id placeholder of the <seealso cref="NO_LINK_LABEL"/> critical error resource.
        /// </summary>
        public const uint NO_LINK_ID = 70001;

        #endregion No Link Critical Error


        #region Instrument Mismatch Critical Error

        /// <summary>
        /// The instrument mismatch critical error resource type code.
        /// </summary>
        public const string INSTRUMENT_MISMATCH_TYPE_CODE = "ALM00301";

        /// <summary>
        /// The instrument mismatch critical error resource label placeholder.
        /// </summary>
        public const string INSTRUMENT_MISMATCH_LABEL = "MMC";

        /// <summary>
        /// The instrument mismatch critical error resource id placeholder. 
        /// </summary>
        public const uint INSTRUMENT_MISMATCH_ID = 70002;

        #endregion Instrument Mismatch Critical Error
    }
}
