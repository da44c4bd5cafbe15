/*
 * Passes every Font met in a paragraph line straight to the formatting parser service's
 * paragraph-line font handling. CanHandle accepts all fonts, so this route does no filtering or
 * state keeping of its own.
 */
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.MifObjectModel.Font;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.RoutesInfrastructure;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Services.Parser;

namespace Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.Processing.ParaLine
{
    internal class ProcessFontRoute : FilterRoute<Font>
    {
        private readonly FormattingParserService _formattingParserService;

        public ProcessFontRoute(FormattingParserService formattingParserService)
        {
            _formattingParserService = formattingParserService;
        }

        protected override bool CanHandle(Font message)
        {
            return true;
        }

        protected override void Handle(Font message)
        {
            _formattingParserService.HandleFontFromParaLine(message);
        }
    }
}
