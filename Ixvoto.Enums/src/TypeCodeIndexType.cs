/*
 * Enum with four members; None comes first, so it is the zero default.
 */
using System;

namespace Ixvoto.Enums
{
    public enum TypeCodeIndexType
    {
        None,
        String,
        Number,
        StringCode,
    }
}
