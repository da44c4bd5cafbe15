/*
 * Builds a two-page document-alignment wizard that shares one AlignmentDocumentsWizardData object
 * across its pages and registers a document-selection page, then a language-direction page.
 */
using Garletor.Desktop.Platform.Wizard;
using Garletor.Desktop.Platform.Wizard.Interfaces;

namespace Garletor.TranslationStudio.AlignmentEditor.Wizards.AlignDocumentsWizard
{
	internal class AlignmentDocumentsWizard : AbstractWizard<AlignmentDocumentsWizardData>
	{
		public AlignmentDocumentsWizard(AlignmentDocumentsWizardData data, IWizardForm<AlignmentDocumentsWizardData> wizardForm)
			: base("AlignmentEditorView_AlignDocumentsWizard", data, wizardForm, null)
		{
			// The title is assigned after the base constructor has run, from a localized resource
			// rather than a literal.
			Title = StringResources.AlignmentDocumentsWizard_Title;
		}

		protected override void AddWizardPages()
		{
			// Each page reference pairs a page type with an id, resource-backed name and
			// description, the alignment icon and a trailing key string.
			AddWizardPage(new WizardPageReference<AlignmentDocumentsWizardData, AlignDocumentsWizardPage>(
					"AlignmentEditorView_AlignDocumentsWizard_AddCreateTMPage",
					StringResources.AlignDocumentsWizardPage_Name,
					StringResources.AlignDocumentsWizardPage_Description,
					ImageResources.AlignmentIcon, "Selecting_TM_and_Documents_to_Align"));
			AddWizardPage(new WizardPageReference<AlignmentDocumentsWizardData, LanguageDirectionWizardPage>(
					"AlignmentEditorView_AlignDocumentsWizard_LanguageDirectionPage",
					StringResources.AlignmentDocumentsWizard_LanguageDirectionPage_Name,
					StringResources.AlignmentDocumentsWizard_LanguageDirectionPage_Description,
					ImageResources.AlignmentIcon, "OpenServerBasedTmWizard_SelectTmLanguageDirectionPage"));
		}
	}
}
