using System;
using System.IO;
using System.Collections;
using System.Collections.Generic;

namespace Ixvoto.DeviceManager.Persistence
{
	/// <SUMMARY>
	///	A helper class for writing and reading INI files.
	///	
	/// <EXAMPLE>Sample INI file:
	///		[main]
	///		valuename=value
	///		valuename1=value1
	///		
	///		[helpinfo]
	///		valuename=value
	/// </EXAMPLE></SUMMARY>
    public class IniSortedFileHelper
    {
        internal class IniInvalidInputException : Exception
        {

        }

        internal class IniValueDoesntExistException : Exception
        {

        }

        internal class IniKeyDoesntExistException : Exception
        {

        }

        /// <summary>
        /// Lines starting with "~~" hold the written checksum and are skipped by Parse. The test is
        /// made on the untrimmed line, so an indented "~~" line must contain '='.
        /// </summary>
        private const string CRC_PREFIX = "~~";

        private Dictionary<string, Dictionary<string, string>> _keys;

        internal class IniKeyComparer : IComparer
        {
            #region IComparer Members

            public int Compare(object x, object y)
            {
                string a = x as string;
                string b = y as string;
                if (a != null && b != null && a.Length > 0 &&
                        b.Length > 0 && a.Length < b.Length &&
                        a[0] == b[0])
                {
                    return -1;
                }
                else if (a != null && b != null && a.Length > b.Length &&
                        a.Length > 0 && b.Length > 0 && a[0] == b[0])
                {
                    return 1;
                }
                else
                {
                    return Comparer.Default.Compare(x, y);
                }
            }

            #endregion

            internal static readonly IniKeyComparer Default = new IniKeyComparer();
        }


        /// <summary>
        /// Constructor
        /// </summary>
        public IniSortedFileHelper()
        {
            _keys = new Dictionary<string, Dictionary<string, string>>();
        }

        /// <summary>
        /// Constructor using existing object
        /// </summary>
        public IniSortedFileHelper(TextReader textReader)
        {
            _keys = new Dictionary<string, Dictionary<string, string>>();
            Parse(textReader);
        } 

	    /// <summary>
	    /// Gets all of the key names
	    /// </summary>
	    public ICollection GetKeys()
	    {
		    return _keys.Keys;
	    }

	    /// <summary>
	    /// Gets the specified value
	    /// </summary>
	    /// <param name="key">
	    /// Key name
	    /// </param>
	    /// <param name="valueName">
	    /// Value name
	    /// </param>
	    /// <returns>
	    /// Value found.
	    /// </returns>
	    public string GetValue(string key, string valueName)
	    {
            // A missing section throws IniKeyDoesntExistException, and a missing name in an
            // existing section throws IniValueDoesntExistException.
            if (_keys.ContainsKey(key))
            {
                Dictionary<string, string> keyVariables = _keys[key];

                if (keyVariables.ContainsKey(valueName))
                {
                    return keyVariables[valueName];
                }
                else
                    throw new IniValueDoesntExistException();
            }
            throw new IniKeyDoesntExistException();
        }

        /// <summary>
        /// Gets all the values
        /// </summary>
        /// <param name="key">Key name</param>
        /// <returns>The values of the key, or an empty dictionary.</returns>
        public IDictionary GetValues(string key)
        {
            // The live section dictionary is returned, so Add on it writes into the section. For a
            // missing section a new detached dictionary is returned, and anything added to it is
            // lost.
            if (_keys.ContainsKey(key))
                return _keys[key];
            return new Dictionary<string, string>();
        }
 
        private bool KeyExists(string keyName)
        {
            return _keys.ContainsKey(keyName);
        }

        /// <summary>
        /// Returns True is the value Exists.
        /// </summary>
        /// <param name="keyName">Key name</param>
        /// <param name="valueName">Value name</param>
        /// <returns>True if the value exists in the key.</returns>
        public bool ValueExists(string keyName, string valueName)
        {
            if (_keys.ContainsKey(keyName))
            {
                Dictionary<string, string> keyVariables = _keys[keyName];
                return keyVariables.ContainsKey(valueName);
            }
            // A missing section throws instead of returning false.
            throw new IniKeyDoesntExistException();
        }

	    /// <summary>
	    /// Sets the specified value
	    /// </summary>
	    /// <param name="key">
	    /// Key name
	    /// </param>
	    /// <param name="valueName">
	    /// Value name
	    /// </param>
	    /// <param name="value">
	    /// Value to write
	    /// </param>
	    public void SetValue(string key, string valueName, string value)
	    {
            // The section must already exist. An existing name is overwritten.
            if (_keys.ContainsKey(key))
            {
                Dictionary<string, string> keyVariables = _keys[key];
                keyVariables[valueName] = value;
            }
            else
                throw new IniKeyDoesntExistException();
        }

        /// <summary>
        /// Adds the new key to the dicitionary.
        /// </summary>
        /// <param name="newKey">Key name</param>
        public void AddKey(string newKey)
        {
            // An existing section of the same name is replaced by an empty one and its values are
            // dropped. Parse checks ContainsKey first for this reason.
            Dictionary<string, string> keyVariables = new Dictionary<string, string>();
            _keys[newKey] = keyVariables;
        }

        /// <summary>
        /// Writes all the keys and their values.
        /// </summary>
        /// <param name="textWriter">The writer to write to.</param>
        public void Save(TextWriter textWriter)
        {
            // Sections and names are written in Dictionary enumeration order, which that type does
            // not define.
            foreach (string key in _keys.Keys)
            {
                textWriter.WriteLine("[{0}]", key);

                Dictionary <string, string> keyVariables = _keys[key];
                
                foreach (KeyValuePair<string, string> keyValue in keyVariables)
                {
                    // Values must not contain line breaks, because Parse reads one pair per line.
                    // An '=' inside a value survives, because Parse splits at the first '='.
                    textWriter.WriteLine("{0}={1}", keyValue.Key, keyValue.Value);
                }
                textWriter.WriteLine();
            }
        }

        private void Parse(TextReader tr)
        {
            Dictionary<string, string> keyVariables = null;

            string sLine;
            while (null != (sLine = tr.ReadLine()))
            {
                string sValueName;
                string sValue;
                int iAt;
                int iStart = 0;

                // Eat up whitespace
                while (sLine.Length > iStart && Char.IsWhiteSpace(sLine, iStart))
                    iStart++;

                if (sLine.Length <= iStart) // Empty line
                    continue;

                if (sLine[iStart] == ';') // Comments start with ';', so ignore them
                    continue;
                else if (sLine[iStart] == '[') // [Section:setting] or [Section]
                {
                    // The section name is the trimmed text up to the first ']'. A repeated section
                    // header merges its values into the existing section.
                    iAt = sLine.IndexOf(']', iStart);
                    if (iAt == -1)
                        throw new IniInvalidInputException();

                    string key = sLine.Substring(iStart + 1, iAt - iStart - 1).Trim();

                    // Add the key if it is not there yet
                    if (!_keys.ContainsKey(key))
                    {
                        AddKey(key);
                    }

                    keyVariables = _keys[key];

                    while (sLine.Length > (++iAt) && Char.IsWhiteSpace(sLine, iAt));

                    // After ']' only whitespace or a ';' comment may follow; anything else throws.
                    if (sLine.Length > iAt)
                    {
                        if (sLine[iAt] != ';')
                            throw new IniInvalidInputException();
                    }
                }
                else
                {
                    if (sLine.StartsWith(CRC_PREFIX))
                    {
                        // this line should be ignored it is a CRC line.
                    }
                    else
                    {
                        // The line splits at the first '=', e.g. "a=b=c" gives name "a" and value
                        // "b=c". Both parts are trimmed.
                        iAt = sLine.IndexOf('=', iStart);
                        if (iAt == -1)
                        {
                            throw new IniInvalidInputException();
                        }
                        else
                        {
                            sValueName = sLine.Substring(iStart, iAt - iStart).Trim();
                            sValue = sLine.Substring(iAt + 1).Trim();

                            // Pairs that appear before any section header are dropped without
                            // error. A repeated name keeps the last value.
                            if (keyVariables != null) // All variables must have ini file text KEYS first ie [SectionName: ]. keyvariables is set when the key is read.
                                keyVariables[sValueName] = sValue;
                        }
                    }
                }
            }
        }
    }
}
