using Ixvoto.BusinessObjects;

namespace Ixvoto.Renvora.Business
{
    /// <summary>
    /// An available alarm linked to an alarm class, with whether its begin and its end trigger
    /// the class.
    /// </summary>
    public class TriggeredAlarm : ITriggeredAlarm
    {
        private readonly IAvailableAlarm _alarm;
        private bool _begin;
        private bool _end;

        public TriggeredAlarm(IAvailableAlarm alarm)
        {
            _alarm = alarm;
        }

        #region ITriggeredAlarm Members

        public int ID
        {
            get { return _alarm.ID; }
        }

        public string Description
        {
            get { return _alarm.Description; }
        }

        public bool Begin
        {
            get { return _begin; }
            set { _begin = value; }
        }

        public bool End
        {
            get { return _end; }
            set { _end = value; }
        }

        #endregion
    }
}
