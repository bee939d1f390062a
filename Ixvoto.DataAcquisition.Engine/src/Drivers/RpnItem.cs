/*
 * Defines the base of reverse Polish notation items: each item solves itself against a shared item
 * stack and a workspace and reports success as a bool, and each can be configured from a string.
 */
using System;
using System.Xml.Serialization;
using Ixvoto.DataAcquisition.Engine.Binarization;
using Ixvoto.DataAcquisition.Engine.DataModels;

namespace Ixvoto.DataAcquisition.Engine.Drivers
{
    [Serializable]
    [XmlInclude(typeof(RpnOperator))]
    [XmlInclude(typeof(RpnValue))]
    [XmlInclude(typeof(RpnVariable))]
    [XmlInclude(typeof(FlowItem))]
    [ArchiveType((uint)0x3AFCu)]
    public abstract class RpnItem
    {
        public abstract bool Solve(RpnItemStack stack, EWorkspace workspace);

        public abstract bool ConfigureFromString(string test);

        #region Helpers

        /// <summary>
        /// Booleans are represented as the numeric values 1 and 0, so operators can push them like
        /// any other number.
        /// </summary>
        protected static DataValue GetNewBooleanValue(bool trueOrFalse)
        {
            DataValue dataValue = new NumericDataValue(true, 0, NumericDataValueBinarySize.Default);
            if (trueOrFalse)
            {
                ((dataValue as NumericDataValue)).SetValue(1m);
            }
            else
            {
                ((dataValue as NumericDataValue)).SetValue(0m);
            }
            return dataValue;
        }
        #endregion
    }
}
