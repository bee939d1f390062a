/*
 * Drives RecipientsManager the way the routes page does. A receiver is created and saved, routes
 * are built with CreateNewRoute and added to its Routes list, and saving the whole receiver stores
 * them. The first test adds, edits and removes routes, reading each change back. The second checks
 * that a route with no type, or one already owned by another receiver, makes SaveReceiver throw
 * and leaves nothing stored. Each test deletes its receivers in finally.
 */
using System;
using System.Linq;
using Ixvoto.Business;
using Ixvoto.Business.Interfaces;
using Ixvoto.BusinessObjects;
using Ixvoto.Common;
using Ixvoto.Enums;
using Xunit;

namespace Ixvoto.Tests.WebRecipients
{
    /// <summary>
    /// Settings > Recipients > Routes (Recipients_Routes): a route is added to, changed in and removed from
    /// its receiver's route list, and the receiver is saved through RecipientsManager.
    /// </summary>
    public class RecipientsRoutesTests
    {
        const int English = 44;

        /// <summary>
        /// The web manager kind is selected on every call, before the instance is taken.
        /// </summary>
        static IRecipientsManager Manager()
        {
            RecipientsManager.Type = ManagerType.WEB;
            return RecipientsManager.Instance;
        }

        static IReceiver NewReceiver(IRecipientsManager mgr)
        {
            // The receiver is saved and then reloaded by its id, so callers work on the stored
            // copy.
            IReceiver receiver = mgr.CreateNewReceiver(English);
            receiver.Name = "Rcv" + Guid.NewGuid().ToString("N").Substring(0, 8);
            receiver.Description = string.Empty;
            mgr.SaveReceiver(receiver);
            return mgr.GetReceiver(receiver.ID, English);
        }

        static IRoute AddRoute(IRecipientsManager mgr, IReceiver receiver, string type, string address)
        {
            // The route type is looked up by the code string passed in and given an
            // always-availability. The route is only added to the in-memory list, and nothing is
            // stored until SaveReceiver runs.
            IRoute route = mgr.CreateNewRoute(receiver.ID, English);
            route.Type = mgr.GetRouteType(type, English);
            route.Address = address;
            route.Description = address;
            route.Enabled = true;
            route.Availabilities.Add(mgr.GetAvailabilityOfTypeAlways());
            receiver.Routes.Add(route);
            return route;
        }

        [Fact]
        public void TwoRoutesAreAddedOneChangedAndOneDeleted()
        {
            IRecipientsManager mgr = Manager();
            IReceiver receiver = NewReceiver(mgr);
            try
            {
                AddRoute(mgr, receiver, "3", "first@example.org");
                AddRoute(mgr, receiver, "2", "+390000001");
                // A single save of the receiver stores both new routes.
                mgr.SaveReceiver(receiver);

                // The page's list: every receiver with its routes.
                IReceiver listed = mgr.GetAllReceivers(English).Single(r => r.ID == receiver.ID);
                // The addresses are sorted because the order of the route list is not part of the
                // check.
                Assert.Equal(new[] { "+390000001", "first@example.org" }, listed.Routes.Select(r => r.Address).OrderBy(a => a));
                IRoute mail = listed.Routes.Single(r => r.Address == "first@example.org");
                // Reading the route by its own id shows it is stored under this receiver.
                Assert.Equal(receiver.ID, mgr.GetRoute(mail.ID, English).ParentReceiverID);

                mail.Address = "changed@example.org";
                // Saving the receiver also saves the route edited in its list.
                mgr.SaveReceiver(listed);
                Assert.Equal("changed@example.org", mgr.GetRoute(mail.ID, English).Address);

                IReceiver again = mgr.GetReceiver(receiver.ID, English);
                // Removing a route from the list and saving the receiver deletes that route.
                again.Routes.Remove(again.Routes.Single(r => r.Address == "+390000001"));
                mgr.SaveReceiver(again);
                Assert.Equal(new[] { "changed@example.org" }, mgr.GetReceiver(receiver.ID, English).Routes.Select(r => r.Address));
            }
            finally
            {
                mgr.DeleteReceiver(receiver.ID);
            }
        }

        [Fact]
        public void ARouteWithoutATypeOrOfAnotherReceiverIsNotSaved()
        {
            IRecipientsManager mgr = Manager();
            IReceiver first = NewReceiver(mgr), second = NewReceiver(mgr);
            try
            {
                IRoute untyped = AddRoute(mgr, first, "3", "untyped@example.org");
                untyped.Type = null;
                Assert.Throws<BusinessLayerException>(() => mgr.SaveReceiver(first));
                // The failed save stores none of the receiver's routes.
                Assert.Empty(mgr.GetReceiver(first.ID, English).Routes);

                IReceiver owner = mgr.GetReceiver(first.ID, English);
                AddRoute(mgr, owner, "3", "owned@example.org");
                mgr.SaveReceiver(owner);
                IRoute owned = mgr.GetReceiver(first.ID, English).Routes.Single();

                // Moving a route to another receiver is refused (the page shows 1287 for it).
                second.Routes.Add(owned);
                // The route already belongs to the first receiver, so saving it under the second
                // one throws.
                Assert.Throws<BusinessLayerException>(() => mgr.SaveReceiver(second));
                Assert.Empty(mgr.GetReceiver(second.ID, English).Routes);
            }
            finally
            {
                // Both receivers are deleted whether or not the checks passed.
                mgr.DeleteReceiver(first.ID);
                mgr.DeleteReceiver(second.ID);
            }
        }
    }
}
