using System.Collections.Generic;

namespace Ixvoto.BusinessObjects
{
    /// <summary>
    /// Display of a device shown in remote visual display (RVD) mode: the mask (general, its
    /// elements and keys) when the display starts, the state of the elements while it runs. The
    /// lower-case names are those the page's script reads.
    /// </summary>
    public class DisplayRVD
    {
        public GeneralRVD general { get; set; }

        public IList<ElementRVD> elements { get; set; }

        public IList<ElementRVD> keys { get; set; }
    }
}
