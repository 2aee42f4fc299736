/*
 * Serializable record of one stored login, holding domain, user name, password and a display name,
 * and identified by a GUID.
 */
using System;

namespace YARDManager
{
    [Serializable]
    public class Credential
    {
        public Credential()
        {
            // Each new credential gets a fresh id; when loaded from XML, the saved Id replaces it
            // through the public setter.
            id = Guid.NewGuid();
        }

        private string domain;

        public string Domain
        {
            get { return domain; }
            set { domain = value; }
        }
        private string username;
        public string Username
        {
            get { return username; }
            set { username = value; }
        }

        private string password;

        public string Password
        {
            get { return password; }
            set { password = value; }
        }

        private Guid id;

        public Guid Id
        {
            get { return id; }
            set { id = value; }
        }

        /// <summary>
        /// Name is a free label with no uniqueness check, so Id is what tells entries apart.
        /// </summary>
        private string name;

        public string Name
        {
            get { return name; }
            set { name = value; }
        }

    }
}
