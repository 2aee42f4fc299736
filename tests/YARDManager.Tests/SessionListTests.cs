/*
 * Checks that GetOrAddGroup reuses a group by name and appends new ones in order.
 */
using System.Linq;
using Xunit;

namespace YARDManager.Tests
{
    public class SessionListTests
    {
        [Fact]
        public void AddingASessionPutsItInTheGroupOfThatNameOrInANewOne()
        {
            var list = new SessionList();
            var dc1 = new Session { ServerName = "dc1" };
            var dc2 = new Session { ServerName = "dc2" };
            var lab1 = new Session { ServerName = "lab1" };

            list.GetOrAddGroup("Office").Sessions.Add(dc1);
            // The same name returns the existing Office group, so there are two groups, and dc1
            // and dc2 stay in the order added.
            list.GetOrAddGroup("Office").Sessions.Add(dc2);
            list.GetOrAddGroup("Lab").Sessions.Add(lab1);

            Assert.Equal(new[] { "Office", "Lab" }, list.GroupsCollection.Select(g => g.Name));
            Assert.Equal(new[] { dc1, dc2 }, list.GroupsCollection[0].Sessions);
            Assert.Equal(new[] { lab1 }, list.GroupsCollection[1].Sessions);
        }
    }
}
