namespace Ixvoto.Presentation.Web
{
    /// <summary>
    /// Dictionary labels (group 1) of the parameter map upload.
    /// </summary>
    public static class ParameterUploadMessages
    {
        /// <summary>
        /// The map is not one of the selected device's family: ERROR_UPLOADING_FILE.
        /// </summary>
        public const int MskFileDoesNotMatchInstrument = 872;
    }
}
