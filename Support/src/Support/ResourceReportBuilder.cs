/*
 * Assembles a driver's resource report as one string by appending to a single StringBuilder.
 * BuildReport writes a framed header and declaration text, then WriteResourceSection adds two more
 * framed blocks and one entry for each listed resource. All fixed text comes from StringTable
 * lookups, with the driver name inserted between them. _output is never cleared, so a second
 * BuildReport call on the same instance returns the first report followed by a second copy.
 */
using System;
using System.Text;
using Ixvoto.DataAcquisition.DriverGenerator.Legacy;

namespace Support
{

    /// <summary>
    /// Builds the generated source text for the resources of a driver.
    /// </summary>
    internal class ResourceReportBuilder
    {
        private const string ResourceSeparator = ",\r\n                                                 ";

        /// <summary>
        /// Resource types that get no entry. The loop compares them with the trimmed, upper-cased
        /// type, so a table string here matches only if it is already in that form.
        /// </summary>
        private static readonly string[] SilentResourceTypes =
        {
            StringTable.ReadString(185051),
            StringTable.ReadString(185056),
            StringTable.ReadString(185061),
            StringTable.ReadString(185066),
            StringTable.ReadString(185082),
            StringTable.ReadString(185105)
        };

        /// <summary>
        /// Enumerated for entries and read for DriverName in every heading. If it is null,
        /// BuildReport throws at its first DriverName access.
        /// </summary>
        private ResourceSource _source;
        /// <summary>
        /// Shared by every writer method, so the order of calls sets the order of the text.
        /// </summary>
        private StringBuilder _output = new StringBuilder();

        public ResourceReportBuilder(ResourceSource source)
        {
            _source = source;
        }

        #region Main
        /// <summary>
        /// Appends the header block, then the declaration text, then the resource section, and
        /// returns everything accumulated so far.
        /// </summary>
        public string BuildReport()
        {
            BeginCommentBlock();
            WriteCommentLine(StringTable.ReadString(28321) + _source.DriverName.ToString() + StringTable.ReadString(28360));
            WriteCommentLine(StringTable.ReadString(28379));
            WriteCommentLine("");
            WriteCommentLine("");
            WriteCommentLine(StringTable.ReadString(28428));
            WriteCommentLine(StringTable.ReadString(28489));
            WriteCommentLine(StringTable.ReadString(28629) + _source.DriverName.ToString() + StringTable.ReadString(28708));
            WriteCommentLine(StringTable.ReadString(28757));
            WriteCommentLine(StringTable.ReadString(28884));
            EndCommentBlock();
            _output.Append(StringTable.ReadString(28947) + _source.DriverName.ToString() + StringTable.ReadString(28978));
            _output.Append(StringTable.ReadString(7436));
            WriteResourceSection();
            return _output.ToString();
        }
        #endregion // Main

        private void WriteResourceSection()
        {
            BeginCommentBlock();
            WriteCommentLine(StringTable.ReadString(180972));
            WriteCommentLine(StringTable.ReadString(181116));
            WriteCommentLine("");
            WriteCommentLine("");
            WriteCommentLine(StringTable.ReadString(29131));
            WriteCommentLine("");
            WriteCommentLine(StringTable.ReadString(29263));
            WriteCommentLine(StringTable.ReadString(29374));
            WriteCommentLine(StringTable.ReadString(29518));
            EndCommentBlock();
            _output.Append(string.Concat(StringTable.ReadString(68550), _source.DriverName.ToString(), StringTable.ReadString(181211)));

            BeginCommentBlock();
            WriteCommentLine(StringTable.ReadString(183091));
            WriteCommentLine(StringTable.ReadString(183227));
            WriteCommentLine(StringTable.ReadString(181116));
            WriteCommentLine("");
            WriteCommentLine("");
            WriteCommentLine(StringTable.ReadString(55831));
            WriteCommentLine(StringTable.ReadString(55918));
            EndCommentBlock();
            _output.Append(string.Concat(StringTable.ReadString(70638), _source.DriverName.ToString(), StringTable.ReadString(183371)));

            // The type is normalized before matching, so " abc " is tested as "ABC". One type
            // writes its DtmVariableName. Listed types write nothing. Every other type writes its
            // Index and Label.
            foreach (Resource resource in _source)
            {
                string resourceType = resource.ResType.Trim().ToUpper();
                if (resourceType == StringTable.ReadString(185071))
                {
                    _output.Append(string.Concat(StringTable.ReadString(185116), resource.DtmVariableName, StringTable.ReadString(185151)));
                }
                else if (Array.IndexOf(SilentResourceTypes, resourceType) < 0)
                {
                    _output.Append(string.Concat(StringTable.ReadString(185160), resource.Index.ToString(), StringTable.ReadString(185165), resource.Label, StringTable.ReadString(7436)));
                }
            }

            // The closing text is written even when the source yields no resources.
            _output.Append(StringTable.ReadString(185168));
        }

        /// <summary>
        /// Appends the same two strings as EndCommentBlock, in reverse order, so each block's frame
        /// is symmetric.
        /// </summary>
        private void BeginCommentBlock()
        {
            _output.Append(StringTable.ReadString(210793));
            _output.Append(StringTable.ReadString(210957));
        }

        private void WriteCommentLine(string text)
        {
            // PadRight pads text shorter than 75 characters with spaces, so the closing string
            // lines up. An empty line becomes 75 spaces, and longer text is not cut, so it pushes
            // the closing string out of line.
            _output.Append(StringTable.ReadString(211121) + text.PadRight(75, ' ') + StringTable.ReadString(211126));
        }

        private void EndCommentBlock()
        {
            _output.Append(StringTable.ReadString(210957));
            _output.Append(StringTable.ReadString(210793));
        }
    }
}
