/*
 * Handles every entity inside a Para except those named ParaLine or Pgf. A PgfTag leaf is stored
 * on the paragraph, and every other entity becomes UnsupportedContent. The collection nesting
 * depth is kept in the shared context, so a nested unsupported block is added only once, at its
 * outermost tag.
 */
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.MifMarkupReader;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.MifObjectModel;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.RoutesInfrastructure;

namespace Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.Parsing.MifPara
{
    internal class ParaDetailsParsingRoute : FilterRoute<MifEntity>
    {
        private readonly ParaCreationContext _context;

        public ParaDetailsParsingRoute(ParaCreationContext context)
        {
            _context = context;
        }

        protected override bool CanHandle(MifEntity message)
        {
            // These names are refused whatever their entity type, so neither their start tags nor
            // their end tags reach this route.
            var ignoredEntitites = (message.Name == "ParaLine") ||
                (message.Name == "Pgf");
            return !ignoredEntitites;
        }

        protected override void Handle(MifEntity message)
        {
            // Collection tags, and every entity met while inside an unsupported block, skip the
            // switch. A PgfTag nested in such a block is therefore never taken as the paragraph's
            // own.
            if ((_context.UnsupportedContentNestingLevel > 0) || (message.Type != EntityType.LeafTag))
            {
                HandleAsUnsupported(message);
                return;
            }

            var value = message.Value;

            switch (message.Name)
            {
                case "PgfTag":
                    _context.ParagraphInProgress.PgfTag = value;
                    break;

                default:
                    HandleAsUnsupported(message);
                    break;

            }
        }

        private void HandleAsUnsupported(MifEntity entity)
        {
            var currentPara = _context.ParagraphInProgress;

            // The Para's own end tag arrives at level 0 and is dropped here. A nested end tag
            // arrives at level 1 or deeper, and it only lowers the count.
            if ((entity.Type == EntityType.CollectionEndTag) && (_context.UnsupportedContentNestingLevel == 0))
            {
                //Ignore the end tag of the parent container
                return;
            }

            // Before the first ParaLine nothing is recorded, and the nesting count is not changed
            // either.
            if (!_context.ReplaceableContentFound)
            {
                return;
            }

            // Only the outermost entity of a block is added, with true as the second argument.
            // Entities nested inside it just move the counter.
            if (_context.UnsupportedContentNestingLevel == 0)
            {
                currentPara.Contents.Add(new UnsupportedContent(entity, true));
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
