// Stand-in for Microsoft.WindowsAPICodePack.Dialogs.Controls.CommonFileDialogControlCollection (Windows API Code Pack).
using System.Collections.ObjectModel;
using System.Linq;

namespace Microsoft.WindowsAPICodePack.Dialogs.Controls
{
	public sealed class CommonFileDialogControlCollection<T> : Collection<T> where T : CommonFileDialogControl
	{
		/// <summary>
		/// The control of that name, or null.
		/// </summary>
		public T this[string name] => this.FirstOrDefault(c => c.Name == name);
	}
}
