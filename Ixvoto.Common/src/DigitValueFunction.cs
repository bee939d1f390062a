using System;

namespace Ixvoto.Common
{
    /// <summary>
    /// Resolves a character into the value of a digit, null when the character is no digit.
    /// </summary>
    public delegate UInt32? DigitValueFunction(char digit);
}
