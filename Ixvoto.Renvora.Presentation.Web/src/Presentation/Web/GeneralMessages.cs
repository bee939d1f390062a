namespace Ixvoto.Presentation.Web
{
    /// <summary>
    /// Dictionary labels (group 1) of the messages about the service and the data acquisition.
    /// </summary>
    public static class GeneralMessages
    {
        /// <summary>
        /// The service does not answer: the service's own "Communication error" label.
        /// </summary>
        public const int DATA_SERVICE_NO_RESPONSE = 30104;
        public const int START_ACQUISITION = 958;          // DATA_ACQUISITION
        public const int START_ACQUISITION_HELPER = 432;   // IT_IS_NECESSARY_TO_START_DATA_ACQUISITION
    }
}
