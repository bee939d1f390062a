using System.Collections.Generic;

namespace Ixvoto.DataAcquisition.Engine.DataModels
{
    /// <summary>
    /// Resource values read in one pass.
    /// </summary>
    public class ResourceDataValueList : List<ResourceDataValue>
    {
    }
}
