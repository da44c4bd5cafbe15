// Stand-in for Microsoft.WindowsAPICodePack.Shell.PropertySystem.PropertySystem (Windows API Code Pack): the
// "System.*" properties of a shell item.
namespace Microsoft.WindowsAPICodePack.Shell
{
	public class PropertySystem
	{
		internal PropertySystem(ShellObject shellObject)
		{
			Link = new PropertySystemLink(shellObject);
		}

		public PropertySystemLink Link { get; }
	}
}
