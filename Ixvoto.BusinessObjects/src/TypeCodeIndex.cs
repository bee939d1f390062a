/*
 * Classifies a text index as None, Number or TypeCode, or as BadFormat when it is none of these,
 * and keeps the original text alongside the result.
 */
using System.Text.RegularExpressions;

using Ixvoto.Constants;
using Ixvoto.Common;

namespace Ixvoto.BusinessObjects
{
    public sealed class TypeCodeIndex : IDeepCloneable<TypeCodeIndex>
    {
        /// <summary>
        /// Matches three letters A to Z followed by five digits, e.g. "ABC12345"; the anchors allow
        /// no extra characters.
        /// </summary>
        internal static readonly Regex TYPECODE_PATTERN = new Regex(@"^[A-Z]{3}\d{5}$");

        private TypeCodeIndex()
        {
        }

        public TypeCodeIndex(string text)
            : this()
        {
            Value = text;
            if (text == null)
            {
                Type = TypeCodeIndexType.None;
            }
            else
            {
                // Number is tried first, so any text that parses as a signed decimal int becomes a
                // Number, and only the rest is tested against TYPECODE_PATTERN.
                var number = text.FromSignedDecimalToInt32();
                if (number.HasValue)
                {
                    Type = TypeCodeIndexType.Number;
                }
                else
                {
                    Type = TYPECODE_PATTERN.IsMatch(text)
                               ? TypeCodeIndexType.TypeCode
                               : TypeCodeIndexType.BadFormat;
                }
            }
        }

        public TypeCodeIndex(int number) : this()
        {
            Value = number.ToString();
            Type = TypeCodeIndexType.Number;
        }

        /// <summary>
        /// Both setters are public, and nothing re-checks that Type still agrees with Value after
        /// either is changed.
        /// </summary>
        public TypeCodeIndexType Type { get; set; }

        public string Value { get; set; }

        #region Misc

        public override string ToString()
        {
            return Value;
        }

        #endregion

        #region IDeepCloneable<TypeCodeIndex> Members
        /// <summary>
        /// Copies both properties through the private constructor without reclassifying Value.
        /// </summary>
        public TypeCodeIndex DeepClone()
        {
            return new TypeCodeIndex
                       {
                           Value = Value,
                           Type = Type
                       };
        }
        #endregion

    }
}
