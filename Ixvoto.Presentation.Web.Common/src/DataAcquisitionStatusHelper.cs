using System;
using System.Web;
using Ixvoto.BusinessObjects;
using Ixvoto.Dictionary;
using Ixvoto.Enums;

namespace Ixvoto.Presentation.Web.Common
{
    /// <summary>
    /// Keeps the user off a page that cannot work in the plant's present state.
    /// </summary>
    public class DataAcquisitionStatusHelper
    {
        #region Private members

        private readonly HttpContext _context;

        #endregion

        #region Ctor

        public DataAcquisitionStatusHelper(HttpContext context)
        {
            _context = context;
        }

        #endregion

        #region Methods

        /// <summary>
        /// Sends the user to the courtesy page with the "acquisition not running" text when the
        /// service is not running or, for a page that shows live values (acquisitionNeeded), when
        /// the data acquisition is not running.
        /// </summary>
        public void ManageRenvoraStatus(bool acquisitionNeeded)
        {
            bool serviceRunning = SupervisorStatus.ServiceStatus == ServiceStatus.Running;
            bool acquisitionRunning = SupervisorStatus.DataAcquisitionStatus == DataAcquisitionStatus.Running;
            if (!serviceRunning || (acquisitionNeeded && !acquisitionRunning))
            {
                string message = DictionaryFacade.GetDictionaryItem(new SessionHelper(_context).CultureCode, 1, 432);
                new WebHelper(_context).RedirectToMessagePage(new Exception(message));
            }
        }

        #endregion
    }
}
