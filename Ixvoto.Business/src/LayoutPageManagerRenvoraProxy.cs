using System.Collections.Generic;

using Ixvoto.Business.Interfaces;
using Ixvoto.BusinessObjects;

namespace Ixvoto.Business
{
    /// <summary>
    /// Classe proxy per l'accesso al layout manager
    /// </summary>
    class LayoutPageManagerRenvoraProxy : ILayoutPageManager
    {
        #region Fields

        /// <summary>
        /// Resolved from the Renvora proxy assembly in the constructor; a null result fails only on
        /// the first call.
        /// </summary>
        private ILayoutPageManager _layoutPageManager = null;

        #endregion


        #region Constructors

        public LayoutPageManagerRenvoraProxy()
        {
            _layoutPageManager = ManagerHelper.ManagerProxyFactory.GetManager<ILayoutPageManager>(ManagerHelper.ManagerProxyFactory.RENVORA_PROXY_ASSEMBLY);
        }

        #endregion


        #region Public functions

        /// <summary>
        /// Legge i layout salvati sul db.
        /// </summary>
        public List<LayoutPageHeader> LoadLayouts()
        {
            return _layoutPageManager.LoadLayouts();
        }

        /// <summary>
        /// Effettua il salvataggio del layout a seconda dell'azione.
        /// </summary>
        /// <param name="item">Intestazione del layout.</param>
        /// <param name="action">Azione da eseguire.</param>
        public void LayoutPersister(LayoutPageHeader item, int action)
        {
            _layoutPageManager.LayoutPersister(item, action);
        }

        /// <summary>
        /// Legge i layout completi dal db.
        /// </summary>
        public List<Layout> LoadFullLayouts()
        {
            return _layoutPageManager.LoadFullLayouts();
        }

        /// <summary>
        /// Legge la lista dei valori
        /// </summary>
        /// <param name="layoutId">Layout id</param>
        /// <returns>Lista di PollDTO.</returns>
        public System.Collections.Generic.IList<PollDTO> ReadValues(int layoutId)
        {
            return _layoutPageManager.ReadValues(layoutId);
        }


        public void SaveLayout(Layout layout)
        {
            _layoutPageManager.SaveLayout(layout);
        }

        /// <summary>
        /// Esegue l'aggiornamento del layout.
        /// </summary>
        /// <param name="idLayout">Identificativo del layout.</param>
        /// <param name="idObject">Identificativo dell'oggetto.</param>
        public void Execute(int idLayout, int idObject)
        {
            _layoutPageManager.Execute(idLayout, idObject);
        }


        /// <summary>
        /// Legge la lista delle immagini salvate per i layout
        /// </summary>
        public System.Collections.Generic.IList<LayoutImage> LoadLayoutImages()
        {
            return _layoutPageManager.LoadLayoutImages();
        }

        /// <summary>
        /// Stores a single image; LoadLayoutImages reads the stored images back.
        /// </summary>
        public void SaveLayoutImage(LayoutImage image)
        {
            _layoutPageManager.SaveLayoutImage(image);
        }
        #endregion
    }
}
