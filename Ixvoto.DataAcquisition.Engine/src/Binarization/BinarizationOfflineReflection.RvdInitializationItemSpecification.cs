/*
 * Creates RvdInitializationItemSpecification objects and reads or writes their two EProgram
 * properties, RvdEnable and RvdDisable, through untyped methods. The accessor pairs are
 * independent, so either property can be set first.
 */
using Ixvoto.DataAcquisition.Common;
using Ixvoto.DataAcquisition.Engine.Drivers;

namespace Ixvoto.DataAcquisition.Engine.Binarization
{
	public static partial class BinarizationOfflineReflection
	{
		private static object CreateRvdInitializationItemSpecification(int[] preserved_for_future)
		{
			// Null comes back whenever the argument is null or has any element, so callers need a
			// null check before passing the result to the setters, which would throw
			// NullReferenceException on a null target.
			return preserved_for_future != null && preserved_for_future.Length == 0 ? new RvdInitializationItemSpecification() : (object) null;
		}
		private static void SetRvdInitializationItemSpecificationRvdEnable(object target, object value)
		{
			var typed_value = (EProgram)value;
			((RvdInitializationItemSpecification)target).RvdEnable = typed_value;
		}
		private static object GetRvdInitializationItemSpecificationRvdEnable(object target)
		{
			// Returns the property value as object, with no copy made in this method.
			var output = ((RvdInitializationItemSpecification)target).RvdEnable;
			return (output);
		}
		private static void SetRvdInitializationItemSpecificationRvdDisable(object target, object value)
		{
			var typed_value = (EProgram)value;
			((RvdInitializationItemSpecification)target).RvdDisable = typed_value;
		}
		private static object GetRvdInitializationItemSpecificationRvdDisable(object target)
		{
			var output = ((RvdInitializationItemSpecification)target).RvdDisable;
			return (output);
		}
	}
}
