/*
 * Handles placeholders whose display text is the two characters backslash and n. Instead of adding
 * an inline, it records on the writer context whether the line break should be written as a
 * backslash, taking that from the tag's LineBreakIsBackslash metadata.
 */
using System;
using Markdig.Syntax;
using Garletor.FileTypeSupport.Filters.Markdown.Contexts.Writer;
using Garletor.FileTypeSupport.Filters.Markdown.Messaging;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Filters.Markdown.Consumers.Writer
{
    internal class LineBreakPlaceholderConsumer : Consumer<Message<IPlaceholderTag>>
    {
        private readonly WriterContext _writerContext;

        public LineBreakPlaceholderConsumer(WriterContext writerContext) 
        {
            _writerContext = writerContext;
        }

        protected override bool CanConsume(Message<IPlaceholderTag> message)
        {
            return string.Compare(message.Element.Properties.DisplayText, "\\n", StringComparison.Ordinal) == 0;
        }

        public override void Consume(Message<IPlaceholderTag> message)
        {
            var tag = message.Element;
            var lineBreakIsBackslashMetadata = tag.Properties.GetMetaData("LineBreakIsBackslash");
            // Convert.ToBoolean gives false for null and accepts "True" or "false" in any case.
            // Any other string throws FormatException.
            _writerContext.LineBreakIsBackslash = Convert.ToBoolean(lineBreakIsBackslashMetadata, System.Globalization.CultureInfo.InvariantCulture);
        }
    }
}
