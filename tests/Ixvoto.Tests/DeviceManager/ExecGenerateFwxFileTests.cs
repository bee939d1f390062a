/*
 * Runs the ExecGenerateFwxFile program in-process and checks the exit code its Main returns, for a
 * good argument list and for three bad ones.
 */
using System.IO;
using System.Reflection;
using Xunit;

namespace Ixvoto.Tests.DeviceManager
{
    /// <summary>
    /// ExecGenerateFwxFile.exe started with a user's arguments; its exit code is Main's result.
    /// </summary>
    public class ExecGenerateFwxFileTests
    {
        private static int Run(params string[] args)
        {
            // Loads the executable as an assembly and invokes its entry point with the whole
            // argument array as the single parameter. The boxed int returned by Main is the exit
            // code.
            return (int)Assembly.Load("ExecGenerateFwxFile").EntryPoint.Invoke(null, new object[] { args });
        }

        [Fact]
        public void WritesTheFwxFileAndExitsWith200()
        {
            // A 256-byte image makes sixteen full 16-byte records.
            string hex = HexFile.Write(HexFile.Image(256));
            string fwx = Path.GetTempFileName();

            // Twelve arguments in the order the API method takes them. Exit code 200 is the
            // success code.
            Assert.Equal(200, Run(hex, fwx, "false", "0", "20", "105", "3", "1", "0", "ATMEL", "0", "131072"));
            Assert.True(new FileInfo(fwx).Length > 0);
        }

        [Theory]
        [InlineData(100, new[] { "a.hex", "b.fwx" })]
        [InlineData(102, new[] { "a.hex", "b.fwx", "True", "0", "20", "105", "3", "1", "0", "ATMEL", "0", "131072" })]
        [InlineData(111, new[] { "a.hex", "b.fwx", "false", "0", "20", "105", "3", "1", "0", "ATMEL", "0", "" })]
        public void RefusesBadArguments(int exitCode, string[] args)
        {
            Assert.Equal(exitCode, Run(args));
        }
    }
}
