/*
 * Keeps a list of user names, newest last, in the 'RecentlyAssignedToUsers' user settings group,
 * capped at a configured maximum. AddUsers moves the given names to the end and trims the oldest
 * entries past the cap. It then writes the list through the private setter, which saves the
 * settings at once.
 */
using System.Collections.Generic;
using System.Linq;
using Garletor.Core.Settings;
using Garletor.Desktop.Platform.Services;

namespace Garletor.TranslationStudio.ProjectManagement.ProjectServerSettings.Facade
{
    public class RecentlyAssignedToUsersSettings : IRecentlyAssignedToUsersSettings
    {
        private const string SettingsGroupId = "RecentlyAssignedToUsers";
        private const string UserNamesId = "UserNames";

        private readonly ISettingsGroup _settings;
        private readonly int _maxNumberOfRecentUsers;

        public RecentlyAssignedToUsersSettings()
            : this(Properties.Settings.Default.MaxNumberOfRecentUsers,
                GlobalServices.UserSettingsService.UserSettings.GetSettingsGroup(SettingsGroupId))
        {
        }

        public RecentlyAssignedToUsersSettings(int maxRecentUsers, ISettingsGroup userSettingsGroup)
        {
            _settings = userSettingsGroup;
            _maxNumberOfRecentUsers = maxRecentUsers;
        }

        public IEnumerable<string> RecentlyAssignedToUsersNames
        {
            // A missing or null stored list reads as empty.
            get { return _settings.GetSetting<List<string>>(UserNamesId).Value ?? new List<string>(); }
            private set
            {
                var setting = _settings.GetSetting<List<string>>(UserNamesId);
                // ToList stores a materialized list, not a deferred query.
                setting.Value = value.ToList();
                Save();
            }
        }

        public void AddUsers(IEnumerable<string> usersIds)
        {
            var reorderedUserIds = AddUsersAndReorder(usersIds);

            var previouslyAssignedToUsersCount = reorderedUserIds.Count();
            // Keeps the newest entries. With a maximum of 3, stored [a, b, c] and usersIds [b, d],
            // the reordered list is [a, c, b, d] with a count of 4, so Skip(4 - 3) saves [c, b,
            // d]. A maximum of 0 saves an empty list.
            RecentlyAssignedToUsersNames = reorderedUserIds.Skip(previouslyAssignedToUsersCount - System.Math.Min(_maxNumberOfRecentUsers, previouslyAssignedToUsersCount)).ToList();
        }

        private IEnumerable<string> AddUsersAndReorder(IEnumerable<string> usersIds)
        {
            // Drops stored names that appear in usersIds, then Union appends usersIds in the given
            // order without duplicates; usersIds is enumerated more than once.
            return RecentlyAssignedToUsersNames.Where(u => !usersIds.Any(id => u == id)).Union(usersIds);
        }

        protected virtual void Save()
        {
            GlobalServices.UserSettingsService.SaveBaseAndUserSettings();
        }
    }
}
