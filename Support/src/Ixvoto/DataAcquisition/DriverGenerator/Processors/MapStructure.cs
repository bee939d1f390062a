using System.Collections.Generic;
using Ixvoto.DataAcquisition.Engine;
using Ixvoto.DataAcquisition.Engine.Drivers;
using Ixvoto.DataAcquisition.DriverGenerator.Excel;
using Ixvoto.DataAcquisition.DriverGenerator.Common;
using Ixvoto.DataAcquisition.Common;

namespace Ixvoto.DataAcquisition.DriverGenerator.Processors
{
    /// <summary>
    /// Plain holder for the parameter map data; every member starts null or default until set.
    /// </summary>
    public class MapStructure
    {
        private Dictionary<uint, uint> _pl;
        private ParamManagerMapType _mt;
        private Dictionary<uint, uint[]> _vi;

        public MapStructure() 
        {        
        }

        /// <summary>
        /// Dictionary paramId (from param.bin file) and list of main and backup parameters with validity critria setup
        /// </summary>
        public Dictionary<uint, uint> ProtectionLinks
        {
            get {return _pl;}
            set {_pl = value;}
        }

        /// <summary>
        /// Parameter map type describes where are located pointers to parameters in the driver.bin file
        /// </summary>
        public ParamManagerMapType MapType
        {
            get { return _mt; }
            set { _mt = value; }
        }

        /// <summary>
        /// Dictionary containing vector type id, and array of analysis method type ids that would be used for vector analysis.
        /// </summary>
        public Dictionary<uint, uint[]> VectorInfo
        {
            get { return _vi; }
            set { _vi = value; }
        }
    }
}
