using System.Globalization;
using System.Linq;

namespace Ixvoto.Common
{
    /// <summary>
    /// Writers of the text forms that <see cref="FromString"/> reads back.
    /// </summary>
    public static class ToString
    {
        public static string Int32Array(int[] values)
        {
            return string.Join(",", values.Select(v => v.ToString(CultureInfo.InvariantCulture)).ToArray());
        }
    }
}
