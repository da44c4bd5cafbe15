using System.Windows;
using System.Windows.Controls;
using Garletor.Desktop.Platform.Wizard.Interfaces;
using Garletor.TranslationStudio.LanguageCloud.LCProjectWizard.General.Model;
using Garletor.TranslationStudio.LanguageCloud.LCProjectWizard.General.ViewModel;

namespace Garletor.TranslationStudio.LanguageCloud.LCProjectWizard.General.View
{
	/// <summary>
	/// The general page's view over its GeneralPageViewModel.
	/// </summary>
	public partial class GeneralPageView : UserControl, IWizardControl
	{
		public GeneralPageView()
		{
			InitializeComponent();
		}

		/// <summary>
		/// A tree's selected item can't be bound: the folder picked becomes the location's selection.
		/// </summary>
		private void Locations_SelectedItemChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
		{
			((GeneralPageViewModel)DataContext).LocationViewModel.SelectedLocation = e.NewValue as Location;
		}

		private void Files_Drop(object sender, DragEventArgs e)
		{
			((FileManagementControlViewModel)((FrameworkElement)sender).DataContext).DragDropCommand.Execute(e);
		}

		public void Dispose()
		{
		}
	}
}
