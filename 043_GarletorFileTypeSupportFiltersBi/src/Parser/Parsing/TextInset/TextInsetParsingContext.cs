/*
 * Shares the inset being parsed between TextInsetDispatchRoute, which sets it, and TiSrcFileRoute,
 * which fills it.
 */
namespace Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.Parsing.TextInset
{
    internal class TextInsetParsingContext
    {
        public Parser.MifObjectModel.TextInset TextInsetInProgress { get; set; }
    }
}
