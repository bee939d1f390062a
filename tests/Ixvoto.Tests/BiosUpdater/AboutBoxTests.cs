using System.Windows.Forms;
using Xunit;

namespace Ixvoto.Tests.BiosUpdater
{
    /// <summary>
    /// The about box (048) as a host program shows it; needs a display (Xvfb).
    /// </summary>
    public class AboutBoxTests
    {
        [Fact]
        public void AboutBoxShowsTheSoftwareWithTheLogo()
        {
            using (var about = new global::SolviZa.AboutBox())
            {
                about.InitData("Renvora", "1.0", null, "Copyright", null, null, null, null, null, null, null, null, null, null, null, null, null,
                               global::SolviZa.ButtonStatus.ButtonInvisible, global::SolviZa.LicensingSystem.V2, global::SolviZa.LicenseManagerType.None);
                about.Show();

                // The title is "About " followed by the first InitData argument.
                Assert.Equal("About Renvora", about.Text);
                // The Controls indexer gives null for an unknown name, so a renamed control fails
                // the test with a NullReferenceException rather than an assertion.
                Assert.Equal(3, ((TabControl)about.Controls["tabControlAboutBox"]).TabPages.Count);
                Assert.NotNull(((PictureBox)about.Controls["pictureBox1"]).Image);
            }
        }
    }
}
