using System.Collections.Generic;
using System.Xml;


namespace Ixvoto.DataAcquisition.DriverGenerator
{
    /// <summary>
    /// Code is intended as "code generation code", to blindly generate code
    /// without loss of context. Isn't intended to be confused with "source code"
    /// which is intended as source code for the compiled driver.
    /// </summary>
    public interface ICode
    {
        /// <summary>
        /// An integer identifier for this item.
        /// </summary>
        int Code { get; set; }
    }

    /// <summary>
    /// Handles one XML node. It sets hasErrors to report a problem and breakCycle to stop the
    /// reading loop.
    /// </summary>
    public delegate void XmlHandler(XmlReader reader, ref bool hasErrors, ref bool breakCycle);

    /// <summary>
    /// Tests two items for equality.
    /// </summary>
    public delegate bool Equalizer<T>(T first, T second);

    /// <summary>
    /// Turns one item into text lines, given the highest code in use.
    /// </summary>
    public delegate List<string> PostStringer<T>(T item, int maximumCode);

    /// <summary>
    /// Turns one item into text lines for the given folder.
    /// </summary>
    public delegate List<string> Stringer<T>(T item, string folder);

    /// <summary>
    /// Builds items keyed by integer from an RVDLegacy.
    /// </summary>
    public delegate Dictionary<int, T> Provider<T>(RVDLegacy legacy);
}
