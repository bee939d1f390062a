/*
 * Calls GenerateFwxFile on HEX files written by HexFile and checks the result. One test reads the
 * package back with DeviceApplicationPackage. The other gives a file with a broken record checksum
 * and checks that no package file is created and an error code is set.
 */
using System.IO;
using System.Linq;
using Ixvoto.DeviceManager.Business;
using Ixvoto.DeviceManager.Persistence;
using SydaLin;
using Xunit;

namespace Ixvoto.Tests.DeviceManager
{
    public class FwxPackageTests
    {
        [Fact]
        public void GenerateFwxFile_PacksTheHexImage_AndTheFwxReaderGivesItBack()
        {
            // A 1000-byte image makes 62 full records and one 8-byte record.
            string hex = HexFile.Write(HexFile.Image(1000));
            string fwx = Path.GetTempFileName();
            DeviceManagerApiResponse response = new DeviceManagerApiResponse();

            new DeviceManagerApi().GenerateFwxFile(hex, fwx, false, 0, 20, 105, 3, 1, 0, "ATMEL", 0, 131072, response);

            // An empty response code means the call succeeded.
            Assert.Equal("", response.ResponseCode);
            DeviceApplicationPackage package = new DeviceApplicationPackage(fwx);
            // The payload must match what the HEX loader itself reads from the same file at the
            // same 131072 size.
            Assert.Equal(HEX.LoadApplication(hex, 131072), package.Payload);
            // Compared as object arrays, so the casts make the boxed types match the package's
            // field types; an int 20 would not equal a ushort 20.
            Assert.Equal(new object[] { (ushort)20, (byte)105, (ushort)3, (ushort)1, "ATMEL" },
                         new object[] { package.Family, package.Release, package.ICF, package.Driver, package.MicroProcessorType });
        }

        [Fact]
        public void GenerateFwxFile_RefusesAHexLineWithAWrongChecksum()
        {
            // The fourth data record gets a bad checksum.
            string hex = HexFile.Write(HexFile.Image(100), spoilChecksumOfLine3: true);
            string fwx = Path.Combine(Path.GetTempPath(), "refused.fwx");
            // Deleted first, so the existence check below shows this call did not write the file.
            File.Delete(fwx);
            DeviceManagerApiResponse response = new DeviceManagerApiResponse();

            new DeviceManagerApi().GenerateFwxFile(hex, fwx, false, 0, 20, 105, 3, 1, 0, "ATMEL", 0, 131072, response);

            // Confirms the HEX loader itself rejects the file, so the error code comes from the
            // bad checksum.
            Assert.Throws<HEX.InvalidHexChecksumException>(() => HEX.LoadApplication(hex, 131072));
            Assert.Equal("ERRGENFWX00001", response.ResponseCode);
            Assert.False(File.Exists(fwx));
        }
    }
}
