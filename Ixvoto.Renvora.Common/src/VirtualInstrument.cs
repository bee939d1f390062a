/*
 * Tracks one virtual instrument: its id, the resource ids attached to it, a NoLink flag, and
 * statuses for alarm, compressor, defrost, fan and door. Resources are added through Add, which
 * creates the list when needed.
 */
using System;
using System.Collections;
using Ixvoto.Enums;

namespace Ixvoto.Renvora.Common
{
	/// <summary>
	/// Summary description for VirtualInstrument.
	/// </summary>
	public class VirtualInstrument
	{
		public VirtualInstrument(Int32 instrumentId, Int32 resourceId) 
		{
			this._identifier = instrumentId;
			// Add runs before any status is set and creates the resource list, which starts with
			// resourceId; all five statuses then start as Transparent.
			this.Add (resourceId);
			_noLink = false;
			_alarmStatus = AlarmsStatus.Transparent;
			_compressorStatus = StateResourceStatus.Transparent;
			_defrostStatus = StateResourceStatus.Transparent;
			_fanStatus = StateResourceStatus.Transparent;
			_doorStatus = StateResourceStatus.Transparent;
		}

		public VirtualInstrument(Int32 instrumentId) 
		{
			this._identifier = instrumentId;
			_noLink = false;
			_alarmStatus = AlarmsStatus.Transparent;
			// Starts with an empty resource list; unlike the other constructor, it leaves the four
			// StateResourceStatus fields at their type's default value.
			_resourceIdList = new ArrayList();
		}

		private Int32 _identifier;
		private bool _noLink;

		private AlarmsStatus _alarmStatus;
		
		private StateResourceStatus _compressorStatus;
		private StateResourceStatus _defrostStatus;
		private StateResourceStatus _fanStatus;
		private StateResourceStatus _doorStatus;


		public Int32 InstrumentId
		{
			get{ return _identifier; }
			set{ _identifier = value; }
		}

		private ArrayList _resourceIdList;

		public ArrayList ResourceIdList
		{
			// Returns the list itself, so callers can add or remove ids directly without going
			// through Add.
			get{ return _resourceIdList; }
		}

		public AlarmsStatus AlarmStatus
		{
			get{ return _alarmStatus; }
			set{ _alarmStatus = value; }
		}

		public StateResourceStatus CompressorStatus
		{
			get { return _compressorStatus;}
			set { _compressorStatus = value;}
		}

		public StateResourceStatus DefrostStatus
		{
			get { return _defrostStatus;}
			set { _defrostStatus = value;}
		}

		public StateResourceStatus FanStatus
		{
			get { return _fanStatus;}
			set { _fanStatus = value;}
		}

		public StateResourceStatus DoorStatus
		{
			get { return _doorStatus;}
			set { _doorStatus = value;}
		}

		public bool NoLink
		{
			get { return _noLink;}
			set { _noLink = value;}
		}

		public void Add(int resId)
		{
			// Creates the list on first use; duplicates are not checked, so the same id can appear
			// twice.
			if (_resourceIdList == null)
				_resourceIdList = new ArrayList();
			
			_resourceIdList.Add (resId);
		}
	}
}
