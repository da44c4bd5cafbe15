/*
 * Always reports no recently assigned users, and AddUsers discards its input, so nothing is
 * stored.
 */
using System.Collections.Generic;
using System.Linq;

namespace Garletor.TranslationStudio.ProjectManagement.ProjectServerSettings.Facade.Nulls
{
    internal class NullRecentlyAssignedToUsersSettings : IRecentlyAssignedToUsersSettings
    {
        public IEnumerable<string> RecentlyAssignedToUsersNames
        {
            get { return Enumerable.Empty<string>(); }
        }

        public void AddUsers(IEnumerable<string> usersIds)
        {
        }
    }
}
