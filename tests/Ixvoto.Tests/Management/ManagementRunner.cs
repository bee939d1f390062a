using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Ixvoto.Renvora.Presentation.Windows.Management;

namespace Ixvoto.Tests.Management
{
    /// <summary>
    /// Drives the management window the way a user does: the boxes of a page, then the page's
    /// button handlers as the designer wires them. Lives in the program's own application domain
    /// (its configuration file). Answers every question box with Yes and the date filter with the
    /// dates given; closes the other boxes.
    /// </summary>
    public class ManagementRunner : MarshalByRefObject
    {
        private frmManagement _form;
        private DateTime _filterFrom, _filterTo;

        public frmManagement Form
        {
            get
            {
                if (_form == null)
                {
                    _form = new frmManagement();
                    _form.Show();
                    Application.DoEvents();
                }
                return _form;
            }
        }

        public bool Login(string user, string password)
        {
            using (frmLogin login = new frmLogin { Managment = Form })
                return login.Login(user, password);
        }

        public T Control<T>(string name)
        {
            return (T)typeof(frmManagement).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(Form);
        }

        /// <summary>
        /// Runs a private method of the form (a handler gets the form as sender and empty event
        /// arguments), answering the boxes it opens.
        /// </summary>
        public object Call(string method, params object[] args)
        {
            MethodInfo info = typeof(frmManagement).GetMethods(BindingFlags.NonPublic | BindingFlags.Instance).First(m => m.Name == method);
            if (info.GetParameters().Length == 2 && args.Length == 0)
                args = new object[] { Form, EventArgs.Empty };
            // The handlers run with the window's synchronization context, as Application.Run sets it.
            var context = System.Threading.SynchronizationContext.Current;
            System.Threading.SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
            using (var answer = new Timer { Interval = 100 })
            {
                answer.Tick += delegate { Answer(); };
                answer.Start();
                try { return info.Invoke(Form, args); }
                catch (TargetInvocationException ex) { throw new InvalidOperationException(ex.InnerException.ToString()); }
                finally { System.Threading.SynchronizationContext.SetSynchronizationContext(context); }
            }
        }

        /// <summary>
        /// Lets the window handle its messages (redraws, picture loads) for a while, as its message
        /// loop does between the user's clicks.
        /// </summary>
        public void Wait(int milliseconds)
        {
            for (var watch = System.Diagnostics.Stopwatch.StartNew(); watch.ElapsedMilliseconds < milliseconds; System.Threading.Thread.Sleep(20))
                Application.DoEvents();
        }

        public string[] Items(string listBox)
        {
            return Control<ListBox>(listBox).Items.Cast<object>().Select(i => i.ToString()).ToArray();
        }

        public void SetItems(string listBox, params string[] items)
        {
            Control<ListBox>(listBox).Items.Clear();
            Control<ListBox>(listBox).Items.AddRange(items);
        }

        public void SelectItem(string comboBox, object item)
        {
            ComboBox combo = Control<ComboBox>(comboBox);
            combo.SelectedIndex = combo.Items.IndexOf(item);
        }

        public void SetField(string name, object value)
        {
            typeof(frmManagement).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).SetValue(Form, value);
        }

        /// <summary>
        /// Writes an entry to the log the event list shows, as the application server does.
        /// </summary>
        public void WriteEvent(string message)
        {
            using (var log = new System.Diagnostics.EventLog("Renvora") { Source = "Application Server" })
                log.WriteEntry(message);
        }

        public string[] EventDescriptions(DateTime from, DateTime to)
        {
            _filterFrom = from;
            _filterTo = to;
            Call("btnFilterEvent_Click");
            return Control<ListView>("lvTrace").Items.Cast<ListViewItem>().Select(i => i.SubItems[2].Text).ToArray();
        }

        private void Answer()
        {
            foreach (Form box in Application.OpenForms.Cast<Form>().Where(f => f != _form && f.Modal).ToArray())
            {
                if (box is frmEventFilter)
                {
                    ((frmEventFilter)box).StartDateFilter = _filterFrom;
                    ((frmEventFilter)box).EndDateFilter = _filterTo;
                    box.DialogResult = DialogResult.OK;
                }
                else
                {
                    box.DialogResult = DialogResult.Yes;
                }
            }
        }

        public void Close()
        {
            if (_form != null)
                _form.Dispose();
            _form = null;
        }
    }
}
