namespace Ixvoto.Security
{
    using Ixvoto.Constants;

    /// <summary>
    /// The business functions a page registers to, under the names the pages give them; the
    /// values are those of BusinessFunctionConstants.
    /// </summary>
    public enum BusinessFunctionId
    {
        Parameter = BusinessFunctionConstants.PARAMETERS,
        // The settings pages' function: the value the Settings subtab menus register with.
        Configuration = BusinessFunctionConstants.USER_MANAGEMENT
    }
}
