using System;

namespace Ixvoto.Constants {

	/// <summary>
	/// Enumerates the states an alarm can assume.
	/// </summary>
	public enum AlarmsStatus
	{
		/// <summary>
		/// Not yet defined
		/// </summary>
		None = -2,
		/// <summary>
		/// The alarm is sleeping. The inhibition interval must still end for the alarm to become active.
		/// </summary>
		Sleeping = -1,
		/// <summary>
		/// The alarm just stopped
		/// </summary>
		Ended = 0,
		/// <summary>
		/// The alarm has been confirmed
		/// </summary>
		Confirmed = 1,
		/// <summary>
		/// The alarm is ringing now
		/// </summary>
		Active = 2,
	}

	/// <summary>
	/// These are const, so their values are copied into every assembly that uses them. A change
	/// only takes effect after those assemblies are rebuilt.
	/// </summary>
	public static class ApplicationConstants {
		/// <summary>
		/// Same text as InterfaceHardwareTypes.SUPERVISOR.
		/// </summary>
		public const String ApplicationName = "RenvoraGo";
		public const String ApplicationShortName = "Go";
	}

	/// <summary>
	/// Internal is 0 and is the default value of a field of this type.
	/// </summary>
	public enum ArchiveLocation
	{
		/// <summary>
		/// Built-in hard disk
		/// </summary>
		Internal,
		/// <summary>
		/// SD Card disk
		/// </summary>
		SdCard,
	}

	/// <summary>
	/// Enumerates the outcomes of an authentication. Normally you should use <see cref="AuthenticationResults"/>.Error, unless the standard does not provide for a specific reason.
	/// Note that a "successful" authentication can provide different situations, that's why the status is a Bit field.
	/// </summary>
	[Flags]
	public enum AuthenticationResults
	{
		/// <summary>
		/// The authentication process succeeded
		/// </summary>
		Succeded = 0,
		/// <summary>
		/// The authentication process succeeded, but there is already a user logged in
		/// </summary>
		AlreadyLoggedIn = 1,
		/// <summary>
		/// This username does not exist
		/// </summary>
		WrongUsername = 2,
		/// <summary>
		/// The provided password does not fit the one for this user
		/// </summary>
		WrongPassword = 4,
		/// <summary>
		/// The user is disabled
		/// </summary>
		DisabledUser = 8,
		/// <summary>
		/// The authentication process failed because there is no available session
		/// </summary>
		NoSessionAvailable = 16,
		/// <summary>
		/// Unknown error
		/// </summary>
		Error = 32,
	}

	public static class BootstrapConstants {
		/// <summary>
		/// Semaphore file that triggers the boot patcher in those unusual situations where the important files are locked by the main application (i.e. MessageClientApp)
		/// </summary>
		public const String SemaphoreFileApplicationJustUpgraded = "JustUpgraded";
		/// <summary>
		/// Each subfolder name ends with a backslash, so a base path, a subfolder name and a file
		/// name can be joined by plain concatenation. The base path must end with a separator
		/// itself.
		/// </summary>
		public const String UpgradeApplicationSubfolder = @"Application\";
		public const String UpgradeDriverSubfolder = @"Drivers\";
		public const String UpgradeLanguagesSubfolder = @"Languages\";
		public const String UpgradeLicenseSubfolder = @"License\";
		public const String UpgradeOsSubfolder = @"OS\";

	}

	/// <summary>
	/// Succeded is 0, so check it with == Succeded. HasFlag(Succeded) is true for every result. The
	/// failure bits can be combined, for example 1 | 2 = 3.
	/// </summary>
	[Flags]
	public enum BusinessFunctionAccessingResult
	{
		/// <summary>
		/// The request was successfull
		/// </summary>
		Succeded = 0,
		/// <summary>
		/// The request failed because there are not enough concurrent functions left
		/// </summary>
		FailedByConcurrency = 1,
		/// <summary>
		/// The request failed because the user has not permissions
		/// </summary>
		FailedByPermissions = 2,
		/// <summary>
		/// The request failed because the business function is disabled
		/// </summary>
		FailedByBusinessFunctionDisabled = 4

	}

	/// <summary>
	/// Explicit values keep each status on the same number if members are reordered.
	/// </summary>
	public enum DataAcquisitionStatus
	{
		/// <summary>
		/// Not yet defined
		/// </summary>
		None = 0,
		/// <summary>
		/// Data prediction is currently working, acquiring last values sent over network
		/// </summary>
		Running = 1,
		/// <summary>
		/// Data prediction is currently not working, resources should be showing their last values
		/// </summary>
		NotRunning = 2,
		/// <summary>
		/// Despite all corrective measures, some device still did not send their last values and data prediction had to be disabled
		/// </summary>
		Errors = 3,
		/// <summary>
		/// Data is not computable due to some network problem
		/// </summary>
		NotComputable = 4,
	}

	public enum DataTransferInitiative {
		/// <summary>
		/// The data on the client side are static and you must retrieve data from the server
		/// </summary>
		Client,
		/// <summary>
		/// The server will send the data to the client (event driven)
		/// </summary>
		Server,
		/// <summary>
		/// Planned for future use: the server tries to send data to the client and the client will retrieve data from the server, if the connection allows it
		/// </summary>
		ClientAndServer,

		Push = Server,
	}

	/// <summary>
	/// Type of value encoded in the DataValueBean.DataValue.
	/// Numeric type carries always double values (no WORD here).
	/// Not confuse with GenericDataFormat
	/// </summary>
	public enum DataValueType
	{
		/// <summary>
		/// These members have no explicit values, so their numbers follow their position (String 0,
		/// Numeric 1, Boolean 2, Time 3). Inserting a member shifts the later ones.
		/// </summary>
		String,
		Numeric,
		Boolean,

		/// <summary>
		/// Type of value of format hh:mm:ss:ddd (hour:min:sec:millisec). Used for duration type fields.
		/// </summary>
		Time,

		// Names the data-acquisition engine uses.
		TEXT = String,
		NUMERIC = Numeric,
		BOOLEAN = Boolean,
		DATE = Time,
		NumericDataValueType = Numeric,
		// Names the driver generator uses; the ones it tells apart from the others in one switch get values of their own.
		Text = String,
		Bool = Boolean,
		Long = Boolean,
		Decimal = Numeric,
		Double = Numeric,
		Real = Numeric,
		Signed = 10,
		Unsigned = 11,
		None = 12,
		Memory = 13,
		Primary = 14,
	};

	/// <summary>
	/// Days of the week as bit flags
	/// </summary>
	[Flags]
	public enum DaysOfWeek
	{
		/// <summary>
		/// None is zero, so an empty schedule compares equal to None. HasFlag(None) is true for
		/// every value.
		/// </summary>
		None = 0,

		Sunday = 1,
		Monday = 2,
		Tuesday = 4,
		Wednesday = 8,
		Thursday = 16,
		Friday = 32,
		Saturday = 64,

		/// <summary>
		/// The seven day bits combine to 127 (0x7F). Any set of days is a subset of this value.
		/// </summary>
		All = (Sunday | Monday | Tuesday | Wednesday | Thursday | Friday | Saturday),
	}

	/// <summary>
	/// State of a configured device
	/// </summary>
	public enum DeviceState
	{
		/// <summary>
		/// Not yet defined
		/// </summary>
		None = 0,
		/// <summary>
		/// The row has not changed
		/// </summary>
		Unchanged = 1,
		/// <summary>
		/// The row has been changed
		/// </summary>
		Replaced = 2,
		/// <summary>
		/// The row is new and unused so far
		/// </summary>
		New = 3,
		/// <summary>
		/// There is a device number configured, but no device has been detected on the bus
		/// </summary>
		NotDetected = 4,
		/// <summary>
		/// The device number detected on the bus is not supported by the current driver
		/// </summary>
		NotSupported = 5,
		/// <summary>
		/// The device number has not been configured
		/// </summary>
		Unknown = 6,
	}

	/// <summary>
	/// Provides information about the availability of the driver belonging to an interface
	/// </summary>
	public enum DriverInfo {
		/// <summary>
		/// The driver information is not available
		/// </summary>
		NotAvailable,
		/// <summary>
		/// The DriverId is set, but the driver is not yet available
		/// </summary>
		DriverNotFound,
		/// <summary>
		/// The driver has been found
		/// </summary>
		DriverFound,

		// Names the data-acquisition engine uses.
		Undefined = NotAvailable,
		UniversalDriver = DriverFound,
	}

	/// <summary>
	/// Enumerates the ways in which to display the acquired historical data
	/// </summary>
	public enum HistoricalDataDisplayMode
	{
		/// <summary>
		/// None is 0 and is the default value.
		/// </summary>
		None,
		/// <summary>
		/// Static grid of values
		/// </summary>
		Table,
		/// <summary>
		/// Graphical representation over a time line
		/// </summary>
		Chart,
	}

	/// <summary>
	/// These strings are const and used as literal values, so a change in spelling or letter case
	/// changes what they compare equal to.
	/// </summary>
	public static class InterfaceHardwareTypes {
		/// <summary>
		/// LAN Adapter
		/// </summary>
		public const String LAN_ADAPTER = "LAN Adapter";
		/// <summary>
		/// LAN Adapter WiFi
		/// </summary>
		public const String LAN_ADAPTER_WIFI = "LAN Adapter WiFi";
		/// <summary>
		/// acutal COM port of a native interface (deprecated notation)
		/// </summary>
		public const String NATIVE = "COM";
		/// <summary>
		/// Smart Adapter SA
		/// </summary>
		public const String SM = "Serial Adapter";
		/// <summary>
		/// Modbus TCP
		/// </summary>
		public const String MODBUS_TCP = "Modbus Tcp";
		/// <summary>
		/// PC Interface
		/// </summary>
		public const String PC_INTERFACE = "PC Interface";
		/// <summary>
		/// RenvoraGo Supervisor
		/// </summary>
		public const String SUPERVISOR = "RenvoraGo";
	}

	/// <summary>
	/// Kinds of logical data change
	/// </summary>
	public enum LogicalDataChange
	{
		/// <summary>
		/// Maintenance is 0 and is the default value of a field of this type.
		/// </summary>
		Maintenance,
		Naming,
		FieldBus
	}

	/// <summary>
	/// This enumeration is used with the proxy pattern
	/// to acknowledge parameters corresponding to
	/// (A)synchronous access over the supervisor
	/// </summary>
	public enum ManagerType {
		/// <summary>
		/// Synchronous calls are the default
		/// </summary>
		CompactProxy,
	}

	/// <summary>
	/// Specifies the nature of a device from the interface side across the branch
	/// </summary>
	public enum NetworkInterfaceHardwareType
	{
		/// <summary>
		/// This supervised resource has no interface defined
		/// </summary>
		None = 0,
		/// <summary>
		/// With this interface, the commands are sent directly over the serial port
		/// </summary>
		Native = 1,
		/// <summary>
		/// With this interface, the commands are sent in the RenvoraNet protocoll over the ethernet interface of a computer
		/// </summary>
		LanAdapter = 2,
		/// <summary>
		/// With this interface, the commands are sent directly over the serial porst of a PC (WIN32 apps)
		/// </summary>
		PcInterface = 3,
		/// <summary>
		/// External tools and applications communicate with this virtual LAN Adapter via IP loopback
		/// This way developers are shielded from managing network protocol complexity
		/// </summary>
		VirtualLANAdapter = 4,
		/// <summary>
		/// Smart interface can both transmit commands and messages and have a TX program running on their own
		/// </summary>
		SmInterface = 5,
		/// <summary>
		/// Modbus TCP implementation
		/// </summary>
		ModbusTcp = 6,

		// Names the data-acquisition engine uses.
		HWT_RS232_PORT = Native,
		HWT_PCI_OVER_UDP = LanAdapter,
		HWT_PCI_COMPATIBLE = PcInterface,
		HWT_RS232_PORT_OVER_UDP = VirtualLANAdapter,
		HWT_SMART_ADAPTER = SmInterface,
		HWT_TCP_IP_OVER_UDP = ModbusTcp,
		RS232IFS = Native,
		Lon10 = LanAdapter,
		ServerMicronetInterface = SmInterface,
	}

	/// <summary>
	/// It is assumed that once the interface state have been verified to be ok (SystemOK), it will stay so forever.
	/// It is a semaphore to play code only once after the interface has been startep , and is used in DLCSocketHandler.waitForWrites()
	/// </summary>
	[Flags]
	public enum NetworkInterfaceStatus
	{
		/// <summary>
		/// Not yet defined: this state happens when the branch communication has never been working since this instance of the interface has been created and not a single known packet has been broadcasted
		/// </summary>
		None,
		/// <summary>
		/// The inteface has been opened, but the status of the field bus connection is still unknown 
		/// </summary>
		Initialized = 1,
		/// <summary>
		/// The inteface has been opened and actually reached a device , so the status of the field bus connection is legitimately 'ok'
		/// </summary>
		FieldBusInitialized  = (Initialized << 1),
		/// <summary>
		/// The hardware inteface that operates the field bus connection has been properly detected , no matter if it is a native , SA or PC Interface
		/// </summary>
		InterfaceKeyDetected  = (FieldBusInitialized << 1),
		/// <summary>
		/// The status of this network interface is continuously polled by the FieldBusManagerThreadStatusUpdater, and this result has to be computed once and for all
		/// </summary>
		SystemOK = (Initialized | FieldBusInitialized | InterfaceKeyDetected),

		// Name the data-acquisition engine uses.
		InterfaceCanBeQueried = InterfaceKeyDetected,
	}

	/// <summary>
	/// How the interface sends commands to the peripherals on the field bus
	/// </summary>
	[Flags]
	public enum NetworkProtocol
	{
		/// <summary>
		/// Zero means no protocol is chosen. HasFlag(None) is always true, so test None with ==
		/// instead.
		/// </summary>
		None,
		/// <summary>
		/// Use the Ixvoto proprietary protocol (as opposed to Modbus)
		/// </summary>
		Micronet = 0x01,
		/// <summary>
		/// Use the Modbus protocol (as opposed to Micronet)
		/// </summary>
		Modbus = 0x02,
		/// <summary>
		/// The members are distinct bits, so + gives the same result as |: 0x01 + 0x02 = 0x03.
		/// </summary>
		MicronetAndModbus = (Micronet +  Modbus),
		/// <summary>
		/// Only applicable to PC Interface: route through the Smart Adapter
		/// </summary>
		UseSmartAdapter = 0x04,

		/// <summary>
		/// Devices of the interface may be reached by a remote engine.
		/// </summary>
		AllowRemoteDevices = 0x08,

		// Names the data-acquisition engine uses.
		Undefined = None,
		ModBus = Modbus,
		DalvatoModBus = Modbus,
		Mbrtu = Modbus,
		NP_ACRT_RUNNING_OVER_RS232 = Micronet,
		NP_FULL_AC_PROTOCOL = Modbus,
		NP_SMART_ADAPTER = UseSmartAdapter,
		ProtocolFilter = MicronetAndModbus | UseSmartAdapter,
		// Names the driver generator uses for the two protocols.
		EngineeringToolkit = Micronet,
		EcnetPacket = Micronet,
		NetCommands = Micronet,
		AccPullerProtocol = Micronet,
		MasterLinkFrame = Modbus,
		ModbusRTU = Modbus,
		MicroplcProtocol = Modbus,
	}

	/// <summary>
	/// Succeeded is 0, so a default-initialised result reads as success.
	/// </summary>
	public enum PasswordChangeResult
	{
		Succeeded,
		WrongPreviousPassword,
		NewPasswordMistyping,
	}

	/// <summary>
	/// The numbers follow declaration order, from Normal 0 to Shrink 3. Comparing levels with &lt;
	/// or &gt; depends on this order.
	/// </summary>
	public enum PersistenceSizeLevel {
		Normal,
		Exception,
		Warning,
		Shrink
	}

	/// <summary>
	/// None is 0 and is the default value.
	/// </summary>
	public enum PhysicalNetworkPortType
	{
		None,
		Serial,
		Ethernet,
	}

	/// <summary>
	/// None is 0. The other states follow in order, up to NoLink 3.
	/// </summary>
	public enum PhysicalNetworkStatus
	{
		None,
		Available,
		/// <summary>
		/// The interface has only been detected , it does not exist in our database
		/// </summary>
		New,
		NoLink,
	}

	/// <summary>
	/// Members after None are numbered 1 to 3 in order.
	/// </summary>
	public enum RecipientsActionCode
	{
		/// <summary>
		/// Not yet defined
		/// </summary>
		None = 0,
		/// <summary>
		/// selected recipients will undergo a fax session by IApp
		/// </summary>
		SendFaxAlarm,
		/// <summary>
		/// selected recipients 	will undergo a sms sending by IApp
		/// </summary>
		SendSmsAlarm,
		/// <summary>
		/// selected recipients 	will be sent an Email from soft SCA 
		/// </summary>
		SendEmailAlarm,
	}

	/// <summary>
	/// Store absolute values in RenvoraGo and convert back and forth to RenvoraNet in software, should the need arise.
	/// Eliminates much complications owing to inversion of polarities between GUI and firmware
	/// </summary>
	public enum RelayBehavior
	{
		/// <summary>
		/// NormallyClosed is 0 and is the default value of a field of this type.
		/// </summary>
		NormallyClosed,
		NormallyOpened,

		Energized = NormallyClosed,
		DeEnergized = NormallyOpened,
	}

	[Flags]
	public enum ResourceCategory
	{
		None = 0,
		/// <summary>
		/// Fans
		/// </summary>
		Fan = 0x01,
		/// <summary>
		/// Defrost
		/// </summary>
		Defrost = 0x02,
		/// <summary>
		/// Compressor
		/// </summary>
		Compressor = 0x04,
		/// <summary>
		/// Door
		/// </summary>
		Door = 0x08,
		/// <summary>
		/// The sum of four distinct bits is 0x0F (15). A new category needs its own power of two
		/// and must be added here too.
		/// </summary>
		All = (Fan + Defrost + Compressor + Door),
		// Names the driver generator uses for the markers of the resource sheet, and the tag groups it requires.
		HumanInterfaceDevice = Door,
		GeneralPurpouseAO = Fan,
		GeneralPurpouseDO = Compressor,
		GeneralPurpouseHO = Defrost,
		CATEGORY_GROUP_READ = 0x10,
		CATEGORY_GROUP_WRITE = 0x20,
		CATEGORY_GROUP_EXECUTE = 0x40
	}

	/// <summary>
	/// ByDeviceThenType is 0 and is the default sort order.
	/// </summary>
	public enum ResourceSorting
	{
		ByDeviceThenType,
		AnalogsFirst,
		ByDeviceThenTypeThenIndex,
	}

	public enum ResourceStatus
	{
		/// <summary>
		/// None is -1 so that Active gets 0. The default value of a field of this type is therefore
		/// Active, not None.
		/// </summary>
		None = -1,
		Active,
		OffLine,
	}

	/// <summary>
	/// The number of each member sets its bit in ResourceTypeFlag (1 &lt;&lt; value), so the two
	/// enums must keep the same order.
	/// </summary>
	public enum ResourceType
	{
		None,
		AnalogInput,
		DigitalInput,
		Status,
		Alarm,
		AnalogOutput,
		DigitalOutput,
		// Names the driver generator uses; the client capacities it classifies get values of their own.
		Default = None,
		RI = AnalogInput,
		RD = DigitalInput,
		RO = AnalogOutput,
		RC = DigitalOutput,
		TEXTUAL = Status,
		RestrictedTerminatorCapacity = 100,
		ClientTerminatorCapacity = 101,
		DataBlockPrecisionCapacity = 102,
		DataBlockScalerCapacity = 103,
	}

	[Flags]
	public enum ResourceTypeFlag {
		/// <summary>
		/// Unlike the other flag enums here, None is a real bit and not zero. Each flag is 1
		/// shifted left by the matching ResourceType value: None 0 -&gt; 0x01, Alarm 4 -&gt; 0x10,
		/// DigitalOutput 6 -&gt; 0x40. A zero value means no member is set.
		/// </summary>
		None = 0x0001,
		AnalogInput = 0x0002,
		DigitalInput = 0x0004,
		Status = 0x0008,
		Alarm = 0x0010,
		AnalogOutput = 0x0020,
		DigitalOutput = 0x0040,
	}

	/// <summary>
	/// Members after Undefined are numbered 1 to 5 in order.
	/// </summary>
	public enum SchedulerActionTypeClass
	{
		/// <summary>
		/// Not yet defined
		/// </summary>
		Undefined = 0,
		/// <summary>
		/// To be observed in RenvoraGo... so far, unused feature
		/// </summary>
		Print,
		/// <summary>
		/// Inserting a member above this line shifts the numbers of all members below it.
		/// </summary>
		ExportToExcelFile,
		ExportToTextFile,
		NetworkCommand,
		ExtendedCommand
	}

	/// <summary>
	/// Indicates in which execution environment the sequence is currently
	/// </summary>
	public enum SchedulerCommandType
	{
		/// <summary>
		/// NetworkOrGlobal is 0 and is the default value.
		/// </summary>
		NetworkOrGlobal,
		Extended
	}

	/// <summary>
	/// None is 0. Paused is 4, the last member.
	/// </summary>
	public enum SchedulerStatus
	{
		None,
		Running,
		NotRunning,
		/// <summary>
		/// The scheduler is not computable because the environment is currently not up and running
		/// </summary>
		NotComputable,
		Paused,
	}

	/// <summary>
	/// Enumerates the states a service can assume.
	/// </summary>
	public enum ServiceStatus {
		/// <summary>
		/// Not yet defined
		/// </summary>
		None,
		/// <summary>
		/// This service is stopped
		/// </summary>
		Stopped,
		/// <summary>
		/// This service is started
		/// </summary>
		Started,
		/// <summary>
		/// This service is still busy
		/// </summary>
		StartedBusy,
		/// <summary>
		/// The process where this service is running has stopped.
		/// This does not mean nothing is running. like, in a network meltdown, you could stile run many other 
		/// service s based on the existing ones, or in the same environment, without necessarily having them crashed.
		/// </summary>
		StartedWithErrors,
	}

	/// <summary>
	/// CreatedAndNotOpened is 0, so a new field of this type starts in this state.
	/// </summary>
	public enum SessionState
	{
		/// <summary>
		/// This is the first state, when it has been created , but not opened
		/// </summary>
		CreatedAndNotOpened,
		/// <summary>
		/// The numbers follow declaration order: Opened is 1 and Closed is 2.
		/// </summary>
		Opened,
		Closed
	}

	public static class SizeOf
	{
		/// <summary>
		/// 1024 * 1024 * 1024 = 1,073,741,824 fits in Int32 (max 2,147,483,647), but twice this
		/// value does not, so multiply it in Int64 when computing larger sizes.
		/// </summary>
		public const Int32 GIGABYTE = 1024 * 1024 * 1024;
		/// <summary>
		/// These are binary units, so 1 KILOBYTE is 1024 bytes, not 1000.
		/// </summary>
		public const Int32 KILOBYTE = 1024;
		public const Int32 MEGABYTE = 1024 * 1024;
	}

	public enum StateResourceStatus
	{
		/// <summary>
		/// None is -1, so Off gets 0 and is the default value of a field of this type.
		/// </summary>
		None = -1,
		/// <summary>
		/// This is the beginning
		/// </summary>
		Off,
		On,
		NotApplicable,
	}

	/// <summary>
	/// This enumeration is used with the proxy pattern
	/// to acknowledge parameters corresponding to
	/// (A)synchronous access over the supervisor
	/// </summary>
	/// <remarks>
	/// Historically, RefTPDevelop foresaw the following proxy implementation to be used.
	/// These days, there is no other implementation than the compactProxy, so there is no type adaption needed in pre-compat code.
	/// </remarks>
	public enum SupervisorManagerType {
		/// <summary>
		/// No Action was defined
		/// </summary>
		None,
		/// <summary>
		/// Synchronous implementation that keeps as much clear from Win32...
		/// </summary>
		/// <remarks>
		/// Ref. TP Develop. Version 1 and 2. never assigned, 24 to 30/08/12
		/// </remarks>
		RenvoraProxy,
		/// <summary>
		/// Synchronous calls are the default
		/// </summary>
		/// <remarks>
		/// Ref. TP Develop. Version 3, refers to RenvoraProxy, from 31/08/12
		/// </remarks>
		CompactProxy,
	}

	/// <summary>
	/// Enumerates the CE OS supported versions of CU modules
	/// </summary>
	public enum RenvoraSoftwareVersion
	{
		/// <summary>
		/// Members without an explicit value take 0 to 5 in order (RenvoraNet400 = 5). ParamManager
		/// is fixed at 10, so 6 to 9 are unused. Inserting a member before it shifts the earlier
		/// values but not ParamManager.
		/// </summary>
		Invalid,
		RenvoraNet100,
		RenvoraNet150,
		RenvoraNet200,
		RenvoraNet300,
		RenvoraNet400,
		/// <summary>
		/// The explicit 10 keeps this value fixed whatever is added to the RenvoraNet list.
		/// </summary>
		ParamManager = 10
	}

	/// <summary>
	/// Indicates where the SerializableWindow is executing code from: inside the database or from an assembly
	/// </summary>
	public enum TemplateBindTypes
	{

		/// <summary>
		/// not yet defined
		/// </summary>
		None,
		/// <summary>
		/// Fully embedded
		/// </summary>
		Embedded,
		/// <summary>
		/// Loaded from an assembly
		/// </summary>
		External,
	}

	/// <summary>
	/// Indirect addressing mode of a type code
	/// </summary>
	public enum TypeCodeIndexType
	{
		/// <summary>
		/// Indrect mode using type code as index (STM32 devices)
		/// </summary>
		String = 0x1,
		/// <summary>
		/// Indrect mode using type code as index (legacy devices)
		/// </summary>
		Number = 0x2,
		/// <summary>
		/// Indrect mode using type code as string
		/// </summary>
		StringCode = 0x3,
		/// <summary>
		/// Not applicable
		/// </summary>
		None = 0x0,

		TypeCode = String,
		BadFormat = StringCode,
	}

}
