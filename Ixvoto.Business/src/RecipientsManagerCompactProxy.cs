/*
 * Implements IRecipientsManager by forwarding receivers, routes, availabilities and route types to
 * an instance found in Ixvoto.Compact.Presentation.Common. Unlike the other compact proxies, the
 * late-bound instance is static, so every RecipientsManagerCompactProxy object in the process
 * shares one lookup. There is also no setter to replace it. Arguments and results pass through
 * unchanged.
 */
using System.Collections.Generic;
using Ixvoto.Business.Interfaces;
using System.Reflection;
using Ixvoto.Common;

namespace Ixvoto.Business
{
    public class RecipientsManagerCompactProxy : IRecipientsManager
    {
        /// <summary>
        /// Shared across all instances; filled on the first LateBound read from any of them, and a
        /// null result is not kept, so the lookup repeats on later reads until an instance is
        /// returned.
        /// </summary>
        private static IRecipientsManager _lateBound;
        private static IRecipientsManager LateBound
        {
            get
            {
                if (_lateBound == null)
                {
                    // The target here is Ixvoto.Compact.Presentation.Common, not the
                    // Ixvoto.Compact.Supervisor assembly used by the other compact proxies.
                    Assembly assembly = AssemblyHelper.GetAssembly("Ixvoto.Compact.Presentation.Common");
                    _lateBound = AssemblyHelper.GetInstanceOfInterface<IRecipientsManager>(assembly);
                }
                return _lateBound;
            }
        }

        #region IRecipientsManager Members

        public void SaveReceiver(BusinessObjects.IReceiver theReceiver)
        {
            LateBound.SaveReceiver(theReceiver);
        }

        public void DeleteReceiver(int receiverID)
        {
            LateBound.DeleteReceiver(receiverID);
        }

        public IList<BusinessObjects.IReceiver> GetAllReceivers(int languageID)
        {
            return LateBound.GetAllReceivers(languageID);
        }

        public BusinessObjects.IReceiver GetReceiver(int receiverID, int languageID)
        {
            return LateBound.GetReceiver(receiverID, languageID);
        }

        public BusinessObjects.IReceiver CreateNewReceiver(int languageID)
        {
            return LateBound.CreateNewReceiver(languageID);
        }

        /// <summary>
        /// Both parentReceiverID and languageID go to the inner manager untouched; this class does
        /// not check that the receiver exists.
        /// </summary>
        public BusinessObjects.IRoute CreateNewRoute(int parentReceiverID, int languageID)
        {
            return LateBound.CreateNewRoute(parentReceiverID, languageID);
        }

        public BusinessObjects.IRoute GetRoute(int routeID, int languageID)
        {
            return LateBound.GetRoute(routeID, languageID);
        }

        public BusinessObjects.IAvailability GetAvailabilityOfTypeAlways()
        {
            return LateBound.GetAvailabilityOfTypeAlways();
        }

        public BusinessObjects.IAvailability CreateNewAvailability()
        {
            return LateBound.CreateNewAvailability();
        }

        public void SaveAvailability(BusinessObjects.IAvailability theAvailability)
        {
            LateBound.SaveAvailability(theAvailability);
        }

        public void DeleteAvailability(int availabilityID)
        {
            LateBound.DeleteAvailability(availabilityID);
        }

        public IList<BusinessObjects.IAvailability> GetAllAvailabilities()
        {
            return LateBound.GetAllAvailabilities();
        }

        public BusinessObjects.IAvailability GetAvailability(int availabilityID)
        {
            return LateBound.GetAvailability(availabilityID);
        }

        public BusinessObjects.IAvailabilityInterval CreateNewAvailabilityInterval()
        {
            return LateBound.CreateNewAvailabilityInterval();
        }

        public IList<BusinessObjects.IRouteType> GetAllRouteTypes(int languageID)
        {
            return LateBound.GetAllRouteTypes(languageID);
        }

        /// <summary>
        /// routeTypeID is a string key, while receivers, routes and availabilities are looked up by
        /// integer IDs.
        /// </summary>
        public BusinessObjects.IRouteType GetRouteType(string routeTypeID, int languageID)
        {
            return LateBound.GetRouteType(routeTypeID, languageID);
        }

        #endregion
    }
}
