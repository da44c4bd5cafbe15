using System.Windows;
using System.Windows.Controls;
using Garletor.Desktop.Platform.Wizard.Interfaces;
using Garletor.TranslationStudio.LanguageCloud.LCProjectWizard.General.Model;

namespace Garletor.TranslationStudio.LanguageCloud.ProjectMigrationWizard.ProjectMigrationDetails
{
	/// <summary>
	/// The details page's view over its ProjectMigrationDetailsViewModel.
	/// </summary>
	public partial class ProjectMigrationDetailsView : UserControl, IWizardControl
	{
		public ProjectMigrationDetailsView()
		{
			InitializeComponent();
		}

		/// <summary>
		/// A tree's selected item can't be bound: the folder picked becomes the location's selection.
		/// </summary>
		private void Locations_SelectedItemChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
		{
			((ProjectMigrationDetailsViewModel)DataContext).LocationViewModel.SelectedLocation = e.NewValue as Location;
		}

		public void Dispose()
		{
		}
	}
}
