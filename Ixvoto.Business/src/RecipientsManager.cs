using System;
using System.Collections.Generic;

using Ixvoto.BusinessObjects;
using Ixvoto.Enums;
using Ixvoto.Business.Interfaces;

namespace Ixvoto.Business
{
    /// <summary>
    /// Call recipients management operations. Determines which type of manager 
    /// should be created and returns its reference. 
    /// </summary>
    public class RecipientsManager : IRecipientsManager
    {
        /// <summary>
        /// Gets or sets the type of the service manager.
        /// </summary>
        /// <value>The type of the service manager.</value>
        public static ManagerType Type
        {
            get
            {
                return _type;
            }
            set
            {
                // Only read when the constructor runs, so a change after the first Instance access
                // has no effect.
                _type = value;		
            }
        }


        /// <summary>
        /// Gets the instance of the manager.
        /// </summary>
        /// <value>The instance of the manager.</value>
        public static IRecipientsManager Instance
        {
            get
            {
                // lock the instance synch object
                lock (_syncLock)
                {
                    // Unlike the other managers, the constructor takes no type and reads _type
                    // directly.
                    if (_manager == null)
                    {
                        _manager = new RecipientsManager();
                    }
                }
                // Returned after the lock is released; the reference was assigned inside it.
                return _manager;
            }
        }
        /// <summary>
        /// Sets the fields early
        /// </summary>
        private RecipientsManager()
        {
            // An unlisted value leaves the proxy null, like Null.
            switch (_type)
            {
                case ManagerType.Null:
                    // With Null, the default, every call below throws on the null proxy.
                    _specializedManager = null;
                    break;

                case ManagerType.Renvora:
                    _specializedManager = new RecipientsManagerRenvoraProxy();
                    break;

                case ManagerType.Compact:
                    _specializedManager = new RecipientsManagerCompactProxy();
                    break;
            }
        }


         /// <summary>
        /// Responsible for saving a recipient in the system
        /// </summary>
        /// <param name="theReceiver">The receiver.</param>
        public void SaveReceiver(IReceiver theReceiver)
        {
            // All calls go through the one static proxy chosen when the singleton was built.
            _specializedManager.SaveReceiver(theReceiver);
        }

        /// <summary>
        /// Responsible for deleting a recipient from the system
        /// </summary>
        /// <param name="receiverID"></param>
        public void DeleteReceiver(int receiverID)
        {
            // Receiver removal is delegated whole; any linked routes are handled downstream.
            _specializedManager.DeleteReceiver(receiverID);
        }

        /// <summary>
        /// Responsible for retrieving all recipients by their ID
        /// </summary>
        /// <param name="languageID"></param>
        /// <returns></returns>
        public IList<IReceiver> GetAllReceivers(int languageID)
        {
            return _specializedManager.GetAllReceivers(languageID);
        }

        /// <summary>
        /// Returns the IReceiver interface with fundamental recipient data
        /// </summary>
        /// <param name="receiverID"></param>
        /// <param name="languageID"></param>
        /// <returns></returns>
        public IReceiver GetReceiver(int receiverID, int languageID)
        {
            return _specializedManager.GetReceiver(receiverID, languageID);
        }

        /// <summary>
        /// Returns an IReceiver interface with the default values to a new recipient
        /// </summary>
        /// <param name="languageID"></param>
        /// <returns></returns>
        public IReceiver CreateNewReceiver(int languageID)
        {
            // A new receiver exists only in memory until SaveReceiver stores it.
            return _specializedManager.CreateNewReceiver(languageID);
        }


        /// <summary>
        /// Returns an IRoute interface with default values for a new route
        /// </summary>
        /// <param name="parentReceiverID"></param>
        /// <param name="languageID"></param>
        /// <returns></returns>
        public IRoute CreateNewRoute(int parentReceiverID, int languageID)
        {
            // The new route is tied to the receiver given by parentReceiverID.
            return _specializedManager.CreateNewRoute(parentReceiverID, languageID);
        }

        /// <summary>
        /// Returns an IRoute interface
        /// </summary>
        /// <param name="routeID"></param>
        /// <param name="languageID"></param>
        /// <returns></returns>
        public IRoute GetRoute(int routeID, int languageID)
        {
            return _specializedManager.GetRoute(routeID, languageID);
        }

        /// <summary>
        /// Returns an IAvailability interface
        /// </summary>
        /// <returns></returns>
        public IAvailability CreateNewAvailability()
        {
            // Returns a blank availability, unlike GetAvailabilityOfTypeAlways.
            return _specializedManager.CreateNewAvailability();
        }


        /// <summary>
        /// Returns an IAvailability interfaces of the IAvailability "ALWAYS".  
        /// Provides alway availability settings.
        /// </summary>
        /// <returns></returns>
        public IAvailability GetAvailabilityOfTypeAlways()
        {
            return _specializedManager.GetAvailabilityOfTypeAlways();
        }

        /// <summary>
        /// Update and saves the IAvailability information on the source. :) 
        /// </summary>
        /// <param name="theAvailability"></param>
        public void SaveAvailability(IAvailability theAvailability)
        {
            // Saving is delegated; this class keeps no copy.
            _specializedManager.SaveAvailability(theAvailability);
        }

        /// <summary>
        /// Deletes the IAvailability from the source. :( 
        /// </summary>
        /// <param name="availabilityID"></param>
        public void DeleteAvailability(int availabilityID)
        {
            _specializedManager.DeleteAvailability(availabilityID);
        }

        /// <summary>
        /// Returns all IAvailabilities from the source.
        /// </summary>
        /// <returns></returns>
        public IList<IAvailability> GetAllAvailabilities()
        {
            return _specializedManager.GetAllAvailabilities();
        }       

        /// <summary>
        /// Returns an IAvailability interface from the source
        /// </summary>
        /// <param name="availabilityID"></param>
        /// <returns></returns>
        public IAvailability GetAvailability(int availabilityID)
        {
            return _specializedManager.GetAvailability(availabilityID);
        }

        /// <summary>
        /// Returns an IAvailabilityInterval interface.
        /// </summary>
        /// <returns></returns>
        public IAvailabilityInterval CreateNewAvailabilityInterval()
        {
            // The new interval stays unattached until added to an availability and saved.
            return _specializedManager.CreateNewAvailabilityInterval();
        }      

        /// <summary>
        /// Returns a Collection of IRouteType from the Database with all Route Types.
        /// </summary>
        /// <returns></returns>
        public IList<IRouteType> GetAllRouteTypes(int languageID)
        {
            return _specializedManager.GetAllRouteTypes(languageID);
        }

        /// <summary>
        /// Returns a RouteType object based on the RouteTypeID 
        /// </summary>
        /// <param name="routeTypeID">same as ConfigConst</param>
        /// <returns>IRouteType</returns>
        public IRouteType GetRouteType(string routeTypeID, int languageID)
        {
            // Route types use a string key, unlike the int ids of receivers and routes.
            return _specializedManager.GetRouteType(routeTypeID, languageID);
        }      

        /// <summary>
        /// Must be set before the first Instance access for the Renvora or Compact proxy to be
        /// used.
        /// </summary>
        private static ManagerType _type = ManagerType.Null;//Set for P2000 edition
        private static IRecipientsManager _specializedManager = null;
        private static IRecipientsManager _manager = null;
        private static object _syncLock = new object();

    }
}
