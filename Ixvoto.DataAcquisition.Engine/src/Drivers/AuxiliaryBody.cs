/*
 * Empty serializable type registered under the auxiliary-body archive type code.
 */
using System;
using Ixvoto.DataAcquisition.Engine.Binarization;

namespace Ixvoto.DataAcquisition.Engine.Drivers
{
    [Serializable]
    [ArchiveType(TypeCodes.AUXILIARY_BODY)]
    public class AuxiliaryBody
    {
    }
}
