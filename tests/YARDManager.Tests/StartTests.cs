/*
 * Checks that Init_Model reads the working directory: in an empty temporary directory it gives no
 * groups and no credentials. After a session list and credential store are saved as Data_2.rdm and
 * credentials.db, a new controller reads back every field.
 */
using System;
using System.IO;
using Xunit;

namespace YARDManager.Tests
{
    /// <summary>
    /// Same collection as CredentialStoreTests, since the current directory is process-wide and no
    /// other test may run while it is changed.
    /// </summary>
    [Collection("credentials.db")]
    public class StartTests
    {
        [Fact]
        public void InitModelLoadsWhatWasSavedInTheWorkingDirectory()
        {
            string previous = Directory.GetCurrentDirectory();
            string dir = Directory.CreateTempSubdirectory().FullName;
            // Init_Model and the saves use relative names, so a fresh directory keeps the test
            // apart from any real files.
            Directory.SetCurrentDirectory(dir);
            try
            {
                var empty = new EventRouteController();
                empty.Init_Model();
                Assert.Empty(empty.registeredModel.m_Sessions.GroupsCollection);
                Assert.Empty(empty.registeredModel.m_CredentialStore.CredentialStore.Credentials);

                var office = new SessionGroup { Name = "Office" };
                // Every field is set, so any one lost between save and load fails the tuple
                // comparison below.
                office.Sessions.Add(new Session
                {
                    ServerName = "dc1", Ip = "10.0.0.5", Port = 3390,
                    CredSspEnabled = true, Driversshare = @"C:\D:\", Credentials = "admin"
                });
                var sessions = new SessionList();
                sessions.GroupsCollection.Add(office);
                sessions.SaveSettings("Data_2.rdm");
                var store = new CredentialStoreManager { CredentialStore = new CredentialStore() };
                store.CredentialStore.Credentials.Add(new Credential
                {
                    Name = "admin", Domain = "CORP", Username = "root", Password = "s3cret"
                });
                store.SaveToFile("credentials.db");

                var loaded = new EventRouteController();
                loaded.Init_Model();
                SessionGroup group = Assert.Single(loaded.registeredModel.m_Sessions.GroupsCollection);
                Assert.Equal("Office", group.Name);
                Session session = Assert.Single(group.Sessions);
                Assert.Equal(("dc1", "10.0.0.5", 3390, (bool?)true, @"C:\D:\", "admin"),
                    (session.ServerName, session.Ip, session.Port, session.CredSspEnabled, session.Driversshare, session.Credentials));
                Credential credential = Assert.Single(loaded.registeredModel.m_CredentialStore.CredentialStore.Credentials);
                Assert.Equal(("admin", "CORP", "root", "s3cret"),
                    (credential.Name, credential.Domain, credential.Username, credential.Password));
            }
            finally
            {
                // Restored first so the directory is no longer current when it is deleted.
                Directory.SetCurrentDirectory(previous);
                Directory.Delete(dir, true);
            }
        }
    }
}
