/*
 * Turns embedded content tokens into placeholder, start tag and end tag properties for the native
 * and bilingual processors. Each tag gets the token's text as its display text and as original
 * content metadata, which RegexEmbeddedNativeGenerationProcessor writes back as text, plus the
 * rule's hide, soft break and word stop flags. Tag ids come from a counter kept per builder
 * instance.
 */
using System.Globalization;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Filters.Processors
{
    /// <summary>
    /// Makes the properties of the tags embedded content becomes, keeping the text each was made of.
    /// </summary>
    internal class EmbeddedContentTagBuilder
    {
        /// <summary>
        /// Last number used in an "emb" tag id; it starts at 0, so the first tag is "emb1".
        /// </summary>
        private int _lastTagId;

        public IPlaceholderTagProperties CreatePlaceholder(IPropertiesFactory factory, EmbeddedContentToken token)
        {
            var properties = factory.CreatePlaceholderTagProperties(token.Value);
            SetCommon(properties, token);
            properties.SegmentationHint = token.Rule.SegmentationHint;
            if (token.Kind == EmbeddedContentTokenKind.Content)
            {
                // Content counts as the text it stands for, and is never hidden.
                properties.CanHide = false;
                // An empty TextEquivalent on the rule falls back to the matched text, so a match
                // "{name}" with no equivalent counts as "{name}".
                properties.TextEquivalent = string.IsNullOrEmpty(token.Rule.TextEquivalent) ? token.Value : token.Rule.TextEquivalent;
            }
            return properties;
        }

        public IStartTagProperties CreateStartTag(IPropertiesFactory factory, EmbeddedContentToken token)
        {
            var properties = factory.CreateStartTagProperties(token.Value);
            SetCommon(properties, token);
            properties.SegmentationHint = token.Rule.SegmentationHint;
            return properties;
        }

        public IEndTagProperties CreateEndTag(IPropertiesFactory factory, EmbeddedContentToken token, TagId startTagId)
        {
            var properties = factory.CreateEndTagProperties(token.Value);
            SetCommon(properties, token);
            // SetCommon has already spent a new id, which is replaced so the pair shares the
            // start's id: a start, its end and the next tag get emb1, emb1 and emb3.
            properties.TagId = startTagId;
            return properties;
        }

        private void SetCommon(IAbstractTagProperties properties, EmbeddedContentToken token)
        {
            properties.DisplayText = token.Value;
            properties.TagId = new TagId("emb" + (++_lastTagId).ToString(CultureInfo.InvariantCulture));
            properties.CanHide = token.Rule.CanHide;
            properties.IsSoftBreak = token.Rule.IsSoftBreak;
            properties.IsWordStop = token.Rule.IsWordStop;
            properties.SetMetaData(EmbeddedContentMatcher.OriginalContentKey, token.Value);
        }
    }
}
