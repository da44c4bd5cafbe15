/*
 * Deletes a role from a termbase after a yes/no confirmation. When called through
 * DeleteFromParent, it also removes the role node from its parent's Roles collection and records
 * it as the parent's ChangedRole.
 */
using System;
using Garletor.MultiTerm.Desktop.Platform.Services;
using Garletor.MultiTerm.Studio.Administrator.Nodes;

namespace Garletor.MultiTerm.Studio.Administrator.Jobs
{
	internal class DeleteRole
	{
		public static bool DeleteFromParent(RoleObjectsNode parentNode, RoleNode roleNode)
		{
			if (null == parentNode)
				return false;

			// The parent is updated only when Delete returns true, so a declined or failed
			// deletion leaves the tree unchanged.
			bool bRes = false;
			if (Delete(roleNode))
			{
				parentNode.ChangedRole = roleNode;
				parentNode.Roles.Remove(roleNode);
				bRes = true;
			}

			return bRes;
		}

		public static bool Delete(RoleNode node)
		{
			if ((null == node) || (null == node.Data))
				return false;

			bool bSuccess = false;
			if (System.Windows.Forms.DialogResult.Yes == GlobalServices.MessageService.AskYesNoQuestion(null, PluginResources.Administrator_Ask_Delete_Role))
			{
				try
				{
					node.Data.Connector.Security.DeleteRole(node.Data.PhysicalName, node.Name);
					bSuccess = true;
				}
				catch (Exception ex)
				{
					// Server failures are shown to the user and returned as false.
					GlobalServices.MessageService.ShowError(ex);
				}
			}
			return bSuccess;
		}
	}
}
