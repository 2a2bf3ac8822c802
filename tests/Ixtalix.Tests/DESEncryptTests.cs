using Ixtalix.DBUtility;
using Xunit;

namespace Ixtalix.Tests {
    public class DESEncryptTests {
        [Fact]
        public void MailPasswordIsStoredHiddenAndReadBack() {
            string stored = DESEncrypt.Encrypt("邮箱密码pw1");
            // The plain text must not show in the stored form, and decrypting must restore it
            // exactly.
            Assert.DoesNotContain("pw1", stored);
            Assert.Equal("邮箱密码pw1", DESEncrypt.Decrypt(stored));
            Assert.Equal("", DESEncrypt.Decrypt(DESEncrypt.Encrypt("")));
        }
    }
}
