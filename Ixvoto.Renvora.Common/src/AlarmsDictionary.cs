/*
 * Holds one alarm description entry, keyed by alarm code and country code, together with a type
 * and long and short description texts.
 */
using System;
using System.Resources;

namespace Ixvoto.Renvora.Common
{
	[Serializable()]
	public class AlarmsDictionary : ICloneable
	{
		#region Private
		private int _alarmCode;
		private int _countryCode;
		private short _alarmType;
		private string _description;
		private string _shortDescription;
        
		#endregion

		#region Public fields
        
		public virtual int AlarmCode
		{
			set{ _alarmCode = value;}
			get{ return _alarmCode; }
		}
		public short AlarmType
		{
			set{ _alarmType = value;}
			get{ return _alarmType; }
		}		
		public virtual int CountryCode
		{
			set{ _countryCode = value;}
			get{ return _countryCode; }
		}
		public virtual string Description
		{
			set{ _description = value;}
			get{ return _description; }
		}
		public string ShortDescription
		{
			set{ _shortDescription = value;}
			get{ return _shortDescription; }
		}

		#endregion
		#region Public Methods
			
		/// <summary>
		/// Two entries are equal when alarm code and country code match; type and descriptions are
		/// ignored, so the same codes with different text still compare equal.
		/// </summary>
		public override bool Equals(object obj) 
		{
			AlarmsDictionary _alarmsDictionary = obj as AlarmsDictionary;
			if (_alarmsDictionary == null) return false;
			else return (_alarmsDictionary._alarmCode == this._alarmCode) && (_alarmsDictionary._countryCode == this._countryCode);
		}
	
		/// <summary>
		/// XOR of the two key hashes, which for Int32 are the values themselves: code 5 with
		/// country 39 gives 5 ^ 39 = 34. It agrees with Equals because it uses the same two fields.
		/// </summary>
		public override int GetHashCode() 
		{ 
			return _alarmCode.GetHashCode() ^ _countryCode.GetHashCode(); 
		}
        
		public virtual object Clone()
		{
			return null;
		}
		#endregion
	}
}
