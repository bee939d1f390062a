using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Ixvoto.Dictionary;

namespace Ixvoto.Renvora.Presentation.Windows.Monitor
{
    /// <summary>
    /// The monitor's icon in the notification area: its picture and tool tip show the status, a
    /// balloon tells it is running, and its menu offers Restore (item 1) and Exit (item 2), which
    /// are reported through OnMenuItemChanged.
    /// </summary>
    public class SystemTrayNotifyIcon : IDisposable
    {
        #region Private attributes

        /// <summary>
        /// The tool tip of a notify icon holds at most 63 characters.
        /// </summary>
        private const int MAX_TOOLTIP_LENGTH = 63;

        private NotifyIcon _notifyIcon;

        #endregion

        #region Events

        public delegate void MenuItemChanged(object sender, SystemTrayNotificationEventArgs e);

        public event MenuItemChanged OnMenuItemChanged;

        #endregion

        #region Constructors

        /// <param name="container">The container that disposes the icon, or null</param>
        /// <param name="visible">Whether the icon is shown at once</param>
        /// <param name="text">The tool tip</param>
        /// <param name="icon">The picture</param>
        /// <param name="cultureCode">The culture of the menu texts</param>
        public SystemTrayNotifyIcon(IContainer container, bool visible, string text, Icon icon, string cultureCode)
        {
            _notifyIcon = (container == null) ? new NotifyIcon() : new NotifyIcon(container);

            ContextMenu menu = new ContextMenu();
            menu.MenuItems.Add(DictionaryFacade.GetDictionaryItem(cultureCode, (short)DictionaryType.CommonMessagesAndCaptions, (short)CommonMessagesAndCaptions.Restore),
                delegate { RaiseMenuItemChanged(1); });
            menu.MenuItems.Add(DictionaryFacade.GetDictionaryItem(cultureCode, (short)DictionaryType.CommonMessagesAndCaptions, (short)CommonMessagesAndCaptions.Exit),
                delegate { RaiseMenuItemChanged(2); });
            _notifyIcon.ContextMenu = menu;

            _notifyIcon.Icon = icon;
            this.TrayNotifyTooltipText = text;
            _notifyIcon.Visible = visible;
        }

        #endregion

        #region Public properties

        public Icon TrayNotifyIcon
        {
            get { return _notifyIcon.Icon; }
            set { _notifyIcon.Icon = value; }
        }

        public string TrayNotifyTooltipText
        {
            get { return _notifyIcon.Text; }
            set { _notifyIcon.Text = (value != null && value.Length > MAX_TOOLTIP_LENGTH) ? value.Substring(0, MAX_TOOLTIP_LENGTH) : value; }
        }

        public bool Visibility
        {
            get { return _notifyIcon.Visible; }
            set { _notifyIcon.Visible = value; }
        }

        #endregion

        #region Public methods

        public void ShowBalloonTipInfo(int timeout, string title, string text)
        {
            _notifyIcon.ShowBalloonTip(timeout, title, text, ToolTipIcon.Info);
        }

        public void Dispose()
        {
            _notifyIcon.Dispose();
        }

        #endregion

        #region Private methods

        private void RaiseMenuItemChanged(int menuItem)
        {
            if (OnMenuItemChanged != null)
            {
                OnMenuItemChanged(this, new SystemTrayNotificationEventArgs(menuItem));
            }
        }

        #endregion
    }
}
