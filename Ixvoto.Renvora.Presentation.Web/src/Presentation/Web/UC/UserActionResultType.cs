using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

using Ixvoto.Presentation.Common;

namespace Ixvoto.Presentation.Web.UC
{
    #region Enumeratori
    /// <summary>
    /// Esito di un'operazione applicata ad una griglia di sottoreti
    /// </summary>
    public enum UserActionResultType
    {
        /// <summary>
        /// Nessun esito (l'operazione non è stata eseguita)
        /// </summary>
        None = 0,

        NoResult = None,

        /// <summary>
        /// Si eseguito un errore in fase di save delle modifiche apportate dall'utente
        /// </summary>
        ErrorOnSave,

        /// <summary>
        /// Si eseguito un errore in fase di validazione dell'input dell'utente
        /// </summary>
        ErrorOnValidate
    }
    #endregion
}
