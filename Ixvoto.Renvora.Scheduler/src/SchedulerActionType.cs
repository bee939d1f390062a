using System;
using Ixvoto.BusinessObjects;
using Ixvoto.Enums;

namespace Ixvoto.Renvora.Scheduler
{
    /// <summary>
    /// What a scheduled task does (print, export, network or extended command), with the base of
    /// the internal type of the tasks of this kind.
    /// </summary>
    [Serializable]
    public class SchedulerActionType : ISchedulerActionType
    {
        private int _id;
        private string _name = string.Empty;
        private short _descriptionLocaleID;
        private short _descriptionIndex;
        private SchedulerActionTypeClass _class;
        private short _internalValue;

        public SchedulerActionType(short actionTypeID)
        {
            _id = actionTypeID;
        }

        public int ID
        {
            get { return _id; }
            set { _id = value; }
        }

        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }

        public short DescriptionLocaleID
        {
            get { return _descriptionLocaleID; }
            set { _descriptionLocaleID = value; }
        }

        public short DescriptionIndex
        {
            get { return _descriptionIndex; }
            set { _descriptionIndex = value; }
        }

        public SchedulerActionTypeClass Class
        {
            get { return _class; }
            set { _class = value; }
        }

        /// <summary>
        /// The base of the internal type (0, 1000, 2000, 10000, 20000).
        /// </summary>
        public short InternalValue
        {
            get { return _internalValue; }
            set { _internalValue = value; }
        }
    }
}
