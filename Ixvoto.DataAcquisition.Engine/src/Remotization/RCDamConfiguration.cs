/*
 * Remote command whose only work is in EndExecute, which returns Dam.SaveConfiguration(), so Dam
 * must be set first; StartExecute does nothing and WaitCondition is always false.
 */
using System;

namespace Ixvoto.DataAcquisition.Engine.Remotization
{
	/// <summary>
	/// Summary description for RCDamConfiguration.
	/// </summary>
	public class RCDamConfiguration : DamRemoteCommand
	{
		#region Constructors
		public RCDamConfiguration()
			:base()
		{}
		#endregion

		#region DamRemoteCommand interface

		public override void StartExecute()
		{
			//Nothing
		}

		public override bool WaitCondition()
		{
			return false;
		}

		public override Object EndExecute()
		{
			return Dam.SaveConfiguration();
		}
		#endregion
	}
}
