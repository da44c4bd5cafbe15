/*
 * Code-behind for a WPF user control that serves as a wizard page and is disposable; its
 * constructor only loads the XAML markup.
 */
using System;
using System.Windows.Controls;
using Garletor.Desktop.Platform.Wizard.Interfaces;
using Garletor.TranslationStudio.LanguageCloud.TranslationMemoriesMigrationWizard.LocalSelectionPage.ViewModel;
using Garletor.TranslationStudio.LanguageCloud.TranslationMemoriesMigrationWizard.Telemetry;

namespace Garletor.TranslationStudio.LanguageCloud.TranslationMemoriesMigrationWizard.LocalSelectionPage.View
{
	/// <summary>
	/// Interaction logic for LocalTranslationMemoriesView.xaml
	/// </summary>
	public partial class LocalTranslationMemoriesView : UserControl, IWizardControl, IDisposable
	{
		public LocalTranslationMemoriesView()
		{
			// Builds the element tree from the XAML, so named elements are null until this has
			// run.
			InitializeComponent();
		}

		public void Dispose()
		{
			
		}
	}
}
