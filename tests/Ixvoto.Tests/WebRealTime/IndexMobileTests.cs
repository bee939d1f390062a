using System.Collections.Generic;
using System.Text.RegularExpressions;
using Ixvoto.Dictionary;
using Ixvoto.Tests.Service;
using Ixvoto.Tests.Web;
using Xunit;

namespace Ixvoto.Tests.WebRealTime
{
    /// <summary>
    /// The mobile site on the served site: the mobile login leads to IndexMobile, whose link opens
    /// the alarm status; that page needs the data acquisition running, which the demo licence does
    /// not allow, so it answers with its message.
    /// </summary>
    public class IndexMobileTests : IClassFixture<RenvoraServiceHost>
    {
        [Fact]
        public void TheMobileLoginLeadsToTheIndexWhoseLinkOpensTheAlarmStatus()
        {
            using (WebSite site = new WebSite())
            {
                site.Get("/Mobile/LoginMobile.aspx");
                string page = site.Post("/Mobile/LoginMobile.aspx", new Dictionary<string, string> { { "tbUserName", "Administrator" }, { "tbPassword", "admin" }, { "lstLanguages", "44" } }, "lnkLogin");
                Assert.EndsWith("/Mobile/IndexMobile.aspx", site.Url.AbsolutePath);

                string link = Regex.Match(page, "<a [^>]*href=\"([^\"]*)\"").Groups[1].Value;
                Assert.Equal("/Mobile/AlarmStatusMobile.aspx", link);
                page = site.Get(link);
                Assert.Contains(DictionaryFacade.GetDictionaryItem("en-GB", 1, 432), page);
            }
        }
    }
}
