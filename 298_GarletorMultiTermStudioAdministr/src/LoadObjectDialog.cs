/*
 * Lets the user pick a catalog object's file and name the object. The location box is read-only,
 * so Browse is the only way to fill it. The file dialog opens in the folder last used for this
 * kind of object, and Accept copies the chosen values to the public properties only when both a
 * file and a non-blank name are given.
 */
using System.IO;
using System.Windows.Forms;
using Garletor.MultiTerm.Core.Settings;
using Garletor.MultiTerm.Studio.Administrator.Dialogs;

namespace Garletor.MultiTerm.Studio.Administrator
{
	/// <summary>
	/// Picks the file of a catalog object to load (of the kind's extension, from the folder last used for the kind)
	/// and the name and description the object gets.
	/// </summary>
	public class LoadObjectDialog : AdministratorDialog
	{
		private readonly string _Id;
		private readonly string _Extension;
		private readonly string _KindName;
		private readonly TextBox _Location;
		private readonly TextBox _Name;
		private readonly TextBox _Description;

		public LoadObjectDialog(string id, string extension, string name)
		{
			_Id = id;
			_Extension = extension;
			_KindName = name;
			Text = string.Format(PluginResources.LoadObjectDialog_Title, name);
			_Location = Add(PluginResources.LoadObjectDialog_Location, new TextBox { ReadOnly = true, Name = "_Location" });
			var browse = Add(null, new Button { Text = PluginResources.LoadObjectDialog_Browse, AutoSize = true, Name = "_Browse" });
			browse.Dock = DockStyle.None;
			browse.Click += (sender, e) => Browse();
			_Name = Add(PluginResources.LoadObjectDialog_Name, new TextBox { Name = "_Name" });
			_Description = Add(PluginResources.LoadObjectDialog_Description, new TextBox { Multiline = true, Name = "_Description" }, true);
		}

		public string ObjectLocation { get; private set; }

		public string ObjectName { get; private set; }

		public string Description { get; private set; }

		private void Browse()
		{
			// The filter lists one extension only; for example, the kind "Layout Definition" with
			// "xdl" gives "Layout Definition (*.xdl)|*.xdl".
			using (var dialog = new OpenFileDialog { Filter = _KindName + " (*." + _Extension + ")|*." + _Extension, DefaultExt = _Extension })
			{
				// The settings key is the kind's id plus "Load", for example
				// "LayoutCatalogueObjectLoad". The folder is saved only when the user confirms a
				// file.
				GuiSettings.LoadFileDialog(dialog, _Id + "Load");
				if (dialog.ShowDialog(this) != DialogResult.OK) return;
				GuiSettings.SaveFileDialog(dialog, _Id + "Load");
				_Location.Text = dialog.FileName;
				// The file's name is offered only when the name box is empty, so a name the user
				// typed stays.
				if (_Name.Text.Length == 0)
				{
					_Name.Text = Path.GetFileNameWithoutExtension(dialog.FileName);
				}
			}
		}

		protected override bool Accept()
		{
			// Returning false keeps the dialog open, and the properties keep their earlier values.
			if (_Location.Text.Length == 0 || _Name.Text.Trim().Length == 0)
			{
				return false;
			}
			ObjectLocation = _Location.Text;
			// The name is trimmed, but the description is kept as typed.
			ObjectName = _Name.Text.Trim();
			Description = _Description.Text;
			return true;
		}
	}
}
