using System;
using Ixvoto.Renvora.Common.BusinessObjects;

namespace Ixvoto.Renvora.Presentation.Web
{
    /// <summary>
    /// The user's choices on the real-time table: the profile, whether resources are shown, which
    /// resource types, and the number of grid columns.
    /// </summary>
    [Serializable]
    public class ucEventArgsParamsRTH
    {
        public ProfileDTO selectedProfile;
        public bool FltShowRes;
        public bool FltAnalog;
        public bool FltDigital;
        public bool FltStates;
        public int iNumGrid;
    }
}
