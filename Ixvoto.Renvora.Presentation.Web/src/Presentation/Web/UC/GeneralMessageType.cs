using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;

using Ixvoto.Presentation.Common;

namespace Ixvoto.Presentation.Web.UC
{
    /// <summary>
    /// Tipi di messaggio generico
    /// </summary>
    public enum GeneralMessageType
    {
        /// <summary>
        /// Messaggio informativo
        /// </summary>
        Info = 0,

        /// <summary>
        /// Messaggio di arresto (operazione non completata)
        /// </summary>
        Stop,

        /// <summary>
        /// Messaggio di scansione in corso
        /// </summary>
        InProgress
    }
}
