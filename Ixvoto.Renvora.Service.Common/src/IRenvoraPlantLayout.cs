/*
 * Declares layout operations: loading page headers, full layouts and layout images, saving each of
 * them, reading poll values for a single layout id, and executing an object within a layout.
 */
using System;
using Ixvoto.Renvora.Service.Common.BusinessObjects;
using Ixvoto.Renvora.Service.Common.Layout.DTOs.ForService;
using Ixvoto.Renvora.Service.Common.Layout.DTOs;

namespace Ixvoto.Renvora.Service.Common
{
    public interface IRenvoraPlantLayout
    {
        LayoutPageHeader4Service[] LoadLayouts4Service();
        /// <summary>
        /// The action is a bare Int32, and its meaning is not fixed by this contract.
        /// </summary>
        void LayoutPersister4Service(LayoutPageHeader4Service item, Int32 action);

        Ixvoto.Renvora.Service.Common.Layout.DTOs.ForService.Layout4Service[] LoadFullLayouts4Service();
        Ixvoto.Renvora.Service.Common.Layout.DTOs.ForService.Poll4Service[] ReadValues4Service(Int32 LayoutId);

        void SaveLayout4Service(Ixvoto.Renvora.Service.Common.Layout.DTOs.ForService.Layout4Service layout);

        /// <summary>
        /// The target is identified by both layout id and object id.
        /// </summary>
        void Execute(Int32 idLayout, Int32 idObject);

        LayoutImage4Service[] LoadLayoutImages4Service();
        void SaveLayoutImage4Service(LayoutImage4Service image);
    }
}
