/*
 * A modal user picker: AddedUsers is write-only input, and SelectedUsers is read back after
 * ShowDialog.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using Garletor.ProjectApi;

namespace Garletor.TranslationStudio.ProjectServerPlugin.Controls
{
	public interface ISelectUserDialog
	{
		IEnumerable<IUser> AddedUsers { set; }

		IEnumerable<IUser> SelectedUsers { get; }

		DialogResult ShowDialog();
	}
}
