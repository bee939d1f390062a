using System.Collections.Generic;

using Ixvoto.BusinessObjects;
using Ixvoto.Common;
using Ixvoto.Business.Interfaces;

namespace Ixvoto.Business
{
    /// <summary>
    /// Proxy methods and field accessors for RecipientsManager under the Renvora framework.
    /// </summary>
    /// <remarks>In the Renvora framework, it will delegate its calls to Renvora.Business.RecipientsManager methods.</remarks>
    public class RecipientsManagerRenvoraProxy : IRecipientsManager
    {
		#region Private or Proteced Fields
				
        /// <summary>
        /// RecipientsManager currently resides in the Renvora.Business assembly
        /// </summary>
        private IRecipientsManager _recipientsManager = null;

        #endregion //Private or protected Fields	
		
		#region Ctors
		/// <summary>
        /// Initializes a new instance of the <see cref="RecipientsManagerRenvoraProxy"/> class.
        /// </summary>
		public RecipientsManagerRenvoraProxy()
        {
            // The Renvora implementation is resolved once, when this proxy is built, so a missing
            // dll fails at construction rather than on first call.
            _recipientsManager = ManagerHelper.ManagerProxyFactory.GetManager<IRecipientsManager>("Ixvoto.Renvora.Business.dll");
        }
		#endregion //Ctors

        #region Proxy Methods
       /// <summary>
        /// Responsible for saving a recipient in the system
        /// </summary>
        /// <param name="theReceiver">The receiver.</param>
        public void SaveReceiver(IReceiver theReceiver)
        {
            // The receiver is passed on as given; validation, if any, happens in the Renvora
            // implementation.
            _recipientsManager.SaveReceiver(theReceiver);
        }

        /// <summary>
        /// Responsible for deleting a recipient from the system
        /// </summary>
        /// <param name="receiverID"></param>
        public void DeleteReceiver(int receiverID)
        {
            // Deleting an id that does not exist is left to the Renvora implementation to handle.
            _recipientsManager.DeleteReceiver(receiverID);
        }

        /// <summary>
        /// Responsible for retrieving all recipients by their ID
        /// </summary>
        /// <param name="languageID"></param>
        /// <returns></returns>
        public IList<IReceiver> GetAllReceivers(int languageID)
        {
            // The language id selects how localized texts are returned; the list comes back as the
            // implementation built it.
            return _recipientsManager.GetAllReceivers(languageID);
        }

        /// <summary>
        /// Returns the IReceiver interface with fundamental recipient data
        /// </summary>
        /// <param name="receiverID"></param>
        /// <param name="languageID"></param>
        /// <returns></returns>
        public IReceiver GetReceiver(int receiverID, int languageID)
        {
            // Both ids are passed on unchanged; an unknown receiver id is handled by the
            // implementation.
            return _recipientsManager.GetReceiver(receiverID, languageID);
        }

        /// <summary>
        /// Returns an IReceiver interface with the default values to a new recipient
        /// </summary>
        /// <param name="languageID"></param>
        /// <returns></returns>
        public IReceiver CreateNewReceiver(int languageID)
        {
            // Only builds a default receiver; nothing is stored until SaveReceiver is called with
            // it.
            return _recipientsManager.CreateNewReceiver(languageID);
        }

        /// <summary>
        /// Returns an IRoute interface with default values for a new route
        /// </summary>
        /// <param name="parentReceiverID"></param>
        /// <param name="languageID"></param>
        /// <returns></returns>
        public IRoute CreateNewRoute(int parentReceiverID, int languageID)
        {
            // The parent receiver id ties the new route to an existing receiver.
            return _recipientsManager.CreateNewRoute(parentReceiverID, languageID);
        }

        /// <summary>
        /// Returns an IRoute interface
        /// </summary>
        /// <param name="routeID"></param>
        /// <param name="languageID"></param>
        /// <returns></returns>
        public IRoute GetRoute(int routeID, int languageID)
        {
            return _recipientsManager.GetRoute(routeID, languageID);
        }

        /// <summary>
        /// Returns an IAvailability interfaces of the IAvailability "ALWAYS".  
        /// Provides alway availability settings.
        /// </summary>
        /// <returns></returns>
        public IAvailability GetAvailabilityOfTypeAlways()
        {
            // Unlike CreateNewAvailability, this asks for the predefined "always" availability,
            // not a blank one.
            return _recipientsManager.GetAvailabilityOfTypeAlways();
        }

        /// <summary>
        /// Returns an IAvailability interface
        /// </summary>
        /// <returns></returns>
        public IAvailability CreateNewAvailability()
        {
            return _recipientsManager.CreateNewAvailability();
        }

        /// <summary>
        /// Update and saves the IAvailability information on the source. :) 
        /// </summary>
        /// <param name="theAvailability"></param>
        public void SaveAvailability(IAvailability theAvailability)
        {
            // Saving is delegated whole; whether an existing record is updated or a new one added
            // is decided downstream.
            _recipientsManager.SaveAvailability(theAvailability);
        }

        /// <summary>
        /// Deletes the IAvailability from the source. :( 
        /// </summary>
        /// <param name="availabilityID"></param>
        public void DeleteAvailability(int availabilityID)
        {
            // Only the id is passed; how linked routes are affected is decided downstream.
            _recipientsManager.DeleteAvailability(availabilityID);
        }

        /// <summary>
        /// Returns all IAvailabilities from the source.
        /// </summary>
        /// <returns></returns>
        public IList<IAvailability> GetAllAvailabilities()
        {
            return _recipientsManager.GetAllAvailabilities();
        }

        /// <summary>
        /// Returns an IAvailabilityInterval interface.
        /// </summary>
        /// <returns></returns>
        public IAvailabilityInterval CreateNewAvailabilityInterval()
        {
            // Returns a fresh interval object; attaching it to an availability is up to the
            // caller.
            return _recipientsManager.CreateNewAvailabilityInterval();
        }

        /// <summary>
        /// Returns an IAvailability interface from the source
        /// </summary>
        /// <param name="availabilityID"></param>
        /// <returns></returns>
        public IAvailability GetAvailability(int availabilityID)
        {
            return _recipientsManager.GetAvailability(availabilityID);
        }

        /// <summary>
        /// Returns a Collection of IRouteType from the Database with all Route Types.
        /// </summary>
        /// <returns></returns>
        public IList<IRouteType> GetAllRouteTypes(int languageID)
        {
            return _recipientsManager.GetAllRouteTypes(languageID);
        }

        /// <summary>
        /// Returns a RouteType object based on the RouteTypeID 
        /// </summary>
        /// <param name="routeTypeID">same as ConfigConst</param>
        /// <returns>IRouteType</returns>
        public IRouteType GetRouteType(string routeTypeID, int languageID)
        {
            // The route type key is a string here, unlike the int ids used elsewhere.
            return _recipientsManager.GetRouteType(routeTypeID, languageID);
        }
        #endregion //Proxy Methods        
    }
}
