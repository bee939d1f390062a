/*
 * Every system setting is declared here as a public static readonly field. Each is built from a
 * lookup key, a default value and a parser that turns stored text back into a value. Object
 * initializers add optional bounds, allowed values, validators, serializers, translation entries
 * and flags. The fields hold no loading logic: Initialize and Reload in GenericSettings.cs find
 * them by reflection, key them by their labelled key property in lowercase, register them in
 * Internal and pass stored or forced text to each one's parser. The Public and ToBackup views
 * select settings by the IsPublic and ToBackup flags set here. Because keys are compared in
 * lowercase, a new key must differ from all others by more than letter case.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Ixvoto.BusinessObjects.Connections;
using Ixvoto.BusinessObjects.Settings.GenericSettings;
using Ixvoto.Common;
using Ixvoto.Constants;
using Ixvoto.Enums;

namespace Ixvoto.BusinessObjects
{
    /// <summary>
    /// They represent new settings that can replace 'old' ActionParameters one day.
    /// N.B.: Beware! All public settings properties must rely on 'core project' data types and save 'serialized' values,
    /// as deserialization is performed 'manually' elsewhere: there (db) with mini and micro web server.
    /// </summary>
    public static partial class GenericSettings
    {
        #region public properties
        /// <summary>
        /// The initializer sets Minimum 0 and Maximum 24 * 60, which evaluates to 1440, and the
        /// default 0 sits on the lower bound.
        /// </summary>
        public static readonly GenericSetting<int> DefaultAlarmDelay = new GenericSetting<int>("DefaultAlarmDelay", 0, FromString.Int32) { Minimum = 0, Maximum = 24 * 60 };

        /// <summary>
        /// Plain text read back unchanged by FromString.String, with no bounds or validators
        /// attached.
        /// </summary>
        public static readonly GenericSetting<string> DefaultUserPassword = new GenericSetting<string>("DefaultUserPassword", "0", FromString.String);

        /// <summary>
        /// <para>To enable automatic login of receivers from telephone calls and print-related activities.</para>
        /// <para>If true then at startup, at scheduler loop and during print activity, receivers that can be recognized from their phone numbers are logged on under the appropriate users, besides the one having the DefaultXXXXX key.</para>
        /// </summary>
        public static readonly GenericSetting<bool> EnableUserAutoLogin = new GenericSetting<bool>("EnableUserAutoLogin", false, FromString.Boolean) { ToBackup = true };

        /// <summary>
        /// <para>To enable writing on _activeUsers.txt file</para>
        /// </summary>
        public static readonly GenericSetting<bool> EnableUserActivityLogging = new GenericSetting<bool>("EnableUserActivityLogging", true, FromString.Boolean) { ToBackup = true };

        /// <summary>
        /// A LanguageGenericSetting subtype built from key and culture name alone. It is flagged
        /// both ToBackup and IsPublic, so it shows up in both the ToBackup and Public views, and
        /// its TranslationEntry is built from two literal numbers rather than a DictionaryConstants
        /// entry.
        /// </summary>
        public static readonly LanguageGenericSetting SystemLanguage = new LanguageGenericSetting("SystemLanguage", "en-GB") { ToBackup = true, IsPublic = true, TranslationEntry = new TranslationEntry(1, 1074), NeedsReboot = false };

        /// <summary>
        /// Range 100 ms to 1 minute, and the 1 second default lies inside it.
        /// </summary>
        public static readonly GenericSetting<TimeSpan> TaskSchedulerGranularity = new GenericSetting<TimeSpan>("TaskSchedulerGranularity", TimeSpan.FromSeconds(1), FromString.TimeSpan) { Minimum = TimeSpan.FromMilliseconds(100), Maximum = TimeSpan.FromMinutes(1) };

        /// <summary>
        /// Only a lower bound of zero is set, and no Maximum is given.
        /// </summary>
        public static readonly GenericSetting<TimeSpan> TaskSchedulerContinuityProtection = new GenericSetting<TimeSpan>("TaskSchedulerContinuityProtection", TimeSpan.FromMinutes(1), FromString.TimeSpan) { Minimum = TimeSpan.Zero };

        /// <summary>
        /// Default 365 days with a lower bound of 2 hours and no upper bound. Flagged for backup.
        /// </summary>
        public static readonly GenericSetting<TimeSpan> SchedulerDataExportFilesMaxAge = new GenericSetting<TimeSpan>("SchedulerDataExportFilesMaxAge", TimeSpan.FromDays(365), FromString.TimeSpan) { Minimum = TimeSpan.FromHours(2), ToBackup = true };

        /// <summary>
        /// Boolean that defaults to true and is flagged ToBackup, so the ToBackup view lists it.
        /// </summary>
        public static readonly GenericSetting<bool> SchedulerDataExportZipFiles = new GenericSetting<bool>("SchedulerDataExportZipFiles", true, FromString.Boolean) { ToBackup = true };

        /// <summary>
        /// Bounded from TimeSpan.Zero to the span given by Time.LastMillisecond.AsTimeSpan, and the
        /// zero default is the lower bound. DatabaseMaintenanceTime uses the same pair of bounds.
        /// </summary>
        public static readonly GenericSetting<TimeSpan> SchedulerDataExportStartTime = new GenericSetting<TimeSpan>("SchedulerDataExportStartTime", TimeSpan.Zero, FromString.TimeSpan) { ToBackup = true, Minimum = TimeSpan.Zero, Maximum = Time.LastMillisecond.AsTimeSpan };

        /// <summary>
        /// FromString.Enumeration&lt;DayOfWeek&gt;() is called once during type initialization and
        /// its result becomes this setting's parser, so stored text must be something that parser
        /// accepts as a DayOfWeek.
        /// </summary>
        public static readonly GenericSetting<DayOfWeek> SchedulerDataExportStartDay = new GenericSetting<DayOfWeek>("SchedulerDataExportStartDay", DayOfWeek.Monday, FromString.Enumeration<DayOfWeek>()) { ToBackup = true };

        /// <summary>
        /// Boolean with default false and no bounds, flags or validators.
        /// </summary>
        public static readonly GenericSetting<bool> AcquisitionsRunning = new GenericSetting<bool>("AcquisitionsRunning", false, FromString.Boolean);

        /// <summary>
        /// Boolean with default true and no bounds, flags or validators.
        /// </summary>
        public static readonly GenericSetting<bool> SchedulerRunning = new GenericSetting<bool>("SchedulerRunning", true, FromString.Boolean);

        /// <summary>
        /// Range 1 minute to 1 day with a default of 5 hours.
        /// </summary>
        public static readonly GenericSetting<TimeSpan> RestartAfterTime = new GenericSetting<TimeSpan>("RestartAfterTime", TimeSpan.FromHours(5), FromString.TimeSpan) { Minimum = TimeSpan.FromMinutes(1), Maximum = TimeSpan.FromDays(1) };

        /// <summary>
        /// The default comes from parsing a pipe-separated literal with IPConfiguration.Deserialize
        /// while the static fields are initialized. A literal the parser rejects would therefore
        /// make every access to GenericSettings fail with a TypeInitializationException. Serializer
        /// is set to IPConfiguration.Serialize, so saved text uses the same format the parser
        /// reads.
        /// </summary>
        public static readonly GenericSetting<IPConfiguration> IpConfiguration = new GenericSetting<IPConfiguration>("IpConfiguration", IPConfiguration.Deserialize("False|192.168.50.50|255.255.0.0|0.0.0.0|True|0.0.0.0|0.0.0.0"), IPConfiguration.Deserialize) { Serializer = IPConfiguration.Serialize, NeedsReboot = false };

        /// <summary>
        /// Free text with a literal default, and NeedsReboot is explicitly false.
        /// </summary>
        public static readonly GenericSetting<string> PlantName = new GenericSetting<string>("PlantName", "Renvora Go", FromString.String) { NeedsReboot = false };

        /// <summary>
        /// Free text with a literal default and NeedsReboot explicitly false, the same shape as
        /// PlantName.
        /// </summary>
        public static readonly GenericSetting<string> PlantNotes = new GenericSetting<string>("PlantNotes", "Northbridge Systems", FromString.String) { NeedsReboot = false };

        /// <summary>
        /// True if "UnableToEvaluate" string must be applied to alarm comments when evaluation fails.
        /// </summary>
        public static readonly GenericSetting<bool> AppendUnableToEvaluateIfErroneous = new GenericSetting<bool>("AppendUnableToEvaluateIfErroneous", false, FromString.Boolean);

        /// <summary>
        /// 'Hardwired' state of relay 1.
        /// </summary>
        public static readonly GenericSetting<RelayBehavior> Relay1NormalState = new GenericSetting<RelayBehavior>("Relay1NormalState", RelayBehavior.Energized, FromString.Enumeration<RelayBehavior>()) { IsPublic = true, TranslationEntry = DictionaryConstants.RELAY_1_NORMAL_STATE, NeedsReboot = true, AllowedValues = {RelayBehavior.DeEnergized, RelayBehavior.Energized}};

        /// <summary>
        /// 'Hardwired' state of relay 2.
        /// </summary>
        public static readonly GenericSetting<RelayBehavior> Relay2NormalState = new GenericSetting<RelayBehavior>("Relay2NormalState", RelayBehavior.Energized, FromString.Enumeration<RelayBehavior>()) { IsPublic = true, TranslationEntry = DictionaryConstants.RELAY_2_NORMAL_STATE, NeedsReboot = true, AllowedValues = {RelayBehavior.DeEnergized, RelayBehavior.Energized}};

        /// <summary>
        /// True to render resource values as a user readable string; false to render as string-cookies.
        /// </summary>
        public static readonly GenericSetting<bool> VerboseResourceValueRepresentation = new GenericSetting<bool>("VerboseResourceValueRepresentation", false, FromString.Boolean);

        /// <summary>
        /// Boolean with default false and no further options.
        /// </summary>
        public static readonly GenericSetting<bool> NamingSnapshotExportParameters = new GenericSetting<bool>("NamingSnapshotExportParameters", false, FromString.Boolean);

        /// <summary>
        /// Boolean flagged both IsPublic and ToBackup, so it appears in the Public and ToBackup
        /// views.
        /// </summary>
        public static readonly GenericSetting<bool> NetworkNamingApplyConfigurationChanges = new GenericSetting<bool>("NetworkNamingApplyConfigurationChanges", false, FromString.Boolean) { IsPublic = true, ToBackup = true};

        /// <summary>
        /// Range 5 minutes to 24 hours, and the 20 minute default lies inside it.
        /// </summary>
        public static readonly GenericSetting<TimeSpan> UserSessionTimeout = new GenericSetting<TimeSpan>("UserSessionTimeout", TimeSpan.FromMinutes(20), FromString.TimeSpan) { Minimum = TimeSpan.FromMinutes(5), Maximum = TimeSpan.FromHours(24) };

        /// <summary>
        /// The default, maximum and minimum business function timeouts share one declared range of
        /// 1 second to 1 day. Their defaults of 10 minutes, 1 hour and 1 second keep minimum ≤
        /// default ≤ maximum, and that ordering between the three is kept only by their values, not
        /// by a validator.
        /// </summary>
        public static readonly GenericSetting<TimeSpan> BusinessFunctionDefaultTimeout = new GenericSetting<TimeSpan>("BusinessFunctionDefaultTimeout", TimeSpan.FromMinutes(10), FromString.TimeSpan) { Minimum = TimeSpan.FromSeconds(1), Maximum = TimeSpan.FromDays(1) };

        /// <summary>
        /// Default 1 hour, the largest of the three business function timeout defaults.
        /// </summary>
        public static readonly GenericSetting<TimeSpan> BusinessFunctionMaximumTimeout = new GenericSetting<TimeSpan>("BusinessFunctionMaximumTimeout", TimeSpan.FromHours(1), FromString.TimeSpan) { Minimum = TimeSpan.FromSeconds(1), Maximum = TimeSpan.FromDays(1) };

        /// <summary>
        /// Default 1 second, which equals its own lower bound.
        /// </summary>
        public static readonly GenericSetting<TimeSpan> BusinessFunctionMinimumTimeout = new GenericSetting<TimeSpan>("BusinessFunctionMinimumTimeout", TimeSpan.FromSeconds(1), FromString.TimeSpan) { Minimum = TimeSpan.FromSeconds(1), Maximum = TimeSpan.FromDays(1) };

        /// <summary>
        /// Range 10 minutes to 1 day with a default of 1 hour.
        /// </summary>
        public static readonly GenericSetting<TimeSpan> SiteDiscoveryScanTimeout = new GenericSetting<TimeSpan>("SiteDiscoveryScanTimeout", TimeSpan.FromHours(1), FromString.TimeSpan) { Minimum = TimeSpan.FromMinutes(10), Maximum = TimeSpan.FromDays(1) };

        /// <summary>
        /// Range 1 second to 1 day with a default of 5 minutes.
        /// </summary>
        public static readonly GenericSetting<TimeSpan> SiteDiscoveryCancelTimeout = new GenericSetting<TimeSpan>("SiteDiscoveryCancelTimeout", TimeSpan.FromMinutes(5), FromString.TimeSpan) { Minimum = TimeSpan.FromSeconds(1), Maximum = TimeSpan.FromDays(1) };

        /// <summary>
        /// Range 1 minute to 1 day with a default of 20 minutes.
        /// </summary>
        public static readonly GenericSetting<TimeSpan> SiteDiscoverySaveTimeout = new GenericSetting<TimeSpan>("SiteDiscoverySaveTimeout", TimeSpan.FromMinutes(20), FromString.TimeSpan) { Minimum = TimeSpan.FromMinutes(1), Maximum = TimeSpan.FromDays(1) };

        ///<summary>
        ///<para>To enable (parallel) loop discovering.</para>
        ///</summary>
        public static readonly GenericSetting<bool> SiteDiscoveryParallelDiscovering = new GenericSetting<bool>("SiteDiscoveryParallelDiscovering", false, FromString.Boolean);


        /// <summary>
        /// Performance tuning: NORMAL USER DOESN'T NEED TO CHANGE IT!!!
        /// <para>If true few alarm temporary files are left on disk once multiple-tables persistence</para>
        /// <para>is done or aborted, plus remaining 'huge selections' retry is stopped.</para>
        /// <para>Useful to debug pending alarms.</para>
        /// </summary>
        public static readonly GenericSetting<bool> DumpPendingAlarmsOnFile = new GenericSetting<bool>("DumpPendingAlarmsOnFile", false, FromString.Boolean);

        /// <summary>
        /// Performance tuning: NORMAL USER DOESN'T NEED TO CHANGE IT!!!
        /// <para>If true pending alarm table is wiped out at startup and at dialup success.</para>
        /// <para>It also forbids alarm single retriggering.</para>
        /// <para>Useful to debug pending alarms.</para>
        /// </summary>
        public static readonly GenericSetting<bool> RemovePendingAlarms = new GenericSetting<bool>("RemovePendingAlarms", false, FromString.Boolean);

        /// <summary>
        /// Performance tuning: NORMAL USER DOESN'T NEED TO CHANGE IT!!!
        /// <para>Maximum number of pending alarms saved and removed at once.</para>
        /// <para>Reduce if db temporary 'running out of space' issues occurs [e.g., too long transaction error].</para>
        /// <para>Increase to tune selection-already-got issues.</para>
        /// </summary>
        public static readonly GenericSetting<int> PendingAlarmsHugeChunkSize = new GenericSetting<int>("PendingAlarmsHugeChunkSize", 60, FromString.Int32);

        /// <summary>
        /// Performance tuning: NORMAL USER DOESN'T NEED TO CHANGE IT!!!
        /// <para>If true a pending alarms multiple save/remove could restart just after last retry but even if no items exist to retry.</para>
        /// </summary>
        public static readonly GenericSetting<bool> PendingAlarmsStartRetryAgain = new GenericSetting<bool>("PendingAlarmsStartRetryAgain", false, FromString.Boolean);

        /// <summary>
        /// Performance tuning: NORMAL USER DOESN'T NEED TO CHANGE IT!!!
        /// <para>If true pending alarms are checked even on each acquisition loop.</para>
        /// <para>Useful to debug pending alarms.</para>
        /// </summary>
        public static readonly GenericSetting<bool> CheckAlarmsOnEachAcquisitionLoop = new GenericSetting<bool>("CheckAlarmsOnEachAcquisitionLoop", false, FromString.Boolean);

        /// <summary>
        /// Boolean with default false and no further options.
        /// </summary>
        public static readonly GenericSetting<bool> UniversalAlarmCategory = new GenericSetting<bool>("UniversalAlarmCategory", false, FromString.Boolean);

        /// <summary>
        /// Range 10 seconds to 5 minutes, and the 2 minute default lies inside it.
        /// </summary>
        public static readonly GenericSetting<TimeSpan> DeviceParameterActionMaximumTimeout = new GenericSetting<TimeSpan>("DeviceParameterActionMaximumTimeout", TimeSpan.FromMinutes(2), FromString.TimeSpan) { Minimum = TimeSpan.FromSeconds(10), Maximum = TimeSpan.FromMinutes(5) };
        /// <summary>
        /// Boolean with default false and no flags.
        /// </summary>
        public static readonly GenericSetting<bool> DeviceParametersAllowAddressWriting = new GenericSetting<bool>("DeviceParametersAllowAddressWriting", false, FromString.Boolean);

        /// <summary>
        /// Only a 30 second lower bound is set, and the default is 1 minute.
        /// </summary>
        public static readonly GenericSetting<TimeSpan> DeviceParametersAutomaticPolling = new GenericSetting<TimeSpan>("DeviceParametersAutomaticPolling", TimeSpan.FromMinutes(1), FromString.TimeSpan) { Minimum = TimeSpan.FromSeconds(30) };

        /// <summary>
        /// Only a 30 second lower bound is set, the same as DeviceParametersAutomaticPolling, and
        /// the default is 1 minute.
        /// </summary>
        public static readonly GenericSetting<TimeSpan> CommandExecutionTimeout = new GenericSetting<TimeSpan>("CommandExecutionTimeout", TimeSpan.FromMinutes(1), FromString.TimeSpan) { Minimum = TimeSpan.FromSeconds(30) };

        /// <summary>
        /// Lower bound zero with no upper bound, and the default is 1 minute.
        /// </summary>
        public static readonly GenericSetting<TimeSpan> AsynchronousValuesAggregationThreshold = new GenericSetting<TimeSpan>("AsynchronousValuesAggregationThreshold", TimeSpan.FromMinutes(1), FromString.TimeSpan) { Minimum = TimeSpan.Zero };

        /// <summary>
        /// Integer with lower bound 0 and default 200. The key repeats the field name letter for
        /// letter, and stored rows must match that text apart from case.
        /// </summary>
        public static readonly GenericSetting<int> AsynchronusPatternSavingOnVariationNumber = new GenericSetting<int>("AsynchronusPatternSavingOnVariationNumber", 200, FromString.Int32) { Minimum = 0 };

        /// <summary>
        /// Range 100 to 3000 with a default of 300.
        /// </summary>
        public static readonly GenericSetting<int> HistoricalAmChartAnalogGraphPixelHeight = new GenericSetting<int>("HistoricalAmChartAnalogGraphPixelHeight", 300, FromString.Int32) { Minimum = 100, Maximum = 3000 };

        /// <summary>
        /// Stored and returned as written by FromString.String, and no validator checks its tokens.
        /// </summary>
        public static readonly GenericSetting<string> HistoricalAmChartDataTimestampFormat = new GenericSetting<string>("HistoricalAmChartDataTimestampFormat", "DD-MM-YYYY hh:mm:ss", FromString.String);

        /// <summary>
        /// Range 10 to 300 with default 30, one tenth of the analog default of 300.
        /// </summary>
        public static readonly GenericSetting<int> HistoricalAmChartDigitalGraphPixelHeight = new GenericSetting<int>("HistoricalAmChartDigitalGraphPixelHeight", 30, FromString.Int32) { Minimum = 10, Maximum = 300 };

        /// <summary>
        /// Lower bound 0 only, with a default of 1500.
        /// </summary>
        public static readonly GenericSetting<int> HistoricalAmChartMaxRenderedSamples = new GenericSetting<int>("HistoricalAmChartMaxRenderedSamples", 1500, FromString.Int32) { Minimum = 0 };

        /// <summary>
        /// TimeSpan.FromMinutes(0) is zero, so this lower bound equals TimeSpan.Zero.
        /// </summary>
        public static readonly GenericSetting<TimeSpan> HistoricalRequestLifeSpanGain = new GenericSetting<TimeSpan>("HistoricalRequestLifeSpanGain", TimeSpan.FromMinutes(10), FromString.TimeSpan) { Minimum = TimeSpan.FromMinutes(0) };

        /// <summary>
        /// Lower bound 1 second and no upper bound, with a default of 2 minutes.
        /// </summary>
        public static readonly GenericSetting<TimeSpan> HistoricalRequestLifeTestPeriod = new GenericSetting<TimeSpan>("HistoricalRequestLifeTestPeriod", TimeSpan.FromMinutes(2), FromString.TimeSpan) { Minimum = TimeSpan.FromSeconds(1) };

        /// <summary>
        /// Lower bound 1 minute and no upper bound, with a default of 10 days.
        /// </summary>
        public static readonly GenericSetting<TimeSpan> HistoricalRequestMaximumLifeSpan = new GenericSetting<TimeSpan>("HistoricalRequestMaximumLifeSpan", TimeSpan.FromDays(10), FromString.TimeSpan) { Minimum = TimeSpan.FromMinutes(1) };

        /// <summary>
        /// Lower bound 0 with default 50, which is also one of the sizes in
        /// HistoricalTableProposedPagings.
        /// </summary>
        public static readonly GenericSetting<int> HistoricalTableInitialPaging = new GenericSetting<int>("HistoricalTableInitialPaging", 50, FromString.Int32) { Minimum = 0 };

        /// <summary>
        /// An array setting: FromString.Int32Array parses stored text and
        /// Ixvoto.Common.ToString.Int32Array writes it. The namespace-qualified name is needed
        /// because inside this class a bare ToString binds to the method inherited from object. The
        /// default holds the four sizes 10, 50, 100 and 200.
        /// </summary>
        public static readonly GenericSetting<int[]> HistoricalTableProposedPagings = new GenericSetting<int[]>("HistoricalTableProposedPagings", new[] {10, 50, 100, 200}, FromString.Int32Array) { Serializer = Ixvoto.Common.ToString.Int32Array };

        /// <summary>
        /// Default is a single comma. Flagged for backup.
        /// </summary>
        public static readonly GenericSetting<string> HistoricalCsvExportFieldSeparator = new GenericSetting<string>("HistoricalCsvExportFieldSeparator", ",", FromString.String) { ToBackup = true };

        /// <summary>
        /// The maximum and minimum synchronous registration periods share a 1 second to 1 day
        /// range, with defaults of 2 hours and 1 minute.
        /// </summary>
        public static readonly GenericSetting<TimeSpan> MaximumSynchronousRegistrationPeriod = new GenericSetting<TimeSpan>("MaximumSynchronousRegistrationPeriod", TimeSpan.FromHours(2), FromString.TimeSpan) { Minimum = TimeSpan.FromSeconds(1), Maximum = TimeSpan.FromDays(1) };

        /// <summary>
        /// Default 1 minute sits below the 2 hour default of MaximumSynchronousRegistrationPeriod.
        /// </summary>
        public static readonly GenericSetting<TimeSpan> MinimumSynchronousRegistrationPeriod = new GenericSetting<TimeSpan>("MinimumSynchronousRegistrationPeriod", TimeSpan.FromMinutes(1), FromString.TimeSpan) { Minimum = TimeSpan.FromSeconds(1), Maximum = TimeSpan.FromDays(1) };

        /// <summary>
        /// Boolean with default false, flagged for backup.
        /// </summary>
        public static readonly GenericSetting<bool> ShowAlarmResourcesInHistoricalData = new GenericSetting<bool>("ShowAlarmResourcesInHistoricalData", false, FromString.Boolean) { ToBackup = true };

        /// <summary>
        /// Lower bound 15 minutes and no upper bound, with a default of 1 hour.
        /// </summary>
        public static readonly GenericSetting<TimeSpan> HistoricalEnergySavingPeriod = new GenericSetting<TimeSpan>("HistoricalEnergySavingPeriod", TimeSpan.FromHours(1), FromString.TimeSpan) { ToBackup = true, Minimum = TimeSpan.FromMinutes(15)};

        /// <summary>
        /// Boolean with default false, flagged for backup.
        /// </summary>
        public static readonly GenericSetting<bool> HistoricalStopOnError = new GenericSetting<bool>("HistoricalStopOnError", false, FromString.Boolean) { ToBackup = true };

        /// <summary>
        /// Range zero to 12 hours with a default of 30 minutes.
        /// </summary>
        public static readonly GenericSetting<TimeSpan> HistoricalHaccpDefrostLatency = new GenericSetting<TimeSpan>("HistoricalHaccpDefrostLatency", TimeSpan.FromMinutes(30), FromString.TimeSpan) { ToBackup = true, Minimum = TimeSpan.Zero, Maximum = TimeSpan.FromHours(12) };

        /// <summary>
        /// The default is written as Ixvoto.Constants.DataTransferInitiative.Push because inside
        /// this class the simple name DataTransferInitiative binds to this field, not to the enum
        /// type.
        /// </summary>
        public static readonly GenericSetting<DataTransferInitiative> DataTransferInitiative = new GenericSetting<DataTransferInitiative>("DataTransferInitiative", Ixvoto.Constants.DataTransferInitiative.Push, FromString.Enumeration<DataTransferInitiative>()) { ToBackup = true };
        /// <summary>
        /// Range 1 to 3 with default 3, so the default already sits on the upper bound.
        /// </summary>
        public static readonly GenericSetting<int> DataTransferPushNumberOfAttempts = new GenericSetting<int>("DataTransferPushNumberOfAttempts", 3, FromString.Int32) { ToBackup = true, Minimum = 1, Maximum = 3 };
        /// <summary>
        /// Range zero to 5 minutes with a default of 30 seconds.
        /// </summary>
        public static readonly GenericSetting<TimeSpan> DataTransferPushAttemptsDelay = new GenericSetting<TimeSpan>("DataTransferPushAttemptsDelay", TimeSpan.FromSeconds(30), FromString.TimeSpan) { ToBackup = true, Minimum = TimeSpan.Zero, Maximum = TimeSpan.FromMinutes(5) };
        /// <summary>
        /// Range 15 to 60 minutes, and the 15 minute default equals the lower bound.
        /// </summary>
        public static readonly GenericSetting<TimeSpan> DataTransferPushConnectionTimeout = new GenericSetting<TimeSpan>("DataTransferPushConnectionTimeout", TimeSpan.FromMinutes(15), FromString.TimeSpan) { ToBackup = true, Minimum = TimeSpan.FromMinutes(15), Maximum = TimeSpan.FromMinutes(60) };
        /// <summary>
        /// Same 15 to 60 minute range as the connection timeout, with the default again on the
        /// lower bound.
        /// </summary>
        public static readonly GenericSetting<TimeSpan> DataTransferPushRetryPeriod = new GenericSetting<TimeSpan>("DataTransferPushRetryPeriod", TimeSpan.FromMinutes(15), FromString.TimeSpan) { ToBackup = true, Minimum = TimeSpan.FromMinutes(15), Maximum = TimeSpan.FromMinutes(60) };
        /// <summary>
        /// Default empty string, with no validator attached.
        /// </summary>
        public static readonly GenericSetting<string> DataTransferPushServer = new GenericSetting<string>("DataTransferPushServer", string.Empty, FromString.String) { ToBackup = true };
        /// <summary>
        /// Range 1 to 65535, the span of nonzero TCP/UDP port numbers, with a default of 8080.
        /// </summary>
        public static readonly GenericSetting<int> DataTransferPushServerPort = new GenericSetting<int>("DataTransferPushServerPort", 8080, FromString.Int32) { ToBackup = true, Minimum = 1, Maximum = 65535 };
        /// <summary>
        /// Backup counterpart of DataTransferPushServer, with the same empty default.
        /// </summary>
        public static readonly GenericSetting<string> DataTransferPushBackupServer = new GenericSetting<string>("DataTransferPushBackupServer", string.Empty, FromString.String) { ToBackup = true };
        /// <summary>
        /// Same 1 to 65535 range and 8080 default as DataTransferPushServerPort.
        /// </summary>
        public static readonly GenericSetting<int> DataTransferPushBackupServerPort = new GenericSetting<int>("DataTransferPushBackupServerPort", 8080, FromString.Int32) { ToBackup = true, Minimum = 1, Maximum = 65535 };
        /// <summary>
        /// Besides the 1 to 65535 range, DataTransferPortClashValidator returns a translated
        /// message when the value equals WebServerPort's current value. WebServerPort carries the
        /// mirror validator, so each port is checked against the other.
        /// </summary>
        public static readonly GenericSetting<int> DataTransferPullModeServerPort = new GenericSetting<int>("DataTransferPullModeServerPort", 8080, FromString.Int32) { ToBackup = true, IsPublic = true, Minimum = 1, Maximum = 65535, Validators = new List<GenericSettingValidator<int>> {DataTransferPortClashValidator}, TranslationEntry = DictionaryConstants.DATA_TRANSFER_PORT, NeedsReboot = true };
        /// <summary>
        /// Default DateTime.MinValue, parsed by FromString.DateTime, with no bounds.
        /// </summary>
        public static readonly GenericSetting<DateTime> DataTransferPushModeLastSending = new GenericSetting<DateTime>("DataTransferPushModeLastSending", DateTime.MinValue, FromString.DateTime);

        /// <summary>
        /// Lower bound 1 with a default of 100.
        /// </summary>
        public static readonly GenericSetting<int> DataTransferRecordsPerChunk = new GenericSetting<int>("DataTransferRecordsPerChunk", 100, FromString.Int32) { Minimum = 1 };

        /// <summary>
        /// Range 100 to 5120 (5 * 1024) with a default of 1024.
        /// </summary>
        public static readonly GenericSetting<int> DataTransferMaximumChunkSize = new GenericSetting<int>("DataTransferMaximumChunkSize", 1024, FromString.Int32) { Minimum = 100, Maximum = 5120 };

        /// <summary>
        /// Range 1 to 1000 with a default of 100.
        /// </summary>
        public static readonly GenericSetting<int> DataTransferServerSleepTimeout = new GenericSetting<int>("DataTransferServerSleepTimeout", 100, FromString.Int32) { Minimum = 1, Maximum = 1000 };

        /// <summary>
        /// Boolean with default false, flagged for backup.
        /// </summary>
        public static readonly GenericSetting<bool> AllowUnAuthenticatedRealTime = new GenericSetting<bool>("AllowUnAuthenticatedRealTime", false, FromString.Boolean) { ToBackup = true};

        /// <summary>
        /// The field name differs from its key. Stored rows and the forced-settings file must use
        /// RealTimeSamplingCap, because lookups go by key and not by field name.
        /// </summary>
        public static readonly GenericSetting<int> MinimumIntervalBetweenRemoteRealTimeRequests = new GenericSetting<int>("RealTimeSamplingCap", 1, FromString.Int32) { Minimum = 1 };

        /// <summary>
        /// Lower bound zero with a default of 1 minute.
        /// </summary>
        public static readonly GenericSetting<TimeSpan> DataTransferHistoricalRequestsMinimumInterval = new GenericSetting<TimeSpan>("DataTransferHistoricalRequestsMinimumInterval", TimeSpan.FromMinutes(1), FromString.TimeSpan) { Minimum = TimeSpan.Zero };

        /// <summary>
        /// The field is declared as GenericSetting&lt;ArchiveControl&gt; but holds a
        /// ChangelingGenericSetting, and FindKeyFields and InvokeFromStringMethods search for
        /// labelled members on the declared field type. Ixvoto.BusinessObjects.ArchiveControl is
        /// written out in full because inside this class the bare name binds to this field.
        /// </summary>
        public static readonly GenericSetting<ArchiveControl> ArchiveControl = new ChangelingGenericSetting<ArchiveControl>("ArchiveControl", Ixvoto.BusinessObjects.ArchiveControl.Default, Ixvoto.BusinessObjects.ArchiveControl.Deserialize) { ToBackup = true, Serializer = Ixvoto.BusinessObjects.ArchiveControl.Serialize };

        /// <summary>
        /// Default DateTime.MinValue with no bounds.
        /// </summary>
        public static readonly GenericSetting<DateTime> ArchiveLatestRenewal = new GenericSetting<DateTime>("ArchiveLatestRenewal", DateTime.MinValue, FromString.DateTime);
        /// <summary>
        /// Decimal with lower bound 0.0 and default 0.1.
        /// </summary>
        public static readonly GenericSetting<decimal> ArchiveProjectionAlarmInstanceWeight = new GenericSetting<decimal>("ArchiveProjectionAlarmInstanceWeight", 0.1m, FromString.Decimal) { Minimum = 0.0m };
        /// <summary>
        /// Lower bound 0 with a default of 500.
        /// </summary>
        public static readonly GenericSetting<int> ArchiveProjectionSamplingCountThreshold = new GenericSetting<int>("ArchiveProjectionSamplingCountThreshold", 500, FromString.Int32) { Minimum = 0 };
        /// <summary>
        /// Lower bound zero with a default of 2 days.
        /// </summary>
        public static readonly GenericSetting<TimeSpan> ArchiveProjectionSamplingTimeSpanThreshold = new GenericSetting<TimeSpan>("ArchiveProjectionSamplingTimeSpanThreshold", TimeSpan.FromDays(2), FromString.TimeSpan) { Minimum = TimeSpan.Zero };

        /// <summary>
        /// Uses the same Deserialize and Serialize pair as ArchiveSettingsNextReboot. Of the two,
        /// only the NextReboot copy is flagged ToBackup.
        /// </summary>
        public static readonly GenericSetting<ArchiveSettings> ArchiveSettings = new ChangelingGenericSetting<ArchiveSettings>("ArchiveSettings", Ixvoto.BusinessObjects.ArchiveSettings.Default, Ixvoto.BusinessObjects.ArchiveSettings.Deserialize) { Serializer = Ixvoto.BusinessObjects.ArchiveSettings.Serialize };
        /// <summary>
        /// The same default and parser as ArchiveSettings, stored under its own key.
        /// </summary>
        public static readonly GenericSetting<ArchiveSettings> ArchiveSettingsNextReboot = new ChangelingGenericSetting<ArchiveSettings>("ArchiveSettingsNextReboot", Ixvoto.BusinessObjects.ArchiveSettings.Default, Ixvoto.BusinessObjects.ArchiveSettings.Deserialize) { ToBackup = true, Serializer = Ixvoto.BusinessObjects.ArchiveSettings.Serialize };

        /// <summary>
        /// Default is a connection-string fragment of the form name=value followed by a semicolon.
        /// </summary>
        public static readonly GenericSetting<string> DatabaseAdditionalConnectionOptions = new GenericSetting<string>("DatabaseAdditionalConnectionOptions", @"Connection Timeout=30;", FromString.String) { ToBackup = true };

        /// <summary>
        /// Lower bound 30 seconds and no upper bound, with a default of 5 minutes.
        /// </summary>
        public static readonly GenericSetting<TimeSpan> DatabaseLongCommandTimeout = new GenericSetting<TimeSpan>("DatabaseLongCommandTimeout", TimeSpan.FromMinutes(5), FromString.TimeSpan) { Minimum = TimeSpan.FromSeconds(30) };

        /// <summary>
        /// Boolean with default true and no flags.
        /// </summary>
        public static readonly GenericSetting<bool> DatabaseCheckDb = new GenericSetting<bool>("DatabaseCheckDb", true, FromString.Boolean);

        /// <summary>
        /// Default is a single dot, which SQL Server client libraries read as the local machine.
        /// </summary>
        public static readonly GenericSetting<string> DatabaseServerName = new GenericSetting<string>("DatabaseServerName", @".", FromString.String);

        /// <summary>
        /// Default empty string with no validator.
        /// </summary>
        public static readonly GenericSetting<string> DatabaseInstanceName = new GenericSetting<string>("DatabaseInstanceName", string.Empty, FromString.String);

        /// <summary>
        /// Plain text with a literal default and no validator.
        /// </summary>
        public static readonly GenericSetting<string> DatabaseName = new GenericSetting<string>("DatabaseName", @"Renvora", FromString.String);

        /// <summary>
        /// Plain text with a literal default and no validator.
        /// </summary>
        public static readonly GenericSetting<string> DatabaseServiceName = new GenericSetting<string>("DatabaseServiceName", "Sql Server (MSSQLSERVER)", FromString.String);

        /// <summary>
        /// Lower bound zero and no upper bound, with a default of 365 days.
        /// </summary>
        public static readonly GenericSetting<TimeSpan> DatabaseAsynchronousRemovalSafePeriod = new GenericSetting<TimeSpan>("DatabaseAsynchronousRemovalSafePeriod", TimeSpan.FromDays(365), FromString.TimeSpan) { Minimum = TimeSpan.Zero};

        /// <summary>
        /// A set of ResourceId values with an empty default. ResourceId.DeserializeSet and
        /// ResourceId.SerializeSet form the parser and serializer pair and must agree on the text
        /// form.
        /// </summary>
        public static readonly GenericSetting<Set<ResourceId>> DatabaseAsynchronousRemovalSafeIds = new GenericSetting<Set<ResourceId>>("DatabaseAsynchronousRemovalSafeIds", Set<ResourceId>.Empty, ResourceId.DeserializeSet) { Serializer = ResourceId.SerializeSet };

        /// <summary>
        /// Boolean with default true and no flags.
        /// </summary>
        public static readonly GenericSetting<bool> AutoSetSystemDateAtStartup = new GenericSetting<bool>("AutoSetSystemDateAtStartup", true, FromString.Boolean);

        /// <summary>
        /// Lower bound 1 second and no upper bound, with a default of 1 minute.
        /// </summary>
        public static readonly GenericSetting<TimeSpan> AutoSetSystemDateDelay = new GenericSetting<TimeSpan>("AutoSetSystemDateDelay", TimeSpan.FromMinutes(1), FromString.TimeSpan) { Minimum = TimeSpan.FromSeconds(1) };

        /// <summary>
        /// Lower bound 2 minutes and no upper bound, with a default of 1 hour.
        /// </summary>
        public static readonly GenericSetting<TimeSpan> ConnectionClosingPeriod = new GenericSetting<TimeSpan>("ConnectionClosingPeriod", TimeSpan.FromHours(1), FromString.TimeSpan) { Minimum = TimeSpan.FromMinutes(2) };

        /// <summary>
        /// True if SqlFactory open connection at its creation and leave it open until C.R. termination.
        /// </summary>
        public static readonly GenericSetting<bool> ConnectionKeepOpen = new GenericSetting<bool>("ConnectionKeepOpen", true, FromString.Boolean);

        /// <summary>
        /// <para>Current controller persistence size.</para>
        /// </summary>
        public static readonly GenericSetting<PersistenceSizeLevel> CurrentPersistenceSizeLevel = new GenericSetting<PersistenceSizeLevel>("CurrentPersistenceSizeLevel", default(PersistenceSizeLevel), FromString.Enumeration<PersistenceSizeLevel>());

        /// <summary>
        /// Lower bound 1 with a default of 5.
        /// </summary>
        public static readonly GenericSetting<int> DatabaseMaintenanceMaximumConsecutiveShrinks = new GenericSetting<int>("DatabaseMaintenanceMaximumConsecutiveShrinks", 5, FromString.Int32) { Minimum = 1 };

        /// <summary>
        /// No bounds are set, and the default is 7 days.
        /// </summary>
        public static readonly GenericSetting<TimeSpan> DatabaseMaintenanceRecyclePeriod = new GenericSetting<TimeSpan>("DatabaseMaintenanceRecyclePeriod", TimeSpan.FromDays(7), FromString.TimeSpan);

        /// <summary>
        /// Same bounds as SchedulerDataExportStartTime: zero up to Time.LastMillisecond.AsTimeSpan,
        /// with the zero default on the lower bound.
        /// </summary>
        public static readonly GenericSetting<TimeSpan> DatabaseMaintenanceTime = new GenericSetting<TimeSpan>("DatabaseMaintenanceTime", TimeSpan.Zero, FromString.TimeSpan) { ToBackup = true, Minimum = TimeSpan.Zero, Maximum = Time.LastMillisecond.AsTimeSpan };

        /// <summary>
        /// Minimum is the same STARTING_DATABASE_VERSION constant used as the default, so the
        /// default sits exactly on the lower bound. Stored text is parsed by FromString.Version.
        /// </summary>
        public static readonly GenericSetting<Version> DatabaseVersion = new GenericSetting<Version>("DatabaseVersion", PersistenceConstants.STARTING_DATABASE_VERSION, FromString.Version) { Minimum = PersistenceConstants.STARTING_DATABASE_VERSION };

        /// <summary>
        /// Boolean with default true and no flags.
        /// </summary>
        public static readonly GenericSetting<bool> UseTransactions = new GenericSetting<bool>("UseTransactions", true, FromString.Boolean);

        /// <summary>
        /// Range zero to 24 hours with a zero default, flagged for backup.
        /// </summary>
        public static readonly GenericSetting<TimeSpan> FlashReportFallbackWindow = new GenericSetting<TimeSpan>("FlashReportFallbackWindow", TimeSpan.Zero, FromString.TimeSpan) {ToBackup = true, Minimum = TimeSpan.Zero, Maximum = TimeSpan.FromHours(24)};

        /// <summary>
        /// A verbatim string, so the backslashes in the path stay literal.
        /// </summary>
        public static readonly GenericSetting<string> PrintingProgramPath = new GenericSetting<string>("PrintingProgramPath", @"C:\Program Files\SumatraPDF\SumatraPDF.exe", FromString.String);

        /// <summary>
        /// The default contains a {0} composite-format placeholder, which stays as written in the
        /// stored value.
        /// </summary>
        public static readonly GenericSetting<string> PrintingProgramArguments = new GenericSetting<string>("PrintingProgramArguments", "-print-to-default {0}", FromString.String);

        /// <summary>
        /// Range 1 to 60 with a default of 11.
        /// </summary>
        public static readonly GenericSetting<int> WatchdogTimeout = new GenericSetting<int>("WatchdogTimeout", 11, FromString.Int32) { Minimum = 1, Maximum = 60 };

        ///<summary>
        /// A comma-separated parameter list for BaudRate, Parity, DataBits and StopBits
        /// Serial port settings: 
        /// ;PORT: Secondary serial port baud rate settings
        /// ;PORT: STOP BITS = None=0, One=1, Two=2, OnePointFive=3 
        /// ;PORT: PARITY    = None=0, Parity odd=1, Parity even=2, Parity mark=3, Parity space=4 
        /// ;PORT: DATABITS  = 5
        /// </summary>
        public static readonly GenericSetting<int> SmiSecondaryPortBaudRate = new GenericSetting<int>("SmiSecondaryPortBaudRate", 9600, FromString.Int32) { Minimum = 9600, Maximum = 19200 };
        /// <summary>
        /// Parity, data bits and stop bits have no bounds, and their defaults are 2, 8 and 1.
        /// </summary>
        public static readonly GenericSetting<int> SmiSecondaryPortParity = new GenericSetting<int>("SmiSecondaryPortParity", 2, FromString.Int32);
        /// <summary>
        /// No bounds, with a default of 8.
        /// </summary>
        public static readonly GenericSetting<int> SmiSecondaryPortDataBits = new GenericSetting<int>("SmiSecondaryPortDataBits", 8, FromString.Int32);
        /// <summary>
        /// No bounds, with a default of 1.
        /// </summary>
        public static readonly GenericSetting<int> SmiSecondaryPortStopBits = new GenericSetting<int>("SmiSecondaryPortStopBits", 1, FromString.Int32);
        /// <summary>
        /// Range 50 to 12800 with a default of 300.
        /// </summary>
        public static readonly GenericSetting<int> SmiSecondaryPortTimeout = new GenericSetting<int>("SmiSecondaryPortTimeout", 300, FromString.Int32) { Minimum = 50, Maximum = 12800 };

        /// <summary>
        /// Range zero to 10 minutes with a default of 500 ms.
        /// </summary>
        public static readonly GenericSetting<TimeSpan> WebParameterWriteReadSleepTime = new GenericSetting<TimeSpan>("WebParameterWriteReadSleepTime", TimeSpan.FromMilliseconds(500), FromString.TimeSpan) { Minimum = TimeSpan.Zero, Maximum = TimeSpan.FromMinutes(10) };

        /// <summary>
        /// Range 1 to 5 with a default of 2. It carries a TranslationEntry and NeedsReboot false
        /// but sets no IsPublic or ToBackup flag here.
        /// </summary>
        public static readonly GenericSetting<int> LiteGridNumberOfColumns = new GenericSetting<int>("LiteGridNumberOfColumns", 2, FromString.Int32) { Minimum = 1, Maximum = 5, TranslationEntry = DictionaryConstants.NUMBER_OF_COLUMNS_FOR_LITEGRID, NeedsReboot = false };

        /// <summary>
        /// Lower bound 15 seconds and no upper bound, with a default of 2 minutes.
        /// </summary>
        public static readonly GenericSetting<TimeSpan> WebRealTimeTableRefresh = new GenericSetting<TimeSpan>("WebRealTimeTableRefresh", TimeSpan.FromMinutes(2), FromString.TimeSpan) { Minimum = TimeSpan.FromSeconds(15) };

        /// <summary>
        /// Boolean with default false, flagged for backup.
        /// </summary>
        public static readonly GenericSetting<bool> WebToolbarEnableTooltipDisableText = new GenericSetting<bool>("WebToolbarEnableTooltipDisableText", false, FromString.Boolean) { ToBackup = true };

        /// <summary>
        /// Range 0 to 30000 with a default of 1000.
        /// </summary>
        public static readonly GenericSetting<int> WebServerFileUploadSleepTimeout = new GenericSetting<int>("WebServerFileUploadSleepTimeout", 1000, FromString.Int32) { Minimum = 0, Maximum = 30000 };

        /// <summary>
        /// Mirror of DataTransferPullModeServerPort: WebServerPortClashValidator returns a
        /// translated message when the value equals that setting's current value. Range 1 to 65535
        /// with a default of 80.
        /// </summary>
        public static readonly GenericSetting<int> WebServerPort = new GenericSetting<int>("WebServerPort", 80, FromString.Int32) { ToBackup = true, IsPublic = true, Minimum = 1, Maximum = 65535, Validators = new List<GenericSettingValidator<int>> {WebServerPortClashValidator}, TranslationEntry = DictionaryConstants.WEB_SERVER_PORT, NeedsReboot = true};

        /// <summary>
        /// No bounds, with a zero default.
        /// </summary>
        public static readonly GenericSetting<TimeSpan> WebServerRestartPeriod = new GenericSetting<TimeSpan>("WebServerRestartPeriod", TimeSpan.Zero, FromString.TimeSpan);

        /// <summary>
        /// Range 0 to 1000 with a default of 1.
        /// </summary>
        public static readonly GenericSetting<int> WebServerSleepTimeout = new GenericSetting<int>("WebServerSleepTimeout", 1, FromString.Int32) { Minimum = 0, Maximum = 1000 };
        /// <summary>
        /// Boolean with default false and no flags.
        /// </summary>
        public static readonly GenericSetting<bool> WebServerSynchronousResponse = new GenericSetting<bool>("WebServerSynchronousResponse", false, FromString.Boolean);
        /// <summary>
        /// Range 1024 to 100 * 1024 * 1024, which is 104857600, with a default of 1024 * 1024,
        /// which is 1048576.
        /// </summary>
        public static readonly GenericSetting<int> WebServerResponseChunkSize = new GenericSetting<int>("WebServerResponseChunkSize", 1024 * 1024, FromString.Int32) { Minimum = 1024, Maximum = 100 * 1024 * 1024 };

        /// <summary>
        /// true if singleton connection factory has to register itself sending requests to the two queues (list and single) by default.
        /// </summary>
        public static readonly GenericSetting<bool> UseQueueInConnectionFactory = new GenericSetting<bool>("UseQueueInConnectionFactory", false, FromString.Boolean) { ToBackup = true };

        /// <summary>
        /// Checked by SimplifiedRoutingList.Validate, which fits the same
        /// GenericSettingValidator&lt;string&gt; shape as the local validators. The default is a
        /// medium prefix followed by a number.
        /// </summary>
        public static readonly GenericSetting<string> EmergencyAlarmRecipient = new GenericSetting<string>
            ("EmergencyAlarmRecipient", "sms: +390000000", FromString.String) { ToBackup = true, IsPublic = true, Validators = new List<GenericSettingValidator<string>> {SimplifiedRoutingList.Validate}, TranslationEntry = DictionaryConstants.EMERGENCY_ALARM_RECIPIENT, NeedsReboot = false };

        /// <summary>
        /// Plain text with a literal default and no validator.
        /// </summary>
        public static readonly GenericSetting<string> DefaultEmailAddress = new GenericSetting<string>("DefaultEmailAddress", "change@email.address", FromString.String);
        /// <summary>
        /// Plain text with a literal default and no validator.
        /// </summary>
        public static readonly GenericSetting<string> DefaultPhoneNumber = new GenericSetting<string>("DefaultPhoneNumber", "+390000000", FromString.String);

        /// <summary>
        /// Lower bound zero and no upper bound, with a default of 15 seconds.
        /// </summary>
        public static readonly GenericSetting<TimeSpan> RouterEstimatedTimeout = new GenericSetting<TimeSpan>("RouterEstimatedTimeout", TimeSpan.FromSeconds(15), FromString.TimeSpan) { Minimum = TimeSpan.Zero };

        /// <summary>
        /// Total PPP connection time for email sending, i.e., LCP + authentication + IPCP + send + disconnect + padding.
        /// </summary>
        public static readonly GenericSetting<TimeSpan> RouterGeneralSendTimeout = new GenericSetting<TimeSpan>("RouterGeneralSendTimeout", TimeSpan.FromSeconds(60), FromString.TimeSpan) { ToBackup = true, Minimum = TimeSpan.FromSeconds(15) };

        /// <summary>
        /// It represents the time the relay gets energized while performing relay alarm check action from admin site.
        /// </summary>
        public static readonly GenericSetting<TimeSpan> SwitchRelayActionTestDuration = new GenericSetting<TimeSpan>("SwitchRelayActionTestDuration", TimeSpan.FromSeconds(2), FromString.TimeSpan) { Minimum = TimeSpan.FromSeconds(0), Maximum = TimeSpan.FromSeconds(60) };

        /// <summary>
        /// All four queue merge timeouts share the zero to 60 minute range. SMS and email default
        /// to 1 minute, and the default and twin timeouts to zero.
        /// </summary>
        public static readonly GenericSetting<TimeSpan> QueueMergeTimeoutSms = new GenericSetting<TimeSpan>("QueueMergeTimeoutSms", TimeSpan.FromMinutes(1), FromString.TimeSpan) { Minimum = TimeSpan.Zero, Maximum = TimeSpan.FromMinutes(60) };

        /// <summary>
        /// Default zero, on the lower bound.
        /// </summary>
        public static readonly GenericSetting<TimeSpan> QueueMergeTimeoutDefault = new GenericSetting<TimeSpan>("QueueMergeTimeoutDefault", TimeSpan.Zero, FromString.TimeSpan) { Minimum = TimeSpan.Zero, Maximum = TimeSpan.FromMinutes(60) };

        /// <summary>
        /// Default 1 minute, the same as the SMS timeout.
        /// </summary>
        public static readonly GenericSetting<TimeSpan> QueueMergeTimeoutEmail = new GenericSetting<TimeSpan>("QueueMergeTimeoutEmail", TimeSpan.FromMinutes(1), FromString.TimeSpan) { Minimum = TimeSpan.Zero, Maximum = TimeSpan.FromMinutes(60) };

        /// <summary>
        /// Default zero, on the lower bound.
        /// </summary>
        public static readonly GenericSetting<TimeSpan> QueueMergeTimeoutTwin = new GenericSetting<TimeSpan>("QueueMergeTimeoutTwin", TimeSpan.Zero, FromString.TimeSpan) { Minimum = TimeSpan.Zero, Maximum = TimeSpan.FromMinutes(60) };

        /// <summary>
        /// The Twin settings share the tag "Twin", the ToBackup and IsPublic flags and NeedsReboot
        /// true. Tags = {"Twin"} adds to the existing Tags collection instead of replacing it, so
        /// Tags must already be non-null when the initializer runs.
        /// </summary>
        public static readonly GenericSetting<TimeSpan> TwinAlarmActionDuration = new GenericSetting<TimeSpan>("TwinAlarmActionDuration", TimeSpan.FromHours(1), FromString.TimeSpan) { ToBackup = true, IsPublic = true, Tags = {"Twin"}, Minimum = TimeSpan.FromSeconds(0), Maximum = TimeSpan.FromDays(30), TranslationEntry = DictionaryConstants.TWIN_ALARM_RETRY_DURATION, NeedsReboot = true};

        /// <summary>
        /// Range zero to 30 days with a default of 1 minute.
        /// </summary>
        public static readonly GenericSetting<TimeSpan> TwinAlarmRetryTimeout = new GenericSetting<TimeSpan>("TwinAlarmRetryTimeout", TimeSpan.FromMinutes(1), FromString.TimeSpan) { ToBackup = true, IsPublic = true, Tags = {"Twin"}, Minimum = TimeSpan.FromSeconds(0), Maximum = TimeSpan.FromDays(30), TranslationEntry = DictionaryConstants.TWIN_ALARM_RETRY_TIMEOUT, NeedsReboot = true};

        /// <summary>
        /// Range zero to 30 days with a default of 1 hour.
        /// </summary>
        public static readonly GenericSetting<TimeSpan> TwinLifeTestActionDuration = new GenericSetting<TimeSpan>("TwinLifeTestActionDuration", TimeSpan.FromHours(1), FromString.TimeSpan) { ToBackup = true, IsPublic = true, Tags = {"Twin"}, Minimum = TimeSpan.FromSeconds(0), Maximum = TimeSpan.FromDays(30), TranslationEntry = DictionaryConstants.TWIN_LIFE_TEST_ACTION_DURATION, NeedsReboot = true};

        /// <summary>
        /// Unlike the other Twin settings, no Maximum is set, only a zero lower bound.
        /// </summary>
        public static readonly GenericSetting<TimeSpan> TwinLifeTestDelay = new GenericSetting<TimeSpan>("TwinLifeTestDelay", TimeSpan.FromMinutes(15), FromString.TimeSpan) { ToBackup = true, IsPublic = true, Tags = {"Twin"}, Minimum = TimeSpan.FromSeconds(0), TranslationEntry = DictionaryConstants.TWIN_LIFE_TEST_DELAY, NeedsReboot = true};

        /// <summary>
        /// Range zero to 30 days with a default of 1 hour.
        /// </summary>
        public static readonly GenericSetting<TimeSpan> TwinLifeTestInterval = new GenericSetting<TimeSpan>("TwinLifeTestInterval", TimeSpan.FromHours(1), FromString.TimeSpan) { ToBackup = true, IsPublic = true, Tags = {"Twin"}, Minimum = TimeSpan.FromSeconds(0), Maximum = TimeSpan.FromDays(30), TranslationEntry = DictionaryConstants.TWIN_LIFE_TEST_PERIOD, NeedsReboot = true};

        /// <summary>
        /// Range zero to 30 days with a default of 1 minute.
        /// </summary>
        public static readonly GenericSetting<TimeSpan> TwinLifeTestRetryTimeout = new GenericSetting<TimeSpan>("TwinLifeTestRetryTimeout", TimeSpan.FromMinutes(1), FromString.TimeSpan) { ToBackup = true, IsPublic = true, Tags = {"Twin"}, Minimum = TimeSpan.FromSeconds(0), Maximum = TimeSpan.FromDays(30), TranslationEntry = DictionaryConstants.TWIN_LIFE_TEST_RETRY_TIMEOUT, NeedsReboot = true};

        /// <summary>
        /// The key is TwinNumberOfEthernetOnlyAttempts, not the field name, so stored rows must use
        /// that text.
        /// </summary>
        public static readonly GenericSetting<int> TwinNumberOfIpAddressOnlyAttempts = new GenericSetting<int>("TwinNumberOfEthernetOnlyAttempts", 0, FromString.Int32) { Minimum = 0 };

        /// <summary>
        /// A RouterGenericSetting held in a field declared as GenericSetting&lt;bool&gt;.
        /// Reflection in FindKeyFields works on the declared type.
        /// </summary>
        public static readonly GenericSetting<bool> UseSystemMailWrapper = new RouterGenericSetting<bool>("UseSystemMailWrapper", true, FromString.Boolean) { ToBackup = true};

        /// <summary>
        /// Boolean RouterGenericSetting with default true, flagged for backup.
        /// </summary>
        public static readonly GenericSetting<bool> EnableSSLWithSystemMail = new RouterGenericSetting<bool>("EnableSSLWithSystemMail", true, FromString.Boolean) { ToBackup = true};

        /// <summary>
        /// Boolean RouterGenericSetting with default false, flagged for backup.
        /// </summary>
        public static readonly GenericSetting<bool> AcceptInvalidCertificateWhenSSLWithSystemMail = new RouterGenericSetting<bool>("AcceptInvalidCertificateWhenSSLWithSystemMail", false, FromString.Boolean) { ToBackup = true};

        /// <summary>
        /// The key is AccountAuthenticationRequired, which differs from the field name.
        /// </summary>
        public static readonly GenericSetting<bool> AccountAuthenticationIsRequired = new RouterGenericSetting<bool>("AccountAuthenticationRequired", true, FromString.Boolean) { ToBackup = true, IsPublic = true,  Tags = {"Email"}, TranslationEntry = DictionaryConstants.IS_EMAIL_ACCOUNT_AUTHENTICATION_REQUIRED};

        /// <summary>
        /// IsPublic is explicitly false, so the Public view leaves it out even though it has a
        /// TranslationEntry.
        /// </summary>
        public static readonly GenericSetting<bool> AllowStartTls = new RouterGenericSetting<bool>("AllowStartTls", false, FromString.Boolean) { IsPublic = false, TranslationEntry = DictionaryConstants.ALLOW_STARTTLS };
        /// <summary>
        /// Tagged "Email" like the other public email settings, with an empty default.
        /// </summary>
        public static readonly GenericSetting<string> EmailAccountName = new RouterGenericSetting<string>("EmailAccountName", string.Empty, FromString.String) { ToBackup = true, IsPublic = true, Tags = {"Email"}, TranslationEntry = DictionaryConstants.EMAIL_ACCOUNT_NAME};
        /// <summary>
        /// PasswordSerializer.Deserialize is the parser and PasswordSerializer.Serialize the
        /// Serializer. The two come from the same type and must stay paired, as in the other
        /// password settings.
        /// </summary>
        public static readonly GenericSetting<string> EmailAccountPassword = new RouterGenericSetting<string>("EmailAccountPassword", string.Empty, PasswordSerializer.Deserialize) { ToBackup = true, IsPublic = true, Tags = { "Email" }, TranslationEntry = DictionaryConstants.EMAIL_ACCOUNT_PASSWORD, Serializer = PasswordSerializer.Serialize};
        /// <summary>
        /// ServerAddressValidator is attached here. EmailClientId and SocksServerAddress use the
        /// same validator.
        /// </summary>
        public static readonly GenericSetting<string> EmailServerAddress = new RouterGenericSetting<string>("EmailServerAddress", string.Empty, FromString.String) { ToBackup = true, IsPublic = true, Tags = {"Email"}, Validators = new List<GenericSettingValidator<string>> {ServerAddressValidator}, TranslationEntry = DictionaryConstants.EMAIL_SERVER_ADDRESS};
        /// <summary>
        /// Range 1 to 65535 with a default of 25.
        /// </summary>
        public static readonly GenericSetting<int> EmailServerPort = new RouterGenericSetting<int>("EmailServerPort", 25, FromString.Int32) { ToBackup = true, IsPublic = true, Tags = {"Email"}, Minimum = 1, Maximum = 65535, TranslationEntry = DictionaryConstants.EMAIL_SERVER_PORT};
        /// <summary>
        /// Range 1 to 30000 with a default of 10000.
        /// </summary>
        public static readonly GenericSetting<int> EmailServerTimeout = new RouterGenericSetting<int>("EmailServerTimeout", 10000, FromString.Int32) { ToBackup = true, Minimum = 1, Maximum = 30000 };
        /// <summary>
        /// Tagged "Email", with a literal default.
        /// </summary>
        public static readonly GenericSetting<string> EmailSenderName = new RouterGenericSetting<string>("EmailSenderName", "change@email.address", FromString.String) { ToBackup = true, IsPublic = true, Tags = {"Email"}, TranslationEntry = DictionaryConstants.EMAIL_SENDER_ADDRESS};
        /// <summary>
        /// Checked by ServerAddressValidator, with a literal host-style default.
        /// </summary>
        public static readonly GenericSetting<string> EmailClientId = new RouterGenericSetting<string>("EmailClientId", "localhost.localdomain", FromString.String) { ToBackup = true, IsPublic = true, Tags = {"Email"}, Validators = new List<GenericSettingValidator<string>> {ServerAddressValidator}, TranslationEntry = DictionaryConstants.EMAIL_CLIENT_ID};
        /// <summary>
        /// AllowedValues lists four media and leaves out None. EMailSecondaryMedium allows None
        /// plus the same four.
        /// </summary>
        public static readonly GenericSetting<MediumCompatibility> EMailPrimaryMedium = new RouterGenericSetting<MediumCompatibility>("EMailPrimaryMedium", MediumCompatibility.NativeEthernet, FromString.Enumeration<MediumCompatibility>()) { ToBackup = true, IsPublic = true, Tags = {"Media"}, TranslationEntry = DictionaryConstants.EMAIL_PRIMARY_MEDIUM, AllowedValues = {MediumCompatibility.NativeEthernet, MediumCompatibility.DialUpGSM, MediumCompatibility.DialUpPSTN, MediumCompatibility.GPRS}};
        /// <summary>
        /// Allows None, so a secondary medium can be left unset, while the primary cannot.
        /// </summary>
        public static readonly GenericSetting<MediumCompatibility> EMailSecondaryMedium = new RouterGenericSetting<MediumCompatibility>("EMailSecondaryMedium", MediumCompatibility.DialUpGSM, FromString.Enumeration<MediumCompatibility>()) { ToBackup = true, IsPublic = true, Tags = { "Media" }, TranslationEntry = DictionaryConstants.EMAIL_SECONDARY_MEDIUM, AllowedValues = { MediumCompatibility.None, MediumCompatibility.NativeEthernet, MediumCompatibility.DialUpGSM, MediumCompatibility.DialUpPSTN, MediumCompatibility.GPRS } };

        /// <summary>
        /// Only the two phone media are allowed, and None is not among them.
        /// </summary>
        public static readonly GenericSetting<MediumCompatibility> PhonePrimaryMedium = new RouterGenericSetting<MediumCompatibility>("PhonePrimaryMedium", MediumCompatibility.PhoneGSM, FromString.Enumeration<MediumCompatibility>()) { ToBackup = true, IsPublic = true, Tags = {"Media"}, TranslationEntry = DictionaryConstants.PHONE_PRIMARY_MEDIUM, AllowedValues = {MediumCompatibility.PhoneGSM, MediumCompatibility.PhonePSTN}};
        /// <summary>
        /// Allows None plus the two phone media.
        /// </summary>
        public static readonly GenericSetting<MediumCompatibility> PhoneSecondaryMedium = new RouterGenericSetting<MediumCompatibility>("PhoneSecondaryMedium", MediumCompatibility.PhonePSTN, FromString.Enumeration<MediumCompatibility>()) { ToBackup = true, IsPublic = true, Tags = { "Media" }, TranslationEntry = DictionaryConstants.PHONE_SECONDARY_MEDIUM, AllowedValues = { MediumCompatibility.None, MediumCompatibility.PhoneGSM, MediumCompatibility.PhonePSTN } };

        /// <summary>
        /// The key is FieldStrengthLowThreshold, not the field name. Range 1 to 100 with a default
        /// of 40.
        /// </summary>
        public static readonly GenericSetting<int> FieldStrengthLowerThreshold = new GenericSetting<int>("FieldStrengthLowThreshold", 40, FromString.Int32) { ToBackup = true, IsPublic = true, TranslationEntry = DictionaryConstants.MODEM_SIGNAL_STRENGTH_LOWER_ALARM_THRESHOLD, Minimum = 1, Maximum = 100, NeedsReboot = false};

        /// <summary>
        /// Range zero to 1 hour with a default of 5 minutes.
        /// </summary>
        public static readonly GenericSetting<TimeSpan> FieldStrengthUpdatePeriod = new GenericSetting<TimeSpan>("FieldStrengthUpdatePeriod", TimeSpan.FromMinutes(5), FromString.TimeSpan) { Minimum = TimeSpan.Zero, Maximum = TimeSpan.FromHours(1) }; 

        /// <summary>
        /// Three alphabets are allowed. Its TranslationEntry is built from literal numbers rather
        /// than a DictionaryConstants entry.
        /// </summary>
        public static readonly GenericSetting<SmsAlphabet> SmsAlphabetInUse = new RouterGenericSetting<SmsAlphabet>("SmsAlphabetInUse", SmsAlphabet.GSM, FromString.Enumeration<SmsAlphabet>()) { ToBackup = true, IsPublic = true, Tags = {"SMS"}, TranslationEntry = new TranslationEntry(1, 942), NeedsReboot = false, AllowedValues = {SmsAlphabet.GSM, SmsAlphabet.GsmUCS2, SmsAlphabet.UCS2} };

        /// <summary>
        /// Boolean with default false. It is public, backed up and needs a reboot, like the other
        /// SOCKS settings.
        /// </summary>
        public static readonly GenericSetting<bool> EnableSocksAuthentication = new GenericSetting<bool>("EnableSocksAuthentication", false, FromString.Boolean) { ToBackup = true, IsPublic = true, TranslationEntry = DictionaryConstants.IS_SOCKS_AUTHENTICATION_ENABLED, NeedsReboot = true };
        /// <summary>
        /// AllowedValues lists four ESocksType members, and the default Socks5 is one of them.
        /// </summary>
        public static readonly GenericSetting<ESocksType> SocksVersion = new GenericSetting<ESocksType>("SocksVersion", ESocksType.Socks5, FromString.Enumeration<ESocksType>()) { ToBackup = true, IsPublic = true, TranslationEntry = DictionaryConstants.SOCKS_PROTOCOL_VERSION, NeedsReboot = true, AllowedValues = { ESocksType.Socks4, ESocksType.Socks4a, ESocksType.Socks5, ESocksType.HTTP } };
        /// <summary>
        /// Boolean with default true, flagged public and backed up, with NeedsReboot true.
        /// </summary>
        public static readonly GenericSetting<bool> IgnoreProxyForLocalAddresses = new GenericSetting<bool>("IgnoreProxyForLocalAddresses", true, FromString.Boolean) { ToBackup = true, IsPublic = true, TranslationEntry = DictionaryConstants.IGNORE_PROXY_FOR_LOCAL_ADDRESSES, NeedsReboot = true };
        /// <summary>
        /// The key is DomainResolutionPolicy, while the field adds a Setting suffix. Only ViaDNS
        /// and ViaProxy are allowed.
        /// </summary>
        public static readonly GenericSetting<DomainResolutionPolicy> DomainResolutionPolicySetting = new GenericSetting<DomainResolutionPolicy>("DomainResolutionPolicy", DomainResolutionPolicy.ViaDNS, FromString.Enumeration<DomainResolutionPolicy>()) { ToBackup = true, IsPublic = true, TranslationEntry = DictionaryConstants.DOMAIN_RESOLUTION_POLICY, NeedsReboot = true, AllowedValues = { DomainResolutionPolicy.ViaDNS, DomainResolutionPolicy.ViaProxy } };
        /// <summary>
        /// Checked by ServerAddressValidator, with an empty default.
        /// </summary>
        public static readonly GenericSetting<string> SocksServerAddress = new GenericSetting<string>("SocksServerAddress", string.Empty, FromString.String) { ToBackup = true, IsPublic = true, Validators = new List<GenericSettingValidator<string>> {ServerAddressValidator}, TranslationEntry = DictionaryConstants.SOCKS_SERVER_ADDRESS, NeedsReboot = true};
        /// <summary>
        /// Unlike the other port settings, no Minimum or Maximum is set. The default is 1080.
        /// </summary>
        public static readonly GenericSetting<int> SocksServerPort = new GenericSetting<int>("SocksServerPort", 1080, FromString.Int32) { ToBackup = true, IsPublic = true, TranslationEntry = DictionaryConstants.SOCKS_SERVER_PORT, NeedsReboot = true };
        /// <summary>
        /// Plain text with an empty default, flagged public and backed up.
        /// </summary>
        public static readonly GenericSetting<string> SocksServerUser = new GenericSetting<string>("SocksServerUser", string.Empty, FromString.String) { ToBackup = true, IsPublic = true, TranslationEntry = DictionaryConstants.SOCKS_SERVER_USER, NeedsReboot = true };
        /// <summary>
        /// Uses the same PasswordSerializer pair as the email and dial-up passwords.
        /// </summary>
        public static readonly GenericSetting<string> SocksServerPassword = new GenericSetting<string>("SocksServerPassword", string.Empty, PasswordSerializer.Deserialize) { ToBackup = true, IsPublic = true, TranslationEntry = DictionaryConstants.SOCKS_SERVER_PASSWORD, NeedsReboot = true, Serializer = PasswordSerializer.Serialize };

        /// <summary>
        /// The key is HttpProxyExpectedReply, not the field name. The escaped quotes make the
        /// default include the surrounding double-quote characters.
        /// </summary>
        public static readonly GenericSetting<string> HttpProxyConnectExpectedReply = new GenericSetting<string>("HttpProxyExpectedReply", "\"HTTP/1.0 200 Connection established\"", FromString.String);
        /// <summary>
        /// The C# escapes yield a string that holds double quotes around literal backslash-r and
        /// backslash-n text, not actual carriage-return and line-feed characters.
        /// </summary>
        public static readonly GenericSetting<string> HttpProxyConnectEndOfReply = new GenericSetting<string>("HttpProxyConnectEndOfReply", "\"\\r\\n\\r\\n\"", FromString.String);
        /// <summary>
        /// Default is a file name, kept as plain text.
        /// </summary>
        public static readonly GenericSetting<string> EmailTemplate = new GenericSetting<string>("EmailTemplate", "Email.frm", FromString.String);
        /// <summary>
        /// Default is a file name, kept as plain text.
        /// </summary>
        public static readonly GenericSetting<string> EmailLifeTestTemplate = new GenericSetting<string>("EmailLifeTestTemplate", "EmailLifeTest.frm", FromString.String);
        /// <summary>
        /// Boolean with default true and no flags.
        /// </summary>
        public static readonly GenericSetting<bool> EmailLifeTestVisible = new GenericSetting<bool>("EmailLifeTestVisible", true, FromString.Boolean);
        /// <summary>
        /// Public, with an empty default and no validator.
        /// </summary>
        public static readonly GenericSetting<string> EmailLifeTestRecipient = new GenericSetting<string>("EmailLifeTestRecipient", string.Empty, FromString.String) { IsPublic = true, TranslationEntry = DictionaryConstants.EMAIL_LIFE_TEST_RECIPIENT, NeedsReboot = false};
        /// <summary>
        /// Range 0 to 24 with a default of 6.
        /// </summary>
        public static readonly GenericSetting<int> EmailLifeTestInterval = new GenericSetting<int>("EmailLifeTestInterval", 6, FromString.Int32) { Minimum = 0, Maximum = 24, IsPublic = true, TranslationEntry = DictionaryConstants.EMAIL_LIFE_TEST_INTERVAL, NeedsReboot = true};
        /// <summary>
        /// Range zero to 1 day with a default of 5 hours.
        /// </summary>
        public static readonly GenericSetting<TimeSpan> EmailLifeTestStartingHour = new GenericSetting<TimeSpan>("EmailLifeTestStartingHour", TimeSpan.FromHours(5), FromString.TimeSpan) { Minimum = TimeSpan.Zero, Maximum = TimeSpan.FromDays(1), IsPublic = true, TranslationEntry = DictionaryConstants.EMAIL_LIFE_TEST_STARTING_HOUR, NeedsReboot = true };
        /// <summary>
        /// ConnectionGenericSetting takes a fourth argument naming its MediumCompatibility. The
        /// PSTN settings pass DialUpPSTN, the GSM settings DialUpGSM and the GPRS settings GPRS.
        /// </summary>
        public static readonly GenericSetting<bool> PstnDialUpEnabled = new ConnectionGenericSetting<bool>("PstnDialUpEnabled", false, FromString.Boolean, MediumCompatibility.DialUpPSTN) { ToBackup = true, IsPublic = true, Tags = { "Media" }, TranslationEntry = DictionaryConstants.PSTN_DIAL_UP_ENABLED, NeedsReboot = false };
        /// <summary>
        /// NeedsReboot is true for the number, user and password, but false for the enable flag
        /// above.
        /// </summary>
        public static readonly GenericSetting<string> PstnDialUpPhoneNumber = new ConnectionGenericSetting<string>("PstnDialUpPhoneNumber", string.Empty, FromString.String, MediumCompatibility.DialUpPSTN) { ToBackup = true, IsPublic = true, Tags = { "Media" }, TranslationEntry = DictionaryConstants.PSTN_DIAL_UP_PHONE_NUMBER, NeedsReboot = true};
        public static readonly GenericSetting<string> PstnDialUpUser = new ConnectionGenericSetting<string>("PstnDialUpUser", string.Empty, FromString.String, MediumCompatibility.DialUpPSTN) { ToBackup = true, IsPublic = true, Tags = { "Media" }, TranslationEntry = DictionaryConstants.PSTN_DIAL_UP_USER, NeedsReboot = true};
        /// <summary>
        /// Parsed and serialized by the PasswordSerializer pair.
        /// </summary>
        public static readonly GenericSetting<string> PstnDialUpPassword = new ConnectionGenericSetting<string>("PstnDialUpPassword", string.Empty, PasswordSerializer.Deserialize, MediumCompatibility.DialUpPSTN) { ToBackup = true, IsPublic = true, Tags = { "Media" }, TranslationEntry = DictionaryConstants.PSTN_DIAL_UP_PASSWORD, NeedsReboot = true, Serializer = PasswordSerializer.Serialize};
        /// <summary>
        /// The GSM enable flag, with NeedsReboot false like the PSTN one.
        /// </summary>
        public static readonly GenericSetting<bool> EnableGsmDialUp = new ConnectionGenericSetting<bool>("EnableGsmDialUp", false, FromString.Boolean, MediumCompatibility.DialUpGSM) { ToBackup = true, IsPublic = true, Tags = { "Media" }, TranslationEntry = DictionaryConstants.GSM_DIAL_UP_ENABLE, NeedsReboot = false};
        public static readonly GenericSetting<string> GsmDialUpPhoneNumber = new ConnectionGenericSetting<string>("GsmDialUpPhoneNumber", string.Empty, FromString.String, MediumCompatibility.DialUpGSM) { ToBackup = true, IsPublic = true, Tags = { "Media" }, TranslationEntry = DictionaryConstants.GSM_DIAL_UP_PHONE_NUMBER, NeedsReboot = true};
        public static readonly GenericSetting<string> GsmDialUpUser = new ConnectionGenericSetting<string>("GsmDialUpUser", string.Empty, FromString.String, MediumCompatibility.DialUpGSM) { ToBackup = true, IsPublic = true, Tags = { "Media" }, TranslationEntry = DictionaryConstants.GSM_DIAL_UP_USER, NeedsReboot = true};
        /// <summary>
        /// Parsed and serialized by the PasswordSerializer pair.
        /// </summary>
        public static readonly GenericSetting<string> GsmDialUpPassword = new ConnectionGenericSetting<string>("GsmDialUpPassword", string.Empty, PasswordSerializer.Deserialize, MediumCompatibility.DialUpGSM) { ToBackup = true, IsPublic = true, Tags = { "Media" }, TranslationEntry = DictionaryConstants.GSM_DIAL_UP_PASSWORD, NeedsReboot = true, Serializer = PasswordSerializer.Serialize};
        /// <summary>
        /// The GPRS enable flag, with NeedsReboot false.
        /// </summary>
        public static readonly GenericSetting<bool> EnableGprsDialUp = new ConnectionGenericSetting<bool>("EnableGprsDialUp", false, FromString.Boolean, MediumCompatibility.GPRS) { ToBackup = true, IsPublic = true, Tags = { "Media" }, TranslationEntry = DictionaryConstants.ENABLE_GPRS_DIAL_UP, NeedsReboot = false};
        /// <summary>
        /// Empty default, with NeedsReboot true.
        /// </summary>
        public static readonly GenericSetting<string> GprsApn = new ConnectionGenericSetting<string>("GprsApn", string.Empty, FromString.String, MediumCompatibility.GPRS) { ToBackup = true, IsPublic = true, Tags = { "Media" }, TranslationEntry = DictionaryConstants.GPRSAPN, NeedsReboot = true};

        /// <summary>
        /// Range 1 second to 5 minutes with a default of 15 seconds.
        /// </summary>
        public static readonly GenericSetting<TimeSpan> ConnectionFactoryTimeout = new GenericSetting<TimeSpan>("ConnectionFactoryTimeout", TimeSpan.FromSeconds(15), FromString.TimeSpan) { Minimum = TimeSpan.FromSeconds(1), Maximum = TimeSpan.FromMinutes(5) };

        /// <summary>
        /// Each adapter default is a FieldbusPolicy built from four integers. The adapter settings
        /// differ only in key and these numbers, and all share FieldbusPolicy.Deserialize and
        /// FieldbusPolicy.Serialize.
        /// </summary>
        public static readonly GenericSetting<FieldbusPolicy> BusAdapter = new ChangelingGenericSetting<FieldbusPolicy>("BusAdapter", new FieldbusPolicy(300, 0, 2, 0), FieldbusPolicy.Deserialize) { Serializer = FieldbusPolicy.Serialize };

        /// <summary>
        /// LanAdapter and LanAdapterWiFi are built from identical numbers but are stored under
        /// separate keys.
        /// </summary>
        public static readonly GenericSetting<FieldbusPolicy> LanAdapter = new ChangelingGenericSetting<FieldbusPolicy>("LanAdapter", new FieldbusPolicy(2000, 500, 2, 0), FieldbusPolicy.Deserialize) { Serializer = FieldbusPolicy.Serialize };

        public static readonly GenericSetting<FieldbusPolicy> ModbusTcpAdapter = new ChangelingGenericSetting<FieldbusPolicy>("ModbusTcpAdapter", new FieldbusPolicy(1500, 100, 2, 0), FieldbusPolicy.Deserialize) { Serializer = FieldbusPolicy.Serialize };

        public static readonly GenericSetting<FieldbusPolicy> LanAdapterWiFi = new ChangelingGenericSetting<FieldbusPolicy>("LanAdapterWiFi", new FieldbusPolicy(2000, 500, 2, 0), FieldbusPolicy.Deserialize) { Serializer = FieldbusPolicy.Serialize };

        /// <summary>
        /// Built from the largest first two numbers among the adapter defaults.
        /// </summary>
        public static readonly GenericSetting<FieldbusPolicy> LanAdapterWithRadio = new ChangelingGenericSetting<FieldbusPolicy>("LanAdapterWithRadio", new FieldbusPolicy(3000, 800, 2, 0), FieldbusPolicy.Deserialize) { Serializer = FieldbusPolicy.Serialize };

        /// <summary>
        /// The only adapter default whose third number is 5 instead of 2.
        /// </summary>
        public static readonly GenericSetting<FieldbusPolicy> RadioAdapter = new ChangelingGenericSetting<FieldbusPolicy>("RadioAdapter", new FieldbusPolicy(800, 0, 5, 0), FieldbusPolicy.Deserialize) { Serializer = FieldbusPolicy.Serialize };

        /// <summary>
        /// A ChangelingGenericSetting built from its own four integers, with the same parser and
        /// serializer pair.
        /// </summary>
        public static readonly GenericSetting<FieldbusPolicy> SmartAdapter = new ChangelingGenericSetting<FieldbusPolicy>("SmartAdapter", new FieldbusPolicy(600, 0, 2, 0), FieldbusPolicy.Deserialize) { Serializer = FieldbusPolicy.Serialize };

        /// <summary>
        /// TCP keep-alive timeout. Value in seconds. Used as Dead Time parameter for all CommSRV* drivers!
        /// </summary>
        public static readonly GenericSetting<int> AcquisitionDeadTime = new GenericSetting<int>("AcquisitionDeadTime", 15, FromString.Int32) { Minimum = 0, Maximum = 600 };

        /// <summary>
        /// Used also by AcquisitionManager and AcquisitionInterface objects.
        /// </summary>
        public static readonly GenericSetting<bool> PreLoadDeviceDrivers = new GenericSetting<bool>("PreLoadDeviceDrivers", true, FromString.Boolean);

        /// <summary>
        /// The port closed after being opened for binary response in case of multi response.
        /// </summary>
        public static readonly GenericSetting<int> LanAdapterRenvoraPort = new GenericSetting<int>("LanAdapterRenvoraPort", 56789, FromString.Int32) { ToBackup = true, Minimum = 1, Maximum = 65535 };

        /// <summary>
        /// The port kept open and up.
        /// </summary>
        public static readonly GenericSetting<int> LanAdapterTransparentPort = new GenericSetting<int>("LanAdapterTransparentPort", 45678, FromString.Int32) { ToBackup = true, Minimum = 1, Maximum = 65535 };

        /// <summary>
        /// Range 1 to 65535 with a default of 502, flagged for backup.
        /// </summary>
        public static readonly GenericSetting<int> ModbusTcpPort = new GenericSetting<int>("ModbusTcpPort", 502, FromString.Int32) { ToBackup = true, Minimum = 1, Maximum = 65535 };

        /// <summary>
        /// Boolean with default true and no flags.
        /// </summary>
        public static readonly GenericSetting<bool> SynchSiteCollections = new GenericSetting<bool>("SynchSiteCollections", true, FromString.Boolean);

        /// <summary>
        /// Boolean with default false and no flags.
        /// </summary>
        public static readonly GenericSetting<bool> TraceDebug = new GenericSetting<bool>("TraceDebug", false, FromString.Boolean);
        /// <summary>
        /// No bounds, with a default of 1 hour.
        /// </summary>
        public static readonly GenericSetting<TimeSpan> TraceMemoryInfoInterval = new GenericSetting<TimeSpan>("TraceMemoryInfoInterval", TimeSpan.FromHours(1), FromString.TimeSpan);
        /// <summary>
        /// Boolean with default false and no flags.
        /// </summary>
        public static readonly GenericSetting<bool> TraceOnConsoleToo = new GenericSetting<bool>("TraceOnConsoleToo", false, FromString.Boolean);
        /// <summary>
        /// Boolean with default false and no flags.
        /// </summary>
        public static readonly GenericSetting<bool> UseDebugToolsAndSettings = new GenericSetting<bool>("UseDebugToolsAndSettings", false, FromString.Boolean);
        /// <summary>
        /// Boolean with default false and no flags.
        /// </summary>
        public static readonly GenericSetting<bool> UseSyncQueuesOnAlarms = new GenericSetting<bool>("UseSyncQueuesOnAlarms", false, FromString.Boolean);
        /// <summary>
        /// Range -1 to 255, and the -1 default sits on the lower bound.
        /// </summary>
        public static readonly GenericSetting<int> UniversalDeviceAddress = new GenericSetting<int>("UniversalDeviceAddress", -1, FromString.Int32) { Minimum = -1, Maximum = 255 };
        /// <summary>
        /// Empty default with no validator.
        /// </summary>
        public static readonly GenericSetting<string> Version = new GenericSetting<string>("Version", string.Empty, FromString.String);
        /// <summary>
        /// Boolean with default false and no flags.
        /// </summary>
        public static readonly GenericSetting<bool> UseFullLicenseInDebugMode = new GenericSetting<bool>("UseFullLicenseInDebugMode", false, FromString.Boolean);
        #endregion
    }
}
