using System;

namespace Ixvoto.DeviceManager.Business
{
    public partial class DeviceManagerModel
    {
        /// <summary>
        /// One alarm record of the device history (7 bytes): code; type (high nibble) and state
        /// (low nibble, 0 when the alarm has ended); start hour, minute and day; end hour and
        /// minute (0xFF while the alarm is active). The record holds no month or year.
        /// </summary>
        public class Alarm
        {
            private const byte TIME_UNDEFINED = 0xFF;
            private const string STATE_ACTIVE = "Active";
            private const string STATE_ENDED = "Ended";

            private int _number = 0;
            private byte[] _record = null;

            public Alarm(int number, byte[] record)
            {
                _number = number;
                _record = record;
            }

            private static string formatTime(byte hour, byte minute)
            {
                return (hour == TIME_UNDEFINED) ? string.Empty : string.Format("{0:00}.{1:00}", hour, minute);
            }

            #region Properties

            public int Number
            {
                get { return _number; }
            }

            public byte Code
            {
                get { return _record[0]; }
            }

            public string TypeDescription
            {
                get { return (_record[1] >> 4).ToString(); }
            }

            public string StateDescription
            {
                get { return ((_record[1] & 0x0F) == 0) ? STATE_ENDED : STATE_ACTIVE; }
            }

            public string TimeStart
            {
                get { return formatTime(_record[2], _record[3]); }
            }

            public string DateStart
            {
                get { return _record[4].ToString("00"); }
            }

            public string TimeEnd
            {
                get { return formatTime(_record[5], _record[6]); }
            }

            public string DateEnd
            {
                get { return (_record[5] == TIME_UNDEFINED) ? string.Empty : DateStart; }
            }

            #endregion
        }
    }
}
