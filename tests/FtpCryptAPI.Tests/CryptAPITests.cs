using FtpCryptAPI;
using Xunit;

namespace FtpCryptAPI.Tests
{
    public class CryptAPITests
    {
        // The site manager stores a password encrypted with the user id as pass phrase.
        [Fact]
        public void EncryptThenDecryptGivesThePlainText()
        {
            var api = new CryptAPI();
            string cipher = api.Encrypt("비밀 pass!", "ftpuser", 2, 256);
            Assert.NotEqual(CryptAPI.CRYPT_ERROR, cipher);
            Assert.NotEqual("비밀 pass!", cipher);
            Assert.Equal("비밀 pass!", api.Decrypt(cipher, "ftpuser", 2, 256));
        }

        [Fact]
        public void AWrongPassPhraseOrBrokenTextGivesTheErrorMark()
        {
            var api = new CryptAPI();
            string cipher = api.Encrypt("secret", "ftpuser", 2, 256);
            Assert.NotEqual("secret", api.Decrypt(cipher, "other", 2, 256));
            Assert.Equal(CryptAPI.CRYPT_ERROR, api.Decrypt("not base64!", "ftpuser", 2, 256));
            Assert.NotEqual("", api.ErrorMsg);
            // The salt is the first two characters of the pass phrase: a shorter one fails.
            Assert.Equal(CryptAPI.CRYPT_ERROR, api.Encrypt("secret", "a", 2, 256));
        }
    }
}
