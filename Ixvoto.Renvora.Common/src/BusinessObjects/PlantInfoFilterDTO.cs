using System;

namespace Ixvoto.Renvora.Common.BusinessObjects
{
    /// <summary>
    /// Filter for the plant information; the plant information has no criteria yet.
    /// </summary>
    [Serializable()]
    public class PlantInfoFilterDTO
    {
    }
}
