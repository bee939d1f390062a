namespace Ixvoto.Enums
{
    /// <summary>
    /// Business functions (permission areas) of the web pages, valued as the pages that return
    /// the number itself: the networks pages are 3 (BusinessFunctionConstants.NETWORK_DISCOVERY).
    /// </summary>
    public enum ApplicationFunctionId
    {
        Networks = 3
    }
}
