/*
 * Removes a user from the security store after a confirmation whose wording depends on whether the
 * user is the current one, and can also drop that user from a parent node's list.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Garletor.MultiTerm.Desktop.Platform.Services;
using Garletor.MultiTerm.Studio.Administrator.Nodes;

namespace Garletor.MultiTerm.Studio.Administrator.Jobs
{
	internal class RemoveUser
	{
		public static bool RemoveFromParent(UserObjectsNode parentNode, UserNode userNode)
		{
			if (parentNode == null) return false;

			bool removed = false;

			// Remove asks for confirmation and deletes the user; a null userNode makes it return
			// false, so the parent list is left unchanged.
			if (Remove(userNode))
			{
				List<UserNode> users = new List<UserNode>();
				users.Add(userNode);

				// The parent is handed a one-element list naming the removed user before that user
				// is taken out of its Users.
				parentNode.ChangedUsersList = users;
				parentNode.Users.Remove(userNode);

				removed = true;
			}

			return removed;
		}

		public static bool Remove(UserNode node)
		{
			if (node == null || node.Data == null) return false;

			bool removed = false;

			if (ConfirmRemoval(node.IsMyself))
			{
				try
				{
					node.Data.Connector.Security.DeleteUser(node.Data.PhysicalName, node.Name);

					node.IsRemoved = true;

					removed = true;
				}
				catch (Exception e)
				{
					GlobalServices.MessageService.ShowWarning(null, e.Message);
				}
			}

			return removed;
		}

		private static bool ConfirmRemoval(bool isMyself)
		{
			bool confirmed = false;

			if (isMyself)
			{
				if (DialogResult.Yes ==
					GlobalServices.MessageService.ShowYesNoWarning(null, PluginResources.Administrator_Warn_Lose_Access))
				{
					confirmed = true;
				}
			}
			else
			{
				if (DialogResult.Yes ==
					GlobalServices.MessageService.AskYesNoQuestion(null, PluginResources.Administrator_Ask_Remove_User))
				{
					confirmed = true;
				}
			}

			return confirmed;
		}
	}
}
