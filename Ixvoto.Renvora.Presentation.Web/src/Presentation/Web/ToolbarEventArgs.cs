using System;

namespace Ixvoto.Presentation.Web
{
    /// <summary>
    /// Data of a toolbar click: which button was pressed.
    /// </summary>
    public class ToolbarEventArgs : EventArgs
    {
        private readonly ToolbarButtonType _toolbarButtonType;
        private readonly string _buttonId;

        public ToolbarEventArgs(ToolbarButtonType toolbarButtonType, string buttonId)
        {
            _toolbarButtonType = toolbarButtonType;
            _buttonId = buttonId;
        }

        /// <summary>
        /// The button pressed.
        /// </summary>
        public ToolbarButtonType ToolbarButtonType
        {
            get { return _toolbarButtonType; }
        }
    }
}
