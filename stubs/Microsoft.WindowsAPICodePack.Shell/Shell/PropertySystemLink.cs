// Stand-in for Microsoft.WindowsAPICodePack.Shell.PropertySystem.PropertySystemLink (Windows API Code Pack): the
// "System.Link.*" properties of a shortcut (.lnk) file.
namespace Microsoft.WindowsAPICodePack.Shell
{
	public class PropertySystemLink
	{
		private readonly ShellObject _shellObject;

		internal PropertySystemLink(ShellObject shellObject)
		{
			_shellObject = shellObject;
		}

		/// <summary>
		/// The path the shortcut points to, read from the shortcut file; null when the item is no shortcut or names
		/// no local path.
		/// </summary>
		public ShellProperty<string> TargetParsingPath => new ShellProperty<string>(ShortcutFile.ReadTargetPath(_shellObject.ParsingName));
	}
}
