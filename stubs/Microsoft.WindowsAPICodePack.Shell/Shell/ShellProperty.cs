// Stand-in for Microsoft.WindowsAPICodePack.Shell.PropertySystem.ShellProperty<T> (Windows API Code Pack): one
// property value of a shell item.
namespace Microsoft.WindowsAPICodePack.Shell
{
	public class ShellProperty<T>
	{
		internal ShellProperty(T value)
		{
			Value = value;
		}

		public T Value { get; }
	}
}
