namespace Ixvoto.Renvora.Constants
{
    /// <summary>
    /// This class holds the status resource ids.
    /// </summary>
    public static class StatusResourceConstants
    {
        /// <summary>
        /// The minimum compressor On/off id (100).
        /// </summary>
        public const short MIN_COMPRESSOR_STATE_ID = 100;


        /// <summary>
        /// The maximum compressor On/off id (199).
        /// </summary>
        public const short MAX_COMPRESSOR_STATE_ID = 199;

        /// <summary>
        /// The minimum defrost On/off id (200).
        /// </summary>
        public const short MIN_DEFROST_STATE_ID = 200;
        

        /// <summary>
        /// The maximum defrost On/off id (299).
        /// </summary>
        public const short MAX_DEFROST_STATE_ID = 299;

        /// <summary>
        /// The minimum evaporator fan On/off id (300).
        /// </summary>
        public const short MIN_EVAPORATOR_FAN_STATE_ID = 300;


        /// <summary>
        /// The maximum evaporator fan On/off id (399). 
        /// </summary>
        public const short MAX_EVAPORATOR_FAN_STATE_ID = 399;

        /// <summary>
        /// The minimum condenser fan On/off id (0).
        /// </summary>
        public const short MIN_CONDENSER_FAN_STATE_ID = 0;


        /// <summary>
        /// The maximum condenser fan On/off id (99). 
        /// </summary>
        public const short MAX_CONDENSER_FAN_STATE_ID = 99;

        /// <summary>
        /// The minimum door position id (609).
        /// </summary>
        public const short MIN_DOOR_STATE_ID = 609;


        /// <summary>
        /// The maximum door state id (609). 
        /// </summary>
        public const short MAX_DOOR_STATE_ID = 609;
    }
}
