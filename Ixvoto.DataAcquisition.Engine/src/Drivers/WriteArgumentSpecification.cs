/*
 * Abstract, archived and XML-serialized description of one write argument: its Id, dictionary
 * Description and low and high bound conditions. Subclasses supply the value type and an empty
 * value. Id doubles as the storage key and as the ToString text.
 */
using Ixvoto.Constants;
using Ixvoto.DataAcquisition.Engine.Binarization;
using Ixvoto.DataAcquisition.Engine.DataModels;
using System;
using System.Xml.Serialization;

namespace Ixvoto.DataAcquisition.Engine.Drivers
{
	[XmlInclude(typeof(BooleanWriteArgumentSpecification))]
	[XmlInclude(typeof(NumericWriteArgumentSpecification))]
	[XmlInclude(typeof(TimeWriteArgumentSpecification))]
	[XmlInclude(typeof(StringWriteArgumentSpecification))]
	[Serializable]
	[ArchiveType(24100u)]
	public abstract class WriteArgumentSpecification : ICompilable, IDictionaryLinked, ITranslatableSpecification
	{
		/// <summary>
		/// These ids match the literals in the ArchiveProperty attributes below, which do not
		/// reference the constants, so a change must be made in both places.
		/// </summary>
		private const uint ID_PID = 1u;

		private const uint LOW_BOUND_PID = 4u;

		private const uint HIGH_BOUND_PID = 5u;

		private const uint DESCRIPTION_PID = 6u;

		private string _id;

		private DictionaryEntry _description;

		private ECondition _lowBound;

		private ECondition _highBound;

		[ArchiveProperty(1u)]
		public string Id
		{
			get
			{
				return _id;
			}
			set
			{
				_id = value;
			}
		}

		[ArchiveProperty(4u)]
		public ECondition LowBound
		{
			get
			{
				return _lowBound;
			}
			set
			{
				_lowBound = value;
			}
		}

		[ArchiveProperty(5u)]
		public ECondition HighBound
		{
			get
			{
				return _highBound;
			}
			set
			{
				_highBound = value;
			}
		}

		[ArchiveProperty(6u)]
		public DictionaryEntry Description
		{
			get
			{
				return _description;
			}
			set
			{
				_description = value;
			}
		}

		/// <summary>
		/// Same string as Id, so a null Id gives a null key; XmlIgnore avoids writing the value
		/// twice.
		/// </summary>
		[XmlIgnore]
		public string KeyForStorage
		{
			get
			{
				return Id;
			}
		}

		/// <summary>
		/// Not virtual, so it returns false for every subclass.
		/// </summary>
		[XmlIgnore]
		public bool SkipDictionaryLinking
		{
			get
			{
				return false;
			}
		}

		[XmlIgnore]
		public abstract DataValueType ValueType
		{
			get;
		}

		protected WriteArgumentSpecification()
		{
		}

		public abstract DataValue GetEmptyDataValue();

		public override string ToString()
		{
			return Id;
		}
	}
}
