/*
 * Lets an administrator pick users to add to a termbase and adds them there. It first collects the
 * names already on the termbase and every name known to user management, and shows both in a
 * selection dialog. Each chosen name is added on its own, so one failure does not stop the rest.
 * The users that were added are sorted, stored on the node as the changed list, then merged into
 * the node's full user list, which is sorted again.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using Garletor.Enterprise2.MultiTerm.Client;
using Garletor.MultiTerm.Studio.Administrator.Dialogs;
using Garletor.MultiTerm.Studio.Administrator.Nodes;

namespace Garletor.MultiTerm.Studio.Administrator.Jobs
{
    class AddUser
    {
        /// <summary>
        /// Returns true only when at least one user was added; a null node or data, a cancelled
        /// dialog, or every add failing all give false.
        /// </summary>
        public static bool Add(UserObjectsNode node)
        {
            if (null == node || null == node.Data)
                return false;

            bool changed = false;

            // Get a list of users already added to the termbase
            HashSet<string> tbUsers = GetTbUsers(node);

            // Get a list of all existing users
            List<string> allUsers = GetAllUsers(node.Data);

            // The dialog gets both lists; the set of current termbase names is what lets it tell
            // existing members from candidates.
            AddUsersDialog dlg = new AddUsersDialog(tbUsers, allUsers);

            if (DialogResult.OK == dlg.ShowDialog())
            {
                // Only names whose add succeeded come back as nodes, so the list can be shorter
                // than the selection.
                List<UserNode> addedUsers = TryAddUsers(dlg.GetSelectedUsers(), node.Data);
                if (addedUsers.Count > 0)
                {
                    // Sort the added users
                    addedUsers.Sort((UserNode first, UserNode second) =>
                    {
                        return first.Name.CompareTo(second.Name);
                    });

                    // ChangedUsersList holds just the newly added users, apart from the full Users
                    // list.
                    node.ChangedUsersList = addedUsers;

                    // Add the new users to the list of added users
                    node.Users.AddRange(addedUsers);

                    // Update the node UI
                    node.Users.Sort((UserNode first, UserNode second) =>
                    {
                        // This second sort is needed because AddRange appended the new users at
                        // the end; string.CompareTo orders by the current culture.
                        return first.Name.CompareTo(second.Name);
                    });

                    changed = true;
                }
            }

            return changed;
        }

        /// <summary>
        /// Returns a set of the node's user names, so repeated names collapse; an empty Users list
        /// gives an empty set.
        /// </summary>
        private static HashSet<string> GetTbUsers(UserObjectsNode node)
        {
            HashSet<string> tbUsers = new HashSet<string>();
            foreach (UserNode user in node.Users)
            {
                tbUsers.Add(user.Name);
            }

            return tbUsers;
        }

        /// <summary>
        /// Asks user management, through the termbase connector, for every user and keeps only the
        /// names, in the order returned.
        /// </summary>
        private static List<string> GetAllUsers(TermbaseData data)
        {
            List<string> allUsers = new List<string>();
            Garletor.Enterprise2.Platform.Contracts.IdentityModel.User[] users = data.Connector.UserManagement.GetAllUsers();
            foreach (Garletor.Enterprise2.Platform.Contracts.IdentityModel.User user in users)
            {
                allUsers.Add(user.Name);
            }

            return allUsers;
        }

        /// <summary>
        /// A null or empty list, or null data, returns an empty list without any server call.
        /// </summary>
        private static List<UserNode> TryAddUsers(List<string> users, TermbaseData data)
        {
            List<UserNode> addedUsers = new List<UserNode>();

            if (null == users || 0 == users.Count || null == data)
            {
                return addedUsers;
            }

            bool addingFailedReported = false;
            foreach (string userName in users)
            {
                // Example: three names where the second throws gives two nodes back and one error
                // message.
                try
                {
                    // The id returned by the server is stored with the name in the new UserNode.
                    long userId = data.Connector.Security.AddUser(data.PhysicalName, userName);
                    UserNode user = new UserNode(data, userName, userId);
                    addedUsers.Add(user);
                }
                catch (Exception saveException)
                {
                    // This error is reported for each added user, but only display it once
                    if (false == addingFailedReported)
                    {
                        Desktop.Platform.Services.GlobalServices.MessageService.ShowError(saveException);
                        addingFailedReported = true;
                    }
                }
            }

            return addedUsers;
        }
    }
}
