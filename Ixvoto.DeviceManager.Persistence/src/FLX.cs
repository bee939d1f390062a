using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Security.Cryptography;

namespace Ixvoto.DeviceManager.Persistence
{
    /// <summary>
    /// Reads, queries and rewrites the firmware catalogue, an INI-style text file of numbered
    /// "[Entry N]" sections followed by one "[Description]" section that maps model names to
    /// descriptions.
    /// </summary>
    public class FLX
    {
        /// <summary>
        /// Sub folder holding the FLX files
        /// </summary>
        private const string MODEL_FOLDER = @"\MODELS\";

        /// <summary>
        /// The name of the standard FLX file.
        /// </summary>
        private const string FIRMWARE_LIST_FILE_NAME = "FirmwareList.FLX";

        /// <summary>
        /// INI-value: Family &amp; Release in the form Family.Release (may include different kinds of wildcards). Example: "Entry 201=100.1"
        /// </summary>
        private const string INI_VALUE_NAME_FAMILY_RELEASE = "FamilyRelease";

        /// <summary>
        /// INI-value: PCH in the form MMMMMM. Example: "Entry 102=609C"
        /// </summary>
        private const string INI_VALUE_NAME_PCH = "PCH";

        /// <summary>
        /// INI-value: Entry. Example: "[Entry 201]"
        /// </summary>
        private const string INI_KEY_ENTRY = "Entry";

        /// <summary>
        /// INI-value: Descriptions. Example: "[Description]"
        /// </summary>
        private const string INI_KEY_DESCRIPTIONS = "Description";

        /// <summary>
        /// INI-value: The separator char needed for reading keys. Example: "201" from the key "Entry 201".
        /// </summary>
        private const char INI_KEY_ENTRY_SEPARATOR = ' ';

        //string returned by CryptographyHelper.IsFileEncrypted if FLX-file is unencrypted.
        private const string FLX_ENCRYPTION_DETECT_STRING = INI_KEY_ENTRY;

        private const int FLX_FILE_ENCODING_ASCII = 28591;
        private const int FLX_FILE_ENCODING_UTF8 = 65001;

        /// <summary>
        /// Keyed by the number N taken from each "[Entry N]" section header. Keys are unique
        /// because scanFlxFile adds them with Dictionary.Add, which throws on a repeated section
        /// number.
        /// </summary>
        private Dictionary<ushort, Entry> _entryCollection; // <entry, EntryCollection>
        /// <summary>
        /// Keys are upper-cased model names as read by scanFlxFile, so any lookup must upper-case
        /// the name first.
        /// </summary>
        private Dictionary<string, string> _descriptionCollection; // <model_string, model_description>

        /// <summary>
        /// Prevent unallowed usage of the constructor.
        /// </summary>
        private FLX() { }


        /// <summary>
        /// Creates an instance reflecting internal entries in the file FirmwareList.FLX in
        /// the folder MODEL_FOLDER, which is located in the applicationRoot.
        /// </summary>
        /// <param name="applicationRoot">The application root to locate the FirmwareList in</param>
        public FLX(string applicationRoot)
        {
            // Full string for FLX-file which gives access to firmwares
            string flxFileName = applicationRoot + MODEL_FOLDER + FIRMWARE_LIST_FILE_NAME;
            
            // The model collection of the current FLX-file
            _entryCollection = new Dictionary<ushort, Entry>();

            // The description collection of the current FLX-file
            _descriptionCollection = new Dictionary<string, string>();
            
            // Init only
            scanFlxFile(flxFileName, _entryCollection, _descriptionCollection);
        }


        /// <summary>
        /// Gets the contents of the file FirmwareList.FLX in the
        /// folder MODEL_FOLDER, which is located in the applicationRoot and detects if file
        /// FirmwareList.FLX is encrypted or not. (the decryption only occurs inside the current method)
        /// </summary>
        /// <param name="applicationRoot">The application root to locate the FirmwareList in</param>
        public static string GetFileContent(string applicationRoot)
        {
            // Full string for FLX-file which gives access to firmwares
            string flxFileName = applicationRoot + MODEL_FOLDER + FIRMWARE_LIST_FILE_NAME;
            
            // Reading and writing both use code page 65001 (UTF-8), so text read here round-trips
            // through ReplaceFileContent unchanged.
            Encoding encodingUTF8 = Encoding.GetEncoding(FLX_FILE_ENCODING_UTF8);

            // Ensures that text file is checked either encrypted with the key or searched normally for unencrypted files.
            bool encrypted = CryptographyHelper.IsFileEncrypted(flxFileName, encodingUTF8, FLX_ENCRYPTION_DETECT_STRING);

            // The file is opened after the encryption check has already read it, so the check and
            // this read see the same file only if nothing writes it in between.
            FileStream fileStream = File.Open(flxFileName, FileMode.Open, FileAccess.Read);
            Stream stream = fileStream;
            CryptoStream cryptoStream;

            if (encrypted)
            {
                cryptoStream = CryptographyHelper.GetDecryptionStream(fileStream);
                stream = cryptoStream;
            }

            StreamReader textReader = new StreamReader(stream, encodingUTF8);

            string content = textReader.ReadToEnd();

            // Closing the reader first lets a decrypting stream finish its last block before the
            // underlying file is closed.
            textReader.Close();

            if (encrypted)
            {
                stream.Close();
            }

            fileStream.Close();

            return content;
        }


        /// <summary>
        /// Replace the contents of the file FirmwareList.FLX in the
        /// folder MODEL_FOLDER, which is located in the applicationRoot and encrypts it with the
        /// chosen FLX file key (the encryption only occurs inside the current method)
        /// </summary>
        /// <param name="applicationRoot">The application root to locate the FirmwareList in</param>
        public static void ReplaceFileContent(string newFileContent, string applicationRoot, bool encryptFile)
        {
            // Full string for FLX-file which gives access to firmwares
            string flxFileName = applicationRoot + MODEL_FOLDER + FIRMWARE_LIST_FILE_NAME;

            // Truncate requires the file to exist already and throws if it does not. It empties
            // the file before anything is written, so a failure later in this method leaves the
            // catalogue empty or partial.
            FileStream fileStream = File.Open(flxFileName, FileMode.Truncate);
            Stream stream = fileStream;

            if(encryptFile)
            {
                stream = CryptographyHelper.GetEncryptionStream(fileStream);
            }

            // Content is always written as UTF-8, matching GetFileContent and scanFlxFile. Only
            // the encryption differs between the two branches.
            TextWriter textWriter = new StreamWriter(stream, Encoding.GetEncoding(FLX_FILE_ENCODING_UTF8));
            
            textWriter.Write(newFileContent);
            // Closing the writer first flushes the text through the encryption stream, which
            // writes its final block only on close. Closing the file first would cut off the end
            // of the encrypted content.
            textWriter.Close();

            if (encryptFile)
            {
                stream.Close();
                fileStream.Close();
            }
            else
            {
                fileStream.Close();
            }
        }


        /// <summary>
        /// Adds a new model to the FirmwareList.FLX. it adds a new entry if a device of the same family/release doesn't exist. If a device just exist it puts the new model in the existing entry
        /// </summary>
        public static void  AddModelInfo(ModelImportExportInfo modelInfo, string applicationRoot)
        {
            // create an instance filling the entryCollection and the descriptionCollection with content from the FLX-file.
            FLX flx = new FLX(applicationRoot);


            // put a new entry in the entry collection only if a Model of the same family/release doesn't exist already, otherwise put the model in the existin entry
            if (!flx.ExistEntry(modelInfo.Family, modelInfo.Release))
            {
                // choose a new key which isn't already in use
                int newEntryIndex = 0;
                //Get biggest index used in entryCollection.
                foreach (ushort i in flx._entryCollection.Keys)
                {
                    // The new section number is one above the largest existing one, so gaps left
                    // by removed sections are never reused. Example: keys 3, 7 and 201 give 202;
                    // an empty catalogue gives 1.
                    if (i > newEntryIndex)
                        newEntryIndex = i;
                }
                //advance 1 to we have a new free index.
                newEntryIndex++;

                // The file is read again as raw text, so comments and layout in the existing file
                // are kept on this path, unlike the GetAsText path below.
                string fileContent = FLX.GetFileContent(applicationRoot);

                // generate a new key-value fragment
                string entryHeadFragment = FLX.EncodeEntryFragment(modelInfo, newEntryIndex);
                // The fragment has no section header. It is appended to whatever section closes
                // the file, so the new description lands under "[Description]" only when that
                // section is last, which GetAsText guarantees for files it wrote.
                string descriptionFragment = FLX.EncodeDescriptionFragment(modelInfo);
                // A name that already has a description line keeps that line, so no second line
                // with the same name is written.
                if (flx.GetModelDescriptionFromName(modelInfo.ModelName) != null)
                    descriptionFragment = string.Empty;

                // assemble the new FLX-file text insert entry head on top and description at the end,
                // this way a future check if the file is encrypted will have to search the complete file text to be successfull.
                string newFileContent = entryHeadFragment + fileContent + descriptionFragment;

                // replace the old FLX-file with the new FLX-file containing the new entry
                ReplaceFileContent(newFileContent, applicationRoot, true);
            }
            else
            {
                // riempio il dizionario entry
                Dictionary<ushort, Entry> entryCollection = flx._entryCollection;
                // At most one entry is updated: the first whose family/release pattern matches.
                // Dictionary order decides which one that is when several patterns overlap.
                foreach (ushort entry in entryCollection.Keys)
                {
                    if (entryCollection[entry].match(modelInfo.Family, modelInfo.Release) == true) // ho trovato l'entry con la release corrente
                    {
                        Entry currentVal = entryCollection[entry];
                        // aggiungo/aggiorno in ModModelCollection, il valore della nuova model
                        // inizializzo in ogni caso la model con mod=0
                        if (currentVal.ModModelCollection.ContainsKey(0)) // se è gia presente
                        {
                            // Mod 0 is always rewritten to the new model name, so importing any
                            // mod of a family/release also replaces that entry's base model.
                            currentVal.ModModelCollection[0] = modelInfo.ModelName;
                        }
                        else
                        {
                            currentVal.ModModelCollection.Add(0, modelInfo.ModelName);
                        }
                        // se la mod è diversa da 0 metto anche il nome della model con il mod corrente
                        if (modelInfo.Mod != 0)
                        {
                            if (currentVal.ModModelCollection.ContainsKey(modelInfo.Mod))
                            {
                                currentVal.ModModelCollection[modelInfo.Mod] = modelInfo.ModelName;
                            }
                            else
                            {
                                currentVal.ModModelCollection.Add(modelInfo.Mod, modelInfo.ModelName);
                            }
                        }
                        // Removing and re-adding the key changes the dictionary being enumerated.
                        // The break right after keeps the loop from taking another step, which
                        // would throw.
                        entryCollection.Remove(entry);
                        // The same key and the same object are put back, so the entry keeps its
                        // section number.
                        entryCollection.Add(entry, currentVal);
                        break;
                    }
                }

                // aggiorno la descriptionCollection
                Dictionary<string, string> descriptionCollection = flx._descriptionCollection;
                foreach (string modelno in descriptionCollection.Keys)
                {
                    // The keys were upper-cased by scanFlxFile, so ModelName is upper-cased before
                    // the comparison.
                    if (modelno == modelInfo.ModelName.ToUpper())
                    {
                        // Removing while enumerating is allowed here only because the loop breaks
                        // at once afterwards.
                        descriptionCollection.Remove(modelno);
                        break;
                    }
                }
                // Add throws on a duplicate key. The removal above ensures the key is absent
                // whenever it matched exactly.
                descriptionCollection.Add(modelInfo.ModelName, modelInfo.ModelDescription);

                // regenerate the complete FLX-file text from the collections
                string newFileContent = FLX.GetAsText(entryCollection, descriptionCollection);

                // replace the old FLX-file with the new FLX-file containing the new entry
                ReplaceFileContent(newFileContent, applicationRoot, true);
            }
        }



        /// <summary>
        /// Assembles a INI.key-definition of an entry
        /// </summary>
        private static string EncodeEntryFragment(ModelImportExportInfo modelInfo, int newEntryIndex)
        {
            StringBuilder entryText = new StringBuilder();
            // Produces a section such as "[Entry 202]", "FamilyRelease=100.1", "PCH=...",
            // "0=NAME", plus "5=NAME" when Mod is 5. It ends with a blank line so the existing
            // file text that follows starts on its own line.
            entryText.Append("[Entry " + newEntryIndex + "]");
            entryText.Append(Environment.NewLine);
            entryText.Append(INI_VALUE_NAME_FAMILY_RELEASE + "=" + modelInfo.Family.ToString() + "." + modelInfo.Release.ToString());
            entryText.Append(Environment.NewLine);
            entryText.Append(INI_VALUE_NAME_PCH + "=" + modelInfo.Pch);
            entryText.Append(Environment.NewLine);
            // The model is always registered under mod 0, and also under its own mod when that is
            // non-zero, the same rule the update path follows.
            entryText.Append("0=" + modelInfo.ModelName);
            if (modelInfo.Mod != 0)
            {
                entryText.Append(Environment.NewLine);
                entryText.Append(modelInfo.Mod.ToString() + "=" + modelInfo.ModelName);
            }
            entryText.Append(Environment.NewLine);
            entryText.Append(Environment.NewLine);
            return entryText.ToString();
        }
        private static string EncodeDescriptionFragment(ModelImportExportInfo modelInfo)
        {
            StringBuilder description = new StringBuilder();
            // This writes a single "NAME=description" line. It has no "[Description]" header, so
            // it depends on being appended after that section.
            description.Append(modelInfo.ModelName + "=" + modelInfo.ModelDescription);
            description.Append(Environment.NewLine);
            return description.ToString();
        }



        /// <summary>
        /// Based on a given modelName, returns rerf family, inst release, out pch and out mod of the corresponding model.
        /// </summary>
        /// <returns>true if the model was found.</returns>
        public bool GetMskPchModFromModelName(String modelName, out ushort family, out ushort pch, out ushort mod)
        {
            // The out values stay 0 when no model is found.
            family = 0; pch = 0; mod = 0;

            foreach (Entry entry in _entryCollection.Values)
            {
                foreach (KeyValuePair<ushort, String> pair in entry.ModModelCollection)
                {
                    // Model names are compared case-sensitively against the stored values, which
                    // scanFlxFile does not upper-case. The first match across all entries wins.
                    if (pair.Value == modelName)
                    {


                        // Split Family and Release seperately, else a tollerance of KeyValueChars is needed.
                        string[] FamilyReleaseTotal = entry.FamilyRelease.Split('.');

                        // Split always returns at least one element, so this test never fails. The
                        // actual check is the parse below: a wildcard or interval family such as
                        // "100-200" does not parse, and the search moves on to the next match.
                        if (FamilyReleaseTotal.Length > 0)
                        {
                            if (ushort.TryParse(FamilyReleaseTotal[0].Trim(), out family))
                            {
                                pch= entry.PCH;

                                mod= pair.Key;

                                return true;
                            }
                        }
                    }
                }
            }

            return false;
        }



        /// <summary>
        /// Check if the specified Device family and model exist in the model
        /// </summary>
        /// <param name="family">Family required</param>
        /// <param name="release">Release required</param>
        /// <returns>Return true if the family/Release are present in the file</returns>
        public bool ExistEntry(ushort family, ushort release)
        {
            foreach (Entry entry in _entryCollection.Values)
            {
                // The first matching entry decides. Wildcard and interval patterns can make
                // several entries match the same pair.
                if (entry.match(family, release) == true) // ho trovato l'entry con la release corrente
                {
                    return true;
                }
            }

            return false;
        }
               

        /// <summary>
        /// Gets the Model name from a given protocol, family, release and module.
        /// The model name will always be in uppercase.
        /// Creation date: (10/4/2002 7:50:24 PM)
        /// </summary>
        /// <param name="family">Family number of the requested model</param>
        /// <param name="release">Release number of the requested model</param>
        /// <param name="mod">Module number of the requested model</param>
        public string GetModelName(ushort family, ushort release, ushort mod)
        {
            string Result = null;

            // Returns null when no entry matches or when the first matching entry has no name for
            // this mod. A later matching entry is not tried.
            Result = searchModelName(_entryCollection, family, release, mod);

            return Result;
        }



        /// <summary>
        /// Returns the model name for the device based on the MSK/PCH ID and the module.
        /// The model name will always be in uppercase.
        /// </summary>
        /// <param name="pch">A number representing protocol, family, release, group and subgroup.</param>
        /// <param name="mod">The module number.</param>
        /// <returns>The file name</returns>
        public string GetModelName(ushort pch, ushort mod)
        {
            string Result = null;

            // PCH 0 marks entries without a PCH, so passing 0 returns a name from the first such
            // entry.
            Result = searchModelName(_entryCollection, pch, mod);

            return Result;
        }


        /// <summary>
        /// Returns the model description based on the specified model, or
        /// a null value if the specified model is not found.
        /// </summary>
        /// <param name="modelName">A model name, e.g. [D_09GGIO0A].</param>
        /// <returns>A model description or null.</returns>
        public string GetModelDescriptionFromName(string modelName)
        {
            string theDescription = null;

            // A null name returns null without a lookup.
            if (modelName != null)
            {
                // ensure that we only look for model names formatted in upper case.
                string modelNameUpper = modelName.ToUpper();

                // look for the description based on the model name.
                _descriptionCollection.TryGetValue(modelNameUpper, out theDescription);
            }

            // return the description or null.
            return theDescription;
        }




        //--------------------------------------------------------------------------
        /// <summary>
        /// Read a .FLX file (INI type file) and stock the result in a list of Entry Class  
        /// all the tests of validity of the model and the MSK have to occure upper in 
        /// the calling procedure.
        /// </summary>
        /// <param name="fileName">the name of the FLX file</param>
        /// <param name="entryCollection">the list of entries</param>
        //--------------------------------------------------------------------------
        private void scanFlxFile(string fileName, Dictionary<ushort, Entry> entryCollection, Dictionary<string, string> descriptionCollection)
        {
            // Each key returned by IniFileHelper is a section name, and its values are the
            // section's key=value lines.
            Encoding encodingUTF8 = Encoding.GetEncoding(FLX_FILE_ENCODING_UTF8);

            // Ensures that text file is checked either encrypted with the key or searched normally for unencrypted files.
            bool encrypted = CryptographyHelper.IsFileEncrypted(fileName, encodingUTF8, FLX_ENCRYPTION_DETECT_STRING);

            FileStream fileStream = File.Open(fileName, FileMode.Open, FileAccess.Read);
            Stream stream = fileStream;
            CryptoStream cryptoStream;

            if (encrypted)
            {
                cryptoStream = CryptographyHelper.GetDecryptionStream(fileStream);
                stream = cryptoStream;
            }

            TextReader textReader = new StreamReader(stream, encodingUTF8);

            // IniFileHelper will accept all things like empty lines and comments.
            IniFileHelper iniFile = new IniFileHelper(textReader);

            System.Collections.ICollection iniFileKeys = iniFile.GetKeys();

            // A line in the .Device file with format: Entry 201 		= 	100.1


            foreach (string iniKey in iniFileKeys)
            {
                // Any section whose name contains "Entry" anywhere is treated as an entry and must
                // end in a number that getEntryIdFromIniKey can parse.
                if (iniKey.Contains(INI_KEY_ENTRY) == true)
                {
                    ushort iniKeyEntryIndex = getEntryIdFromIniKey(iniKey);

                    string iniKeyEntry_FamilyRelease = null;
                    ushort iniKeyEntry_PCH = 0;
                    Dictionary<ushort, string> iniKeyEntry_modelCollection = new Dictionary<ushort, string>();

                    // loop through each value for the given key and read-out the relevant information.
                    System.Collections.IDictionary iniValueCollection = iniFile.GetValues(iniKey);

                    foreach (System.Collections.DictionaryEntry iniValue in iniValueCollection)
                    {
                        // FamilyRelease
                        switch ((string)iniValue.Key)
                        {
                            case INI_VALUE_NAME_FAMILY_RELEASE:
                                iniKeyEntry_FamilyRelease = (string)iniValue.Value;
                                break;
                            case INI_VALUE_NAME_PCH:
                                // Parse throws on a value that is not a whole number from 0 to
                                // 65535, which aborts loading the whole catalogue.
                                iniKeyEntry_PCH = ushort.Parse((string)iniValue.Value);
                                break;
                            default:
                                ushort mod;
                                // Keys that are neither FamilyRelease, PCH nor a number from 0 to
                                // 65535 are skipped silently. A repeated numeric key makes Add
                                // throw.
                                if (ushort.TryParse((string)iniValue.Key, out mod))
                                {
                                    string modelName = (string)iniValue.Value;

                                    // add the read-out information to our collection.
                                    iniKeyEntry_modelCollection.Add(mod, modelName);
                                }
                                break;
                        }
                    }


                    // store the collected information in our dictionary.
                    Entry iniKeyEntry = new Entry(iniKeyEntry_FamilyRelease, iniKeyEntry_PCH, iniKeyEntry_modelCollection);
                    // A section missing FamilyRelease is still stored with a null pattern.
                    entryCollection.Add(iniKeyEntryIndex, iniKeyEntry);
                }
                else if (iniKey == INI_KEY_DESCRIPTIONS)
                {
                    // loop through each value for the given key and read-out the relevant information.
                    foreach (System.Collections.DictionaryEntry iniValue in iniFile.GetValues(iniKey))
                    {
                        // Names are upper-cased on load; a second line that differs only in case
                        // makes Add throw.
                        string modelName = iniValue.Key.ToString().ToUpper();

                        descriptionCollection.Add(modelName, iniValue.Value.ToString());
                    }
                }
            }

            // The reader is closed before the file so that any decrypting stream is released
            // first.
            textReader.Close();

            if (encrypted)
            {
                stream.Close();
            }

            fileStream.Close();
        }




        /// <summary>
        /// Restitute a formatted string including the contents of the Entry collection and the Description collection
        /// </summary>
        private static string GetAsText(Dictionary<ushort, Entry> entryCollection, Dictionary<string, string> descriptionCollection)
        {
            // Writes every entry section, sorted by number, and then "[Description]" as the last
            // section. AddModelInfo relies on that order when it appends a description line.
            StringBuilder content = new StringBuilder();

            // genero il testo degli elsabili
            List<ushort> entrySortedCollection = new List<ushort>();
            entrySortedCollection.AddRange(entryCollection.Keys);
            // Sorting makes the output independent of dictionary order. Example: keys 201 and 3
            // are written as [Entry 3] and then [Entry 201].
            entrySortedCollection.Sort();

            foreach (ushort key in entrySortedCollection)
            {
                Entry value = entryCollection[key];
                // Stampo il testo ("entry")
                content.Append("[Entry " + key.ToString() + "]");
                content.Append(Environment.NewLine);
                // The pattern is written back exactly as read, so wildcards and intervals are
                // kept.
                content.Append(INI_VALUE_NAME_FAMILY_RELEASE + "=" + value.FamilyRelease);
                content.Append(Environment.NewLine);
                content.Append(INI_VALUE_NAME_PCH + "=" + value.PCH);
                content.Append(Environment.NewLine);

                List<ushort> modSortedCollection = new List<ushort>();
                modSortedCollection.AddRange(value.ModModelCollection.Keys);
                // Mods are written in ascending order, so line 0 always comes first.
                modSortedCollection.Sort();
                foreach (ushort key2 in modSortedCollection)
                {
                    content.Append(key2.ToString() + "=" + value.ModModelCollection[key2]);
                    content.Append(Environment.NewLine);
                }
                content.Append(Environment.NewLine);
            }

            List<string> descriptionSortedCollection = new List<string>();
            descriptionSortedCollection.AddRange(descriptionCollection.Keys);
            // The default string sort orders the description lines by upper-cased name.
            descriptionSortedCollection.Sort();

            // genero il testo degli elsabili
            content.Append("[Description]");
            content.Append(Environment.NewLine);
            foreach (string key in descriptionSortedCollection)
            {
                string value = descriptionCollection[key];
                // Stamvo il testo ("entry")
                content.Append(key + "=" + value);
                content.Append(Environment.NewLine);
            }

            return content.ToString();
        }



        /// <summary>
        /// Looks for the model name for the given device.  Note that the
        /// release and the protocol determine the module and group of the device.
        /// Creation date: (10/4/2002 8:33:26 PM)
        /// </summary>
        /// <returns>Returns a model name given a device's release, protocol and module.</returns>
        private string searchModelName(Dictionary<ushort, Entry> entryCollection, ushort family, ushort release, ushort mod)
        {
            string Result = null;

            foreach (Entry entry in entryCollection.Values)
            {
                if (entry.match(family, release) == true)
                {
                    Result = entry.getModelName(mod);
                    break;
                }
            }

            return Result;
        }

        /// <summary>
        /// Looks for the model name for the given device.
        /// Creation date: (24/05/2005)
        /// </summary>
        /// <returns>Returns a model name given a device's family, release, group, subgroup and module.</returns>
        private string searchModelName(Dictionary<ushort, Entry> entryCollection, ushort pch, ushort mod)
        {
            string Result = null;

            foreach (Entry entry in entryCollection.Values)
            {
                // This is an exact PCH match; the first entry with that PCH decides.
                if (entry.PCH == pch)
                {
                    Result = entry.getModelName(mod);
                    break;
                }
            }

            return Result;
        }

        /// <summary>
        /// Returns the entry id from the given iniKey.
        /// The IniKey must contain entry id, as suggested by the method's name.
        /// 
        /// For instances: [Entry 201] and iniKey = "Entry 201" will return the id 201.
        /// </summary>
        /// <param name="iniKey">The iniKey</param>
        /// <returns>The entry id from the given iniKey.</returns>
        private ushort getEntryIdFromIniKey(string iniKey)
        {
            // For "Entry 201" the space is at index 5, so the id starts at 6 with length 3, giving
            // "201". With no space, IndexOf returns -1, so the start becomes 0 and the whole key
            // is parsed, which throws.
            int startIndex = iniKey.IndexOf(INI_KEY_ENTRY_SEPARATOR) + 1;
            int length = iniKey.Length - startIndex;
            string idString = iniKey.Substring(startIndex, length);
            // Throws on trailing text or on an id above 65535.
            ushort entryId = ushort.Parse(idString);

            return entryId;
        }



        #region Entry class
        /// <summary>
        /// One catalogue section: a family/release pattern, a PCH code and a mod-to-model-name
        /// table.
        /// </summary>
        internal class Entry
        {
            // ----------------------------------------------
            // ATTRIBUTES (static & final)
            // ----------------------------------------------
            private const char RELEASE_WILDCARD_CHAR = '*';
            private const char RELEASE_INTERVAL_CHAR = '-';
            private const char MODEL_PROTOCOL_SEPARATOR = ';';

            /// <summary>
            /// Identifies an entry that doesn't refer to a PCH keycombination.
            /// </summary>
            public const ushort PCH_UNDEFINED = 0;


            // ----------------------------------------------
            // ATTRIBUTES (object instance specific)
            // ----------------------------------------------

            /// <summary>
            /// the Modificator<->Model correspondence table (defined by the line Entry)
            /// </summary>
            private Dictionary<ushort, string> _modModelCollection = null;

            /// <summary>
            /// the family="XXX" attribute in the .Firmware file
            /// </summary>
            private string _familyRelease = null;

            /// <summary>
            /// numeric representation of the combination of
            /// MSK bits 0-3 and PCH bits 0-11 which identifies a certain device 
            /// uniquely based on a Life Cycle register only.
            /// 
            /// Value 0 will be used for entry nodes which represent devices
            /// for which there is no PCH representation.
            /// </summary>
            private ushort _pch = 0;

            // ----------------------------------------------
            // CONSTRUCTOR
            // ----------------------------------------------
            public Entry(string familyRelease, ushort pch, Dictionary<ushort, string> modModelCollection)
            {
                this._familyRelease = familyRelease;
                this._pch = pch;
                this._modModelCollection = modModelCollection;
            }


            // ----------------------------------------------
            // METHODS
            // ----------------------------------------------
            internal bool match(int family, int release)
            {
                bool match = false;
                // The pattern is "family.release". Parts after the second dot are ignored, and
                // with fewer than two parts nothing matches.
                string[] familyrelease = this._familyRelease.Split('.');
                if (familyrelease.Length >= 2)
                {
                    string f = familyrelease[0].Trim();
                    string r = familyrelease[1].Trim();

                    bool matchFamily = isNumberInInterval(family, f);
                    bool matchRelease = isNumberInInterval(release, r);

                    match = (matchFamily && matchRelease);
                }

                return match;
            }

            /// <summary>
            /// Check if the given interval contains the specified release number or the family number
            /// </summary>
            /// <param name="numberToMatch">family or release</param>
            /// <param name="codedInterval">Interval to match the release or the family</param>
            /// <returns>Return true if the current release/family match with the specified Interval</returns>
            private bool isNumberInInterval(int numberToMatch, string codedInterval)
            {
                bool match = false;

                // "100-200" matches 100 through 200 inclusive, and "100-" matches 100 and above.
                // Only the first two pieces of a split are used, so "1-2-3" behaves like "1-2".
                if (codedInterval.IndexOf(RELEASE_INTERVAL_CHAR) >= 0)
                {
                    string[] interval = codedInterval.Split(RELEASE_INTERVAL_CHAR);
                    // Hanlde -value
                    if (interval[1].Length == 0)
                    {
                        // A leading dash, as in "-5", leaves the lower bound empty, and int.Parse
                        // throws on it.
                        int inferior = int.Parse(interval[0]);
                        if (numberToMatch >= inferior)
                        {
                            match = true;
                        }
                    }
                    // Hanlde -value-
                    else if (interval[1].Length > 0)  // cioè c'è anche il superiore dell'interval
                    {
                        int inferior = int.Parse(interval[0]);
                        int superior = int.Parse(interval[1]);
                        if (numberToMatch >= inferior && numberToMatch <= superior)
                        {
                            match = true;
                        }
                    }
                }
                else
                {
                    // Handle Value*
                    if (codedInterval.IndexOf(RELEASE_WILDCARD_CHAR) >= 0)
                    {
                        // Any pattern containing '*', such as "1*", matches every number; the
                        // digits before it are not compared.
                        match = true;
                    }
                    // Handle Value
                    else
                    {
                        // A plain number must match exactly. Text that is not a number throws here
                        // rather than returning false.
                        int number = int.Parse(codedInterval);
                        if (number == numberToMatch)
                        {
                            match = true;
                        }
                    }
                }

                return match;
            }



            /// <summary>
            /// Returns the model name for the given device based on the modificator passed as param.
            /// </summary>
            /// <param name="mod">The device modificator</param>
            /// <returns>The model name for the device</returns>
            internal string getModelName(ushort mod)
            {
                string model = null;

                // Lookup the model name, if lookup is successfull value will go into 'model'.
                _modModelCollection.TryGetValue(mod, out model);

                // Make sure to return the model name (that will serve as a file name) as upper case.
                if (model != null)
                {
                    // Only the returned copy is upper-cased. The table keeps the name as stored,
                    // and GetAsText writes it back in that form.
                    model = model.ToUpper();
                }

                return model;
            }

            // ----------------------------------------------
            // PROPERTIES
            // ----------------------------------------------

            internal Dictionary<ushort, string> ModModelCollection
            {
                get
                {
                    return this._modModelCollection;
                }
                set
                {
                    this._modModelCollection = value;
                }
            }

            internal string FamilyRelease
            {
                get
                {
                    return this._familyRelease;
                }
            }






            /// <summary>
            /// numeric representation of the combination of
            /// MSK bits 0-3 and PCH bits 0-11 which identifies a certain device 
            /// uniquely based on a Life Cycle register only.
            /// </summary>
            public ushort PCH
            {
                get
                {
                    return this._pch;
                }
                set
                {
                    this._pch = value;
                }
            }
        }
        #endregion


    }
}
