/*
 * Marks a property with a nonzero numeric archive id and a legacy flag. The id and flag are fixed
 * at construction and read back through Id and IsLegacy.
 */
using System;
using BinaryConversion;

namespace Ixvoto.DataAcquisition.Engine.Binarization
{
	[AttributeUsage(AttributeTargets.Property, AllowMultiple=false, Inherited=false)]
	public sealed class ArchivePropertyAttribute : Attribute
	{
		public const uint NO_SUB_PROPERTY_ID = 0;
		public const uint DONT_INCLUDE_PROPERTY_ID = 0xFFFFFFFF;


		private uint _id;
		private bool _isLegacy;


		public ArchivePropertyAttribute(uint id) : this(id, false)
		{
		}


		public ArchivePropertyAttribute(uint id, bool isLegacy)
		{
			// Zero is reserved as NO_SUB_PROPERTY_ID, so it throws here. The one-argument
			// constructor reaches this check with isLegacy false.
			if (id == ArchivePropertyAttribute.NO_SUB_PROPERTY_ID)
			{
				throw new Exception(StringTable.GetString(12373));
			}
			_id = id;
			_isLegacy = isLegacy;
		}


		public bool IsLegacy
		{
			get
			{
				return _isLegacy;
			}
		}


		public uint Id
		{
			get
			{
				return _id;
			}
		}
	}
}
