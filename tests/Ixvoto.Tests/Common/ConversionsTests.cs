/*
 * Checks the shared conversion helpers: Base64 encoding and decoding, number parsing from several
 * notations, and MAC address printing and comparison.
 */
using System.Text;
using Ixvoto.Common;
using Xunit;

namespace Ixvoto.Tests.Common
{
    public class ConversionsTests
    {
        [Fact]
        public void Base64RoundTripsAndPadsLikeTheStandard()
        {
            byte[] data = Encoding.ASCII.GetBytes("plant1");
            // Six input bytes fill two 3-byte groups exactly, so the 8 output characters need no
            // padding.
            Assert.Equal("cGxhbnQx", Encoding.ASCII.GetString(Base64Codec.ToBase64(data)));
            // Four bytes leave one byte over after a full group, so the last group ends with two
            // '=' characters, as the standard requires.
            Assert.Equal("cGxhbg==", Encoding.ASCII.GetString(Base64Codec.ToBase64(Encoding.ASCII.GetBytes("plan"))));
            Assert.Equal(data, Base64Codec.FromBase64("cGxhbnQx"));
            Assert.Equal(Encoding.ASCII.GetBytes("plan"), Base64Codec.FromBase64("cGxhbg=="));
        }

        [Fact]
        public void Base64RefusesBadInput()
        {
            // Three characters are not a whole 4-character group. In the second string, '*' is not
            // in the Base64 alphabet.
            Assert.Throws<System.FormatException>(() => Base64Codec.FromBase64("cGx"));
            Assert.Throws<System.FormatException>(() => Base64Codec.FromBase64("cG*h"));
        }
    
        [Fact]
        public void StringConversionsReadEachNotationAndRefuseOthers()
        {
            // A "0x" prefix reads hex, "B" reads binary (101 gives 5), and a bare number reads
            // decimal.
            Assert.Equal(255u, StringConversions.ToUInt32("0xFF"));
            Assert.Equal(5u, StringConversions.ToUInt32("B101"));
            Assert.Equal(101u, StringConversions.ToUInt32("101"));
            // Unreadable text gives null rather than an exception.
            Assert.Null(StringConversions.ToUInt32("12a"));
            Assert.Equal(-42, StringConversions.ToInt32("-42"));
            // A minus sign is accepted only in front, so "4-2" gives null.
            Assert.Null(StringConversions.ToInt32("4-2"));
        }

        [Fact]
        public void MACAddressPrintsHexAndComparesByBytes()
        {
            // The constructor takes the bytes and how many of them count.
            MACAddress mac = new MACAddress(new byte[] { 0x0A, 0xF6, 0xA0, 0xCD, 0x3E, 0x98 }, 6);
            Assert.Equal("0A:F6:A0:CD:3E:98", mac.ToString());
            // Only the first six bytes count, so the extra trailing zero in the 7-byte array does
            // not affect equality.
            Assert.True(mac.Equals(new MACAddress(new byte[] { 0x0A, 0xF6, 0xA0, 0xCD, 0x3E, 0x98, 0x00 }, 6)));
            // A five-byte address differs from the six-byte one even though it shares the same
            // leading bytes.
            Assert.False(mac.Equals(new MACAddress(new byte[] { 0x0A, 0xF6, 0xA0, 0xCD, 0x3E }, 5)));
            Assert.Equal("NOT INITIALIZED", new MACAddress(null, 0).ToString());
        }
}
}
