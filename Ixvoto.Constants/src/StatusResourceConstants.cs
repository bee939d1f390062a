/*
 * Pairs of MIN and MAX bounds split a short identifier space into seven bands, one per kind of
 * state, and no two bands overlap. The values are const, so assemblies that read them keep their
 * own copy until rebuilt.
 */
namespace Ixvoto.Constants
{
    #region StatusResourceConstants.
    public static class StatusResourceConstants
    {
        #region Attributes.
        public const short MIN_COMPRESSOR_STATE_ID = 100;
        public const short MAX_COMPRESSOR_STATE_ID = 199;
        public const short MIN_DEFROST_STATE_ID = 200;
        public const short MAX_DEFROST_STATE_ID = 299;
        public const short MIN_EVAPORATOR_FAN_STATE_ID = 300;
        public const short MAX_EVAPORATOR_FAN_STATE_ID = 399;
        public const short MIN_CONDENSER_FAN_STATE_ID = 0;
        public const short MAX_CONDENSER_FAN_STATE_ID = 99;
        /// <summary>
        /// Door, standby and lights bands each have MIN equal to MAX, e.g. 609 and 609, so each
        /// covers a single identifier.
        /// </summary>
        public const short MIN_DOOR_STATE_ID = 609;
        public const short MAX_DOOR_STATE_ID = 609;
        public const short MIN_STANDBY_STATE_ID = 503;
        public const short MAX_STANDBY_STATE_ID = 503;
        public const short MIN_LIGTHS_STATE_ID = 504;
        public const short MAX_LIGTHS_STATE_ID = 504;
        #endregion
    }
    #endregion
}
