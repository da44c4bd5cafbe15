using Garletor.FileTypeSupport.Filters.Xliff.Common;
using Garletor.FileTypeSupport.Filters.Xliff.Infrastructure.MarkupBuilders;
using Garletor.FileTypeSupport.Filters.Xliff.Infrastructure.ParserMessages;
using Garletor.FileTypeSupport.Filters.Xliff.Settings;

namespace Garletor.FileTypeSupport.Filters.Xliff.Infrastructure.Consumers.Parser
{
    /// <summary>
    /// Adds the text of a source, seg-source or target to the container the parser is in, with its
    /// whitespace collapsed where the settings ask for it.
    /// </summary>
    internal class SourceAndTargetTextElementConsumer : SourceAndTargetTextElementConsumerBase
    {
        private readonly MarkupBuilder _builder;

        public SourceAndTargetTextElementConsumer(ParserProcessingContext context, MarkupBuilder builder, WhitespaceSettings whitespaceSettings)
            : base(context, whitespaceSettings)
        {
            _builder = builder;
        }

        public override void Consume(XmlNodeParsed message)
        {
            if (!CanConsume(message))
            {
                return;
            }

            var text = message.Value;
            if (new WhitespaceSettingsVerifier(WhitespaceSettings, Context).IsNormalizeRequired())
            {
                text = new WhitespaceNormalizer(text).Normalize();
            }

            _builder.TextBuilder.AddText(text);
        }
    }
}
