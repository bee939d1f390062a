/*
 * Two command kinds; Network is an alias equal to NetworkOrGlobal, zero.
 */
namespace Ixvoto.Enums
{
	public enum SchedulerCommandType
	{
		NetworkOrGlobal,
		Extended,

		Network = NetworkOrGlobal
	}
}
