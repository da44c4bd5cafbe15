/*
 * Writes placeholders with display text "symbol" as a MIF string in a symbol font. The font family
 * from the message's "SymbolFont" metadata is pushed as formatting. The font mapped from the tag
 * properties is written, then the text equivalent as a string tag. The pushed formatting is popped
 * at the end, so the symbol font does not carry over to later content.
 */
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Services;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Services.Writer;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Writer.Messages;
using Font = Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.MifObjectModel.Font.Font;

namespace Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Writer.Routes.MarkupDataRoutes
{
    internal class SymbolPlaceholderFoundRoute : Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.RoutesInfrastructure.FilterRoute<PlaceholderFound>
    {
        private readonly FormattingWriterService _formattingWriterService;
        private readonly EntityWriter _entityWriter;
        private readonly FontMappingService _fontMappingService;

        public SymbolPlaceholderFoundRoute(FormattingWriterService formattingWriterService,
            EntityWriter entityWriter, FontMappingService fontMappingService)
        {
            _formattingWriterService = formattingWriterService;
            _entityWriter = entityWriter;
            _fontMappingService = fontMappingService;
        }

        protected override bool CanHandle(PlaceholderFound message)
        {
            return message.Placeholder.Properties.DisplayText == "symbol";
        }

        protected override void Handle(PlaceholderFound message)
        {
            // The symbol font family comes from message metadata rather than from the tag
            // properties used for the mapped font.
            var symbolFont = message.GetMetadataValue("SymbolFont");

            var currentProperties = message.Placeholder.Properties;
            var textEquivalent = currentProperties.TextEquivalent;

            var font = _fontMappingService.GetFontFromTagProperties(currentProperties);

            // Only FFamily is set on the pushed font; its other properties keep their default
            // values.
            _formattingWriterService.PushFormatting(new Font { FFamily = symbolFont });

            // This is written while the symbol family is on the formatting stack, so both apply to
            // the string that follows.
            _formattingWriterService.WritePlaceholderFont(font);
            _entityWriter.WriteStringTag(textEquivalent);

            _formattingWriterService.PopFormatting();
        }
    }
}
