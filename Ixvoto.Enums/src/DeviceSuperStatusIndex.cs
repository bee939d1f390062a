/*
 * Indexes counted from zero in declared order, from StandBy 0 up to Digital 6.
 */
namespace Ixvoto.Enums
{
	public enum DeviceSuperStatusIndex
	{
		StandBy,
		Compressor,
		Defrost,
		Fan,
		Door,
		Light,
		Digital
	}
}
