namespace Ixvoto.Presentation.Web
{
    /// <summary>
    /// Dictionary labels (group 1) of the page title levels of the tools pages.
    /// </summary>
    public static class FundamentalHmiMessages
    {
        /// <summary>
        /// "Tools": the first title level the command page also uses.
        /// </summary>
        public const int TOOLS_LEVEL = 71;
        public const int PARAM_LEVEL = 503;    // PARAMETERS
        public const int PARAM_ATTACH = 1147;  // STEP
    }
}
