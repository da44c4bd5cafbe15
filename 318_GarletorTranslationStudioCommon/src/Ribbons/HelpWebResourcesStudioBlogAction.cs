/*
 * Help ribbon action that opens the blog link taken from the string resources.
 */
namespace Garletor.TranslationStudio.Common.Ribbons
{
    internal class HelpWebResourcesStudioBlogAction : BrowseUrlAbstractAction
    {
        protected override string Url => StringResources.HelpWebResourcesStudioBlogAction_Link;
    }
}
