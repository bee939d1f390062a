using System;
using Ixvoto.BusinessObjects;
using Ixvoto.Enums;

namespace Ixvoto.Renvora.Scheduler
{
    /// <summary>
    /// A network or extended command a scheduled task sends: the device command code and mode,
    /// and its part of the task's internal type (the hundreds).
    /// </summary>
    [Serializable]
    public class SchedulerCommand : ISchedulerCommand
    {
        private int _id;
        private string _name = string.Empty;
        private short _descriptionLocaleID;
        private short _descriptionIndex;
        private SchedulerCommandType _commandType;
        private short _internalValue;
        private short _commandValue;
        private short _commandMode;

        public SchedulerCommand(SchedulerCommandType commandType, int commandID)
        {
            _commandType = commandType;
            _id = commandID;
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

        public SchedulerCommandType CommandType
        {
            get { return _commandType; }
            set { _commandType = value; }
        }

        public short InternalValue
        {
            get { return _internalValue; }
            set { _internalValue = value; }
        }

        /// <summary>
        /// The command code sent to the devices.
        /// </summary>
        public short CommandValue
        {
            get { return _commandValue; }
            set { _commandValue = value; }
        }

        /// <summary>
        /// Press, release or pulse.
        /// </summary>
        public short CommandMode
        {
            get { return _commandMode; }
            set { _commandMode = value; }
        }
    }
}
