/*
 * Copies the value of an ETag leaf tag into the element in progress held by ElementParserContext.
 */
using Autofac;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.MifMarkupReader;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.RoutesInfrastructure;

namespace Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.Parsing.Elements
{
    //EntityScope/cElement/cETag
    internal class ElementEtagRoute : FilterRoute<MifEntity>
    {
        private readonly ElementParserContext _elementParserContext;

        public ElementEtagRoute(ElementParserContext elementParserContext)
        {
            _elementParserContext = elementParserContext;
        }

        protected override bool CanHandle(MifEntity message)
        {
            // Only type and name are tested, so the route depends on the Element dispatch route
            // that registers it; here that is ElementInXrefDispatchRoute.
            return message.Name == "ETag" && message.Type == EntityType.LeafTag;
        }

        protected override void Handle(MifEntity message)
        {
            _elementParserContext.ElementInProgress.ETag = message.Value;
        }
    }
}
