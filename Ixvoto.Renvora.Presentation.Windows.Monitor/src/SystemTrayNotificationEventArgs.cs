using System;

namespace Ixvoto.Renvora.Presentation.Windows.Monitor
{
    /// <summary>
    /// The tray menu item chosen: 1 Restore, 2 Exit.
    /// </summary>
    public class SystemTrayNotificationEventArgs : EventArgs
    {
        private readonly int _menuItem;

        public SystemTrayNotificationEventArgs(int menuItem)
        {
            _menuItem = menuItem;
        }

        public int MenuItem
        {
            get { return _menuItem; }
        }
    }
}
