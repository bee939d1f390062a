using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Ixvoto.Renvora.Presentation.Windows.Monitor;

namespace Ixvoto.Tests.Monitor
{
    /// <summary>
    /// Drives the monitor in the program's own application domain: its status poll, then its tray
    /// menu items as a user clicks them. Closes the boxes it opens.
    /// </summary>
    public class MonitorRunner : MarshalByRefObject
    {
        private frmMonitor _form;

        public bool Start()
        {
            _form = new frmMonitor();
            if (_form.MustExit4Error) return false;
            // As Program starts it: shown unseen, then its first timer hides it to the tray.
            _form.Opacity = 0;
            _form.Show();
            for (int i = 0; i < 50 && _form.Opacity == 0; i++)
            {
                Application.DoEvents();
                System.Threading.Thread.Sleep(20);
            }
            return !_form.Visible;
        }

        public void Poll()
        {
            Call(typeof(frmMonitor), _form, "trmServiceStatus_Tick", _form, EventArgs.Empty);
        }

        public string Text(string label)
        {
            return ((Control)typeof(frmMonitor).GetField(label, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(_form)).Text;
        }

        public string TrayText
        {
            get { return Tray().TrayNotifyTooltipText; }
        }

        public bool Visible
        {
            get { return _form.Visible; }
        }

        public bool Disposed
        {
            get { return _form.IsDisposed; }
        }

        /// <summary>Clicks an item of the tray icon's menu (0 Restore, 1 Exit).</summary>
        public void ClickTrayMenu(int index)
        {
            NotifyIcon icon = (NotifyIcon)typeof(SystemTrayNotifyIcon).GetField("_notifyIcon", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(Tray());
            using (var answer = new Timer { Interval = 100 })
            {
                answer.Tick += delegate { foreach (Form box in Application.OpenForms.Cast<Form>().Where(f => f != _form && f.Modal).ToArray()) box.DialogResult = DialogResult.OK; };
                answer.Start();
                icon.ContextMenu.MenuItems[index].PerformClick();
                Application.DoEvents();
            }
        }

        private SystemTrayNotifyIcon Tray()
        {
            return (SystemTrayNotifyIcon)typeof(frmMonitor).GetField("_systemTrayNotifyIcon", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(_form);
        }

        private static void Call(Type type, object target, string method, params object[] args)
        {
            try { type.GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(target, args); }
            catch (TargetInvocationException ex) { throw new InvalidOperationException(ex.InnerException.ToString()); }
        }
    }
}
