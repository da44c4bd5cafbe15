/*
 * Copies the value of an ETag leaf tag into the ElementBegin currently being parsed.
 */
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.MifMarkupReader;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.RoutesInfrastructure;

namespace Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.Parsing.Elements
{
    //EntityScope/cElement/cElementBegin/cETag
    internal class ElementBeginETagRoute : FilterRoute<MifEntity>
    {
        private readonly ElementBeginParsingContext _elementBeginParsingContext;

        public ElementBeginETagRoute(ElementBeginParsingContext elementBeginParsingContext)
        {
            _elementBeginParsingContext = elementBeginParsingContext;
        }

        protected override bool CanHandle(MifEntity message)
        {
            // Only the tag type and name are tested, not the scope. Which ETag tags this route
            // sees therefore depends on the dispatch route that registers it.
            return message.Type == EntityType.LeafTag && message.Name == "ETag";
        }

        protected override void Handle(MifEntity message)
        {
            _elementBeginParsingContext.CurrentElementBegin.ETag = message.Value;
        }
    }
}
