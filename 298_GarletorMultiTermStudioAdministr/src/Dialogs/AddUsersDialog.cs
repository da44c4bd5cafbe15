using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace Garletor.MultiTerm.Studio.Administrator.Dialogs
{
	/// <summary>
	/// Picks, among the server's users, those to make users of the termbase (its users are not offered).
	/// </summary>
	public class AddUsersDialog : AdministratorDialog
	{
		private readonly CheckedListBox _Users;

		public AddUsersDialog(HashSet<string> termbaseUsers, List<string> allUsers)
		{
			Text = PluginResources.AddUsersDialog_Title;
			_Users = Add(PluginResources.AddUsersDialog_Users, new CheckedListBox { CheckOnClick = true, Name = "_Users" }, true);
			_Users.Items.AddRange(allUsers.Where(user => !termbaseUsers.Contains(user)).OrderBy(user => user).Cast<object>().ToArray());
		}

		public List<string> GetSelectedUsers()
		{
			return _Users.CheckedItems.Cast<string>().ToList();
		}
	}
}
