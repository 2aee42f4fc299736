using System.IO;
using System.Text;
using Xunit;

namespace YARDManager.Tests
{
    public class CredentialStoreTests
    {
        [Fact]
        public void SaveToFileDoesNotWriteThePasswordInClearText()
        {
            var store = new CredentialStoreManager { CredentialStore = new CredentialStore() };
            store.CredentialStore.Credentials.Add(new Credential { Name = "admin", Password = "VerySecretPassword" });
            string path = Path.GetTempFileName();
            try
            {
                store.SaveToFile(path);
                byte[] bytes = File.ReadAllBytes(path);
                Assert.NotEmpty(bytes);
                Assert.DoesNotContain("VerySecretPassword", Encoding.UTF8.GetString(bytes));
                Assert.DoesNotContain("VerySecretPassword", Encoding.Unicode.GetString(bytes));
            }
            finally
            {
                File.Delete(path);
            }
        }
    }
}
