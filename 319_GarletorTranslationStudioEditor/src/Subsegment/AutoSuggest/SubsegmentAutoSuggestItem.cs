/*
 * Ties the subsegment item's resource name to the subsegment auto-suggest preferences, both passed
 * unchanged to the base item.
 */
using Garletor.TranslationStudio.Editor.Subsegment.AutoSuggest.Preferences;
using Garletor.TranslationStudio.Editor.TranslationEditor.Intellisense;

namespace Garletor.TranslationStudio.Editor.Subsegment.AutoSuggest
{
    public class SubsegmentAutoSuggestItem : AutoSuggestItem
    {
        public SubsegmentAutoSuggestItem(ISubsegmentAutoSuggestPreferences preferences)
            : base(StringResources.SubsegmentAutoSuggestItem_Name, preferences)
        {
        }
    }
}
