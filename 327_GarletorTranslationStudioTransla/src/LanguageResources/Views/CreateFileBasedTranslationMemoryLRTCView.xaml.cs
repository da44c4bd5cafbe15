using Garletor.Desktop.Platform.Wizard.Interfaces;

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
	/// Nothing to release; the wizard host requires the method through IWizardControl.
	/// </summary>
	public void Dispose()
	{
	}
}
