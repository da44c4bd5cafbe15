using System.Windows.Forms;

namespace Garletor.MultiTerm.Studio.Administrator.Dialogs
{
	/// <summary>
	/// Confirms removing a termbase from its server, and asks whether its database goes too.
	/// </summary>
	public class RemoveTermbaseDialog : AdministratorDialog
	{
		private readonly CheckBox _DeleteDatabase;

		public RemoveTermbaseDialog()
		{
			Text = PluginResources.RemoveTermbaseDialog_Title;
			_DeleteDatabase = Add(PluginResources.RemoveTermbaseDialog_Question, new CheckBox { Text = PluginResources.RemoveTermbaseDialog_DeleteDatabase, AutoSize = true, Name = "_DeleteDatabase" });
			ClientSize = new System.Drawing.Size(380, 120);
		}

		public bool ShouldDeleteDatabase
		{
			get { return _DeleteDatabase.Checked; }
		}
	}
}
