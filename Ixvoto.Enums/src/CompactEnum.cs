/*
 * Builds an array of an enum type's values by reading its public static fields, in the order
 * GetFields returns them.
 */
using System;
using System.Reflection;

namespace Ixvoto.Enums
{
	public static class CompactEnum
	{
		public static Array GetValues(Type enumType)
		{
			Type baseType = enumType.BaseType;
			// Only a type whose base type is System.Enum gets past here; any other type throws
			// ArgumentException.
			if (baseType != typeof(Enum))
				throw new ArgumentException("enumType parameter is not a System.Enum");

            // Each alias is a field of its own, so a value shared by several names appears once
            // per name.
            FieldInfo[] fieldInfos = enumType.GetFields(BindingFlags.Static | BindingFlags.Public);

            Array array = Array.CreateInstance(enumType, fieldInfos.Length);

            for (int i = 0; i < fieldInfos.Length; i++)
            {
                array.SetValue(fieldInfos[i].GetValue(null), i);
            }

			return array;
		}
	}
}
