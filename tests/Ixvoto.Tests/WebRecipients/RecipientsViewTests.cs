/*
 * Creates two availabilities, each with an interval covering the year 2000, and a receiver. It
 * then gives the receiver a route that carries both availabilities and renders the view page,
 * checking the HTML for the receiver's name, the route address and the joined availability
 * descriptions. An eight-character suffix makes each name unique to the run, so the assertions
 * match only this test's rows. The finally block removes everything the test stored.
 */
using System;
using Ixvoto.Business;
using Ixvoto.Business.Interfaces;
using Ixvoto.BusinessObjects;
using Ixvoto.Enums;
using Ixvoto.Presentation.Web.Settings;
using Xunit;

namespace Ixvoto.Tests.WebRecipients
{
    /// <summary>
    /// Settings > Recipients > View (Recipients_View): RecipientsViewRenderer lists each receiver with its
    /// routes and, per route, its availabilities joined by " / ".
    /// </summary>
    public class RecipientsViewTests
    {
        const int English = 44;

        [Fact]
        public void AReceiverIsListedWithItsRoutesAndTheirAvailabilities()
        {
            // Outside a web application Mono's HttpEncoder, left to find its own, reads the web
            // configuration and then hides this test host's connection strings.
            System.Web.Util.HttpEncoder.Current = new System.Web.Util.HttpEncoder();
            RecipientsManager.Type = ManagerType.WEB;
            IRecipientsManager mgr = RecipientsManager.Instance;
            // Guid format "N" gives 32 hex digits with no hyphens; the first 8 are kept, e.g.
            // "3f2a9c01".
            string suffix = Guid.NewGuid().ToString("N").Substring(0, 8);
            IAvailability day = mgr.CreateNewAvailability(), night = mgr.CreateNewAvailability();
            day.Description = "Day" + suffix;
            night.Description = "Night" + suffix;
            foreach (IAvailability a in new[] { day, night })
            {
                IAvailabilityInterval year = mgr.CreateNewAvailabilityInterval();
                year.StartDate = new DateTime(2000, 1, 1);
                year.StopDate = new DateTime(2000, 12, 31);
                a.Intervals.Add(year);
                // Each availability is saved before the route refers to it, so that its ID exists.
                mgr.SaveAvailability(a);
            }
            IReceiver receiver = mgr.CreateNewReceiver(English);
            receiver.Name = "Viewed" + suffix;
            receiver.Description = string.Empty;
            // The receiver is saved first because creating the route needs receiver.ID.
            mgr.SaveReceiver(receiver);
            try
            {
                IRoute route = mgr.CreateNewRoute(receiver.ID, English);
                route.Type = mgr.GetRouteType("3", English);
                route.Address = "view" + suffix + "@example.org";
                route.Enabled = true;
                // The availabilities are reloaded by ID rather than added as the created objects;
                // day goes before night, the order the joined text is expected in.
                route.Availabilities.Add(mgr.GetAvailability(day.ID));
                route.Availabilities.Add(mgr.GetAvailability(night.ID));
                receiver.Routes.Add(route);
                // The route is stored by saving the receiver again with the route in its Routes
                // list.
                mgr.SaveReceiver(receiver);

                string html = new RecipientsViewRenderer("en-GB").RenderPage();

                Assert.Contains("Viewed" + suffix, html);
                Assert.Contains("view" + suffix + "@example.org", html);
                Assert.Contains("Day" + suffix + " / Night" + suffix, html);
            }
            finally
            {
                // The receiver, whose route refers to both availabilities, is deleted before them.
                mgr.DeleteReceiver(receiver.ID);
                mgr.DeleteAvailability(day.ID);
                mgr.DeleteAvailability(night.ID);
            }
        }
    }
}
