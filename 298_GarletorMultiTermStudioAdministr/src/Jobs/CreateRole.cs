/*
 * Creates a termbase role from a new model edited in a dialog. When the dialog is accepted, the
 * role is turned into XML and added on the server; on success the returned id is used to link the
 * chosen users and GroupShare roles, and a RoleNode is added to the node's sorted list. If the
 * server reports a duplicate name, a rename dialog is offered and the add is tried again,
 * repeating until it succeeds, another error occurs or the rename is cancelled.
 */
using System;
using System.Windows.Forms;

using Garletor.MultiTerm.Desktop.Platform.Services;
using Garletor.MultiTerm.Studio.Administrator.Dialogs;
using Garletor.MultiTerm.Studio.Administrator.Nodes;

namespace Garletor.MultiTerm.Studio.Administrator.Jobs
{
    class CreateRole
    {
        /// <summary>
        /// Returns true only when the role was added on the server.
        /// </summary>
        public static bool Create(RoleObjectsNode node)
        {
            if (null == node || null == node.Data)
                return false;

            bool createdMappings = false;

            TermbaseData data = node.Data;

            RoleModel model = RoleFactory.CreateNewRole(data);

            EditRoleDialog dlg = new EditRoleDialog(model, data);
            dlg.Text = PluginResources.EditRoleDialog_CreateTitle;

            if (DialogResult.OK == dlg.ShowDialog())
            {
                bool addingRole;
                RenameDialog renameDlg = null;
                // The edited role from the dialog replaces the starting model.
                model = dlg.Role;

                do
                {
                    addingRole = false;

                    bool duplicateName = false;
                    // The role is serialized again on every pass of the loop.
                    string roleXml = RoleXmlParser.RoleToXml(dlg.Role);
                    int roleId = -1;
                    createdMappings = TryAddRole(data, roleXml, out duplicateName, out roleId);

                    if (createdMappings)
                    {
                        // The server-assigned id is needed for the user and GroupShare links
                        // below.
                        model.Id = roleId;

                        // These calls are not inside a try block, so an exception from them leaves
                        // the method.
                        foreach (string userName in model.AddedUsers)
                        {
                            data.Connector.Security.AddRoleToUser(data.PhysicalName, userName, roleId);
                        }

                        foreach (Core.Common.DataContainers.GroupShareRole gsRole in model.AddedGroupShareRoles)
                        {
                            data.Connector.Security.AddGroupShareRole(data.PhysicalName, roleId, gsRole.Id);
                        }

                        // ChangedRole holds the one new role; it is also added to Roles, which is
                        // then sorted by name.
                        node.ChangedRole = new RoleNode(data, model.Name, model.Description, roleId);
                        node.Roles.Add(node.ChangedRole);

                        // Update the node UI
                        node.Roles.Sort((RoleNode first, RoleNode second) =>
                        {
                            return first.Name.CompareTo(second.Name);
                        });
                    }
                    else if (duplicateName)
                    {
                        // One rename dialog is reused across retries and prefilled with the
                        // current name.
                        if (null == renameDlg)
                            renameDlg = new RenameDialog();

                        renameDlg.ObjectName = model.Name;
                        // Cancelling leaves addingRole false, so the loop ends and the method
                        // returns false.
                        if (DialogResult.OK == renameDlg.ShowDialog())
                        {
                            model.Name = renameDlg.ObjectName;
                            addingRole = true;
                        }
                    }

                } while (addingRole);
            }

            return createdMappings;
        }

        /// <summary>
        /// Returns true with the new id on success; otherwise false, with duplicateName telling the
        /// caller whether a rename may help. Null data or XML returns false with no server call.
        /// </summary>
        private static bool TryAddRole(TermbaseData data, string roleXml, out bool duplicateName, out int roleId)
        {
            duplicateName = false;
            roleId = -1;

            if (null == data || null == roleXml)
            {
                return false;
            }

            try
            {
                roleId = data.Connector.Security.AddRole(data.PhysicalName, roleXml);
                return true;
            }
            catch (Exception saveException)
            {
                // unchecked is needed because the hex value is above int.MaxValue and must wrap to
                // a negative int to match HResult.
                const int DUPLICATE_ERROR_CODE = unchecked((int)0x8004025D);// 8004025D = Object already exists
                if (saveException.HResult == DUPLICATE_ERROR_CODE)
                {
                    duplicateName = true;
                    // A duplicate is shown as information, not an error, since Create goes on to
                    // offer a rename.
                    GlobalServices.MessageService.ShowInformation(saveException.Message);
                }
                else
                {
                    GlobalServices.MessageService.ShowError(saveException);
                }

                return false;
            }
        }
    }
}
