using Silverlight.Web;
using Xunit;

namespace Jalrafen.Tests
{
    /// <summary>The server's CryptoHelper, in process.</summary>
    public class CryptoHelperTests
    {
        [Fact]
        public void EncryptThenDecrypt_SameSaltAndPassword_GivesTheInputBack()
        {
            string cipher = CryptoHelper.Encrypt("公告 password 1", "saltsalt", "key113222");
            Assert.NotEqual("公告 password 1", cipher);
            Assert.Equal("公告 password 1", new CryptoHelper().Decrypt(cipher, "saltsalt", "key113222"));
        }

        [Fact]
        public void ConvertSQL_TrimsAndStripsQuotesStarsEqualsCommentsAndAnd()
        {
            Assert.Equal("O''Brien x  11 x", new CryptoHelper().ConvertSQL("  O'Brien* x and 1=1 --x "));
        }
    }
}
