using System;

namespace Ixvoto.Renvora.Service.Common
{
    /// <summary>
    /// One parameter of an instrument as the service hands it to its clients. ParamType is the DAM type name (DAM_TYPE_...); min and max are text because a tag may stand in place of a number.
    /// </summary>
    [Serializable]
    public class Parameters4Service
    {
        public int ParamID { get; set; }
        public string ParamLabel { get; set; }
        public string ParamDescription { get; set; }
        public string ParamUnit { get; set; }
        public string ParamMin { get; set; }
        public string ParamMax { get; set; }
        public int ParamDecPos { get; set; }
        public string ParamType { get; set; }
    }
}
