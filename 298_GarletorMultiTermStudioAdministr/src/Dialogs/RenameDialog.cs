using System.Windows.Forms;

namespace Garletor.MultiTerm.Studio.Administrator.Dialogs
{
	/// <summary>
	/// Asks for another name for an object whose name the server already has.
	/// </summary>
	public class RenameDialog : AdministratorDialog
	{
		private readonly TextBox _Name;

		public RenameDialog()
		{
			Text = PluginResources.RenameDialog_Title;
			_Name = Add(PluginResources.RenameDialog_Name, new TextBox { Name = "_Name" });
			ClientSize = new System.Drawing.Size(360, 120);
		}

		public string ObjectName
		{
			get { return _Name.Text; }
			set { _Name.Text = value; }
		}

		protected override bool Accept()
		{
			return _Name.Text.Trim().Length > 0;
		}
	}
}
