using System;
using System.Collections.Generic;

namespace Ixvoto.Common
{
    /// <summary>
    /// A dictionary filled from an inline list of key, value, key, value, ...
    /// </summary>
    public class Map<TKey, TValue> : Dictionary<TKey, TValue>
    {
        public Map(params object[] keysAndValues)
        {
            for (int i = 0; i + 1 < keysAndValues.Length; i += 2)
            {
                Add((TKey)keysAndValues[i], (TValue)keysAndValues[i + 1]);
            }
        }
    }
}
