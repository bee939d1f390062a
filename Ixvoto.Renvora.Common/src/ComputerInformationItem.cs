/*
 * Defines small records that describe a system. InformationItem holds a characteristic and its
 * value as strings, and two subclasses add enums naming the computer and database characteristics
 * that can be reported. FileInformationItem stands apart and records a file or database's name and
 * version, plus a last access date and size where they apply.
 */
using System;
namespace Ixvoto.Renvora.Common
{
    public class InformationItem
    {
        #region Private Fields
        /// <summary>
        /// Both fields start as empty strings, so an item built with the parameterless constructor
        /// returns "" rather than null; the two-argument constructor stores its arguments as given,
        /// null included.
        /// </summary>
        private string _Characteristic = string.Empty;
        private string _Value = string.Empty;
        #endregion

        #region Constructors
        public InformationItem()
        {
        }
        public InformationItem(string characteristic, string value)
        {
            _Characteristic = characteristic;
            _Value = value ;
        }

        #endregion

        #region Public properties
        public virtual string Characteristic
        {
            get { return _Characteristic; }
            set { _Characteristic = value; }
        }

        public virtual string Value
        {
            get { return _Value; }
            set { _Value = value; }
        }
        #endregion

    }

    public class ComputerInformationItem : InformationItem
    {
        #region Constructors
        public ComputerInformationItem()
        {
        }

        public ComputerInformationItem(string characteristic, string value): base(characteristic, value)
        {
        }
        #endregion

        #region Enum
        public enum ComputerParameters
        {
            /// <summary>
            /// AvailablePhysicalMemory is 0, and each following member adds one up to WindowsBuild
            /// at 9.
            /// </summary>
            AvailablePhysicalMemory,
            AvailableVirtualMemory,
            InternetExplorer,
            OperatingSystem,
            ProcessorSpeed,
            ProcessorType,
            TotalPhysicalMemory,
            TotalVirtualMemory,
            WindowsVersion,
            WindowsBuild,

            /// <summary>
            /// Each alias shares the value of the member it names, so AvailablePhysRAM ==
            /// AvailablePhysicalMemory, and Enum.ToString on such a value may return either name. A
            /// new member appended without an explicit value would follow TotalVirtualRAM (7) and
            /// take 8, the same value as WindowsVersion.
            /// </summary>
            AvailablePhysRAM = AvailablePhysicalMemory,
            AvailableVirtualRAM = AvailableVirtualMemory,
            BrowserVersion = InternetExplorer,
            ClockSpeed = ProcessorSpeed,
            OperatingSystemDescriprion = OperatingSystem,
            ProcessorName = ProcessorType,
            TotalPhysRAM = TotalPhysicalMemory,
            TotalVirtualRAM = TotalVirtualMemory,
        }
        #endregion
    }

    public class DatabaseInformationItem : InformationItem
    {
        #region Constructors
        public DatabaseInformationItem()
        {
        }
        public DatabaseInformationItem(string characteristic, string value)
            : base(characteristic, value)
        {
        }
        #endregion

        #region Enum
        public enum DatabaseParameters
        {
            DBMSName,
            DBMSVersion,
            ADOVersion,
            OLEDBVersion,
            DatabaseVersion,
            DBCatalogServer,
            DatabaseLocation,
            ExchangeFilesLocation,
            FaxImagesLocation,
            ArchiveFilesLocation,

            /// <summary>
            /// The same aliasing applies here: ADODBVersion equals ADOVersion (2), so a new member
            /// appended without a value would get 3 and coincide with OLEDBVersion.
            /// </summary>
            DBmsName = DBMSName,
            DBmsVersion = DBMSVersion,
            ADODBVersion = ADOVersion,
        }
        #endregion
    }

    /// <summary>
    /// Not derived from InformationItem; it keeps its own name, version, date and size fields.
    /// </summary>
    public class FileInformationItem
    {
        #region Private fields

        private string _Name;
        private string _Version;
        private DateTime? _LastAccessDate;
        private long? _Size;

        #endregion

        #region Constructors
        public FileInformationItem()
        {
        }
        /// <summary>
        /// </summary>
        /// <param name="name">Name of the object (file or database) </param>
        /// <param name="version">Version of the file or database</param>
        /// <param name="lastAccessDate">nullable parameter: not applicable in case if the item is a database</param>
        /// <param name="size">nullable parameter: not applicable in case if the item is a database</param>
        public FileInformationItem(string name, string version, DateTime? lastAccessDate, long? size)
        {
            _Name = name;
            _Version = version;
            _LastAccessDate = lastAccessDate;
            _Size = size;
        }

        #endregion 
        
        #region Public properties
        public string Name
        {
            get { return _Name; }
            set { _Name = value; }
        }

        public string Version
        {
            get { return _Version; }
            set { _Version = value; }
        }

        public DateTime? LastAccessDate
        {
            get { return _LastAccessDate; }
            set { _LastAccessDate = value; }
        }
        public long ? Size
        {
            get { return _Size; }
            set { _Size = value; }
        }

        #endregion

        #region Enum
        public enum FileParameters
        {
            /// <summary>
            /// Members take 0 to 11 in declaration order, so inserting or reordering members
            /// changes the numbers behind the existing names.
            /// </summary>
            RenvoraSuiteDBMng_dll,
            DAMServer_exe,
            DtmDll_dll,
            EAM_dll,
            QUAROROServer_exe,
            Cdm_exe,
            // The program's own files (the name is the member with '_' read as '.').
            D_EXE,
            SMSServer_exe,
            FAXServer_exe,
            SERVICE_EXE,
            RenvoraConfiguration_exe,
            RenvoraAdministration_exe
        }
        #endregion
    }
}
