using System;
using Ixvoto.DataAcquisition.Engine.DataModels;
using Ixvoto.DataAcquisition.Engine.Binarization;
using Ixvoto.DataAcquisition.Common;
using System.Xml.Serialization;

namespace Ixvoto.DataAcquisition.Engine.Drivers
{
    /// <summary>
    /// Base class for  RpnOperator that use access coordinates
    /// </summary>
    [Serializable]
    [ArchiveType(15240u)]
    [XmlInclude(typeof(RpnOperatorWriteReference))]
    [XmlInclude(typeof(RpnOperatorSelfReference))]
    [XmlInclude(typeof(RpnOperatorClientReference))]
    [XmlInclude(typeof(RpnOperatorParameterReference))]
    public abstract class RpnOperatorAccessCoordinatesCrossReference : RpnOperatorAccessCoordinates
    {    
        /// <summary>
        /// ArchiveProperty pid for serialization.
        /// </summary>
        private const uint REFERENCE_PID = 100;

        /// <summary>
        /// ID of the parameter to reference for get and set command
        /// </summary>
        private string _reference;



        /// <summary>
        /// Protected default Constructor.
        /// </summary>
        protected RpnOperatorAccessCoordinatesCrossReference() 
        { }

        /// <summary>
        /// Configure this operator by storing the string as the reference.
        /// </summary>
        /// <param name="test">string to be parsed.</param>
        /// <returns>Indicates whether or not the operation is a success.</returns>
        public override bool ConfigureFromString(string test)
        {
            // The reference is stored as given; whether it names an existing parameter is not
            // checked here.
            Reference = test;

            return true;
        }

        

        /// <summary>
        /// Public property giving access to the reference.
        /// </summary>
        [ArchiveProperty(REFERENCE_PID)]
        public string Reference
        {
            get { return _reference; }
            set { _reference = value; }
        }

    }

}
