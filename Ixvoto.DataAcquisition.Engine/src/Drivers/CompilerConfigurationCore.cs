/*
 * Holds a set of optional compiler switches as a serializable record, registered under the
 * compiler-configuration-core type code. Each switch is a nullable private field exposed through a
 * plain property. Each property carries an archive property id, and all but FilterLevel carry a
 * GUI label. There is no constructor or initializer, so every switch starts as null and stays null
 * until a caller assigns it. No member reads one switch to decide another, so data moves only
 * through getters and setters and no call order is needed.
 */
using System;
using Ixvoto.DataAcquisition.Common.GUIBinding;
using Ixvoto.DataAcquisition.Engine.Binarization;

namespace Ixvoto.DataAcquisition.Engine.Drivers
{
    [Serializable]
    [ArchiveType(TypeCodes.COMPILER_CONFIGURATION_CORE)]
    public class CompilerConfigurationCore
    {
        /// <summary>
        /// Archive property ids, numbered 1 through 15 with no gaps or repeats. Each one is used by
        /// exactly one ArchiveProperty attribute below. A new switch needs its own unused id, since
        /// reusing one would give two properties the same archive id.
        /// </summary>
        private const uint USE_RTC_PID = 1;
        private const uint IGNORE_MODBUS_PID = 2;
        private const uint IS_THIRD_PARTY_SIMPLIFIED_PID = 3;
        private const uint REMOVE_PARAMETERS_PID = 4;
        private const uint ARE_PARAMETERS_FILTERED_PID = 5;
        private const uint FILTER_LEVEL_PID = 6;
        private const uint FORCE_CR_MAP_PID = 7;
        private const uint USE_LIGHT_PARAMETERS_PID = 8;
        private const uint IGNORE_MISSING_PROGRESSIVE_PID = 9;
        private const uint IGNORE_MISSING_GROUPS_PID = 10;
        private const uint IGNORE_MISSING_PROPERTIES_PID = 11;
        private const uint REMOVE_RVD_PID = 12;
        private const uint USE_LEGACY_CUSTOM_AUTHENTICATION_PID = 13;
		private const uint FIX_TIMER_PARAMETERS_MADNESS_PID = 14;
		private const uint ALLOW_MULTIPLE_RESOURCE_ID_PID = 15;

        /// <summary>
        /// Nullable backing fields, so each switch can be true, false or null. They hold null until
        /// set because nothing here initializes them. The filter level alone is an int? rather than
        /// a bool?.
        /// </summary>
        private bool? useRTCSheet;
        private bool? ignoreModbus;
        private bool? isThirdPartySimplified;
        private bool? removeParameters;
        private bool? areParametersFiltered;
        private int?  filterLevel;
        private bool? forceCRMap;
        private bool? useLightParameters;
        private bool? ignoreMissingProgressive;
        private bool? ignoreMissingGroups;
        private bool? ignoreMissingProperties;
        private bool? removeRVD;
        private bool? useLegacyCustomAuthentication;
        private bool? fixTimerParameters;
        private bool? allowMultipleResourceIds;
        
        /// <summary>
        /// The only GUI label given a second argument, true; every other label passes just its
        /// text.
        /// </summary>
        [BindToGUI("Use RTC Sheet", true)]
        [ArchiveProperty(USE_RTC_PID)]
        public bool? UseRTCSheet
        {
            get { return this.useRTCSheet; }
            set { this.useRTCSheet = value; }
        }

        /// <summary>
        /// The property name adds REV, while the backing field and id name say only modbus; the GUI
        /// text limits it to micronet modbus.
        /// </summary>
        [ArchiveProperty(IGNORE_MODBUS_PID)]
        [BindToGUI("Ignore REV (micronet modbus only)")]
        public bool? IgnoreModbusREV
        {
            get { return this.ignoreModbus; }
            set { this.ignoreModbus = value; }
        }

        [ArchiveProperty(IS_THIRD_PARTY_SIMPLIFIED_PID)]
        [BindToGUI("Use simplified P04354")]
        public bool? IsThirdPartySimplifiedModel
        {
            get { return this.isThirdPartySimplified; }
            set { this.isThirdPartySimplified = value; }
        }

        [ArchiveProperty(REMOVE_PARAMETERS_PID)]
        [BindToGUI("Remove parameters")]
        public bool? RemoveParameters
        {
            get { return this.removeParameters; }
            set { this.removeParameters = value; }
        }

        /// <summary>
        /// Declared between ids 4 and 5 but carrying id 12, so source order of the properties does
        /// not follow id order.
        /// </summary>
        [ArchiveProperty(REMOVE_RVD_PID)]
        [BindToGUI("Remove RVD")]
        public bool? RemoveRVD
        {
            get { return this.removeRVD; }
            set { this.removeRVD = value; }
        }

        /// <summary>
        /// The threshold of 100 appears only in the label text; nothing in this class compares
        /// against it or against FilterLevel.
        /// </summary>
        [ArchiveProperty(ARE_PARAMETERS_FILTERED_PID)]
        [BindToGUI("Filter parameters with visibility < 100")]
        public bool? AreParametersFiltered
        {
            get { return this.areParametersFiltered; }
            set { this.areParametersFiltered = value; }
        }

        /// <summary>
        /// The only integer switch and the only property with no BindToGUI attribute: it gets an
        /// archive id but no GUI label.
        /// </summary>
        [ArchiveProperty(FILTER_LEVEL_PID)]
        public int? FilterLevel
        {
            get { return this.filterLevel; }
            set { this.filterLevel = value; }
        }

        [ArchiveProperty(FORCE_CR_MAP_PID)]
        [BindToGUI("Force CR map")]
        public bool? ForceCRMap
        {
            get { return this.forceCRMap; }
            set { this.forceCRMap = value; }
        }

        [ArchiveProperty(USE_LIGHT_PARAMETERS_PID)]
        [BindToGUI("Use light parameters")]
        public bool? UseLightParameters
        {
            get{ return this.useLightParameters; }
            set{ this.useLightParameters = value; }
        }

        [ArchiveProperty(IGNORE_MISSING_PROGRESSIVE_PID)]
        [BindToGUI("Ignore missing progressives")]
        public bool? IgnoreMissingProgressive
        {
            get { return this.ignoreMissingProgressive; }
            set { this.ignoreMissingProgressive = value; }
        }

        [ArchiveProperty(IGNORE_MISSING_GROUPS_PID)]
        [BindToGUI("Ignore missing client groups")]
        public bool? IgnoreMissingGroups
        {
            get { return this.ignoreMissingGroups; }
            set { this.ignoreMissingGroups = value; }
        }

        [ArchiveProperty(IGNORE_MISSING_PROPERTIES_PID)]
        [BindToGUI("Ignore missing parameters properties")]
        public bool? IgnoreMissingProperties
        {
            get { return this.ignoreMissingProperties; }
            set { this.ignoreMissingProperties = value; }
        }

        [ArchiveProperty(USE_LEGACY_CUSTOM_AUTHENTICATION_PID)]
        [BindToGUI("Use legacy (<1.2) custom authentication")]
        public bool? UseLegacyCustomAuthentication
        {
            get { return this.useLegacyCustomAuthentication; }
            set { this.useLegacyCustomAuthentication = value; }
        }
		
        /// <summary>
        /// Property, field and id names differ (Time, timer, TIMER…MADNESS); the attribute ties the
        /// property to the id constant.
        /// </summary>
        [ArchiveProperty(FIX_TIMER_PARAMETERS_MADNESS_PID)]
        [BindToGUI("Fix time parameters madness")]
        public bool? FixTimeParametersMadness
        {
            get { return this.fixTimerParameters; }
            set { this.fixTimerParameters= value; }
        }

        /// <summary>
        /// Carries the highest id, 15; keeping ids contiguous means the next switch takes 16.
        /// </summary>
        [ArchiveProperty(ALLOW_MULTIPLE_RESOURCE_ID_PID)]
        [BindToGUI("Allow multiple resource ID")]
        public bool? AllowMultipleResourceID
        {
            get { return this.allowMultipleResourceIds; }
            set { this.allowMultipleResourceIds = value; }
        }
    }
}
