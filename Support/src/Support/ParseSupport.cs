/*
 * Declares the delegate shapes for parsers that return an Error plus an out result and for
 * in-place updates of a WriteArgumentSpecification. KeywordTables holds static maps from keyword
 * text to integer ids, which stay null until assigned.
 */
using System.Collections.Generic;
using Ixvoto.DataAcquisition.DriverGenerator.Common;
using Ixvoto.DataAcquisition.Engine.Drivers;

namespace Support
{
    internal delegate Error ParseHandler<T>(string asString, out T programOrCondition);

    internal delegate void WriteArgumentUpdater(string subString, ref WriteArgumentSpecification item);

    internal class KeywordTables
    {
        internal static Dictionary<string, int> FunctionIds;
        internal static Dictionary<string, int> OperatorIds;
        internal static Dictionary<string, int> FieldIds;
        internal static Dictionary<string, int> TypeIds;
        internal static Dictionary<string, int> ConditionIds;
    }
}
