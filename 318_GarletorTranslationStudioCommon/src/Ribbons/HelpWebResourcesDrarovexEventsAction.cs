/*
 * Help ribbon action that opens the events link taken from the string resources.
 */
namespace Garletor.TranslationStudio.Common.Ribbons
{
    internal class HelpWebResourcesDrarovexEventsAction : BrowseUrlAbstractAction
    {
        protected override string Url => StringResources.HelpWebResourcesDrarovexEventsAction_Link;
    }
}
