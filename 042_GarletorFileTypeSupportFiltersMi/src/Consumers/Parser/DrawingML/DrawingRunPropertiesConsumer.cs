using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Services;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Services.DrawingML;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Consumers.Parser.DrawingML
{
    /// <summary>
    /// The run properties of DrawingML text (a:rPr) as those of WordprocessingML runs: they are
    /// collected in a formatting placeholder (its attributes here, its children by the
    /// formatting route) and merged into the run's content formatting tag pair at their end.
    /// </summary>
    internal class DrawingRunPropertiesConsumer
    {
        private readonly DocxParserContext _docxParserContext;
        private readonly FormattingContext _formattingContext;
        private readonly ContentFormattingPlaceholderService _contentFormattingPlaceholderService;
        private readonly DrawingRunPropertiesAttributesService _drawingRunPropertiesAttributesService;
        private readonly ContentFormattingMergerService _contentFormattingMergerService;

        public DrawingRunPropertiesConsumer(DocxParserContext docxParserContext, FormattingContext formattingContext,
            ContentFormattingPlaceholderService contentFormattingPlaceholderService,
            DrawingRunPropertiesAttributesService drawingRunPropertiesAttributesService,
            ContentFormattingMergerService contentFormattingMergerService)
        {
            _docxParserContext = docxParserContext;
            _formattingContext = formattingContext;
            _contentFormattingPlaceholderService = contentFormattingPlaceholderService;
            _drawingRunPropertiesAttributesService = drawingRunPropertiesAttributesService;
            _contentFormattingMergerService = contentFormattingMergerService;
        }

        public virtual void Consume(Entity entity)
        {
            _formattingContext.ComplexFormattingTagName = null;
            if (entity.IsStartOrEmptyTag())
            {
                _contentFormattingPlaceholderService.CreateFormattingPlaceholder();
                _drawingRunPropertiesAttributesService.ReadAttributes(entity, _formattingContext.LastFormattingPlaceholder);
                if (entity.IsStartTag())
                {
                    return;
                }
            }

            // Outside a run (a paragraph's end properties) there is no tag pair to merge into.
            if (_docxParserContext.CurrentContainer != null)
            {
                _contentFormattingMergerService.MergeFormattingIntoCurrentContentFormatting();
            }
        }
    }
}
