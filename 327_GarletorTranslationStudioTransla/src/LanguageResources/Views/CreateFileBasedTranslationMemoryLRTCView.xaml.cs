using Garletor.Desktop.Platform.Wizard.Interfaces;
using Garletor.LanguagePlatform.TranslationMemoryApi;

namespace Garletor.TranslationStudio.TranslationMemoryManager.LanguageResources.Views;

/// <summary>
/// Interaction logic for CreateFileBasedTranslationMemoryLRTCView.xaml
/// </summary>
public partial class CreateFileBasedTranslationMemoryLRTCView : IWizardControl
{
	public CreateFileBasedTranslationMemoryLRTCView()
	{
		InitializeComponent();
	}

	/// <summary>
	/// The language resources template the view shows: the one picked in its template picker.
	/// </summary>
	public ILanguageResourcesTemplate Template => SelectFileBasedLanguageResourcesTemplateView.SelectedTemplate;

	/// <summary>
	/// Nothing to release; the wizard host requires the method through IWizardControl.
	/// </summary>
	public void Dispose()
	{
	}
}
