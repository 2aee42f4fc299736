/*
 * Holds the session list and the credential store manager, and applies model changes routed from
 * the controller. Both are read from fixed file names relative to the current working directory. A
 * new, empty object takes the place of any file that is absent.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;

namespace YARDManager.Model
{
    class EventRouteModel
    {
        /// <summary>
        /// Stays null until Init_Sessions runs, so RouteEvent must not be called before it.
        /// </summary>
        public SessionList m_Sessions;

        public CredentialStoreManager m_CredentialStore;

        public EventRouteModel()
        {
            
            
        }

        public void Init_Sessions()
        {
            if (System.IO.File.Exists("Data_2.rdm"))
            {
                m_Sessions = SessionList.LoadSettings("Data_2.rdm");
            }
            else {
                m_Sessions = new SessionList(); 
            }
        
        }

        public void Init_CredentialStore()
        {
            m_CredentialStore = new CredentialStoreManager();

            // A file that exists but cannot be read or decrypted makes LoadFromFile throw, leaving
            // the manager without a store.
            if(System.IO.File.Exists("credentials.db")) {
                m_CredentialStore.LoadFromFile("credentials.db");
            }
            else { m_CredentialStore.CredentialStore = new CredentialStore(); }
        }

        public void RouteEvent(Object target, ExecutedRoutedEventArgs e)
        {
            
            if (e.Command.Equals(SessionCommands.RemoveSession))
            {
                if (target is Session)
                {
                    // Contains uses Equals, which Session does not override, so the session is
                    // matched by reference; First throws InvalidOperationException if no group
                    // holds it.
                    SessionGroup parent = m_Sessions.GroupsCollection.First(g => g.Sessions.Contains<Object>(target));
                    
                    parent.Sessions.Remove(target as Session);
                    
                }
            }

        }



        
    }
}
