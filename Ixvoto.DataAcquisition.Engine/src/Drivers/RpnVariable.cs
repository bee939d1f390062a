using System;
using System.Xml.Serialization;
using Ixvoto.DataAcquisition.Engine.Binarization;
using Ixvoto.DataAcquisition.Engine.DataModels;

namespace Ixvoto.DataAcquisition.Engine.Drivers
{
    /// <summary>
    /// Represent a variable that could enter in the RPN calculation.
    /// </summary>
    [Serializable]
    [XmlInclude((typeof(RpnVariableSingleLabel)))]
    [XmlInclude(typeof(RpnVariableBufferGet))]
    [ArchiveType(15400u)]
    public abstract class RpnVariable : RpnItem
    {
         /// <summary>
        /// ArchiveProperty pid for serialization of _variableId.
        /// </summary>
        private const uint VARIABLE_ID_PID = 1;
        /// <summary>
        /// Identifier of the variable
        /// </summary>
        private string _variableId;

         /// <summary>
        /// Protected default Constructor.
        /// </summary>
        protected RpnVariable()
        {}


        /// <summary>
        /// Public property identify the variable in set, get and remove
        /// </summary>
        [ArchiveProperty(VARIABLE_ID_PID)]
        public string VariableId
        {
            // Used as the key for variables in the workspace; no null or empty check is made.
            get { return _variableId; }
            set { _variableId = value; }
        }

    }
}
