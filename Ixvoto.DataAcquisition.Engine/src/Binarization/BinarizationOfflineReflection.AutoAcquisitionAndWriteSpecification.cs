/*
 * Supplies object-typed constructors and member accessors for specification types such as
 * auto-acquisition bodies, write specifications, logical addresses, anagraphic records and RPN
 * operators, so callers holding only object references can build, fill and read them. Each Create
 * method builds a fresh instance with its parameterless constructor, but only when handed a
 * non-null, zero-length int array; any other argument yields null. Each Set method casts its value
 * argument to the member's declared type and then casts the instance and assigns, while each Get
 * method reads the member back as object, boxing value types. All methods are static and share no
 * state, so the only ordering need is that Set and Get receive an instance of the type they cast
 * to, which for several types the matching Create method provides.
 */
namespace Ixvoto.DataAcquisition.Engine.Binarization
{
   using System;
   using System.Linq.Expressions;

   using Ixvoto.DataAcquisition.Common;
   using Ixvoto.DataAcquisition.Engine.ProtocolCodecs;

   using Drivers;
   using Drivers.MemoryAddresses;

   public static partial class BinarizationOfflineReflection
   {
      #region methods

      /// <summary>
      /// The value is unboxed before the instance is cast, so it must be a boxed int exactly: a
      /// boxed long 5 or short 5 throws InvalidCastException and a null value throws
      /// NullReferenceException, even when the instance is a valid GeneralInfoSpecification.
      /// </summary>
      private static void SetGeneralInfoKeyPressedTime(object instance, object value)
      {
         int v = (int) value;
         ((GeneralInfoSpecification) instance).KeyPressedTime = v;
         return;
      }

      /// <summary>
      /// The int comes back boxed, so a caller must unbox it as int; unboxing the result directly
      /// as long throws InvalidCastException.
      /// </summary>
      private static object GetGeneralInfoKeyPressedTime(object instance)
      {
         int returnValue = ((GeneralInfoSpecification) instance).KeyPressedTime;
         return returnValue;
      }

      /// <summary>
      /// System.Type is a reference type, so a null value passes the cast and is stored; only a
      /// non-Type value or an instance that cannot be cast to MemoryMapLocationKey throws
      /// InvalidCastException.
      /// </summary>
      private static void SetMemoryMapLocationKeyType(object instance, object value)
      {
         System.Type v = (System.Type) value;
         ((MemoryMapLocationKey) instance).TypeOfMemoryAddress = v;
         return;
      }

      private static object GetMemoryMapLocationKeyType(object instance)
      {
         System.Type returnValue = ((MemoryMapLocationKey) instance).TypeOfMemoryAddress;
         return returnValue;
      }

      /// <summary>
      /// The guard admits only an empty array: new int[0] yields a new instance, while null or new
      /// int[1] returns null instead of throwing, so callers must check the result before handing
      /// it to a Set method.
      /// </summary>
      private static object CreateRealMemoryMapLocationKey(int[] dummy)
      {
         if ((dummy == null) ||
             (dummy.Length != 0))
            return null;

         object returnValue = new RealMemoryMapLocationKey();
         return returnValue;
      }

      /// <summary>
      /// Value must be a boxed int; a boxed uint 10 throws InvalidCastException even though the
      /// number fits.
      /// </summary>
      private static void SetRealMemoryMapLocationKeyAddress(object instance, object value)
      {
         int v = (int) value;
         ((RealMemoryMapLocationKey) instance).Address = v;
         return;
      }

      private static object GetRealMemoryMapLocationKeyAddress(object instance)
      {
         int returnValue = ((RealMemoryMapLocationKey) instance).Address;
         return returnValue;
      }

      /// <summary>
      /// Same empty-array guard as the other factories; any non-empty or null argument produces
      /// null.
      /// </summary>
      private static object CreateRpnOperatorRawWriteAccessCoordinates(int[] dummy)
      {
         if ((dummy == null) ||
             (dummy.Length != 0))
            return null;

         object returnValue = new RpnOperatorRawWriteAccessCoordinates();
         return returnValue;
      }

      /// <summary>
      /// Strings are references, so null is accepted and stored; a non-string value such as a boxed
      /// int throws before the instance is examined.
      /// </summary>
      private static void SetRpnOperatorCrossReference(object instance, object value)
      {
         string v = (string) value;
         ((RpnOperatorAccessCoordinatesCrossReference) instance).Reference = v;
         return;
      }

      private static object GetRpnOperatorCrossReference(object instance)
      {
         string returnValue = ((RpnOperatorAccessCoordinatesCrossReference) instance).Reference;
         return returnValue;
      }

      /// <summary>
      /// Builds an RpnOperatorSelfReference under the same rule: only a non-null zero-length array
      /// yields an object.
      /// </summary>
      private static object CreateRpnOperatorSelfReference(int[] dummy)
      {
         if ((dummy == null) ||
             (dummy.Length != 0))
            return null;

         object returnValue = new RpnOperatorSelfReference();
         return returnValue;
      }

      /// <summary>
      /// Guarded like every other Create method; the returned RpnOperatorEWCM900Table starts with
      /// whatever TableInfo its constructor sets.
      /// </summary>
      private static object CreateRpnOperatorEWCM900Table(int[] dummy)
      {
         if ((dummy == null) ||
             (dummy.Length != 0))
            return null;

         object returnValue = new RpnOperatorEWCM900Table();
         return returnValue;
      }

      /// <summary>
      /// The value is cast to EWCM9000Tables first, so a mismatched value throws
      /// InvalidCastException even when the instance is a proper RpnOperatorEWCM900Table.
      /// </summary>
      private static void SetRpnOperatorEWCM900TableInfo(object instance, object value)
      {
         EWCM9000Tables v = (EWCM9000Tables) value;
         ((RpnOperatorEWCM900Table) instance).TableInfo = v;
         return;
      }

      private static object GetRpnOperatorEWCM900TableInfo(object instance)
      {
         EWCM9000Tables returnValue = ((RpnOperatorEWCM900Table) instance).TableInfo;
         return returnValue;
      }

      /// <summary>
      /// Returns a new RVDImagesBody only for a zero-length array, otherwise null.
      /// </summary>
      private static object CreateRVDImagesBody(int[] dummy)
      {
         if ((dummy == null) ||
             (dummy.Length != 0))
            return null;

         object returnValue = new RVDImagesBody();
         return returnValue;
      }

      /// <summary>
      /// The cast needs a List&lt;string&gt; or a type derived from it; passing a string[] or
      /// another IEnumerable&lt;string&gt; throws InvalidCastException, while null is accepted.
      /// </summary>
      private static void SetRVDImagesNames(object instance, object value)
      {
         System.Collections.Generic.List<System.String> v = (System.Collections.Generic.List<System.String>) value;
         ((RVDImagesBody) instance).ImagesNames = v;
         return;
      }

      private static object GetRVDImagesNames(object instance)
      {
         System.Collections.Generic.List<System.String> returnValue = ((RVDImagesBody) instance).ImagesNames;
         return returnValue;
      }

      /// <summary>
      /// A null byte[] passes the cast and is assigned; any other array type, such as int[], throws
      /// InvalidCastException.
      /// </summary>
      private static void SetRVDImagesArchive(object instance, object value)
      {
         byte[] v = (byte[]) value;
         ((RVDImagesBody) instance).ImagesArchive = v;
         return;
      }

      private static object GetRVDImagesArchive(object instance)
      {
         byte[] returnValue = ((RVDImagesBody) instance).ImagesArchive;
         return returnValue;
      }

      /// <summary>
      /// Area must arrive as a boxed byte: passing the literal 3 boxes an int and throws
      /// InvalidCastException, so the caller has to pass (byte)3.
      /// </summary>
      private static void SetLogicalAddressCoreArea(object instance, object value)
      {
         byte v = (byte) value;
         ((LogicalAddressCore) instance).Area = v;
         return;
      }

      private static object GetLogicalAddressCoreArea(object instance)
      {
         byte returnValue = ((LogicalAddressCore) instance).Area;
         return returnValue;
      }

      /// <summary>
      /// Same exact-byte unboxing as Area, so the stored size is always within 0 to 255; a boxed
      /// int 4 is rejected rather than narrowed.
      /// </summary>
      private static void SetLogicalAddressCoreSingleSize(object instance, object value)
      {
         byte v = (byte) value;
         ((LogicalAddressCore) instance).SingleSize = v;
         return;
      }

      /// <summary>
      /// The byte is returned boxed; a caller that unboxes the result as int gets
      /// InvalidCastException and must unbox as byte first.
      /// </summary>
      private static object GetLogicalAddressCoreSingleSize(object instance)
      {
         byte returnValue = ((LogicalAddressCore) instance).SingleSize;
         return returnValue;
      }

      /// <summary>
      /// Creates a LogicalAddress only when the argument is new int[0]; null or a non-empty array
      /// returns null.
      /// </summary>
      private static object CreateLogicalAddress(int[] dummy)
      {
         if ((dummy == null) ||
             (dummy.Length != 0))
            return null;

         object returnValue = new LogicalAddress();
         return returnValue;
      }

      /// <summary>
      /// Offset is a byte, so the value must be a boxed byte; values above 255 cannot be
      /// represented and a boxed int of any size throws.
      /// </summary>
      private static void SetLogicalAddressOffset(object instance, object value)
      {
         byte v = (byte) value;
         ((LogicalAddress) instance).Offset = v;
         return;
      }

      private static object GetLogicalAddressOffset(object instance)
      {
         byte returnValue = ((LogicalAddress) instance).Offset;
         return returnValue;
      }

      /// <summary>
      /// Follows the shared factory guard; the new MultiLogicalAddress is returned as object.
      /// </summary>
      private static object CreateMultiLogicalAddress(int[] dummy)
      {
         if ((dummy == null) ||
             (dummy.Length != 0))
            return null;

         object returnValue = new MultiLogicalAddress();
         return returnValue;
      }

      /// <summary>
      /// Returns a new AutoAcquisitionBody for an empty array; its dictionaries and programs are
      /// filled afterwards through the Set methods below.
      /// </summary>
      private static object CreateAutoAcquisitionBody(int[] dummy)
      {
         if ((dummy == null) ||
             (dummy.Length != 0))
            return null;

         object returnValue = new AutoAcquisitionBody();
         return returnValue;
      }

      /// <summary>
      /// Both generic arguments must match: a SerializableDictionary&lt;int,
      /// ResourceSpecification&gt; is a different constructed type and throws InvalidCastException,
      /// while null is accepted and stored.
      /// </summary>
      private static void SetAutoAcquisitionResources(object instance, object value)
      {
         SerializableDictionary<uint, ResourceSpecification> v = (SerializableDictionary<uint, ResourceSpecification>) value;
         ((AutoAcquisitionBody) instance).Resources = v;
         return;
      }

      private static object GetAutoAcquisitionResources(object instance)
      {
         SerializableDictionary<uint, ResourceSpecification> returnValue = ((AutoAcquisitionBody) instance).Resources;
         return returnValue;
      }

      /// <summary>
      /// NetCommands, like Resources, is keyed by uint, so a dictionary keyed by int or string
      /// fails the cast.
      /// </summary>
      private static void SetAutoAcquisitionNetCommands(object instance, object value)
      {
         SerializableDictionary<uint, NetCommandSpecification> v = (SerializableDictionary<uint, NetCommandSpecification>) value;
         ((AutoAcquisitionBody) instance).NetCommands = v;
         return;
      }

      private static object GetAutoAcquisitionNetCommands(object instance)
      {
         SerializableDictionary<uint, NetCommandSpecification> returnValue = ((AutoAcquisitionBody) instance).NetCommands;
         return returnValue;
      }

      /// <summary>
      /// WriteOperations is keyed by string rather than uint; the dictionary from
      /// CreateWriteSpecificationDictionary has exactly this type and can be passed straight in.
      /// </summary>
      private static void SetAutoAcquisitionWriteOperations(object instance, object value)
      {
         SerializableDictionary<string, WriteSpecification> v = (SerializableDictionary<string, WriteSpecification>) value;
         ((AutoAcquisitionBody) instance).WriteOperations = v;
         return;
      }

      private static object GetAutoAcquisitionWriteOperations(object instance)
      {
         SerializableDictionary<string, WriteSpecification> returnValue = ((AutoAcquisitionBody) instance).WriteOperations;
         return returnValue;
      }

      /// <summary>
      /// Keyed by string like WriteOperations but holding WriteArgumentSpecification values, so the
      /// two dictionaries cannot be swapped without an InvalidCastException.
      /// </summary>
      private static void SetAutoAcquisitionWriteArguments(object instance, object value)
      {
         SerializableDictionary<string, WriteArgumentSpecification> v = (SerializableDictionary<string, WriteArgumentSpecification>) value;
         ((AutoAcquisitionBody) instance).WriteArguments = v;
         return;
      }

      private static object GetAutoAcquisitionWriteArguments(object instance)
      {
         SerializableDictionary<string, WriteArgumentSpecification> returnValue = ((AutoAcquisitionBody) instance).WriteArguments;
         return returnValue;
      }

      /// <summary>
      /// The four EProgram members of AutoAcquisitionBody are each set and read independently; a
      /// value that is not an EProgram throws before the instance is cast.
      /// </summary>
      private static void SetAutoAcquisitionPreDiscoveryProgram(object instance, object value)
      {
         EProgram v = (EProgram) value;
         ((AutoAcquisitionBody) instance).PreDiscoveryProgram = v;
         return;
      }

      private static object GetAutoAcquisitionPreDiscoveryProgram(object instance)
      {
         EProgram returnValue = ((AutoAcquisitionBody) instance).PreDiscoveryProgram;
         return returnValue;
      }

      private static void SetAutoAcquisitionPreAcquisitionLoopProgram(object instance, object value)
      {
         EProgram v = (EProgram) value;
         ((AutoAcquisitionBody) instance).PreAcquisitionLoopProgram = v;
         return;
      }

      private static object GetAutoAcquisitionPreAcquisitionLoopProgram(object instance)
      {
         EProgram returnValue = ((AutoAcquisitionBody) instance).PreAcquisitionLoopProgram;
         return returnValue;
      }

      /// <summary>
      /// The accessor pair is named OnStart but reads and writes OnStartAcquisitionProgram;
      /// likewise OnStop below maps to OnStopAcquisitionProgram.
      /// </summary>
      private static void SetAutoAcquisitionOnStartProgram(object instance, object value)
      {
         EProgram v = (EProgram) value;
         ((AutoAcquisitionBody) instance).OnStartAcquisitionProgram = v;
         return;
      }

      private static object GetAutoAcquisitionOnStartProgram(object instance)
      {
         EProgram returnValue = ((AutoAcquisitionBody) instance).OnStartAcquisitionProgram;
         return returnValue;
      }

      private static void SetAutoAcquisitionOnStopProgram(object instance, object value)
      {
         EProgram v = (EProgram) value;
         ((AutoAcquisitionBody) instance).OnStopAcquisitionProgram = v;
         return;
      }

      private static object GetAutoAcquisitionOnStopProgram(object instance)
      {
         EProgram returnValue = ((AutoAcquisitionBody) instance).OnStopAcquisitionProgram;
         return returnValue;
      }

      /// <summary>
      /// The four dictionary factories return empty dictionaries whose types match the
      /// AutoAcquisitionBody setters, e.g. this result can be passed to
      /// SetAutoAcquisitionResources; like the other factories they return null unless given new
      /// int[0].
      /// </summary>
      private static object CreateResourceSpecificationDictionary(int[] dummy)
      {
         if ((dummy == null) ||
             (dummy.Length != 0))
            return null;

         object returnValue = new SerializableDictionary<uint, ResourceSpecification>();
         return returnValue;
      }

      private static object CreateNetCommandSpecificationDictionary(int[] dummy)
      {
         if ((dummy == null) ||
             (dummy.Length != 0))
            return null;

         object returnValue = new SerializableDictionary<uint, NetCommandSpecification>();
         return returnValue;
      }

      private static object CreateWriteSpecificationDictionary(int[] dummy)
      {
         if ((dummy == null) ||
             (dummy.Length != 0))
            return null;

         object returnValue = new SerializableDictionary<string, WriteSpecification>();
         return returnValue;
      }

      private static object CreateWriteArgumentSpecificationDictionary(int[] dummy)
      {
         if ((dummy == null) ||
             (dummy.Length != 0))
            return null;

         object returnValue = new SerializableDictionary<string, WriteArgumentSpecification>();
         return returnValue;
      }

      /// <summary>
      /// Builds an empty AnagraphicRecord under the same empty-array rule.
      /// </summary>
      private static object CreateAnagraphicRecord(int[] dummy)
      {
         if ((dummy == null) ||
             (dummy.Length != 0))
            return null;

         object returnValue = new AnagraphicRecord();
         return returnValue;
      }

      private static void SetAnagraphicRecordInstrumentName(object instance, object value)
      {
         string v = (string) value;
         ((AnagraphicRecord) instance).InstrumentName = v;
         return;
      }

      private static object GetAnagraphicRecordInstrumentName(object instance)
      {
         string returnValue = ((AnagraphicRecord) instance).InstrumentName;
         return returnValue;
      }

      private static void SetAnagraphicRecordParamManagerName(object instance, object value)
      {
         string v = (string) value;
         ((AnagraphicRecord) instance).ParamManagerName = v;
         return;
      }

      private static object GetAnagraphicRecordParamManagerName(object instance)
      {
         string returnValue = ((AnagraphicRecord) instance).ParamManagerName;
         return returnValue;
      }

      /// <summary>
      /// The value is cast to ParametersVisibilitySummary before the record is cast, so a wrong
      /// value type throws regardless of the instance.
      /// </summary>
      private static void SetAnagraphicRecordParametersVisibilitySummary(object instance, object value)
      {
         ParametersVisibilitySummary v = (ParametersVisibilitySummary) value;
         ((AnagraphicRecord) instance).ParametersVisibilitySummary = v;
         return;
      }

      private static object GetAnagraphicRecordParametersVisibilitySummary(object instance)
      {
         ParametersVisibilitySummary returnValue = ((AnagraphicRecord) instance).ParametersVisibilitySummary;
         return returnValue;
      }

      /// <summary>
      /// TargetAddress is a uint, so the value must be a boxed uint: a boxed int 7 throws
      /// InvalidCastException and the caller must pass 7u.
      /// </summary>
      private static void SetNetworkCoordinatesTargetAddress(object instance, object value)
      {
         uint v = (uint) value;
         ((NetworkCoordinates) instance).TargetAddress = v;
         return;
      }

      private static object GetNetworkCoordinatesTargetAddress(object instance)
      {
         uint returnValue = ((NetworkCoordinates) instance).TargetAddress;
         return returnValue;
      }

      /// <summary>
      /// Returns a new WriteSpecification only for a zero-length array; such objects are the values
      /// held in the string-keyed WriteOperations dictionary.
      /// </summary>
      private static object CreateWriteSpecification(int[] dummy)
      {
         if ((dummy == null) ||
             (dummy.Length != 0))
            return null;

         object returnValue = new WriteSpecification();
         return returnValue;
      }

      /// <summary>
      /// Id is a string, so null is accepted; no check ties it to the key used in the
      /// WriteOperations dictionary.
      /// </summary>
      private static void SetWriteSpecificationId(object instance, object value)
      {
         string v = (string) value;
         ((WriteSpecification) instance).Id = v;
         return;
      }

      private static object GetWriteSpecificationId(object instance)
      {
         string returnValue = ((WriteSpecification) instance).Id;
         return returnValue;
      }

      private static void SetWriteSpecificationValueBuildingProgram(object instance, object value)
      {
         EProgram v = (EProgram) value;
         ((WriteSpecification) instance).ValueBuildingProgram = v;
         return;
      }

      private static object GetWriteSpecificationValueBuildingProgram(object instance)
      {
         EProgram returnValue = ((WriteSpecification) instance).ValueBuildingProgram;
         return returnValue;
      }

      /// <summary>
      /// The value must be castable to AccessCoordinates; an object of an unrelated type throws
      /// InvalidCastException before the WriteSpecification is touched.
      /// </summary>
      private static void SetWriteSpecificationValueAccessCoordinates(object instance, object value)
      {
         AccessCoordinates v = (AccessCoordinates) value;
         ((WriteSpecification) instance).ValueAccessCoordinates = v;
         return;
      }

      private static object GetWriteSpecificationValueAccessCoordinates(object instance)
      {
         AccessCoordinates returnValue = ((WriteSpecification) instance).ValueAccessCoordinates;
         return returnValue;
      }

      /// <summary>
      /// AccessCondition takes an ECondition; like the other setters, the value cast runs first and
      /// fails independently of the instance.
      /// </summary>
      private static void SetWriteSpecificationAccessCondition(object instance, object value)
      {
         ECondition v = (ECondition) value;
         ((WriteSpecification) instance).AccessCondition = v;
         return;
      }

      private static object GetWriteSpecificationAccessCondition(object instance)
      {
         ECondition returnValue = ((WriteSpecification) instance).AccessCondition;
         return returnValue;
      }

      /// <summary>
      /// Creates an Anagraphics only for new int[0], otherwise returns null.
      /// </summary>
      private static object CreateAnagraphics(int[] dummy)
      {
         if ((dummy == null) ||
             (dummy.Length != 0))
            return null;

         object returnValue = new Anagraphics();
         return returnValue;
      }

      private static void SetAnagraphicsCompilerVersion(object instance, object value)
      {
         CompilerVersion v = (CompilerVersion) value;
         ((Anagraphics) instance).CompilerVersion = v;
         return;
      }

      private static object GetAnagraphicsCompilerVersion(object instance)
      {
         CompilerVersion returnValue = ((Anagraphics) instance).CompilerVersion;
         return returnValue;
      }

      /// <summary>
      /// The ticks value must be a boxed long: a boxed int 100 throws InvalidCastException, so
      /// callers must pass 100L or a long variable.
      /// </summary>
      private static void SetAnagraphicsGenerationDateAsTicks(object instance, object value)
      {
         long v = (long) value;
         ((Anagraphics) instance).GenerationDateAsTicks = v;
         return;
      }

      /// <summary>
      /// Returns the ticks boxed as long; unboxing the result as int or ulong throws
      /// InvalidCastException.
      /// </summary>
      private static object GetAnagraphicsGenerationDateAsTicks(object instance)
      {
         long returnValue = ((Anagraphics) instance).GenerationDateAsTicks;
         return returnValue;
      }
      #endregion methods
   }   // class BinarizationOfflineReflection
}   // namespace Ixvoto.DataAcquisition.Engine.Binarization
