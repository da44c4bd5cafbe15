using System;
using System.Collections;
using System.Collections.Generic;
using Garletor.MultiTerm.Studio.Administrator.Nodes;
using Garletor.MultiTerm.Studio.Administrator.Dialogs;

namespace Garletor.MultiTerm.Studio.Administrator.Jobs
{
	/// <summary>
	/// Handles editing users.
	/// </summary>
	internal class EditUser
	{
		/// <summary>
		/// Starts editing a user.
		/// </summary>
		/// <param name="node">The node that contains the user.</param>
		/// <returns>True if the node has changed, otherwise false.</returns>
		public static bool Edit(UserNode node)
		{
			if ((null == node) || (null == node.Data))
				return false;

			bool changed = false;
			IEnumerable<TermbaseData.RoleData> allRoles = node.Data.GetRoleList();
			IEnumerable<TermbaseData.RoleData> ownedRoles = node.Data.GetRoleListForUser(node.Name);

			EditUserDialog dialog = new EditUserDialog(node.DisplayName, allRoles, ownedRoles);

			if (System.Windows.Forms.DialogResult.OK == dialog.ShowDialog())
			{
				// Roles are added first and then removed. The result is true if either step
				// changed at least one role.
				bool roleAdded = AddUserToRoles(node.Data, node.Name, dialog.AddedRoles);
				bool roleRemoved = RemoveUserFromRoles(node.Data, node.Name, dialog.RemovedRoles);
				changed = (roleAdded || roleRemoved);
			}
			return changed;
		}

		/// <summary>
		/// Adds the user to roles.
		/// </summary>
		/// <param name="data">Termbase data.</param>
		/// <param name="userName">User name.</param>
		/// <param name="roles">IDs of roles that should be added to the user.</param>
		/// <returns>True on success, otherwise false.</returns>
		private static bool AddUserToRoles(TermbaseData data, string userName, HashSet<string> roles)
		{
			bool ret = false;
			try
			{
				// The flag is set after the first role that succeeds. An exception stops the loop,
				// so later roles are skipped and the failure is not reported.
				foreach (string roleId in roles)
				{
					data.Connector.Security.AddRoleToUser(data.PhysicalName, userName, roleId);
					ret = true;
				}
			}
			catch (Exception)
			{
				// Most likely the user is not here anymore.
			}
			return ret;
		}

		/// <summary>
		/// Removes the user from roles.
		/// </summary>
		/// <param name="data">Termbase data.</param>
		/// <param name="userName">User name.</param>
		/// <param name="roles">IDs of roles that should be removed from the user.</param>
		/// <returns>True on success, otherwise false.</returns>
		private static bool RemoveUserFromRoles(TermbaseData data, string userName, HashSet<string> roles)
		{
			bool ret = false;
			try
			{
				// As with adding, the first exception silently ends the loop and leaves the
				// remaining roles unchanged.
				foreach (string roleId in roles)
				{
					data.Connector.Security.DeleteRoleFromUser(data.PhysicalName, userName, roleId);
					ret = true;
				}
			}
			catch (Exception)
			{
				// Most likely the user is not here anymore.
			}
			return ret;
		}
	}
}
