/*
 * Code-behind of the wizard's location page: the Browse button opens a Windows Forms folder dialog
 * starting at the view model's location and, on OK, writes the chosen folder back to that model.
 */
using System.Windows;
using System.Windows.Controls;
using Garletor.Desktop.Platform.Wizard.Interfaces;
using Garletor.TranslationStudio.ProjectServerPlugin.OpenServerProjectWizard.ViewModels;

namespace Garletor.TranslationStudio.ProjectServerPlugin.OpenServerProjectWizard.Views
{
	/// <summary>
	/// The open server project wizard's location page: the folder the project is opened into.
	/// </summary>
	public partial class SelectLocationView : UserControl, IWizardControl
	{
		public SelectLocationView()
		{
			InitializeComponent();
		}

		private void Browse_Click(object sender, RoutedEventArgs e)
		{
			// Without a location view model as data context the click does nothing.
			if (!(DataContext is SelectLocationViewModel model))
			{
				return;
			}
			using (var dialog = new System.Windows.Forms.FolderBrowserDialog { SelectedPath = model.Location, ShowNewFolderButton = true })
			{
				if (dialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
				{
					model.Location = dialog.SelectedPath;
				}
			}
		}

		public void Dispose()
		{
		}
	}
}
