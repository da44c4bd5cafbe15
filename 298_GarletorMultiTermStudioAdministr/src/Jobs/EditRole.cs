/*
 * Edits an existing role. A RoleModel built from the termbase is shown in EditRoleDialog, and on
 * OK its XML is sent to the server. On success, the node's name and description are refreshed and
 * the user and GroupShare role assignments are applied from the model's change lists. A
 * duplicate-name error opens a RenameDialog and retries. This repeats until the update succeeds,
 * another error occurs, or the user cancels the rename.
 */
using System;
using Garletor.MultiTerm.Desktop.Platform.Services;
using Garletor.MultiTerm.Studio.Administrator.Nodes;
using Garletor.MultiTerm.Studio.Administrator.Dialogs;

namespace Garletor.MultiTerm.Studio.Administrator.Jobs
{
	/// <summary>
	/// Handles editing a role.
	/// </summary>
	internal class EditRole
	{
		/// <summary>
		/// Starts editing a role.
		/// </summary>
		/// <param name="node">The node that contains the role.</param>
		/// <returns>True if the role has changed, otherwise false.</returns>
		public static bool Edit(RoleNode node)
		{
			if ((null == node) || (null == node.Data))
				return false;

			TermbaseData data = node.Data;

			// The model is just a copy of the node data.
			RoleModel model = RoleFactory.CreateFromExistingRole(data, node.Name);
			bool bRes = false;
			EditRoleDialog dialog = new EditRoleDialog(model, data);

			if (System.Windows.Forms.DialogResult.OK == dialog.ShowDialog())
			{
				bool tryAgain = false;
				RenameDialog renameDialog = null;
				model = dialog.Role;
				do
				{
					bool duplicateName = false;

					string xml = RoleXmlParser.RoleToXml(dialog.Role);
					// tryAgain is reset on each pass, so the loop ends unless a rename is
					// confirmed.
					tryAgain = false;
					bRes = TryUpdateRole(data, xml, out duplicateName);
					if (bRes)
					{
						node.Name = model.Name;
						node.Description = model.Description;

						// These assignment calls run only after UpdateRole succeeded and use
						// model.Id. Their exceptions are not caught in this method.
						foreach (string user in model.RemovedUsers)
							data.Connector.Security.DeleteRoleFromUser(data.PhysicalName, user, model.Id);

						foreach (string user in model.AddedUsers)
							data.Connector.Security.AddRoleToUser(data.PhysicalName, user, model.Id);

						foreach (var role in model.RemovedGroupShareRoles)
							data.Connector.Security.RemoveGroupShareRole(data.PhysicalName, model.Id, role.Id);

						foreach (var role in model.AddedGroupShareRoles)
							data.Connector.Security.AddGroupShareRole(data.PhysicalName, model.Id, role.Id);
					}
					else if (duplicateName)
					{
						if (null == renameDialog)
						{
							// Create it first time on demand.
							renameDialog = new RenameDialog();
						}
						// The rename dialog is reused across attempts and prefilled with the name
						// that was just rejected.
						renameDialog.ObjectName = model.Name;
						if (System.Windows.Forms.DialogResult.OK == renameDialog.ShowDialog())
						{
							model.Name = renameDialog.ObjectName;
							tryAgain = true;
						}
					}
				}
				while (tryAgain);
			}
			return bRes;
		}

		private static bool TryUpdateRole(TermbaseData data, string roleXml, out bool duplicateName)
		{
			duplicateName = false;
			if ((null == data) || (null == roleXml))
				return false;

			try
			{
				data.Connector.Security.UpdateRole(data.PhysicalName, roleXml);
				return true;
			}
			catch (Exception ex)
			{
				// This HResult marks a duplicate role name. It is shown as information and
				// reported through duplicateName so Edit can offer a rename. Any other error is
				// shown as an error and ends the loop.
				const int duplicateRoleNameError = -2147220899;
				if (duplicateRoleNameError == ex.HResult)
				{
					duplicateName = true;
					GlobalServices.MessageService.ShowInformation(ex.Message);
				}
				else
					GlobalServices.MessageService.ShowError(ex);
			}
			return false;
		}
	}
}
