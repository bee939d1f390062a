/*
 * Declares the WCF contract that lets a client read the licensed controller count and the license
 * permissions, with KeepAlive as a separate operation.
 */
using System.ServiceModel;
using Ixvoto.Renvora.Service.Common;

namespace Ixvoto.Renvora.Service
{
    [ServiceContract]
    public interface IWCFRenvoraServicePlantLicence
    {
        [OperationContract]
        int GetLicensedControllers();

        [OperationContract]
        LicencePermissions4Service GetLicensePermissions4Service();
        
        [OperationContract]
        void KeepAlive();
    }
}
