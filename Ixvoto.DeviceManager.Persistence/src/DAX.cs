using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Collections;
using System.Text;

namespace Ixvoto.DeviceManager.Persistence
{
    /// <summary>
    /// Class that handles the DAX and DAT files.
    /// </summary>
    public class DAX
    {
        private const int DAT_FILE_ENCODING_ASCII = 28591;
        private const int DAT_FILE_ENCODING_UTF8 = 65001;
        
        private string INI_KEY_SETUP = "Setup";
        private string INI_KEY_PARAMETERS = "Parameters";
        private string INI_KEY_RESOURCES = "Resources";
        private string INI_KEY_RESOURCE_GROUPS = "ResourceGroups";

        private string INI_VALUE_NAME_MODEL = "Model";
        private string INI_VALUE_NAME_RESOURCE_SELECTED_GROUP = "ResourceSelectedGroup";
        private string INI_VALUE_NAME_MODEL_CODE = "ModelCode";
        private string INI_VALUE_NAME_COPYCARD_CODE = "CopyCardCode";

        private string DAT_ENCRYPTION_DETECT_STRING_RESOURCE = "Resource";

        private string DAT_ENCRYPTION_DETECT_STRING_PARAMETERS = "Parameters";

        private string FILE_EXTENSION_DAT_FILE = ".dat";
        private string FILE_EXTENSION_DAX_FILE = ".dax";

        /// <summary>
        /// The full path file name of the DAX file.
        /// </summary>
        private string _fileFullName = null;

        private string _modelName = null;

        private List<Parameter> _parameterCollection = null;
        
        private List<Resource> _resourceCollection = null;
        
        private List<ResourceGroup> _resourceGroupCollection = null;

        private string _resourceSelectedGroup = null;

        private ushort _msk = 0;
        private ushort _visMod = 0;
        private string _pch = null;

        /// <summary>
        /// Reclaimed constructor.
        /// </summary>
        private DAX()
        {
        }

        /// <summary>
        /// Dax file parser constructor.
        /// </summary>
        /// <param name="fileFullName">The full path file name of the DAX</param>
        public DAX(string fileFullName)
        {
            _fileFullName = fileFullName;
            scanDaxFile(fileFullName);
        }

        /// <summary>
        /// Save DAX file constructor.
        /// </summary>
        /// <param name="fileFullName">The full path file name of the DAX</param>
        public DAX(string fileFullName, string modelName, List<Parameter> parameterCollection,
            List<Resource> resourceCollection, List<ResourceGroup> resourceGroupCollection, string resourceSelectedGroup,
            ushort msk, ushort visMod, string pch)
        {
            _fileFullName = fileFullName;
            _modelName = modelName;
            _parameterCollection = parameterCollection;
            _resourceCollection = resourceCollection;
            _resourceGroupCollection = resourceGroupCollection;
            _resourceSelectedGroup = resourceSelectedGroup;
            _msk = msk;
            _visMod = visMod;
            _pch = pch;
        }

        /// <summary>
        /// Saves the current DAT file.
        /// </summary>
        public void Save()
        {
            // Input parameters validation is done in the class constructor.

            // Instanciate the Encoding for UTF8 (default UTF8)
            bool useEncryption = true;
            Encoding utfEncoding = Encoding.GetEncoding(DAT_FILE_ENCODING_UTF8);
            if (Path.GetExtension(_fileFullName).Equals(FILE_EXTENSION_DAT_FILE, StringComparison.InvariantCultureIgnoreCase))
            {
                // Writes the DAT file using the ASCII encoding and do not use the encryption
                useEncryption = false;
                utfEncoding = Encoding.GetEncoding(DAT_FILE_ENCODING_ASCII);
            }

            // Open a stream.
            FileStream fileStream = File.Open(_fileFullName, FileMode.Create);
            Stream fileContentStream = fileStream;
            if (useEncryption)
            {
                // Instanciate a crypto stream.
                fileContentStream = CryptographyHelper.GetEncryptionStream(fileStream);
            }

            // Instanciate TextWriter.
            TextWriter textWriter = new StreamWriter(fileContentStream, utfEncoding);

            // Instanciate the IniSortedFileHandler.
            IniSortedFileHelper iniFileWriter = new IniSortedFileHelper();

            try
            {
                iniFileWriter.AddKey(INI_KEY_SETUP);

                // Get the key on its variables.
                IDictionary setupParameters = iniFileWriter.GetValues(INI_KEY_SETUP);

                if (useEncryption)
                {
                    setupParameters.Add(INI_VALUE_NAME_MODEL, _modelName);
                    setupParameters.Add(INI_VALUE_NAME_RESOURCE_SELECTED_GROUP, _resourceSelectedGroup);
                }
                else // writing a .DAT file.
                {
                    string model = "C" + _msk.ToString("000") + _visMod;
                    setupParameters.Add(INI_VALUE_NAME_MODEL, model);
                    setupParameters.Add(INI_VALUE_NAME_MODEL_CODE, _visMod.ToString());
                    setupParameters.Add(INI_VALUE_NAME_COPYCARD_CODE, _pch);
                }

                // Add the Parameters Section.
                iniFileWriter.AddKey(INI_KEY_PARAMETERS);
                
                // Get the Parameters.
                IDictionary parameters = iniFileWriter.GetValues(INI_KEY_PARAMETERS);

                _parameterCollection.Sort(new DAX.Parameter.IdComparer());

                string key;
                string value;
                foreach (DAX.Parameter param in _parameterCollection)
                {
                    key = param.Id.ToString();

                    // Get the Value
                    value = param.Value.ToString();

                    if (param.Protection != Int32.MinValue)
                    {
                        {
                            value = value + ";" + param.Protection.ToString();
                        }

                    }

                    parameters.Add(key, value);
                }

                if (useEncryption) // Write the .DAX file
                {
                    // Get the Resources.
                    iniFileWriter.AddKey(INI_KEY_RESOURCES);

                    // Get the Resources.
                    IDictionary resources = iniFileWriter.GetValues(INI_KEY_RESOURCES);

                    // Populate the resources.
                    foreach (DAX.Resource res in _resourceCollection)
                    {
                        key = res.Id.ToString();
                        value = res.Group.ToString() + ";" + res.Label;

                        resources.Add(key, value);
                    }

                    // Get the Resource Groups.
                    iniFileWriter.AddKey(INI_KEY_RESOURCE_GROUPS);

                    // Get the Resources.
                    IDictionary resourceGroups = iniFileWriter.GetValues(INI_KEY_RESOURCE_GROUPS);

                    // Populate the resources.
                    foreach (DAX.ResourceGroup resGroup in _resourceGroupCollection)
                    {
                        int groupId = resGroup.Id;
                        string groupDescription = resGroup.Description;

                        resourceGroups.Add(groupId.ToString(), groupDescription);
                    }
                }

                // Save to the DAX file.
                iniFileWriter.Save(textWriter);
            }
            catch (IOException e)
            {
                throw e;
            }
            finally
            {
                textWriter.Close();
                if (useEncryption)
                {
                    fileContentStream.Close();
                    fileStream.Close();
                }
                else
                {
                    fileStream.Close();
                }
            }
        }

        /// <summary>
        /// Scans the specified File.
        /// </summary>
        /// <param name="fileFullName">The full path file name of the DAX or DAT file.</param>
        private void scanDaxFile(string fileFullName)
        {
            // Fix the encoding type to UTF8 (Currently there's no need to provide other encoding type)
            Encoding encoding = Encoding.GetEncoding(DAT_FILE_ENCODING_UTF8);

            // Check if the file is encrypted.
            bool encryptedFile = CryptographyHelper.IsFileEncrypted(fileFullName, encoding, DAT_ENCRYPTION_DETECT_STRING_RESOURCE)
                || CryptographyHelper.IsFileEncrypted(fileFullName, encoding, DAT_ENCRYPTION_DETECT_STRING_PARAMETERS);
            if (!encryptedFile)
            {
                encoding = Encoding.GetEncoding(DAT_FILE_ENCODING_ASCII);
            }

            // Open a file stream.
            FileStream daxFileStream = File.Open(fileFullName, FileMode.Open, FileAccess.Read);
            Stream fileContentStream = daxFileStream;
            if (encryptedFile)
            {
                // Instantiate a crypto stream.
                System.Security.Cryptography.CryptoStream cryptoStream = CryptographyHelper.GetDecryptionStream(daxFileStream);
                fileContentStream = cryptoStream;
            }

            // Instantiate TextReader.
            TextReader textReader = new StreamReader(fileContentStream, encoding);

            // Instantiate the IniFileHelper.
            IniFileHelper iniFileReader = new IniFileHelper(textReader);

            try
            {
                // Get the Setup section parameters.
                _modelName = iniFileReader.GetValue(INI_KEY_SETUP, INI_VALUE_NAME_MODEL);
                if (iniFileReader.ValueExists(INI_KEY_SETUP, INI_VALUE_NAME_RESOURCE_SELECTED_GROUP))
                {
                    _resourceSelectedGroup = iniFileReader.GetValue(INI_KEY_SETUP, INI_VALUE_NAME_RESOURCE_SELECTED_GROUP);
                }

                // Read the Parameters Section.
                IDictionary parameters = iniFileReader.GetValues(INI_KEY_PARAMETERS);
                
                // Create a list of Parameters.
                _parameterCollection = new List<Parameter>();

                string key;
                int id;
                string value;
                foreach (string keyName in parameters.Keys)
                {
                    key = keyName;
                    id = int.Parse(key);

                    // Get the Value
                    value = (string)parameters[key];

                    // Create the Parameter.
                    Parameter param = new Parameter(id, value);

                    // Add the parameter to the collection.
                    _parameterCollection.Add(param);
                }

                if (Path.GetExtension(fileFullName).Equals(FILE_EXTENSION_DAX_FILE, StringComparison.InvariantCultureIgnoreCase))
                { // Only read the Resources on the DAX file TYPE.

                    // Read the Resources Section.
                    IDictionary resources = iniFileReader.GetValues(INI_KEY_RESOURCES);

                    // Create a list of Resources.
                    _resourceCollection = new List<Resource>();
                    foreach (string keyName in resources.Keys)
                    {
                        key = keyName;
                        id = int.Parse(key);

                        // Get the Value
                        value = (string)resources[key];

                        // Split the value.
                        string[] splits = value.Split(";".ToCharArray());

                        // Get the group.
                        string group = splits[0];
                        int iGroup = int.Parse(group);

                        // Get the label.
                        string label = splits[1];

                        // Create the Resource.
                        Resource resource = new Resource(id, label, iGroup);

                        // Add the Resource to the collection.
                        _resourceCollection.Add(resource);
                    }

                    // Create a list of ResourceGroups.
                    _resourceGroupCollection = new List<ResourceGroup>();

                    // Get the Resource Groups.
                    IDictionary resourceGroup = iniFileReader.GetValues(INI_KEY_RESOURCE_GROUPS);

                    foreach (string keyName in resourceGroup.Keys)
                    {
                        key = keyName;
                        id = int.Parse(key);

                        // Get the Value
                        string description = (string)resourceGroup[key];
 
                        // Create the ResourceGroup.
                        ResourceGroup resGroup = new ResourceGroup(id, description);

                        // Add the Resource to the collection.
                        _resourceGroupCollection.Add(resGroup);
                    }
                }
            }
            catch (IniFileHelper.IniValueDoesntExistException e)
            {
                throw e;
            }
            finally
            {
                textReader.Close();
                if (encryptedFile)
                {
                    fileContentStream.Close();
                }

                daxFileStream.Close();
            }
        }

        /// <summary>
        /// Gets the model name.
        /// </summary>
        public string ModelName
        {
            get
            {
                return _modelName;
            }
        }

        /// <summary>
        /// Gets the parameters.
        /// </summary>
        public List<Parameter> ParameterCollection
        {
            get
            {
                return _parameterCollection;
            }
        }

        /// <summary>
        /// Gets the resources.
        /// </summary>
        public List<Resource> ResourceCollection
        {
            get
            {
                return _resourceCollection;
            }
        }

        /// <summary>
        /// Gets the resource groups.
        /// </summary>
        public List<ResourceGroup> ResourceGroupCollection
        {
            get
            {
                return _resourceGroupCollection;
            }
        }

        /// <summary>
        /// Gets the selected resource group.
        /// </summary>
        public string ResourceSelectedGroup
        {
            get
            {
                return _resourceSelectedGroup;
            }
        }

        /// <summary>
        /// Represents all the resource groups that have been defined for a device.
        /// </summary>
        public class ResourceGroup
        {
            /// <summary>
            /// The ResourceGroup Id.
            /// </summary>
            private int _id = Int32.MinValue;

            /// <summary>
            /// The ResourceGroup description.
            /// </summary>
            private string _description = null;

            /// <summary>
            /// reclaimed constructor
            /// </summary>
            private ResourceGroup()
            {
            }
             
            /// <summary>
            /// Creates a resource group.
            /// </summary>
            /// <param name="id">The ResourceGroup Id.</param>
            /// <param name="description">The ResourceGroup description.</param>
            public ResourceGroup(int id, string description)
            {
                _id = id;
                _description = description;
            }

            /// <summary>
            /// Gets or sets the ResourceGroup Id.
            /// </summary>
            public int Id
            {
                get
                {
                    return _id;
                }
                set
                {
                    _id = value;
                }
            }

            /// <summary>
            /// Gets or sets the ResourceGroup description.
            /// </summary>
            public string Description
            {
                get
                {
                    return _description;
                }
                set
                {
                    _description = value;
                }
            }
        }

        /// <summary>
        /// A device parameter with its value and protection.
        /// </summary>
        public class Parameter
        {
            /// <summary>
            /// Value of an undefined protection.
            /// </summary>
            internal const int PROTECTION_UNDEFINED = Int32.MinValue;

            public class IdComparer : IComparer<Parameter>
            {
                public IdComparer()
                {
                }
                #region IComparer<VariableParameter> Members

                /// <summary>
                /// Sort the Parameters.
                /// </summary>
                /// <param name="vp1">The first parameter.</param>
                /// <param name="vp2">The second parameter.</param>
                /// <returns>The comparison of the parameter ids.</returns>
                public int Compare(Parameter vp1, Parameter vp2)
                {
                    // Are the element to Compare null objects.
                    if (vp1 == null || vp2 == null)
                    {
                        // Unexpected error to handle.
                        throw new System.ArgumentNullException();
                    }

                    // Compare with CompareTo on the Id.
                    return vp1.Id.CompareTo(vp2.Id);
                }
                #endregion
            }

            /// <summary>
            /// The parameter Id.
            /// </summary>
            private int _id = Int32.MinValue;

            /// <summary>
            /// The parameter value.
            /// </summary>
            private string _value = "";

            /// <summary>
            /// The parameter protection.
            /// </summary>
            private int _protection = Int32.MinValue;

            /// <summary>
            /// reclaimed constructor
            /// </summary>
            private Parameter()
            {
            }
            /// <summary>
            /// Creates a parameter from its ini value.
            /// </summary>
            /// <param name="id">The parameter Id.</param>
            /// <param name="iniValue">The value, optionally followed by ";" and the protection.</param>
            public Parameter(int id, string iniValue)
            {
                _id = id;

                // Split the value.
                string[] splits = iniValue.Split(";".ToCharArray());

                // Get the value
                _value = splits[0];

                if (splits.Length == 2)
                {
                    _protection = Int32.Parse(splits[1]);
                }
            }

            /// <summary>
            /// Gets the parameter Id.
            /// </summary>
            public int Id
            {
                get
                {
                    return _id;
                }
            }
            
            /// <summary>
            /// Gets the parameter value.
            /// </summary>
            public string Value
            {
                get
                {
                    return _value;
                }
            }

            /// <summary>
            /// Gets the parameter protection.
            /// </summary>
            public int Protection
            {
                get
                {
                    return _protection;
                }
            }

        }

        /// <summary>
        /// A device resource.
        /// </summary>
        public class Resource
        {
            /// <summary>
            /// The resource Id.
            /// </summary>
            private int _id = Int32.MinValue;

            /// <summary>
            /// The resource label.
            /// </summary>
            private string _label = null;

            /// <summary>
            /// The resource group.
            /// </summary>
            private int _group = Int32.MinValue;

            /// <summary>
            /// reclaimed constructor
            /// </summary>
            private Resource()
            {
            }
            /// <summary>
            /// Creates a resource.
            /// </summary>
            /// <param name="id">The resource Id.</param>
            /// <param name="iniValue">The resource label.</param>
            /// <param name="group">The resource group.</param>
            public Resource(int id, string iniValue, int group)
            {
                _id = id;
                _label = iniValue;
                _group = group;
            }

            /// <summary>
            /// Gets the resource Id.
            /// </summary>
            public int Id
            {
                get
                {
                    return _id;
                }
            }

            /// <summary>
            /// Gets the resource label.
            /// </summary>
            public string Label
            {
                get
                {
                    return _label;
                }
            }

            /// <summary>
            /// Gets the resource group.
            /// </summary>
            public int Group
            {
                get
                {
                    return _group;
                }
            }
        }
    }
}
