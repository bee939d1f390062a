/*
 * Forwards plant information and development stage requests unchanged to an
 * IPlantInformationManager that the constructor obtains from ManagerHelper.ManagerProxyFactory
 * under the assembly name "Ixvoto.Renvora.Business.dll", the same name the alarm class proxy uses.
 */
using Ixvoto.Business.Interfaces;
using Ixvoto.BusinessObjects;

namespace Ixvoto.Business
{
	class PlantInformationManagerRenvoraProxy : IPlantInformationManager
	{
		private IPlantInformationManager _plantInformationManager = null;

		public PlantInformationManagerRenvoraProxy()
		{
			_plantInformationManager = ManagerHelper.ManagerProxyFactory.GetManager<IPlantInformationManager>("Ixvoto.Renvora.Business.dll");
		}
		#region IPlantInformationManager Members

		public PlantInformation GetPlantInformation()
		{
			return this._plantInformationManager.GetPlantInformation();
		}
		public string GetDevelopmentStage()
		{
			return _plantInformationManager.GetDevelopmentStage();
		}
		#endregion
	}
}
