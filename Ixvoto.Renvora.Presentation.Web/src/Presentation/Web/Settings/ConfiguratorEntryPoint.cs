using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

using Ixvoto.Presentation.Common;

namespace Ixvoto.Presentation.Web.Settings
{
    /// <summary>
    /// Delegato per l'esecuzione asincrona del metodo 'ScanSite'.
    /// </summary>
    /// <param name="scanInfo">Informazioni su cosa sottorete eseguire la scansione</param>
    /// <param name="cultureCode">Il codice culturale (cfr. 'UserAuthData') necessario per recuperare le stringhe.</param>
    /// <returns>Oggetto che contiene le informazioni dei device trovati sulla sottorete</returns>
    public delegate NetworksGridSiteDTO ScanSiteAsyncCaller(NetworksGridPostedSiteInfo scanInfo, string cultureCode);
}
