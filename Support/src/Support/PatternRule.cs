/*
 * Matches an attribute string against a fixed prefix and suffix and, on a match, hands the text
 * between them to a delegate that updates a write-argument specification by reference.
 * WriteArgumentProcessor keeps ordered tables of these rules.
 */
using System;
using Ixvoto.DataAcquisition.Engine.Drivers;

namespace Support
{
    internal struct PatternRule
    {
        private string prefix;
        private string suffix;
        private WriteArgumentUpdater handler;

        internal PatternRule(string prefix, string suffix, WriteArgumentUpdater handler)
        {
            this.prefix = prefix;
            this.suffix = suffix;
            this.handler = handler;
        }

        /// <summary>
        /// Returns true once prefix and suffix fit, whatever the handler does; callers judge
        /// success by the item. Prefix "number" turns "number16" into "16". If prefix and suffix
        /// overlap in a short expression, the second Remove gets a negative index and throws
        /// ArgumentOutOfRangeException.
        /// </summary>
        internal bool TryMatch(string expression, ref WriteArgumentSpecification item)
        {
            if (!(expression.StartsWith(Prefix) && expression.EndsWith(Suffix)))
            {
                return false;
            }

            expression = expression.Remove(0, Prefix.Length);
            expression = expression.Remove(expression.Length - Suffix.Length, Suffix.Length);
            Handler.Invoke(expression, ref item);
            return true;
        }

        internal string Prefix
        {
            get
            {
                return this.prefix;
            }
            set
            {
                this.prefix = value;
            }
        }

        internal string Suffix
        {
            get
            {
                return this.suffix;
            }
            set
            {
                this.suffix = value;
            }
        }

        internal WriteArgumentUpdater Handler
        {
            get
            {
                return this.handler;
            }
            set
            {
                this.handler = value;
            }
        }
    }
}
