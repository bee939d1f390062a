namespace Ixvoto.Presentation.Web.Common
{
    /// <summary>
    /// Contains shared query string constants.
    /// </summary>
    public static class QueryStringConstants
    {
        #region Constants

        /// <summary>
        /// Defines an action query key.
        /// </summary>
        public const string QUERY_ACTION = "action";

        /// <summary>
        /// Defines a logout action query key's value.
        /// </summary>
        public const string QUERYVALUE_ACTION_LOGOUT = "logout";

        #endregion
    }
}
