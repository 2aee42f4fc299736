/*
 * A named group of sessions that XmlSerializer can write through its public properties; the
 * constructor makes an empty Sessions collection, and ToString gives Name for display.
 */
using System;
using System.Collections.ObjectModel;

namespace YARDManager
{
    [Serializable]
    public class SessionGroup
    {
        private string name;

        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        private ObservableCollection<Session> sessions;

        public ObservableCollection<Session> Sessions
        {
            get { return sessions; }
            set { sessions = value; }
        }

        public SessionGroup()
        {
            sessions = new ObservableCollection<Session>();
        }

        public override string ToString() { return Name; }
    }
}
