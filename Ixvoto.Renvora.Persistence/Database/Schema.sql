-- =====================================================================================================
-- Renvora database schema: tables, views and the seed rows the programs need to start.
--
-- Written from the SQL the code runs (033 DatabaseConstants and DBMWrapper, 026 business classes,
-- 030 layout converter, 038 scheduler, 042 service core, 043 life test, 046 migration tool) and from
-- how the code reads each column. Plain T-SQL, one statement a batch, batches separated by GO.
--
-- Databases
--   _ConfigDB_x    configuration: settings, languages and strings, accounts, physical and virtual
--                  network, profiles, layouts, activity log
--   _AcquiredDB_x  acquired data and alarm management: data, alarms, notifications, alarm classes,
--                  recipients, time intervals, scheduled tasks
--   _RestoreDB_x   archive restored from backup files by st_LoadDBRestore (data archive pages)
--   Master         default database sizes read and written by fc_Default*DBSize/st_SetDefaultDBSize
--
-- It is a fresh-install script: apply it once, on a server where _ConfigDB_x does not exist yet,
-- then apply Routines.sql (procedures and functions, MariaDB form) straight to MariaDB.
-- The seed rows rely on IDENTITY columns starting at 1 (administrator group and user get id 1).
-- =====================================================================================================

CREATE DATABASE [_ConfigDB_x]
GO
CREATE DATABASE [_AcquiredDB_x]
GO
CREATE DATABASE [_RestoreDB_x]
GO
CREATE DATABASE [Master]
GO

-- =====================================================================================================
-- _ConfigDB_x
-- =====================================================================================================
USE [_ConfigDB_x]
GO

-- Name/value settings (GenericSetting: Id = Name, Value = SetValue).
CREATE TABLE [dbo].[GenericSettings] (
    [Name] nvarchar(100) NOT NULL,
    [SetValue] nvarchar(1000) NULL,
    CONSTRAINT [PK_GenericSettings] PRIMARY KEY ([Name])
)
GO

-- Languages; IDLanguage is the country phone code (44 English, 39 Italian).
CREATE TABLE [dbo].[Languages] (
    [IDLanguage] int NOT NULL,
    [Name] nvarchar(50) NOT NULL,
    [Culture] nvarchar(10) NOT NULL,
    [Default] bit NOT NULL DEFAULT (0),
    CONSTRAINT [PK_Languages] PRIMARY KEY ([IDLanguage])
)
GO

-- Dictionary strings by language, module and label.
CREATE TABLE [dbo].[ModulesStrings] (
    [IDLanguage] int NOT NULL,
    [IDModule] int NOT NULL,
    [IDDictionary] int NOT NULL,
    [StringText] nvarchar(1000) NULL,
    [StringDescription] nvarchar(255) NULL,
    CONSTRAINT [PK_ModulesStrings] PRIMARY KEY ([IDLanguage], [IDModule], [IDDictionary])
)
GO

-- Parameter descriptions of a device model (DataParametersDescription).
CREATE TABLE [dbo].[ParameterModelLanguages] (
    [IDModel] nvarchar(50) NOT NULL,
    [IDParameters] int NOT NULL,
    [IDLanguage] int NOT NULL,
    [Description] nvarchar(255) NULL,
    CONSTRAINT [PK_ParameterModelLanguages] PRIMARY KEY ([IDModel], [IDParameters], [IDLanguage])
)
GO

-- Accounts: users, groups and the permissions granted to each group.
CREATE TABLE [dbo].[Groups] (
    [GroupID] int IDENTITY(1,1) NOT NULL,
    [Name] nvarchar(50) NOT NULL,
    [Description] nvarchar(255) NULL,
    [Active] bit NOT NULL DEFAULT (1),
    CONSTRAINT [PK_Groups] PRIMARY KEY ([GroupID])
)
GO

CREATE TABLE [dbo].[Users] (
    [UserID] int IDENTITY(1,1) NOT NULL,
    [Name] nvarchar(50) NOT NULL,
    [Password] nvarchar(50) NULL,
    [Description] nvarchar(255) NULL,
    [Active] bit NOT NULL DEFAULT (1),
    [UserCategory] int NOT NULL DEFAULT (0),
    [Ref_GroupID] int NULL,
    CONSTRAINT [PK_Users] PRIMARY KEY ([UserID])
)
GO

-- Permission categories (GroupPermissionCategory) and permissions (GroupPermissionDictionary).
CREATE TABLE [dbo].[OperationsObjectsCategories] (
    [CategoryID] int NOT NULL,
    [Description] nvarchar(255) NULL,
    [Ref_IDDictionary] int NOT NULL DEFAULT (0),
    CONSTRAINT [PK_OperationsObjectsCategories] PRIMARY KEY ([CategoryID])
)
GO

CREATE TABLE [dbo].[OperationsObjectsDictionary] (
    [OperationObjectID] int NOT NULL,
    [Description] nvarchar(255) NULL,
    [Ref_IDDictionary] int NOT NULL DEFAULT (0),
    [EntityType] int NOT NULL DEFAULT (1),
    [Ref_CategoryID] int NULL,
    CONSTRAINT [PK_OperationsObjectsDictionary] PRIMARY KEY ([OperationObjectID])
)
GO

-- Permission of a group (GroupPermission: IsEnabled = OperationObjectSettings).
CREATE TABLE [dbo].[GroupsPermissionsCollection] (
    [ID] int IDENTITY(1,1) NOT NULL,
    [Ref_GroupID] int NOT NULL,
    [Ref_OperationObjectID] int NOT NULL,
    [OperationObjectSettings] bit NOT NULL DEFAULT (0),
    CONSTRAINT [PK_GroupsPermissionsCollection] PRIMARY KEY ([ID])
)
GO

-- Physical network as found on the field bus (PhysicalNetwork, PhysicalDevice, PhysicalResource).
CREATE TABLE [dbo].[Networks] (
    [ID_Network] int IDENTITY(1,1) NOT NULL,
    [Name] nvarchar(100) NULL,
    [Description] nvarchar(255) NULL,
    [DeviceType] nvarchar(100) NULL,
    [InterfacePort] int NOT NULL DEFAULT (0),
    [Notes] nvarchar(255) NULL,
    [StandByFlag] smallint NOT NULL DEFAULT (0),
    CONSTRAINT [PK_Networks] PRIMARY KEY ([ID_Network])
)
GO

-- Description is "<InterfacePort>:<address>..."; NetworkAddress is "PP:CC".
CREATE TABLE [dbo].[PhysInstruments] (
    [ID_PhysInstrument] int IDENTITY(1,1) NOT NULL,
    [Ref_IDNet] int NOT NULL,
    [Description] nvarchar(255) NULL,
    [NetworkAddress] nvarchar(20) NULL,
    [NetworkSubAddress] nvarchar(10) NULL,
    [FirmwareRelease] smallint NOT NULL DEFAULT (0),
    [MicroFamily] smallint NOT NULL DEFAULT (0),
    [Ref_IDDictInstr] int NOT NULL DEFAULT (0),
    [StandByFlag] smallint NOT NULL DEFAULT (0),
    [AdapterProfile] smallint NOT NULL DEFAULT (0),
    [CheckFlag] int NOT NULL DEFAULT (0),
    CONSTRAINT [PK_PhysInstruments] PRIMARY KEY ([ID_PhysInstrument])
)
GO

CREATE TABLE [dbo].[PhysResources] (
    [ID_PhysResource] int IDENTITY(1,1) NOT NULL,
    [REF_IDPhysInstrument] int NOT NULL,
    [Name] nvarchar(100) NULL,
    [Description] nvarchar(255) NULL,
    [ResourceCode] int NOT NULL DEFAULT (0),
    [ResourceType] smallint NOT NULL DEFAULT (0),
    [ResourceIndex] int NOT NULL DEFAULT (0),
    [AcqFrequency] int NOT NULL DEFAULT (0),
    [MeasureUnitID] int NOT NULL DEFAULT (0),
    [ResolutionID] int NOT NULL DEFAULT (0),
    [StandByFlag] smallint NOT NULL DEFAULT (0),
    CONSTRAINT [PK_PhysResources] PRIMARY KEY ([ID_PhysResource])
)
GO

-- Known device models (InstrumentDictionary); Ref_IDDictInstr 0 means unknown model.
CREATE TABLE [dbo].[InstrumentsDictionary] (
    [ID_DictInstrument] int NOT NULL,
    [MicroFamily] smallint NOT NULL DEFAULT (0),
    [ModelCode] smallint NOT NULL DEFAULT (0),
    [Description] nvarchar(255) NULL,
    CONSTRAINT [PK_InstrumentsDictionary] PRIMARY KEY ([ID_DictInstrument])
)
GO

-- Virtual network: the acquired view of the physical one (LogicalDevice, LogicalResource).
-- Description equals the PhysInstruments.Description of the device; Notes holds its "PP:CC" address.
-- RegSpeedHist/RegSpeedFlash are seconds; their defaults are 028 RenvoraConstants DEFAULT_HISTORICAL_TIME/_TEMPORARY_TIME.
CREATE TABLE [dbo].[VirtualInstruments] (
    [ID_VirtualInstrument] int IDENTITY(1,1) NOT NULL,
    [Ref_IDPhysInstrument] int NULL,
    [Name] nvarchar(100) NULL,
    [Description] nvarchar(255) NULL,
    [Notes] nvarchar(255) NULL,
    [StandByFlag] smallint NOT NULL DEFAULT (0),
    [RegSpeedHist] int NOT NULL DEFAULT (840),
    [RegSpeedFlash] int NOT NULL DEFAULT (210),
    [InstrumentClassCode] int NOT NULL DEFAULT (0),
    [ValidateStartDate] datetime NULL,
    [ValidateEndDate] datetime NULL,
    [LastModifiedDate] datetime NULL,
    CONSTRAINT [PK_VirtualInstruments] PRIMARY KEY ([ID_VirtualInstrument])
)
GO

-- ID_VirtualResource is the LogResID of the acquired data; EventAlarmCode the alarm code of
-- ResourceType 4 (alarm) resources.
CREATE TABLE [dbo].[VirtualResources] (
    [ID_VirtualResource] int IDENTITY(1,1) NOT NULL,
    [Ref_IDVirtualInstr] int NOT NULL,
    [Ref_IDPhysResource] int NULL,
    [Name] nvarchar(100) NULL,
    [Description] nvarchar(255) NULL,
    [StandByFlag] smallint NOT NULL DEFAULT (0),
    [ResourceType] smallint NOT NULL DEFAULT (0),
    [ResourceCode] int NOT NULL DEFAULT (0),
    [AcqFrequency] int NOT NULL DEFAULT (0),
    [EventAlarmCode] int NOT NULL DEFAULT (0),
    [FormatID] int NOT NULL DEFAULT (0),
    [MeasureUnitID] int NOT NULL DEFAULT (0),
    [AlmDelayIn] int NOT NULL DEFAULT (0),
    [AlmDelayOut] int NOT NULL DEFAULT (0),
    [ValidateStartDate] datetime NULL,
    [ValidateEndDate] datetime NULL,
    CONSTRAINT [PK_VirtualResources] PRIMARY KEY ([ID_VirtualResource])
)
GO

-- One row per saved network configuration (LogicalNetConfigHistory).
CREATE TABLE [dbo].[VirtualConfHist] (
    [IDNetConfig] int IDENTITY(1,1) NOT NULL,
    [TimeStamp] datetime NOT NULL,
    [StartVirtInstrID] int NOT NULL DEFAULT (0),
    [EndVirtInstrID] int NOT NULL DEFAULT (0),
    CONSTRAINT [PK_VirtualConfHist] PRIMARY KEY ([IDNetConfig])
)
GO

-- History of the network tables: each row valid from ValidateStartDate to ValidateEndDate.
CREATE TABLE [dbo].[Hist_Networks] (
    [ID_HistNetwork] int IDENTITY(1,1) NOT NULL,
    [ID_Network] int NOT NULL,
    [Name] nvarchar(100) NULL,
    [Description] nvarchar(255) NULL,
    [DeviceType] nvarchar(100) NULL,
    [InterfacePort] int NOT NULL DEFAULT (0),
    [Notes] nvarchar(255) NULL,
    [StandByFlag] smallint NOT NULL DEFAULT (0),
    [ValidateStartDate] datetime NULL,
    [ValidateEndDate] datetime NULL,
    CONSTRAINT [PK_Hist_Networks] PRIMARY KEY ([ID_HistNetwork])
)
GO

CREATE TABLE [dbo].[Hist_PhysInstruments] (
    [ID_HistPhysInstrument] int IDENTITY(1,1) NOT NULL,
    [ID_PhysInstrument] int NOT NULL,
    [Ref_IDNet] int NOT NULL,
    [Description] nvarchar(255) NULL,
    [NetworkAddress] nvarchar(20) NULL,
    [NetworkSubAddress] nvarchar(10) NULL,
    [FirmwareRelease] smallint NOT NULL DEFAULT (0),
    [MicroFamily] smallint NOT NULL DEFAULT (0),
    [Ref_IDDictInstr] int NOT NULL DEFAULT (0),
    [StandByFlag] smallint NOT NULL DEFAULT (0),
    [AdapterProfile] smallint NOT NULL DEFAULT (0),
    [ValidateStartDate] datetime NULL,
    [ValidateEndDate] datetime NULL,
    CONSTRAINT [PK_Hist_PhysInstruments] PRIMARY KEY ([ID_HistPhysInstrument])
)
GO

CREATE TABLE [dbo].[Hist_PhysResources] (
    [ID_HistPhysResource] int IDENTITY(1,1) NOT NULL,
    [ID_PhysResource] int NOT NULL,
    [REF_IDPhysInstrument] int NOT NULL,
    [Name] nvarchar(100) NULL,
    [Description] nvarchar(255) NULL,
    [ResourceCode] int NOT NULL DEFAULT (0),
    [ResourceType] smallint NOT NULL DEFAULT (0),
    [ResourceIndex] int NOT NULL DEFAULT (0),
    [AcqFrequency] int NOT NULL DEFAULT (0),
    [MeasureUnitID] int NOT NULL DEFAULT (0),
    [ResolutionID] int NOT NULL DEFAULT (0),
    [StandByFlag] smallint NOT NULL DEFAULT (0),
    [ValidateStartDate] datetime NULL,
    [ValidateEndDate] datetime NULL,
    CONSTRAINT [PK_Hist_PhysResources] PRIMARY KEY ([ID_HistPhysResource])
)
GO

CREATE TABLE [dbo].[Hist_VirtualInstruments] (
    [ID_HistVirtualInstrument] int IDENTITY(1,1) NOT NULL,
    [ID_VirtualInstrument] int NOT NULL,
    [Name] nvarchar(100) NULL,
    [Description] nvarchar(255) NULL,
    [Notes] nvarchar(255) NULL,
    [RegSpeedHist] int NOT NULL DEFAULT (840),
    [RegSpeedFlash] int NOT NULL DEFAULT (210),
    [InstrumentClassCode] int NOT NULL DEFAULT (0),
    [ValidateStartDate] datetime NULL,
    [ValidateEndDate] datetime NULL,
    CONSTRAINT [PK_Hist_VirtualInstruments] PRIMARY KEY ([ID_HistVirtualInstrument])
)
GO

CREATE TABLE [dbo].[Hist_VirtualResources] (
    [ID_HistVirtualResource] int IDENTITY(1,1) NOT NULL,
    [ID_VirtualResource] int NOT NULL,
    [Ref_IDVirtualInstr] int NOT NULL,
    [Name] nvarchar(100) NULL,
    [ResourceType] smallint NOT NULL DEFAULT (0),
    [ResourceCode] int NOT NULL DEFAULT (0),
    [EventAlarmCode] int NOT NULL DEFAULT (0),
    [FormatID] int NOT NULL DEFAULT (0),
    [MeasureUnitID] int NOT NULL DEFAULT (0),
    [ValidateStartDate] datetime NULL,
    [ValidateEndDate] datetime NULL,
    CONSTRAINT [PK_Hist_VirtualResources] PRIMARY KEY ([ID_HistVirtualResource])
)
GO

-- Counters kept by the network configuration saver.
CREATE TABLE [dbo].[ConfigCounters] (
    [CounterName] nvarchar(50) NOT NULL,
    [CounterValue] int NOT NULL DEFAULT (0),
    CONSTRAINT [PK_ConfigCounters] PRIMARY KEY ([CounterName])
)
GO

-- Resources whose values are stored as context of an alarm of a virtual resource.
CREATE TABLE [dbo].[ContextRelations] (
    [Ref_IDVirtualResource] int NOT NULL,
    [Ref_IDContextResource] int NOT NULL,
    CONSTRAINT [PK_ContextRelations] PRIMARY KEY ([Ref_IDVirtualResource], [Ref_IDContextResource])
)
GO

-- Status code texts by language (StatesDictionary).
CREATE TABLE [dbo].[StatesDictionary] (
    [StateCode] int NOT NULL,
    [CountryCode] int NOT NULL,
    [Description] nvarchar(255) NULL,
    CONSTRAINT [PK_StatesDictionary] PRIMARY KEY ([StateCode], [CountryCode])
)
GO

-- Chart/table profiles (DataProfileList): GraphCfg, its resources and its axes.
CREATE TABLE [dbo].[GraphCfg] (
    [IDGraphCfg] int NOT NULL,
    [Name] nvarchar(255) NOT NULL,
    [Point] smallint NOT NULL DEFAULT (0),
    [StyleLine] smallint NOT NULL DEFAULT (0),
    [Header] nvarchar(100) NOT NULL DEFAULT (''),
    [IDColorSection] int NOT NULL DEFAULT (0),
    [IDColorBack] int NOT NULL DEFAULT (0),
    [IDColorGridMain] int NOT NULL DEFAULT (0),
    [NumSeparatorXMain] smallint NOT NULL DEFAULT (0),
    [NumSeparatorYMain] smallint NOT NULL DEFAULT (0),
    [MainGridWidth] smallint NOT NULL DEFAULT (0),
    [IDColorGridSec] int NOT NULL DEFAULT (0),
    [NumSeparatorXSec] smallint NOT NULL DEFAULT (0),
    [NumSeparatorYSec] smallint NOT NULL DEFAULT (0),
    [SecGridWidth] smallint NOT NULL DEFAULT (0),
    [ViewSecGrid] smallint NOT NULL DEFAULT (0),
    [IDDigitalRes] int NOT NULL DEFAULT (0),
    [IDNetConfig] int NOT NULL DEFAULT (0),
    [TypePeriod] smallint NOT NULL DEFAULT (0),
    [StartPeriod] datetime NOT NULL,
    [EndPeriod] datetime NOT NULL,
    [IdxTableData] smallint NOT NULL DEFAULT (0),
    [IdxSeparPage] int NOT NULL DEFAULT (0),
    [ViewNumSeparPage] smallint NOT NULL DEFAULT (0),
    CONSTRAINT [PK_GraphCfg] PRIMARY KEY ([IDGraphCfg])
)
GO

CREATE TABLE [dbo].[GraphResources] (
    [IDGraphCfg] int NOT NULL,
    [IDResources] int NOT NULL,
    [IDColor] int NOT NULL DEFAULT (0),
    CONSTRAINT [PK_GraphResources] PRIMARY KEY ([IDGraphCfg], [IDResources])
)
GO

CREATE TABLE [dbo].[GraphAxes] (
    [IDGraphCfg] int NOT NULL,
    [IDAxis] int NOT NULL,
    [NumOrder] smallint NOT NULL DEFAULT (0),
    [UM] varchar(10) NOT NULL DEFAULT (''),
    [PositionAxis] smallint NOT NULL DEFAULT (0),
    [YMin] float(53) NOT NULL DEFAULT (0),
    [YMax] float(53) NOT NULL DEFAULT (0),
    [NumSeparatorY] smallint NOT NULL DEFAULT (0),
    CONSTRAINT [PK_GraphAxes] PRIMARY KEY ([IDGraphCfg], [IDAxis])
)
GO

-- Activity log. LoggingContextActions.ID is the ActivityFunctionalityEnumeratedAction value,
-- LoggingContext.ID the functionality; both take their text from ModulesStrings (module 1).
CREATE TABLE [dbo].[LoggingContext] (
    [ID] int NOT NULL,
    [IDDictionary] int NOT NULL,
    CONSTRAINT [PK_LoggingContext] PRIMARY KEY ([ID])
)
GO

CREATE TABLE [dbo].[LoggingContextActions] (
    [ID] int NOT NULL,
    [IDLoggingContext] int NOT NULL,
    [IDDictionary] int NOT NULL,
    CONSTRAINT [PK_LoggingContextActions] PRIMARY KEY ([ID])
)
GO

CREATE TABLE [dbo].[LoggingData] (
    [ID] int IDENTITY(1,1) NOT NULL,
    [DateAndTime] datetime NOT NULL,
    [GroupName] nvarchar(50) NULL,
    [UserName] nvarchar(50) NULL,
    [IDLogginContextActions] int NOT NULL,
    [Description] nvarchar(255) NULL,
    CONSTRAINT [PK_LoggingData] PRIMARY KEY ([ID])
)
GO

-- Plant layouts (Layout, LayoutObject). LayoutObjects is read by column position in the layout
-- converter (030 LayoutObjectDTO): 1 ObjectID, 2 ObjectType, 4 ResourceID, 15 Unit, 16 ImageIndex,
-- 17 Caption, 18 FunctionCode. Keep the column order.
CREATE TABLE [dbo].[Layouts] (
    [ID_Layout] int IDENTITY(1,1) NOT NULL,
    [Name] nvarchar(100) NOT NULL,
    [Resolution] nvarchar(20) NOT NULL DEFAULT (''),
    [BackColor] int NOT NULL DEFAULT (0),
    CONSTRAINT [PK_Layouts] PRIMARY KEY ([ID_Layout])
)
GO

CREATE TABLE [dbo].[LayoutObjects] (
    [Ref_IDLayout] int NOT NULL,
    [ObjectID] smallint IDENTITY(1,1) NOT NULL,
    [ObjectType] smallint NOT NULL DEFAULT (0),
    [ZOrder] smallint NOT NULL DEFAULT (0),
    [ResourceID] int NOT NULL DEFAULT (0),
    [PosLeft] int NOT NULL DEFAULT (0),
    [PosTop] int NOT NULL DEFAULT (0),
    [Width] int NOT NULL DEFAULT (0),
    [Height] int NOT NULL DEFAULT (0),
    [ForeColor] int NOT NULL DEFAULT (0),
    [BackColor] int NOT NULL DEFAULT (0),
    [FillColor] int NOT NULL DEFAULT (0),
    [FontName] nvarchar(50) NOT NULL DEFAULT (''),
    [FontSize] smallint NOT NULL DEFAULT (0),
    [FontBold] bit NOT NULL DEFAULT (0),
    [Unit] nvarchar(20) NOT NULL DEFAULT (''),
    [ImageIndex] smallint NOT NULL DEFAULT (0),
    [Caption] nvarchar(255) NOT NULL DEFAULT (''),
    [FunctionCode] smallint NOT NULL DEFAULT (0),
    [FontItalic] bit NOT NULL DEFAULT (0),
    [Stretch] bit NOT NULL DEFAULT (0),
    [ShapeType] smallint NOT NULL DEFAULT (0),
    [ShapeFillStyle] smallint NOT NULL DEFAULT (0),
    [MinY] float(53) NOT NULL DEFAULT (0),
    [MaxY] float(53) NOT NULL DEFAULT (0),
    [ObjIndex] int NOT NULL DEFAULT (0),
    CONSTRAINT [PK_LayoutObjects] PRIMARY KEY ([ObjectID])
)
GO

-- Resources shown by a layout object (LayoutObject.Resources).
CREATE TABLE [dbo].[LayoutObjectResources] (
    [Ref_ObjectID] smallint NOT NULL,
    [Ref_IDResource] int NOT NULL,
    CONSTRAINT [PK_LayoutObjectResources] PRIMARY KEY ([Ref_ObjectID], [Ref_IDResource])
)
GO

-- Images of the layouts, read by position: 0 ID_IMAGE, 1 ImageStatus, 2 ImageBmp, 3 ImageName.
CREATE TABLE [dbo].[LayoutImages] (
    [ID_IMAGE] int NOT NULL,
    [ImageStatus] smallint NOT NULL DEFAULT (0),
    [ImageBmp] image NULL,
    [ImageName] nvarchar(255) NOT NULL,
    CONSTRAINT [PK_LayoutImages] PRIMARY KEY ([ID_IMAGE])
)
GO

-- Printers known to the computer information pages (PrinterInfo).
CREATE TABLE [dbo].[Printers] (
    [Name] nvarchar(255) NOT NULL,
    [PortName] nvarchar(255) NULL,
    [PaperSize] int NOT NULL DEFAULT (0),
    [Orientation] smallint NOT NULL DEFAULT (0),
    [XResolution] smallint NOT NULL DEFAULT (0),
    [YResolution] smallint NOT NULL DEFAULT (0),
    [Selected] bit NOT NULL DEFAULT (0),
    [FirstInserted] datetime NULL,
    [LastUpdated] datetime NULL,
    CONSTRAINT [PK_Printers] PRIMARY KEY ([Name])
)
GO

-- -----------------------------------------------------------------------------------------------------
-- _ConfigDB_x seed rows
-- -----------------------------------------------------------------------------------------------------

-- Default language 44 (DictionaryFacade.GetDefaultLanguage, culture en-GB).
INSERT INTO [dbo].[Languages] ([IDLanguage], [Name], [Culture], [Default]) VALUES
    (44, N'English', N'en-GB', 1)
GO

-- Settings read at start (042 RenvoraPlantFactory, 041 wrappers, 039 service, 026 managers, web pages),
-- with the defaults of 028 RenvoraConstants. DB_VERSION must equal the InformationalVersion of the
-- built assemblies (the web login compares them).
INSERT INTO [dbo].[GenericSettings] ([Name], [SetValue]) VALUES
    (N'DB_VERSION', N'1.0.0'),
    (N'PlantName', N'Renvora Plant'),
    (N'Notes', N''),
    (N'ServerLanguage', N'44'),
    (N'IsAcquisitionRunning', N'false'),
    (N'IsSchedulerEnabled', N'false'),
    (N'IsSchedulerRunning', N'false'),
    (N'TempDataPeriod', N'1440'),
    (N'FlushDataPeriod', N'50'),
    (N'LastCdmNetConfig', N'0'),
    (N'GlobalCommandsTimeout', N'30'),
    (N'ServiceStartupTimeout', N'5'),
    (N'COMPortBeginScan', N'0'),
    (N'COMPortEndScan', N'4'),
    (N'AlarmDelay', N'0'),
    (N'BusAdapterFactors', N'1;2;3'),
    (N'BusAdapterRetry', N'3'),
    (N'LanAdapterFactors', N'4;4'),
    (N'LanAdapterRetry', N'2'),
    (N'LanAdapterAddress01', N'127.0.0.1'),
    (N'LanAdapterWiFiFactors', N'4;4'),
    (N'LanAdapterWiFiRetry', N'2'),
    (N'LanAdapterWithRadioFactors', N'6;6;6;6;6'),
    (N'LanAdapterWithRadioRetry', N'5'),
    (N'SmartAdapterFactors', N'1;3'),
    (N'SmartAdapterRetry', N'2'),
    (N'RadioAdapterFactors', N'4;4;4;4;4'),
    (N'RadioAdapterRetry', N'5'),
    (N'BackupDir', N'/var/tmp/renvora/Backup'),
    (N'EnableAlwaysDBBackup', N'NO'),
    (N'MaxTotalFilesSizeForImport', N'800'),
    (N'ReportDir', N'/var/tmp/renvora/Reports'),
    (N'RVDRootFolder', N'/var/tmp/renvora/RVD'),
    (N'RVDRootUrl', N'/RVD'),
    (N'RVDImagesPath', N'/var/tmp/renvora/RVD/Images'),
    (N'RVDDisplayElementsPath', N'/var/tmp/renvora/RVD/DisplayElements'),
    (N'RVDEmptyImage', N'empty.gif'),
    (N'RVDStopTimeout', N'30'),
    (N'RenvoraInstallDir', N'.'),
    (N'SiteManagerEnabled', N'0'),
    (N'ActivityLoggingEnabled', N'1'),
    (N'NotificationEmailDelay', N'0'),
    (N'NotificationFaxDelay', N'0'),
    (N'NotificationSmsDelay', N'0'),
    (N'NotificationTwinDelay', N'0'),
    (N'FaxDeviceID', N'0'),
    (N'FaxBanner', N''),
    (N'FaxEnabled', N'NO'),
    (N'FaxModemPort', N''),
    (N'FaxModemDescription', N''),
    (N'SmsDeviceID', N'0'),
    (N'SmsServiceCenter', N''),
    (N'SmsEnabled', N'NO'),
    (N'SmsNotificationCode', N'RENVORA'),
    (N'SmsAlphabet', N'0'),
    (N'SmsModemPort', N''),
    (N'SmsModemDescription', N''),
    (N'EMailSubject', N'Renvora'),
    (N'EmailEnabled', N'NO'),
    (N'EmailAvailable', N'NO'),
    (N'RASConnectionName', N''),
    (N'RASUserName', N''),
    (N'RASPassword', N''),
    (N'SMTPFromAddress', N''),
    (N'SMTPFromUser', N''),
    (N'SMTPServerName', N''),
    (N'SMTPServerAuthentication', N'0'),
    (N'SMTPServerUser', N''),
    (N'SMTPServerUserPwd', N'')
GO

-- Administrator group and account: GroupID 1 and UserID 1 named "Administrator" (the account pages
-- keep them out of editing). Password "admin", stored as text like the code compares it.
INSERT INTO [dbo].[Groups] ([Name], [Description], [Active]) VALUES
    (N'Administrator', N'Administrators', 1)
GO
INSERT INTO [dbo].[Users] ([Name], [Password], [Description], [Active], [UserCategory], [Ref_GroupID]) VALUES
    (N'Administrator', N'admin', N'Administrator', 1, 0, 1)
GO

-- Permissions of the account settings page (PermissionType, in the order the page lists them, under its one
-- category General) and
-- the administrator group holding every one of them.
INSERT INTO [dbo].[OperationsObjectsCategories] ([CategoryID], [Description], [Ref_IDDictionary]) VALUES
    (1, N'General', 0),
    (2, N'Scheduler', 0),
    (3, N'Plant', 0)
GO
INSERT INTO [dbo].[OperationsObjectsDictionary] ([OperationObjectID], [Description], [Ref_IDDictionary], [EntityType], [Ref_CategoryID]) VALUES
    (1, N'GroupsCreation', 0, 1, 1),
    (2, N'ScheduledJobsCreation', 0, 1, 1),
    (3, N'NewUsersCreation', 0, 1, 1),
    (4, N'UsersModification', 0, 1, 1),
    (5, N'LoadServicesModification', 0, 1, 1),
    (6, N'LoadServicesErase', 0, 1, 1),
    (7, N'EquipmentModification', 0, 1, 1),
    (8, N'EquipmentErase', 0, 1, 1),
    (9, N'LoadServicesCreation', 0, 1, 1),
    (10, N'ChannelsModification', 0, 1, 1),
    (11, N'ChannelsCreation', 0, 1, 1),
    (12, N'ChannelsErase', 0, 1, 1),
    (13, N'AlarmsSetup', 0, 1, 3),
    (14, N'ControlPanel', 0, 1, 3),
    (15, N'ExecutionControl', 0, 1, 3),
    (16, N'GlobalCommands', 0, 1, 3),
    (17, N'GroupsAndUsersAdministration', 0, 1, 1),
    (18, N'LayoutConfiguration', 0, 1, 3),
    (19, N'LayoutView', 0, 1, 3),
    (20, N'ModifyParameters', 0, 1, 3),
    (21, N'NetworkManagement', 0, 1, 3),
    (22, N'PlantConfiguration', 0, 1, 3),
    (23, N'RVD', 0, 1, 3),
    (24, N'SchedulerManagement', 0, 1, 2)
GO
INSERT INTO [dbo].[GroupsPermissionsCollection] ([Ref_GroupID], [Ref_OperationObjectID], [OperationObjectSettings]) VALUES
    (1, 1, 1), (1, 2, 1), (1, 3, 1), (1, 4, 1), (1, 5, 1), (1, 6, 1),
    (1, 7, 1), (1, 8, 1), (1, 9, 1), (1, 10, 1), (1, 11, 1), (1, 12, 1),
    (1, 13, 1), (1, 14, 1), (1, 15, 1), (1, 16, 1), (1, 17, 1), (1, 18, 1),
    (1, 19, 1), (1, 20, 1), (1, 21, 1), (1, 22, 1), (1, 23, 1), (1, 24, 1)
GO

-- Activity log functionalities and actions (ActivityFunctionalityEnumeratedAction 1..66) with their
-- English texts (module 1, labels 20001.. and 20101..).
INSERT INTO [dbo].[LoggingContext] ([ID], [IDDictionary]) VALUES
    (1, 20001), (2, 20002), (3, 20003), (4, 20004), (5, 20005), (6, 20006), (7, 20007),
    (8, 20008), (9, 20009), (10, 20010), (11, 20011), (12, 20012), (13, 20013), (14, 20014)
GO
INSERT INTO [dbo].[LoggingContextActions] ([ID], [IDLoggingContext], [IDDictionary]) VALUES
    (1, 1, 20101), (2, 1, 20102), (3, 2, 20103), (4, 2, 20104), (5, 3, 20105), (6, 3, 20106),
    (7, 4, 20107), (8, 4, 20108), (9, 4, 20109), (10, 4, 20110), (11, 5, 20111), (12, 5, 20112),
    (13, 6, 20113), (14, 6, 20114), (15, 6, 20115), (16, 6, 20116), (17, 7, 20117), (18, 7, 20118),
    (19, 7, 20119), (20, 7, 20120), (21, 8, 20121), (22, 8, 20122), (23, 8, 20123), (24, 8, 20124),
    (25, 3, 20125), (26, 9, 20126), (27, 10, 20127), (28, 10, 20128), (29, 11, 20129), (30, 11, 20130),
    (31, 11, 20131), (32, 11, 20132), (33, 11, 20133), (34, 11, 20134), (35, 11, 20135), (36, 11, 20136),
    (37, 11, 20137), (38, 11, 20138), (39, 11, 20139), (40, 11, 20140), (41, 11, 20141), (42, 11, 20142),
    (43, 11, 20143), (44, 11, 20144), (45, 11, 20145), (46, 11, 20146), (47, 11, 20147), (48, 11, 20148),
    (49, 11, 20149), (50, 11, 20150), (51, 11, 20151), (52, 11, 20152), (53, 11, 20153), (54, 12, 20154),
    (55, 13, 20155), (56, 11, 20156), (57, 11, 20157), (58, 11, 20158), (59, 11, 20159), (60, 11, 20160),
    (61, 11, 20161), (62, 11, 20162), (63, 11, 20163), (64, 11, 20164), (65, 11, 20165), (66, 14, 20166)
GO
INSERT INTO [dbo].[ModulesStrings] ([IDLanguage], [IDModule], [IDDictionary], [StringText]) VALUES
    (44, 10, 1, N'Route {0}: the route type is not specified'),
    (44, 10, 2, N'Route {0} belongs to another receiver'),
    (44, 10, 3, N'Route {0}: the availability does not exist'),
    (44, 1, 30001, N'Field-bus setting not found'),
    (44, 1, 30002, N'No default field-bus profile for this interface'),
    (44, 1, 30003, N'Interface search ended'),
    (44, 1, 30004, N'Bus '),
    (44, 1, 30005, N'Field-bus port lost: '),
    (44, 1, 30006, N'Analogue input '),
    (44, 1, 30007, N'Digital input '),
    (44, 1, 30101, N'Wrong database version'),
    (44, 1, 30102, N'found'),
    (44, 1, 30103, N'expected'),
    (44, 1, 30104, N'Communication error'),
    (44, 1, 30105, N'Renvora plant'),
    (44, 1, 30106, N'Missing generic setting SmsDeviceID'),
    (44, 1, 30107, N'Missing generic setting FaxDeviceID'),
    (44, 1, 30108, N'Message sent'),
    (44, 1, 30109, N'Please check the remote dispatching module'),
    (44, 1, 30110, N'Sending notification failed'),
    (44, 1, 30120, N'Sending notification failed'),
    (44, 1, 30130, N'Data acquisition started'),
    (44, 1, 30131, N'Data acquisition stopped'),
    (44, 1, 30132, N'Maximum number of structure changes reached'),
    (44, 1, 20001, N'System'),
    (44, 1, 20002, N'Acquisition'),
    (44, 1, 20003, N'Scheduler'),
    (44, 1, 20004, N'Connections'),
    (44, 1, 20005, N'Network configuration'),
    (44, 1, 20006, N'Accounts'),
    (44, 1, 20007, N'Recipients'),
    (44, 1, 20008, N'Alarm management'),
    (44, 1, 20009, N'Layout'),
    (44, 1, 20010, N'Plant list'),
    (44, 1, 20011, N'Network commands'),
    (44, 1, 20012, N'Device parameters'),
    (44, 1, 20013, N'RVD'),
    (44, 1, 20014, N'Other'),
    (44, 1, 20101, N'System start-up'),
    (44, 1, 20102, N'System shut-down'),
    (44, 1, 20103, N'Acquisition start-up'),
    (44, 1, 20104, N'Acquisition shut-down'),
    (44, 1, 20105, N'Scheduler start-up'),
    (44, 1, 20106, N'Scheduler shut-down'),
    (44, 1, 20107, N'Incoming connection start-up'),
    (44, 1, 20108, N'Incoming connection shut-down'),
    (44, 1, 20109, N'Outgoing connection start-up'),
    (44, 1, 20110, N'Outgoing connection shut-down'),
    (44, 1, 20111, N'Network configuration scan'),
    (44, 1, 20112, N'Network configuration modify'),
    (44, 1, 20113, N'Group modify'),
    (44, 1, 20114, N'Group delete'),
    (44, 1, 20115, N'User modify'),
    (44, 1, 20116, N'User delete'),
    (44, 1, 20117, N'Recipients modify'),
    (44, 1, 20118, N'Recipients delete'),
    (44, 1, 20119, N'Recipients time interval modify'),
    (44, 1, 20120, N'Recipients time interval delete'),
    (44, 1, 20121, N'Alarm management modify'),
    (44, 1, 20122, N'Alarm management delete'),
    (44, 1, 20123, N'Alarm classes time interval modify'),
    (44, 1, 20124, N'Alarm classes time interval delete'),
    (44, 1, 20125, N'Scheduler settings modify'),
    (44, 1, 20126, N'Layout setup modify'),
    (44, 1, 20127, N'Plant list modify'),
    (44, 1, 20128, N'Plant list delete'),
    (44, 1, 20129, N'Power on'),
    (44, 1, 20130, N'Power off'),
    (44, 1, 20131, N'Light on'),
    (44, 1, 20132, N'Light off'),
    (44, 1, 20133, N'Defrost'),
    (44, 1, 20134, N'Keyboard lock'),
    (44, 1, 20135, N'Keyboard unlock'),
    (44, 1, 20136, N'Clock synchronization'),
    (44, 1, 20137, N'Soft start on'),
    (44, 1, 20138, N'Soft start off'),
    (44, 1, 20139, N'Reduced set on'),
    (44, 1, 20140, N'Reduced set off'),
    (44, 1, 20141, N'Aux on'),
    (44, 1, 20142, N'Aux off'),
    (44, 1, 20143, N'Cyclic regulator on'),
    (44, 1, 20144, N'Cyclic regulator off'),
    (44, 1, 20145, N'Autotuning on'),
    (44, 1, 20146, N'Autotuning off'),
    (44, 1, 20147, N'Start cycle'),
    (44, 1, 20148, N'Start cycle 2'),
    (44, 1, 20149, N'Stop cycle'),
    (44, 1, 20150, N'Reset cycle'),
    (44, 1, 20151, N'End cycle program'),
    (44, 1, 20152, N'Mute alarm'),
    (44, 1, 20153, N'Reset memo parameters'),
    (44, 1, 20154, N'Device parameter table modify'),
    (44, 1, 20155, N'RVD operations'),
    (44, 1, 20156, N'Fan on'),
    (44, 1, 20157, N'Fan off'),
    (44, 1, 20158, N'Customize'),
    (44, 1, 20159, N'Customize on'),
    (44, 1, 20160, N'Customize off'),
    (44, 1, 20161, N'Night and day on'),
    (44, 1, 20162, N'Night and day off'),
    (44, 1, 20163, N'Stand-by mode'),
    (44, 1, 20164, N'Heat mode'),
    (44, 1, 20165, N'Cool mode'),
    (44, 1, 20166, N'Other')
GO

-- =====================================================================================================
-- _AcquiredDB_x
-- =====================================================================================================
USE [_AcquiredDB_x]
GO

-- Acquired values; LogResID is VirtualResources.ID_VirtualResource.
CREATE TABLE [dbo].[HistoricalData] (
    [LogResID] int NOT NULL,
    [Value] float(53) NOT NULL,
    [TimeStamp] datetime NOT NULL
)
GO

CREATE TABLE [dbo].[TemporaryData] (
    [LogResID] int NOT NULL,
    [Value] float(53) NOT NULL,
    [TimeStamp] datetime NOT NULL
)
GO

-- Alarm transitions (FlashAlarm). AlarmState 1 raises the alarm, other states end it. The history
-- reads every column with Convert, so none is left NULL: ConfirmatorPhDestID 0 and
-- ConfirmationDateTime 1900-01-01 mean not confirmed.
CREATE TABLE [dbo].[FlashAlarms] (
    [Id_FlashAlarm] int IDENTITY(1,1) NOT NULL,
    [Ref_AlarmClassID] int NOT NULL DEFAULT (0),
    [Ref_VirtInstrumentID] int NOT NULL,
    [Ref_VirtInstrumentClassID] int NOT NULL DEFAULT (0),
    [AlarmCode] int NOT NULL,
    [AlarmValue] float(53) NOT NULL DEFAULT (0),
    [TimeStamp] datetime NOT NULL,
    [AlarmState] smallint NOT NULL DEFAULT (0),
    [ConfirmatorPhDestID] int NOT NULL DEFAULT (0),
    [ConfirmationDateTime] datetime NOT NULL DEFAULT ('1900-01-01 00:00:00'),
    [ExecStatus] int NOT NULL DEFAULT (0),
    CONSTRAINT [PK_FlashAlarms] PRIMARY KEY ([Id_FlashAlarm])
)
GO

-- Notes written when an alarm is acknowledged (FlashAlarmNotes: Id = Id_FlashAlarm).
CREATE TABLE [dbo].[FlashAlarmsNotes] (
    [Id_FlashAlarm] int NOT NULL,
    [Timestamp] datetime NOT NULL,
    [Note] nvarchar(1000) NULL,
    CONSTRAINT [PK_FlashAlarmsNotes] PRIMARY KEY ([Id_FlashAlarm], [Timestamp])
)
GO

CREATE TABLE [dbo].[FlashEvents] (
    [Id_FlashEvent] int IDENTITY(1,1) NOT NULL,
    [Ref_VirtInstrumentID] int NOT NULL,
    [EventCode] int NOT NULL,
    [EventValue] float(53) NOT NULL DEFAULT (0),
    [TimeStamp] datetime NOT NULL,
    [EventState] smallint NOT NULL DEFAULT (0),
    [ExecStatus] int NOT NULL DEFAULT (0),
    CONSTRAINT [PK_FlashEvents] PRIMARY KEY ([Id_FlashEvent])
)
GO

-- Resource values stored with an alarm or event (AlarmContext).
CREATE TABLE [dbo].[AlarmsContext] (
    [Id_AlarmsCtx] int IDENTITY(1,1) NOT NULL,
    [Id_FlashAlarm] int NOT NULL,
    [LogResID] int NOT NULL,
    [Value] float(53) NOT NULL DEFAULT (0),
    [Timestamp] datetime NOT NULL,
    [VirtInstName] nvarchar(100) NULL,
    [VirtResName] nvarchar(100) NULL,
    [MeasureUnitID] int NOT NULL DEFAULT (0),
    [ResourceType] smallint NOT NULL DEFAULT (0),
    [ResourceCode] int NOT NULL DEFAULT (0),
    CONSTRAINT [PK_AlarmsContext] PRIMARY KEY ([Id_AlarmsCtx])
)
GO

CREATE TABLE [dbo].[EventsContext] (
    [Id_EventsCtx] int IDENTITY(1,1) NOT NULL,
    [Id_FlashEvent] int NOT NULL,
    [LogResID] int NOT NULL,
    [Value] float(53) NOT NULL DEFAULT (0),
    [Timestamp] datetime NOT NULL,
    [VirtInstName] nvarchar(100) NULL,
    [VirtResName] nvarchar(100) NULL,
    [MeasureUnitID] int NOT NULL DEFAULT (0),
    [ResourceType] smallint NOT NULL DEFAULT (0),
    [ResourceCode] int NOT NULL DEFAULT (0),
    CONSTRAINT [PK_EventsContext] PRIMARY KEY ([Id_EventsCtx])
)
GO

-- Recipients (LogicalDestinations, Receiver) and their routes (PhysDestinations, Route).
-- ActionCode of a route: 1 fax, 2 SMS, 3 e-mail; Status 0 enabled.
CREATE TABLE [dbo].[LogicalDestinations] (
    [Id_LogDest] int NOT NULL,
    [Name] nvarchar(50) NULL,
    [Description] nvarchar(255) NULL,
    [Password] nvarchar(50) NULL,
    [InUse] smallint NOT NULL DEFAULT (0),
    [rowguid] uniqueidentifier NULL,
    CONSTRAINT [PK_LogicalDestinations] PRIMARY KEY ([Id_LogDest])
)
GO

CREATE TABLE [dbo].[PhysDestinations] (
    [Id_PhysDest] int NOT NULL,
    [Ref_IdLogDest] int NOT NULL,
    [Status] smallint NOT NULL DEFAULT (0),
    [ActionCode] smallint NOT NULL,
    [Description] nvarchar(50) NULL,
    [Address] nvarchar(100) NULL,
    [PriorityLevel] smallint NOT NULL DEFAULT (1),
    [InUse] smallint NOT NULL DEFAULT (0),
    [UnavailableTimeout] int NOT NULL DEFAULT (1),
    [StartUnavailable] datetime NULL,
    [Ref_IdRouterType] int NOT NULL DEFAULT (1),
    [rowguid] uniqueidentifier NULL,
    CONSTRAINT [PK_PhysDestinations] PRIMARY KEY ([Id_PhysDest])
)
GO

-- Notifications sent for an alarm. Receiver.Save/Delete turn the error of constraint
-- Notifications_FK1 (a route still named by a notification) into their own message.
CREATE TABLE [dbo].[Notifications] (
    [Id_Notification] int IDENTITY(1,1) NOT NULL,
    [Ref_IdFlashAlarm] int NOT NULL,
    [Ref_IdPhysDest] int NOT NULL,
    [Ref_IdLogDest] int NOT NULL DEFAULT (0),
    [ActionCode] smallint NOT NULL DEFAULT (0),
    [NotifState] smallint NOT NULL DEFAULT (0),
    [SendNotifTime] datetime NULL,
    [MsgText] nvarchar(1000) NULL,
    CONSTRAINT [PK_Notifications] PRIMARY KEY ([Id_Notification]),
    CONSTRAINT [Notifications_FK1] FOREIGN KEY ([Ref_IdPhysDest]) REFERENCES [dbo].[PhysDestinations] ([Id_PhysDest])
)
GO

CREATE TABLE [dbo].[RoutingSim] (
    [ID] int IDENTITY(1,1) NOT NULL,
    [Ref_IdFlashAlarm] int NOT NULL DEFAULT (0),
    [Ref_IdPhysDest] int NOT NULL DEFAULT (0),
    [ActionCode] smallint NOT NULL DEFAULT (0),
    [SimTime] datetime NULL,
    CONSTRAINT [PK_RoutingSim] PRIMARY KEY ([ID])
)
GO

-- Alarm classes. ActionCodesList: comma separated action codes, "#<Id_LogDest>" recipients and
-- "@..." digital outputs (Vw_DigitalOutputs.ID). Class 0 is "no class", 9999 the default class.
CREATE TABLE [dbo].[AlarmClasses] (
    [AlarmClassID] int NOT NULL,
    [bConfirmExpected] bit NOT NULL DEFAULT (0),
    [bStoreConfirmationDateTime] bit NOT NULL DEFAULT (1),
    [bStoreInDB] bit NOT NULL DEFAULT (1),
    [ConfirmationTimeout] int NOT NULL DEFAULT (1),
    [TimeToLive] int NOT NULL DEFAULT (0),
    [ActionCodesList] varchar(1000) NULL,
    [rowguid] uniqueidentifier NULL,
    CONSTRAINT [PK_AlarmClasses] PRIMARY KEY ([AlarmClassID])
)
GO

-- Class names; the code writes them under CountryCode 39.
CREATE TABLE [dbo].[AlarmClassesDictionary] (
    [AlarmClassID] int NOT NULL,
    [CountryCode] int NOT NULL,
    [Description] nvarchar(50) NULL,
    [rowguid] uniqueidentifier NULL,
    CONSTRAINT [PK_AlarmClassesDictionary] PRIMARY KEY ([AlarmClassID], [CountryCode])
)
GO

-- Which alarm (code, state 1 begin / 0 end) of which virtual instrument goes to which class.
CREATE TABLE [dbo].[AlarmClassesConnection] (
    [Ref_AlarmClassID] int NOT NULL,
    [Ref_IdVIClass] int NOT NULL,
    [Ref_AlarmCode] int NOT NULL,
    [AlarmState] smallint NOT NULL,
    [Ref_PlantID] int NOT NULL DEFAULT (1),
    [rowguid] uniqueidentifier NULL,
    CONSTRAINT [PK_AlarmClassesConnection] PRIMARY KEY ([Ref_AlarmClassID], [Ref_IdVIClass], [Ref_AlarmCode], [AlarmState])
)
GO

-- Action codes by language (AlarmClassAction); ScopeRange 2 marks route-only actions.
CREATE TABLE [dbo].[ActionCodes] (
    [ActionCode] smallint NOT NULL,
    [CountryCode] int NOT NULL,
    [Description] nvarchar(100) NULL,
    [ScopeRange] smallint NOT NULL DEFAULT (0),
    CONSTRAINT [PK_ActionCodes] PRIMARY KEY ([ActionCode], [CountryCode])
)
GO

-- Alarm code texts by language (AlarmsDictionary); AlarmType 2 marks user codes.
CREATE TABLE [dbo].[AlarmsDictionary] (
    [AlarmCode] int NOT NULL,
    [CountryCode] int NOT NULL,
    [AlarmType] smallint NOT NULL DEFAULT (1),
    [Description] nvarchar(255) NULL,
    [ShortDescription] nvarchar(50) NULL,
    CONSTRAINT [PK_AlarmsDictionary] PRIMARY KEY ([AlarmCode], [CountryCode])
)
GO

-- Time interval sets (Availability, ResponsivityPeriod). IDSet 0 is ALWAYS, 1..9999 the user sets,
-- 10000 the default responsivity period of the alarm classes. bDay0..bDay6 are Monday..Sunday.
CREATE TABLE [dbo].[IntervalSets] (
    [IDSet] int NOT NULL,
    [Description] nvarchar(50) NULL,
    [Note] nvarchar(255) NULL,
    [StartTime] datetime NULL,
    [StopTime] datetime NULL,
    [bDay0] bit NOT NULL DEFAULT (1),
    [bDay1] bit NOT NULL DEFAULT (1),
    [bDay2] bit NOT NULL DEFAULT (1),
    [bDay3] bit NOT NULL DEFAULT (1),
    [bDay4] bit NOT NULL DEFAULT (1),
    [bDay5] bit NOT NULL DEFAULT (1),
    [bDay6] bit NOT NULL DEFAULT (1),
    [rowguid] uniqueidentifier NULL,
    CONSTRAINT [PK_IntervalSets] PRIMARY KEY ([IDSet])
)
GO

-- Date ranges of a set; time of day and days are copied from the set. Id_Interval 10000 and 10001
-- are the system ones; a saved set's intervals are numbered after the highest Id_Interval.
CREATE TABLE [dbo].[TimeIntervals] (
    [Id_Interval] int NOT NULL,
    [Ref_IDSet] int NOT NULL,
    [StartDate] datetime NOT NULL,
    [StopDate] datetime NOT NULL,
    [StartTime] datetime NULL,
    [StopTime] datetime NULL,
    [bDay0] bit NOT NULL DEFAULT (1),
    [bDay1] bit NOT NULL DEFAULT (1),
    [bDay2] bit NOT NULL DEFAULT (1),
    [bDay3] bit NOT NULL DEFAULT (1),
    [bDay4] bit NOT NULL DEFAULT (1),
    [bDay5] bit NOT NULL DEFAULT (1),
    [bDay6] bit NOT NULL DEFAULT (1),
    [rowguid] uniqueidentifier NULL,
    CONSTRAINT [PK_TimeIntervals] PRIMARY KEY ([Id_Interval])
)
GO

-- Sets linked to alarm classes and to routes.
CREATE TABLE [dbo].[Rel_ISetAlarmClass] (
    [Ref_IDAlarmClass] int NOT NULL,
    [Ref_IDSet] int NOT NULL,
    [Inclusive] bit NOT NULL DEFAULT (1),
    CONSTRAINT [PK_Rel_ISetAlarmClass] PRIMARY KEY ([Ref_IDAlarmClass], [Ref_IDSet])
)
GO

CREATE TABLE [dbo].[Rel_ISetPhysDest] (
    [Ref_IDPhysDest] int NOT NULL,
    [Ref_IDSet] int NOT NULL,
    [ExtendedTime] int NOT NULL DEFAULT (0),
    [Inclusive] bit NOT NULL DEFAULT (1),
    CONSTRAINT [PK_Rel_ISetPhysDest] PRIMARY KEY ([Ref_IDPhysDest], [Ref_IDSet])
)
GO

-- The time intervals of each alarm class and of each route, rebuilt by st_BuildTIntAlmClasses and
-- st_BuildTIntPhDest from the links above.
CREATE TABLE [dbo].[TimeIntervalsAlarmCls] (
    [Ref_IdAlarmClassCnx] int NOT NULL,
    [Id_Interval] int NOT NULL,
    [Ref_IDSet] int NOT NULL,
    [StartDate] datetime NOT NULL,
    [StopDate] datetime NOT NULL,
    [StartTime] datetime NULL,
    [StopTime] datetime NULL,
    [bDay0] bit NOT NULL DEFAULT (1),
    [bDay1] bit NOT NULL DEFAULT (1),
    [bDay2] bit NOT NULL DEFAULT (1),
    [bDay3] bit NOT NULL DEFAULT (1),
    [bDay4] bit NOT NULL DEFAULT (1),
    [bDay5] bit NOT NULL DEFAULT (1),
    [bDay6] bit NOT NULL DEFAULT (1),
    [Inclusive] bit NOT NULL DEFAULT (1),
    CONSTRAINT [PK_TimeIntervalsAlarmCls] PRIMARY KEY ([Ref_IdAlarmClassCnx], [Id_Interval])
)
GO

CREATE TABLE [dbo].[TimeIntervalsPhDest] (
    [Ref_PhysDestID] int NOT NULL,
    [Id_Interval] int NOT NULL,
    [Ref_IDSet] int NOT NULL,
    [StartDate] datetime NOT NULL,
    [StopDate] datetime NOT NULL,
    [StartTime] datetime NULL,
    [StopTime] datetime NULL,
    [bDay0] bit NOT NULL DEFAULT (1),
    [bDay1] bit NOT NULL DEFAULT (1),
    [bDay2] bit NOT NULL DEFAULT (1),
    [bDay3] bit NOT NULL DEFAULT (1),
    [bDay4] bit NOT NULL DEFAULT (1),
    [bDay5] bit NOT NULL DEFAULT (1),
    [bDay6] bit NOT NULL DEFAULT (1),
    [ExtendedTime] int NOT NULL DEFAULT (0),
    [Inclusive] bit NOT NULL DEFAULT (1),
    CONSTRAINT [PK_TimeIntervalsPhDest] PRIMARY KEY ([Ref_PhysDestID], [Id_Interval])
)
GO

-- Scheduled tasks (SchedulerTask) and the resources of each (AutomatiReportVar). InternalType packs
-- action base, command and periodicity (038 SchedulerConfigurator).
CREATE TABLE [dbo].[AutomatiReport] (
    [ID_Report] int NOT NULL,
    [Name] nvarchar(50) NOT NULL,
    [Description] nvarchar(255) NULL,
    [InternalType] int NOT NULL DEFAULT (0),
    [Enabled] bit NOT NULL DEFAULT (1),
    [ExportFileName] nvarchar(255) NULL,
    [ReportWeekMonth] bit NOT NULL DEFAULT (0),
    [StartTime] datetime NULL,
    [PeriodValue] int NOT NULL DEFAULT (0),
    [ReportWeekDay] smallint NOT NULL DEFAULT (0),
    [ReportNWorDay] smallint NOT NULL DEFAULT (0),
    [ReportEnableTime1] bit NOT NULL DEFAULT (0),
    [ReportEnableTime2] bit NOT NULL DEFAULT (0),
    [ReportEnableTime3] bit NOT NULL DEFAULT (0),
    [NextPrintTime] nvarchar(50) NULL,
    [NextPrintTime0] nvarchar(50) NULL,
    [NextPrintTime1] nvarchar(50) NULL,
    [NextPrintTime2] nvarchar(50) NULL,
    [NextPrintTime3] nvarchar(50) NULL,
    [LastPrintTime] nvarchar(50) NULL,
    [RerortRecoveryLost] bit NOT NULL DEFAULT (0),
    CONSTRAINT [PK_AutomatiReport] PRIMARY KEY ([ID_Report])
)
GO

CREATE TABLE [dbo].[AutomatiReportVar] (
    [ID_Report] int NOT NULL,
    [ID_Var] int NOT NULL,
    CONSTRAINT [PK_AutomatiReportVar] PRIMARY KEY ([ID_Report], [ID_Var])
)
GO

-- Alarm classes with their name (the names are written under CountryCode 39).
CREATE VIEW [dbo].[Vw_AlarmClasses] AS
    SELECT C.AlarmClassID, D.Description, C.ActionCodesList
      FROM AlarmClasses C
      LEFT OUTER JOIN AlarmClassesDictionary D ON D.AlarmClassID = C.AlarmClassID AND D.CountryCode = 39
     WHERE C.AlarmClassID <> 0
GO

-- Alarm codes of the configured plant that have a text, by language.
CREATE VIEW [dbo].[Vw_AlarmsAvailable] AS
    SELECT DISTINCT D.AlarmCode, D.CountryCode, D.Description AS AlarmDesc
      FROM AlarmsDictionary D
      INNER JOIN _ConfigDB_x.dbo.VirtualResources V ON V.EventAlarmCode = D.AlarmCode AND V.ResourceType = 4
GO

-- Digital outputs (ResourceType 6) of the plant. ID is the token stored in ActionCodesList:
-- "@<ResourceCode>-<InterfacePort>-<NetworkAddress>-1".
CREATE VIEW [dbo].[Vw_DigitalOutputs] AS
    SELECT CONCAT('@', R.ResourceCode, '-', N.InterfacePort, '-', I.NetworkAddress, '-1') AS ID,
           CONCAT(I.Description, ' - ', R.Name) AS Description
      FROM _ConfigDB_x.dbo.PhysResources R
      INNER JOIN _ConfigDB_x.dbo.PhysInstruments I ON I.ID_PhysInstrument = R.REF_IDPhysInstrument
      INNER JOIN _ConfigDB_x.dbo.Networks N ON N.ID_Network = I.Ref_IDNet
     WHERE R.ResourceType = 6
GO

-- -----------------------------------------------------------------------------------------------------
-- _AcquiredDB_x seed rows: the system classes and sets that DBMWrapper.DeleteAlarmHistoryTables keeps
-- (classes 0 and 9999, sets 0 and 10000, one interval each, class 9999 linked to set 10000), and the
-- action codes.
-- -----------------------------------------------------------------------------------------------------
INSERT INTO [dbo].[AlarmClasses] ([AlarmClassID], [bConfirmExpected], [bStoreConfirmationDateTime], [bStoreInDB], [ConfirmationTimeout], [TimeToLive], [ActionCodesList]) VALUES
    (0, 0, 1, 1, 1, 0, ''),
    (9999, 0, 1, 1, 1, 0, '')
GO
INSERT INTO [dbo].[AlarmClassesDictionary] ([AlarmClassID], [CountryCode], [Description]) VALUES
    (0, 39, N'No class'),
    (9999, 39, N'Default')
GO
INSERT INTO [dbo].[IntervalSets] ([IDSet], [Description], [Note], [StartTime], [StopTime]) VALUES
    (0, N'ALWAYS', N'', '2000-01-01 00:00:00', '2000-01-01 23:59:00'),
    (10000, N'DEFAULT', N'', '2000-01-01 00:00:00', '2000-01-01 23:59:00')
GO
INSERT INTO [dbo].[TimeIntervals] ([Id_Interval], [Ref_IDSet], [StartDate], [StopDate], [StartTime], [StopTime]) VALUES
    (10000, 0, '2000-01-01 00:00:00', '2000-12-31 00:00:00', '2000-01-01 00:00:00', '2000-01-01 23:59:00'),
    (10001, 10000, '2000-01-01 00:00:00', '2000-12-31 00:00:00', '2000-01-01 00:00:00', '2000-01-01 23:59:00')
GO
INSERT INTO [dbo].[Rel_ISetAlarmClass] ([Ref_IDAlarmClass], [Ref_IDSet], [Inclusive]) VALUES
    (9999, 10000, 1)
GO

-- Alarm_Categories: a deleted class takes its responsivity period links with it (AlarmClass.DeleteAlarmClass
-- deletes the class rows only), so the next class, which takes the freed number, can link its periods and a
-- timeframe it used can be deleted.
ALTER TABLE [dbo].[Rel_ISetAlarmClass] ADD CONSTRAINT [Rel_ISetAlarmClass_FK1] FOREIGN KEY ([Ref_IDAlarmClass])
    REFERENCES [dbo].[AlarmClasses] ([AlarmClassID]) ON DELETE CASCADE
GO
INSERT INTO [dbo].[TimeIntervalsAlarmCls] ([Ref_IdAlarmClassCnx], [Id_Interval], [Ref_IDSet], [StartDate], [StopDate], [StartTime], [StopTime]) VALUES
    (9999, 10001, 10000, '2000-01-01 00:00:00', '2000-12-31 00:00:00', '2000-01-01 00:00:00', '2000-01-01 23:59:00')
GO
-- Codes of EnumeratedActionType; 1..3 are the route kinds (RecipientsActionCode), not class actions.
INSERT INTO [dbo].[ActionCodes] ([ActionCode], [CountryCode], [Description], [ScopeRange]) VALUES
    (1, 44, N'Send fax', 2),
    (2, 44, N'Send SMS', 2),
    (3, 44, N'Send e-mail', 2),
    (5, 44, N'Print alarm message', 0),
    (7, 44, N'Display popup', 0),
    (8, 44, N'Send alarm message to recipients', 1),
    (11, 44, N'Activate alarm relay', 1)
GO
-- The no-link alarm every device has (AlarmCodes.NoLinkCode).
INSERT INTO [dbo].[AlarmsDictionary] ([AlarmCode], [CountryCode], [AlarmType], [Description], [ShortDescription]) VALUES
    (1637, 44, 1, N'No link', N'NL')
GO

-- =====================================================================================================
-- _RestoreDB_x: data restored from the backup files by st_LoadDBRestore (see Routines.sql for the
-- file layout).
-- =====================================================================================================
USE [_RestoreDB_x]
GO

-- The plant the restored files come from and what was restored. PlantType 0 NET, 1 COMPACT, 4 TWIN;
-- InsertType 0 data and alarms, 1 data only, 2 alarms only.
CREATE TABLE [dbo].[PlantInfo] (
    [PlantType] int NOT NULL,
    [PlantName] varchar(50) NOT NULL,
    [PlantDescription] varchar(50) NULL,
    [InsertType] int NOT NULL DEFAULT (0),
    [StartAnnoMese] char(6) NULL,
    [EndAnnoMese] char(6) NULL,
    CONSTRAINT [PK_PlantInfo] PRIMARY KEY ([PlantType])
)
GO

CREATE TABLE [dbo].[VirtualConfHist] (
    [IDNetConfig] int NOT NULL,
    [TimeStamp] datetime NOT NULL,
    [StartVirtInstrID] int NOT NULL DEFAULT (0),
    [EndVirtInstrID] int NOT NULL DEFAULT (0),
    CONSTRAINT [PK_VirtualConfHist] PRIMARY KEY ([IDNetConfig])
)
GO

CREATE TABLE [dbo].[VirtualConfxVirtualInst] (
    [IdVirtualConf] int NOT NULL,
    [IdVirtualInstr] int NOT NULL,
    [VIName] nvarchar(100) NULL,
    CONSTRAINT [PK_VirtualConfxVirtualInst] PRIMARY KEY ([IdVirtualConf], [IdVirtualInstr])
)
GO

CREATE TABLE [dbo].[VirtualInstxVirtualRes] (
    [IdVirtualInst] int NOT NULL,
    [IdVirtualRes] int NOT NULL,
    [VRName] nvarchar(100) NULL,
    [VRResType] smallint NOT NULL DEFAULT (0),
    [VRMeasureUnit] int NOT NULL DEFAULT (0),
    CONSTRAINT [PK_VirtualInstxVirtualRes] PRIMARY KEY ([IdVirtualInst], [IdVirtualRes])
)
GO

CREATE TABLE [dbo].[HistoricalData] (
    [LogResID] int NOT NULL,
    [Value] float(53) NOT NULL,
    [TimeStamp] datetime NOT NULL
)
GO

CREATE TABLE [dbo].[FlashAlarms] (
    [Ref_VirtInstrumentID] int NOT NULL,
    [AlarmCode] int NOT NULL,
    [TimeStamp] datetime NOT NULL,
    [AlarmState] smallint NOT NULL DEFAULT (0),
    [ExecStatus] int NOT NULL DEFAULT (0)
)
GO

-- =====================================================================================================
-- Master: the default sizes (MB) of the two databases, kept by st_SetDefaultDBSize and read by
-- fc_DefaultCfgDBSize/fc_DefaultAcqDBSize. DBType is "Cfg" or "Acq".
-- =====================================================================================================
USE [Master]
GO

CREATE TABLE [dbo].[DefaultDBSizes] (
    [DBType] varchar(4) NOT NULL,
    [DBSize] int NOT NULL,
    CONSTRAINT [PK_DefaultDBSizes] PRIMARY KEY ([DBType])
)
GO
INSERT INTO [dbo].[DefaultDBSizes] ([DBType], [DBSize]) VALUES
    ('Cfg', 500),
    ('Acq', 1500)
GO
