namespace Ixvoto.Presentation.Common
{
    /// <summary>
    /// Outcome of an accounts action, as the accounts manager hands it back to the page.
    /// </summary>
    public class ActionResult
    {
    }
}
