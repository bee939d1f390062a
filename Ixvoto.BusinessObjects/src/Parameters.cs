using System;
using System.Linq;

using Ixvoto.Constants;

namespace Ixvoto.BusinessObjects
{
    /// <summary>
    /// A parameter of a device, as read from its parameter table.
    /// </summary>
    public class Parameters
    {
        /// <summary>
        /// The parameters that set the device's place on the network; changing them can cut the
        /// device off, so they are not written unless the network parameters are enabled.
        /// </summary>
        private static readonly string[] NetworkParameterLabels =
        {
            ParametersConstants.PARAMETER_DEA, ParametersConstants.PARAMETER_FAA, ParametersConstants.PARAMETER_TAB, ParametersConstants.PARAMETER_ADDR,
            ParametersConstants.PARAMETER_CF01, ParametersConstants.PARAMETER_CF20, ParametersConstants.PARAMETER_CF21,
            ParametersConstants.PARAMETER_CF30, ParametersConstants.PARAMETER_CF31, ParametersConstants.PARAMETER_CF32
        };

        public int ParamID { get; set; }

        public string ParamLabel { get; set; }

        public string ParamDescription { get; set; }

        public string ParamUnit { get; set; }

        public string ParamMin { get; set; }

        public string ParamMax { get; set; }

        public int ParamDecPos { get; set; }

        /// <summary>
        /// The DAM type name, e.g. "DAM_TYPE_STRING".
        /// </summary>
        public string ParamType { get; set; }

        public object ParamCurrentValue { get; set; }

        /// <summary>
        /// The value last written to the device from the parameter page; null when none was.
        /// </summary>
        public object ParamNewValue { get; set; }

        /// <summary>
        /// True for the network parameters (address, family, table...), by label.
        /// </summary>
        public bool IsParameterReadOnly()
        {
            return ParamLabel != null && NetworkParameterLabels.Contains(ParamLabel.Trim(), StringComparer.OrdinalIgnoreCase);
        }
    }
}
