// Stand-in for Microsoft.WindowsAPICodePack.Shell.PropertySystem.ShellProperties (Windows API Code Pack): the
// properties of a shell item.
namespace Microsoft.WindowsAPICodePack.Shell
{
	public class ShellProperties
	{
		internal ShellProperties(ShellObject shellObject)
		{
			System = new PropertySystem(shellObject);
		}

		public PropertySystem System { get; }
	}
}
