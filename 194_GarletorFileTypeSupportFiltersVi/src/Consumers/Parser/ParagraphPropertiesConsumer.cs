using System.Globalization;
using Aspose.Diagram;
using Garletor.FileTypeSupport.Filters.Visio.Constants;
using Garletor.FileTypeSupport.Filters.Visio.Contexts.Parser;
using Garletor.FileTypeSupport.Filters.Visio.Extensions;
using Garletor.FileTypeSupport.Filters.Visio.Messaging;
using Garletor.FileTypeSupport.Filters.Visio.Services.Parser;

namespace Garletor.FileTypeSupport.Filters.Visio.Consumers.Parser
{
    /// <summary>
    /// A row of paragraph properties applies to the paragraph being built: its unit names it in its metadata and runs
    /// in its direction; the direction stays in force for the paragraphs that follow a hard line break.
    /// </summary>
    internal class ParagraphPropertiesConsumer : Consumer<DiagramElementMessage<Para>>
    {
        private readonly ShapeTextContext _shapeTextContext;
        private readonly ParagraphUnitBuilderContext _paragraphUnitBuilderContext;
        private readonly FormattingService _formattingService;

        public ParagraphPropertiesConsumer(ShapeTextContext shapeTextContext, ParagraphUnitBuilderContext paragraphUnitBuilderContext,
            FormattingService formattingService)
        {
            _shapeTextContext = shapeTextContext;
            _paragraphUnitBuilderContext = paragraphUnitBuilderContext;
            _formattingService = formattingService;
        }

        protected override void Consume(DiagramElementMessage<Para> message)
        {
            var paragraphProperties = message.DiagramElement;
            var paragraphUnit = _paragraphUnitBuilderContext.CurrentParagraphUnit;
            paragraphUnit.SetDefaultContextMetadata(MetadataConstants.ParagraphPropertiesIdMetadataKey, paragraphProperties.IX.ToString(CultureInfo.InvariantCulture));
            _shapeTextContext.LastTextDirectionFlag = paragraphProperties.Flags.Value;
            _formattingService.SetParagraphUnitTextDirection(paragraphProperties.Flags.Value, paragraphUnit);
        }
    }
}
