/*
 * Turns the entities inside a TextLine, except fonts, into line data. Known leaf tags set the
 * direction and origin or add String/Char content. Every other entity, including anything nested
 * in a collection, goes to the unsupported path. That path uses UnsupportedContentNestingLevel in
 * the shared context to skip whole nested collections. It records only their outermost start
 * entity, and only once replaceable content has been seen.
 */
using System;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.MifMarkupReader;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.MifObjectModel;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.MifObjectModel.LineContents;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.RoutesInfrastructure;

namespace Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.Parsing.TextLines
{
    internal class TextLineInnerEntitiesRoute : FilterRoute<MifEntity>
    {
        private readonly TextLineParsingContext _context;
        private readonly MifObjectModelContext _mifObjectModelContext;

        public TextLineInnerEntitiesRoute(TextLineParsingContext context, MifObjectModelContext mifObjectModelContext)
        {
            _context = context;
            _mifObjectModelContext = mifObjectModelContext;
        }

        protected override bool CanHandle(MifEntity message)
        {
            return message.Name != "Font";
        }

        protected override void Handle(MifEntity message)
        {
            var textLine = _context.CurrentTextLine;
            // While inside an unsupported collection, even a String or Char leaf is treated as
            // unsupported, so nested text never reaches the line.
            if (_context.UnsupportedContentNestingLevel > 0 || message.Type != EntityType.LeafTag)
            {
                HandleAsUnsupported(message);
                return;
            }

            switch (message.Name)
            {
                case "TLDirection":
                    textLine.TlDirection = message.Value;
                    break;
                case "String":
                    textLine.Contents.Add(new MifString(message.Value));
                    _context.ReplaceableContentFound = true;
                    break;
                case "Char":
                    textLine.Contents.Add(new MifChar(message.Value));
                    _context.ReplaceableContentFound = true;
                    break;
                case "TLOrigin":
                    // The origin value is converted using the document-wide units held in
                    // MifObjectModelContext.
                    textLine.SetTopAndLeftOffset(message.Value, _mifObjectModelContext.Units);
                    break;
                default:
                    HandleAsUnsupported(message);
                    break;
            }
        }

        private void HandleAsUnsupported(MifEntity entity)
        {
            var textLine = _context.CurrentTextLine;
            // A level-0 end tag is the closing tag of the TextLine itself. Returning here keeps it
            // from being recorded and from driving the nesting level below zero.
            if (entity.Type == EntityType.CollectionEndTag && _context.UnsupportedContentNestingLevel == 0)
            {
                return;
            }

            // Example: TLOrigin, then an unsupported collection X holding a leaf, then String,
            // then another collection Y. X's start tag raises the level to 1 and is not recorded,
            // because no content has been found yet. Its leaf is skipped, and its end tag lowers
            // the level back to 0. After the String, Y's start tag is added as one
            // UnsupportedContent entry, while Y's inner entities and end tag are not added.
            if (_context.ReplaceableContentFound && _context.UnsupportedContentNestingLevel == 0)
            {
                textLine.Contents.Add(new UnsupportedContent(entity, false));
            }

            if (entity.Type == EntityType.CollectionStartTag)
            {
                _context.UnsupportedContentNestingLevel++;
            }
            else if (entity.Type == EntityType.CollectionEndTag)
            {
                _context.UnsupportedContentNestingLevel--;
            }
        }
    }
}
