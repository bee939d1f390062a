using System;
using System.Collections.Generic;
using Ixvoto.DataAcquisition.Engine.Binarization;

namespace Ixvoto.DataAcquisition.Engine.Drivers
{
    /// <summary>
    /// The identity codes read from a device.
    /// </summary>
    [Serializable]
    [ArchiveType(20250)]
    public class IdentityCodeCollection : List<IdentityCode>
    {
        public IdentityCodeCollection()
        {
        }

        /// <summary>
        /// The first code of that class; null when there is none.
        /// </summary>
        public IdentityCode Get(IdentityCodeClass identityCodeClass)
        {
            foreach (IdentityCode code in this)
            {
                if (code != null && code.IdentityCodeClass == identityCodeClass)
                {
                    return code;
                }
            }
            return null;
        }
    }
}
