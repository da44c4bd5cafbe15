// Stand-in for Microsoft.WindowsAPICodePack.Dialogs.Controls.CommonFileDialogComboBox (Windows API Code Pack). The
// stand-in's dialog cannot show extra controls, so the selection stays as the caller set it.
using System.Collections.ObjectModel;

namespace Microsoft.WindowsAPICodePack.Dialogs.Controls
{
	public class CommonFileDialogComboBox : CommonFileDialogControl
	{
		public CommonFileDialogComboBox()
		{
		}

		public CommonFileDialogComboBox(string name) : base(name)
		{
		}

		public Collection<CommonFileDialogComboBoxItem> Items { get; } = new Collection<CommonFileDialogComboBoxItem>();

		public int SelectedIndex { get; set; } = -1;
	}
}
