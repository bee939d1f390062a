/*
 * Marks a cross-reference RPN operator on access coordinates as a write operation, archived under
 * type id 15244.
 */
using System;
using Ixvoto.DataAcquisition.Engine.Binarization;
using Ixvoto.Common;
using Ixvoto.DataAcquisition.Common;
using Ixvoto.DataAcquisition.Common.Interfaces;

namespace Ixvoto.DataAcquisition.Engine.Drivers
{
    [Serializable]
    [ArchiveType(15244)]
    public class RpnOperatorWriteReference :  RpnOperatorAccessCoordinatesCrossReference
    {
        public RpnOperatorWriteReference(string reference) : this()
        {
            // Chaining to the parameterless constructor sets IsWriteOperation before Reference is
            // assigned.
            this.Reference = reference;
        }

        public RpnOperatorWriteReference()
        {
            this.IsWriteOperation = true;
        }
    }

}
