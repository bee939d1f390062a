using System;

namespace Ixvoto.DataAcquisition.Engine.FieldBusManagement
{
    /// <summary>
    /// How long a bus access waits for its reply and how many times it is retried.
    /// </summary>
    public class FieldBusAccessTimings
    {
        public FieldBusAccessTimings(TimeOut timeOut, uint retryCount)
        {
            TimeOut = timeOut;
            RetryCount = retryCount;
        }

        public TimeOut TimeOut { get; private set; }

        public uint RetryCount { get; private set; }
    }
}
