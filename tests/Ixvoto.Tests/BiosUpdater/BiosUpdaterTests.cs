/*
 * Exercises the BIOS updater's file checks and serial jobs. UpdateFile writes a small S-record
 * file and encrypts it with CryptoHelper; the tests decrypt it and check its name, structure and
 * version, or upload the decrypted data to the board. Decryption leaves its result in the static
 * CryptoHelper.ClearBiosData, which the later calls read. SerialCommunication also holds its port
 * and time-out statically, so SetMicronetPort must run before each serial job.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Ports;
using System.Linq;
using Ixvoto.BiosUpdater;
using Ixvoto.BiosUpdater.Configurator;
using Xunit;

namespace Ixvoto.Tests.BiosUpdater
{
    /// <summary>
    /// The BIOS updater's jobs against the EWCM board stand-in (stubs/EwcmBoard/start.sh, on /tmp/ttyEWCM0).
    /// </summary>
    public class BiosUpdaterTests
    {
        private const string PORT = "/tmp/ttyEWCM0";

        // S-record line: type, byte count, address, data, ones' complement checksum.
        private static string Record(string type, string address, string data)
        {
            // The count covers the address and data bytes plus one for the checksum; for the S8
            // record, six address digits give 3 + 1 = 04 and the body 04000000.
            string body = ((address.Length + data.Length) / 2 + 1).ToString("X2") + address + data;
            int sum = Enumerable.Range(0, body.Length / 2).Sum(i => Convert.ToInt32(body.Substring(i * 2, 2), 16));
            // The sum is complemented and then masked to one byte: sum 4 gives ~4 & 0xFF = 0xFB,
            // so the line is S804000000FB.
            return type + body + (~sum & 0xFF).ToString("X2");
        }

        private static string UpdateFile(string name)
        {
            // A new GUID-named folder per call keeps the files of separate tests and runs apart.
            string folder = Path.Combine(Path.GetTempPath(), "biosupdater-" + Guid.NewGuid());
            Directory.CreateDirectory(folder);
            string clear = Path.Combine(folder, name + ".shx");
            File.WriteAllLines(clear, new[] {
                Record("S0", "0000", "3132332E3435"),   // "123.45"
                Record("S2", "F80000", "01529110E9A61CC35789427C9336AFD3"),
                Record("S2", "FC0010", "1112131415161718"),
                Record("S8", "000000", "") });
            string crypted = Path.ChangeExtension(clear, ".ehx");
            Assert.True(CryptoHelper.EncryptFile(clear, crypted));
            return crypted;
        }

        private static void SetMicronetPort()
        {
            SerialCommunication.Timeout = 200;
            SerialCommunication.SetComPort(PORT, 9600, Parity.Odd, 8, StopBits.One);
        }

        [Fact]
        public void BrowsedUpdateFileGivesItsMaskVersion()
        {
            string file = UpdateFile("EWCM8400_MSK123.45");

            Assert.True(BiosFileHelper.CheckFilename(Path.GetFileNameWithoutExtension(file)));
            // The decrypted content is taken from CryptoHelper.ClearBiosData, not returned.
            Assert.True(CryptoHelper.DecryptFile(file));
            Assert.True(BiosFileHelper.CheckStructure(CryptoHelper.ClearBiosData));
            Assert.Equal("123.45", BiosFileHelper.GetVersion(CryptoHelper.ClearBiosData));
        }

        [Fact]
        public void FileNameOffThePatternIsRefused()
        {
            // Only the number differs from the accepted EWCM8400 and EWCM9100 names, so this
            // checks the pattern's device part.
            Assert.False(BiosFileHelper.CheckFilename("EWCM8500_MSK123.45"));
        }

        [Fact]
        public void ReadsTheDeviceMaskVersion()
        {
            SetMicronetPort();
            string version;
            Assert.True(Ewcm9000.MicronetGetDeviceVersion(0, 0, out version));
            Assert.Equal("2.10", version);
        }

        [Fact]
        public void UploadsTheFirmwareWithProgress()
        {
            Assert.True(CryptoHelper.DecryptFile(UpdateFile("EWCM9100_MSK001.02")));
            var steps = new List<ExecutionStepEventArgs>();
            ExecutionStepHandler handler = (o, e) => steps.Add(e);
            Ewcm9000.ExecutionStep += handler;
            try
            {
                SetMicronetPort();
                Assert.True(Ewcm9000.UploadFirmware(0, 0, CryptoHelper.ClearBiosData, false, false));
            }
            finally
            {
                // ExecutionStep is a static event, so the handler is removed even on failure;
                // otherwise it would keep collecting steps raised by other tests.
                Ewcm9000.ExecutionStep -= handler;
                // Reapplies the standard port settings after the upload, so later tests run with
                // the same port and time-out.
                SetMicronetPort();
            }
            Assert.Contains(steps, e => e.Activity == "Writing data block" && e.ProgressMax == 2);
            Assert.Contains(steps, e => e.Activity == "Blank check sector " && e.Detail == "7");
        }
    }
}
