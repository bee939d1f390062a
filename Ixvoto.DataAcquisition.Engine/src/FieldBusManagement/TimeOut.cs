/*
 * Millisecond timeout that must be started before it can expire. Start records the current tick
 * count, and IsElapsed compares the ticks since then with Duration. Stop makes both IsElapsed and
 * ElapsedTime report nothing elapsed.
 */
using System;

using Ixvoto.BusinessObjects.Settings;
using Ixvoto.Common;

namespace Ixvoto.DataAcquisition.Engine.FieldBusManagement
{
    [Serializable]
    public class TimeOut : ICloneable
    {
#region Constructor
        public TimeOut ()
        {
			Init ();
        }

        public TimeOut (uint milliseconds)
        {
			Init ();
			Duration = milliseconds;
        }

		private void Init ()
		{
			_isTimeoutRunning = false;
			_startOfTimeout = TimeTicks.Now;
			_timeoutDuration = 0;
		}
#endregion

#region ICloneable implementation
		public object Clone ()
		{
			// Only the duration is copied, so the clone always starts stopped, whatever state this
			// instance is in.
			return new TimeOut (Duration);
		}
#endregion
		
        public void Start ()
        {
            _startOfTimeout = TimeTicks.Now;
            _isTimeoutRunning = true;
        }

		public void Stop ()
		{
			_isTimeoutRunning = false;
		}

		/// <returns>true if started and if the duration has elapsed, false otherwise</returns>
		public bool IsElapsed ()
        {
            if (!_isTimeoutRunning)
                return false;

            // A running timeout counts as elapsed once the elapsed time reaches Duration, equality
            // included. With Duration 500, it is elapsed at 500 ms. With Duration 0, it is elapsed
            // as soon as it starts.
            uint elapsedTimeInMilliseconds = TimeTicks.Now - _startOfTimeout;

            return elapsedTimeInMilliseconds < _timeoutDuration ? false : true;
        }

#region Public properties
        public uint Duration
        {
            set
            {
                _timeoutDuration = value;
            }
            get
            {
                return _timeoutDuration;
            }
        }

		[System.Xml.Serialization.XmlIgnore]
		public uint ElapsedTime
		{
			get
			{
				return _isTimeoutRunning ? TimeTicks.Now - _startOfTimeout : 0;
			}
		}
#endregion

#region Private attributes
		private TimeTicks _startOfTimeout;
		private uint _timeoutDuration;
        private bool _isTimeoutRunning;
#endregion
    }
}
