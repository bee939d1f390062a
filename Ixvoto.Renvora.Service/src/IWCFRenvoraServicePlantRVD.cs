/*
 * Declares the WCF contract for RVD mode on one instrument. Every operation except KeepAlive
 * selects that instrument by network handle and address. Clients start and stop the mode, read the
 * display and mask status, and forward mouse-down and click events, each carrying a function code
 * and a timestamp passed as strings.
 */
using System.ServiceModel;
using Ixvoto.Renvora.Service.Common;

namespace Ixvoto.Renvora.Service
{
	[ServiceContract]
	public interface IWCFRenvoraServicePlantRVD
	{
		[OperationContract]
		void StartRVDMode(int networkHandle, int address, string maskFolder, string fileName);

		[OperationContract]
		void StopRVDMode(int networkHandle, int address);

		[OperationContract]
		DisplayRVD4Service GetDisplayRVD4Service(int networkHandle, int address);

		[OperationContract]
		MaskStatusRVD4Service GetMaskStatusRVD4Service(int networkHandle, int address, string factoryCode);

		[OperationContract]
		void ExecuteMouseDownRVD(int networkHandle, int address, string functionCode, string timestamp);

		[OperationContract]
		void ExecuteMouseClickRVD(int networkHandle, int address, string functionCode, string timestamp);

		[OperationContract]
		void KeepAlive();
	}
}
