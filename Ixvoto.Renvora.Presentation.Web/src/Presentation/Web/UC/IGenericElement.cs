using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

namespace Ixvoto.Presentation.Web.UC
{
    /// <summary>
    /// Interface that relies to 'generic grids' capabilities.
    /// </summary>
    public interface IGenericElement
    {
        /// <summary>
        /// Returns the grid containing this element.
        /// </summary>
        GenericGrid Grid();

        /// <summary>
        /// Returns the element containing this element.
        /// </summary>
        IGenericElement Father();

        /// <summary>
        /// Device specification.
        /// </summary>
        string StructuredControlName();
    }
}
