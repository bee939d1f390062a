/*
 * Names two large negative integer codes, -10000000 and -20000000, as enum constants.
 */
namespace CDMLib
{
	public enum CDM_GET_VR_VALUES
	{
		VR_VALUE_NOT_CALCULATED = -10000000,
		VR_NOT_CONFIGURED = -20000000,
	}
}
