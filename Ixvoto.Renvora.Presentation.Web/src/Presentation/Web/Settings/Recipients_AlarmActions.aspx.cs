/*
 * Defines plain serializable shapes for the state of an alarm-actions form. One wrapper pairs a
 * result string with the submitted data. The data record holds a record id and four lists of
 * id/selected pairs, for actions, receivers, digital outputs and log-to-database entries. Its
 * constructor leaves every list empty except the logging list, which starts with one entry: LogID
 * 1, selected.
 */
namespace Ixvoto.Presentation.Web.Settings {
	using System;
	using System.Collections.Generic;

    #region Class Serialization

    /// <summary>
    /// Wrapper whose result field carries a status message next to the record it describes, for
    /// serializing both together.
    /// </summary>
    internal class AlarmActionActionsMessageRenderer
    {
        public string result;

        public SerializableAlarmClassForActions submitted_data;
    }

    public class SerializableAlarmClassForActions
    {
        public int wdeRecordId;
        public IList<SerializableChkOnAction> chkOnActions;
        public IList<SerializableChkOnReceiver> chkOnReceivers;
        public IList<SerializableChkOnDigitalOutput> chkOnDigitalOutputs;
        public IList<SerializableChkOnLogToDb> chkOnLogToDb;
        /// <summary>
        /// A new instance is never fully empty: chkOnLogToDb already holds LogID 1 as selected.
        /// </summary>
        public SerializableAlarmClassForActions()
        {
            chkOnActions = new List<SerializableChkOnAction>();
            chkOnReceivers = new List<SerializableChkOnReceiver>();
            chkOnDigitalOutputs = new List<SerializableChkOnDigitalOutput>();
            chkOnLogToDb = new List<SerializableChkOnLogToDb>();
            SerializableChkOnLogToDb l = new SerializableChkOnLogToDb();
            l.LogID = 1;
            l.IsSelected = true;
            chkOnLogToDb.Add(l);
        }
    }
	public class SerializableChkOnLogToDb
	{
		public int LogID;
		public Boolean IsSelected;
	}
	public class SerializableChkOnAction
	{
		public int ActionID;
		public Boolean IsSelected;
	}
	public class SerializableChkOnReceiver
	{
		public int ReceiverID;
		public Boolean IsSelected;
	}

	public class SerializableChkOnDigitalOutput
	{
		/// <summary>
		/// Unlike the integer ids of the other pair types, the digital output id is a string.
		/// </summary>
		public String DigitalOutputID;
		public Boolean IsSelected;
	}

    #endregion Class Serialization

}
