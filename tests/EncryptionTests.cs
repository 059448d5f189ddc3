/*
 * Tests Encryptioner on a round trip of text with non-ASCII characters and on keys longer than
 * eight characters, which are cut to eight. It also checks that a short key or IV is rejected and
 * that Decode returns null for input that is not Base64.
 */
using System;
using Xunit;
using VeldaTec.Framework.Encryption;

namespace VeldaTec.Framework.Tests
{
    public class EncryptionTests
    {
        [Fact]
        public void EncodeAndDecodeRoundTrip()
        {
            IEncryptioner encryptioner = new Encryptioner("proofs12", "vector78");
            string code = encryptioner.Encode("Server=.;Password=证明");

            Assert.NotEqual("Server=.;Password=证明", code);
            Assert.Equal("Server=.;Password=证明", encryptioner.Decode(code));
        }

        [Fact]
        public void LongKeyIsCutToEight()
        {
            IEncryptioner encryptioner = new Encryptioner("proofs12-and-more", "vector78");

            Assert.Equal("proofs12", encryptioner.Key);
            // Text encoded with the cut key decodes with the plain eight-character key, so only
            // the first eight characters take part.
            Assert.Equal("data", new Encryptioner("proofs12", "vector78").Decode(encryptioner.Encode("data")));
        }

        [Fact]
        public void ShortKeyOrIVThrows()
        {
            // The constructor throws a plain Exception whose message names the faulty argument,
            // Key or IV.
            Assert.Contains("Key", Assert.Throws<Exception>(() => new Encryptioner("short", "vector78")).Message);
            Assert.Contains("IV", Assert.Throws<Exception>(() => new Encryptioner("proofs12", "short")).Message);
        }

        [Fact]
        public void DecodeOfTextThatIsNotBase64IsNull()
        {
            Assert.Null(new Encryptioner("proofs12", "vector78").Decode("not base64!"));
        }
    }
}
