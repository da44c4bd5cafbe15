namespace Garletor.TranslationStudio.AlignmentEditor.Wizards.AlignDocumentsWizard
{
	/// <summary>
	/// The align documents wizard's page where the user picks the language direction of the chosen memory.
	/// </summary>
	internal class LanguageDirectionWizardPage : AbstractLanguageDirectionWizardPage<AlignmentDocumentsWizardData>
	{
	}
}
