using System;

namespace Ixvoto.DataAcquisition.Engine.Binarization
{
	/// <summary>
	/// Marks a type code constant of <see cref="TypeCodes"/> with the basic type (value, string,
	/// array, collection or enum) archived under that code.
	/// </summary>
	[AttributeUsage(AttributeTargets.Field, AllowMultiple = false, Inherited = false)]
	public sealed class ArchiveBasicTypeAttribute : Attribute
	{
		private Type _type;


		public ArchiveBasicTypeAttribute(Type type)
		{
			_type = type;
		}


		public Type Type
		{
			get
			{
				return _type;
			}
		}
	}
}
