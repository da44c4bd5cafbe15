/*
 * Code-behind for the wizard's project summary page, which loads its XAML layout on construction
 * and has no resources to release when disposed.
 */
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Controls;
using Garletor.Desktop.Platform.Wizard.Interfaces;
using Garletor.TranslationStudio.LanguageCloud.LCProjectWizard.Summary.ViewModel;
using Garletor.TranslationStudio.LanguageCloud.LCProjectWizard.Summary.ViewModel.SubViewModel;

namespace Garletor.TranslationStudio.LanguageCloud.LCProjectWizard.Summary.View
{
	/// <summary>
	/// Interaction logic for ProjectSummaryView.xaml
	/// </summary>
	public partial class ProjectSummaryView : IWizardControl
	{
		public ProjectSummaryView()
		{
			// Builds the controls declared in the XAML markup; named elements are usable only
			// after this call.
			InitializeComponent();
		}

		public void Dispose()
		{
		}
	}
}
