using Ixvoto.Enums;

namespace Ixvoto.BusinessObjects
{
    #region InternalAlarmState

    /// <summary>
    /// Alarm status enumeration.
    /// </summary>
    /// <seealso cref="IActiveAlarm.InternalState"/>
    public enum InternalAlarmState : sbyte
    {
        /// <summary>
        /// Unknown status.
        /// </summary>
        Unknown = 0x00,
        /// <summary>
        /// Sleeping alarm (Alarm Inactive).
        /// </summary>
        Sleeping = 0x01,
        /// <summary>
        /// Suppressed Alarm (ON but not visualized).
        /// </summary>
        Suppressed = 0x02,
        /// <summary>
        /// Active alarm (ON).
        /// </summary>
        Active = 0x03,
        /// <summary>
        /// Confirmed alarm (ON and confirmed by the user).
        /// </summary>
        Confirmed = 0x04,
        /// <summary>
        /// Names the networks grid uses: no alarm (sleeping), on (active), off (sleeping),
        /// inhibited (confirmed).
        /// </summary>
        Normal = Sleeping,
        On = Active,
        Off = Sleeping,
        Inhibited = Confirmed
    }

    #endregion

    #region LedStatusRVD
    /// <summary>
    /// Represents the status of a led.
    /// </summary>
    public enum LedStatusRVD
    {
        /// <summary>
        /// Values are explicit so that reordering the members keeps their numbers.
        /// </summary>
        Off = 0x00,
        On = 0x01,
        Blink = 0x02
    }
    #endregion

    #region LayoutCommandType
    /// <summary>
    /// Represents the commands available in a layout.
    /// </summary>
    public enum LayoutCommandType
    {    
        
        /// <summary>
        /// No command has been set.
        /// </summary>
        [System.ObsoleteAttribute]        
        NoFunction,
        /// <summary>
        /// Goto RVD.
        /// </summary>
        GotoRVD,
        /// <summary>
        /// Read Param command has been set.
        /// </summary>
        [System.ObsoleteAttribute]        
        ReadParam,
        /// <summary>
        /// Write Param command has been set.
        /// </summary>
        [System.ObsoleteAttribute]        
        WriteParam,
        /// <summary>
        /// Goto Layout.
        /// </summary>
        [System.ObsoleteAttribute]        
        GotoLayoutPage,
                
        /// <summary>
        /// Global On.
        /// </summary>
        GlobalOn,
        /// <summary>
        /// Global Off.
        /// </summary>
        GlobalOff,
        /// <summary>
        /// Light On.
        /// </summary>
        LightOn,
        /// <summary>
        /// Light Off.
        /// </summary>
        LightOff,
        /// <summary>
        /// Defrost.
        /// </summary>
        Defrost,
        /// <summary>
        /// Unlock Keyboard.
        /// </summary>
        UnlockKeyboard,
        /// <summary>
        /// Lock Keyboard.
        /// </summary>
        LockKeyboard,
        /// <summary>
        /// Sync Clock.
        /// </summary>
        SyncClock,
        /// <summary>
        /// Soft Start On.
        /// </summary>
        SoftStartOn,
        /// <summary>
        /// Soft Start Off.
        /// </summary>
        SoftStartOff,
        /// <summary>
        /// Red Set Point On.
        /// </summary>
        RedSetPointOn,
        /// <summary>
        /// Red Set Point Off.
        /// </summary>
        RedSetPointOff,
        /// <summary>
        /// AUX On.
        /// </summary>
        AuxOn,
        /// <summary>
        /// AUX Off.
        /// </summary>
        AuxOff,
        /// <summary>
        /// Cont.Cycle On.
        /// </summary>
        ContCycleOn,
        /// <summary>
        /// Cont.Cycle Off.
        /// </summary>
        ContCycleOff,
        /// <summary>
        /// Autotuning On.
        /// </summary>
        AutotuningOn,
        /// <summary>
        /// Autotuning Off.
        /// </summary>
        AutotuningOff,
        /// <summary>
        /// Start/Continue Cycle1 On.
        /// </summary>
        StartContinueCycle1On,
        /// <summary>
        /// Start/Continue Cycle2 On.
        /// </summary>
        StartContinueCycle2On,
        /// <summary>
        /// Stop Cycle.
        /// </summary>
        StopCycle,
        /// <summary>
        /// Reset Cycle.
        /// </summary>
        ResetCycle,
        /// <summary>
        /// Exit Program Mode.
        /// </summary>
        ExitProgramMode,
        /// <summary>
        /// Mute Alarm Command.
        /// </summary>
        MuteAlarm,
        /// <summary>
        /// Reset Parameters Flag.
        /// </summary>
        ResetParametersFlag,
        /// <summary>
        /// Fan On.
        /// </summary>
        FanOn,
        /// <summary>
        /// Fan Off.
        /// </summary>
        FanOff,
        /// <summary>
        /// Customizable Command.
        /// </summary>
        CustomizableCommand,
        /// <summary>
        /// Customizable Command On.
        /// </summary>
        CustomizableCommandOn,
        /// <summary>
        /// Customizable Command Off.
        /// </summary>
        CustomizableCommandOff,
        /// <summary>
        /// Night Day Function On.
        /// </summary>
        NightDayFunctionOn,
        /// <summary>
        /// Night Day Function Off.
        /// </summary>
        NightDayFunctionOff,
        /// <summary>
        /// StandyBy Mode
        /// </summary>
        StandyByMode,
        /// <summary>
        /// Heat Mode
        /// </summary>
        HeatMode,
        /// <summary>
        /// Cool Mode
        /// </summary>
        CoolMode,
        /// <summary>
        /// Heating Cooling
        /// </summary>
        HeatingCooling,
        /// <summary>
        /// Energy Saving
        /// </summary>
        EnergySaving,
        /// <summary>
        /// Economy Suction 1
        /// </summary>
        EconomySuction1,
        /// <summary>
        /// Economy Suction 2
        /// </summary>
        EconomySuction2,
        /// <summary>
        /// Economy Delivery Section
        /// </summary>
        EconomyDeliverySection,
        /// <summary>
        /// On/Off Command AUX1
        /// </summary>
        OnOffAux1,
        /// <summary>
        /// On/Off Command AUX2
        /// </summary>
        OnOffAux2,
        /// <summary>
        /// On/Off Command AUX3
        /// </summary>
        OnOffAux3,
        /// <summary>
        /// On/Off Command AUX4
        /// </summary>
        OnOffAux4,
        /// <summary>
        /// Alarm Manual Reset
        /// </summary>
        AlarmManualReset,
        /// <summary>
        /// Remote On/Off
        /// </summary>
        RemoteOnOff,
        /// <summary>
        /// Enable sequence control Program
        /// </summary>
        EnableSequenceProgram,
        /// <summary>
        /// Disable sequence control Program
        /// </summary>
        DisableSequenceProgram,
        /// <summary>
        /// PumpDown
        /// </summary>
        PumpDown,
        /// <summary>
        /// Enable Valve On
        /// </summary>
        EnableValveOn,
        /// <summary>
        /// Enable Valve Off
        /// </summary>
        EnableValveOff,
        /// <summary>
        /// Off for Maintenance
        /// </summary>
        OffMaintenance,
        /// <summary>
        /// Defrost Status Command On
        /// </summary>
        DefrostStatusOn,
        /// <summary>
        /// Defrost Status Command Off
        /// </summary>
        DefrostStatusOff,
        /// <summary>
        /// Alarm Status Command On
        /// </summary>
        AlarmStatusOn,
        /// <summary>
        /// Alarm Status Command Off
        /// </summary>
        AlarmStatusOff,
        /// <summary>
        /// Device Reset Code
        /// </summary>
        DeviceResetCode,
        /// <summary>
        /// Reset Alarm History
        /// </summary>
        ResetAlarmHistory,
        /// <summary>
        /// Frame Heater On
        /// </summary>
        FrameHeaterOn,
        /// <summary>
        /// Frame Heater Off 
        /// </summary>
        FrameHeaterOff,
        /// <summary>
        /// Deep Cooling
        /// </summary>
        DeepCooling,
        /// <summary>
        /// Enable Energy Saving
        /// </summary>
        EnableEnergySaving,
        /// <summary>
        /// Disable Energy Saving
        /// </summary>
        DisableEnergySaving,
        /// <summary>
        /// Enable Economy
        /// </summary>
        EnableEconomy,
        /// <summary>
        /// Disable Economy
        /// </summary>
        DisableEconomy,
        /// <summary>
        /// Enable Force Offset Setpoint
        /// </summary>
        EnableForceOffsetSetPoint,
        /// <summary>
        /// Disable Force Offset Setpoint
        /// </summary>
        DisableForceOffsetSetPoint,
        /// <summary>
        /// Enable No Link Output
        /// </summary>
        NoLinkOutputOn,
        /// <summary>
        /// Disable No Link Output
        /// </summary>
        NoLinkOutputOff,
        /// <summary>
        /// Output On 1
        /// </summary>
        OutputOn1,
        /// <summary>
        /// Output Off 1
        /// </summary>
        OutputOff1,
        /// <summary>
        /// Output On 2
        /// </summary>
        OutputOn2,
        /// <summary>
        /// Output Off 2
        /// </summary>
        OutputOff2,
        /// <summary>
        /// Output On 3
        /// </summary>
        OutputOn3,
        /// <summary>
        /// Output Off 3
        /// </summary>
        OutputOff3,
        /// <summary>
        /// Output On 4
        /// </summary>
        OutputOn4,
        /// <summary>
        /// Output Off 4
        /// </summary>
        OutputOff4,
        /// <summary>
        /// Output On 5
        /// </summary>
        OutputOn5,
        /// <summary>
        /// Output Off 5
        /// </summary>
        OutputOff5,
        /// <summary>
        /// Output On 6
        /// </summary>
        OutputOn6,
        /// <summary>
        /// Output Off 6
        /// </summary>
        OutputOff6,
        /// <summary>
        /// Alarm Silencing On Output 1
        /// </summary>
        AlarmSilencingOnOutput1,
        /// <summary>
        /// Alarm Silencing On Output 2
        /// </summary>
        AlarmSilencingOnOutput2,
        /// <summary>
        /// Alarm Silencing On Output 3
        /// </summary>
        AlarmSilencingOnOutput3,
        /// <summary>
        /// Alarm Silencing On Output 4
        /// </summary>
        AlarmSilencingOnOutput4,
        /// <summary>
        /// Alarm Silencing On Output 5
        /// </summary>
        AlarmSilencingOnOutput5,
        /// <summary>
        /// Alarm Silencing On Output 6
        /// </summary>
        AlarmSilencingOnOutput6,
        /// <summary>
        /// Reset Alarm On Input 1
        /// </summary>
        ResetAlarmOnInput1,
        /// <summary>
        /// Reset Alarm On Input 2
        /// </summary>
        ResetAlarmOnInput2,
        /// <summary>
        /// Reset Alarm On Input 3
        /// </summary>
        ResetAlarmOnInput3,
        /// <summary>
        /// Reset Alarm On Input 4
        /// </summary>
        ResetAlarmOnInput4,
        /// <summary>
        /// Reset Alarm On Input 5
        /// </summary>
        ResetAlarmOnInput5,
        /// <summary>
        /// Reset Alarm On Input 6
        /// </summary>
        ResetAlarmOnInput6,
        /// <summary>
        /// Reset Alarm On Input 7
        /// </summary>
        ResetAlarmOnInput7,
        /// <summary>
        /// Select Control For Functioning Mode 1
        /// </summary>
        SelectionControlForFunctioningMode1,
        /// <summary>
        /// Select Control For Functioning Mode 2
        /// </summary>
        SelectionControlForFunctioningMode2,
        /// <summary>
        /// Select Control For Functioning Mode 3
        /// </summary>
        SelectionControlForFunctioningMode3,
        /// <summary>
        /// Select Control For Functioning Mode 4
        /// </summary>
        SelectionControlForFunctioningMode4,
    }
    #endregion
    #region ObjectType
    /// <summary>
    /// Represents the object types available in a layout.
    /// </summary>
    public enum ObjectType
    {
        /// <summary>
        /// None is 0, the default value of an unset ObjectType.
        /// </summary>
        None,
        /// <summary>
        /// Obsolete members keep their slots because the values are implicit and positional.
        /// Removing Graph would shift AnalogicGraph from 2 to 1 and renumber every later member.
        /// </summary>
        [System.ObsoleteAttribute]
        Graph,
        AnalogicGraph,
        Table,
        LabelValue,
        LabelStaticValue,
        /// <summary>
        /// Kept for numbering: LabelDynamic is 6, AviStatic 7 and AviDinamic 8. PicStatic stays at
        /// 9 only while these three remain.
        /// </summary>
        [System.ObsoleteAttribute]
        LabelDynamic,
        [System.ObsoleteAttribute]
        AviStatic,
        [System.ObsoleteAttribute]
        AviDinamic,
        PicStatic,
        PicDynamic,
        /// <summary>
        /// PanelStatic (11) also holds the position of ParamTable (12), SmartButton (13) and
        /// AlarmTable (14).
        /// </summary>
        [System.ObsoleteAttribute]
        PanelStatic,
        ParamTable,
        SmartButton,
        /// <summary>
        /// New object types go after AlarmTable so existing values keep their numbers.
        /// </summary>
        AlarmTable,
        // Name the service layout (042) uses for the button that runs a command.
        CommandButton = SmartButton,
        // Names the layout DTOs (040) use: the plain text, the bar, the value, the label, the
        // pictures, the button and the parameter table.
        StaticText = None,
        DigitalBar = AnalogicGraph,
        Numeric = LabelValue,
        TextLabel = LabelStaticValue,
        Picture = PicDynamic,
        PictureStatic = PicStatic,
        Button = SmartButton,
        SpecialList = ParamTable,
        // The thermometer the runtime layout page (Layout02) leaves out of its values: a kind of
        // its own, which no stored object has.
        Thermometer = 15
    }
    #endregion
    #region EnumeratedRouteType
	/// <summary>
    /// Represents the possible route types that a inheritor could apply to a route.
	/// </summary>
	/// <seealso cref="IRoute.Type"/>
    /// <seealso cref="IRouteType.EnumeratedValue"/>
	public enum EnumeratedRouteType
	{
		/// <summary>
		/// The fax route type.
		/// </summary>
		Fax = 0x01,
		/// <summary>
		/// The SMS route type.
		/// </summary>
		Sms = 0x02,
		/// <summary>
		/// The email route type.
		/// </summary>
		Email = 0x03,
        /// <summary>
        /// Other route type.
        /// </summary>
        Other = 0x04,
        /// <summary>
        /// The phone call route type.
        /// </summary>
        PhoneCall = 0x05,
        /// <summary>
        /// The twin (another supervisor) route type.
        /// </summary>
        Twin = 0x06,
	}

	#endregion

    #region AvailabilityDaysOfWeek

	/// <summary>
	/// Represents the availability days of week.
	/// </summary>
	/// <remarks>Depending on the role, this enumeration could also
	/// be used to represent the days of the week. This enumeration
	/// is similar to the <see cref="System.DayOfWeek">DayOfWeek</see>
	/// enumeration, the only change is that the values are powers of
	/// two so that this instance may represent multi selections at one time.
	/// </remarks>
	/// <seealso cref="IAvailability.DaysOfWeek"/>
	[System.FlagsAttribute]
	public enum AvailabilityDaysOfWeek
	{
		/// <summary>
		/// No day.
		/// </summary>
		NoDay = 0x00,
		/// <summary>
		/// Sunday.
		/// </summary>
		Sunday = 0x01,
		/// <summary>
		/// Monday.
		/// </summary>
		Monday = 0x02,
		/// <summary>
		/// Tuesday.
		/// </summary>
		Tuesday = 0x04,
		/// <summary>
		/// Wednesday.
		/// </summary>
		Wednesday = 0x08,
		/// <summary>
		/// Thursday.
		/// </summary>
		Thursday = 0x10,
		/// <summary>
		/// Friday.
		/// </summary>
		Friday = 0x20,
		/// <summary>
		/// Saturday.
		/// </summary>
		Saturday = 0x40,
		/// <summary>
		/// All days.
		/// </summary>
        AllDays = 0x7f,

        NO_DAY = NoDay,
        SUNDAY = Sunday,
        MONDAY = Monday,
        TUESDAY = Tuesday,
        WEDNESDAY = Wednesday,
        THURSDAY = Thursday,
        FRIDAY = Friday,
        FRYDAY = Friday,
        SATURDAY = Saturday
	}

    #endregion

    #region ResponsivityPeriodDaysOfWeek

    /// <summary>
    /// Represents the availability days of week.
    /// </summary>
    /// <remarks>Depending on the role, this enumeration could also
    /// be used to represent the days of the week. This enumeration
    /// is similar to the <see cref="System.DayOfWeek">DayOfWeek</see>
    /// enumeration, the only change is that the values are powers of
    /// two so that this instance may represent multi selections at one time.
    /// </remarks>
    /// <seealso cref="IResponsivityPeriod.DaysOfWeek"/>
    [System.FlagsAttribute]
    public enum ResponsivityPeriodDaysOfWeek
    {
        /// <summary>
        /// No day.
        /// </summary>
        NoDay = 0x00,
        /// <summary>
        /// Sunday.
        /// </summary>
        Sunday = 0x01,
        /// <summary>
        /// Monday.
        /// </summary>
        Monday = 0x02,
        /// <summary>
        /// Tuesday.
        /// </summary>
        Tuesday = 0x04,
        /// <summary>
        /// Wednesday.
        /// </summary>
        Wednesday = 0x08,
        /// <summary>
        /// Thursday.
        /// </summary>
        Thursday = 0x10,
        /// <summary>
        /// Friday.
        /// </summary>
        Friday = 0x20,
        /// <summary>
        /// Saturday.
        /// </summary>
        Saturday = 0x40,
        /// <summary>
        /// All days.
        /// </summary>
        AllDays = 0x7f,
        All = AllDays,
        Every = AllDays,
        None = NoDay
    }

    #endregion

	#region ExternalResourceState

	/// <summary>
	/// An enumerated type representing the state of an external resource.
	/// </summary>
	/// <seealso cref="ISysConfigurationData.State"/>
	/// <seealso cref="ISysConfigurationData.StateDescription"/>
	public enum ExternalResourceState : sbyte
	{
		/// <summary>
		/// The device has an unspecified state.
		/// </summary>
		None = 0x00,

		/// <summary>
		/// Data acquisition for this device is stopped.
		/// </summary>
		AcquisitionStopped = 0x01,

		/// <summary>
		/// Data acquisition for this device is running.
		/// </summary>
		Running = 0x02,

		/// <summary>
		/// This device is in maintenance.
		/// </summary>
		Maintenance = 0x03,

		/// <summary>
		/// Device not reachable, there is no link for this particular gateway-device connection.
		/// </summary>
		NoLink = 0x04,

		/// <summary>
		/// The plant power went off.
		/// </summary>
		PlantPowerOff = 0x05,

		/// <summary>
		/// The device is outside of the network.
		/// </summary>
		OutOfNetwork = 0x06,

		/// <summary>
		/// The device has corrupted historical data.
		/// </summary>
		CorruptedHistorical = 0x07,
	}

	#endregion
}
