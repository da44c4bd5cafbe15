/*
 * Loads server and project users for a selection view: FetchUsersFromServer fills both, then
 * GetUsersList returns either set as a BindingList, minus AddedServerUsers.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Garletor.ProjectApi;

namespace Garletor.TranslationStudio.ProjectServerPlugin.Controls
{
    internal class SelectedUsersViewModel
    {
        private readonly IProject _project;
        private IEnumerable<IUser> _projectUsers;

        internal IEnumerable<IUser> AllServerUsers { get; private set; }
        internal IEnumerable<IUser> AddedServerUsers { get; set; }

        public SelectedUsersViewModel(IProject project)
        {
            _project = project;
        }

        public BindingList<IUser> GetUsersList(bool allUsers)
        {
            var users = allUsers ? AllServerUsers : _projectUsers;

            // With no server users fetched, the result is empty even for project users.
            if (AllServerUsers != null)
            {
                var list = users.Where(user => AddedServerUsers == null || (AddedServerUsers != null && !AddedServerUsers.Contains(user)))
                    .ToList();
                return new BindingList<IUser>(list);
            }

            return new BindingList<IUser>();
        }

        /// <summary>
        /// Fetch users from the server
        /// </summary>
        public void FetchUsersFromServer()
        {
            // A result that is not a user sequence leaves AllServerUsers null.
            AllServerUsers = _project.ExecuteOperation("GetAllUsersOperation", null).Result is IEnumerable<IUser> temp ?
                temp.OrderBy(user => user.FullName) : null;

            // This query is deferred, so it runs on each enumeration and keeps only project users
            // equal to some server user.
            _projectUsers = _project.GetProjectUsers().Where(user => AllServerUsers.Any(u => user.Equals(u)));
        }
    }
}
