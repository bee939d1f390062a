using System;
using Ixvoto.DataAcquisition.Engine.Binarization;

namespace Ixvoto.DataAcquisition.Engine.Drivers
{
    /// <summary>
    /// the classes on which are created the identity code
    /// </summary>
    [Flags]
    [ArchiveType(20111u)]
    public enum IdentityCodeClass
    {
        /// <summary>
        /// Flags, so one code can belong to several classes; 0 means it is not an identity code.
        /// </summary>
        NotAnIdentityCode = 0,
        AsModelCode = 1,
        AsFamilyCode = 1 << 1,
        AsRevisionCode = 1 << 2,
        AsPolyCode = 1 << 3,
        AsPCHCode = 1 << 4,
        AsCustomCode = 1 << 5,
        // Names the driver generator uses.
        None = NotAnIdentityCode,
        Undefined = NotAnIdentityCode,
        ModelCode = AsModelCode,
        FamilyCode = AsFamilyCode,
        RevisionCode = AsRevisionCode,
        PolyCode = AsPolyCode,
        Binary = AsCustomCode,
    }
}
