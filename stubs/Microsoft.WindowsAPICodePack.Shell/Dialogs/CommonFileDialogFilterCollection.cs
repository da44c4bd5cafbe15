// Stand-in for Microsoft.WindowsAPICodePack.Dialogs.CommonFileDialogFilterCollection (Windows API Code Pack).
using System.Collections.ObjectModel;

namespace Microsoft.WindowsAPICodePack.Dialogs
{
	public class CommonFileDialogFilterCollection : Collection<CommonFileDialogFilter>
	{
	}
}
