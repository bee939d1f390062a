/*
 * Kinds of data value, numbered from zero in declared order, with no aliases.
 */
namespace Ixvoto.Enums
{
    public enum DataValueType
    {
        String,
        Numeric,
        Boolean,
        Time
    }
}
