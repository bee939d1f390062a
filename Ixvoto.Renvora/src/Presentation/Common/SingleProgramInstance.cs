/*
 * Keeps one running instance per named scope by holding a named mutex, and when a second copy
 * starts, brings the already running copy's window to the front. A caller checks IsSingleInstance,
 * and if it is false, raises the other copy with one of the RaiseOtherProcess overloads. The mutex
 * must stay held for the first copy's lifetime, so the object has to be kept alive and disposed
 * only at exit. Dispose and the finalizer both go through Release.
 */
using System;
using System.Diagnostics;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Threading;
using Ixvoto.Renvora.Business;

namespace Ixvoto.Renvora.Presentation.Common
{
    /// <summary>
    /// 确保应用程序只能启动一个实例.
    /// </summary>
    public class SingleProgramInstance : IDisposable
    {
        const int SW_RESTORE = 9;
        const int SW_SHOW = 5;

        const uint SWP_NOSIZE = 0x0001;
        const uint SWP_NOMOVE = 0x0002;
        const uint SWP_NOZORDER = 0x0004;
        const uint SWP_NOREDRAW = 0x0008;
        const uint SWP_NOACTIVATE = 0x0010;
        const uint SWP_FRAMECHANGED = 0x0020;
        const uint SWP_SHOWWINDOW = 0x0040;
        const uint SWP_HIDEWINDOW = 0x0080;
        const uint SWP_NOCOPYBITS = 0x0100;
        const uint SWP_NOOWNERZORDER = 0x0200;
        const uint SWP_NOSENDCHANGING = 0x0400;

        [DllImport("user32.dll", EntryPoint = "SetForegroundWindow")]
        private static extern bool SetForegroundWindowNative(IntPtr hWnd);

        // Mono has no user32: there the window's form is activated instead.
        public static bool SetForegroundWindow(IntPtr hWnd)
        {
            // The fallback returns false even after activating a form, and Control.FromHandle
            // finds only controls of this process, so for another process's window nothing
            // happens.
            try { return SetForegroundWindowNative(hWnd); }
            catch (TypeLoadException) { (System.Windows.Forms.Control.FromHandle(hWnd) as System.Windows.Forms.Form)?.Activate(); return false; }
        }
        [DllImport("user32.dll")]
        private static extern bool ShowWindowAsync(IntPtr hWnd, int nCmdShow);
        [DllImport("user32.dll")]
        private static extern bool ShowWindow(IntPtr hWnd, int nCmdShow);
        [DllImport("user32.dll")]
        static extern Boolean IsIconic(IntPtr hWnd);
        [DllImport("user32.dll", SetLastError = true)]
        static extern IntPtr FindWindow(string lpClassName, string lpWindowName);
        [DllImport("user32.dll")]
        private static extern bool SetWindowPos(IntPtr hWnd, IntPtr hWndInsertAfter, int X, int Y, int cx, int cy, uint uFlags);

        private Mutex _processSync;

        public SingleProgramInstance()
            :this(string.Empty)
        {
            
        }
        public SingleProgramInstance(string identifier)
        {
            // Created unowned, so ownership is taken only through IsSingleInstance. The name is
            // the assembly name plus identifier, so objects built with equal identifiers share one
            // mutex.
            _processSync = new Mutex(false, Assembly.GetExecutingAssembly().GetName().Name + identifier);
        }

        ~SingleProgramInstance()
        {
            Release();
        }

        /// <summary>
        ///  判断当前应用程序是否只能单个存在
        /// </summary>
        public bool IsSingleInstance
        {
            get
            {
                // A zero timeout tests without blocking; on success this thread owns the mutex and
                // keeps it, so later instances get false while it is held.
                if (_processSync.WaitOne(0, false))
                    return true;
                else
                    return false;
            }
        }

        /// <summary>
        /// 激活下一个程序
        /// </summary>
        public void RaiseOtherProcess()
        {
            Process current = Process.GetCurrentProcess();
            string assemblyName = Assembly.GetExecutingAssembly().GetName().Name;
            // Raises only the first other process that has the assembly's name, then stops, and
            // does nothing if there is none. A minimized window is restored first because showing
            // it alone leaves it minimized.
            foreach (Process other in Process.GetProcessesByName(assemblyName))
            {
                if (current.Id != other.Id)
                {
                    IntPtr hWnd = other.MainWindowHandle;
                    if (IsIconic(hWnd))
                        ShowWindowAsync(hWnd, SW_RESTORE);
                    ShowWindow(hWnd, SW_SHOW);
                    SetForegroundWindow(hWnd);
                    return;
                }
            }
        }

        /// <summary>
        /// 激活下一个程序
        /// </summary>
        public void RaiseOtherProcess(Process proc, string assemblyName)
        {
            foreach (Process other in Process.GetProcessesByName(assemblyName))
            {
                if (proc.Id != other.Id)
                {
                    IntPtr hWnd = other.MainWindowHandle;
                    if (IsIconic(hWnd))
                        ShowWindowAsync(hWnd, SW_RESTORE);
                    ShowWindow(hWnd, SW_SHOW);
                    SetForegroundWindow(hWnd);
                    return;
                }
            }
        }

        public void RaiseOtherProcess(string windowTitle)
        {
            // Finds a top-level window by its exact title with any class; unlike the process-based
            // overloads, it does not restore a minimized window.
            IntPtr hWnd = FindWindow(null, windowTitle);
            if (hWnd != IntPtr.Zero)
            {
                ShowWindow(hWnd, SW_SHOW);
                SetForegroundWindow(hWnd);
            }
        }

        /// <summary>
        /// 释放资源
        /// </summary>
        private void Release()
        {
            try
            {
                // The ReleaseMutex pairs with the WaitOne just above it; any exception is
                // swallowed so that Release can run from either Dispose or the finalizer.
                if (_processSync.WaitOne(0, false))
                {
                    _processSync.ReleaseMutex();
                }
                _processSync.Close();
            }
            catch 
            {
            }
        }

        public void Dispose()
        {
            Release();
            // Stops the finalizer from calling Release a second time.
            GC.SuppressFinalize(this);
        }
    }
}
