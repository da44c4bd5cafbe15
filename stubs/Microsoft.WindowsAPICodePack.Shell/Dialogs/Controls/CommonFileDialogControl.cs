// Stand-in for Microsoft.WindowsAPICodePack.Dialogs.Controls.CommonFileDialogControl (Windows API Code Pack): a
// control added to a file dialog, found again by its name.
namespace Microsoft.WindowsAPICodePack.Dialogs.Controls
{
	public abstract class CommonFileDialogControl
	{
		protected CommonFileDialogControl()
		{
		}

		protected CommonFileDialogControl(string name)
		{
			Name = name;
		}

		public string Name { get; }

		public bool Enabled { get; set; } = true;

		public bool Visible { get; set; } = true;
	}
}
