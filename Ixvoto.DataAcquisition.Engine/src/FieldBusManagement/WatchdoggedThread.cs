using System;
using System.Threading;
using Ixvoto.DataAcquisition.Common;

namespace Ixvoto.DataAcquisition.Engine.FieldBusManagement
{
    /// <summary>
    /// A thread that runs a step function over and over, waiting between steps as long as the
    /// step asks. An exception thrown by a step is logged and the thread goes on, so one bad
    /// step doesn't stop the bus.
    /// </summary>
    public class WatchdoggedThread
    {
        private readonly SingleThreadStepFunction _step;
        private readonly Thread _thread;
        private volatile bool _running;

        public WatchdoggedThread(SingleThreadStepFunction step, string name)
        {
            _step = step;
            _thread = new Thread(Run);
            _thread.Name = name;
        }

        public void SetIsBackground(bool isBackground)
        {
            _thread.IsBackground = isBackground;
        }

        public void Start()
        {
            _running = true;
            _thread.Start();
        }

        /// <summary>
        /// Stops the thread after its current step.
        /// </summary>
        public void Abort()
        {
            _running = false;
            if (_thread.IsAlive && _thread != Thread.CurrentThread)
            {
                _thread.Join(1000);
            }
        }

        private void Run()
        {
            while (_running)
            {
                int wait;
                try
                {
                    wait = _step();
                }
                catch (Exception exception)
                {
                    EngineLog.AddMessage(EngineLogClass.Exceptions, _thread.Name, exception.Message);
                    wait = 1;
                }
                if (wait > 0)
                {
                    Thread.Sleep(wait);
                }
            }
        }
    }
}
