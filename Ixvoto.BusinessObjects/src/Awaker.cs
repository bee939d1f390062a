using System;
using System.Threading;

using Ixvoto.Common;

namespace Ixvoto.BusinessObjects
{
    /// <summary>
    /// One-shot alarm: once enabled, it runs its activity on a pool thread when the delay has
    /// passed. Enabling it again restarts the delay.
    /// </summary>
    public class Awaker : IDisposable
    {
        /// <summary>
        /// Enabled awakers, kept referenced so that their timers are not collected before they ring.
        /// </summary>
        private static readonly System.Collections.Generic.HashSet<Awaker> Enabled = new System.Collections.Generic.HashSet<Awaker>();

        private readonly Activity _activity;
        private Timer _timer;

        public Awaker(Activity activity)
        {
            _activity = activity;
        }

        public void Enable(TimeSpan delay)
        {
            lock (this)
            {
                if (_timer == null) _timer = new Timer(Ring);
                lock (Enabled) Enabled.Add(this);
                _timer.Change(delay, Timeout.InfiniteTimeSpan);
            }
        }

        public void Dispose()
        {
            lock (this)
            {
                if (_timer != null) _timer.Dispose();
                _timer = null;
                lock (Enabled) Enabled.Remove(this);
            }
        }

        private void Ring(object state)
        {
            try
            {
                _activity.Run();
            }
            catch (Exception exc)
            {
                SolviZa.Break(exc);
                Trace.Tracer.Trace(Trace.TraceLevel.Error, this, "Ring(object)", new[] { state }, exc.ToString());
            }
            finally
            {
                Dispose();
            }
        }
    }
}
