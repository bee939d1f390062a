using Ixvoto.Common;
using System.Collections.Generic;

namespace Ixvoto.DataAcquisition.DriverGenerator.Processors
{
    /// <summary>
    /// Obtains information about a certain class of object.
    /// </summary>
    /// <typeparam name="T">The object type to analyze.</typeparam>
    /// <param name="obj">The object being retrieved in raw-text format.</param>
    /// <param name="ctorSignature">The full constructor signature.</param>
    /// <param name="args">The list of arguments in the constructor and in the order in which they're written.</param>
    public delegate void ConstructorGetter<T>(T obj, out string ctorSignature, List<Pair<string, object>> args);
}
