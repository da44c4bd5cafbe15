/*
 * Undoes the embedded content tags before the native file is written. A placeholder or start tag
 * with original content metadata is sent on as text of that content; any other tag passes
 * unchanged. The stack records for each start tag whether it became text. Each end tag follows its
 * start's decision and writes its own metadata, or its tag content when the metadata is missing.
 */
using System.Collections.Generic;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Filters.Processors
{
    /// <summary>
    /// Before the native file is written, turns the tags the embedded content processor made back into their text.
    /// </summary>
    public class RegexEmbeddedNativeGenerationProcessor : AbstractNativeGenerationContentProcessor
    {
        private readonly Stack<bool> _startTagsRestored = new Stack<bool>();

        public override void InlinePlaceholderTag(IPlaceholderTagProperties tagInfo)
        {
            var original = tagInfo.GetMetaData(EmbeddedContentMatcher.OriginalContentKey);
            if (original == null)
            {
                base.InlinePlaceholderTag(tagInfo);
                return;
            }
            base.Text(PropertiesFactory.CreateTextProperties(original));
        }

        public override void InlineStartTag(IStartTagProperties tagInfo)
        {
            var original = tagInfo.GetMetaData(EmbeddedContentMatcher.OriginalContentKey);
            _startTagsRestored.Push(original != null);
            if (original == null)
            {
                base.InlineStartTag(tagInfo);
                return;
            }
            base.Text(PropertiesFactory.CreateTextProperties(original));
        }

        public override void InlineEndTag(IEndTagProperties tagInfo)
        {
            // An end with no recorded start, or whose start stayed a tag, stays a tag.
            if (_startTagsRestored.Count == 0 || !_startTagsRestored.Pop())
            {
                base.InlineEndTag(tagInfo);
                return;
            }
            base.Text(PropertiesFactory.CreateTextProperties(tagInfo.GetMetaData(EmbeddedContentMatcher.OriginalContentKey) ?? tagInfo.TagContent));
        }
    }
}
