#region Using directives

using System;
using Ixvoto.Constants;
using Ixvoto.DataAcquisition.Common;
using Ixvoto.DataAcquisition.Engine.DataModels;
using Ixvoto.DataAcquisition.Engine.Drivers;
using Ixvoto.DataAcquisition.Engine.Proxies;

#endregion

namespace Ixvoto.DataAcquisition.Engine.Binarization
{

	/// <summary>
	///		This class contains hard-coded references to members of binarized objects.  This is highly unsafe.
	///		Use this only as a last resort.
	/// </summary>
	public static partial class BinarizationOfflineReflection
	{

		#region Constructors and destructors

		// not constructable
		#endregion

		#region Methods

		#region Binarization 2008-06-23

		/// <summary>
		///     Set accessor for Anagraphics.OriginalFilename
		/// </summary>
		/// <param name="Arg_this">The object</param>
		/// <param name="Arg_value">The value to set</param>
		private static void SetAnagraphicsOriginalFilename(object Arg_this, object Arg_value)
		{
			((Ixvoto.DataAcquisition.Engine.Drivers.Anagraphics)Arg_this).OriginalFilename =
				(string)Arg_value;
		}

		/// <summary>
		///     Get accessor for Anagraphics.OriginalFilename
		/// </summary>
		/// <param name="Arg_this">The object</param>
		/// <returns>The value</returns>
		private static Object GetAnagraphicsOriginalFilename(object Arg_this)
		{
			// Arg_this must be an Anagraphics. Any other type throws an InvalidCastException, and
			// null throws a NullReferenceException. The same holds for every accessor below with
			// its own target type.
			return ((Ixvoto.DataAcquisition.Engine.Drivers.Anagraphics)Arg_this).OriginalFilename;
		}


		/// <summary>
		///     Set accessor for Anagraphics.GenerationGuid
		/// </summary>
		/// <param name="Arg_this">The object</param>
		/// <param name="Arg_value">The value to set</param>
		private static void SetAnagraphicsGenerationGuid(object Arg_this, object Arg_value)
		{
			((Ixvoto.DataAcquisition.Engine.Drivers.Anagraphics)Arg_this).GenerationGuid = (Guid)Arg_value;
		}

		/// <summary>
		///     Get accessor for Anagraphics.GenerationGuid
		/// </summary>
		/// <param name="Arg_this">The object</param>
		/// <returns>The value</returns>
		private static Object GetAnagraphicsGenerationGuid(object Arg_this)
		{
			// A Guid is a value type, so the returned object is a boxed copy. Changing it cannot
			// affect the Anagraphics instance; only the setter writes the field back.
			return ((Ixvoto.DataAcquisition.Engine.Drivers.Anagraphics)Arg_this).GenerationGuid;
		}



		/// <summary>
		///     Set accessor for Anagraphics.DetectionSequence
		/// </summary>
		/// <param name="Arg_this">The object</param>
		/// <param name="Arg_value">The value to set</param>
		private static void SetAnagraphicsDetectionSequence(object Arg_this, object Arg_value)
		{
			((Ixvoto.DataAcquisition.Engine.Drivers.Anagraphics)Arg_this).DetectionSequence =
				(Ixvoto.DataAcquisition.Engine.Drivers.DetectionSequence)Arg_value;
		}

		/// <summary>
		///     Get accessor for Anagraphics.DetectionSequence
		/// </summary>
		/// <param name="Arg_this">The object</param>
		/// <returns>The value</returns>
		private static Object GetAnagraphicsDetectionSequence(object Arg_this)
		{
			// The returned object is assigned back through the setter only if it is still a
			// DetectionSequence, or null.
			return ((Ixvoto.DataAcquisition.Engine.Drivers.Anagraphics)Arg_this).DetectionSequence;
		}


		/// <summary>
		///     Set accessor for Anagraphics.NetworkProtocol
		/// </summary>
		/// <param name="Arg_this">The object</param>
		/// <param name="Arg_value">The value to set</param>
		private static void SetAnagraphicsNetworkProtocol(object Arg_this, object Arg_value)
		{
			((Ixvoto.DataAcquisition.Engine.Drivers.Anagraphics)Arg_this).NetworkProtocol =
				(Ixvoto.Constants.NetworkProtocol)Arg_value;
		}

		/// <summary>
		///     Get accessor for Anagraphics.NetworkProtocol
		/// </summary>
		/// <param name="Arg_this">The object</param>
		/// <returns>The value</returns>
		private static Object GetAnagraphicsNetworkProtocol(object Arg_this)
		{
			// The enum is boxed with its enum type. The setter unboxes to
			// Ixvoto.Constants.NetworkProtocol, so the value read back must be that enum or its
			// exact underlying integer type.
			return ((Ixvoto.DataAcquisition.Engine.Drivers.Anagraphics)Arg_this).NetworkProtocol;
		}




		/// <summary>
		///     Set accessor for Anagraphics.AnagraphicLookup
		/// </summary>
		/// <param name="Arg_this">The object</param>
		/// <param name="Arg_value">The value to set</param>
		private static void SetAnagraphicsAnagraphicLookup(object Arg_this, object Arg_value)
		{
			((Ixvoto.DataAcquisition.Engine.Drivers.Anagraphics)Arg_this).AnagraphicLookup =
				(Ixvoto.DataAcquisition.Common.SerializableDictionary
				<Ixvoto.DataAcquisition.Engine.Drivers.IdentityCode,
				Ixvoto.DataAcquisition.Engine.Drivers.AnagraphicRecord>)Arg_value;
		}

		/// <summary>
		///     Get accessor for Anagraphics.AnagraphicLookup
		/// </summary>
		/// <param name="Arg_this">The object</param>
		/// <returns>The value</returns>
		private static Object GetAnagraphicsAnagraphicLookup(object Arg_this)
		{
			// The setter accepts only this exact dictionary type, keyed by IdentityCode with
			// AnagraphicRecord values. A dictionary made by CreateAnagraphicLookup has that type.
			return ((Ixvoto.DataAcquisition.Engine.Drivers.Anagraphics)Arg_this).AnagraphicLookup;
		}



		/// <summary>
		///     Set accessor for Anagraphics.Models
		/// </summary>
		/// <param name="Arg_this">The object</param>
		/// <param name="Arg_value">The value to set</param>
		private static void SetAnagraphicsModels(object Arg_this, object Arg_value)
		{
			((Ixvoto.DataAcquisition.Engine.Drivers.Anagraphics)Arg_this).Models =
				(Ixvoto.DataAcquisition.Engine.Drivers.IdentityCode[])Arg_value;
		}

		/// <summary>
		///     Get accessor for Anagraphics.Models
		/// </summary>
		/// <param name="Arg_this">The object</param>
		/// <returns>The value</returns>
		private static Object GetAnagraphicsModels(object Arg_this)
		{
			// The setter casts to IdentityCode[], so the stored array has to keep that element
			// type, or be null.
			return ((Ixvoto.DataAcquisition.Engine.Drivers.Anagraphics)Arg_this).Models;
		}



		/// <summary>
		///     Set accessor for Anagraphics.BasicTimeout
		/// </summary>
		/// <param name="Arg_this">The object</param>
		/// <param name="Arg_value">The value to set</param>
		private static void SetAnagraphicsBasicTimeout(object Arg_this, object Arg_value)
		{
			((Ixvoto.DataAcquisition.Engine.Drivers.Anagraphics)Arg_this).BasicTimeout =
				(uint?)Arg_value;
		}

		/// <summary>
		///     Get accessor for Anagraphics.BasicTimeout
		/// </summary>
		/// <param name="Arg_this">The object</param>
		/// <returns>The value</returns>
		private static Object GetAnagraphicsBasicTimeout(object Arg_this)
		{
			// A nullable uint is boxed either as a null reference, when it has no value, or as a
			// plain boxed uint. The setter's (uint?) unbox accepts both forms, so null and a
			// number both round-trip. A boxed int or long, for example 500 read back as an int,
			// would throw an InvalidCastException in the setter.
			return ((Ixvoto.DataAcquisition.Engine.Drivers.Anagraphics)Arg_this).BasicTimeout;
		}




		/// <summary>
		///     Set accessor for Anagraphics.RxBufferSize
		/// </summary>
		/// <param name="Arg_this">The object</param>
		/// <param name="Arg_value">The value to set</param>
		private static void SetAnagraphicsRxBufferSize(object Arg_this, object Arg_value)
		{
			((Ixvoto.DataAcquisition.Engine.Drivers.Anagraphics)Arg_this).RxBufferSize =
				(uint?)Arg_value;
		}

		/// <summary>
		///     Get accessor for Anagraphics.RxBufferSize
		/// </summary>
		/// <param name="Arg_this">The object</param>
		/// <returns>The value</returns>
		private static Object GetAnagraphicsRxBufferSize(object Arg_this)
		{
			// Boxed the same way as BasicTimeout: no value becomes null, and 4096 becomes a boxed
			// uint 4096. The setter accepts only null or a boxed uint.
			return ((Ixvoto.DataAcquisition.Engine.Drivers.Anagraphics)Arg_this).RxBufferSize;
		}


		/// <summary>
		///     Set accessor for Anagraphics.TxBufferSize
		/// </summary>
		/// <param name="Arg_this">The object</param>
		/// <param name="Arg_value">The value to set</param>
		private static void SetAnagraphicsTxBufferSize(object Arg_this, object Arg_value)
		{
			((Ixvoto.DataAcquisition.Engine.Drivers.Anagraphics)Arg_this).TxBufferSize =
				(uint?)Arg_value;
		}

		/// <summary>
		///     Get accessor for Anagraphics.TxBufferSize
		/// </summary>
		/// <param name="Arg_this">The object</param>
		/// <returns>The value</returns>
		private static Object GetAnagraphicsTxBufferSize(object Arg_this)
		{
			// Same boxing rule as RxBufferSize. A stored value must come back as a boxed uint or
			// as null, never as another integer type.
			return ((Ixvoto.DataAcquisition.Engine.Drivers.Anagraphics)Arg_this).TxBufferSize;
		}



		/// <summary>
		///     Set accessor for Anagraphics.Limitations
		/// </summary>
		/// <param name="Arg_this">The object</param>
		/// <param name="Arg_value">The value to set</param>
		private static void SetAnagraphicsLimitations(object Arg_this, object Arg_value)
		{
			((Ixvoto.DataAcquisition.Engine.Drivers.Anagraphics)Arg_this).Limitations =
				(Ixvoto.DataAcquisition.Engine.Drivers.Limitations)Arg_value;
		}

		/// <summary>
		///     Get accessor for Anagraphics.Limitations
		/// </summary>
		/// <param name="Arg_this">The object</param>
		/// <returns>The value</returns>
		private static Object GetAnagraphicsLimitations(object Arg_this)
		{
			// The setter accepts only a Limitations instance or null.
			return ((Ixvoto.DataAcquisition.Engine.Drivers.Anagraphics)Arg_this).Limitations;
		}


		/// <summary>
		/// Gets a naked reference to the ConfigurationCore of an anagraphic.
		/// </summary>
		/// <param name="arg_this">Object reference.</param>
		/// <returns>The ConfigurationCore of the anagraphic.</returns>
		private static Object GetAnagraphicsConfigurationCore(
			object arg_this)
		{
			// The short type name resolves to Anagraphics through the Drivers using directive. The
			// setter accepts only a CompilerConfigurationCore or null.
			return ((Anagraphics)arg_this).ConfigurationCore;
		}


		/// <summary>
		/// Sets the ConfigurationCore of an anagraphic.
		/// </summary>
		/// <param name="arg_this">Object reference.</param>
		/// <param name="arg_value">The value to set to.</param>
		private static void SetAnagraphicsConfigurationCore(
			object arg_this,
			object arg_value)
		{
			((Anagraphics)arg_this).ConfigurationCore = (CompilerConfigurationCore)arg_value;
		}


		/// <summary>
		///     Naked constructor for AnagraphicLookup.
		/// </summary>
		/// <param name="Arg_dummy">Must be an empty array.</param>
		/// <returns>A new AnagraphicLookup object</returns>
		private static Object CreateAnagraphicLookup(int[] Arg_dummy)
		{
			// The int array only carries dimensions, and a plain object takes none. Null or any
			// non-empty array returns null instead of throwing, so the caller has to check the
			// result. The dictionary is created empty, and its entries are expected to arrive
			// through the serializer afterwards.
			return (Arg_dummy == null || Arg_dummy.Length != 0)
				? (object)null
				: new SerializableDictionary<IdentityCode, AnagraphicRecord>();
		}


		/// <summary>
		///     Naked constructor for ValueLookup.
		/// </summary>
		/// <param name="Arg_dummy">Must be an empty array.</param>
		/// <returns>A new ValueLookup object</returns>
		private static Object CreateDataValueLookup(int[] Arg_dummy)
		{
			// Same guard as the other naked constructors: only an empty, non-null array produces
			// an instance. The key and value types must match the cast in the ValueLookup setter,
			// or a created dictionary could not be assigned back to a ResourceSpecification.
			return (Arg_dummy == null || Arg_dummy.Length != 0)
				? (object)null
				: new SerializableDictionary<Ixvoto.DataAcquisition.Engine.DataModels.DataValue,
				Ixvoto.DataAcquisition.Engine.Drivers.DictionaryEntry>();
		}


		/// <summary>
		///     Set accessor for ResourceSpecification.Category
		/// </summary>
		/// <param name="Arg_this">The object</param>
		/// <param name="Arg_value">The value to set</param>
		private static void SetResourceSpecificationCategory(object Arg_this, object Arg_value)
		{
			((Ixvoto.DataAcquisition.Engine.Drivers.ResourceSpecification)Arg_this).Category =
				(Ixvoto.Constants.ResourceCategory)Arg_value;
		}

		/// <summary>
		///     Get accessor for ResourceSpecification.Category
		/// </summary>
		/// <param name="Arg_this">The object</param>
		/// <returns>The value</returns>
		private static Object GetResourceSpecificationCategory(object Arg_this)
		{
			// The value is boxed as the enum type. The setter unboxes to ResourceCategory, so it
			// must be given that enum or its exact underlying integer type.
			return ((Ixvoto.DataAcquisition.Engine.Drivers.ResourceSpecification)Arg_this).Category;
		}



		/// <summary>
		///     Set accessor for ResourceSpecification.ErrorCondition
		/// </summary>
		/// <param name="Arg_this">The object</param>
		/// <param name="Arg_value">The value to set</param>
		private static void SetResourceSpecificationErrorCondition(object Arg_this,
			object Arg_value)
		{
			((Ixvoto.DataAcquisition.Engine.Drivers.ResourceSpecification)Arg_this).ErrorCondition =
				(Ixvoto.DataAcquisition.Engine.Drivers.ECondition)Arg_value;
		}

		/// <summary>
		///     Get accessor for ResourceSpecification.ErrorCondition
		/// </summary>
		/// <param name="Arg_this">The object</param>
		/// <returns>The value</returns>
		private static Object GetResourceSpecificationErrorCondition(object Arg_this)
		{
			// ErrorCondition shares the ECondition type with the other condition properties, so
			// the setter accepts a value read from any of them.
			return ((Ixvoto.DataAcquisition.Engine.Drivers.ResourceSpecification)
				Arg_this).ErrorCondition;
		}



		/// <summary>
		///     Set accessor for ResourceSpecification.MeasurementUnitCondition
		/// </summary>
		/// <param name="Arg_this">The object</param>
		/// <param name="Arg_value">The value to set</param>
		private static void SetResourceSpecificationMeasurementUnitCondition(object Arg_this,
				object Arg_value)
		{
			((Ixvoto.DataAcquisition.Engine.Drivers.ResourceSpecification)
				Arg_this).MeasurementUnitCondition =
				(Ixvoto.DataAcquisition.Engine.Drivers.ECondition)Arg_value;
		}

		/// <summary>
		///     Get accessor for ResourceSpecification.MeasurementUnitCondition
		/// </summary>
		/// <param name="Arg_this">The object</param>
		/// <returns>The value</returns>
		private static Object GetResourceSpecificationMeasurementUnitCondition(object Arg_this)
		{
			// The setter casts back to ECondition, or accepts null if ECondition is a reference
			// type.
			return ((Ixvoto.DataAcquisition.Engine.Drivers.ResourceSpecification)
				Arg_this).MeasurementUnitCondition;
		}



		/// <summary>
		///     Set accessor for ResourceSpecification.Number
		/// </summary>
		/// <param name="Arg_this">The object</param>
		/// <param name="Arg_value">The value to set</param>
		private static void SetResourceSpecificationNumber(object Arg_this,
			object Arg_value)
		{
			((Ixvoto.DataAcquisition.Engine.Drivers.ResourceSpecification)Arg_this).Number =
				(ushort)Arg_value;
		}

		/// <summary>
		///     Get accessor for ResourceSpecification.Number
		/// </summary>
		/// <param name="Arg_this">The object</param>
		/// <returns>The value</returns>
		private static Object GetResourceSpecificationNumber(object Arg_this)
		{
			// The value is boxed as a ushort. The setter unboxes with (ushort), and unboxing
			// requires the exact type, so a value the serializer reads back as a boxed int, for
			// example 12, would throw instead of converting.
			return ((Ixvoto.DataAcquisition.Engine.Drivers.ResourceSpecification)Arg_this).Number;
		}

		/// <summary>
		///     Set accessor for ResourceSpecification.ResourceType
		/// </summary>
		/// <param name="Arg_this">The object</param>
		/// <param name="Arg_value">The value to set</param>
		private static void SetResourceSpecificationResourceType(object Arg_this,
			object Arg_value)
		{
			((Ixvoto.DataAcquisition.Engine.Drivers.ResourceSpecification)
				Arg_this).ResourceType =
				(Ixvoto.Constants.ResourceType)Arg_value;
		}

		/// <summary>
		///     Get accessor for ResourceSpecification.ResourceType
		/// </summary>
		/// <param name="Arg_this">The object</param>
		/// <returns>The value</returns>
		private static Object GetResourceSpecificationResourceType(object Arg_this)
		{
			// The value is boxed as the enum type, and the setter unboxes it to
			// Ixvoto.Constants.ResourceType.
			return ((Ixvoto.DataAcquisition.Engine.Drivers.ResourceSpecification)
				Arg_this).ResourceType;
		}



		/// <summary>
		///     Set accessor for ResourceSpecification.ValueEvaluationCondition
		/// </summary>
		/// <param name="Arg_this">The object</param>
		/// <param name="Arg_value">The value to set</param>
		private static void SetResourceSpecificationValueEvaluationCondition(object Arg_this,
			object Arg_value)
		{
			((Ixvoto.DataAcquisition.Engine.Drivers.ResourceSpecification)
				Arg_this).ValueEvaluationCondition =
				(Ixvoto.DataAcquisition.Engine.Drivers.ECondition)Arg_value;
		}

		/// <summary>
		///     Get accessor for ResourceSpecification.ValueEvaluationCondition
		/// </summary>
		/// <param name="Arg_this">The object</param>
		/// <returns>The value</returns>
		private static Object GetResourceSpecificationValueEvaluationCondition(object Arg_this)
		{
			// The setter casts to ECondition, the same type as the other condition accessors.
			return ((Ixvoto.DataAcquisition.Engine.Drivers.ResourceSpecification)
				Arg_this).ValueEvaluationCondition;
		}

		/// <summary>
		///     Set accessor for ResourceSpecification.Id
		/// </summary>
		/// <param name="Arg_this">The object</param>
		/// <param name="Arg_value">The value to set</param>
		private static void SetResourceSpecificationId(
			object Arg_this,
			object Arg_value)
		{
			((Ixvoto.DataAcquisition.Engine.Drivers.ResourceSpecification)Arg_this).Id =
				(uint)Arg_value;
		}

		/// <summary>
		///     Get accessor for ResourceSpecification.Id
		/// </summary>
		/// <param name="Arg_this">The object</param>
		/// <returns>The value</returns>
		private static Object GetResourceSpecificationId(object Arg_this)
		{
			// The value is boxed as a uint. The setter's (uint) unbox fails on a boxed int or long
			// even when the number fits in a uint.
			return ((Ixvoto.DataAcquisition.Engine.Drivers.ResourceSpecification)Arg_this).Id;
		}

		/// <summary>
		///     Set accessor for ResourceSpecification.Label
		/// </summary>
		/// <param name="Arg_this">The object</param>
		/// <param name="Arg_value">The value to set</param>
		private static void SetResourceSpecificationLabel(object Arg_this, object Arg_value)
		{
			((Ixvoto.DataAcquisition.Engine.Drivers.ResourceSpecification)Arg_this).Label =
				(string)Arg_value;
		}

		/// <summary>
		///     Get accessor for ResourceSpecification.Label
		/// </summary>
		/// <param name="Arg_this">The object</param>
		/// <returns>The value</returns>
		private static Object GetResourceSpecificationLabel(object Arg_this)
		{
			// A null label round-trips, because the setter's string cast lets null through.
			return ((Ixvoto.DataAcquisition.Engine.Drivers.ResourceSpecification)Arg_this).Label;
		}

		/// <summary>
		///     Set accessor for ResourceSpecification.ExistenceCondition
		/// </summary>
		/// <param name="Arg_this">The object</param>
		/// <param name="Arg_value">The value to set</param>
		private static void SetResourceSpecificationExistenceCondition(object Arg_this,
			object Arg_value)
		{
			((Ixvoto.DataAcquisition.Engine.Drivers.ResourceSpecification)
				Arg_this).ExistenceCondition =
				(Ixvoto.DataAcquisition.Engine.Drivers.ECondition)Arg_value;
		}

		/// <summary>
		///     Get accessor for ResourceSpecification.ExistenceCondition
		/// </summary>
		/// <param name="Arg_this">The object</param>
		/// <returns>The value</returns>
		private static Object GetResourceSpecificationExistenceCondition(object Arg_this)
		{
			// The setter casts to ECondition, the same type as the other condition accessors.
			return ((Ixvoto.DataAcquisition.Engine.Drivers.ResourceSpecification)
				Arg_this).ExistenceCondition;
		}



		/// <summary>
		///     Set accessor for ResourceSpecification.CompatibleWith
		/// </summary>
		/// <param name="Arg_this">The object</param>
		/// <param name="Arg_value">The value to set</param>
		private static void SetResourceSpecificationCompatibleWith(object Arg_this,
			object Arg_value)
		{
			((Ixvoto.DataAcquisition.Engine.Drivers.ResourceSpecification)Arg_this).CompatibleWith =
				(Ixvoto.DataAcquisition.Common.Tool)Arg_value;
		}

		/// <summary>
		///     Get accessor for ResourceSpecification.CompatibleWith
		/// </summary>
		/// <param name="Arg_this">The object</param>
		/// <returns>The value</returns>
		private static Object GetResourceSpecificationCompatibleWith(object Arg_this)
		{
			// The setter casts to Ixvoto.DataAcquisition.Common.Tool, a type from the Common
			// namespace rather than Drivers.
			return ((Ixvoto.DataAcquisition.Engine.Drivers.ResourceSpecification)
				Arg_this).CompatibleWith;
		}

		/// <summary>
		///     Set accessor for ResourceSpecification.ResourceId
		/// </summary>
		/// <param name="Arg_this">The object</param>
		/// <param name="Arg_value">The value to set</param>
		private static void SetResourceSpecificationResourceId(
			object Arg_this,
			object Arg_value)
		{
			((Ixvoto.DataAcquisition.Engine.Drivers.ResourceSpecification)Arg_this).ResourceId =
				(Ixvoto.DataAcquisition.Engine.Proxies.ResourceIdProxy)Arg_value;
		}

		/// <summary>
		///     Get accessor for ResourceSpecification.ResourceId
		/// </summary>
		/// <param name="Arg_this">The object</param>
		/// <returns>The value</returns>
		private static Object GetResourceSpecificationResourceId(object Arg_this)
		{
			// The setter expects a ResourceIdProxy from the Proxies namespace.
			return ((Ixvoto.DataAcquisition.Engine.Drivers.ResourceSpecification)
				Arg_this).ResourceId;
		}
		/// <summary>
		///     Set accessor for ResourceSpecification.Description
		/// </summary>
		/// <param name="Arg_this">The object</param>
		/// <param name="Arg_value">The value to set</param>
		private static void SetResourceSpecificationDescription(object Arg_this,
			object Arg_value)
		{
			((Ixvoto.DataAcquisition.Engine.Drivers.ResourceSpecification)Arg_this).Description =
				(Ixvoto.DataAcquisition.Engine.Drivers.DictionaryEntry)Arg_value;
		}

		/// <summary>
		///     Get accessor for ResourceSpecification.Description
		/// </summary>
		/// <param name="Arg_this">The object</param>
		/// <returns>The value</returns>
		private static Object GetResourceSpecificationDescription(object Arg_this)
		{
			// The setter expects a Drivers.DictionaryEntry. The full name keeps it apart from any
			// other type called DictionaryEntry.
			return ((Ixvoto.DataAcquisition.Engine.Drivers.ResourceSpecification)Arg_this).Description;
		}




		/// <summary>
		///     Set accessor for ResourceSpecification.ValueAccessCoordinates
		/// </summary>
		/// <param name="Arg_this">The object</param>
		/// <param name="Arg_value">The value to set</param>
		private static void SetResourceSpecificationValueAccessCoordinates(object Arg_this,
			object Arg_value)
		{
			((Ixvoto.DataAcquisition.Engine.Drivers.ResourceSpecification)
				Arg_this).ValueAccessCoordinates =
				(Ixvoto.DataAcquisition.Engine.Drivers.AccessCoordinates)Arg_value;
		}

		/// <summary>
		///     Get accessor for ResourceSpecification.ValueAccessCoordinates
		/// </summary>
		/// <param name="Arg_this">The object</param>
		/// <returns>The value</returns>
		private static Object GetResourceSpecificationValueAccessCoordinates(object Arg_this)
		{
			// The setter expects an AccessCoordinates instance.
			return ((Ixvoto.DataAcquisition.Engine.Drivers.ResourceSpecification)
				Arg_this).ValueAccessCoordinates;
		}


		/// <summary>
		///     Set accessor for ResourceSpecification.ValueLookup
		/// </summary>
		/// <param name="Arg_this">The object</param>
		/// <param name="Arg_value">The value to set</param>
		private static void SetResourceSpecificationValueLookup(object Arg_this,
			object Arg_value)
		{
			((Ixvoto.DataAcquisition.Engine.Drivers.ResourceSpecification)Arg_this).ValueLookup =
				(Ixvoto.DataAcquisition.Common.SerializableDictionary
				<Ixvoto.DataAcquisition.Engine.DataModels.DataValue,
				Ixvoto.DataAcquisition.Engine.Drivers.DictionaryEntry>)Arg_value;
		}

		/// <summary>
		///     Get accessor for ResourceSpecification.ValueLookup
		/// </summary>
		/// <param name="Arg_this">The object</param>
		/// <returns>The value</returns>
		private static Object GetResourceSpecificationValueLookup(object Arg_this)
		{
			// The setter requires the dictionary type made by CreateDataValueLookup, keyed by
			// DataValue with DictionaryEntry values.
			return ((Ixvoto.DataAcquisition.Engine.Drivers.ResourceSpecification)Arg_this).ValueLookup;
		}



		/// <summary>
		///     Naked constructor for StringResourceSpecification.
		/// </summary>
		/// <param name="Arg_dummy">Must be an empty array.</param>
		/// <returns>A new StringResourceSpecification object</returns>
		private static Object CreateStringResourceSpecification(int[] Arg_dummy)
		{
			// Null or a non-empty dimension array returns null rather than an object. The object
			// is built by its parameterless constructor, and every property the serializer
			// restores is assigned afterwards through the set accessors.
			return (Arg_dummy == null || Arg_dummy.Length != 0)
				? (object)null
				: new StringResourceSpecification();
		}

		/// <summary>
		///     Set accessor for StringResourceSpecification.StringLength
		/// </summary>
		/// <param name="Arg_this">The object</param>
		/// <param name="Arg_value">The value to set</param>
		private static void SetStringResourceSpecificationStringLength(object Arg_this,
			object Arg_value)
		{
			((Ixvoto.DataAcquisition.Engine.Drivers.StringResourceSpecification)Arg_this).
				StringLength =
				(int)Arg_value;
		}

		/// <summary>
		///     Get accessor for StringResourceSpecification.StringLength
		/// </summary>
		/// <param name="Arg_this">The object</param>
		/// <returns>The value</returns>
		private static Object GetStringResourceSpecificationStringLength(object Arg_this)
		{
			// The value is boxed as an int, and the setter unboxes it with (int). A boxed uint or
			// short holding the same number would throw an InvalidCastException.
			return ((Ixvoto.DataAcquisition.Engine.Drivers.StringResourceSpecification)
				Arg_this).StringLength;
		}


		/// <summary>
		///     Naked constructor for RpnOperatorModel.
		/// </summary>
		/// <param name="Arg_dummy">Must be an empty array.</param>
		/// <returns>A new RpnOperatorModel object</returns>
		private static Object CreateRpnOperatorModel(int[] Arg_dummy)
		{
			// An instance is created only for an empty, non-null dimension array; anything else
			// returns null.
			return (Arg_dummy == null || Arg_dummy.Length != 0)
				? (object)null
				: new RpnOperatorModel();
		}

		/// <summary>
		/// Creates a new array of data values.
		/// </summary>
		/// <param name="arg_dummy">A single-element array holding the array length.</param>
		/// <returns>A new DataValue array instance.</returns>
		private static Object CreateDataValueArray(
			int[] arg_dummy)
		{
			// The length comes from the single element of the array rather than from its own
			// length, so exactly one element is required and any other count returns null. A
			// negative element makes the array creation throw an OverflowException instead of
			// returning null. Zero gives a valid empty array, for example { 0 } yields a
			// DataValue[0], and { 3 } yields three slots that all start as null.
			return (arg_dummy == null || arg_dummy.Length != 1)
				? (object)null
				: new DataValue[arg_dummy[0]];
		}


		/// <summary>
		/// Creates a new array of numeric data values.
		/// </summary>
		/// <param name="arg_dummy">A single-element array holding the array length.</param>
		/// <returns>A new NumericDataValue array instance.</returns>
		private static Object CreateNumericDataValueArray(
			int[] arg_dummy)
		{
			// Same contract as the DataValue array helper: exactly one element, holding the
			// length. For example { 4 } yields a NumericDataValue[4] with every slot null, ready
			// for the serializer to fill. This is the array type the LookUpKeys setter expects, so
			// a DataValue[] created by the other helper would fail that cast.
			return (arg_dummy == null || arg_dummy.Length != 1)
				? (object)null
				: new NumericDataValue[arg_dummy[0]];
		}


		/// <summary>
		///     Naked constructor for RpnOperatorLookUp.
		/// </summary>
		/// <param name="Arg_dummy">Must be an empty array.</param>
		/// <returns>A new RpnOperatorLookUp object</returns>
		private static Object CreateRpnOperatorLookUp(int[] Arg_dummy)
		{
			// An instance is created only for an empty, non-null dimension array. DefaultValue,
			// LookUpKeys and LookUpValues stay as the constructor leaves them until the matching
			// setters run.
			return (Arg_dummy == null || Arg_dummy.Length != 0)
				? (object)null
				: new RpnOperatorLookUp();
		}


		/// <summary>
		/// Sets the DefautValue property of the RPN operator lookup object.
		/// </summary>
		/// <param name="arg_this">Object reference.</param>
		/// <param name="arg_value">The value to set to.</param>
		private static void SetRpnOperatorLookUpDefaultValue(
			object arg_this,
			Object arg_value)
		{
			((RpnOperatorLookUp)arg_this).DefaultValue = (DataValue)arg_value;
		}


		/// <summary>
		/// Gets the DefaultValue property of the RPN operator lookup object.
		/// </summary>
		/// <param name="arg_this">Object reference.</param>
		/// <returns>The default value of the lookup.</returns>
		private static Object GetRpnOperatorLookUpDefaultValue(
			object arg_this)
		{
			// The setter casts to DataValue, so a NumericDataValue stored here would also be
			// accepted if it derives from DataValue.
			return ((RpnOperatorLookUp)arg_this).DefaultValue;
		}


		/// <summary>
		/// Sets the LookupKeys property of an RPN operator lookup.
		/// </summary>
		/// <param name="arg_this">Object reference.</param>
		/// <param name="arg_value">The value to set to.</param>
		private static void SetRpnOperatorLookUpLookUpKeys(
			object arg_this,
			Object arg_value)
		{
			((RpnOperatorLookUp)arg_this).LookUpKeys = (NumericDataValue[])arg_value;
		}


		/// <summary>
		/// Gets the LookupKeys property of an RPN operator lookup.
		/// </summary>
		/// <param name="arg_this">Object reference.</param>
		/// <returns>The lookup keys.</returns>
		private static Object GetRpnOperatorLookUpLookUpKeys(
			object arg_this)
		{
			// The keys are a NumericDataValue[], which matches the array built by
			// CreateNumericDataValueArray.
			return ((RpnOperatorLookUp)arg_this).LookUpKeys;
		}


		/// <summary>
		/// Sets the LookupValues property of an RPN operator lookup.
		/// </summary>
		/// <param name="arg_this">Object reference.</param>
		/// <param name="arg_value">The value to set to.</param>
		private static void SetRpnOperatorLookUpLookUpValues(
			object arg_this,
			Object arg_value)
		{
			((RpnOperatorLookUp)arg_this).LookUpValues = (DataValue[])arg_value;
		}


		/// <summary>
		/// Gets the LookupValues property of an RPN operator lookup.
		/// </summary>
		/// <param name="arg_this">Object reference.</param>
		/// <returns>The lookup values.</returns>
		private static Object GetRpnOperatorLookUpLookUpValues(
			object arg_this)
		{
			// The values are a DataValue[], which matches the array built by CreateDataValueArray.
			return ((RpnOperatorLookUp)arg_this).LookUpValues;
		}


		/// <summary>
		/// Naked constructor for RpnOperatorLogicalAccessCoordinates.
		/// </summary>
		/// <param name="arg_dummy">Must be an empty array.</param>
		/// <returns>A new RpnOperatorLogicalAccessCoordinates object</returns>
		private static Object CreateRpnOperatorLogicalAccessCoordinates(int[] arg_dummy)
		{
			// An instance is created only for an empty, non-null dimension array; anything else
			// returns null.
			return (arg_dummy == null || arg_dummy.Length != 0)
				? (object)null
				: new RpnOperatorLogicalAccessCoordinates();
		}


		/// <summary>
		///     Set accessor for DeviceCore.AnagraphicRecord
		/// </summary>
		/// <param name="Arg_this">The object</param>
		/// <param name="Arg_value">The value to set</param>
		private static void SetDeviceCoreAnagraphicRecord(object Arg_this, object Arg_value)
		{
			((Ixvoto.DataAcquisition.Engine.DeviceCore)Arg_this).AnagraphicRecord =
				(Ixvoto.DataAcquisition.Engine.Drivers.AnagraphicRecord)Arg_value;
		}

		/// <summary>
		///     Get accessor for DeviceCore.AnagraphicRecord
		/// </summary>
		/// <param name="Arg_this">The object</param>
		/// <returns>The value</returns>
		private static Object GetDeviceCoreAnagraphicRecord(object Arg_this)
		{
			// The setter expects a Drivers.AnagraphicRecord, the same value type used in
			// AnagraphicLookup.
			return ((Ixvoto.DataAcquisition.Engine.DeviceCore)Arg_this).AnagraphicRecord;
		}



		/// <summary>
		///     Set accessor for DeviceCore.DetectionMemoryMap
		/// </summary>
		/// <param name="Arg_this">The object</param>
		/// <param name="Arg_value">The value to set</param>
		private static void SetDeviceCoreDetectionMemoryMap(object Arg_this, object Arg_value)
		{
			((Ixvoto.DataAcquisition.Engine.DeviceCore)Arg_this).DetectionMemoryMap =
				(Ixvoto.DataAcquisition.Engine.Drivers.MemoryMap)Arg_value;
		}

		#endregion





		#endregion Methods

	}
}
