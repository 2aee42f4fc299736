/*
 * Serializable container for the credentials, kept in an observable collection so that bound lists
 * update when entries are added or removed.
 */
using System;
using System.Collections.ObjectModel;

namespace YARDManager
{
    [Serializable]
    public class CredentialStore
    {
        private ObservableCollection<Credential> _credentials;

        public ObservableCollection<Credential> Credentials
        {
            get { return _credentials; }
            set { _credentials = value; }
        }

        public CredentialStore()
        {
            // A new store starts with an empty collection rather than null.
            _credentials = new ObservableCollection<Credential>();
        }

        
    }
}
