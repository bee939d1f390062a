/*
 * Exposes typed properties and parameterless constructors of engine proxy, driver, rule, codec and
 * configuration types through static methods that deal only in object, so callers can read, write
 * and create these objects without compile-time knowledge of their types. Each setter casts the
 * value to the property's type, then casts the target to its concrete type and assigns. Each
 * getter casts the target, reads the property and returns it as object, which boxes value types
 * such as bool, ushort, uint and int. Each factory builds an instance only when handed a non-null,
 * empty int array and returns null otherwise. No method keeps state or depends on another having
 * run first, and a wrong target or value type shows up as an exception from a cast rather than as
 * a return code.
 */
namespace Ixvoto.DataAcquisition.Engine.Binarization
{
    public static partial class BinarizationOfflineReflection
    {
        /// <summary>
        /// A null value passes the string cast and is assigned, so ComName can be cleared. A
        /// non-string value such as a boxed int throws InvalidCastException, and because the value
        /// is cast before the target, that happens before the target is looked at or changed.
        /// </summary>
        private static void SetSerialInterfaceComName(object target, object value)
        {
            string liveCode = (string)value;
            ((Ixvoto.DataAcquisition.Engine.Proxies.SerialInterfaceProxy)target).ComName = liveCode;
        }

        /// <summary>
        /// A null target passes the cast to SerialInterfaceProxy and then throws
        /// NullReferenceException when ComName is read. A target of any other class throws
        /// InvalidCastException instead.
        /// </summary>
        private static object GetSerialInterfaceComName(object target)
        {
            string liveCode = ((Ixvoto.DataAcquisition.Engine.Proxies.SerialInterfaceProxy)target).ComName;
            return liveCode;
        }

        /// <summary>
        /// Accepts only the empty array, which matches the parameterless constructor used below.
        /// For example, new int[0] yields a new proxy, while null or new[] { 5 } yields null.
        /// </summary>
        private static object CreateNativeInterfaceProxy(int[] arguments)
        {
            // Null is handled like a wrong argument count. A caller that wants an instance must
            // pass an empty array, not null, and must check the result for null, because a
            // mismatch is reported through the return value and not by throwing.
            if ((arguments == null) || (arguments.Length != 0))
			{
				return null;
			}
            return new global::Ixvoto.DataAcquisition.Engine.Proxies.NativeInterfaceProxy();
        }

        /// <summary>
        /// Follows the same contract as the other factories. Each accepted call runs the
        /// constructor again, so every caller gets its own separate object.
        /// </summary>
        private static object CreateNetworkInterfaceArguments(int[] arguments)
        {
            if ((arguments == null) || (arguments.Length != 0))
			{
				return null;
			}
            // This type is named without a namespace, so it resolves in
            // Ixvoto.DataAcquisition.Engine.Binarization or an enclosing namespace, unlike the
            // fully qualified proxy and driver types used elsewhere here.
            return new NetworkInterfaceConfigurationArguments();
        }

        /// <summary>
        /// The assignment compiles against the cast result, which means
        /// NetworkInterfaceConfigurationArguments is a reference type. The write therefore lands on
        /// the object the caller passed in, not on a copy. A value of an unrelated type throws
        /// InvalidCastException and leaves MainProtocol unchanged.
        /// </summary>
        private static void SetNetworkArgsMainProtocol(object target, object value)
        {
            global::Ixvoto.Constants.NetworkProtocol liveCode = (global::Ixvoto.Constants.NetworkProtocol)value;
            ((NetworkInterfaceConfigurationArguments)target).MainProtocol = liveCode;
        }

        /// <summary>
        /// The result is typed object, so a caller must cast it back to NetworkProtocol before
        /// comparing or switching on it.
        /// </summary>
        private static object GetNetworkArgsMainProtocol(object target)
        {
            global::Ixvoto.Constants.NetworkProtocol liveCode = ((NetworkInterfaceConfigurationArguments)target).MainProtocol;
            return liveCode;
        }

        private static void SetNetworkArgsInterfaceTypeProxy(object target, object value)
        {
            global::Ixvoto.DataAcquisition.Engine.Proxies.InterfaceTypeProxy liveCode = (global::Ixvoto.DataAcquisition.Engine.Proxies.InterfaceTypeProxy)value;
            ((NetworkInterfaceConfigurationArguments)target).InterfaceTypeProxy = liveCode;
        }

        private static object GetNetworkArgsInterfaceTypeProxy(object target)
        {
            global::Ixvoto.DataAcquisition.Engine.Proxies.InterfaceTypeProxy liveCode = ((NetworkInterfaceConfigurationArguments)target).InterfaceTypeProxy;
            return liveCode;
        }

        /// <summary>
        /// The value is cast to ListOfPortSettingsProxy as a whole, so the caller supplies a
        /// ready-built list object. Individual port settings are not added or merged here.
        /// </summary>
        private static void SetNetworkArgsListOfPortSettingsProxy(object target, object value)
        {
            global::Ixvoto.DataAcquisition.Engine.Proxies.ListOfPortSettingsProxy liveCode = (global::Ixvoto.DataAcquisition.Engine.Proxies.ListOfPortSettingsProxy)value;
            ((NetworkInterfaceConfigurationArguments)target).ListOfPortSettingsProxy = liveCode;
        }

        private static object GetNetworkArgsListOfPortSettingsProxy(object target)
        {
            global::Ixvoto.DataAcquisition.Engine.Proxies.ListOfPortSettingsProxy liveCode = ((NetworkInterfaceConfigurationArguments)target).ListOfPortSettingsProxy;
            return liveCode;
        }

        /// <summary>
        /// Unboxing to bool requires a boxed bool. Passing the string "true" or the int 1 throws
        /// InvalidCastException, and passing null throws NullReferenceException, because null
        /// cannot be unboxed to a value type.
        /// </summary>
        private static void SetNetworkArgsIsThereASmartAdapter(object target, object value)
        {
            bool liveCode = (bool)value;
            ((NetworkInterfaceConfigurationArguments)target).IsThereASmartAdapter = liveCode;
        }

        /// <summary>
        /// Each call boxes the bool into a new object. Two reads of the same flag are therefore
        /// different references: == on the object results is false, while Equals reports them
        /// equal.
        /// </summary>
        private static object GetNetworkArgsIsThereASmartAdapter(object target)
        {
            bool liveCode = ((NetworkInterfaceConfigurationArguments)target).IsThereASmartAdapter;
            return liveCode;
        }

        private static void SetNetworkArgsLegacySerialPortSettingsProxy(object target, object value)
        {
            global::Ixvoto.DataAcquisition.Engine.Proxies.SerialPortSettingsProxy liveCode = (global::Ixvoto.DataAcquisition.Engine.Proxies.SerialPortSettingsProxy)value;
            ((NetworkInterfaceConfigurationArguments)target).LegacySerialPortSettingsProxy = liveCode;
        }

        private static void SetNetworkArgsLegacySmartAdapterSettingsProxy(object target, object value)
        {
            global::Ixvoto.DataAcquisition.Engine.Proxies.SmartAdapterSettingsProxy liveCode = (global::Ixvoto.DataAcquisition.Engine.Proxies.SmartAdapterSettingsProxy)value;
            ((NetworkInterfaceConfigurationArguments)target).LegacySmartAdapterSettingsProxy = liveCode;
        }

        /// <summary>
        /// As with the network arguments, the assignment through the cast only compiles for a
        /// reference type. MemoryAddress objects are therefore changed in place.
        /// </summary>
        private static void SetMemoryAddressAllowShorterPacket(object target, object value)
        {
            bool liveCode = (bool)value;
            ((global::Ixvoto.DataAcquisition.Engine.Drivers.MemoryAddress)target).AllowShorterPacket = liveCode;
        }

        private static object GetMemoryAddressAllowShorterPacket(object target)
        {
            bool liveCode = ((global::Ixvoto.DataAcquisition.Engine.Drivers.MemoryAddress)target).AllowShorterPacket;
            return liveCode;
        }

        /// <summary>
        /// This flag has its own setter and getter and is written independently of
        /// AllowShorterPacket above. Nothing here makes one depend on the other.
        /// </summary>
        private static void SetMemoryAddressAllowAddressMerging(object target, object value)
        {
            bool liveCode = (bool)value;
            ((global::Ixvoto.DataAcquisition.Engine.Drivers.MemoryAddress)target).AllowAddressMerging = liveCode;
        }

        private static object GetMemoryAddressAllowAddressMerging(object target)
        {
            bool liveCode = ((global::Ixvoto.DataAcquisition.Engine.Drivers.MemoryAddress)target).AllowAddressMerging;
            return liveCode;
        }

        /// <summary>
        /// The value must be a boxed ushort. The literal 100 boxes as int and throws
        /// InvalidCastException, so callers pass (object)(ushort)100. Values from 0 to 65535 are
        /// stored as given, with no further check here.
        /// </summary>
        private static void SetRegisterAddressStartAddress(object target, object value)
        {
            ushort liveCode = (ushort)value;
            ((global::Ixvoto.DataAcquisition.Engine.Drivers.RegisterAddress)target).StartAddress = liveCode;
        }

        /// <summary>
        /// This returns a boxed ushort, and unboxing it directly as int throws. A reader writes
        /// (int)(ushort)GetRegisterAddressStartAddress(r) to widen it.
        /// </summary>
        private static object GetRegisterAddressStartAddress(object target)
        {
            ushort liveCode = ((global::Ixvoto.DataAcquisition.Engine.Drivers.RegisterAddress)target).StartAddress;
            return liveCode;
        }

        /// <summary>
        /// This method applies the same exact-ushort rule and does not relate the count to
        /// StartAddress. A start of 65530 with 10 registers is stored as given here, even though
        /// 65530 + 10 exceeds the ushort range.
        /// </summary>
        private static void SetRegisterAddressNumberOfRegisters(object target, object value)
        {
            ushort liveCode = (ushort)value;
            ((global::Ixvoto.DataAcquisition.Engine.Drivers.RegisterAddress)target).NumberOfRegisters = liveCode;
        }

        private static object GetRegisterAddressNumberOfRegisters(object target)
        {
            ushort liveCode = ((global::Ixvoto.DataAcquisition.Engine.Drivers.RegisterAddress)target).NumberOfRegisters;
            return liveCode;
        }

        /// <summary>
        /// RpnOperatorAccessCoordinates holds an AccessCoordinates as a property. The getter below
        /// returns that inner value, not the operator object.
        /// </summary>
        private static void SetRpnAccessCoordinates(object target, object value)
        {
            global::Ixvoto.DataAcquisition.Engine.Drivers.AccessCoordinates liveCode = (global::Ixvoto.DataAcquisition.Engine.Drivers.AccessCoordinates)value;
            ((global::Ixvoto.DataAcquisition.Engine.Drivers.RpnOperatorAccessCoordinates)target).AccessCoordinates = liveCode;
        }

        private static object GetRpnAccessCoordinates(object target)
        {
            global::Ixvoto.DataAcquisition.Engine.Drivers.AccessCoordinates liveCode = ((global::Ixvoto.DataAcquisition.Engine.Drivers.RpnOperatorAccessCoordinates)target).AccessCoordinates;
            return liveCode;
        }

        /// <summary>
        /// A boxed bool is required here too. The value true marks the operator as a write, and
        /// false is stored just as given.
        /// </summary>
        private static void SetRpnIsWriteOperation(object target, object value)
        {
            bool liveCode = (bool)value;
            ((global::Ixvoto.DataAcquisition.Engine.Drivers.RpnOperatorAccessCoordinates)target).IsWriteOperation = liveCode;
        }

        private static object GetRpnIsWriteOperation(object target)
        {
            bool liveCode = ((global::Ixvoto.DataAcquisition.Engine.Drivers.RpnOperatorAccessCoordinates)target).IsWriteOperation;
            return liveCode;
        }

        /// <summary>
        /// The method name spells Drvos while the constructed type is
        /// RpnOperatorDRVOSAccessCoordinates. Any search for the type has to use the type's own
        /// spelling.
        /// </summary>
        private static object CreateRpnOperatorDrvosAccessCoordinates(int[] arguments)
        {
            if ((arguments == null) || (arguments.Length != 0))
			{
				return null;
			}
            return new global::Ixvoto.DataAcquisition.Engine.Drivers.RpnOperatorDRVOSAccessCoordinates();
        }

        /// <summary>
        /// The value is cast to IdentityCodeClass before the target is cast to DetectionRule. A
        /// wrong value type therefore throws without touching the rule.
        /// </summary>
        private static void SetDetectionRuleIdentityCodeClass(object target, object value)
        {
            global::Ixvoto.DataAcquisition.Engine.Drivers.IdentityCodeClass liveCode = (global::Ixvoto.DataAcquisition.Engine.Drivers.IdentityCodeClass)value;
            ((global::Ixvoto.DataAcquisition.Engine.Drivers.DetectionRule)target).IdentityCodeClass = liveCode;
        }

        private static object GetDetectionRuleIdentityCodeClass(object target)
        {
            global::Ixvoto.DataAcquisition.Engine.Drivers.IdentityCodeClass liveCode = ((global::Ixvoto.DataAcquisition.Engine.Drivers.DetectionRule)target).IdentityCodeClass;
            return liveCode;
        }

        /// <summary>
        /// This stores a System.Type object. A null value passes the cast and is assigned. A type
        /// name given as a string, such as "System.UInt32", is not a Type and throws
        /// InvalidCastException.
        /// </summary>
        private static void SetDetectionRuleIdentityCodeType(object target, object value)
        {
            System.Type liveCode = (System.Type)value;
            ((global::Ixvoto.DataAcquisition.Engine.Drivers.DetectionRule)target).IdentityCodeType = liveCode;
        }

        private static object GetDetectionRuleIdentityCodeType(object target)
        {
            System.Type liveCode = ((global::Ixvoto.DataAcquisition.Engine.Drivers.DetectionRule)target).IdentityCodeType;
            return liveCode;
        }

        /// <summary>
        /// A null array passes the cast and is assigned. A List&lt;uint&gt; or another collection
        /// that is not a uint[] throws InvalidCastException.
        /// </summary>
        private static void SetStandardDetectionRuleValuesToMatch(object target, object value)
        {
            uint[] liveCode = (uint[])value;
            ((global::Ixvoto.DataAcquisition.Engine.Drivers.StandardDetectionRule)target).ValuesToMatch = liveCode;
        }

        private static object GetStandardDetectionRuleValuesToMatch(object target)
        {
            uint[] liveCode = ((global::Ixvoto.DataAcquisition.Engine.Drivers.StandardDetectionRule)target).ValuesToMatch;
            return liveCode;
        }

        private static object CreateDalvatoModbusPchRule(int[] arguments)
        {
            if ((arguments == null) || (arguments.Length != 0))
			{
				return null;
			}
            return new global::Ixvoto.DataAcquisition.Engine.Drivers.DalvatoModbusPCHRule();
        }

        /// <summary>
        /// The same empty-array rule applies. The constructed type comes from the ProtocolCodecs
        /// namespace rather than Drivers.
        /// </summary>
        private static object CreateCustomPattern(int[] arguments)
        {
            if ((arguments == null) || (arguments.Length != 0))
			{
				return null;
			}
            return new global::Ixvoto.DataAcquisition.Engine.ProtocolCodecs.CustomPattern();
        }

        /// <summary>
        /// On WriteArgumentSpecification the Id is a string, while the Id on RVDItemSpecification
        /// further down is a uint. The two setters are not interchangeable.
        /// </summary>
        private static void SetWriteArgumentId(object target, object value)
        {
            string liveCode = (string)value;
            ((global::Ixvoto.DataAcquisition.Engine.Drivers.WriteArgumentSpecification)target).Id = liveCode;
        }

        private static object GetWriteArgumentId(object target)
        {
            string liveCode = ((global::Ixvoto.DataAcquisition.Engine.Drivers.WriteArgumentSpecification)target).Id;
            return liveCode;
        }

        /// <summary>
        /// LowBound and HighBound are written by separate methods. Nothing here keeps them ordered
        /// relative to each other, so each is stored exactly as passed.
        /// </summary>
        private static void SetWriteArgumentLowBound(object target, object value)
        {
            global::Ixvoto.DataAcquisition.Engine.Drivers.ECondition liveCode = (global::Ixvoto.DataAcquisition.Engine.Drivers.ECondition)value;
            ((global::Ixvoto.DataAcquisition.Engine.Drivers.WriteArgumentSpecification)target).LowBound = liveCode;
        }

        private static object GetWriteArgumentLowBound(object target)
        {
            global::Ixvoto.DataAcquisition.Engine.Drivers.ECondition liveCode = ((global::Ixvoto.DataAcquisition.Engine.Drivers.WriteArgumentSpecification)target).LowBound;
            return liveCode;
        }

        private static void SetWriteArgumentHighBound(object target, object value)
        {
            global::Ixvoto.DataAcquisition.Engine.Drivers.ECondition liveCode = (global::Ixvoto.DataAcquisition.Engine.Drivers.ECondition)value;
            ((global::Ixvoto.DataAcquisition.Engine.Drivers.WriteArgumentSpecification)target).HighBound = liveCode;
        }

        private static object GetWriteArgumentHighBound(object target)
        {
            global::Ixvoto.DataAcquisition.Engine.Drivers.ECondition liveCode = ((global::Ixvoto.DataAcquisition.Engine.Drivers.WriteArgumentSpecification)target).HighBound;
            return liveCode;
        }

        /// <summary>
        /// The global:: qualification selects Ixvoto.DataAcquisition.Engine.Drivers.DictionaryEntry
        /// rather than System.Collections.DictionaryEntry. A value of the framework type throws
        /// InvalidCastException.
        /// </summary>
        private static void SetWriteArgumentDescription(object target, object value)
        {
            global::Ixvoto.DataAcquisition.Engine.Drivers.DictionaryEntry liveCode = (global::Ixvoto.DataAcquisition.Engine.Drivers.DictionaryEntry)value;
            ((global::Ixvoto.DataAcquisition.Engine.Drivers.WriteArgumentSpecification)target).Description = liveCode;
        }

        private static object GetWriteArgumentDescription(object target)
        {
            global::Ixvoto.DataAcquisition.Engine.Drivers.DictionaryEntry liveCode = ((global::Ixvoto.DataAcquisition.Engine.Drivers.WriteArgumentSpecification)target).Description;
            return liveCode;
        }

        /// <summary>
        /// Only the Driver is constructed here. Anagraphics and the five body properties are
        /// written afterwards by the six setter and getter pairs below, one call per property, and
        /// none of those methods reads another property.
        /// </summary>
        private static object CreateDriver(int[] arguments)
        {
            if ((arguments == null) || (arguments.Length != 0))
			{
				return null;
			}
            return new global::Ixvoto.DataAcquisition.Engine.Drivers.Driver();
        }

        private static void SetDriverAnagraphics(object target, object value)
        {
            global::Ixvoto.DataAcquisition.Engine.Drivers.Anagraphics liveCode = (global::Ixvoto.DataAcquisition.Engine.Drivers.Anagraphics)value;
            ((global::Ixvoto.DataAcquisition.Engine.Drivers.Driver)target).Anagraphics = liveCode;
        }

        private static object GetDriverAnagraphics(object target)
        {
            global::Ixvoto.DataAcquisition.Engine.Drivers.Anagraphics liveCode = ((global::Ixvoto.DataAcquisition.Engine.Drivers.Driver)target).Anagraphics;
            return liveCode;
        }

        /// <summary>
        /// Each body setter replaces the whole body object on the Driver. There is no per-field
        /// update path for a body in these methods.
        /// </summary>
        private static void SetDriverAutoAcquisitionBody(object target, object value)
        {
            global::Ixvoto.DataAcquisition.Engine.Drivers.AutoAcquisitionBody liveCode = (global::Ixvoto.DataAcquisition.Engine.Drivers.AutoAcquisitionBody)value;
            ((global::Ixvoto.DataAcquisition.Engine.Drivers.Driver)target).AutoAcquisitionBody = liveCode;
        }

        private static object GetDriverAutoAcquisitionBody(object target)
        {
            global::Ixvoto.DataAcquisition.Engine.Drivers.AutoAcquisitionBody liveCode = ((global::Ixvoto.DataAcquisition.Engine.Drivers.Driver)target).AutoAcquisitionBody;
            return liveCode;
        }

        private static void SetDriverParametersBody(object target, object value)
        {
            global::Ixvoto.DataAcquisition.Engine.Drivers.ParametersBody liveCode = (global::Ixvoto.DataAcquisition.Engine.Drivers.ParametersBody)value;
            ((global::Ixvoto.DataAcquisition.Engine.Drivers.Driver)target).ParametersBody = liveCode;
        }

        private static object GetDriverParametersBody(object target)
        {
            global::Ixvoto.DataAcquisition.Engine.Drivers.ParametersBody liveCode = ((global::Ixvoto.DataAcquisition.Engine.Drivers.Driver)target).ParametersBody;
            return liveCode;
        }

        /// <summary>
        /// RVDBody and RVDImagesBody are separate properties with separate declared types. A value
        /// built for one must be passed to its matching setter, or the value cast decides whether
        /// it is accepted.
        /// </summary>
        private static void SetDriverRvdBody(object target, object value)
        {
            global::Ixvoto.DataAcquisition.Engine.Drivers.RVDBody liveCode = (global::Ixvoto.DataAcquisition.Engine.Drivers.RVDBody)value;
            ((global::Ixvoto.DataAcquisition.Engine.Drivers.Driver)target).RVDBody = liveCode;
        }

        private static object GetDriverRvdBody(object target)
        {
            global::Ixvoto.DataAcquisition.Engine.Drivers.RVDBody liveCode = ((global::Ixvoto.DataAcquisition.Engine.Drivers.Driver)target).RVDBody;
            return liveCode;
        }

        private static void SetDriverAuxiliaryBody(object target, object value)
        {
            global::Ixvoto.DataAcquisition.Engine.Drivers.AuxiliaryBody liveCode = (global::Ixvoto.DataAcquisition.Engine.Drivers.AuxiliaryBody)value;
            ((global::Ixvoto.DataAcquisition.Engine.Drivers.Driver)target).AuxiliaryBody = liveCode;
        }

        private static object GetDriverAuxiliaryBody(object target)
        {
            global::Ixvoto.DataAcquisition.Engine.Drivers.AuxiliaryBody liveCode = ((global::Ixvoto.DataAcquisition.Engine.Drivers.Driver)target).AuxiliaryBody;
            return liveCode;
        }

        private static void SetDriverRvdImagesBody(object target, object value)
        {
            global::Ixvoto.DataAcquisition.Engine.Drivers.RVDImagesBody liveCode = (global::Ixvoto.DataAcquisition.Engine.Drivers.RVDImagesBody)value;
            ((global::Ixvoto.DataAcquisition.Engine.Drivers.Driver)target).RVDImagesBody = liveCode;
        }

        private static object GetDriverRvdImagesBody(object target)
        {
            global::Ixvoto.DataAcquisition.Engine.Drivers.RVDImagesBody liveCode = ((global::Ixvoto.DataAcquisition.Engine.Drivers.Driver)target).RVDImagesBody;
            return liveCode;
        }

        /// <summary>
        /// The value must be a boxed uint. A boxed int such as 7 throws InvalidCastException, and
        /// the getter's result must likewise be unboxed as uint before widening.
        /// </summary>
        private static void SetRvdItemId(object target, object value)
        {
            uint liveCode = (uint)value;
            ((global::Ixvoto.DataAcquisition.Engine.Drivers.RVDItemSpecification)target).Id = liveCode;
        }

        private static object GetRvdItemId(object target)
        {
            uint liveCode = ((global::Ixvoto.DataAcquisition.Engine.Drivers.RVDItemSpecification)target).Id;
            return liveCode;
        }

        private static void SetRvdItemLabel(object target, object value)
        {
            string liveCode = (string)value;
            ((global::Ixvoto.DataAcquisition.Engine.Drivers.RVDItemSpecification)target).Label = liveCode;
        }

        private static object GetRvdItemLabel(object target)
        {
            string liveCode = ((global::Ixvoto.DataAcquisition.Engine.Drivers.RVDItemSpecification)target).Label;
            return liveCode;
        }

        /// <summary>
        /// Existence takes the same ECondition type used for the write argument bounds above, so a
        /// value built for those bounds passes this cast too.
        /// </summary>
        private static void SetRvdItemExistence(object target, object value)
        {
            global::Ixvoto.DataAcquisition.Engine.Drivers.ECondition liveCode = (global::Ixvoto.DataAcquisition.Engine.Drivers.ECondition)value;
            ((global::Ixvoto.DataAcquisition.Engine.Drivers.RVDItemSpecification)target).Existence = liveCode;
        }

        private static object GetRvdItemExistence(object target)
        {
            global::Ixvoto.DataAcquisition.Engine.Drivers.ECondition liveCode = ((global::Ixvoto.DataAcquisition.Engine.Drivers.RVDItemSpecification)target).Existence;
            return liveCode;
        }

        /// <summary>
        /// XPos and YPos are int, so negative coordinates pass the cast. Nothing here clamps or
        /// validates them.
        /// </summary>
        private static void SetPublicRvdItemXPos(object target, object value)
        {
            int liveCode = (int)value;
            ((global::Ixvoto.DataAcquisition.Engine.Drivers.PublicRVDItem)target).XPos = liveCode;
        }

        private static object GetPublicRvdItemXPos(object target)
        {
            int liveCode = ((global::Ixvoto.DataAcquisition.Engine.Drivers.PublicRVDItem)target).XPos;
            return liveCode;
        }

        private static void SetPublicRvdItemYPos(object target, object value)
        {
            int liveCode = (int)value;
            ((global::Ixvoto.DataAcquisition.Engine.Drivers.PublicRVDItem)target).YPos = liveCode;
        }

        private static object GetPublicRvdItemYPos(object target)
        {
            int liveCode = ((global::Ixvoto.DataAcquisition.Engine.Drivers.PublicRVDItem)target).YPos;
            return liveCode;
        }

        /// <summary>
        /// The image string is stored as given, and a null value passes the cast. No check here
        /// ties the string to an existing image.
        /// </summary>
        private static void SetPublicRvdItemOnOrDownImage(object target, object value)
        {
            string liveCode = (string)value;
            ((global::Ixvoto.DataAcquisition.Engine.Drivers.PublicRVDItem)target).OnOrDownImage = liveCode;
        }

        private static object GetPublicRvdItemOnOrDownImage(object target)
        {
            string liveCode = ((global::Ixvoto.DataAcquisition.Engine.Drivers.PublicRVDItem)target).OnOrDownImage;
            return liveCode;
        }

        private static void SetPublicRvdItemOffOrUpImage(object target, object value)
        {
            string liveCode = (string)value;
            ((global::Ixvoto.DataAcquisition.Engine.Drivers.PublicRVDItem)target).OffOrUpImage = liveCode;
        }

        private static object GetPublicRvdItemOffOrUpImage(object target)
        {
            string liveCode = ((global::Ixvoto.DataAcquisition.Engine.Drivers.PublicRVDItem)target).OffOrUpImage;
            return liveCode;
        }

        /// <summary>
        /// This is the same factory contract again. A null result means the argument array was null
        /// or non-empty, not that construction failed.
        /// </summary>
        private static object CreateGeneralInfoSpecification(int[] arguments)
        {
            if ((arguments == null) || (arguments.Length != 0))
			{
				return null;
			}
            return new global::Ixvoto.DataAcquisition.Engine.Drivers.GeneralInfoSpecification();
        }

        /// <summary>
        /// The value must be a boxed int. A long such as 500L or a double such as 500.0 throws
        /// InvalidCastException. No range check applies, so zero or negative blink times are stored
        /// as given.
        /// </summary>
        private static void SetGeneralInfoBlinkTime(object target, object value)
        {
            int liveCode = (int)value;
            ((global::Ixvoto.DataAcquisition.Engine.Drivers.GeneralInfoSpecification)target).BlinkTime = liveCode;
        }

        private static object GetGeneralInfoBlinkTime(object target)
        {
            int liveCode = ((global::Ixvoto.DataAcquisition.Engine.Drivers.GeneralInfoSpecification)target).BlinkTime;
            return liveCode;
        }
    }
}
