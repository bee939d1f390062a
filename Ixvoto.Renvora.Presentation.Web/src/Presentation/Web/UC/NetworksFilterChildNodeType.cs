using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

using Ixvoto.Presentation.Common;

namespace Ixvoto.Presentation.Web.UC
{
    /// <summary>
    /// Tipo di control che genera dinamicamente le righe del tipo 'testo - input' presenti nella tabella dei filtri
    /// </summary>
    public enum NetworksFilterChildNodeType
    {
        /// <summary>
        /// Text general
        /// </summary>
        Text = 0,

        /// <summary>
        /// Input general
        /// </summary>
        Input
    }
}
