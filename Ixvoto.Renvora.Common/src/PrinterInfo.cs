/*
 * Serializable description of a printer: name, port, paper size, orientation, resolutions, a
 * selected flag and two timestamps. The constructors that take a name require it to be non-empty,
 * while the parameterless constructor and the property setters accept any value.
 */
using System;

namespace Ixvoto.Renvora.Common
{
	[Serializable()]
	public class PrinterInfo
	{
		#region Constructor
		public PrinterInfo()
		{
		}
		public PrinterInfo(string name)
		{
			// Both null and "" throw ArgumentNullException, with no parameter name given.
			if(name == null || name.Length == 0)
			{
				throw new ArgumentNullException ();
			}
			_Name = name;
		}
        /// <summary>
        /// Sets every field except FirstInserted and LastUpdated, which stay DateTime.MinValue
        /// until their setters are called.
        /// </summary>
        public PrinterInfo(string name, string portName, int paperSize, Int16 orientation, Int16 xResolution, Int16 yResolution, bool selected)
		{
			if(name == null || name.Length == 0)
			{
				throw new ArgumentNullException ();
			}
			_Name = name;
			_PortName = portName;
			_PaperSize = paperSize;
			_Orientation = orientation;
			_XResolution = xResolution;
			_YResolution = yResolution;
			_Selected = selected;
		}
		#endregion

		#region Private fields
		private string _Name;
		private string _PortName;
		private int _PaperSize;
		private Int16 _Orientation;
		private Int16 _XResolution;
		private Int16 _YResolution;
		private bool _Selected;
		private DateTime _FirstInserted;
		private DateTime _LastUpdated;
		#endregion

		#region property
		public virtual string Name
		{
			// The setter does not repeat the constructor's check, so Name can be set to null or
			// empty afterwards.
			set{ _Name = value;}
			get{ return _Name; }
		}
		public virtual string PortName
		{
			set{ _PortName = value;}
			get{ return _PortName; }
		}
		public virtual int PaperSize
		{
			set{ _PaperSize = value;}
			get{ return _PaperSize; }
		}	
		public virtual Int16 Orientation
		{
			set{ _Orientation = value;}
			get{ return _Orientation; }
		}	
		public virtual Int16 XResolution
		{
			set{ _XResolution = value;}
			get{ return _XResolution; }
		}	
		public virtual Int16 YResolution
		{
			set{ _YResolution = value;}
			get{ return _YResolution; }
		}
		public virtual bool Selected
		{
			set{ _Selected = value;}
			get{ return _Selected; }
		}
		public virtual DateTime FirstInserted
		{
			set{ _FirstInserted = value;}
			get{ return _FirstInserted; }
		}	
		public virtual DateTime LastUpdated
		{
			set{ _LastUpdated = value;}
			get{ return _LastUpdated; }
		}	
		#endregion
	}
}
