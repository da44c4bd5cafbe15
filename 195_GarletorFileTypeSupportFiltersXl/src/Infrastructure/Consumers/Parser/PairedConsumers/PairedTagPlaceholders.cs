using Garletor.FileTypeSupport.Filters.Xliff.Common;
using Garletor.FileTypeSupport.Filters.Xliff.Infrastructure.MarkupBuilders;
using Garletor.FileTypeSupport.Filters.Xliff.Settings;

namespace Garletor.FileTypeSupport.Filters.Xliff.Infrastructure.Consumers.Parser.PairedConsumers
{
    /// <summary>
    /// What the begin and end consumers of paired tags do alike, whether the element is written
    /// with content (bpt, ept) or empty (bx, ex).
    /// </summary>
    internal static class PairedTagPlaceholders
    {
        /// <summary>
        /// Adds the placeholder of a start tag and keeps its data until its end tag comes.
        /// </summary>
        public static void AddStartPlaceholder(ParserProcessingContext context, MarkupBuilder builder, GeneralSettings generalSettings)
        {
            context.PairedTagData.FirstTagPosition = builder.NumberOfElementsInCurrentContainer();
            AddPlaceholder(context.PairedTagData.StartTag, context, builder, generalSettings);
            context.ContainerHistory.Push(ContainerType.PotentialTagPair);
            context.PairedTagData.InlineText.Length = 0;
            context.PairedTagDataHistory.Push(context.PairedTagData);
            context.PairedTagData = new PairedTagData();
        }

        /// <summary>
        /// Adds the placeholder of an end tag; when it closes the pair opened in this container, the
        /// two placeholders become a tag pair around what lies between.
        /// </summary>
        public static void AddEndPlaceholder(ParserProcessingContext context, MarkupBuilder builder, GeneralSettings generalSettings)
        {
            AddPlaceholder(context.PairedTagData.EndTag, context, builder, generalSettings);
            if (context.PairedTagData.ClosesPotentialPairTag && context.PairedTagData.FirstTagPosition >= 0 &&
                context.PairedTagData.FirstTagPosition < builder.NumberOfElementsInCurrentContainer() - 1)
            {
                builder.MarkupTagBuilder.ConvertPlaceholderToPairTagFrom(context.PairedTagData.FirstTagPosition);
            }

            context.PairedTagData = new PairedTagData();
        }

        private static void AddPlaceholder(ParserMessages.XmlNodeParsed tag, ParserProcessingContext context, MarkupBuilder builder, GeneralSettings generalSettings)
        {
            var tagBuilder = new TagBuilder(tag, false);
            var inlineText = context.PairedTagData.InlineText.ToString();
            var isInlineTextEmpty = inlineText.Length == 0;
            var displayText = isInlineTextEmpty ? tagBuilder.BuildDisplayText() : inlineText;
            var metadata = tagBuilder.BuildMetadata(isInlineTextEmpty ? null : inlineText);
            builder.MarkupTagBuilder.AddPlaceholderTag(displayText, tagBuilder.BuildContent(isInlineTextEmpty), generalSettings.GetSegmentationHintForIncludeLeadingTags(), metadata);
        }
    }
}
