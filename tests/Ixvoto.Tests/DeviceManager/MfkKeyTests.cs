using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using Ixvoto.DeviceManager.Business;
using SydaLin;
using Xunit;
using NetworkMfk = Ixvoto.DeviceManager.Network.MultiFunctionKeyProxy;

namespace Ixvoto.Tests.DeviceManager
{
    /// <summary>
    /// Starts the key stand-in (stubs/MfkKey/start.sh) for COM9, with an erased memory. The test
    /// configuration maps COM9 to its terminal /tmp/ttyMFK9.
    /// </summary>
    public class MfkKeyFixture : IDisposable
    {
        /// <summary>
        /// The script path is resolved from the test output folder, one level up.
        /// </summary>
        private static readonly string Script = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "..", "stubs", "MfkKey", "start.sh");

        public MfkKeyFixture()
        {
            File.Delete("/tmp/mfk9.mem");
            Run("9");
        }

        public void Dispose()
        {
            Run("stop 9");
        }

        private static void Run(string arguments)
        {
            Process.Start(new ProcessStartInfo("sh", Script + " " + arguments) { UseShellExecute = false }).WaitForExit();
        }
    }

    /// <summary>
    /// The class fixture is built once and shared by both tests, so the key's memory carries over
    /// from one test to the next.
    /// </summary>
    public class MfkKeyTests : IClassFixture<MfkKeyFixture>
    {
        [Fact]
        public void ExecFormatMfk_FormatsTheKeyAndExitsWith200()
        {
            // Calls the formatter's Main directly. The return value 200 is its success exit code.
            Assert.Equal(200, ExecFormatMfk.Program.Main(new[] { "9" }));

            // A fresh proxy on the same port reads the key's state back after the formatter has
            // closed it.
            NetworkMfk key = new NetworkMfk("COM9");
            Assert.True(key.Detect());
            Assert.Equal(NetworkMfk.MAP_HEADER_VALUE_KEY_STATUS_EMPTY, key.Status);
        }

        [Fact]
        public void WriteFwx_WritesTheApplication_AndItReadsBack()
        {
            string fwx = Path.GetTempFileName();
            DeviceManagerApiResponse response = new DeviceManagerApiResponse();
            DeviceManagerApi api = new DeviceManagerApi();
            // A 3000-byte image takes several hundred HEX records.
            api.GenerateFwxFile(HexFile.Write(HexFile.Image(3000)), fwx, false, 0, 20, 105, 3, 1, 0, "ATMEL", 0, 131072, response);
            // Formatting first makes the write start from an empty key, whichever test ran before.
            api.FormatMfk(9, response);
            Assert.Equal("", response.ResponseCode);

            api.WriteFwx(fwx, 9, false, "1", 9600, 0, 0, response);

            // On failure, the assertion message shows the code and the detailed message.
            Assert.True(response.ResponseCode == "", response.ResponseCode + ": " + response.DetailedMessage);
            DeviceApplicationPackage package = new DeviceApplicationPackage(fwx);
            // The expected bytes come from the unaliased MultiFunctionKeyProxy, built from the
            // same package fields the write used.
            byte[] expected = new MultiFunctionKeyProxy("COM9").CreateApplicationDataToWrite(package.Encryption, package.Payload, package.MicroProcessorType, package.BootLoaderSize);
            NetworkMfk key = new NetworkMfk("COM9");
            // Only the prefix of the cloned image is compared, since the image read back can be
            // longer than the data written.
            Assert.Equal(expected, key.ReadClonedImage(false, false).Take(expected.Length));
            Assert.True(key.Detect());
            // Compared as object arrays, so the casts match the boxed types of the key's
            // properties.
            Assert.Equal(new object[] { (ushort)20, (byte)105, true }, new object[] { key.ApplicationFamily, key.ApplicationRelease, key.ApplicationAreaEnabled });
        }
    }
}
