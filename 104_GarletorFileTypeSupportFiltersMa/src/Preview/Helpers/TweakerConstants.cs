/*
 * Two string constants: the marker element name and the word "name".
 */
namespace Garletor.FileTypeSupport.Filters.Markdown.Preview.Helpers
{
    internal static class TweakerConstants
    {
        public const string MarkerElementName = "sig";

        public const string Name = "name";
    }
}
