namespace Ixvoto.DataAcquisition.Engine.DataModels
{
    using System;
    using Ixvoto.DataAcquisition.Engine.Binarization;

    /// <summary>
    /// Enumération désignant le type de chiffrement des données numériques, i.e.
    /// l'encodage des nombres pour l'écriture ou la lecture.
    /// </summary>
    [Serializable]
    [ArchiveType(9010u)]
    public enum NumericEncoding
    {
        /// <summary>
        /// complément à deux.
        /// </summary>
        TwosComplement = 0,
        
        /// <summary>
        /// standard IEEE-754 compliant
        /// </summary>
        IEEE754 = 1,

        /// <summary>
        /// A sign-and-mantissa representation.
        /// </summary>
        SignAndMantissa = 2,

        // Names the driver generator uses; an unsigned value has an encoding of its own.
        Complemented2 = TwosComplement,
        Unsigned = 3
    }
}
