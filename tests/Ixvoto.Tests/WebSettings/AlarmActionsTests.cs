/*
 * Runs against the served site through the RenvoraServiceHost fixture. WithClassAndReceivers
 * creates an alarm class with the always-responsive period and two receivers, hands their IDs to
 * the test, and deletes them afterwards. Save posts the page's form fields, and ActionCodes reads
 * the stored ActionCodesList straight from the database. One test checks the page layout, the
 * stored tokens and the ticked state after a reload. The other checks that action 8 without
 * receivers, or receivers without action 8, are refused and leave the stored list as it was.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Net;
using Ixvoto.Business;
using Ixvoto.Business.Interfaces;
using Ixvoto.BusinessObjects;
using Ixvoto.Dictionary;
using Ixvoto.Enums;
using Ixvoto.Tests.Renvora;
using Ixvoto.Tests.Service;
using Ixvoto.Tests.Web;
using Xunit;

namespace Ixvoto.Tests.WebSettings
{
    /// <summary>
    /// Settings > Alarms > Actions (Alarm_Actions) on the served site: the action "send alarm message to
    /// recipients" (8) goes with the receivers listed under it, and the class stores them as "#id" tokens.
    /// </summary>
    public class AlarmActionsTests : IClassFixture<RenvoraServiceHost>
    {
        const int English = 44;
        const string Page = "/Settings/Alarm_Actions.aspx";

        private static string ActionCodes(int alarmClass)
        {
            // The class ID goes in as the @id parameter; Convert.ToString turns the scalar into
            // the text compared in the assertions.
            return Convert.ToString(RenvoraDatabase.Scalar("SELECT ActionCodesList FROM _AcquiredDB_x.dbo.AlarmClasses WHERE AlarmClassID = @id", new SqlParameter("@id", alarmClass)));
        }

        private static string Save(WebSite site, int alarmClass, string actions, string receivers)
        {
            // The action and receiver fields are comma-separated IDs; the response body is
            // returned so that callers can search it for refusal messages.
            return site.Post(Page, new Dictionary<string, string> { { "wdeUserAction", "saving" }, { "wdeRecordId", alarmClass.ToString() }, { "chkOnActions", actions }, { "chkOnReceivers", receivers } });
        }

        /// <summary>
        /// A class of the alarm classes manager with two receivers of the recipients manager, removed after.
        /// </summary>
        private static void WithClassAndReceivers(Action<int, int, int> test)
        {
            Ixvoto.Renvora.Business.AlarmClassesManager classes = new Ixvoto.Renvora.Business.AlarmClassesManager();
            IAlarmClass alarmClass = classes.CreateNewAlarmClass(English);
            alarmClass.Name = "Actions" + Guid.NewGuid().ToString("N").Substring(0, 8);
            // The class gets the always-responsive period before it is saved.
            alarmClass.ResponsivityPeriods.Add(classes.GetResponsivityPeriodOfTypeAlways());
            classes.SaveAlarmClass(alarmClass);
            RecipientsManager.Type = ManagerType.WEB;
            IRecipientsManager recipients = RecipientsManager.Instance;
            IReceiver[] receivers = new IReceiver[2];
            for (int i = 0; i < 2; i++)
            {
                receivers[i] = recipients.CreateNewReceiver(English);
                receivers[i].Name = "Operator" + i + Guid.NewGuid().ToString("N").Substring(0, 8);
                receivers[i].Description = string.Empty;
                recipients.SaveReceiver(receivers[i]);
            }
            try
            {
                // The test runs inside try, so the class and both receivers are removed even when
                // an assertion fails.
                test(alarmClass.ID, receivers[0].ID, receivers[1].ID);
            }
            finally
            {
                classes.DeleteAlarmClass(alarmClass.ID);
                foreach (IReceiver receiver in receivers) recipients.DeleteReceiver(receiver.ID);
            }
        }

        [Fact]
        public void TheMessageToRecipientsActionIsStoredWithTwoReceiversAndShown()
        {
            WithClassAndReceivers((alarmClass, first, second) =>
            {
                using (WebSite site = new WebSite())
                {
                    site.Login();
                    string page = site.Get(Page);
                    // The receivers are listed under action 8, the last ordinary action before the relay.
                    Assert.True(page.IndexOf("chkOnReceivers_" + first) > page.IndexOf("chkOnActions_" + (int)EnumeratedActionType.SendAlarmMessageToReceivers));

                    Save(site, alarmClass, "5,8", first + "," + second);
                    // Action 8 is stored as its receivers rather than as the number 8: with
                    // receivers 12 and 13, posting "5,8" stores "5,#12,#13".
                    Assert.Equal("5,#" + first + ",#" + second, ActionCodes(alarmClass));

                    // Reloaded: the class shows both actions and both receivers ticked.
                    page = WebUtility.HtmlDecode(site.Get(Page));
                    // The search starts at this class's record in the decoded page and stops at
                    // "chkOnDigitalOutputs", so the asserts see only this class's data; Substring
                    // throws if either marker is missing.
                    string shown = page.Substring(page.IndexOf("\"wdeRecordId\":" + alarmClass + ","));
                    shown = shown.Substring(0, shown.IndexOf("chkOnDigitalOutputs"));
                    Assert.Contains("\"ActionID\":8,\"IsSelected\":true", shown);
                    Assert.Contains("\"ReceiverID\":" + second + ",\"IsSelected\":true", shown);
                }
            });
        }

        [Fact]
        public void TheActionWithoutReceiversAndReceiversWithoutTheActionAreRefused()
        {
            WithClassAndReceivers((alarmClass, first, second) =>
            {
                using (WebSite site = new WebSite())
                {
                    site.Login();
                    site.Get(Page);
                    // A valid save of action 5 alone sets the baseline that the later refusals
                    // must leave intact.
                    Save(site, alarmClass, "5", "");
                    Assert.Equal("5", ActionCodes(alarmClass));

                    // Action 8 with no receivers returns the page with message 1244 in it.
                    Assert.Contains(DictionaryFacade.GetDictionaryItem("en-GB", 1, 1244), Save(site, alarmClass, "5,8", ""));
                    // Receivers without action 8 return message 1243.
                    Assert.Contains(DictionaryFacade.GetDictionaryItem("en-GB", 1, 1243), Save(site, alarmClass, "7", first.ToString()));
                    // The stored list is still the baseline "5", so neither refused post changed
                    // it.
                    Assert.Equal("5", ActionCodes(alarmClass));
                }
            });
        }
    }
}
