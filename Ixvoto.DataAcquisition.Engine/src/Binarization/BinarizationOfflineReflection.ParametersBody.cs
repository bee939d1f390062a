/*
 * Supplies untyped factories and accessors for rebuilding a ParametersBody. One factory makes an
 * empty SerializableDictionary of ParameterSpecification keyed by uint, another makes the
 * ParametersBody. The setters then attach the dictionary, the pre- and post-write EProgram values
 * and the group names. The dictionary and group-array setters use reference casts, so null passes
 * through to those properties.
 */
using Ixvoto.DataAcquisition.Common;
using Ixvoto.DataAcquisition.Engine.Drivers;

namespace Ixvoto.DataAcquisition.Engine.Binarization
{
	public static partial class BinarizationOfflineReflection
	{
		/// <summary>
		/// Returns an empty dictionary, or null unless the argument is a non-null empty array.
		/// </summary>
		private static object CreateParameterSpecificationDictionary(int[] preserved_for_future)
		{
			return preserved_for_future != null && preserved_for_future.Length == 0 ? new SerializableDictionary<uint, ParameterSpecification>() : (object) null;
		}
		private static object CreateParametersBody(int[] preserved_for_future)
		{
			return preserved_for_future != null && preserved_for_future.Length == 0 ? new ParametersBody() : (object) null;
		}
		private static void SetParametersBodyParameters(object target, object value)
		{
			// The cast requires SerializableDictionary<uint, ParameterSpecification>; a dictionary
			// with other type arguments throws InvalidCastException.
			var typed_value = (SerializableDictionary<uint, ParameterSpecification>)value;
			((ParametersBody)target).Parameters = typed_value;
		}
		private static object GetParametersBodyParameters(object target)
		{
			var output = ((ParametersBody)target).Parameters;
			return (output);
		}
		private static void SetParametersBodyPreWriteProgram(object target, object value)
		{
			var typed_value = (EProgram)value;
			((ParametersBody)target).PreWriteProgram = typed_value;
		}
		private static object GetParametersBodyPreWriteProgram(object target)
		{
			var output = ((ParametersBody)target).PreWriteProgram;
			return (output);
		}
		private static void SetParametersBodyPostWriteProgram(object target, object value)
		{
			var typed_value = (EProgram)value;
			((ParametersBody)target).PostWriteProgram = typed_value;
		}
		private static object GetParametersBodyPostWriteProgram(object target)
		{
			var output = ((ParametersBody)target).PostWriteProgram;
			return (output);
		}
		private static void SetParametersBodyGroups(object target, object value)
		{
			var typed_value = (string[])value;
			((ParametersBody)target).Groups = typed_value;
		}
		private static object GetParametersBodyGroups(object target)
		{
			// Returns the array held by the property as is; nothing is copied in this method.
			var output = ((ParametersBody)target).Groups;
			return (output);
		}
	}
}
