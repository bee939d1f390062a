/*
 * Base for providers that recognise objects of a given type and produce a constructor signature
 * plus its arguments as name/value pairs. Subclasses supply the type, the match test and the
 * construction.
 */
using System;
using System.Collections.Generic;

using Ixvoto.Common;

namespace Ixvoto.DataAcquisition.DriverGenerator.Processors
{
    public abstract class LegacyConstructorProviderCore
    {
        public abstract bool GetConstructor(object obj, out string ctorSignature, out List<Pair<string, object>> args);

        public abstract Type Type { get; }

        protected LegacyConstructorProviderCore()
        {
        }

        /// <summary>
        /// Public entry point that delegates to the subclass's type test.
        /// </summary>
        public bool MatchesType(object obj)
        {
            return this.SpecializedMatchesType(obj);
        }

        protected abstract bool SpecializedMatchesType(object obj);


    }
}
