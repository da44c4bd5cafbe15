/*
 * Ties the delete-tags action to its display name, a one-line summary and its edit dialog. The
 * summary puts the dialog's own display string for the chosen tag action into a format string, so
 * the list and the dialog name the choice alike.
 */
using Garletor.LanguagePlatform.TranslationMemory.EditScripts;

namespace Garletor.TranslationStudio.TranslationMemoryManager.BatchEditWizard.EditActionEditors
{
	/// <summary>
	/// Provides <see cref="EditActionDeleteTags"/> specific UI text and edit form: which tags are deleted.
	/// </summary>
	internal class DeleteTagsEditActionDisplayInfo : AbstractEditActionDisplayInfo<EditActionDeleteTags>
	{
		public override string TypeDisplayName => StringResources.DeleteTagsEditActionDisplayInfo_TypeDisplayName;

		public override string GetDisplaySummaryString(EditAction editAction)
		{
			return string.Format(StringResources.DeleteTagsEditActionDisplayInfo_DisplayStringFormat,
				DeleteTagsEditActionForm.GetDisplayString(((EditActionDeleteTags)editAction).DeleteTagsAction));
		}

		protected override IEditActionForm CreateEditActionForm()
		{
			return new DeleteTagsEditActionForm();
		}
	}
}
