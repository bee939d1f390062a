/*
 * Describes one Y axis of a profile chart: its chart configuration, axis number, order, unit, side
 * and value range. Equality and hashing use only the configuration id and the axis number. Clone
 * copies the other fields but not the configuration id.
 */
using System;
using Ixvoto.Renvora.Enums;

namespace Ixvoto.Renvora.Common.BusinessObjects
{
	[Serializable()]
    public class ProfileChartAxesDTO : ICloneable
    {
        #region Private Fields
        private int _idGraphCfg;
        private int _iDAxis;
        private short _numOrder;
        private string _um;
        private ChartAxisPosition _positionAxis;
		/// <summary>
		/// The range limits are Int16, so bounds outside -32768..32767 cannot be stored.
		/// </summary>
		private Int16 _yMin;
		private Int16 _yMax;
        #endregion

        #region Constructor
        public ProfileChartAxesDTO()
        {
            // The defaults describe axis 1 on the left, in °C, from -20 to 80; IdGraphCfg stays 0
            // until it is set.
            _iDAxis = 1;
            _numOrder = 1;
            _um = "°C";
            _positionAxis = ChartAxisPosition.Left;
			_yMin = -20;
			_yMax = 80;
		}

		#endregion

		#region Public properties
        
		public virtual int IdGraphCfg
        {
            get { return _idGraphCfg; }
            set {_idGraphCfg = value;}
        }
      
        public virtual int IDAxis
        {
            get {return _iDAxis;}
            set {_iDAxis = value;}
        }
     
        public virtual short NumOrder
        {
            get {return _numOrder;}
            set { _numOrder = value; }
        }
       
        public virtual string UM
        {
            get {return _um;}
            set {_um = value;}
        }
       
        public virtual ChartAxisPosition PositionAxis
        {
            get {return _positionAxis;}
            set {_positionAxis = value;}
        }
        
        public virtual Int16 YMin
        {
            get {return _yMin;}
            set {_yMin = value;}
        }

        public virtual Int16 YMax
        {
            get {return _yMax;}
            set {_yMax = value;}
        }

        #endregion
        #region Public methods

        /// <summary>
        /// Equal when IdGraphCfg and IDAxis match, whatever the unit, order, side or range.
        /// </summary>
        public override bool Equals(object obj)
        {
            ProfileChartAxesDTO _profileChartAxes =  obj as ProfileChartAxesDTO;
            if (_profileChartAxes == null) return false;
            else return (_profileChartAxes._idGraphCfg == this._idGraphCfg) && (_profileChartAxes._iDAxis == this._iDAxis);
        }
        
        /// <summary>
        /// XOR of the two ids: configuration 7 with axis 2 gives 7 ^ 2 = 5.
        /// </summary>
        public override int GetHashCode()
        {
            return _idGraphCfg.GetHashCode() ^ _iDAxis.GetHashCode();
        }

        public object Clone()
        {
            // The copy keeps IdGraphCfg at 0. A source with IdGraphCfg 7 and axis 2 yields a clone
            // with 0 and 2, which is not Equal to its source until IdGraphCfg is set.
            ProfileChartAxesDTO profileChartAxes = new ProfileChartAxesDTO();
            profileChartAxes._iDAxis = this._iDAxis;
            profileChartAxes._numOrder = this._numOrder;
            profileChartAxes._um = this._um;
            profileChartAxes._positionAxis = this._positionAxis;
            profileChartAxes._yMin = this._yMin;
            profileChartAxes._yMax = this._yMax;
            return profileChartAxes;
        }
		#endregion
	}
}
