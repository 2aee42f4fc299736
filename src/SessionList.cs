/*
 * Holds session groups in an observable collection, finds or creates a group by name, and reads or
 * writes the whole list as XML.
 */
using System;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Xml.Serialization;

namespace YARDManager
{
    [Serializable]
    public class SessionList
    {
        private ObservableCollection<SessionGroup> groupsCollection;

        public ObservableCollection<SessionGroup> GroupsCollection
        {
            get { return groupsCollection; }
            set { groupsCollection = value; }
        }

        public SessionList()
        {
            groupsCollection = new ObservableCollection<SessionGroup>();
        }

        /// <summary>
        /// The group of that name, created when missing.
        /// </summary>
        public SessionGroup GetOrAddGroup(string name)
        {
            // The match is exact and case-sensitive; a new name appends a group at the end, so
            // groups keep the order of first use.
            SessionGroup group = groupsCollection.FirstOrDefault(g => g.Name == name);
            if (group == null)
            {
                group = new SessionGroup();
                group.Name = name;
                groupsCollection.Add(group);
            }
            return group;
        }

        #region Persistence

        public static SessionList LoadSettings(string path)
        {
            XmlSerializer serializer = new XmlSerializer(typeof(SessionList));
            // A missing file makes File.OpenRead throw; no empty list is returned.
            using (Stream stream = File.OpenRead(path))
            {
                return (SessionList)serializer.Deserialize(stream);
            }
        }

        public void SaveSettings(string path)
        {
            XmlSerializer serializer = new XmlSerializer(typeof(SessionList));
            // File.Create truncates any existing file, so each save replaces the previous one
            // whole.
            using (Stream stream = File.Create(path))
            {
                serializer.Serialize(stream, this);
            }
        }

        #endregion
    }
}
