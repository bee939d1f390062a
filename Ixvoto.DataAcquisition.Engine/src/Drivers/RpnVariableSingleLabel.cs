using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using Ixvoto.DataAcquisition.Engine.Binarization;
using Ixvoto.Common;
using Ixvoto.DataAcquisition.Engine.DataModels;
using Ixvoto.DataAcquisition.Common;

namespace Ixvoto.DataAcquisition.Engine.Drivers
{
    /// <summary>
    /// Represent a variable defined with a single label
    /// </summary>
    [Serializable]
    [XmlInclude(typeof(RpnVariableGet))]
    [XmlInclude(typeof(RpnVariableSet))]
    [XmlInclude(typeof(RpnVariableExists))]
    [XmlInclude(typeof(RpnVariableRemove))]
    [ArchiveType(15403u)]
    public abstract class RpnVariableSingleLabel : RpnVariable
    {
        
        /// <summary>
        /// Protected Default Constructor.
        /// </summary>
        protected RpnVariableSingleLabel()
        { }

        /// <summary>
        /// Initialize the runtime data of RpnItem.
        /// </summary>
        /// <param name="test">string to be parsed.</param>
        /// <returns>Indicates whether or not the operation is a success.</returns>
        public override bool ConfigureFromString(string test)
        {
            // The whole string becomes the identifier without trimming or checks, so this always
            // succeeds.
            VariableId = test;            
            return true;
        }
    }

    /// <summary>
    /// Represent the set of a variable
    /// </summary>
    [Serializable]
    [ArchiveType(15402u)]
    public class RpnVariableSet : RpnVariableSingleLabel
    {
        /// <summary>
        /// Default Constructor.
        /// </summary>
        public RpnVariableSet()
        { }

        /// <summary>
        /// Solve the RPN Item
        /// </summary>
        /// <param name="stack">Stack of solving values</param>
        /// <param name="workspace">Workspace to be inserted inside.</param>
        /// <returns>Indicates whether or not the operation is a success</returns>
        public override bool Solve(RpnItemStack stack, EWorkspace workspace)
        {
            // An empty stack or a null value makes the solve fail, and the workspace is left
            // unchanged.
            DataValue val = stack.PopValue();
            if (val == null)
            {
                return false;
            }
            // The value is stored and then pushed back, so a set can be chained inside a longer
            // expression.
            workspace.SetVariable(VariableId, val);
            RpnValue rpnVal = new RpnValue(val);
            stack.Push(rpnVal);
            
            return true;
        }
    }
}
