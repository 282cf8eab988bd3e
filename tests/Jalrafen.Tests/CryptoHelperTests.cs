/*
 * Checks the server's CryptoHelper against itself and against the client's SecurityHelper, in the
 * test process, and fixes exactly what ConvertSQL removes from input.
 */
using Silverlight.Web;
using Xunit;

namespace Jalrafen.Tests
{
    /// <summary>The server's CryptoHelper and the client's SecurityHelper, in process.</summary>
    public class CryptoHelperTests
    {
        [Fact]
        public void EncryptThenDecrypt_SameSaltAndPassword_GivesTheInputBack()
        {
            string cipher = CryptoHelper.Encrypt("公告 password 1", CryptoHelper.salt, CryptoHelper.Password);
            Assert.NotEqual("公告 password 1", cipher);
            Assert.Equal("公告 password 1", new CryptoHelper().Decrypt(cipher, CryptoHelper.salt, CryptoHelper.Password));
        }

        [Fact]
        public void PasswordStoredByTheClient_IsTheOneTheServerLoginComputes()
        {
            // Equal ciphertexts for the same salt and password are what let a password encrypted
            // on the client match the one the server computes at login.
            Assert.Equal(CryptoHelper.Encrypt("abc123", CryptoHelper.salt, CryptoHelper.Password),
                Jalrafen.SecurityHelper.Encrypt("abc123", CryptoHelper.salt, CryptoHelper.Password));
        }

        [Fact]
        public void ConvertSQL_TrimsAndStripsQuotesStarsEqualsCommentsAndAnd()
        {
            // Traced: the input is trimmed, the quote is doubled, the star goes, the word and
            // goes, leaving both spaces around it, 1=1 loses its equals sign, and -- is dropped.
            // The next case shows AND goes in upper case too, while the and inside Grand stays.
            Assert.Equal("O''Brien x  11 x", new CryptoHelper().ConvertSQL("  O'Brien* x and 1=1 --x "));
            Assert.Equal("Grand  x", new CryptoHelper().ConvertSQL("Grand AND x"));
        }
    }
}
