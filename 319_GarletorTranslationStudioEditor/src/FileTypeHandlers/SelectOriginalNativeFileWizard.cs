/*
 * Builds a one-page wizard over SelectOriginalNativeFileWizardData. The constructor hands the
 * wizard id, data and form to the base class and sets the title and icon. AddWizardPages then
 * registers a single page reference made from the page id, name, description, icon and one further
 * string.
 */
using Garletor.Desktop.Platform.Wizard;
using Garletor.Desktop.Platform.Wizard.Interfaces;
using Garletor.TranslationStudio.Common.Files;

namespace Garletor.TranslationStudio.Editor.FileTypeHandlers
{
	public class SelectOriginalNativeFileWizard : AbstractWizard<SelectOriginalNativeFileWizardData>
	{
		public const string TranslationStudioConstants_SelectOriginalNativeFileWizard = "SelectOriginalFileWizard";
		public const string TranslationStudioConstants_SelectOriginalNativeFileWizardPage = "SelectOriginalFileWizardPage";

		public SelectOriginalNativeFileWizard(SelectOriginalNativeFileWizardData data, IWizardForm<SelectOriginalNativeFileWizardData> wizardForm)
			: base(TranslationStudioConstants_SelectOriginalNativeFileWizard, data, wizardForm)
		{
			Title = StringResources.SelectOriginalNativeFileWizard_Title;
			TitleIcon = ImageResources.Document;
		}

		protected override void AddWizardPages()
		{
			// The page type is given as a generic argument, so no page object is created here,
			// only its reference.
			AddWizardPage(new WizardPageReference<SelectOriginalNativeFileWizardData, SelectOriginalNativeFileWizardPage>(
				TranslationStudioConstants_SelectOriginalNativeFileWizardPage
				, StringResources.SelectOriginalNativeFileWizardPage_Name
				, StringResources.SelectOriginalNativeFileWizardPage_Description
				, ImageResources.Document
				, "SelectOriginalNativeFileWizard_General"));
		}
	}
}
