namespace Ixvoto.Renvora.Presentation.Web
{
    /// <summary>
    /// A command the layout designer offers for an element: the text shown in the command list and
    /// the layout command it stands for (its value + 1 is the element's function code).
    /// </summary>
    public class CommandEntity
    {
        private string _description;
        private Ixvoto.BusinessObjects.LayoutCommandType _commandType;

        public CommandEntity(string description, Ixvoto.BusinessObjects.LayoutCommandType commandType)
        {
            _description = description;
            _commandType = commandType;
        }

        public string Description
        {
            get { return _description; }
        }

        public Ixvoto.BusinessObjects.LayoutCommandType CommandType
        {
            get { return _commandType; }
        }
    }
}
