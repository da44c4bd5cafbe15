using Garletor.FileTypeSupport.Filters.Inx.Common;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Filters.Inx.Objects
{
    internal static class TagFactory
    {
        /// <summary>
        /// A factory method that generates a start tag pair for inline objects (e.g. strong/b tags in XHTML)
        /// </summary>
        /// <param name="fullTag">Long representation of the tag</param>
        /// <param name="shortTag">Short representation of the tag</param>
        /// <param name="propertiesFactory"></param>
        /// <returns></returns>
        public static IStartTagProperties CreateInlineTagStart(string fullTag, string shortTag, IPropertiesFactory propertiesFactory)
        {
            // The full tag doubles as the tag id and the tag content; only the display text is
            // short.
            IStartTagProperties startTagPair = propertiesFactory.CreateStartTagProperties(fullTag);
            startTagPair.DisplayText = shortTag;
            startTagPair.TagContent = fullTag;
            // Inline tags built here can never be hidden in the editor.
            startTagPair.CanHide = false;

            return startTagPair;
        }

        /// <summary>
        /// A factory method that generates an end tag pair for inline objects (e.g. strong/b tags in XHTML)
        /// </summary>
        /// <param name="fullTag">Long representation of the tag</param>
        /// <param name="shortTag">Short representation of the tag</param>
        /// <param name="propertiesFactory"></param>
        /// <returns></returns>
        public static IEndTagProperties CreateInlineTagEnd(string fullTag, string shortTag, IPropertiesFactory propertiesFactory)
        {
            IEndTagProperties endTagPair = propertiesFactory.CreateEndTagProperties(fullTag);
            endTagPair.DisplayText = shortTag;
            endTagPair.TagContent = fullTag;
            endTagPair.CanHide = false;

            return endTagPair;
        }

        /// <summary>
        /// Creates a marker placeholder tag
        /// </summary>
        /// <param name="propertiesFactory"></param>
        /// <param name="tagContent"></param>
        /// <param name="displayText"></param>
        /// <param name="source"></param>
        /// <returns></returns>
        public static IPlaceholderTagProperties CreatePlaceholderTag(IPropertiesFactory propertiesFactory, string tagContent, string displayText, string source)
        {
            var placeholder = propertiesFactory.CreatePlaceholderTagProperties(tagContent);
            placeholder.DisplayText = displayText;
            Helper.SetSource(placeholder, source);
            // Markers stay attached to the neighbouring text when segments are split.
            placeholder.SegmentationHint = SegmentationHint.IncludeWithText;
            placeholder.CanHide = false;
            return placeholder;
        }
    }
}
