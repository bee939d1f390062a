#region File Description

/*

Reads the configuration of the Dictionary (Ixvoto.Dictionary.config, beside the
application) and loads the data providers from the assembly it names.

*/

#endregion

#region Using Directives

using System;
using System.IO;
using System.Reflection;
using System.Xml;

using Ixvoto.Common;

#endregion

namespace Ixvoto.Dictionary.Config
{
    /// <summary>
    /// Reads its settings once, in the constructor that Instance runs on first access; the two
    /// provider properties then create their providers lazily from the assembly that
    /// DataProviderAssembly names.
    /// </summary>
    public sealed class DictionaryConfig
    {
        #region CONSTS

        /// <summary>
        /// Resolved against the application folder by FileSystemHelper; a missing file makes the
        /// first Instance access throw FileNotFoundException.
        /// </summary>
        private const string CONFIGURATION_FILE_NAME = "Ixvoto.Dictionary.config";
        private const string NODE_DATA_SOURCE = "DataSource";
        private const string NODE_DATA_PROVIDER_ASSEMBLY = "DataProviderAssembly";
        private const string NODE_SHOW_LABEL_CODE = "ShowLabelCode";

        #endregion

        #region Private Fields

        private static readonly object _synchronization = new object();
        private static DictionaryConfig _instance;

        private IDictionaryItemsProvider _itemsProvider;
        private ILanguagesProvider _languagesProvider;

        #endregion

        #region C'TOR

        private DictionaryConfig()
        {
            string path = FileSystemHelper.GetApplicationFilePath(CONFIGURATION_FILE_NAME);
            if (String.IsNullOrEmpty(path) || !File.Exists(path))
                throw new FileNotFoundException(EnglishMessageConstants.CONFIGURATION_FILE_NOT_FOUND.Get(CONFIGURATION_FILE_NAME));

            XmlDocument document = new XmlDocument();
            document.Load(path);
            DataSource = ReadValue(document, NODE_DATA_SOURCE);
            DataProviderAssembly = ReadValue(document, NODE_DATA_PROVIDER_ASSEMBLY);
            // Only the text "true" in any letter case turns this on; an absent node (null) or any
            // other text such as "1" or "yes" leaves it false.
            ShowLabelCode = String.Equals(ReadValue(document, NODE_SHOW_LABEL_CODE), "true", StringComparison.OrdinalIgnoreCase);
        }

        #endregion

        #region Public Properties

        public static DictionaryConfig Instance
        {
            get
            {
                lock (_synchronization)
                {
                    // The first caller builds and stores the instance under the lock, so
                    // concurrent first calls read the file once; if the constructor throws,
                    // _instance stays null and the next access tries again.
                    return _instance ?? (_instance = new DictionaryConfig());
                }
            }
        }

        /// <summary>
        /// The connection the providers read the dictionary from.
        /// </summary>
        public string DataSource { get; private set; }

        /// <summary>
        /// The assembly (file name beside the application) holding the providers.
        /// </summary>
        public string DataProviderAssembly { get; private set; }

        /// <summary>
        /// When true, every label is shown as its code instead of its text.
        /// </summary>
        public bool ShowLabelCode { get; private set; }

        public IDictionaryItemsProvider ItemsProvider
        {
            // The first read loads the assembly, creates the provider through AssemblyHelper and
            // caches it; each of the two providers loads the assembly on its own first read.
            get { return _itemsProvider ?? (_itemsProvider = AssemblyHelper.GetInstanceOfInterface<IDictionaryItemsProvider>(LoadProviderAssembly())); }
        }

        public ILanguagesProvider LanguagesProvider
        {
            get { return _languagesProvider ?? (_languagesProvider = AssemblyHelper.GetInstanceOfInterface<ILanguagesProvider>(LoadProviderAssembly())); }
        }

        #endregion

        #region Private Methods

        private Assembly LoadProviderAssembly()
        {
            return AssemblyHelper.GetAssembly(DataProviderAssembly);
        }

        private static string ReadValue(XmlDocument document, string name)
        {
            // "//" + name searches the whole document at any depth, so the node may sit under any
            // root element; only the first element with that name is read.
            XmlNode node = document.SelectSingleNode("//" + name);
            // Surrounding whitespace is trimmed, so " true " still counts for ShowLabelCode; a
            // missing node gives null.
            return node == null ? null : node.InnerText.Trim();
        }

        #endregion
    }
}
