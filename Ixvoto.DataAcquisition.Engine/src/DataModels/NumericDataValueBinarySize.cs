namespace Ixvoto.DataAcquisition.Engine.DataModels
{
    using Ixvoto.DataAcquisition.Engine.Binarization;

    /// <summary>
    /// Enumeration indiquant la taille en bits des données numériques.
    /// Pour certaines données, il est primordial de gérer exactement
    /// le nombre de bits, pour des questions de précisions sur le type
    /// des données (non signé par exemple).
    /// </summary>
    [ArchiveType(9009u)]
    public enum NumericDataValueBinarySize
    {
        /// <summary>
        /// la taille par défaut définit par le driver
        /// </summary>
        Default = Four,
        /// <summary>
        /// Huit bits
        /// </summary>
        One = sizeof(byte),
        /// <summary>
        /// seize bits
        /// </summary>
        Two = sizeof(short),
        /// <summary>
        /// Trente-deux bits
        /// </summary>
        Four = sizeof(int),
        /// <summary>
        /// soixante-quatre bits
        /// </summary>
        Eight = sizeof(long)
    }
}
