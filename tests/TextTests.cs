/*
 * Checks two text helpers: Base64 coding with the default or a chosen encoding, with fallback for
 * non-Base64 input, and the round trip between a twelve-character serial number and three integer
 * parts.
 */
using System.Text;
using CalmeDor;
using Xunit;

namespace CalmeDor.Tests
{
    public class TextTests
    {
        [Fact]
        public void Base64RoundTripsAndFallsBackToTheInput()
        {
            string coded = Encryption.EncodeBase64("张三 O'Neil");
            Assert.Equal("5byg5LiJIE8nTmVpbA==", coded);
            Assert.Equal("张三 O'Neil", Encryption.DecodeBase64(coded));
            // Big-endian UTF-16 gives each character two bytes, high byte first, so "ab" becomes
            // four bytes before coding.
            Assert.Equal("AGEAYg==", Encryption.EncodeBase64(Encoding.BigEndianUnicode, "ab"));
            Assert.Equal("ab", Encryption.DecodeBase64(Encoding.BigEndianUnicode, "AGEAYg=="));
            // Text that is not Base64 comes back as it was.
            Assert.Equal("not base64!", Encryption.DecodeBase64("not base64!"));
        }

        [Fact]
        public void SerialNumbersSplitIntoThreeFourDigitParts()
        {
            int a = 0, b = 0, c = 0;
            Assert.True(DataForm.Str2SeriNum("070312345678", ref a, ref b, ref c));
            // The leading zero is lost in the int, since "0703" parses to 703, so SeriNum2Str must
            // pad each part back to four digits.
            Assert.Equal(new[] { 703, 1234, 5678 }, new[] { a, b, c });
            string str = null;
            Assert.True(DataForm.SeriNum2Str(ref str, a, b, c));
            Assert.Equal("070312345678", str);
            // Shorter than twelve characters: refused, the parts stay as they were.
            Assert.False(DataForm.Str2SeriNum("0703123", ref a, ref b, ref c));
            Assert.Equal(703, a);
        }
    }
}
