/*
 * Reads INI-style text into a two-level table of sections, each a Hashtable of named values, and
 * writes it back out. Entries before any [section] line go into a separate top-level table and are
 * written first on Save, unsorted. Sections and their entries are written sorted with
 * IniKeyComparer. GetValue, SetValue and ValueExists need the section to exist, created by Parse
 * or AddKey, and throw otherwise.
 */
using System;
using System.IO;
using System.Collections;

namespace Ixvoto.DeviceManager.Persistence
{
    public class IniFileHelper
    {
        #region Private Constants

        /// <summary>
        /// Lines starting with this prefix in the first column are skipped by Parse and not kept.
        /// </summary>
        private const string CRC_PREFIX = "~~";

        #endregion

        #region Private structures

        /// <summary>
        /// Orders strings that share a first character by length, shorter first, so "Ab" sorts
        /// before "Azz". Strings with different first characters or equal lengths, empty strings
        /// and non-strings fall back to Comparer.Default.
        /// </summary>
        internal class IniKeyComparer : IComparer
        {
            public int Compare(Object a, Object b)
            {
                String sa = a as String, sb = b as String;
                if (sa != null && sb != null &&
                    sa.Length > 0 && sb.Length > 0 &&
                    sa.Length < sb.Length &&
                    sa[0] == sb[0])
                    return -1;

                else if (sa != null && sb != null &&
                         sa.Length > sb.Length &&
                         sa.Length > 0 && sb.Length > 0 &&
                         sa[0] == sb[0])
                    return 1;
                else
                    return Comparer.Default.Compare(a, b);
            }

            internal static readonly IniKeyComparer Default = new IniKeyComparer();
        }

        #endregion

        #region Private Fields

        /// <summary>
        /// Maps each section name to a Hashtable of value name to value string.
        /// </summary>
        private Hashtable _keys = null;
        /// <summary>
        /// Holds the values found before any section header.
        /// </summary>
        private Hashtable _values = null;

        #endregion

        #region Constructors

        public IniFileHelper()
        {
            // Create a new section
            _keys = new Hashtable();
            _values = new Hashtable();
        }


        public IniFileHelper(TextReader textReader)
            : this()
        {
            Parse(textReader);
        }

        #endregion

        #region Public methods

        public ICollection GetKeys()
        {
            return _keys.Keys;
        }

        /// <summary>
        /// Throws IniKeyDoesntExistException for an unknown section and
        /// IniValueDoesntExistException for an unknown name in a known section.
        /// </summary>
        public string GetValue(string key, string valueName)
        {
            Hashtable pair = (Hashtable)_keys[key];
            if (pair != null)
            {
                if (pair.ContainsKey(valueName) == true)
                    return (String)pair[valueName];
                else
                    throw new IniValueDoesntExistException();
            }
            else
                throw new IniKeyDoesntExistException();
        }


        /// <summary>
        /// Gets all key value pairs of a given key.
        /// </summary>
        /// <param name="key">Key to retrieve key value pair.</param>
        /// <returns>IDictionary of KeyValuePairs.</returns>
        public IDictionary GetValues(string key)
        {
            // Hash table contains key, value pairs.
            return (Hashtable)_keys[key];
        }

        private bool KeyExists(string keyName)
        {
            return _keys.Contains(keyName);
        }

        public bool ValueExists(string keyName, string valueName)
        {
            Hashtable pair = (Hashtable)_keys[keyName];
            if (pair != null)
            {
                return pair.Contains(valueName);
            }
            else
            {
                throw new IniKeyDoesntExistException();
            }
        }

        /// <summary>
        /// Adds or overwrites a value, but only inside an existing section.
        /// </summary>
        public void SetValue(string key, string valueName, string value)
        {
            Hashtable pair = (Hashtable)_keys[key];
            if (pair != null)
            {
                pair[valueName] = value;
            }
            else
            {
                throw new IniKeyDoesntExistException();
            }
        }

        /// <summary>
        /// Replaces any section of this name with an empty one, discarding its values. Parse checks
        /// ContainsKey first, so repeated headers merge.
        /// </summary>
        public void AddKey(string newKey)
        {
            Hashtable pair = new Hashtable();
            _keys[newKey] = pair;
        }

        #endregion

        #region IO Methods

        /// <summary>
        /// Save ini content to the specified writer.
        /// </summary>
        /// <param name="textWriter">TextWriter object.</param>
        public void Save(TextWriter textWriter)
        {
            // Top-level values come first, in Hashtable order, followed by a blank line.
            IDictionaryEnumerator keyValuePairs = _values.GetEnumerator();

            while (keyValuePairs.MoveNext())
                textWriter.WriteLine("{0} = {1}", keyValuePairs.Key, keyValuePairs.Value);

            textWriter.WriteLine();

            SortedList sortedList = 
                new SortedList(this._keys, IniKeyComparer.Default);

            IDictionaryEnumerator keys = sortedList.GetEnumerator();

            while (keys.MoveNext())
            {
                // Each section's entries are sorted with the same comparer.
                SortedList sorted = new SortedList((Hashtable)keys.Value, 
                                                   IniKeyComparer.Default);
                IDictionaryEnumerator keyPairs = sorted.GetEnumerator();

                textWriter.WriteLine("[{0}]", keys.Key);

                while (keyPairs.MoveNext())
                    textWriter.WriteLine("{0} = {1}", keyPairs.Key, 
                                                      keyPairs.Value);                           
                textWriter.WriteLine();
            }
        }

        /// <summary>
        /// Processes lines in order. currentPair is the most recently opened section, and values
        /// land there until the next header.
        /// </summary>
        private void Parse(TextReader textReader)
        {
            Hashtable currentPair = null;

            String currentLine;
            while (null != (currentLine = textReader.ReadLine()))
            {
                Int32 startIndex = 0;

                // Eat whitespace
                while (currentLine.Length > startIndex && Char.IsWhiteSpace(currentLine, startIndex))
                    startIndex++;
                // Empty line, eat
                if (currentLine.Length <= startIndex)
                    continue;

                // Comment line, eat
                if (currentLine[startIndex] == ';')
                    continue;

                // Create a new key if line starts with [ and the key didn't already exist
                if (currentLine[startIndex] == '[')
                {
                    // The section name is the trimmed text between '[' and the first ']'; a
                    // missing ']' throws.
                    int keyEndBracket = currentLine.IndexOf(']', startIndex);
                    if (keyEndBracket == -1)
                        throw new IniInvalidInputException();

                    String keyString =
                        currentLine.Substring(startIndex + 1, keyEndBracket - startIndex - 1).Trim();

                    if (!_keys.ContainsKey(keyString))
                        AddKey(keyString);

                    currentPair = (Hashtable)_keys[keyString];

                    // After ']' only whitespace or a ';' comment may follow, so "[Main] ; note" is
                    // accepted and "[Main] x" throws.
                    while (++keyEndBracket < currentLine.Length && Char.IsWhiteSpace(currentLine, keyEndBracket))
                    {
                    }
                    if (currentLine.Length > keyEndBracket)
                    {
                        if (currentLine[keyEndBracket] != ';')
                            throw new IniInvalidInputException();
                    }
                }
                // Exclude check sums
                else if (!currentLine.StartsWith(CRC_PREFIX))
                {
                    // Splits at the first '=', so "a = b=c" gives name "a" and value "b=c". A line
                    // without '=' throws, and a repeated name overwrites the earlier value.
                    int valueBegin = currentLine.IndexOf('=', startIndex);
                    if (valueBegin == -1)
                    {
                        throw new IniInvalidInputException();
                    }

                    String valueName = currentLine.Substring(startIndex, valueBegin - startIndex).Trim();
                    String value = currentLine.Substring(valueBegin + 1).Trim();

                    // If currentPair is null, then there's been no [] section created
                    if (currentPair != null)
                        currentPair[valueName] = value;
                    else
                        _values[valueName] = value;

                }
            }
        }

        #endregion

        #region Exceptions

        /// <summary>
        /// These exceptions are internal, so code outside this assembly can catch them only as
        /// System.Exception.
        /// </summary>
        internal class IniInvalidInputException : System.Exception
        {
            public IniInvalidInputException()
            {
            }
        }

        internal class IniValueDoesntExistException : System.Exception
        {
            public IniValueDoesntExistException()
            {
            }
        }

        internal class IniKeyDoesntExistException : System.Exception
        {
            public IniKeyDoesntExistException()
            {
            }
        }


        #endregion
    }
}
