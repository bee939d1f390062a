/*
 * Drives the served Computer > E-mail page with a logged-in WebSite session, posting the same form
 * fields a browser would, while the RenvoraServiceHost fixture keeps the service running. The
 * first test puts a unique plant name straight into GenericSettings, saves the settings and sends
 * a test message, then reads the newest e-mail file from the host's outbox to check its subject.
 * The second test saves with passwords, then saves again with the password boxes left out, and
 * checks the stored rows. Both tests snapshot the settings with KeepSettings before changing
 * anything and restore them with PutBack in finally, so a failed assertion still leaves the
 * database as it was.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using Ixvoto.Tests.Renvora;
using Ixvoto.Tests.Service;
using Ixvoto.Tests.Web;
using Xunit;

namespace Ixvoto.Tests.WebSettings
{
    /// <summary>
    /// Computer > E-mail on the served site: the settings saved through the service (subject
    /// "RenvoraNet - ...:plant name") are those the running service sends the test message with.
    /// </summary>
    public class EmailTests : IClassFixture<RenvoraServiceHost>
    {
        /// <summary>
        /// Supplied by xUnit and shared by every test in the class; its Outbox is where the sent
        /// messages are written as files.
        /// </summary>
        private readonly RenvoraServiceHost _host;

        public EmailTests(RenvoraServiceHost host)
        {
            _host = host;
        }

        [Fact]
        public void TheTestMessageAfterASaveCarriesTheNewSubject()
        {
            const string Page = "/Computer/Email.aspx";
            string plant = "Plant " + Guid.NewGuid().ToString("N").Substring(0, 8);
            // PlantName is kept as well as the e-mail settings because the next line overwrites
            // it.
            Dictionary<string, object> kept = KeepSettings("PlantName");
            // Written to the table directly, not through the page, so the subject check below can
            // look for this one unique value.
            RenvoraDatabase.Scalar("UPDATE GenericSettings SET SetValue = @v WHERE Name = 'PlantName'", new SqlParameter("@v", plant));
            try
            {
                using (WebSite site = new WebSite())
                {
                    site.Login();
                    site.Get(Page);
                    // Edit is posted first with no fields, as a browser presses Edit before Save.
                    site.Post(Page, new Dictionary<string, string>(), "ctl00$ToolbarArea$tlbPage$ilbEdit");
                    site.Post(Page, new Dictionary<string, string> { { "ctl00$ContentArea$txtConnName", "Plant line" }, { "ctl00$ContentArea$txtSenderEmail", "plant@example.org" },
                        { "ctl00$ContentArea$txtSmtpServer", "smtp.example.org" } }, "ctl00$ToolbarArea$tlbPage$ilbSave");
                    // The send button goes in as a posted field with its caption, not as the third
                    // argument.
                    site.Post(Page, new Dictionary<string, string> { { "ctl00$ContentArea$txtAddress", "operator@example.org" }, { "ctl00$ContentArea$txtMessage", "Test message" },
                        { "ctl00$ContentArea$btnSendMessage", "Send" } });
                }
                // The newest file by write time is taken so files left by earlier sends are
                // ignored; with no matching file, Last throws and the test fails.
                string sent = File.ReadAllText(Directory.GetFiles(_host.Outbox, "email-*").OrderBy(File.GetLastWriteTime).Last());
                Assert.Contains("Subject: RenvoraNet - ", sent);
                // The newline after the name means it ends the subject line, for example "Subject:
                // RenvoraNet - ...:Plant 1a2b3c4d".
                Assert.Contains(":" + plant + Environment.NewLine, sent);
            }
            finally
            {
                PutBack(kept);
            }
        }

        [Fact]
        public void ASaveWithThePasswordBoxesLeftEmptyKeepsTheStoredPasswords()
        {
            const string Page = "/Computer/Email.aspx";
            Dictionary<string, object> kept = KeepSettings();
            try
            {
                using (WebSite site = new WebSite())
                {
                    site.Login();
                    site.Get(Page);
                    site.Post(Page, new Dictionary<string, string>(), "ctl00$ToolbarArea$tlbPage$ilbEdit");
                    site.Post(Page, new Dictionary<string, string> { { "ctl00$ContentArea$txtConnName", "Plant line" }, { "ctl00$ContentArea$txtUsername", "dialer" },
                        { "ctl00$ContentArea$txtPassword", "line secret" }, { "ctl00$ContentArea$txtSenderEmail", "plant@example.org" },
                        { "ctl00$ContentArea$txtSmtpServer", "smtp.example.org" }, { "ctl00$ContentArea$chkSmtpServerAuthentication", "on" },
                        { "ctl00$ContentArea$txtAuthUsername", "mailer" }, { "ctl00$ContentArea$txtAuthPassword", "smtp secret" } }, "ctl00$ToolbarArea$tlbPage$ilbSave");

                    // Only the sender changes; the browser posts the password boxes empty.
                    site.Post(Page, new Dictionary<string, string>(), "ctl00$ToolbarArea$tlbPage$ilbEdit");
                    // The checkbox is posted again because a browser leaves an unticked box out of
                    // the form, which would read as authentication switched off.
                    site.Post(Page, new Dictionary<string, string> { { "ctl00$ContentArea$txtSenderEmail", "boiler@example.org" },
                        { "ctl00$ContentArea$chkSmtpServerAuthentication", "on" } }, "ctl00$ToolbarArea$tlbPage$ilbSave");
                }
                Assert.Equal("boiler@example.org", RenvoraDatabase.Scalar("SELECT SetValue FROM GenericSettings WHERE Name = 'SMTPFromAddress'"));
                Assert.Equal("line secret", RenvoraDatabase.Scalar("SELECT SetValue FROM GenericSettings WHERE Name = 'RASPassword'"));
                Assert.Equal("smtp secret", RenvoraDatabase.Scalar("SELECT SetValue FROM GenericSettings WHERE Name = 'SMTPServerUserPwd'"));
            }
            finally
            {
                PutBack(kept);
            }
        }

        /// <summary>The stored values of the e-mail settings (and of the extra ones named), null where there is no row.</summary>
        private static Dictionary<string, object> KeepSettings(params string[] extra)
        {
            Dictionary<string, object> kept = new Dictionary<string, object>();
            // The extra names come first; a name already in the fixed list just sets the same
            // entry again rather than adding a duplicate key.
            foreach (string name in extra.Concat(new[] { "EMailSubject", "EmailEnabled", "EmailAvailable", "RASConnectionName", "RASUserName", "RASPassword",
                "SMTPFromAddress", "SMTPFromUser", "SMTPServerName", "SMTPServerAuthentication", "SMTPServerUser", "SMTPServerUserPwd" }))
                kept[name] = RenvoraDatabase.Scalar("SELECT SetValue FROM GenericSettings WHERE Name = @n", new SqlParameter("@n", name));
            return kept;
        }

        /// <summary>Writes the kept values back, deleting the rows that were not there.</summary>
        private static void PutBack(Dictionary<string, object> kept)
        {
            foreach (KeyValuePair<string, object> setting in kept)
            {
                // A null marks a row that did not exist before the test, so a row the page's save
                // may have added is deleted instead of updated.
                if (setting.Value == null)
                    RenvoraDatabase.Scalar("DELETE FROM GenericSettings WHERE Name = @n", new SqlParameter("@n", setting.Key));
                else
                    RenvoraDatabase.Scalar("UPDATE GenericSettings SET SetValue = @v WHERE Name = @n", new SqlParameter("@n", setting.Key), new SqlParameter("@v", setting.Value));
            }
        }
    }
}
