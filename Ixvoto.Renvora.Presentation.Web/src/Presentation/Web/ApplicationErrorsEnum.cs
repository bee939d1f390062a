namespace Ixvoto.Presentation.Web
{
    /// <summary>
    /// Dictionary labels (dictionary group 1) of the application errors the command page reports.
    /// </summary>
    public enum ApplicationErrorsEnum
    {
        /// <summary>
        /// The communication with the service or the network failed: the label the service writes
        /// for a communication error (its DictionaryDetailsEnum.CommunicationError).
        /// </summary>
        CommModuleNotResponding = 30104
    }
}
