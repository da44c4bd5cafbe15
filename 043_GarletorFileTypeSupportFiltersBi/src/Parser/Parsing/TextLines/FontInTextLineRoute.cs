/*
 * Handles a Font entity that appears inside a text line. After the base font handling, it marks
 * the line as holding replaceable content, and it appends the resulting font to the current line's
 * contents.
 */
using Autofac;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.MifMarkupReader;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.Parsing.Formatting.Font;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.MifObjectModel;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.MifObjectModel.Font;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.MifObjectModel.LineContents;

namespace Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.Parsing.TextLines
{
    internal class FontInTextLineRoute : AbstractFontRoute
    {
        private readonly TextLineParsingContext _textLineParsingContext;

        public FontInTextLineRoute(IComponentContext diContainer)
            : base(diContainer)
        {
            _textLineParsingContext = diContainer.Resolve<TextLineParsingContext>();
        }

        protected override void Handle(MifEntity message)
        {
            base.Handle(message);
            // Once this flag is set, the inner-entities route records later top-level unsupported
            // entities in the line. A font therefore counts like a String or Char for keeping
            // surrounding markup in order.
            _textLineParsingContext.ReplaceableContentFound = true;
        }

        /// <summary>
        /// Fonts go into the same Contents list as strings and chars, so their position relative to
        /// the text is kept.
        /// </summary>
        protected override void AddToParent(MifObjectModel.Font.Font font)
        {
            _textLineParsingContext.CurrentTextLine.Contents.Add(font);
        }
    }
}
