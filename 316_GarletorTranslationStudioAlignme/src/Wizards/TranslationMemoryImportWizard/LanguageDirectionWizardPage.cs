namespace Garletor.TranslationStudio.AlignmentEditor.Wizards.TranslationMemoryImportWizard
{
	/// <summary>
	/// The memory import wizard's page where the user picks the language direction of the chosen memory.
	/// </summary>
	internal class LanguageDirectionWizardPage : AbstractLanguageDirectionWizardPage<TranslationMemoryImportWizardData>
	{
	}
}
