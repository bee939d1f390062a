using System;
using System.Xml.Serialization;

using Ixvoto.DataAcquisition.Engine.DataModels;
using Ixvoto.DataAcquisition.Engine.Binarization;

namespace Ixvoto.DataAcquisition.Engine.Drivers
{
    /// <summary>Represents the abstract RPN operator that extracts a device field and puts it onto the RPN evaluation stack.</summary>
    [Serializable]
    [ArchiveType(15226U)]
    [XmlInclude(typeof(RpnOperatorFirmwarePolicarbonate))]
    [XmlInclude(typeof(RpnOperatorFirmwareRevision))]
    [XmlInclude(typeof(RpnOperatorFirmwareVersion))]
    [XmlInclude(typeof(RpnOperatorModel))]
    public abstract class RpnOperatorDeviceWorkspaceImage : RpnOperator
    {
        /// <summary>Instantiates a new instance of the RpnOperatorDeviceWorkspaceImage class.</summary>
        protected RpnOperatorDeviceWorkspaceImage() { }

        /// <summary>
        /// Retrieve the specific device field asked for by the operator implementation.
        /// </summary>
        /// <param name="workspace">The device workspace.</param>
        /// <returns>A NULLABLE uint32</returns>
        protected abstract uint? GetUInt32Value(EWorkspace workspace);

        /// <summary>
        /// Solves the expression, on the current device.
        /// </summary>
        /// <param name="stack">The stack on whitch to operate.</param>
        /// <param name="workspace">The curent workspace.</param>
        /// <returns>TRUE if all's well and done; FALSE otherwise.</returns>
        public override bool Solve(RpnItemStack stack, EWorkspace workspace)
        {
            // Subclasses supply only the device field; all pushing onto the stack happens here.
            uint? val = GetUInt32Value(workspace);
            if (!val.HasValue)
            { return false; }

            // The value is pushed as a numeric value with sign, power of ten 0 and the default
            // binary size.
            DataValue dtv = new NumericDataValue(true, 0, NumericDataValueBinarySize.Default);
            dtv.SetValue(Convert.ToDecimal(val));
            RpnItem op = new RpnValue(dtv);
            stack.Push(op);
            return true;
        }

        /// <summary>
        /// These operators are never built from text, so parsing one always throws.
        /// </summary>
        public override bool ConfigureFromString(string test)
        {
            throw new Exception("This operator should not even be part of the parsing language. Biiiiiitch!");
        }
    }
}
