using System.IO;
using System.Windows;
using Garletor.Desktop.Platform.Services;
using Garletor.TranslationStudio.Common.Files;

namespace Garletor.TranslationStudio.Common.AddFilesControl
{
	/// <summary>
	/// Asks for the name of a new folder in <see cref="ParentFolder"/>: a valid folder name that no folder there has.
	/// </summary>
	public partial class NewFolderDialog : Window
	{
		public NewFolderDialog()
		{
			InitializeComponent();
		}

		public Folder ParentFolder { get; set; }

		public string FolderName => FolderNameTextBox.Text.Trim();

		private void OkButton_Click(object sender, RoutedEventArgs e)
		{
			if (FolderName.Length == 0)
			{
				GlobalServices.MessageService.ShowError(StringResources.NewFolderDialog_NoName);
			}
			else if (FolderName.IndexOfAny(Path.GetInvalidFileNameChars()) >= 0)
			{
				GlobalServices.MessageService.ShowError(StringResources.NewFolderDialog_InvalidName);
			}
			else if (ParentFolder?.SubFolder(FolderName) != null)
			{
				GlobalServices.MessageService.ShowError(StringResources.NewFolderDialog_DuplicateName);
			}
			else
			{
				DialogResult = true;
			}
		}
	}
}
