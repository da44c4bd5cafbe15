/*
 * Fills the source file of the text inset in progress from an entity named TiSrcFile. The value is
 * unescaped from MIF escaping with UnescapeFromMif before it is stored.
 */
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.MifMarkupReader;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.RoutesInfrastructure;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Services;

namespace Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.Parsing.TextInset
{
    internal class TiSrcFileRoute : FilterRoute<MifEntity>
    {
        private readonly TextInsetParsingContext _textInsetParsingContext;

        public TiSrcFileRoute(TextInsetParsingContext textInsetParsingContext)
        {
            _textInsetParsingContext = textInsetParsingContext;
        }

        protected override bool CanHandle(MifEntity message)
        {
            return message.Name == "TiSrcFile";
        }

        protected override void Handle(MifEntity message)
        {
            // Needs TextInsetInProgress set by the TextInset start tag; a later TiSrcFile within
            // the same inset overwrites the earlier value.
            _textInsetParsingContext.TextInsetInProgress.TiSrcFile = message.Value.UnescapeFromMif();
        }
    }
}
