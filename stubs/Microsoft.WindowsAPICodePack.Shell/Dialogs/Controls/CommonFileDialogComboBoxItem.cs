// Stand-in for Microsoft.WindowsAPICodePack.Dialogs.Controls.CommonFileDialogComboBoxItem (Windows API Code Pack).
namespace Microsoft.WindowsAPICodePack.Dialogs.Controls
{
	public class CommonFileDialogComboBoxItem
	{
		public CommonFileDialogComboBoxItem()
		{
		}

		public CommonFileDialogComboBoxItem(string text)
		{
			Text = text;
		}

		public string Text { get; set; }

		public override string ToString() => Text;
	}
}
