/*
 * An auto-suggest item whose display name comes from a string resource; it passes that name and
 * the supplied preferences to the AutoSuggestItem base.
 */
using Garletor.LanguagePlatform.TranslationMemory;
using Garletor.TranslationStudio.Editor.TranslationEditor.Intellisense;
using Garletor.TranslationStudio.Editor.TranslationMemory.AnyAutoSuggest.Preferences;

namespace Garletor.TranslationStudio.Editor.TranslationMemory.AnyAutoSuggest
{
	internal class AnyAutoSuggestItem : AutoSuggestItem
	{
		public AnyAutoSuggestItem(IAnyAutoSuggestPreferences preferences)
			:
			base(StringResources.AnyAutoSuggestItem_Name, preferences)
		{

		}
	}
}
