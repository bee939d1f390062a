/*
 * Declares the WCF contract for plant layout pages: loading headers or full layouts, saving
 * layouts and their images, reading poll values for one layout, and executing an object picked by
 * layout id and object id.
 */
using System.ServiceModel;
using Ixvoto.Renvora.Service.Common;
using Ixvoto.Renvora.Service.Common.Layout.DTOs.ForService;

namespace Ixvoto.Renvora.Service
{
    [ServiceContract]
    public interface IWCFRenvoraServicePlantLayout
    {
        [OperationContract]
        LayoutPageHeader4Service[] LoadLayouts4Service();

        /// <summary>
        /// action is a plain int, so the contract itself does not limit which values a caller
        /// sends.
        /// </summary>
        [OperationContract]
        void LayoutPersister4Service(LayoutPageHeader4Service item, int action);

        [OperationContract]
        Layout4Service[] LoadFullLayouts4Service();

        [OperationContract]
        Poll4Service[] ReadValues4Service(int LayoutId);

        [OperationContract]
        void SaveLayout4Service(Layout4Service layout);

        [OperationContract]
        void Execute(int idLayout, int idObject);

        [OperationContract]
        void SaveLayoutImage4Service(Common.BusinessObjects.LayoutImage4Service image);

        [OperationContract]
        Common.BusinessObjects.LayoutImage4Service[] LoadLayoutImages4Service();

        [OperationContract]
        void KeepAlive();
    }
}
