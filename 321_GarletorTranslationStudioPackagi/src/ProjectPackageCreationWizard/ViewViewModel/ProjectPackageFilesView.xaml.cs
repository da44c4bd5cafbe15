using System.Windows.Controls;

namespace Garletor.TranslationStudio.Packaging.ProjectPackageCreationWizard.ViewViewModel
{
	/// <summary>
	/// The files page of the project package wizard: the project's files, each with a box that puts it in the packages.
	/// </summary>
	public partial class ProjectPackageFilesView : UserControl
	{
		public ProjectPackageFilesView()
		{
			InitializeComponent();
		}

		/// <summary>
		/// The rows highlighted are the ones the space key checks or clears (the view model's SelectedFiles).
		/// </summary>
		private void DataGrid_Files_SelectionChanged(object sender, SelectionChangedEventArgs e)
		{
			if (DataContext is ProjectPackageFilesViewModel viewModel)
			{
				viewModel.SelectedFiles = DataGrid_Files.SelectedItems;
			}
		}
	}
}
