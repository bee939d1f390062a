/*
 * Declares a three-valued result enum for commands.
 */
namespace Ixvoto.Renvora.Presentation.Web.Common
{
    public enum CommandResult
    {
        /// <summary>
        /// As value zero, this is any unset result's default.
        /// </summary>
        NotAvailable,
        Failed,
        Done
    }
}
