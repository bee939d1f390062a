/// <summary>
/// Byte order of a number in a byte array.
/// </summary>
public enum Endianness
{
    /// <summary>
    /// Most significant byte first.
    /// </summary>
    Big = 0,

    /// <summary>
    /// Least significant byte first.
    /// </summary>
    Little = 1,

    BigEndian = Big,

    LittleEndian = Little,

    LSBFirst = Little,
}
