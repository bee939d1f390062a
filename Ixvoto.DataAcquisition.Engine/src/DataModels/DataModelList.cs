using System.Collections.Generic;

namespace Ixvoto.DataAcquisition.Engine.DataModels
{
    /// <summary>
    /// Data models of a device in id order.
    /// </summary>
    public class DataModelList : List<IdCoreModel>
    {
    }
}
