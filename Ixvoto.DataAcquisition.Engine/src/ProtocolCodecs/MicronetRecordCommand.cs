/*
 * Base for Micronet commands that target a record, holding a RecordAddress given at construction.
 * Two such commands count as the same command type when their record addresses compare equal.
 */
using System;
using Ixvoto.DataAcquisition.Common;
using Ixvoto.DataAcquisition.Engine.Drivers;

namespace Ixvoto.DataAcquisition.Engine.ProtocolCodecs
{
    public abstract class MicronetRecordCommand : MicronetCommand
    {
        protected const byte RECORD_READ_COMMAND_CODE = 0x16;
        protected const byte RECORD_WRITE_COMMAND_CODE = 0x16;

        protected const byte RECORD_READ_REPLY_CODE = 0x26;
        protected const byte WRITE_DATA_OPTION_BYTE = 0x80;


        private RecordAddress _recordAddress;

        public MicronetRecordCommand(NetworkCoordinates coords, RecordAddress recordAddress)
            : base(coords)
        {
            this.RecordAddress = recordAddress;
        }


        #region CommandCode / AbstractCommandCodec (virtual Methods)

        public RecordAddress RecordAddress

        {
            get { return _recordAddress; }
            set { _recordAddress = value; }
        }

        /// <summary>
        /// Casts the other codec with 'as' and compares record addresses with CompareTo. Only a
        /// result of zero counts as the same type.
        /// </summary>
        protected override bool SpecializedIsTheSameCommandType(CommandCodec test)
        {
            MicronetRecordCommand toTest = test as MicronetRecordCommand;
            RecordAddress ra = toTest.RecordAddress;
            //same commandcode class
            if (this.RecordAddress.CompareTo(ra) == 0)
            {
                 
                return true;
            }
            else
                return false;
        }

        #endregion

    }
}
