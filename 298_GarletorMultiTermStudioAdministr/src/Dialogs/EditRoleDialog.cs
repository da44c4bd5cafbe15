/*
 * Edits a RoleModel in place. The constructor fills the name and description boxes. It fills two
 * three-column grids (name, read, write) from the role's entry class and language lists, kept in
 * list order. It also builds a checked tree of the termbase's users and the server's roles. Accept
 * runs when OK closes the dialog. It checks the name, then copies the grid checks back by row
 * index. Membership changes are recorded as differences from the assigned lists, in the Added and
 * Removed collections; the assigned lists themselves are left as they are.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Garletor.MultiTerm.Core.Common.DataContainers;
using Garletor.MultiTerm.Desktop.Platform.Services;

namespace Garletor.MultiTerm.Studio.Administrator.Dialogs
{
	/// <summary>
	/// Edits a termbase role: its name and description, what its members may read and write by entry class and by
	/// language, and its members (the termbase's users and the server's roles). On OK the role takes what was entered,
	/// with the members added and removed.
	/// </summary>
	public class EditRoleDialog : AdministratorDialog
	{
		/// <summary>
		/// This is the instance passed in, and Role returns it. It is written only in Accept, and
		/// only after the name check passes, so Cancel leaves it unchanged.
		/// </summary>
		private readonly RoleModel _Role;
		private readonly TextBox _Name;
		private readonly TextBox _Description;
		private readonly DataGridView _EntryClasses;
		private readonly DataGridView _Languages;
		private readonly TreeView _Members;
		private readonly TreeNode _Users;
		private readonly TreeNode _ServerRoles;

		public EditRoleDialog(RoleModel role, TermbaseData data)
		{
			_Role = role;
			Text = PluginResources.EditRoleDialog_EditTitle;
			ClientSize = new System.Drawing.Size(460, 600);
			_Name = Add(PluginResources.EditRoleDialog_Name, new TextBox { Text = role.Name, Name = "_Name" });
			_Description = Add(PluginResources.EditRoleDialog_Description, new TextBox { Text = role.Description, Name = "_Description" });
			_EntryClasses = Add(PluginResources.EditRoleDialog_EntryClasses, RightsGrid("_EntryClasses"), true);
			// Row i stands for EntryClassList[i]. Accept relies on this order when it writes the
			// checks back.
			foreach (EntryClassModel entryClass in role.EntryClassList)
			{
				_EntryClasses.Rows.Add(entryClass.Name, entryClass.Read, entryClass.Write);
			}
			_Languages = Add(PluginResources.EditRoleDialog_Languages, RightsGrid("_Languages"), true);
			foreach (LanguageLevelModel language in role.LanguageLevelList)
			{
				_Languages.Rows.Add(language.Name, language.Read, language.Write);
			}

			_Members = Add(PluginResources.EditRoleDialog_Members, new TreeView { CheckBoxes = true, Name = "_Members" }, true);
			_Users = _Members.Nodes.Add(PluginResources.EditRoleDialog_UsersRootNode);
			foreach (var user in data.GetUsers())
			{
				// Tag holds the user's name. Accept compares it against AssignedUsers.
				_Users.Nodes.Add(new TreeNode(user.Name) { Tag = user.Name, Checked = role.AssignedUsers.Contains(user.Name) });
			}
			_ServerRoles = _Members.Nodes.Add(PluginResources.EditRoleDialog_GSRoleRootNode);
			foreach (GroupShareRole serverRole in data.GetAllGroupShareRoles())
			{
				// Server roles are matched by Id, not by name or reference. Tag holds the
				// GroupShareRole object itself.
				_ServerRoles.Nodes.Add(new TreeNode(serverRole.Name) { Tag = serverRole, Checked = role.AssignedGroupShareRoles.Any(assigned => assigned.Id == serverRole.Id) });
			}
			_Members.ExpandAll();
		}

		/// <summary>The role as edited.</summary>
		public RoleModel Role
		{
			get { return _Role; }
		}

		private static DataGridView RightsGrid(string name)
		{
			// The user can't add or delete rows. This keeps the row count equal to the list count,
			// so the index loops in Accept stay in range.
			var grid = new DataGridView { AllowUserToAddRows = false, AllowUserToDeleteRows = false, RowHeadersVisible = false, AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill, Name = name };
			// The name column has FillWeight 200 against the default 100 of each check column, so
			// it takes half the grid's width.
			grid.Columns.Add(new DataGridViewTextBoxColumn { ReadOnly = true, FillWeight = 200 });
			grid.Columns.Add(new DataGridViewCheckBoxColumn { HeaderText = PluginResources.EditRoleDialog_Read });
			grid.Columns.Add(new DataGridViewCheckBoxColumn { HeaderText = PluginResources.EditRoleDialog_Write });
			return grid;
		}

		protected override bool Accept()
		{
			// A name of only spaces trims to empty and is rejected. Returning false keeps the
			// dialog open, and nothing has been written to the role yet.
			if (_Name.Text.Trim().Length == 0)
			{
				GlobalServices.MessageService.ShowInformation(this, PluginResources.EditRoleDialog_NameMissing);
				return false;
			}
			// Commits a check box still being edited. Without this, its cell Value may not show
			// the last click.
			_EntryClasses.EndEdit();
			_Languages.EndEdit();
			_Role.Name = _Name.Text.Trim();
			// Only the name is trimmed; the description is stored as typed.
			_Role.Description = _Description.Text;
			for (int index = 0; index < _Role.EntryClassList.Count; index++)
			{
				// Only a boxed true counts as checked. A null (never set) or false cell gives
				// false.
				_Role.EntryClassList[index].Read = true.Equals(_EntryClasses.Rows[index].Cells[1].Value);
				_Role.EntryClassList[index].Write = true.Equals(_EntryClasses.Rows[index].Cells[2].Value);
			}
			for (int index = 0; index < _Role.LanguageLevelList.Count; index++)
			{
				_Role.LanguageLevelList[index].Read = true.Equals(_Languages.Rows[index].Cells[1].Value);
				_Role.LanguageLevelList[index].Write = true.Equals(_Languages.Rows[index].Cells[2].Value);
			}

			// The lists are cleared so they hold only the differences worked out in this pass.
			_Role.AddedUsers.Clear();
			_Role.RemovedUsers.Clear();
			foreach (TreeNode user in _Users.Nodes)
			{
				string name = (string)user.Tag;
				bool assigned = _Role.AssignedUsers.Contains(name);
				// Example: assigned {a, b}, checked {b, c}. Then AddedUsers is {c} and
				// RemovedUsers is {a}; b is unchanged.
				if (user.Checked && !assigned) _Role.AddedUsers.Add(name);
				if (!user.Checked && assigned) _Role.RemovedUsers.Add(name);
			}
			_Role.AddedGroupShareRoles.Clear();
			_Role.RemovedGroupShareRoles.Clear();
			foreach (TreeNode node in _ServerRoles.Nodes)
			{
				var serverRole = (GroupShareRole)node.Tag;
				// Matched by Id, the same way the constructor chose the initial checks.
				bool assigned = _Role.AssignedGroupShareRoles.Any(role => role.Id == serverRole.Id);
				if (node.Checked && !assigned) _Role.AddedGroupShareRoles.Add(serverRole);
				if (!node.Checked && assigned) _Role.RemovedGroupShareRoles.Add(serverRole);
			}
			return true;
		}
	}
}
