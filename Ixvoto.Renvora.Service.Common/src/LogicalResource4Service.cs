/*
 * A serializable data holder for one logical resource: each property reads and writes a private
 * field with no checks, so null strings and any numeric or date value are stored as given. Clone
 * returns a separate copy with every field carried over.
 */
using System;
using Ixvoto.Renvora.Common;
namespace Ixvoto.Renvora.Service.Common
{
	/// <summary>
	/// Serialization works on the private fields, which are all strings or value types, so no extra
	/// handling is needed here.
	/// </summary>
	[Serializable]
	public class LogicalResource4Service: System.ICloneable
	{
		/// <summary>
		/// Every field below is copied one by one in Clone, so a field added here also needs its
		/// own line there or clones will hold its default.
		/// </summary>
		private int _id;
		private string _name;
		private string _description;
		private string _notes;
		private int _resourceType;
		private DateTime _validateStartDate;
		private DateTime _lastModifiedDate;
		private bool _standByFlag;
		private int _eventAlarmCode;
		private int _acqFrequency;
		private int _dataTypeId; 
		private int _formatId; 
		private int _measureUnitId;
		private double _minValue;
		private double _maxValue; 
		private Int16 _modifiedStatus;
		private int _alarmDelayIn;
		private int _alarmDelayOut;
		/// <summary>
		/// The properties are virtual, so a subclass may override them, and Clone writes through
		/// these setters.
		/// </summary>
		public virtual int Id
		{
			get {return _id;}
			set {_id = value;}
		}
		public virtual string Name
		{
			get {return _name;}
			set {_name = value;}
		}
		public virtual string Description
		{
			get {return _description;}
			set {_description = value;}
		}
		public virtual string Notes
		{
			get {return _notes;}
			set {_notes = value;}
		}
		public virtual int ResourceType
		{
			get {return _resourceType;}
			set {_resourceType = value;}
		}
		public virtual DateTime ValidateStartDate
		{
			get {return _validateStartDate;}
			set {_validateStartDate = value;}
		}
		public virtual DateTime LastModifiedDate
		{
			get {return _lastModifiedDate;}
			set {_lastModifiedDate = value;}
		}
		public virtual bool StandByFlag
		{
			get {return _standByFlag;}
			set {_standByFlag = value;}
		}
		public virtual int EventAlarmCode
		{
			get {return _eventAlarmCode;}
			set {_eventAlarmCode = value;}
		}
		public virtual int AcqFrequency
		{
			get {return _acqFrequency;}
			set {_acqFrequency = value;}
		}
		public virtual int DataTypeId
		{
			get {return _dataTypeId;}
			set {_dataTypeId = value;}
		}
		public virtual int FormatId
		{
			get {return _formatId;}
			set {_formatId = value;}
		}
		public virtual int MeasureUnitId
		{
			get {return _measureUnitId;}
			set {_measureUnitId = value;}
		}
		public virtual double MinValue
		{
			get {return _minValue;}
			set {_minValue = value;}
		}
		public virtual double MaxValue
		{
			get {return _maxValue;}
			set {_maxValue = value;}
		}
		public virtual Int16 ModifiedStatus
		{
			get {return _modifiedStatus;}
			set {_modifiedStatus = value;}
		}
		public virtual int AlarmDelayIn
		{
			get {return _alarmDelayIn;}
			set {_alarmDelayIn = value;}
		}
		public virtual int AlarmDelayOut
		{
			get {return _alarmDelayOut;}
			set {_alarmDelayOut = value;}
		}		
		/// <summary>
		/// Clone
		/// </summary>
		/// <returns>Object</returns>
		public virtual object Clone()
		{
			// The copy is always created as LogicalResource4Service, even when this object is a
			// subclass, so a subclass must override Clone to keep its own type and fields.
			LogicalResource4Service oLResource = new LogicalResource4Service();
			oLResource.Id = this._id;
			// Strings are assigned by reference, and because strings are immutable the two objects
			// cannot change each other's text.
			oLResource.Name = this._name;
			oLResource.Description = this._description;
			oLResource.Notes = this._notes;
			oLResource.ResourceType = this._resourceType;
			// The date is rebuilt from its parts down to the millisecond, so finer ticks are lost
			// and Kind becomes Unspecified. For example, 10:15:30.1234567 is copied as
			// 10:15:30.123 and no longer compares equal to the original.
			oLResource.ValidateStartDate = new DateTime(this._validateStartDate.Year, this._validateStartDate.Month, this._validateStartDate.Day,
				this._validateStartDate.Hour, this._validateStartDate.Minute, this._validateStartDate.Second, this._validateStartDate.Millisecond);
			oLResource.LastModifiedDate =  new DateTime(this._lastModifiedDate.Year, this._lastModifiedDate.Month, this._lastModifiedDate.Day, 
				this._lastModifiedDate.Hour, this._lastModifiedDate.Minute, this._lastModifiedDate.Second, this._lastModifiedDate.Millisecond);
			oLResource.StandByFlag = this._standByFlag;
			oLResource.EventAlarmCode = this._eventAlarmCode;
			oLResource.AcqFrequency = this._acqFrequency;
			oLResource.DataTypeId = this._dataTypeId;
			oLResource.FormatId = this._formatId;
			oLResource.MeasureUnitId = this._measureUnitId;
			oLResource.MinValue = this._minValue;
			oLResource.MaxValue = this._maxValue;			
			oLResource.ModifiedStatus = this._modifiedStatus;
			oLResource.AlarmDelayIn = this._alarmDelayIn;
			oLResource.AlarmDelayOut = this._alarmDelayOut;			
			return oLResource;
		}
	}
}
