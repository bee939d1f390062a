/*
 * Wraps a StringBuilder so that appends can be chained: each Append and AppendLine adds to the
 * same buffer and returns this instance, and ToString gives everything appended so far.
 */
using System.Text;

namespace Ixvoto.Common
{
    /// <summary>
    /// Builds a string piece by piece.
    /// </summary>
    public sealed class FastStringBuilder
    {
        private readonly StringBuilder _builder = new StringBuilder();

        public FastStringBuilder Append(string text)
        {
            _builder.Append(text);
            return this;
        }

        /// <summary>
        /// A null value appends nothing, as StringBuilder.Append(object) does.
        /// </summary>
        public FastStringBuilder Append(object value)
        {
            _builder.Append(value);
            return this;
        }

        public FastStringBuilder AppendLine()
        {
            _builder.AppendLine();
            return this;
        }

        public FastStringBuilder AppendLine(string text)
        {
            _builder.AppendLine(text);
            return this;
        }

        public override string ToString()
        {
            return _builder.ToString();
        }
    }
}
