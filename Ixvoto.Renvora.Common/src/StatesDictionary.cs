/*
 * Holds one state description entry, keyed by state code and country code.
 */
using System;
using System.Resources;

namespace Ixvoto.Renvora.Common
{
	[Serializable()]
	public class StatesDictionary : ICloneable
	{
		#region Private
		private int _stateCode;
		private int _countryCode;
		private string _description;
        
		#endregion

		#region Public fields
        
		public virtual int StateCode
		{
			set{ _stateCode = value;}
			get{ return _stateCode; }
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

		#endregion
		#region Public Methods
			
		/// <summary>
		/// Equality uses only state code and country code, so two entries with the same codes but
		/// different descriptions are equal.
		/// </summary>
		public override bool Equals(object obj) 
		{
			StatesDictionary _stateDictionary = obj as StatesDictionary;
			if (_stateDictionary == null) return false;
			else return (_stateDictionary._stateCode == this._stateCode) && (_stateDictionary._countryCode == this._countryCode);
		}
	
		/// <summary>
		/// XOR of the two codes: state 3 with country 39 gives 3 ^ 39 = 36, which agrees with
		/// Equals.
		/// </summary>
		public override int GetHashCode() 
		{ 
			return _stateCode.GetHashCode() ^ _countryCode.GetHashCode(); 
		}
        
		public virtual object Clone()
		{
			return null;
		}
		#endregion
	}
}
