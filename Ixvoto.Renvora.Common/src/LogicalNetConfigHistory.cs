/*
 * Plain record of one logical network configuration history entry: an id, a timestamp and start
 * and end instrument ids. It has no validation, so nothing ties the start id to the end id.
 */
using System;

namespace Ixvoto.Renvora.Common
{
	public class LogicalNetConfigHistory
	{
        
        private int _id;
        private DateTime _timestamp;
        private int _startInstrID;
        private int _endInstrID;
        
        public virtual int Id
        {
            get { return _id; }
            set { _id = value; }
        }

        public virtual DateTime Timestamp
        {
            get { return _timestamp; }
            set { _timestamp = value; }
        }

        public virtual int StartInstrID
        {
            get { return _startInstrID; }
            set { _startInstrID = value; }
        }

        public virtual int EndInstrID
        {
            get { return _endInstrID; }
            set { _endInstrID = value; }
        }
        
        
    }
}
