using System;
using System.Collections.Generic;
namespace Ixvoto.Renvora.Service.Common
{
    /// <summary>
    /// State of all the elements of a mask at a poll.
    /// </summary>
    [Serializable]
    public class MaskStatusRVD4Service
    {
        public MaskStatusRVD4Service(IList<ElementStatusRVD4Service> elements)
        {
            this.elements = new List<ElementStatusRVD4Service>(elements);
        }

        public List<ElementStatusRVD4Service> elements { get; set; }
    }
}
