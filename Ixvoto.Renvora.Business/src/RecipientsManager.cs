/*
 * Recipients facade that delegates receiver, route, availability and route-type operations to the
 * static and instance methods of those business classes, returning them through their interfaces.
 * Create methods build objects with ID -1, which their Save methods treat as new. Save methods
 * cast the interface back to the concrete class, so only objects created by this layer can be
 * saved. Logical destinations are loaded separately through an NHibernate provider.
 */
using System;
using System.Collections.Generic;

using Ixvoto.Business.Interfaces;
using Ixvoto.BusinessObjects;
using Ixvoto.Renvora.Persistence.NH;

namespace Ixvoto.Renvora.Business
{
	public class RecipientsManager : IRecipientsManager
	{
        /// <summary>
        /// Created once per manager and used only to load LogicalDestination entities.
        /// </summary>
        private NHibernateProvider<LogicalDestination> _provider;

        public RecipientsManager()
        {
            _provider = new NHibernateProvider<LogicalDestination>();
        }

		#region IRecipientsManager Members

        /// <summary>
        /// A null receiver throws ArgumentNullException; an IReceiver that is not a Receiver makes
        /// the cast throw InvalidCastException.
        /// </summary>
        public void SaveReceiver(IReceiver theReceiver)
        {
            if (theReceiver == null)
                throw new ArgumentNullException("theReceiver");
            ((Receiver)theReceiver).Save();
        }

        public void DeleteReceiver(int receiverID)
        {
            Receiver.DeleteReceiver(receiverID);
        }

        /// <summary>
        /// Nothing is written to the database until the returned receiver is passed to
        /// SaveReceiver.
        /// </summary>
        public IReceiver CreateNewReceiver(int languageID)
        {
            return new Receiver(-1, languageID);
        }

        public IReceiver GetReceiver(int receiverID, int languageID)
        {
            Receiver retVal = Receiver.GetReceiver(receiverID, languageID);
            if (retVal != null)
                return retVal;
            return null;
        }

        public IList<IReceiver> GetAllReceivers(int languageID)
        {
            return Receiver.GetAllReceivers(languageID);
        }

        public IRoute CreateNewRoute(int parentReceiverID, int languageID)
        {
            return new Route(-1, parentReceiverID, languageID);
        }

        public IRoute GetRoute(int routeID, int languageID)
        {
            Route retVal = Route.GetRoute(routeID, languageID);
            if (retVal != null)
                return retVal;
            return null;
        }

        /// <summary>
        /// Loads set 0 from the database; returns null if that row does not exist.
        /// </summary>
        public IAvailability GetAvailabilityOfTypeAlways()
        {
            return GetAvailability(Business.Availability.AVAILABILITY_ID_WHEN_ALWAYS);
        }

        public IAvailability CreateNewAvailability()
        {
            return new Availability(-1);
        }

        /// <summary>
        /// Same pattern as SaveReceiver: Save inserts when the ID is -1 and otherwise updates, and
        /// a failed insert leaves the ID at -1.
        /// </summary>
        public void SaveAvailability(IAvailability theAvailability)
        {
            if (theAvailability == null)
                throw new ArgumentNullException("theAvailability");
            ((Availability)theAvailability).Save();
        }

        public void DeleteAvailability(int availabilityID)
        {
            Availability.DeleteAvailability(availabilityID);
        }

        public IList<IAvailability> GetAllAvailabilities()
        {
            return Availability.GetAllAvailabilities();
        }

        /// <summary>
        /// IDs outside 0 to 9999 throw ArgumentOutOfRangeException from GetItem; an ID in range
        /// with no row returns null.
        /// </summary>
        public IAvailability GetAvailability(int availabilityID)
        {
            Availability retVal = Availability.GetItem(availabilityID);
            if (retVal != null)
                return retVal;
            return null;
        }

        public IList<IRouteType> GetAllRouteTypes(int languageID)
        {
            return RouteType.GetAllRouteTypes(languageID);
        }

        public IRouteType GetRouteType(string routeTypeID, int languageID)
        {
            RouteType retVal = RouteType.GetItem(routeTypeID, languageID);
            if (retVal != null)
                return retVal;
            return null;
        }
        public IAvailabilityInterval CreateNewAvailabilityInterval()
        {
            return new AvailabilityInterval(-1);
        }
        #endregion

        /// <summary>
        /// Returns whatever the provider's LoadAll yields for LogicalDestination, with no filtering
        /// here.
        /// </summary>
        public IList<LogicalDestination> LoadLogicalDestinations()
        {
            return _provider.LoadAll();
        }
    }
}
