using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace Garletor.MultiTerm.Studio.Administrator.Dialogs
{
	/// <summary>
	/// The roles a termbase gives a user: all the termbase's roles, those the user has checked. On OK the roles checked
	/// and unchecked are told apart (by name).
	/// </summary>
	public class EditUserDialog : AdministratorDialog
	{
		private readonly CheckedListBox _Roles;
		private readonly HashSet<string> _Owned;

		public EditUserDialog(string userName, IEnumerable<TermbaseData.RoleData> allRoles, IEnumerable<TermbaseData.RoleData> ownedRoles)
		{
			Text = string.Format(PluginResources.EditUserDialog_Title, userName);
			_Owned = new HashSet<string>(ownedRoles.Select(role => role.Name));
			_Roles = Add(PluginResources.EditUserDialog_Roles, new CheckedListBox { CheckOnClick = true, Name = "_Roles" }, true);
			foreach (TermbaseData.RoleData role in allRoles)
			{
				_Roles.Items.Add(role.Name, _Owned.Contains(role.Name));
			}
		}

		public HashSet<string> AddedRoles { get; } = new HashSet<string>();

		public HashSet<string> RemovedRoles { get; } = new HashSet<string>();

		protected override bool Accept()
		{
			AddedRoles.Clear();
			RemovedRoles.Clear();
			for (int index = 0; index < _Roles.Items.Count; index++)
			{
				string role = (string)_Roles.Items[index];
				bool isChecked = _Roles.GetItemChecked(index);
				if (isChecked && !_Owned.Contains(role))
				{
					AddedRoles.Add(role);
				}
				else if (!isChecked && _Owned.Contains(role))
				{
					RemovedRoles.Add(role);
				}
			}
			return true;
		}
	}
}
