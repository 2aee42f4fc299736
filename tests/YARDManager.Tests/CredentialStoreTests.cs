/*
 * Tests CredentialStoreManager files: a saved password must not appear as readable text, and a
 * file saved while YARDMANAGER_CREDENTIAL_PASSPHRASE is set must load back while it stays set and
 * fail once it is cleared.
 */
using System;
using System.IO;
using System.Text;
using Xunit;

namespace YARDManager.Tests
{
    /// <summary>
    /// Shares a collection with StartTests, so xUnit never runs them in parallel; both touch
    /// process-wide state.
    /// </summary>
    [Collection("credentials.db")]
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
                // Encoding.Unicode is UTF-16, so a password written in either encoding shows up in
                // one of the two decodes.
                Assert.DoesNotContain("VerySecretPassword", Encoding.Unicode.GetString(bytes));
            }
            finally
            {
                File.Delete(path);
            }
        }

        [Fact]
        public void ThePassphraseSetForTheStoreIsTheOnlyOneThatReadsIt()
        {
            string path = Path.GetTempFileName();
            Environment.SetEnvironmentVariable("YARDMANAGER_CREDENTIAL_PASSPHRASE", "a passphrase of this user");
            try
            {
                var store = new CredentialStoreManager { CredentialStore = new CredentialStore() };
                store.CredentialStore.Credentials.Add(new Credential { Name = "admin", Password = "s3cret" });
                store.SaveToFile(path);
                var loaded = new CredentialStoreManager();
                loaded.LoadFromFile(path);
                Assert.Equal("s3cret", Assert.Single(loaded.CredentialStore.Credentials).Password);
                Environment.SetEnvironmentVariable("YARDMANAGER_CREDENTIAL_PASSPHRASE", null);
                // With the variable cleared, the same file must not load; any exception type
                // passes.
                Assert.ThrowsAny<Exception>(() => new CredentialStoreManager().LoadFromFile(path));
            }
            finally
            {
                // Cleared again so a failed assertion does not leave the variable set for other
                // tests in the process.
                Environment.SetEnvironmentVariable("YARDMANAGER_CREDENTIAL_PASSPHRASE", null);
                File.Delete(path);
            }
        }
    }
}
