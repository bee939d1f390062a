/*
 * Forwards licence controller counts and permissions unchanged to an ILicenceManager that the
 * constructor obtains from ManagerHelper.ManagerProxyFactory for the assembly
 * "Ixvoto.Renvora.Service.Proxy.dll".
 */
using Ixvoto.Business.Interfaces;
using Ixvoto.BusinessObjects;

namespace Ixvoto.Business
{
	class LicenceManagerRenvoraProxy : ILicenceManager
	{
		private ILicenceManager _licenceManager = null;

		public LicenceManagerRenvoraProxy()
		{
			_licenceManager = ManagerHelper.ManagerProxyFactory.GetManager<ILicenceManager>("Ixvoto.Renvora.Service.Proxy.dll");
		}
		#region ILicenceManager Members

		public int GetLicensedControllers()
		{
			return this._licenceManager.GetLicensedControllers();
		}

		public LicencePermissions GetLicensePermissions()
		{
			return this._licenceManager.GetLicensePermissions();
		}
		#endregion
	}
}
