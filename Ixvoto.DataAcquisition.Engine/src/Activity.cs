using System;
using System.Threading;
using Ixvoto.DataAcquisition.Common;

namespace Ixvoto.DataAcquisition.Engine
{
    /// <summary>
    /// A named piece of engine work run on its own background thread; work still running after
    /// its time-out is reported in the engine log.
    /// </summary>
    public class Activity<TIn, TOut>
    {
        private readonly Func<TIn, TOut> _work;
        private Thread _thread;

        public Activity(string name, Func<TIn, TOut> work, TimeSpan timeout)
        {
            Name = name;
            Timeout = timeout;
            _work = work;
        }

        public string Name { get; private set; }

        public TimeSpan Timeout { get; private set; }

        /// <summary>
        /// What the work gave back, once it is done.
        /// </summary>
        public TOut Result { get; private set; }

        public void Execute()
        {
            Execute(default(TIn));
        }

        public void Execute(TIn input)
        {
            _thread = new Thread(delegate()
            {
                try
                {
                    Result = _work(input);
                }
                catch (Exception exception)
                {
                    EngineLog.AddMessage(EngineLogClass.Exception, Name, exception.Message);
                }
            });
            _thread.Name = Name;
            _thread.IsBackground = true;
            _thread.Start();
            Thread watchdog = new Thread(delegate()
            {
                if (!_thread.Join(Timeout))
                {
                    EngineLog.AddMessage(EngineLogClass.Warning, Name, "still running after " + Timeout);
                }
            });
            watchdog.IsBackground = true;
            watchdog.Start();
        }
    }

    /// <summary>
    /// An activity that takes and gives nothing.
    /// </summary>
    public class Activity : Activity<object, object>
    {
        public Activity(string name, Action action, TimeSpan timeout)
            : base(name, delegate(object input) { action(); return null; }, timeout)
        {
        }
    }
}
