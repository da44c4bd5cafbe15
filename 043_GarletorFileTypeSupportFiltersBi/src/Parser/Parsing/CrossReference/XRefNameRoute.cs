/*
 * Copies the value of an "XRefName" leaf tag into the Name of the cross reference held in the
 * shared CrossReferenceParserContext. The route does not create that object, so CrossReference
 * must already be set when such a tag arrives, or the assignment throws.
 */
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.RoutesInfrastructure;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.MifMarkupReader;

namespace Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.Parsing.CrossReference
{
    internal class XRefNameRoute : FilterRoute<MifEntity>
    {
        private readonly CrossReferenceParserContext _parserContext;

        public XRefNameRoute(CrossReferenceParserContext parserContext)
        {
            _parserContext = parserContext;
        }

        protected override bool CanHandle(MifEntity message)
        {
            return message.Name == "XRefName" && message.Type == EntityType.LeafTag;
        }

        protected override void Handle(MifEntity message)
        {
            _parserContext.CrossReference.Name = message.Value;
        }
    }
}
