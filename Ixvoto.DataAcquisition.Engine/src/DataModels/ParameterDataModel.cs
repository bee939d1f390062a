using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using Ixvoto.Constants;
using Ixvoto.DataAcquisition.Common.Interfaces;
using Ixvoto.DataAcquisition.Engine.Drivers;
using TD = Ixvoto.BusinessObjects.TranslatableDescription;

namespace Ixvoto.DataAcquisition.Engine.DataModels
{
	/// <summary>This class holds the specification of a serial device parameter and all the informations needed to produce a gui.</summary>
	public class ParameterDataModel : BasicDataModel, IDaParameter, ITranslatable
	{
		#region Fields

		/// <summary>The default value of this parameter.</summary>
		private IReadableDataValue _defaultValue;
		/// <summary>The value of the higher limit for this parameter.</summary>
		private IReadableDataValue _higherLimit;
		/// <summary>The label of the higher limit for this parameter.</summary>
		private string _higherLimitReferenceLabel;
		/// <summary>The value of the lower limit for this parameter.</summary>
		private IReadableDataValue _lowerLimit;
		/// <summary>The label of the lower limit for this parameter.</summary>
		private string _lowerLimitReferenceLabel;
		/// <summary>A list of possible measurement units rensentation for this parameter, selected by the user.</summary>
		private List<string> _measurementUnitPreview;
		/// <summary>A list of possible parameter groups for this parameter, selected by the user.</summary>
		private List<string> _parameterGroups;
		/// <summary>The actual specification of this parameter. The Engineering specification.</summary>
		private ParameterSpecification _parameterSpecification;
		/// <summary>The properties of this parameter.</summary>
		private ParameterProperties _properties;
		#endregion

		/// <summary>Initializes a new instance of the ParameterDataModel class.</summary>
		/// <param name="parentDevice">The device that holds this parameter.</param>
		/// <param name="parentParameterSpecification">The actual parameter specification to work with.</param>
		public ParameterDataModel(Device parentDevice, ParameterSpecification parentParameterSpecification)
			: base(parentDevice, parentParameterSpecification)
		{
			// Specification must be set before anything reads SpecificationCore, because that
			// property returns this field.
			Specification = parentParameterSpecification;

			MeasurementUnit = null;
			// A null format asks for the specification's own default, so DecimalPosition starts
			// from the native power of ten. For example, a spec with PowerOfTen -2 gives
			// DecimalPosition -2.
			DataValue v = parentParameterSpecification.GetEmptyDataValue(null);
			var num = v as NumericDataValue;
			if (num != null)
			{
				// Non-numeric parameters keep DecimalPosition null, and IsSigned then also reports
				// null for them.
				DecimalPosition = num.PowerOfTen;
			}
		}

		#region Properties
		/// <summary>Gets an empty data value for this parameter.</summary>
		/// <returns>An empty data value.</returns>
		IDataValue IDaParameter.GetEmptyDataValue()
		{
			// This explicit interface member routes through CreateEmptyDataValue, so it honours
			// the current DecimalPosition.
			return CreateEmptyDataValue();
		}

		public DataValueType ValueType
		{
			get { return Specification.ValueType; }
		}

		public ParameterProperties Properties
		{
			get { return _properties; }
			internal set { _properties = value; }
		}

		/// <summary>Gets the higher limit label of this object.</summary>
		public string HigherLimitReferenceLabel
		{
			get { return _higherLimitReferenceLabel; }
			internal set { _higherLimitReferenceLabel = value; }
		}

		public IReadableDataValue HigherLimit
		{
			get { return _higherLimit; }
			internal set { _higherLimit = value; }
		}

		public string LowerLimitReferenceLabel
		{
			get { return _lowerLimitReferenceLabel; }
			internal set { _lowerLimitReferenceLabel = value; }
		}

		/// <summary>Gets the lower limit of this object.</summary>
		public IReadableDataValue LowerLimit
		{
			get { return _lowerLimit; }
			internal set { _lowerLimit = value; }
		}

		public IReadableDataValue DefaultValue
		{
			get { return _defaultValue; }
			internal set { _defaultValue = value; }
		}

		/// <summary>Gets the collection of the measurement unit label of this object.</summary>
		public List<string> MeasurementUnitPreview
		{
			get { return _measurementUnitPreview; }
			internal set { _measurementUnitPreview = value; }
		}

		/// <summary>Gets the collection of the parameter groups label of this object.</summary>
		public List<string> ParameterGroups
		{
			get { return _parameterGroups; }
			internal set { _parameterGroups = value; }
		}

		/// <summary>Gets the specification of the parameter.</summary>
		internal ParameterSpecification Specification
		{
			get { return _parameterSpecification; }
			private set { _parameterSpecification = value; }
		}

		/// <summary>
		/// This returns the same instance as Specification; BasicDataModel relies on it to create
		/// empty values.
		/// </summary>
		protected override SpecificationCore SpecificationCore
		{
			get { return _parameterSpecification; }
		}
		#endregion
	}
}
