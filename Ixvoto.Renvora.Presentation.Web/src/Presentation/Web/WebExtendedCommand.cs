namespace Ixvoto.Presentation.Web
{
    using System.Web.UI.WebControls;

    /// <summary>
    /// An extended command as the command page lists it: the command id the networks report as
    /// supported, and the list item (text and "id-state" value) that executes it.
    /// </summary>
    public class WebExtendedCommand
    {
        public WebExtendedCommand(int id, ListItem command)
        {
            Id = id;
            Command = command;
        }

        /// <summary>
        /// The extended command id.
        /// </summary>
        public int Id { get; private set; }

        /// <summary>
        /// The list item that shows and executes the command.
        /// </summary>
        public ListItem Command { get; private set; }
    }
}
