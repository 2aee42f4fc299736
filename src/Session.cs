/*
 * Serializable description of one remote desktop connection: server name, address, port,
 * credential choice and drive sharing options, keyed by a GUID. Only ServerName and Ip raise
 * PropertyChanged, so bound UI does not refresh when other properties change in code. ToString
 * gives the "name - ip" label.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using AxMSTSCLib;
using MSTSCLib;
using System.Xml.Serialization;

namespace YARDManager
{
    [Serializable]
    public class Session : INotifyPropertyChanged
    {
        private string serverName;
        public string ServerName
        {
            get { return serverName; }
            set
            {
                serverName = value;
                OnPropertyChanged("ServerName");
            }
        }
        private string ip;
        public string Ip
        {
            get { return ip; }
            set
            {
                ip = value;
                OnPropertyChanged("Ip");
            }
        }
        private int port;

        /// <summary>
        /// Defaults to 0 and raises no change notification.
        /// </summary>
        public int Port
        {
            get { return port; }
            set { port = value; }
        }
        /// <summary>
        /// Nullable flags keep an unset state that is separate from true and false.
        /// </summary>
        private bool? credSspEnabled;

        public bool? CredSspEnabled
        {
            get { return credSspEnabled; }
            set { credSspEnabled = value; }
        }

        private bool? driversshareEnabled;

        public bool? DriversshareEnabled
        {
            get { return driversshareEnabled; }
            set { driversshareEnabled = value; }
        }
        
        private string driversshare;

        public string Driversshare
        {
            get { return driversshare; }
            set { driversshare = value; }
        }
        
        private string credentials;

        /// <summary>
        /// Holds text, not a Credential object.
        /// </summary>
        public string Credentials
        {
            get { return credentials; }
            set { credentials = value; }
        }
        

        private Guid id;

        /// <summary>
        /// Written as an attribute of the session element rather than as a child element.
        /// </summary>
        [XmlAttribute]
        public Guid Id
        {
            get { return id; }
            set { id = value; }
        }

        public Session()
        {
            // Each new session gets a fresh GUID; loading from XML replaces it with the saved one.
            this.id = Guid.NewGuid();
        }

        /// <summary>
        /// string.Format prints null as empty, so a session with no server name shows as " - "
        /// followed by its address.
        /// </summary>
        public override string ToString() { return string.Format("{0} - {1}", ServerName, Ip); }

        #region INotifyPropertyChanged
        public event PropertyChangedEventHandler PropertyChanged;

        protected void OnPropertyChanged(String name)
        {
            PropertyChangedEventHandler handler = PropertyChanged;
            // Copying the delegate first lets a handler unsubscribe between the null check and the
            // call without causing an exception.
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(name));
            }
        }
        #endregion

    }
}
