using System;

namespace Ixvoto.DataAcquisition.Engine.Binarization
{
	/// <summary>
	/// Gives a class its numeric id in the binary archive. With a type argument, the id is given to
	/// that type instead (a closed generic collection or an array the class uses).
	/// </summary>
	[AttributeUsage(AttributeTargets.Class | AttributeTargets.Struct | AttributeTargets.Enum, AllowMultiple = true, Inherited = false)]
	public sealed class ArchiveTypeAttribute : Attribute
	{
		private uint _id;
		private Type _type;


		public ArchiveTypeAttribute(uint id) : this(id, null)
		{
		}


		public ArchiveTypeAttribute(uint id, Type type)
		{
			_id = id;
			_type = type;
		}


		public uint Id
		{
			get
			{
				return _id;
			}
		}


		/// <summary>
		/// The type archived under Id; null means the class carrying the attribute.
		/// </summary>
		public Type Type
		{
			get
			{
				return _type;
			}
		}
	}
}
