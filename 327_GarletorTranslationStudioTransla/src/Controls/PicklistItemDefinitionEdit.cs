/*
 * Pairs an existing picklist item definition with an edited name string; both values are set only
 * in the constructor.
 */
using Garletor.LanguagePlatform.TranslationMemoryApi;

namespace Garletor.TranslationStudio.TranslationMemoryManager.Controls
{

	public class PicklistItemDefinitionEdit
	{
		public PicklistItemDefinitionEdit(PicklistItemDefinition originalPicklistItem, string nameEdit)
		{
			OriginalPicklistItem = originalPicklistItem;
			NameEdit = nameEdit;
		}

		public PicklistItemDefinition OriginalPicklistItem { get; private set; }
		public string NameEdit { get; private set; }
	}

}
